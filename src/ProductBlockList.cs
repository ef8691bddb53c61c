/*
 * Decides whether a product is blocked by reading a JSON list embedded as a resource. IsBlocked
 * reads and parses the list anew on every call. It finds the first entry whose tdrsvz equals the
 * product name exactly (case-sensitive) and reports it blocked when rylkjm is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronSoftware.Licenses.Properties;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    internal static class ProductBlockList
    {
        private static readonly string DefaultMessage = cnblyf.terneb(13261);

        public static bool IsBlocked(string productName, out string message)
        {
            message = null;
            if (string.IsNullOrWhiteSpace(productName))
            {
                return false;
            }

            var json = ReadEmbeddedList();
            var entries = ParseEntries(json);
            var entry = entries.Find(x => x.tdrsvz == productName);
            if (entry == null)
            {
                return false;
            }

            if (entry.rylkjm)
            {
                // An entry's own text takes priority. DefaultMessage is used only when that text
                // is null or empty.
                message = string.IsNullOrEmpty(entry.rylkjj) ? DefaultMessage : entry.rylkjj;
                return true;
            }

            return false;
        }





        public static List<cnblvv> ParseEntries(string json)
        {
            try
            {
                var entries = JsonConvert.DeserializeObject<List<cnblvv>>(json);
                // JSON of "null" deserializes to null, which becomes an empty list.
                if (entries == null)
                {
                    entries = new List<cnblvv>();
                }
                return entries;
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cnblyf.terneb(13309) + ex.Message + cnblyf.terneb(13263), ConsoleColor.Red);
                // A malformed list is logged and treated as empty, so no product is then reported
                // blocked.
                return new List<cnblvv>();
            }
        }


        public static string SerializeEntries(List<cnblvv> entries)
        {
            return JsonConvert.SerializeObject(entries, Formatting.Indented);
        }


        private static string ReadEmbeddedList()
        {
            var data = Resources.srmjpl;
            using (var stream = new MemoryStream(data))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
