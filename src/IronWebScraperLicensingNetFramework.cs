/*
 * Holds static lookup tables of application paths and customer IDs and reads a list of licence
 * keys embedded as a resource, so callers can gate an application by path, by free-trial status or
 * by key. TryGetCached normalises a path and succeeds only when it is present in both the
 * whitelist and the blacklist dictionaries. TryGetRemote fails only when the customer is flagged
 * true in the free-trial table and the application is neither a unit test nor local. IsBlocked
 * parses the embedded JSON on each call and reports a block for an exact key match. The three
 * dictionaries have no initialiser here, so they must be assigned before any check runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronSoftware;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    internal static class WhitelistChecker
    {
        /// <summary>
        /// Only the keys are read in this class; the int arrays are never inspected.
        /// </summary>
        public static Dictionary<string, int[]> WhitelistApplications { get; set; }

        public static Dictionary<string, string> BlacklistApplications { get; set; }

        /// <summary>
        /// Maps a normalised customer ID to its free-trial flag; it is read only through
        /// TryGetFreeTrialCachedResult.
        /// </summary>
        private static Dictionary<string, bool> CustomerFreeTrialApplications { get; set; }

        public static bool TryGetCached(string path, out string reason)
        {
            // Upper-cases and trims before the replacement, so keys must be stored in this same
            // normalised form; a null path throws here.
            path = path.ToUpperInvariant().Trim().Replace(StringTable.Get(45112), StringTable.Get(45114));
            if (!WhitelistApplications.ContainsKey(path))
            {
                Logger.Log(StringTable.Get(45108), ConsoleColor.DarkYellow);
                // The reason contains the normalised path, not the caller's original text.
                reason = string.Concat(StringTable.Get(45548), path, StringTable.Get(45510));
                return false;
            }
            // Reaching this check means the whitelist lookup succeeded; both lookups must pass for
            // a true result.
            if (!BlacklistApplications.ContainsKey(path))
            {
                reason = StringTable.Get(45528);
                Logger.Log(reason, ConsoleColor.DarkYellow);
                return false;
            }
            reason = null;
            return true;
        }

        /// <summary>
        /// The path is used only to build the WebScraperApplication that supplies the unit-test and
        /// local flags.
        /// </summary>
        public static bool TryGetRemote(string path, LicenseContext context, out string reason)
        {
            var webScraperApplication = new WebScraperApplication(path, context);
            // A missing or false entry for the customer skips the restriction and returns success.
            if (TryGetFreeTrialCachedResult(context))
            {
                if (!webScraperApplication.IsUnitTest && !webScraperApplication.IsLocal)
                {
                    reason = string.Concat(StringTable.Get(45436), context.WebApiRootUrl, StringTable.Get(45387));
                    return false;
                }
            }
            reason = null;
            return true;
        }

        public static bool TryGetFreeTrialCachedResult(LicenseContext context)
        {
            // WebApiRootUrl serves as the customer ID and gets the same upper-case and trim
            // treatment as paths, with its own replacement pair.
            var customerId = context.WebApiRootUrl.ToUpperInvariant().Trim().Replace(StringTable.Get(45339), StringTable.Get(45333));
            if (CustomerFreeTrialApplications.ContainsKey(customerId))
            {
                return CustomerFreeTrialApplications[customerId];
            }
            return false;
        }
    }

    internal static class InternalLicenceKeyChecker
    {
        /// <summary>
        /// An empty or whitespace key returns false before the resource is read; otherwise the key
        /// must match exactly (ordinal, case-sensitive).
        /// </summary>
        public static bool IsBlocked(string key, out string reason)
        {
            reason = null;
            if (string.IsNullOrWhiteSpace(key))
            {
                return false;
            }

            // The resource is read and parsed again on every call; nothing is cached.
            var json = ReadInternalLicenceKeys();
            var licenceKeys = Deserialize(json);
            // Find returns the first match, so a later duplicate entry for the same key is
            // ignored.
            var licenceKey = licenceKeys.Find(k => k.Key == key);
            if (licenceKey != null && licenceKey.IsBlocked)
            {
                // An empty reason falls back to the default just as a null one does.
                reason = string.IsNullOrEmpty(licenceKey.Reason) ? defaultBlockedReason : licenceKey.Reason;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Never returns null: a JSON literal null becomes an empty list, and any parse exception
        /// is logged and also yields an empty list, which makes IsBlocked report no block.
        /// </summary>
        public static List<InternalLicenceKey> Deserialize(string json)
        {
            try
            {
                var licenceKeys = JsonConvert.DeserializeObject<List<InternalLicenceKey>>(json);
                if (licenceKeys == null)
                {
                    licenceKeys = new List<InternalLicenceKey>();
                }
                return licenceKeys;
            }
            catch (Exception ex)
            {
                Logger.Log(StringTable.Get(51784) + ex.Message + StringTable.Get(51770), ConsoleColor.DarkYellow);
                return new List<InternalLicenceKey>();
            }
        }

        /// <summary>
        /// Writes indented JSON in the same list shape that Deserialize reads.
        /// </summary>
        public static string Serialize(List<InternalLicenceKey> licenceKeys)
        {
            return JsonConvert.SerializeObject(licenceKeys, Formatting.Indented);
        }

        private static string ReadInternalLicenceKeys()
        {
            // StreamReader below uses UTF-8 by default and detects a byte-order mark if present.
            byte[] data = IronSoftware.Licenses.Properties.Resources.InternalLicenceKeys;
            using (var stream = new MemoryStream(data))
            {
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private static readonly string defaultBlockedReason = StringTable.Get(51719);
    }
}
