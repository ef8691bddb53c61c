/*
 * Answers whether a named package is marked as blocked, using a JSON status list stored as an
 * embedded resource. CheckPackage reads the resource bytes as text, deserializes them into
 * PackageStatus entries and looks up the requested name; WritePackageStatuses produces the
 * matching indented JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronSoftware;
using IronSoftware.Licenses.Properties;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    internal static class LicensePackageHelper
    {
        private static readonly string DefaultBlockedMessage = "This package version is no longer supported.";

        /// <summary>
        /// Returns true, with message set, only when an entry whose Id equals the name exactly and
        /// case-sensitively is marked IsBlocked; a null or whitespace name returns false without
        /// reading the resource.
        /// </summary>
        public static bool CheckPackage(string? solutionName, out string? message)
        {
            message = null;

            if (string.IsNullOrWhiteSpace(solutionName))
            {
                return false;
            }

            var json = ReadPackageStatusResource();
            var packages = ReadPackageStatuses(json);
            var package = packages.Find(entry => entry.Id == solutionName);

            if (package != null && package.IsBlocked)
            {
                // An entry whose Message is null or empty gets the default text.
                message = string.IsNullOrEmpty(package.Message) ? DefaultBlockedMessage : package.Message;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Never throws: a parse error or a JSON null gives an empty list, which makes CheckPackage
        /// treat every package as not blocked.
        /// </summary>
        public static List<PackageStatus> ReadPackageStatuses(string json)
        {
            try
            {
                var result = JsonConvert.DeserializeObject<List<PackageStatus>>(json);
                if (result == null)
                {
                    result = new List<PackageStatus>();
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Log("ERROR: Unable to read the package status list: " + ex.Message, ConsoleColor.DarkYellow);
                return new List<PackageStatus>();
            }
        }

        public static string WritePackageStatuses(List<PackageStatus> packages)
        {
            return JsonConvert.SerializeObject(packages, Formatting.Indented);
        }

        private static string ReadPackageStatusResource()
        {
            var bytes = Resources.PackageStatusList;
            // StreamReader decodes the bytes as UTF-8 unless a byte order mark selects another
            // encoding.
            using (var stream = new MemoryStream(bytes))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
