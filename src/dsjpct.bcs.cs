/*
 * Checks a license key against a list of dsjpds entries stored as JSON in an embedded resource.
 * When the key matches an entry whose prjrav flag is set, it builds a dsjpcy.pqqhlh message from
 * that entry. gfxbhk reads the resource bytes as text, gfxbhi parses them into a list, and gfxbhj
 * turns a list back into JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronSoftware;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    internal static class dsjpct
    {
        /// <summary>
        /// A blank key returns before the resource is read. Matching on wmoeql is exact and
        /// case-sensitive, and Find takes the first of any duplicate entries.
        /// </summary>
        public static bool gfxbhh(string licenseKey, dsjpek product, out string message)
        {
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                message = null;
                return dsjpgh.lkbdvi(1) != 0;
            }
            string key = licenseKey;
            string json = gfxbhk();
            List<dsjpds> entries = gfxbhi(json);
            dsjpds entry = entries.Find(candidate => candidate.wmoeql == key);
            if (entry != null && entry.prjrav)
            {
                message = dsjpcy.pqqhlh(product, entry.prjras);
                return dsjpgh.lkbdvi(0) != 0;
            }
            message = null;
            return dsjpgh.lkbdvi(1) != 0;
        }
        /// <summary>
        /// Returns an empty list both when the JSON deserializes to null and when parsing throws,
        /// so gfxbhh can call Find without a null check; a parse failure is logged with the
        /// exception message.
        /// </summary>
        public static List<dsjpds> gfxbhi(string json)
        {
            try
            {
                List<dsjpds> entries = JsonConvert.DeserializeObject<List<dsjpds>>(json);
                return entries == null ? new List<dsjpds>() : entries;
            }
            catch (Exception exception)
            {
                Logger.Log(dsjpgg.lkbdvf(12024) + exception.Message + dsjpgg.lkbdvf(10518), (ConsoleColor)dsjpgh.lkbdvi(2));
                return new List<dsjpds>();
            }
        }
        public static string gfxbhj(List<dsjpds> entries)
        {
            return JsonConvert.SerializeObject(entries, (Newtonsoft.Json.Formatting)dsjpgh.lkbdvi(0));
        }
        /// <summary>
        /// StreamReader detects the encoding from a byte order mark and otherwise reads the bytes
        /// as UTF-8.
        /// </summary>
        private static string gfxbhk()
        {
            var data = IronSoftware.Licenses.Properties.Resources.wfeghq;
            using (var stream = new MemoryStream(data))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
