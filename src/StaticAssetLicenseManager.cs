using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IronSoftware;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Provides management for static asset licenses (various tiers for tools).
    /// </summary>
    /// <typeparam name="TDerivedLicense">The type of the derived license class.</typeparam>
    abstract class StaticAssetLicenseManager<TDerivedLicense> where TDerivedLicense : StaticAssetLicenseManager<TDerivedLicense>
    {
        public static readonly string Extension;
        public static readonly string HumanReadableKey;
        public static readonly string EngineeringKey;

        [JsonProperty(PropertyName = "LicenseKey")]
        public string LicenseKey { get; set; }

        [JsonProperty(PropertyName = "ProductName")]
        public string ProductName { get; set; }

        [JsonProperty(PropertyName = "ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }

        [JsonProperty(PropertyName = "LastCheck")]
        public DateTime? LastCheck { get; set; }

        [JsonProperty(PropertyName = "Checksum")]
        public string Checksum { get; set; }

        [JsonIgnore]
        public string FilePath { get; private set; }

        [JsonIgnore]
        public abstract bool IsValid { get; }

        public abstract string ComputeChecksum();

        [JsonIgnore]
        public virtual string ToolKey { get; set; } = "";

        /// <summary>
        /// The value comes from the attribute found on TDerivedLicense, including inherited ones.
        /// With no attribute the type is not product driven, and files are read and written as
        /// plain JSON text.
        /// </summary>
        [JsonIgnore]
        public static bool IsProductDriven => typeof(TDerivedLicense).GetCustomAttributes(typeof(ProductDrivenLicenseAttribute), true).Length == 0
            ? false
            : ((ProductDrivenLicenseAttribute)typeof(TDerivedLicense).GetCustomAttributes(typeof(ProductDrivenLicenseAttribute), true).First()).drqwfg;

        /// <summary>
        /// The file name suffix comes from LicensingLabelAttribute when present. Otherwise it is
        /// the type name with every "License" removed, so a type named "ScraperLicense" yields
        /// "Scraper". Renaming the type or the label changes which files are found.
        /// </summary>
        [JsonIgnore]
        public static string ToolName => typeof(TDerivedLicense).GetCustomAttributes(typeof(LicensingLabelAttribute), true).Length > 0
            ? ((LicensingLabelAttribute)typeof(TDerivedLicense).GetCustomAttributes(typeof(LicensingLabelAttribute), true).First()).gutsvp
            : typeof(TDerivedLicense).Name.Replace("License", "");

        /// <summary>
        /// A null ExpirationDate compares as false under lifted comparison, so a license with no
        /// expiry date is never treated as expired.
        /// </summary>
        [JsonIgnore]
        public bool IsExpired => ExpirationDate < DateTime.UtcNow;

        /// <summary>
        /// The result is false when LastCheck is null.
        /// </summary>
        [JsonIgnore]
        public virtual bool IsCheckDue => LastCheck < DateTime.UtcNow.AddDays(30);

        /// <summary>
        /// Initializes the license manager by searching for known license text files.
        /// </summary>
        /// <returns>A collection of valid, unexpired licenses that are inside a known folder.</returns>
        public static List<TDerivedLicense> DiscoverLicenses()
        {
            Logger.Log($"{ToolName} license: Discovering licenses...", ConsoleColor.DarkYellow);
            // A missing folder is not an error; the method returns an empty list.
            var folder = GetLicenseFolder();
            if (!Directory.Exists(folder))
            {
                Logger.Log($"License: Licensing folder doesn't exist: {folder}", ConsoleColor.DarkYellow);
                return new List<TDerivedLicense>();
            }

            var licenses = new List<TDerivedLicense>();

            // Only files whose names end with ToolName + ".license." + Extension are picked up.
            // Files belonging to other tools in the shared folder are ignored.
            var licenseFiles = Directory.GetFiles(folder).Where(file => file.EndsWith(ToolName + ".license." + Extension)).ToList();
            foreach (var licenseFile in licenseFiles)
            {
                var license = LoadLicense(licenseFile);
                // LoadLicense already drops missing, unreadable and expired files. IsValid adds
                // the derived type's own check on top of that.
                if (license != null && license.IsValid)
                {
                    licenses.Add(license);
                }
            }
            // The first count is the usable licenses; the second is every matching file, including
            // ones rejected as invalid or expired.
            Logger.Log($"{ToolName} license: Found {licenses.Count} {ToolName} license(s) in folder." + $"Found {licenseFiles.Count} disc license files in folder.", ConsoleColor.DarkYellow);
            return licenses;
        }

        /// <summary>
        /// Locates a license file in the default folder.
        /// </summary>
        /// <param name="licenseKey">The licensing key</param>
        /// <param name="toolKey">A license key that represents the tool product being licensed for</param>
        /// <returns>An associated licensing manager, or null if no valid license was found</returns>
        public static TDerivedLicense LocateLicense(string licenseKey, string toolKey = "")
        {
            Logger.Log($"{ToolName} license: Locating license file...", ConsoleColor.DarkYellow);

            var filePath = GetLicenseFilePath(licenseKey, toolKey);
            var license = LoadLicense(filePath);

            // Didn't find one
            if (license == null)
            {
                return null;
            }

            // Found one, but license is not valid
            if (!license.IsValid)
            {
                Logger.Log($"{ToolName} license: Located license of unknown type, but it was expired. Exiting.", ConsoleColor.DarkYellow);
                return null;
            }

            // Found one, and license is valid
            Logger.Log($"{ToolName} license: Located license of unknown type. Valid license found.", ConsoleColor.DarkYellow);
            return license;
        }

        /// <summary>
        /// Loads a license file and checks that it can be read and is unexpired.
        /// </summary>
        /// <param name="filePath">The path of the license file to load</param>
        /// <returns>The license, or null if the file is missing, unreadable or expired.</returns>
        public static TDerivedLicense LoadLicense(string filePath)
        {
            if (!File.Exists(filePath))
            {
                Logger.Log($"{ToolName} license: Supplied file location was invalid or didn't exist", ConsoleColor.DarkYellow);
                return null;
            }

            // Read the payload from disk
            var payload = IsProductDriven ? ReadEncryptedFile(filePath) : ReadPlainFile(filePath);

            // Check if invalid file from disk (decryption issue or corrupt)
            var license = Deserialize(payload);
            if (license == null)
            {
                return null;
            }

            // Check if license is expired.
            if (license.IsExpired)
            {
                Logger.Log($"{ToolName} license: License is invalid (either expired or invalid) - exiting.", ConsoleColor.DarkYellow);
                return null;
            }

            // All clear, return the product instance
            license.FilePath = filePath;
            return license;
        }

        /// <summary>
        /// Writes this license to its default file path in the license folder.
        /// </summary>
        public void Save()
        {
            Logger.Log($"{ToolName} license: Setting last check timestamp and writing to file...", ConsoleColor.DarkYellow);
            // Save names the file after ProductName rather than LicenseKey, so LocateLicense finds
            // it only when it is called with the product name as its key.
            if (string.IsNullOrEmpty(ProductName))
            {
                Logger.Log($"{ToolName} license: Tried to save license file, but had no product name specified. Skipping.", ConsoleColor.DarkYellow);
                // The message says "Skipping", but an exception is thrown, so callers must handle
                // InvalidOperationException.
                throw new InvalidOperationException($"{ToolName} license: Tried to save license file, but had no product name specified. Skipping.");
            }
            var filePath = GetLicenseFilePath(ProductName, ToolKey);
            SaveTo(filePath);
        }

        /// <summary>
        /// Writes this license to the given file path.
        /// </summary>
        /// <param name="filePath">The file path to write to</param>
        public void SaveTo(string filePath)
        {
            Logger.Log($"{ToolName} license: Preparing to write license file to disk...", ConsoleColor.DarkYellow);
            // This repeats the check in Save because SaveTo can also be called directly with any
            // path.
            if (string.IsNullOrEmpty(ProductName))
            {
                Logger.Log("License: Tried to save file but had no product name specified. Skipping.", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"{ToolName} license: Tried to save license file, but had no product name specified. Skipping.");
            }
            // LastCheck and Checksum are set before serializing so that both are written to the
            // file. ComputeChecksum therefore sees the new LastCheck value.
            LastCheck = DateTime.UtcNow;
            Checksum = ComputeChecksum();

            var payload = Serialize();
            // This uses the same attribute test as LoadLicense, so the file can be read back by
            // the same derived type.
            if (IsProductDriven)
            {
                WriteEncryptedFile(payload, filePath); // Write encrypted file to disk
            }
            else
            {
                WritePlainFile(payload, filePath);
            }

            // Save the new filepath inside the class.
            FilePath = filePath;
        }


        /// <summary>
        /// Deserializes the data from disk and converts it to an instance of the product if valid.
        /// </summary>
        /// <param name="payload">Serialized data of another product.</param>
        /// <returns>An instance of the product corresponding to the serialize data</returns>
        public static TDerivedLicense Deserialize(string payload)
        {
            Logger.Log($"{ToolName} license: Preparing to deserialize a license file...", ConsoleColor.DarkYellow);
            // A null payload from the read helpers ends here without calling JsonConvert.
            if (payload == null)
            {
                Logger.Log($"{ToolName} license: Deserialize failed because input was null.", ConsoleColor.DarkYellow);
                return null;
            }
            try
            {
                // JsonConvert needs TDerivedLicense to be constructible. Members marked
                // JsonIgnore, such as FilePath and ToolKey, are not restored and keep their
                // defaults.
                return JsonConvert.DeserializeObject<TDerivedLicense>(payload);
            }
            catch (Exception ex)
            {
                // Every parse failure becomes null, so callers cannot tell a corrupt file from a
                // missing one except through the log.
                Logger.Log($"{ToolName} license: Deserialize failed with exception {ex.Message}. There was " +$"likely an issue with the file itself. File may be corrupt or not a " +$"license file.",ConsoleColor.DarkYellow);
                return null;
            }
        }

        /// <summary>
        /// Serializes the product into a license payload.
        /// </summary>
        /// <returns>A serialized instance of the product that is ready to be saved to disk.</returns>
        public string Serialize()
        {
            Logger.Log($"{ToolName} license: Preparing to serialize a license file...", ConsoleColor.DarkYellow);
            // Formatting.None keeps the payload on one line. Only JsonProperty members are
            // written; JsonIgnore members are left out.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        /// <summary>
        /// Attempts to delete every file inside the known license folder.
        /// </summary>
        public static void HardDeleteAll()
        {
            // This removes every file in the shared folder, including other tools' licenses and
            // files that are not licenses.
            Logger.Log("License: Hard deleting every possible license object in system...", ConsoleColor.DarkYellow);
            var folder = GetLicenseFolder();
            if (!Directory.Exists(folder))
            {
                Logger.Log($"License: Folder {folder} doesn't exist, skipping; means every license is deleted (assumed)...", ConsoleColor.DarkYellow);
                return;
            }

            var files = Directory.GetFiles(folder);
            for (var index = 0; index < files.Length; index++)
            {
                var file = files[index];
                try
                {
                    // Each file is tried on its own, so one locked file does not stop the rest
                    // from being deleted.
                    File.Delete(file);
                    Logger.Log($"License: File {file} deleted.", ConsoleColor.DarkYellow);
                }
                catch (Exception ex)
                {
                    Logger.Log($"License: Could not delete file {file}. It failed with exception {ex.Message}.", ConsoleColor.DarkYellow);
                }
            }
        }


        /// <summary>
        /// Attempts to delete every license file of this tool inside the known folder.
        /// </summary>
        public static void SoftDeleteAll()
        {
            Logger.Log($"{ToolName} license: Soft deleting every license in system...", ConsoleColor.DarkYellow);
            var folder = GetLicenseFolder();
            if (!Directory.Exists(folder))
            {
                Logger.Log($"License: Folder {folder} doesn't exist, skipping; means every license is deleted (assumed)...", ConsoleColor.DarkYellow);
                return;
            }

            var files = Directory.GetFiles(folder);
            for (var index = 0; index < files.Length; index++)
            {
                var file = files[index];
                try
                {
                    // File.Exists is checked again because the listing may be out of date by the
                    // time each file is reached.
                    if (!File.Exists(file) || !file.EndsWith(ToolName + ".license." + Extension))
                    {
                        continue; // only this tool's license files are deleted
                    }
                    File.Delete(file);
                    Logger.Log($"License: File {file} deleted.", ConsoleColor.DarkYellow);
                }
                catch (Exception ex)
                {
                    Logger.Log($"License: Could not delete file {file}. It failed with exception {ex.Message}.", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Deletes a license file from disk.
        /// </summary>
        /// <param name="licenseKey">The license key of the file to delete.</param>
        /// <param name="toolKey">An additional license key to target a licensing product.</param>
        public static void DeleteLicenseFile(string licenseKey, string toolKey = "")
        {
            Logger.Log($"{ToolName} license: RequestFileDeletion({licenseKey})",ConsoleColor.DarkYellow);

            // Forgive parameter request
            if (string.IsNullOrEmpty(licenseKey))
            {
                Logger.Log($"{ToolName} license: Skipping file deletion because empty/null filepath in input license", ConsoleColor.DarkYellow);
                return;
            }

            // Calc file name
            var filePath = GetLicenseFilePath(licenseKey, toolKey);

            // Forgive if file can't be found anymore
            if (!File.Exists(filePath))
            {
                Logger.Log($"License: Deletion failed because the file path requested " +$"is not a valid file. Requested: {filePath}. " +$"Operating system returned 'file not found'. " +$"This is not an error, just means the targeted file isn't an " +$"observed, valid license.",ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                // Exceptions from the delete are logged and swallowed, so the caller gets no
                // signal that the file is still on disk.
                File.Delete(filePath);
                Logger.Log($"License: Deleted: {filePath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log($"License: Error deleting: {filePath}. Exception: {ex.Message}", ConsoleColor.DarkYellow);
            }
        }


        /// <summary>
        /// Deletes this license from the filesystem.
        /// </summary>
        public void Delete()
        {
            Logger.Log($"{ToolName} license: Deletion requested by license" +$", with {nameof(FilePath)}={FilePath}", ConsoleColor.DarkYellow);

            // Forgive if filepath is missing
            if (string.IsNullOrEmpty(FilePath))
            {
                Logger.Log("License: Skipping license deletion because there's no " + "filepath on record for this instance.", ConsoleColor.DarkYellow);
                return;
            }

            // Forgive if file can't be found
            if (!File.Exists(FilePath))
            {
                Logger.Log($"License: Deletion failed because the file path attached to this license " + $"doesn't exist anymore (!File.Exists({FilePath}). " +
                    $"Assumes the file is already deleted.", ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                // FilePath is left unchanged after the delete, so a second call takes the "doesn't
                // exist" branch.
                File.Delete(FilePath);
                Logger.Log($"License: Deleted license from disk. Path: {FilePath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log($"License: Failed to delete file {FilePath}. Exception: {ex.Message}", ConsoleColor.DarkYellow);
            }
        }

        #region Helpers

        /// <summary>
        /// Calculates the folder for the license.
        /// </summary>
        /// <returns>A directory-qualified path.</returns>
        private static string GetLicenseFolder()
        {
            return Utilities.dxawpg(@"Example Vendor\Licenses");
        }

        /// <summary>
        /// Calculates the filename for the targeted tool license.
        /// </summary>
        /// <param name="licenseKey">The license key</param>
        /// <param name="toolKey">An additional license key to target a licensing product</param>
        /// <returns>A general file name</returns>
        private static string GetLicenseFileName(string licenseKey, string toolKey)
        {
            // The name is "[toolKey.]licenseKey.ToolName.Extension". For example, tool key "Pro",
            // key "ABC" and tool "Scraper" give "Pro.ABC.Scraper.<Extension>". A null license key
            // becomes "Standard", but an empty one stays empty, giving a name that starts with
            // ".".
            var fileName =
                (string.IsNullOrEmpty(toolKey) ? "" : toolKey + ".") +
                (licenseKey ?? "Standard")
                + "." +
                ToolName +
                "." +
                Extension;
            return fileName;
        }

        /// <summary>
        /// Calculates the path of a license file inside the license folder. This depends only on supplied parameters as 
        /// it uses no class state information.
        /// </summary>
        /// <param name="licenseKey">The licensing key for finding a license.</param>
        /// <param name="toolKey">A license key that represents the targeted tool product being licensed for.</param>
        /// <returns>The filepath of the license file.</returns>
        private static string GetLicenseFilePath(string licenseKey, string toolKey)
        {
            Logger.Log($"{ToolName} license: {nameof(GetLicenseFilePath)}({nameof(licenseKey)}='{licenseKey}')", ConsoleColor.DarkYellow);

            // determine the folder that will be used
            var base_folder = GetLicenseFolder();
            
            // Generate the path from the filename, bonus if the tool key is specified
            var filename = GetLicenseFileName(licenseKey, toolKey);
            // The folder is not created here. Writes into a missing folder fail and are only
            // logged.
            var filepath = System.IO.Path.Combine(base_folder, filename);
            Logger.Log($"{ToolName} license: File search path: {filepath}", ConsoleColor.DarkYellow);
            return filepath;
        }

        private static string ReadEncryptedFile(string filePath)
        {
            Logger.Log($"{ToolName} license: {nameof(ReadEncryptedFile)}() for LicenseManager", ConsoleColor.DarkYellow);
            try
            {
                // Load file
                using (var stream = new FileStream(filePath, FileMode.Open))
                {
                    // The buffer is sized to the whole file, and the decode step receives these
                    // bytes. A single Read call is assumed to fill the buffer.
                    byte[] data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);
                    var payload = Utilities.dxawpp(data);
                    return payload;
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"{ToolName} license: Deserialize failed with exception {ex.Message}." +$"There was likely an issue with the file itself. File may be corrupt or not a license file.",ConsoleColor.DarkYellow);
            }
            // A null return here reaches Deserialize, which logs and returns null, so LoadLicense
            // returns null.
            return null;
        }

        private static string ReadPlainFile(string filePath)
        {
            Logger.Log($"{ToolName} license: {nameof(ReadPlainFile)}() for LicenseManager", ConsoleColor.DarkYellow);

            // Read failures are logged and turned into null rather than thrown.
            try
            {
                return File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                Logger.Log($"{ToolName} license: Deserialize failed with exception {ex.Message}." +$"There was likely an issue with the file itself. File may be corrupt or not a license file.",ConsoleColor.DarkYellow);
            }
            return null;
        }

        private static void WriteEncryptedFile(string payload, string filePath)
        {
            Logger.Log($"License: {nameof(WriteEncryptedFile)}() " +$"for LicenseFile.WriteFile({filePath}'",ConsoleColor.DarkYellow);

            // The payload is converted before the try block, so an exception from the conversion
            // reaches the caller of SaveTo instead of being logged here.
            byte[] data = Utilities.dxawpn(payload);
            try
            {
                // FileMode.Create truncates an existing file, so a resave fully replaces the old
                // contents.
                using (var stream = new FileStream(filePath, FileMode.Create))
                {
                    stream.Write(data, 0, data.Length);
                    Logger.Log($"{ToolName} license: Successfully wrote license to disk", ConsoleColor.DarkYellow);
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"License: Error writing {filePath}. Failed with exception {ex.Message}.",ConsoleColor.DarkYellow);
            }
        }

        private void WritePlainFile(string payload, string filePath)
        {
            try
            {
                // WriteAllText overwrites any existing file. Failures are logged only and never
                // rethrown.
                File.WriteAllText(filePath, payload);
                Logger.Log($"{ToolName} license: Successfully wrote license to disk", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log($"License: Error writing file {filePath} - {ex.Message}.", ConsoleColor.DarkYellow);
            }
        }

        #endregion
    }
}
