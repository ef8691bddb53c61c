/*
 * Builds the path to the license configuration folder, offers small string checks and edits,
 * hashes a double with SHA-256, and encrypts and decrypts text with AES using the base64 key in
 * Key. The folder sits under the user's Documents folder. It falls back to the temp folder when
 * Documents is read-only or the subfolder cannot be created. Encryption puts the random IV in
 * front of the ciphertext and decryption reads it back from there, so the two sides must keep this
 * layout and use the same Key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using IronSoftware;

namespace Iron.WebScraper.Extensions
{
    internal static partial class Extentions
    {
        #region Static Directory Paths

        /// <summary>
        /// First folder segment under the base folder; any additional path segments are nested
        /// inside it.
        /// </summary>
        private static readonly string licenseFolderName = kfsvai;
        /// <summary>
        /// Read as base64 by both the encrypt and decrypt methods, so it must decode to a valid AES
        /// key size (16, 24 or 32 bytes), or setting aes.Key throws.
        /// </summary>
        private static readonly string Key = kfsvah;
        /// <summary>
        /// Segments are nested in list order; for example {"a","b"} gives
        /// &lt;Documents&gt;/&lt;licenseFolderName&gt;/a/b. An empty list gives the base folder
        /// itself.
        /// </summary>
        public static string GetLicenseConfigFolderPath(List<string> additionalPath)
        {
            string folderPath;
            string documentsFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // The read-only check runs only when Documents exists; a missing Documents path is
            // still combined, and creation is attempted below.
            if (Directory.Exists(documentsFolderPath) && (File.GetAttributes(documentsFolderPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                Logger.Log(kfsvaj + documentsFolderPath + kfsabm, ConsoleColor.DarkYellow);
                documentsFolderPath = Path.GetTempPath();
                Logger.Log(kfsabo + documentsFolderPath + kfsabm, ConsoleColor.DarkYellow);
            }
            folderPath = Path.Combine(documentsFolderPath, licenseFolderName);

            foreach (string result in additionalPath)
            {
                folderPath = Path.Combine(folderPath, result);
            }

            // An existing folder skips creation and is returned unchanged at the end.
            if (Directory.Exists(folderPath) is not true)
            {
                try
                {
                    Directory.CreateDirectory(folderPath);
                    Logger.Log(kfsaso + folderPath + kfsabm, ConsoleColor.DarkYellow);
                    return folderPath;

                }
                catch (Exception e)
                {
                    Logger.Log(kfsaba + folderPath + kfsabc + e.Message + kfsabm, ConsoleColor.DarkYellow);
                    // On failure the temp folder itself is returned, without licenseFolderName or
                    // the extra segments.
                    folderPath = Path.GetTempPath();
                }
            }
            return folderPath;
        }

        public static string GetLicenseConfigFolderPath(string additionalPath) => GetLicenseConfigFolderPath(new List<string> { additionalPath });
        #endregion

        #region String Extensions        
        /// <summary>
        /// Returns true if either marker occurs anywhere in the string, found by a
        /// culture-invariant search; a null string throws.
        /// </summary>
        public static bool IsUrl(string myString)
        {
            if (myString.Contains(kfsabn, StringComparison.InvariantCulture) || myString.Contains(kfsabl, StringComparison.InvariantCulture))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces only the first match. For example ("a-b-c", "-", "+") finds pos 1 and returns
        /// "a+b-c"; with no match the text comes back unchanged.
        /// </summary>
        public static string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search, StringComparison.InvariantCulture);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        public static string ToUpperTrim(this string copy)
        {
            // Trimming comes after upper-casing, and the kfsvam replacement runs last, on the
            // trimmed text.
            return copy.ToUpperInvariant().Trim().Replace(kfsvam, kfsvaX);
        }
        public static string GetSha256String(double value)
        {
            // Hashes the 8 raw bytes of the double, in the machine's byte order.
            return BitConverter.GetBytes(value).Sha256String();
        }

        public static bool Contains(this string theString, string value, StringComparison comparison)
        {
            if (value is null)
            {
                throw new ArgumentNullException(kfsvaf);
            }

            // A null theString throws from IndexOf; an empty value is found at index 0 and gives
            // true.
            return theString.IndexOf(value, comparison) is not -1;
        }
        #endregion

        #region Encode/Decode positive cases

        /// <summary>
        /// Encrypts rather than base64-encodes: it uses AES with a fresh IV on each call, so equal
        /// inputs give different outputs. The result is the IV (16 bytes) followed by the
        /// ciphertext; with the default PKCS7 padding, 5 bytes of UTF-8 text give 16 + 16 = 32
        /// bytes.
        /// </summary>
        public static byte[] EncodeTextBase64Encode(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(Key);
                aes.GenerateIV();
                byte[] initVector = aes.IV;
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        csEncrypt.Write(data, 0, data.Length);
                        // Writes the padded final block into msEncrypt; without it, the arrays
                        // read below would lack the last block.
                        csEncrypt.FlushFinalBlock();
                        byte[] result = new byte[initVector.Length + msEncrypt.ToArray().Length];
                        Array.Copy(initVector, result, initVector.Length);
                        Array.Copy(msEncrypt.ToArray(), 0, result, initVector.Length, msEncrypt.ToArray().Length);
                        return result;
                    }
                }
            }
        }

        public static string EncodeTextBase64(string plainText)
        {
            // Base64 text of IV plus ciphertext, the form DecodeTextBase64 expects.
            return Convert.ToBase64String(EncodeTextBase64Encode(plainText));
        }

        public static string DecodeTextBase64Decoder(byte[] cipher)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(Key);
                // Block size 128 bits gives a 16-byte IV, taken from the front of the input; input
                // shorter than 16 bytes makes Array.Copy throw.
                byte[] initVector = new byte[aes.BlockSize / 8];
                Array.Copy(cipher, initVector, initVector.Length);
                aes.IV = initVector;
                byte[] data = new byte[cipher.Length - initVector.Length];
                Array.Copy(cipher, initVector.Length, data, 0, data.Length);
                using (MemoryStream msDecrypt = new MemoryStream(data))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader(csDecrypt))
                        {
                            // A wrong key or altered bytes usually fail the padding check during
                            // this read and throw a CryptographicException.
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
        }

        public static string DecodeTextBase64(string plainText)
        {
            // Expects the base64 output of EncodeTextBase64, not plain text.
            return DecodeTextBase64Decoder(Convert.FromBase64String(plainText));
        }
        #endregion

        #region Encode/Decode Debugging Case
        /// <summary>
        /// Replacements run in the dictionary's enumeration order, and each one sees the result of
        /// the previous ones.
        /// </summary>
        public static string EncodeText(this string s, Dictionary<string, string> translationDictionary)
        {
            foreach (KeyValuePair<string, string> item in translationDictionary)
            {
                s = s.Replace(item.Key, item.Value);
            }
            return s;
        }

        /// <summary>
        /// Returns kfsabf when the key lacks it, kfsabe when it has it but does not end with it,
        /// and an empty string when both checks pass; a null key throws.
        /// </summary>
        public static string GetProductKeySuggestion(string key)
        {
            if (!key.Contains(kfsabf))
            {
                return kfsabf;
            }
            if (!key.EndsWith(kfsabf))
            {
                return kfsabe;
            }
            return "";
        }
        #endregion

    }
}
