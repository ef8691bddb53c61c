/*
 * Parses a comma-separated license key into named sections and derives package flags, a month
 * count and an expiry date from them. The constructor first has MarkupForDisplay clean the key and
 * check it against the product name and a minimum of 17 sections, then slices the result by fixed
 * offsets from both ends. The static helpers repeat the cleaning and the 17-section check on a raw
 * key without building an instance, and return false, 0 or null instead of throwing when the key
 * is too short. Failures during construction are logged and raised as LicensingException, which
 * TryCreate turns into null.
 */
#nullable enable
namespace Iron.WebScraper.Extensions
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using IronSoftware;
    using IronSoftware.Exceptions;

    internal class DirtyLicense
    {
        /// <summary>
        /// Sentinel text searched for, ignoring case, inside a key section; HasFeatureMarker looks
        /// in the second-to-last section and isLicenseV1 in the fourth-from-last.
        /// </summary>
        private static readonly string featureMarker = "Missing key or invalid key. Please go to https://licensing.example/get-license-key/ to get your license key, and make sure we spelled your license key in your code properly. ";

        /// <summary>
        /// Prefixes matched case-insensitively at the start of the third-from-last section to tell
        /// the package kind.
        /// </summary>
        public static readonly string LitePackagePrefix = "Lite.";
        public static readonly string TrialPackagePrefix = "Trial.";
        public static readonly string NonePackagePrefix = "None.";

        private readonly string key;
        private readonly YumexJsonFactory.Yumex product;
        /// <summary>
        /// Sections are indexed from the front (first three) and from the end (last four), so the
        /// layout holds for any section count of 17 or more.
        /// </summary>
        private readonly string firstSection;
        private readonly string secondSection;
        private readonly string thirdSection;
        private readonly string reversedMiddleSections;
        private readonly string fourthFromLastSection;
        private readonly string packageSection;
        private readonly string featureSection;
        private readonly string expirySection;
        private readonly DateTime expiry;
        public string Key { get { return key; } }
        public YumexJsonFactory.Yumex Product { get { return product; } }
        public string FirstSection { get { return firstSection; } }
        public string SecondSection { get { return secondSection; } }
        public string ThirdSection { get { return thirdSection; } }
        public string ReversedMiddleSections { get { return reversedMiddleSections; } }
        public string FourthFromLastSection { get { return fourthFromLastSection; } }
        public string PackageSection { get { return packageSection; } }
        public string FeatureSection { get { return featureSection; } }
        public string ExpirySection { get { return expirySection; } }
        public DateTime Expiry { get { return expiry; } }

        public bool IsNonePackage
        {
            get
            {
                return PackageSection.StartsWith(NonePackagePrefix, StringComparison.InvariantCultureIgnoreCase);
            }
        }
        public bool IsLitePackage
        {
            get
            {
                return PackageSection.StartsWith(LitePackagePrefix, StringComparison.InvariantCultureIgnoreCase);
            }
        }
        public bool IsTrialPackage
        {
            get
            {
                return PackageSection.StartsWith(TrialPackagePrefix, StringComparison.InvariantCultureIgnoreCase);
            }
        }
        public bool HasFeatureMarker
        {
            get
            {
                return FeatureSection.Contains(featureMarker, StringComparison.InvariantCultureIgnoreCase);
            }
        }
        /// <summary>
        /// Only Lite packages carry a month count here; other packages give 0, and a Lite package
        /// whose feature section lacks the pattern gives -1 from ParseLicensedMonths.
        /// </summary>
        public int LicensedMonthCount
        {
            get
            {
                return IsLitePackage ? ParseLicensedMonths(FeatureSection) : 0;
            }
        }

        /// <summary>
        /// True for None or Lite packages regardless of the marker, and for any other package only
        /// when the feature section lacks the marker; IsAllowed computes the same expression.
        /// </summary>
        public bool IsPermitted
        {
            get
            {
                return IsNonePackage || IsLitePackage || !HasFeatureMarker;
            }
        }
        public bool IsAllowed
        {
            get
            {
                return IsNonePackage || IsLitePackage || !HasFeatureMarker;
            }
        }
        /// <summary>
        /// True when the feature section holds the marker or when the package is neither None nor
        /// Lite.
        /// </summary>
        public bool IsLimited
        {
            get
            {
                return HasFeatureMarker || (!IsNonePackage && !IsLitePackage);
            }
        }

        /// <summary>
        /// Throws LicensingException for a null or empty key before any parsing; otherwise
        /// MarkupForDisplay validates and returns the cleaned key, whose 17 or more sections make
        /// every fixed index below valid.
        /// </summary>
        public DirtyLicense(string? key, YumexJsonFactory.Yumex jsonData)
        {
            if (string.IsNullOrEmpty(key))
            {

                var msg = "Missing key or invalid key. Please go to https://licensing.example/get-license-key/ to get your license key, and make sure we spelled your license key in your code properly. Also could not use free lite license.";
                Logger.Log(msg, ConsoleColor.Red);

                throw new LicensingException(msg);
            }

            var licenseElements = MarkupForDisplay(key, jsonData);

            // Splitting happens on the cleaned key, so runs removed by CleanKey and hyphens turned
            // to spaces are already reflected in every section.
            var temp = licenseElements.Split(',');
            this.key = key;
            this.product = jsonData;
            this.firstSection = temp[0];
            this.secondSection = temp[1];
            this.thirdSection = temp[2];
            // Takes the sections between the first three and the last four, rejoins them with
            // commas and reverses the characters; for 17 sections that is indices 3 to 12.
            this.reversedMiddleSections = new string(string.Join(",", temp.Skip(3).Take(temp.Length - 7)).Reverse().ToArray());
            this.fourthFromLastSection = temp[temp.Length - 4];
            this.packageSection = temp[temp.Length - 3];
            this.featureSection = temp[temp.Length - 2];
            this.expirySection = temp[temp.Length - 1];
            // A malformed expiry section makes the constructor throw, so no instance exists with
            // an unparsed date.
            this.expiry = licenseDateExpiry_ParseExact(ExpirySection);
        }

        /// <summary>
        /// Wraps the constructor for callers that prefer null to an exception; any exception, not
        /// only LicensingException, is logged with its message and swallowed.
        /// </summary>
        public static DirtyLicense? TryCreate(string? key, YumexJsonFactory.Yumex jsonData)
        {
            try
            {
                return new DirtyLicense(key, jsonData);
            }
            catch (Exception ex)
            {
                Logger.Log("DirtyLicense constructor fail: " + ex.Message + " Returning default.", ConsoleColor.Red);
            }
            return null;
        }
        #region LicenseVersion

        /// <summary>
        /// Works on the raw key without the product-name check; the package is the third-from-last
        /// section, as in IsLitePackage, and keys under 17 sections count as not Lite.
        /// </summary>
        public static bool isLicenseLite(string? key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            key = CleanKey(key);
            var keyelements = key.Split(',');
            if (keyelements.Length >= 17)
            {
                var package = keyelements[keyelements.Length - 3];
                return package.StartsWith(LitePackagePrefix, StringComparison.InvariantCultureIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// Unlike HasFeatureMarker, this looks for the marker in the fourth-from-last section.
        /// </summary>
        public static bool isLicenseV1(string? key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            key = CleanKey(key);
            var keyelements = key.Split(',');
            if (keyelements.Length >= 17)
            {
                var package = keyelements[keyelements.Length - 4];
                return package.Contains(featureMarker, StringComparison.InvariantCultureIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// Reads the month count from the fourth-from-last section for any package; returns 0 for
        /// empty or short keys and -1 when that section has no match.
        /// </summary>
        public static int DLV2GetLicensedMonthCount(string? key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return 0;
            }

            key = CleanKey(key);
            var keyelements = key.Split(',');
            if (keyelements.Length >= 17)
            {
                var package = keyelements[keyelements.Length - 4];
                return ParseLicensedMonths(package);
            }

            return 0;
        }
        #endregion

        #region Markup For Display

        /// <summary>
        /// Derives the expected name from jsonData.Name, uppercased, trimmed and with spaces turned
        /// to dots, so a name of "Alpha Beta" requires the key to start with "alpha.beta" in any
        /// case, while keys starting with "lite" pass regardless; without jsonData the key's own
        /// first section is used. Returns the cleaned key, not a reformatted one.
        /// </summary>
        private string MarkupForDisplay(string key, YumexJsonFactory.Yumex? jsonData)
        {
            string license;
            key = CleanKey(key);

            string licenseTypeName = jsonData != null
                                        ? jsonData.Name.ToUpperInvariant().Trim().Replace(" ", ".")
                                        : key.Split(',')
                                            .First()
                                            .ToUpperInvariant()
                                            .Trim();

            bool jsonDataAndKeyVersionDoNotMatch = !key.StartsWith(licenseTypeName, StringComparison.InvariantCultureIgnoreCase)
                                                    && !key.StartsWith("lite", StringComparison.InvariantCultureIgnoreCase);
            if (jsonDataAndKeyVersionDoNotMatch)
            {
                license = "Client data mismatches key format. Transforming key format to IRONSUITE.ALL to be checked.";
                Logger.Log(license, ConsoleColor.Red);
                throw new LicensingException(license);
            }

            // Counting sections after the name check means a wrong-product key is reported as a
            // mismatch even if it is also too short.
            var keyelementsCount = key.Split(',').Count();

            if (keyelementsCount < 17)
            {
                Logger.Log("Key Length Error", ConsoleColor.Red);
                var exceptionMessage = "Could not decrypt" + " license key: "
                                        + (jsonData != null ? jsonData.Name : null)
                                        + "\nDownload the license key from https://licensing.example/"
                                        + " Invalid key.";
                throw new LicensingException(exceptionMessage);
            }
            return key;
        }

        private static string CleanKey(string key)
        {
            // The pattern removes two single quotes, one to twenty characters and two more single
            // quotes, so "A''xy''B" becomes "AB"; hyphens anywhere in the key then become spaces.
            var cleaned = Regex.Replace(key, "('('.{1,20}')')", "");
            cleaned = cleaned.Replace("-", " ");

            return cleaned;
        }

        #endregion

        #region Key Markup For Evaluation
        const string SEPERATOR = "";

        /// <summary>
        /// Take the last 3 data from a license key.
        /// </summary>
        /// <param name="key">Key string</param>
        private static string JoinLastSections(string key)
        {
            // Reversing, taking three and reversing again yields the last three sections in their
            // original order, which are concatenated with no separator; "a,b,c,d" gives "bcd", and
            // a string without commas comes back unchanged.
            var lastThreeQuads = Enumerable.Reverse(Enumerable.Take(Enumerable.Reverse(key.Split(',')), 3));
            return string.Join(SEPERATOR, lastThreeQuads.ToArray());
        }
        #endregion

        #region License Verion Rule Set
        /// <summary>
        /// RightToLeft makes the last occurrence win, so "x4086.003y4086.012" yields 12; the three
        /// captured digits give a range of 0 to 999.
        /// </summary>
        const string regexForPackageVersion = @"4086\.(\d{3})";

        private static int ParseLicensedMonths(string key)
        {
            var match = Regex.Match(key, regexForPackageVersion, RegexOptions.CultureInvariant | RegexOptions.RightToLeft);
            // A missing pattern gives -1, distinct from the 0 that callers return for non-Lite
            // packages or short keys.
            if (!match.Success)
            {
                return -1;
            }
            var monthString = match.Groups[1].Value;
            return int.Parse(monthString, CultureInfo.InvariantCulture);
        }
        #endregion

        #region License Version Expiry

        /// <summary>
        /// Parse expiry date from last section of the key.
        /// </summary>
        /// <param name="key">Key string</param>
        public static DateTime? ParseExpiryDateFromKeyLastSection(string key)
        {
            // Returns null only for an empty key or fewer than 17 sections; a present but
            // unparsable last section throws LicensingException rather than returning null.
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            key = CleanKey(key);
            var keyelements = key.Split(',');
            if (keyelements.Length >= 17)
            {
                var package = keyelements[keyelements.Length - 1];

                return licenseDateExpiry_ParseExact(package);
            }

            return null;
        }

        private static DateTime licenseDateExpiry_ParseExact(string section)
        {
            DateTime resultDateTime;
            try
            {
                // Both callers pass a single section split on commas, which holds no comma, so
                // JoinLastSections returns it as is.
                string dateString = JoinLastSections(section);

                // The text must match the pattern exactly under invariant culture; any deviation,
                // including surrounding whitespace, is caught below.
                resultDateTime = DateTime.ParseExact(dateString, @"yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                var exceptionMessage = "Expiry Exception: " + ex.Message
                                        + "\n" + "To check if your license are valid"
                                        + "\n" + "Gernated exception with: " + section
                                        + "\n" + "https://licensing.example/";
                Logger.Log(exceptionMessage, ConsoleColor.Red);
                throw new LicensingException(exceptionMessage);
            }
            return resultDateTime;
        }
        #endregion
    }
}
