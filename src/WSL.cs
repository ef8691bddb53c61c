using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using IronSoftware;
using IronSoftware.Exceptions;
namespace Iron.WebScraper.Extensions
{
    internal class WSL
    {
        /// <summary>
        /// Marker searched for inside the key id segment; this and the three trial markers below
        /// are assigned in the static constructor.
        /// </summary>
        private static readonly string DockerLock;

        public static readonly string TrialProductionLicense;

        public static readonly string TrialLicenseOnTestingDomain;

        public static readonly string TrialLicenseOnProduction;

        /// <summary>
        /// The key exactly as passed in, before '~' removal and line-ending replacement.
        /// </summary>
        private readonly string _rawKey;

        private readonly WebScraperLicense _jsonBody;

        private readonly string _keyType;

        private readonly string _owner;

        private readonly string _seatsCount;

        private readonly string _releaseDate;

        private readonly string _keyKind;

        private readonly string _randomValue;

        private readonly string _keyId;

        private readonly string _validUntilDate;

        /// <summary>
        /// Parsed from the last segment as yyyyMMdd, so a constructed instance always has a real
        /// date here.
        /// </summary>
        private readonly DateTime _licenseExpiryDate;

        public string Key
        {
            get
            {
                return this._rawKey;
            }
        }

        public WebScraperLicense JsonBody
        {
            get
            {
                return this._jsonBody;
            }
        }

        public string KeyType
        {
            get
            {
                return this._keyType;
            }
        }

        public string Owner
        {
            get
            {
                return this._owner;
            }
        }

        public string SeatsCount
        {
            get
            {
                return this._seatsCount;
            }
        }

        public string ReleaseDate
        {
            get
            {
                return this._releaseDate;
            }
        }

        public string KeyKind
        {
            get
            {
                return this._keyKind;
            }
        }

        public string RandomValue
        {
            get
            {
                return this._randomValue;
            }
        }

        public string KeyId
        {
            get
            {
                return this._keyId;
            }
        }

        public string ValidUntilDate
        {
            get
            {
                return this._validUntilDate;
            }
        }

        public DateTime LicenseExpiryDate
        {
            get
            {
                return this._licenseExpiryDate;
            }
        }

        public bool IsDevelopmentLicense
        {
            get
            {
                // Case-insensitive prefix test of the random-value segment, so "development-xyz"
                // also matches.
                return this.RandomValue.StartsWith(WSL.TrialLicenseOnProduction, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool IsTrialLicense
        {
            get
            {
                return this.RandomValue.StartsWith(WSL.TrialProductionLicense, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool IsLicenseTrialOnTestDomain
        {
            get
            {
                return this.RandomValue.StartsWith(WSL.TrialLicenseOnTestingDomain, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool HasDockerLock
        {
            get
            {
                return this.KeyId.ContainsIC(WSL.DockerLock, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Non-trial keys report 0; trial keys take the count from the key id, and -1 means the key
        /// id did not match the seats pattern.
        /// </summary>
        public int SeatsLimit
        {
            get
            {
                if (!this.IsTrialLicense)
                {
                    return 0;
                }
                return WSL.ExtractSeatsCount(this.KeyId);
            }
        }

        public bool AllowsDesktopUse
        {
            get
            {
                // A key with no trial or development marker and no Docker marker is allowed; one
                // with the Docker marker is allowed only if it is also a trial or development key.
                return this.IsDevelopmentLicense || this.IsTrialLicense || !this.HasDockerLock;
            }
        }

        public bool AllowsServerUse
        {
            get
            {
                // Same condition as AllowsDesktopUse.
                return this.IsDevelopmentLicense || this.IsTrialLicense || !this.HasDockerLock;
            }
        }

        public bool AllowsDockerUse
        {
            get
            {
                // Ordinary keys without trial or development markers allow Docker whether or not
                // they carry the Docker marker, so such a key has all three Allows* flags true.
                return this.HasDockerLock || (!this.IsDevelopmentLicense && !this.IsTrialLicense);
            }
        }

        /// <summary>
        /// Throws LicensingException for an empty key, a company-name mismatch, fewer than 17
        /// segments or an unparsable last segment; every message is logged first.
        /// </summary>
        public WSL(string key, WebScraperLicense jsonBody)
        {
            string[] array;
            if (string.IsNullOrEmpty(key))
            {
                string message = "The license key is empty.";
                Logger.Log(message, ConsoleColor.DarkGreen);
                throw new LicensingException(message);
            }
            // Returns the key with decorations removed, already checked to have at least 17
            // segments, so the indexing below stays in range.
            string s = this.Decrypt(key, jsonBody);
            array = s.Split("+".ToCharArray());
            this._rawKey = key;
            this._jsonBody = jsonBody;
            this._keyType = array[0];
            this._owner = array[1];
            this._seatsCount = array[2];
            // Skips the first three segments and takes Length - 15 of them, joins them with '+'
            // and reverses the characters; with 17 segments that is segments 3 and 4, so "ab+cd"
            // becomes "dc+ba".
            this._releaseDate = new string(string.Join("+", array.Skip(3).Take(array.Length - 15)).Reverse().ToArray<char>());
            this._keyKind = array[array.Length - 4];
            this._randomValue = array[array.Length - 3];
            this._keyId = array[array.Length - 2];
            this._validUntilDate = array[array.Length - 1];
            // Done last so a bad date throws only after every other field is set, though the
            // object is then discarded.
            this._licenseExpiryDate = WSL.CheckValidDateUntil(this._validUntilDate);
        }

        /// <summary>
        /// Callers must handle null, which means the key was rejected for any reason, including
        /// exceptions from jsonBody access.
        /// </summary>
        public static WSL Create(string key, WebScraperLicense jsonBody)
        {
            try
            {
                return new WSL(key, jsonBody);
            }
            catch (Exception ex)
            {
                Logger.Log("Error while decrypting the license key: " + ex.Message + ", Result will be an unlicensed IronWebScraper.", ConsoleColor.DarkGreen);
            }
            return null;
        }

        public static bool IsTrialOnTestingDomain(string key)
        {
            string[] array;
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            key = WSL.RemoveLicenseKeyDecorations(key);
            array = key.Split("+".ToCharArray());
            // Keys with fewer than 17 segments are treated as not matching rather than throwing.
            if (array.Length < 17)
            {
                return false;
            }
            string arg = array[array.Length - 3];
            return arg.StartsWith(WSL.TrialProductionLicense, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsTrialProduction(string key)
        {
            string[] array;
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            key = WSL.RemoveLicenseKeyDecorations(key);
            array = key.Split("+".ToCharArray());
            if (array.Length < 17)
            {
                return false;
            }
            // Reads the key id segment, the same one HasDockerLock inspects.
            string arg = array[array.Length - 2];
            return arg.ContainsIC(WSL.DockerLock, StringComparison.InvariantCultureIgnoreCase);
        }

        public static int GetSeatLimitForTrial(string key)
        {
            string[] array;
            if (string.IsNullOrEmpty(key))
            {
                return 0;
            }
            key = WSL.RemoveLicenseKeyDecorations(key);
            array = key.Split("+".ToCharArray());
            if (array.Length < 17)
            {
                return 0;
            }
            // Unlike SeatsLimit, this does not first require a trial marker.
            string key2 = array[array.Length - 2];
            return WSL.ExtractSeatsCount(key2);
        }

        public static Nullable<DateTime> GetReleaseDate(string key)
        {
            string[] array;
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            key = WSL.RemoveLicenseKeyDecorations(key);
            array = key.Split("+".ToCharArray());
            if (array.Length < 17)
            {
                return null;
            }
            // Reads the last segment, the one the constructor parses as the valid-until date.
            string rawDate = array[array.Length - 1];
            return new DateTime?(WSL.CheckValidDateUntil(rawDate));
        }

        /// <summary>
        /// Removes every '~' and turns each "\n" into "\r"; Decrypt and the static helpers apply it
        /// before splitting.
        /// </summary>
        private static string RemoveLicenseKeyDecorations(string licenseKey)
        {
            string result = System.Text.RegularExpressions.Regex.Replace(licenseKey, '~'.ToString(), "");
            result = result.ReplaceIC('\n'.ToString(), '\r'.ToString());
            return result;
        }

        private static string DecodeInvisibleRandomChars(string rawString)
        {
            // Keeps only the last three '+'-separated parts; a single split segment has no '+', so
            // it comes back unchanged.
            return string.Join("+", rawString.Split('+').Reverse<string>().Take(3).Reverse<string>().ToArray<string>());
        }

        private static int ExtractSeatsCount(string key)
        {
            // Skips a leading run of 0, 9 or 6, captures the following digits and requires a final
            // 4; "00124" yields 12 because the capture backtracks to leave the 4 for the end.
            string pattern = "^[096]*(\\d*)4$";
            Match match = System.Text.RegularExpressions.Regex.Match(key, pattern, RegexOptions.Singleline | RegexOptions.CultureInvariant);
            if (!match.Success)
            {
                // A key id with letters, such as one containing the Docker marker, does not match
                // and gives -1.
                return -1;
            }
            return int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
        }

        private string Decrypt(string _rawKey, WebScraperLicense jsonBody)
        {
            string jsonkey = _rawKey;
            _rawKey = WSL.RemoveLicenseKeyDecorations(_rawKey);
            string text;
            // With a JSON body the expected prefix is its company name in upper case with all
            // spaces removed; otherwise it is the key's own first segment.
            if (jsonBody != null)
            {
                text = jsonBody.CompanyName.ToUpperInvariant().Trim().Replace(" ", string.Empty);
            }
            else
            {
                string[] array = _rawKey.Split("+".ToCharArray());
                text = array.First<string>().ToUpperInvariant().Trim();
            }
            string text2 = text;
            // Keys beginning with "|PKST" bypass the prefix comparison; the comparison ignores
            // case on both sides.
            if (!_rawKey.StartsWith(text2, StringComparison.InvariantCultureIgnoreCase) && !_rawKey.StartsWith("|PKST", StringComparison.InvariantCultureIgnoreCase))
            {
                string message = "We compared the LicenseString unique identifier with your license key. It seems like they are unmatching. Please ensure your registering your company name exactly into as given into your trial start mail from @Example_Support or get a new key from our licensing portal.";
                Logger.Log(message, ConsoleColor.DarkGreen);
                throw new LicensingException(message);
            }
            if (_rawKey.Split("+".ToCharArray()).Count<string>() < 17)
            {
                Logger.Log("The licensekey is too short - this suggests your license has been altered. Please try with the correct key or get a new key from our licensing portal.", ConsoleColor.DarkGreen);
                // The key itself is masked with one '*' per character of the undecorated input.
                throw new LicensingException("The used license is too short. The length is " + ((jsonBody != null) ? jsonBody.CompanyName : null) + " key given : " + new string('*', jsonkey.Length) + " and ");
            }
            return _rawKey;
        }

        private static DateTime CheckValidDateUntil(string rawDate)
        {
            DateTime d;
            try
            {
                string str = WSL.DecodeInvisibleRandomChars(rawDate);
                // The segment must be exactly eight digits in year, month, day order; anything
                // else, including an impossible calendar date, throws and is rewrapped below.
                DateTime dateTime = DateTime.ParseExact(str, "yyyyMMdd", CultureInfo.InvariantCulture);
                d = dateTime;
            }
            catch (Exception ex)
            {
                // Any exception becomes a LicensingException that carries the raw segment and the
                // parser's message.
                string text = "License key date format invalid. Please recheck your license key. Data used : " + ex.Message + " and " + rawDate + ".";
                Logger.Log(text, ConsoleColor.DarkGreen);
                throw new LicensingException(text);
            }
            return d;
        }

        static WSL()
        {
            DockerLock = "Docker";
            TrialLicenseOnProduction = "DEVELOPMENT";
            TrialLicenseOnTestingDomain = "TESTING";
            TrialProductionLicense = "TRIAL";
        }
    }
}
