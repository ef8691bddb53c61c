/*
 * Looks up a product key in a JSON list stored as an embedded resource. TryGetProductKey rejects
 * blank ids and then reads and parses the whole resource on every call. It uses the first entry
 * whose ProductId matches exactly and case-sensitively, and succeeds only if that entry is active.
 * ParseKeys turns a null result or a parse failure into an empty list, so a bad resource makes
 * lookups fail instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseKeyLookup
    {
        private static readonly string DefaultKey = "DEFAULT-LICENSE-KEY";

        public static bool TryGetProductKey(string productId, out string key)
        {
            List<LicenseKeyEntry> keys;
            LicenseKeyEntry entry;

            if (string.IsNullOrWhiteSpace(productId))
            {
                key = null;
                return false;
            }

            var json = ReadKeysResource();
            keys = ParseKeys(json);

            // Find returns the first match, so later entries with the same ProductId are ignored.
            entry = keys.Find(p => p.ProductId == productId);

            if (entry != null && entry.IsActive)
            {
                // An active entry with a null or empty Key still succeeds, returning DefaultKey.
                key = string.IsNullOrEmpty(entry.Key) ? DefaultKey : entry.Key;
                return true;
            }

            key = null;
            return false;
        }

        public static List<LicenseKeyEntry> ParseKeys(string json)
        {
            try
            {
                var keys = JsonConvert.DeserializeObject<List<LicenseKeyEntry>>(json);

                if (keys == null)
                    keys = new List<LicenseKeyEntry>();

                return keys;
            }
            catch (Exception e)
            {
                // Only the exception message is logged; the empty list returned below then makes
                // every lookup report false.
                IronSoftware.Logger.Log(@"JTMISLTKError keystring was confused" + e.Message + "\nhttps://support.example/troubleshooting/", ConsoleColor.Red);

                return new List<LicenseKeyEntry>();
            }
        }

        public static string SerializeKeys(List<LicenseKeyEntry> keys)
        {
            return JsonConvert.SerializeObject(keys, Formatting.Indented);
        }

        private static string ReadKeysResource()
        {
            byte[] data = IronSoftware.Licenses.Properties.Resources.ProductKeys;

            // StreamReader uses a byte-order mark if the resource has one, and otherwise reads it
            // as UTF-8.
            using (var stream = new MemoryStream(data))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
