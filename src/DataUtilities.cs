/*
 * Provides static helpers for the scraper: finding a writable output folder under the user's
 * documents or the temp path, small string utilities, and AES encryption of strings.
 * EncryptStringToBytes and DecryptStringFromBytes share the _secretKey field and a byte layout in
 * which the random IV sits in front of the ciphertext, so data must be decrypted with the same key
 * that encrypted it. EncryptString and DecryptString add Base64 text encoding on top of that pair.
 * GetDataFolderPath falls back to the temp folder wherever it cannot use its preferred location.
 */
using IronSoftware;
using System;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace Iron.WebScraper.Extensions
{
    internal static partial class DataUtilities
    {
        /// <summary>
        /// Base64 key read by both encryption methods; changing it makes every value encrypted
        /// earlier unreadable.
        /// </summary>
        private static readonly string _secretKey = "sNIHgodvGbpEwrHYzmjld799MTVs+uwjrrhRdMGHjG5=";
        /// <summary>
        /// Name of the top-level folder placed under the chosen base folder.
        /// </summary>
        private static readonly string _outputFolder = "Output";
        /// <summary>
        /// Get path to store data on disk safe way (checks for read only folder)
        /// </summary>
        public static string GetDataFolderPath(List<string> subFolders)
        {
            // If MyDocuments does not exist, the read-only check is skipped and the path is still
            // used as the base; only an existing read-only folder switches the base to temp.
            var outputFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            // check if output folder exist, if not change to tmp folder to be write safe mode.
            if (Directory.Exists(outputFolder))
            {
                if ((File.GetAttributes(outputFolder) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    Logger.Log($"{outputFolder} is Read-Only, create write safe temp folder instead.", ConsoleColor.Red);

                    outputFolder = Path.GetTempPath();

                    Logger.Log($"Create Write Safe folder :{outputFolder}", ConsoleColor.Red);
                }
            }

            // Example: a base of Documents with subFolders [a, b] gives Documents\Output\a\b.
            var outputPath = Path.Combine(outputFolder, _outputFolder);

            // append sub folders via List<string>
            foreach (var folder in subFolders)
            {
                outputPath = Path.Combine(outputPath, folder);
            }

            // check if folder exist
            if (Directory.Exists(outputPath))
            {
                return outputPath;
            }
            else
            {
                // try to creat folder if not exist.
                try
                {
                    // CreateDirectory also creates any missing intermediate folders, so Output and
                    // every sub folder are made in one call.
                    Directory.CreateDirectory(outputPath);
                    Logger.Log($"Successfully created output folder :{outputPath}", ConsoleColor.Red);
                    return outputPath;
                }
                catch (Exception e)
                {
                    // this method should never fail, return temp folder as last resort
                    Logger.Log($"Fail to create folder:{outputPath} reason: {e.Message}, return temp folder instead.", ConsoleColor.Red);
                    // The fallback is the bare temp path, without Output or the sub folders, so
                    // callers cannot assume the requested structure exists.
                    return Path.GetTempPath();
                }
            }
        }
        /// <summary>
        /// Overload that wraps a single sub folder in a one-item list.
        /// </summary>
        public static string GetDataFolderPath(string subFolder)
        {
            return GetDataFolderPath(new List<string>(){subFolder});
        }

        public static bool IsValidUrl(string url)
        {
            return url.ContainsCaseInsensitive("http", StringComparison.InvariantCulture) || url.ContainsCaseInsensitive("https", StringComparison.InvariantCulture);
        }

        public static string ReplaceFirstOccurrence(string source, string find, string replace)
        {
            // Only the first match is replaced, and a source without the match is returned
            // unchanged. Example: source "a-b-c", find "-", replace "+" gives place 1 and "a+b-c".
            var place = source.IndexOf(find, StringComparison.InvariantCulture);
            if (place >= 0)
                return source[..place] + replace + source[(place + find.Length)..];

            return source;
        }

        /// <summary>
        /// Uppercases, trims, then removes underscores, so " my_key " becomes "MY_KEY" and then
        /// "MYKEY".
        /// </summary>
        public static string NormalizeUpperCaseTrim(this string input) => input.ToUpperInvariant().Trim().Replace("_", "");

        /// <summary>
        /// Passes the double's bytes to HexConvertorBytes in the machine's byte order, as
        /// BitConverter.GetBytes returns them.
        /// </summary>
        public static string HexConvertorDouble(double value) => HexConvertorBytes(BitConverter.GetBytes(value));
        public static bool ContainsCaseInsensitive(this string input, string contains, StringComparison stringComparison)
        {
            if (contains == null)
                throw new ArgumentNullException(nameof(contains));

            // True when the substring is found at any index. Case handling depends entirely on the
            // comparison passed in, and an empty contains string matches at index 0.
            return input.IndexOf(contains, stringComparison) == -1 == false;
        }

        public static byte[] EncryptStringToBytes(string plainText)
        {
            using var myAes = Aes.Create();
            myAes.Key = Convert.FromBase64String(_secretKey);
            // A fresh random IV on each call means the same plain text encrypts to different bytes
            // each time.
            myAes.GenerateIV();
            var iv_Resiever = myAes.IV;
            using var msEncrypt = new MemoryStream();
            using var csEncrypt = new CryptoStream(msEncrypt, myAes.CreateEncryptor(), CryptoStreamMode.Write);
            var swEncrypt = Encoding.UTF8.GetBytes(plainText);
            csEncrypt.Write(swEncrypt, 0, swEncrypt.Length);
            // FlushFinalBlock writes the padded last block before the memory stream is read;
            // without it the copied output would be missing that block.
            csEncrypt.FlushFinalBlock();
            // Output layout is the IV bytes followed by the ciphertext; DecryptStringFromBytes
            // relies on this order.
            var fromEncrypt = new byte[iv_Resiever.Length + msEncrypt.ToArray().Length];
            Array.Copy(iv_Resiever, fromEncrypt, iv_Resiever.Length);
            Array.Copy(msEncrypt.ToArray(), 0, fromEncrypt, iv_Resiever.Length, msEncrypt.ToArray().Length);

            return fromEncrypt;
        }

        public static string EncryptString(string plainText) => Convert.ToBase64String(EncryptStringToBytes(plainText));

        public static string DecryptStringFromBytes(byte[] cipherText)
        {
            using Aes myAes = Aes.Create();
            myAes.Key = Convert.FromBase64String(_secretKey);
            // The IV length is the block size in bytes (128 bits gives 16), which matches the
            // prefix written during encryption.
            var sendbytes = new byte[myAes.BlockSize / 8];
            Array.Copy(cipherText, sendbytes, sendbytes.Length);
            // An input shorter than the IV makes the copy above throw; everything after the prefix
            // is treated as ciphertext.
            var encrptedBytes = new byte[cipherText.Length - sendbytes.Length];
            Array.Copy(cipherText, sendbytes.Length, encrptedBytes, 0, encrptedBytes.Length);
            myAes.IV = sendbytes;
            using var msDecrypt = new MemoryStream(encrptedBytes);
            using var csDecrypt = new CryptoStream(msDecrypt, myAes.CreateDecryptor(), CryptoStreamMode.Read);
            // The reader decodes the decrypted bytes as UTF-8 by default, which matches the
            // encoding used when encrypting.
            using var srDecrypt = new StreamReader(csDecrypt);
            return srDecrypt.ReadToEnd();
        }

        public static string DecryptString(string cipherText) => DecryptStringFromBytes(Convert.FromBase64String(cipherText));

        public static string ReplaceWithDictionary(this string input, Dictionary<string, string> data)
        {
            foreach (var item in data)
            {
                // Replacements run in the dictionary's enumeration order, so a later key can match
                // text that an earlier value produced.
                input = input.Replace(item.Key, item.Value);
            }
            return input;
        }

        public static string GetProtocolString(string url)
        {
            if (!url.Contains("https://"))
            {
                return "https://";
            }
            if (!url.EndsWith("https://"))
            {
                return "http://";
            }
            return "";
        }
    }
}
