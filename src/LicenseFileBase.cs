using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using static IronSoftware.Logger;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// RODUS-01-GENERATED: Base license class with file management capabilities
    /// </summary>
    /// <typeparam name="TLicense">Derived license type</typeparam>
    internal abstract class LicenseFileBase<TLicense> where TLicense : LicenseFileBase<TLicense>
    {
        /// <summary>
        /// RODUS-01-GENERATED: El. paštas licencijos gavimui
        /// </summary>
        public static readonly string SupportEmail = "support@vendor.example";
        
        /// <summary>
        /// RODUS-01-GENERATED: Produkto pavadinimas
        /// </summary>
        public static readonly string Platform = ".NET";
        
        /// <summary>
        /// RODUS-01-GENERATED: Licencijos failo plėtinys
        /// </summary>
        public static readonly string LicenseFileExtension = ".licensekey";

        /// <summary>
        /// The default is empty so that BuildFileName leaves out the name prefix for unnamed
        /// licences.
        /// </summary>
        private string name = "";

        /// <summary>
        /// RODUS-01-GENERATED: Licencijos raktas - pagrindinis licencijos identifikatorius
        /// </summary>
        [JsonProperty("LicenseKey")]
        public string? LicenseKey { get; set; }
        
        /// <summary>
        /// RODUS-01-GENERATED: Produkto pavadinimas licencijoje
        /// </summary>
        [JsonProperty("ProductName")]
        public string? ProductName { get; set; }
        
        /// <summary>
        /// RODUS-01-GENERATED: Licencijos galiojimo data
        /// </summary>
        [JsonProperty("ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }
        
        /// <summary>
        /// RODUS-01-GENERATED: Paskutinio patikrinimo data
        /// </summary>
        [JsonProperty("LastCheck")]
        public DateTime? LastCheck { get; set; }
        
        /// <summary>
        /// RODUS-01-GENERATED: Licencijos kontrolinė suma
        /// </summary>
        [JsonProperty("Checksum")]
        public string? Checksum { get; set; }

        /// <summary>
        /// RODUS-01-GENERATED: Failo kelias, iš kurio licencija įkelta arba į kurį išsaugota
        /// </summary>
        [JsonIgnore]
        public string? FilePath { get; private set; }
        
        /// <summary>
        /// RODUS-01-GENERATED: Neprivalomas licencijos vardas failo pavadinime
        /// </summary>
        [JsonIgnore]
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// RODUS-01-GENERATED: Licencijos pavadinimas konfigūracijoje
        /// </summary>
        [JsonIgnore]
        public static string LicenseTypeName
        {
            get
            {
                object[] attributes = typeof(TLicense).GetCustomAttributes(typeof(dsjpef), true);
                // If the dsjpef attribute is present, its osvjue value wins. Otherwise every
                // "Indie" is removed from the class name, e.g. "IndieScraper" becomes "Scraper".
                // This name is part of every file name, so changing it orphans existing files.
                return attributes.Length > 0 ? ((dsjpef)attributes.First()).osvjue : typeof(TLicense).Name.Replace("Indie", "");
            }
        }
        
        protected LicenseFileBase()
        {
        }

        /// <summary>
        /// RODUS-01-GENERATED: Pagrindinis licencijos patikrinimo metodas - turi būti realizuotas derived klasėse
        /// </summary>
        /// <value>True jei licencija galioja, false jei ne</value>
        [JsonIgnore]
        public abstract bool IsValid { get; }

        /// <summary>
        /// RODUS-01-GENERATED: Apskaičiuoja licencijos kontrolinę sumą
        /// </summary>
        /// <returns>Kontrolinė suma</returns>
        public abstract string ComputeChecksum();

        /// <summary>
        /// RODUS-01-GENERATED: Ar licencija saugoma užšifruotame faile
        /// </summary>
        /// <value>True jei licencija saugoma užšifruota, false jei tekstiniame faile</value>
        [JsonIgnore]
        public static bool UsesEncryptedStorage
        {
            get
            {
                object[] attributes = typeof(TLicense).GetCustomAttributes(typeof(dsjpeg), true);
                // With no dsjpeg attribute on TLicense, licences are stored as plain text JSON.
                return attributes.Length != 0 ? ((dsjpeg)attributes.First()).exoqgf : false;
            }
        }
        
        /// <summary>
        /// RODUS-01-GENERATED: Ar licencijos galiojimas pasibaigęs
        /// </summary>
        [JsonIgnore]
        public bool IsExpired
        {
            get
            {
                DateTime? expiration = ExpirationDate;
                // A null ExpirationDate never expires. The stored value is compared against UtcNow
                // as is, with no time zone conversion.
                return expiration.HasValue && expiration.Value < DateTime.UtcNow;
            }
        }

        /// <summary>
        /// RODUS-01-GENERATED: Ar paskutinio patikrinimo data ankstesnė nei po septynių dienų
        /// </summary>
        [JsonIgnore]
        public virtual bool WasCheckedRecently
        {
            get
            {
                DateTime? lastCheck = LastCheck;
                // A licence that was never saved has no LastCheck and counts as not recently
                // checked.
                if (!lastCheck.HasValue)
                {
                    return false;
                }

                return lastCheck.Value < DateTime.UtcNow.AddDays(7);
            }
        }

        /// <summary>
        /// RODUS-01-GENERATED: Įkelia visas licencijas iš directory
        /// </summary>
        /// <returns>Sąrašas licencijų</returns>
        public static List<TLicense> LoadAll()
        {
            Log($"RODUS-01: Loading all {LicenseTypeName} licenses from directory", ConsoleColor.DarkYellow);
            
            string directory = GetConfigDirectory();
            if (!Directory.Exists(directory))
            {
                Log($"RODUS-01: Directory not found: {directory}", ConsoleColor.DarkYellow);
                return new List<TLicense>();
            }

            var results = new List<TLicense>();
            // The suffix test expects the same "Type" + "." + ".licensekey" ending that
            // BuildFileName produces. Matching is by suffix only, so a type whose name ends with
            // this type's name (for example "WebScraper" against "Scraper") also matches.
            var files = Directory.GetFiles(directory).Where(file => file.EndsWith(LicenseTypeName + "." + LicenseFileExtension)).ToList();

            foreach (string filePath in files)
            {
                // LoadFromFile has already dropped unreadable, unparsable and expired files.
                // IsValid filters further, which is why the final log reports both counts.
                TLicense? license = LoadFromFile(filePath);
                if (license != null && license.IsValid)
                {
                    results.Add(license);
                }
            }

            Log($"RODUS-01: Successfully loaded {results.Count} valid {LicenseTypeName} licenses. Matching files: {files.Count}", ConsoleColor.DarkYellow);
            return results;
        }

        /// <summary>
        /// RODUS-01-GENERATED: Įkelia galiojančią licenciją pagal raktą ir vardą iš config folder
        /// </summary>
        /// <param name="key">Licencijos raktas</param>
        /// <param name="name">Neprivalomas failo vardas</param>
        /// <returns>Licencija arba null</returns>
        public static TLicense? LoadByKey(string key, string name = "")
        {
            Log($"RODUS-01: Installing {LicenseTypeName} license", ConsoleColor.DarkYellow);
            
            string filePath = BuildFilePath(key, name);
            
            TLicense? license = LoadFromFile(filePath);
            if (license == null)
            {
                return null;
            }

            if (!license.IsValid)
            {
                Log($"RODUS-01: {LicenseTypeName} license invalid", ConsoleColor.DarkYellow);
                return null;
            }
            
            Log($"RODUS-01: {LicenseTypeName} license loaded successfully", ConsoleColor.DarkYellow);
            return license;
        }

        /// <summary>
        /// RODUS-01-GENERATED: Įkelia licenciją iš file
        /// </summary>
        /// <param name="filePath">Licencijos failo kelias</param>
        /// <returns>Licencija arba null jei negalima įkelti</returns>
        public static TLicense? LoadFromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                Log($"RODUS-01: {LicenseTypeName} license file not found", ConsoleColor.DarkYellow);
                return null;
            }

            // A read failure yields null, and FromJson turns that into a null result after
            // logging.
            string? json = UsesEncryptedStorage ? ReadEncryptedFile(filePath) : ReadTextFile(filePath);
            LicenseFileBase<TLicense>? license = FromJson(json);
            if (license == null)
            {
                return null;
            }

            // Expiry is checked before FilePath is assigned, so an expired file is never returned
            // and never bound to an instance.
            if (license.IsExpired)
            {
                Log($"RODUS-01: {LicenseTypeName} license expired", ConsoleColor.DarkYellow);
                return null;
            }

            license.FilePath = filePath;
            // FromJson already deserialized a TLicense, so this cast only restores the declared
            // type.
            return (TLicense)license;
        }

        /// <summary>
        /// RODUS-01-GENERATED: Išsaugo licenciją į config folder
        /// </summary>
        public void Save()
        {
            Log($"RODUS-01: Saving {LicenseTypeName} license", ConsoleColor.DarkYellow);
            
            // Save uses ProductName as the key part of the file name, so an empty ProductName
            // throws instead of writing a file.
            if (string.IsNullOrEmpty(ProductName))
            {
                Log($"RODUS-01: Cannot save invalid {LicenseTypeName} license - no key provided", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"RODUS-01: Cannot save invalid {LicenseTypeName} license - no key provided");
            }
            
            // This is the same path GetFilePath returns, so Save and GetFilePath always agree.
            string filePath = BuildFilePath(ProductName, Name);
            SaveToFile(filePath);
        }

        /// <summary>
        /// RODUS-01-GENERATED: Išsaugo licenciją specifiniu failo keliu
        /// </summary>
        /// <param name="filePath">Pilnas failo kelias</param>
        public void SaveToFile(string filePath)
        {
            Log($"RODUS-01: Writing {LicenseTypeName} license file", ConsoleColor.DarkYellow);

            // SaveToFile repeats the check because it can be called directly, bypassing Save.
            if (string.IsNullOrEmpty(ProductName))
            {
                Log("RODUS-01: Cannot save invalid license - no key provided", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"RODUS-01: Cannot save invalid {LicenseTypeName} license - no key provided");
            }

            // LastCheck is stamped before ComputeChecksum runs, so any checksum that reads it sees
            // the new value. Both are then written out by ToJson.
            LastCheck = DateTime.UtcNow;
            Checksum = ComputeChecksum();
            string json = ToJson();

            if (UsesEncryptedStorage)
            {
                WriteEncryptedFile(json, filePath);
            }
            else
            {
                WriteTextFile(json, filePath);
            }

            // The write helpers log and swallow IO errors, so FilePath is set here whether or not
            // the file was actually written.
            FilePath = filePath;
        }

        /// <summary>
        /// RODUS-01-GENERATED: Deserializuoja JSON string į objektą
        /// </summary>
        /// <param name="json">JSON data</param>
        /// <returns>Deserialized objektas arba null</returns>
        public static TLicense? FromJson(string? json)
        {
            Log($"RODUS-01: Parsing JSON license data for {LicenseTypeName}", ConsoleColor.DarkYellow);
            
            if (json == null)
            {
                Log($"RODUS-01: {LicenseTypeName} license data not provided", ConsoleColor.DarkYellow);
                return null;
            }

            try
            {
                // Any parse exception is logged and turned into null. The JSON literal "null" also
                // gives null.
                return JsonConvert.DeserializeObject<TLicense>(json);
            }
            catch (Exception ex)
            {
                Log($"RODUS-01: {LicenseTypeName} license data could not be parsed: {ex.Message}", ConsoleColor.DarkYellow);
                return null;
            }
        }

        /// <summary>
        /// RODUS-01-GENERATED: Serializuoja šį objektą į JSON string
        /// </summary>
        /// <returns>JSON representation</returns>
        public string ToJson()
        {
            Log($"RODUS-01: Serializing {LicenseTypeName} license to JSON", ConsoleColor.DarkYellow);
            // Properties marked JsonIgnore, including Name and FilePath, are not written. A loaded
            // licence therefore always starts with an empty Name.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        /// <summary>
        /// RODUS-01-GENERATED: Ištrina visus failus config folder
        /// </summary>
        public static void DeleteAll()
        {
            Log("RODUS-01: Clearing all loaded licenses from file system", ConsoleColor.DarkYellow);
            
            string directory = GetConfigDirectory();
            if (!Directory.Exists(directory))
            {
                Log($"RODUS-01: Config directory not found: {directory}", ConsoleColor.DarkYellow);
                return;
            }

            // Every file in the folder is removed, regardless of licence type or extension. A
            // failure on one file is logged and the loop continues.
            foreach (string filePath in Directory.GetFiles(directory))
            {
                try
                {
                    File.Delete(filePath);
                    Log($"RODUS-01: Deleted file: {filePath}", ConsoleColor.DarkYellow);
                }
                catch (Exception ex)
                {
                    Log($"RODUS-01: Failed to delete file: {filePath} - {ex.Message}", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// RODUS-01-GENERATED: Išvalo visus licencijos failus current type ir config folder
        /// </summary>
        public static void DeleteAllOfType()
        {
            Log($"RODUS-01: Clearing only license files for {LicenseTypeName} from configuration", ConsoleColor.DarkYellow);
            
            string directory = GetConfigDirectory();
            if (!Directory.Exists(directory))
            {
                Log($"RODUS-01: Config directory not found: {directory}", ConsoleColor.DarkYellow);
                return;
            }

            foreach (string filePath in Directory.GetFiles(directory))
            {
                try
                {
                    // Only names ending in "<Type>_config.licensekey" are deleted. This is not the
                    // ending BuildFileName produces, so it matches a different set of files than
                    // LoadAll and Save use.
                    if (File.Exists(filePath) && filePath.EndsWith($"{LicenseTypeName}{"_config"}{LicenseFileExtension}"))
                    {
                        File.Delete(filePath);
                        Log($"RODUS-01: Deleted config license file: {filePath}", ConsoleColor.DarkYellow);
                    }
                }
                catch (Exception ex)
                {
                    Log($"RODUS-01: Failed to delete file: {filePath} - {ex.Message}", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// RODUS-01-GENERATED: Pašalina licencijos failą config folder
        /// </summary>
        /// <param name="key">Licencijos raktas</param>
        /// <param name="name">Neprivalomas failo vardas</param>
        public static void Remove(string? key, string name = "")
        {
            // The key itself is masked and never written to the log.
            Log($"RODUS-01: Removing {LicenseTypeName} license with key: {(string.IsNullOrEmpty(key) ? "NULL" : "********")}", ConsoleColor.DarkYellow);
            
            // A null or empty key returns without deleting anything, unlike BuildFileName, which
            // maps a null key to "license".
            if (string.IsNullOrEmpty(key))
            {
                Log($"RODUS-01: Cannot remove {LicenseTypeName} license - no key provided", ConsoleColor.DarkYellow);
                return;
            }
            
            string filePath = BuildFilePath(key, name);
            
            if (!File.Exists(filePath))
            {
                Log($"RODUS-01: License file not found for removal: {filePath}", ConsoleColor.DarkYellow);
                return;
            }
            
            try
            {
                File.Delete(filePath);
                Log($"RODUS-01: License removed successfully: {filePath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Log($"RODUS-01: Failed to remove license: {filePath} - {ex.Message}", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// RODUS-01-GENERATED: Pašalina licencijos failą, iš kurio licencija įkelta
        /// </summary>
        public void Delete()
        {
            Log($"RODUS-01: Removing {LicenseTypeName} license file: {FilePath}", ConsoleColor.DarkYellow);
            
            // FilePath is set only by LoadFromFile and SaveToFile, so an instance that was built
            // in code and never saved has nothing to delete.
            if (string.IsNullOrEmpty(FilePath))
            {
                Log("RODUS-01: Cannot remove license - no file path set", ConsoleColor.DarkYellow);
                return;
            }
            
            if (!File.Exists(FilePath))
            {
                Log($"RODUS-01: License file not found for removal: {FilePath}", ConsoleColor.DarkYellow);
                return;
            }
            
            try
            {
                File.Delete(FilePath);
                Log($"RODUS-01: License removed successfully: {FilePath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Log($"RODUS-01: Failed to remove license: {FilePath} - {ex.Message}", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// RODUS-01-GENERATED: Grąžina pagrindinę konfigūracijos folder
        /// </summary>
        /// <returns>Configuration folder path</returns>
        private static string GetConfigDirectory()
        {
            return dsjpdg.gkmjxk("IronConfigs");
        }

        /// <summary>
        /// RODUS-01-GENERATED: Sukuria failo vardą pagal formatą
        /// </summary>
        /// <param name="key">Licencijos raktas</param>
        /// <param name="name">Neprivalomas failo vardas</param>
        /// <returns>Failo vardas</returns>
        private static string BuildFileName(string? key, string name)
        {
            string prefix = string.IsNullOrEmpty(name) ? "" : $"{name}{"."}";
            // Example: name "main", key "K1" and type name "Scraper" give
            // "main.K1.Scraper..licensekey". LicenseFileExtension already starts with a dot, so
            // two dots come before it. A null key becomes "license", but an empty key stays empty.
            // An empty name drops the prefix.
            return $"{prefix}{key ?? "license"}{"."}{LicenseTypeName}{"."}{LicenseFileExtension}";
        }

        /// <summary>
        /// RODUS-01-GENERATED: Grąžina pilną failo kelią
        /// </summary>
        /// <returns>Pilnas failo kelias</returns>
        public string GetFilePath()
        {
            return BuildFilePath(ProductName, Name);
        }

        /// <summary>
        /// RODUS-01-GENERATED: Nustato pilną failo kelią licencijai pagal raktą ir vardą
        /// </summary>
        /// <param name="key">Licencijos raktas</param>
        /// <param name="name">Neprivalomas failo vardas</param>
        /// <returns>Pilnas failo kelias</returns>
        private static string BuildFilePath(string? key, string name)
        {
            Log($"RODUS-01: Determining file path for {LicenseTypeName} [key={(string.IsNullOrEmpty(key) ? "NULL" : "********")}]", ConsoleColor.DarkYellow);
            
            string directory = GetConfigDirectory();
            string fileName = BuildFileName(key, name);
            string fullPath = Path.Combine(directory, fileName);
            Log($"RODUS-01: {LicenseTypeName} license file path: {fullPath}", ConsoleColor.DarkYellow);
            return fullPath;
        }

        /// <summary>
        /// RODUS-01-GENERATED: Įkelia licenciją iš regular encrypted/serialized failo
        /// </summary>
        /// <param name="filePath">Failo kelias</param>
        /// <returns>JSON data arba null</returns>
        private static string? ReadEncryptedFile(string filePath)
        {
            Log($"RODUS-01: Loading {LicenseTypeName} license from serialized file", ConsoleColor.DarkYellow);
            
            try
            {
                // FileMode.Open fails if the file vanished after the existence check. That error
                // is logged and null is returned.
                using (var fs = new FileStream(filePath, FileMode.Open))
                {
                    var data = new byte[fs.Length];
                    fs.Read(data, 0, data.Length);
                    return dsjpdg.gkmjxt(data);
                }
            }
            catch (Exception ex)
            {
                Log($"RODUS-01: Failed to load {LicenseTypeName} license: {ex.Message}", ConsoleColor.DarkYellow);
            }
            return null;
        }

        /// <summary>
        /// RODUS-01-GENERATED: Įkelia licenciją iš text failo
        /// </summary>
        /// <param name="filePath">Failo kelias</param>
        /// <returns>Text turinys arba null</returns>
        private static string? ReadTextFile(string filePath)
        {
            Log($"RODUS-01: Load {LicenseTypeName} license from text file", ConsoleColor.DarkYellow);
            
            try
            {
                return File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                Log($"RODUS-01: Load {LicenseTypeName} text file failed : {ex.Message}", ConsoleColor.DarkYellow);
            }
            return null;
        }

        /// <summary>
        /// RODUS-01-GENERATED: Išsaugo licenciją į serialized failą
        /// </summary>
        /// <param name="json">JSON data</param>
        /// <param name="filePath">Failo kelias</param>
        private static void WriteEncryptedFile(string json, string filePath)
        {
            Log($"RODUS-01: Saving license to file: {filePath}", ConsoleColor.DarkYellow);
            
            // Encoding runs outside the try, so an exception from gkmjxr reaches the caller of
            // Save instead of only being logged.
            byte[] data = dsjpdg.gkmjxr(json);

            try
            {
                // FileMode.Create truncates any existing file at this path.
                using (var fs = new FileStream(filePath, FileMode.Create))
                {
                    fs.Write(data, 0, data.Length);
                    Log($"RODUS-01: {LicenseTypeName} license saved to file", ConsoleColor.DarkYellow);
                }
            }
            catch (Exception ex)
            {
                Log($"RODUS-01: Failed to save license to file: {filePath} - {ex.Message}", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// RODUS-01-GENERATED: Išsaugo licenciją į text failą
        /// </summary>
        /// <param name="text">Text turinys</param>
        /// <param name="filePath">Failo kelias</param>
        private void WriteTextFile(string text, string filePath)
        {
            try
            {
                // Any existing file is overwritten. Errors are logged and not rethrown.
                File.WriteAllText(filePath, text);
                Log($"RODUS-01: {LicenseTypeName} license saved to text file", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Log($"RODUS-01: Failed to save license to text file: {filePath} - {ex.Message}", ConsoleColor.DarkYellow);
            }
        }
    }
}
