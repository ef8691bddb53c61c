/*
 * Splits a license key into '+'-separated sections, checks it, and exposes its edition, instance
 * and expiry. The constructor cleans the key, checks its prefix and section count, then reads
 * sections from both ends, so keys with different numbers of middle sections still line up. The
 * static helpers run the same cleaning and the 15-section check on a raw key or token. They return
 * false, 0 or null instead of throwing. CreateValidatorGracefully wraps the constructor and
 * returns null on any failure.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal class LicenseTokenValidator
    {
        public static readonly string Retail = "-RETAIL";
        public static readonly string Trial = "-TRIAL";
        public static readonly string Unlimited = "-UNLIMITED";
        private static readonly string Developer = "-DEVELOPER";
        public string LicenseKey { get; }
        public LicenseMetaData MetaData { get; }
        public string ProductSection { get; }
        public string SecondSection { get; }
        public string ThirdSection { get; }
        public string ReversedMiddleSections { get; }
        public string FourthLastSection { get; }
        public string EditionSection { get; }
        public string InstanceSection { get; }
        public string ExpirySection { get; }
        public DateTime ExpiryDate { get; }

        /// <summary>
        /// The edition flags below test only the start of the edition section, ignoring case.
        /// </summary>
        public bool IsUnlimitedLicense => EditionSection.StartsWith(Unlimited, StringComparison.InvariantCultureIgnoreCase);

        public bool IsRetailLicense => EditionSection.StartsWith(Retail, StringComparison.InvariantCultureIgnoreCase);

        public bool IsTrialLicense => EditionSection.StartsWith(Trial, StringComparison.InvariantCultureIgnoreCase);

        public bool IsDeveloperLicense => InstanceSection.Contains(Developer, StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// Retail editions always report 0. All other editions parse the instance section, giving
        /// -1 when the pattern does not match.
        /// </summary>
        public int InstanceId
        {
            get
            {
                if (!IsRetailLicense)
                {
                    return ParseInstanceId(InstanceSection);
                }

                return 0;
            }
        }

        /// <summary>
        /// True for unlimited editions, or for retail ones whose InstanceId is 1.
        /// </summary>
        public bool IsFullyLicensed => IsUnlimitedLicense || IsRetailLicense && InstanceId == 1;

        /// <summary>
        /// Uses the same test as IsFullyLicensed.
        /// </summary>
        public bool IsDeploymentLicensed => IsUnlimitedLicense || IsRetailLicense && InstanceId == 1;

        public bool IsDeveloperFullyLicensed => IsDeveloperLicense && (IsUnlimitedLicense || IsRetailLicense && InstanceId == 1);

        public LicenseTokenValidator(string licenseKey, LicenseMetaData licenseMetaDataValidations)
        {
            // Null or empty keys are logged and rejected before any parsing.
            if (string.IsNullOrEmpty(licenseKey))
            {
                var licensingError = "Please provide a valid license key";
                Logger.Log(licensingError);
                throw new LicensingException(licensingError);
            }

            var licenseKeyParts = ValidateLicenseKey(licenseKey, licenseMetaDataValidations);
            // After ValidateLicenseKey the key has at least 15 sections, so every index below is
            // in range.
            string[] array = licenseKeyParts.Split('+');
            LicenseKey = licenseKey;
            MetaData = licenseMetaDataValidations;
            ProductSection = array[0];
            SecondSection = array[1];
            ThirdSection = array[2];
            // Takes the sections between the first three and the last four, joins them with '+',
            // and reverses the characters. With 15 sections this is indices 3 to 10.
            ReversedMiddleSections = new string(string.Join("+", array.Skip(3).Take(array.Length - 7)).Reverse()
                .ToArray());
            FourthLastSection = array[array.Length - 4];
            EditionSection = array[array.Length - 3];
            InstanceSection = array[array.Length - 2];
            ExpirySection = array[array.Length - 1];
            // Throws LicensingException when the expiry section is not a valid date.
            ExpiryDate = AjustedDateInMilliSecondsToDateTime(ExpirySection);
        }

        public static LicenseTokenValidator CreateValidatorGracefully(string
            licenseKey, LicenseMetaData licenseMetaDataValidations)
        {
            // Any exception, including a bad key or a bad date, is logged and turned into a null
            // result.
            try
            {
                return new LicenseTokenValidator(licenseKey, licenseMetaDataValidations);
            }
            catch (Exception ex)
            {
                Logger.Log("CreateValidatorGracefully() has failed, " + ex.Message +
                           ", this is expected if the key is invalid");
            }

            return null;
        }

        public static bool IsRetail(string licenseKeyOrToken)
        {
            if (!(licenseKeyOrToken != null && licenseKeyOrToken != ""))
            {
                return false;
            }

            // Each static helper cleans the key in the same way as the constructor, so a token
            // with a trailing underscore part gives the same sections.
            licenseKeyOrToken = CleanIntOnlyLicense(licenseKeyOrToken);

            string[] array = licenseKeyOrToken.Split('+');
            if (array.Length < 15)
            {
                return false;
            }

            // The edition is read from the third-last section.
            return array[array.Length - 3].StartsWith(Retail, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsDeveloperEdition(string licenseKeyOrToken)
        {
            if (!(licenseKeyOrToken != null && licenseKeyOrToken != ""))
            {
                return false;
            }

            licenseKeyOrToken = CleanIntOnlyLicense(licenseKeyOrToken);

            string[] array = licenseKeyOrToken.Split('+');
            if (array.Length < 15)
            {
                return false;
            }

            // The instance section is the second-last section.
            return array[array.Length - 2].Contains(Developer, StringComparison.InvariantCultureIgnoreCase);
        }

        public static int GetLicenseInstanceID(string licenseKeyOrToken)
        {
            if (!(licenseKeyOrToken != null && licenseKeyOrToken != ""))
            {
                return 0;
            }

            licenseKeyOrToken = CleanIntOnlyLicense(licenseKeyOrToken);

            string[] array = licenseKeyOrToken.Split('+');
            if (array.Length < 15)
            {
                return 0;
            }

            string str = array[array.Length - 2];
            return ParseInstanceId(str);
        }

        public static DateTime? GetExpiryDate(string licenseKeyOrToken)
        {
            if (!(licenseKeyOrToken != null && licenseKeyOrToken != ""))
            {
                return default(DateTime?);
            }

            licenseKeyOrToken = CleanIntOnlyLicense(licenseKeyOrToken);

            string[] array = licenseKeyOrToken.Split('+');
            if (array.Length < 15)
            {
                return default(DateTime?);
            }

            var str = array[array.Length - 1];

            // This can still throw LicensingException on a malformed date, unlike the other
            // fallbacks.
            return AjustedDateInMilliSecondsToDateTime(str);
        }

        private static int ParseInstanceId(string licenseKeyOrToken)
        {
            string code = "INSTANCE_ID_PATTERN";
            // The pattern is used as a literal regex. The first group of a match holds the
            // instance number.
            Match match = Regex.Match(licenseKeyOrToken, code, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
            if (!match.Success)
            {
                return -1;
            }

            // int.Parse throws if the captured group is not a valid integer.
            return int.Parse(match
                .Groups[1].Value, CultureInfo.InvariantCulture);
        }

        private string ValidateLicenseKey(string licenseKeyOrToken, LicenseMetaData licenseMetaDataValidations)
        {
            string text3;
            string text = licenseKeyOrToken;
            licenseKeyOrToken = CleanIntOnlyLicense(licenseKeyOrToken);

            // The expected prefix comes from the metadata's LicensedToken, uppercased and with '-'
            // turned into '+'. When there is no metadata, it is the key's own first section, so
            // the prefix check below always passes.
            string text2 = licenseMetaDataValidations?.LicensedToken.ToUpperInvariant().Trim().Replace("-", "+") ??
                           licenseKeyOrToken.Split('+').First()
                               .ToUpperInvariant().Trim();

            // A key starting with the trial marker is accepted even if its prefix does not match.
            if (!licenseKeyOrToken.StartsWith(text2, StringComparison.InvariantCultureIgnoreCase) &&
                !licenseKeyOrToken.StartsWith(Trial, StringComparison.InvariantCultureIgnoreCase))
            {
                text3 = "This license maybe malformed with missing part";
                Logger.Log(text3);
                throw new LicensingException(text3);
            }

            // Keys with fewer than 15 sections are rejected. The constructor's fixed indices
            // depend on this minimum.
            if (licenseKeyOrToken.Split('+').Length < 15)
            {
                Logger.Log("Trying legacy key");
                object[] array = new object[] { "License key does not start with, '", licenseMetaDataValidations?.LicensedToken, "' instead it was '", text, "'" };
                throw new LicensingException(string.Concat(array));
            }

            // Returns the cleaned key, not the original, so the constructor splits the normalized
            // form.
            return licenseKeyOrToken;
        }

        private static string CleanIntOnlyLicense(string licenseKeyOrToken)
        {
            // Drops everything from the first underscore onward, then makes '-' a second
            // separator. For example, "AB-CD_xy" becomes "AB+CD".
            string text = Regex.Replace(licenseKeyOrToken, "_.*", "");
            text = text.Replace("-", "+", StringComparison.Ordinal);
            return text;
        }

        private static string JoinLast3Sections(string licenseKeyOrToken)
        {
            string joiner = "+";
            string text = licenseKeyOrToken;
            char[] separator = new char[] { '+' };
            // Keeps the last three '+'-separated parts in their original order. "a+b+c+d" gives
            // "b+c+d", and input with fewer parts is returned whole.
            return string.Join(joiner, text.Split(separator).Reverse().Take(3).Reverse().ToArray());
        }

        private static DateTime AjustedDateInMilliSecondsToDateTime(string licenseDateSection)
        {
            try
            {
                string str = JoinLast3Sections(licenseDateSection);

                // The result must be an eight-digit year, month, day string. Any parse failure is
                // logged and rethrown as LicensingException.
                return DateTime.ParseExact(str, "yyyyMMdd", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                string liceningError = "Invalid date to ajusted : " + ex.Message + ", token : " + licenseDateSection;
                Logger.Log(liceningError);
                throw new LicensingException(liceningError);
            }
        }
    }
}
