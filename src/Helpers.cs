using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using static IronSoftware.Logger;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Static helpers shared across the library; the AES methods here rely on the fixed key in Anchor,
/// so anything encrypted with one key cannot be read back after the key changes.
/// </summary>
internal static class Helpers
{
    /// <summary>
    /// Takes a list of folders and returns a folder path that the user has rights to and 
    /// creates the directory path as needed
    /// </summary>
    public static string AssignWritablePath(List<string> folders)
    {
        string result;
        // CommonApplicationData is tried first; the temp folder is used only when that folder
        // exists but carries the ReadOnly attribute.
        string location = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        if (Directory.Exists(location))
        {
            // we need to attach to the location a common folder so we can be set to it for saving errors later
            bool isNOTwritable = Directory.Exists(location) && (File.GetAttributes(location) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            if (isNOTwritable)
            {
                Log("The directory " + location + " is read only, will try and use the users temp folder instead.", ConsoleColor.DarkYellow);
                location = Path.GetTempPath();
                Log("The user has rights to save files at " + location + ".", ConsoleColor.DarkYellow);
            }
        }

        // make sure we have our folder that we need to store our errors in
        var fullPath = Path.Combine(location, socket);

        foreach (var path in folders)
        {
            // Each entry nests one level deeper, so { "a", "b" } gives <base>/socket/a/b; an empty
            // list leaves just <base>/socket.
            fullPath = Path.Combine(fullPath, path);
        }

        if (Directory.Exists(fullPath))
        {
            // An existing folder is returned without a write check, so the ReadOnly test above is
            // the only permission check on this path.
            return fullPath;
        }

        // create the folder
        try
        {
            Directory.CreateDirectory(fullPath);
            Log("Created directory location for account information storage at " + fullPath + ".", ConsoleColor.DarkYellow);
            result = fullPath;
        }
        catch (Exception ex)
        {
            Log("We tried to create the folder directory for storing errors and find best writable location but have been unable to do so. " + fullPath + ". Error was: " + ex.Message + ".", ConsoleColor.DarkYellow);
            // On failure the bare temp folder is returned, without the socket or requested
            // subfolders, so callers cannot assume the returned path ends in their folder names.
            result = Path.GetTempPath();
        }

        return result;
    }

    /// <summary>
    ///  Overload to assign a writable path for a single folder
    /// </summary>
    public static string AssignWritablePath(string folder)
    {
        return AssignWritablePath(new List<string>() { folder });
    }

    /// <summary>
    ///     Checks string agains things that will always be true on localhost
    /// </summary>
    public static bool IsLocalhost(string url)
    {
        // Matches anywhere in the string, not just the host part, so a path or query containing
        // either value also counts as localhost.
        return url.ContainsIgnoreCase(localhost1, StringComparison.InvariantCulture) || url.ContainsIgnoreCase(localhost2, StringComparison.InvariantCulture);
    }

    public static string ReplaceFirst(string text, string search, string replace)
    {
        // Ordinal-free invariant culture comparison; an empty search matches at 0 and so inserts
        // replace at the start.
        int pos = text.IndexOf(search, StringComparison.InvariantCulture);
        if (pos >= 0)
        {
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        return text;
    }

    public static string ToNormalizedString(this string s)
    {
        // Upper-cases before trimming, and zero-width spaces are removed after the trim, so one
        // left at an edge can expose whitespace that stays.
        return s.ToUpperInvariant().Trim().Replace("\u200b", "");
    }

    /*
     *  Converts a double to a hex string.
     */
    public static string ToHexString(double i)
    {
        // Uses the machine's byte order from BitConverter, so the hex text differs between little-
        // and big-endian hosts for the same value.
        return BitConverter.GetBytes(i).ToHex();
    }

    /// <summary>
    ///     Check if a string contains a string regardless of case sensitivities
    /// </summary>
    public static bool ContainsIgnoreCase(this string source, string check, StringComparison comp)
    {
        if (check == null)
        {
            throw new ArgumentNullException(nameof(check));
        }

        return source.IndexOf(check, comp) != -1;
    }

    /// <summary>
    /// Encrypts the given plain text using AES encryption.
    /// </summary>
    /// <param name="plainText">The text to be encrypted.</param>
    /// <returns>The encrypted text as a byte array.</returns>
    public static byte[] EncryptToBytes(string plainText)
    {
        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.Key = Convert.FromBase64String(Anchor);
            // A fresh random IV per call means encrypting the same text twice gives different
            // output; the IV is prefixed so Decrypt can recover it.
            aesAlg.GenerateIV();
            byte[] iv = aesAlg.IV;

            using (var msEncrypt = new MemoryStream())
            {
                using (var csEncrypt = new CryptoStream(msEncrypt, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                    csEncrypt.Write(plainBytes, 0, plainBytes.Length);
                    // FlushFinalBlock must run before reading msEncrypt, otherwise the last padded
                    // block is missing and decryption fails.
                    csEncrypt.FlushFinalBlock();
                    // Output layout is [IV (16 bytes for AES)][ciphertext], e.g. 5 plain bytes
                    // give 16 + 16 = 32 bytes after PKCS7 padding.
                    byte[] combinedIvCt = new byte[iv.Length + msEncrypt.ToArray().Length];
                    Array.Copy(iv, combinedIvCt, iv.Length);
                    Array.Copy(msEncrypt.ToArray(), 0, combinedIvCt, iv.Length, msEncrypt.ToArray().Length);
                    return combinedIvCt;
                }
            }
        }
    }

    /// <summary>
    /// Encrypts the given plain text using the AES encryption algorithm.
    /// </summary>
    /// <param name="plainText">The plain text to be encrypted.</param>
    /// <returns>The encrypted text as a base64 string.</returns>
    public static string Encrypt(string plainText)
    {
        var encryptedString = EncryptToBytes(plainText);

        return Convert.ToBase64String(encryptedString);
    }

    /// <summary>
    /// Decrypts the given ciphertext using the AES encryption algorithm.
    /// </summary>
    /// <param name="cipherText">The ciphertext to decrypt.</param>
    /// <returns>The decrypted plaintext.</returns>
    public static string Decrypt(byte[] cipherText)
    {
        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.Key = Convert.FromBase64String(Anchor);
            // BlockSize is in bits, so 128 / 8 = 16 bytes of IV are taken from the front; input
            // shorter than that throws.
            var ivBytes = new byte[aesAlg.BlockSize / 8];
            Array.Copy(cipherText, ivBytes, ivBytes.Length);
            aesAlg.IV = ivBytes;

            var bytesToDecrypt = new byte[cipherText.Length - ivBytes.Length];
            Array.Copy(cipherText, ivBytes.Length, bytesToDecrypt, 0, bytesToDecrypt.Length);

            using (var msDecrypt = new MemoryStream(bytesToDecrypt))
            using (var csDecrypt = new CryptoStream(msDecrypt, aesAlg.CreateDecryptor(), CryptoStreamMode.Read))
            using (var srDecrypt = new StreamReader(csDecrypt))
            {
                // Reads the plaintext as UTF-8 by StreamReader default, matching the encoding used
                // in EncryptToBytes.
                return srDecrypt.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// Decrypts a string that was encrypted using the AES algorithm.
    /// </summary>
    /// <param name="cipherText">The encrypted string to decrypt.</param>
    /// <returns>The decrypted string.</returns>
    public static string Decrypt(string cipherText)
    {
        return Decrypt(Convert.FromBase64String(cipherText));
    }

    /// <summary>
    /// Replaces all the keys in the given string with their corresponding values from the provided dictionary.
    /// </summary>
    /// <param name="text">The input string.</param>
    /// <param name="keyValues">A dictionary containing the key-value pairs to be replaced.</param>
    /// <returns>The string with the replaced values.</returns>
    public static string ReplaceAllValues(
        this string text,
        Dictionary<string, string> keyValues)
    {
        foreach (KeyValuePair<string, string> keyValue in keyValues)
        {
            // Replacements run in dictionary order and each sees the previous result, so a value
            // containing a later key gets replaced again.
            text = text.Replace(keyValue.Key, keyValue.Value);
        }

        return text;
    }

    /// <summary>
    /// Checks the specified source string for a protocol.
    /// </summary>
    /// <param name="source">The source string to check.</param>
    /// <returns>The protocol if the source string does not contain it, the delimiter if the source string does not end with it, otherwise an empty string.</returns>
    public static string LicenseContains(string source)
    {
        // Returns what is missing: protocol if absent anywhere, delimiter if present but not at
        // the end, empty when it ends with protocol.
        if (!source.Contains(protocol))
        {
            return protocol;
        }

        if (!source.EndsWith(protocol))
        {
            return delimiter;
        }

        return "";
    }

    private static readonly string Anchor = "AES_KEY_BASE64_PLACEHOLDER";

    private static readonly string socket = "ScraperData";
}
