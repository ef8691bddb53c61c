/*
 * Decides whether a product may run licensed by finding a license key and passing it through an
 * ordered series of checks. A key comes from the LicenseKey property, from a per-product cache, or
 * from the product assembly's manifest resources, and any key found there is copied into
 * LicenseKey. doLicenseValidate runs the checks in a fixed order and sets a single shared verified
 * flag, which LicenseIsValidated reads to skip later validation until LicenseKey changes. The
 * testing switch makes every validation fail. Separate internal helpers check key format,
 * structure, checksum, signature and issue date, and a trial period is kept in stored settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
	internal static partial class LicenseValidator
	{
		/// <summary>
		/// key is the product name, value is its license key
		/// </summary>
		static Dictionary<string, string> Keys = new Dictionary<string, string>(); 
		/// <summary>
		/// One flag for all products: after any product passes doLicenseValidate,
		/// LicenseIsValidated returns true for every product until the LicenseKey setter clears it.
		/// </summary>
		static bool verified = false;
		static readonly object lockObj = new object();

		// this should be null if default value restored. 
		private static string? licenseKey;
		/// <summary>
		/// When true, validation always fails, DoLicenseValidate throws, and development detection
		/// reports false.
		/// </summary>
		private static bool TestingEnv = false;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool TestingEnvironment { get => TestingEnv; set => TestingEnv = value; }
		
		public static string? LicenseKey
		{
			get => licenseKey; 
			set
			{
				// Setting the same value again keeps the verified result, but any new key,
				// including null, forces the next check to run in full.
				if (licenseKey != value)
				{
					verified = false;
					licenseKey = value;
				}
			}
		}
		
		public static bool LicenseIsValidated(LicenseProduct product)
		{
			if (TestingEnvironment)
			{
				return false;
			}

			// The lock guards only the read of verified, and doLicenseValidate sets the flag
			// outside it.
			lock (lockObj)
			{
				if (verified)
				{
					return true;
				}
			}

			// Validates only against the key GetLicenseKey resolves for this product, and the
			// failure message is discarded.
			return doLicenseValidate(product, GetLicenseKey(product), out _);
		}
		
		/// <summary>
		/// Return true if validation passed, otherwise false.
		/// </summary>
		public static bool doLicenseValidate(
			LicenseProduct product,
			string? licenseKey,
			out string? message)
		{
			if (TestingEnvironment)
			{
				message = non_production_log;
				return false;
			}

			// Checks run in this order and stop at the first failure, whose message is the one
			// returned, so a missing key is reported before any platform, format or expiry
			// problem.
			if (license_key_is_missing(licenseKey, product, out message))
			{
				return false;
			}

			if (platform_is_not_supported(product, out message))
			{
				return false;
			}

			if (license_format_is_invalid(licenseKey, product, out message))
			{
				return false;
			}

			if (trial_key_used_in_production(licenseKey, out message))
			{
				return false;
			}

			if (license_has_expired(licenseKey, product, out message))
			{
				return false;
			}

			if (platform_is_not_licensed(licenseKey, product, out message))
			{
				return false;
			}

			if (version_is_not_licensed(licenseKey, product, out message))
			{
				return false;
			}

			// Set only once all seven checks pass; no failing path clears it.
			verified = true;
			return true;
		}

		/// <summary>
		/// Look up a property in the manifest resources of the given assembly,
		/// also trying its lower case and underscore spellings.
		/// </summary>
		public static string? PropertyFromManifestResources(
			string propertyName,
			Assembly assembly)
		{
			try
			{
				// Tries the exact name first, then its lower-case spelling, then the original name
				// with hyphens changed to underscores, so "My-Key" is tried as "My-Key", "my-key"
				// and "My_Key".
				var reader = new ManifestResourceReader();
				var value = reader.ReadProperty(propertyName, assembly);
				if (!string.IsNullOrWhiteSpace(value))
				{
					return value;
				}

				value = reader.ReadProperty(propertyName.ToLowerInvariant(), assembly);
				if (!string.IsNullOrWhiteSpace(value))
				{
					return value;
				}

				value = reader.ReadProperty(propertyName.Replace('-', '_'), assembly);
				// The last attempt's value is returned even if it is null or blank.
				return value;
			}
			catch (Exception ex)
			{
				// Any exception from reading resources is logged and turns into a null result.
				Logger.Log(error_key_not_found_message_text, ex, ConsoleColor.Red);
			}

			return null;
		}

		/// <summary>
		/// Despite its name, returns the same value as DevelopmentEnvironmentDetected.
		/// </summary>
		[Obsolete(
			"The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
		/// <summary>
		/// Same as <see cref="DevelopmentEnvironmentDetected"/> Does this project run on `Development` environment. 
		/// `Development` environment is different from `Release` build and release mode is different from release build.
		/// As a C# build creates releaseable binary regardless of environment mode. (release mode / debug mode)
		/// </summary>
		public static bool IsProductionEnvironment() => DevelopmentEnvironmentDetected();

		/// <summary>
		/// Does this project run on `Development` environment
		/// `Development` environment is different from `Release` build and release mode is different from release build.
		/// As a C# build creates releaseable binary regardless of environment mode. (release mode / debug mode)
		/// </summary>
		public static bool DevelopmentEnvironmentDetected()
		{
			if (TestingEnvironment == false)
			{
				// Outside testing, the answer comes entirely from DevelopmentEnvironmentDetector.
				return DevelopmentEnvironmentDetector.DevelopmentEnvironmentDetected();
			}

			return false;
		}

		public static void DoLicenseValidate(LicenseProduct product,
			string? licenseKey = null)
		{
			if (TestingEnvironment)
			{
				throw new LicensingException(product);
			}

			// A null, empty or whitespace argument falls back to GetLicenseKey, so callers may
			// pass a key only to override the resolved one.
			string? licenseKeyToUse = string.IsNullOrWhiteSpace(licenseKey) ? GetLicenseKey(product) : licenseKey;
			if (doLicenseValidate(product, licenseKeyToUse, out var message) == false)
			{
				// The message from the first failing check becomes the exception text, and a null
				// message becomes an empty string.
				throw new LicensingException(message ?? "");
			}
		}
		
		/// <summary>
		/// Return the license issued date.
		/// if the licence is wrong, it will return null.
		/// </summary>
		public static DateTime? GetLicenseIssueDateTime(
			string licenseKey)
		{
			// Blank keys and any exception from parsing the issue date both give null, so null
			// covers both "no key" and "unreadable key".
			if (string.IsNullOrWhiteSpace(licenseKey))
			{
				return null;
			}
			try
			{
				var licenseIssueDateTime = LicenseKeyData.GetIssueDate(licenseKey);
				return licenseIssueDateTime;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Get the licenseKey from the configured value or from the product's manifest resources.
		/// </summary>
		/// <param name="product">The name of the product that's being licensed.</param>
		/// <returns>the license key, or null if none was found</returns>
		public static string? GetLicenseKey(
			LicenseProduct product)
		{
			// A configured key wins over everything else; a null, empty or whitespace-only
			// LicenseKey falls through to the cache and resources.
			var verifyedLicenseKey = LicenseKey?.Trim();
			if (verifyedLicenseKey is not null)
			{
				if (verifyedLicenseKey != "")
				{
					Logger.Log("Starter License: This product is running in unlicensed mode with reduced features.",
						ConsoleColor.DarkGreen);
					return verifyedLicenseKey;
				}
			}

			// A cached entry is returned as it is, so a product whose earlier lookup found nothing
			// gets an empty string here, not null.
			if (Keys.ContainsKey(product.Product))
			{
				return Keys[product.Product];
			}

			// An empty placeholder is stored before the lookup, so the manifest resources are read
			// at most once per product even when no key is found.
			Keys.Add(product.Product, "");

			var keyPath = product.Product + ".License.licenseKey";
			verifyedLicenseKey = PropertyFromManifestResources(keyPath, product.Assembly);
			if (verifyedLicenseKey != null)
			{
				if (verifyedLicenseKey != "")
				{
					Keys[product.Product] = verifyedLicenseKey;
					// Copying the found key into LicenseKey resets verified when it differs, and
					// later calls for any product then take the configured-key branch with this
					// key.
					LicenseKey = verifyedLicenseKey;
					Logger.Log("Found LicenseKey from Commerical.License", ConsoleColor.DarkGreen);
					return verifyedLicenseKey;
				}
			}

			// The volume key is tried only when the product-specific resource gives nothing.
			keyPath = "Commercial.License.Volume";
			verifyedLicenseKey = PropertyFromManifestResources(keyPath, product.Assembly);
			if (verifyedLicenseKey != null)
			{
				if (verifyedLicenseKey != "")
				{
					Keys[product.Product] = verifyedLicenseKey;
					LicenseKey = verifyedLicenseKey;
					Logger.Log("Found LicenseKey from Commerical.License.Volume", ConsoleColor.DarkGreen);
					return verifyedLicenseKey;
				}
			}

			return null;
		}

		/// <summary>
		/// Return true if the locally stored trial period of the product has run out.
		/// The first call starts a trial period of the given number of days.
		/// </summary>
		public static bool TrialPeriodExpired(
			LicenseProduct product,
			int days)
		{
			// A missing product name loads under the empty name.
			var trialRecord = SettingsStore<TrialRecord>.Load(product.Product ?? "", TrialStorage.GetStoragePath());
			if (trialRecord == null)
			{
				trialRecord = new TrialRecord();
				trialRecord.StoragePath = TrialStorage.GetStoragePath();
				trialRecord.Product = product.Product;
				// The first call starts the trial at now plus days and reports it as not expired.
				trialRecord.ExpiryDate = DateTime.UtcNow.AddDays(days);
				trialRecord.Save();
				return false;
			}

			if (!trialRecord.ExpiryDate.HasValue)
			{
				trialRecord.ExpiryDate = DateTime.UtcNow.AddDays(days);
				trialRecord.Save();
				return false;
			}

			// Compares calendar dates in UTC, so with days = 30 started on day D, expiry is D+30,
			// and on that day remaining is 0 and the trial counts as expired.
			var remaining = trialRecord.ExpiryDate.Value.Date - DateTime.UtcNow.Date;
			return remaining.TotalDays <= 0;
		}

		/// <summary>
		/// Return true if the license key passes format, structure, prefix and version checks.
		/// </summary>
		internal static bool LicenseKeyIsValid(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			// Runs format, structure, prefix and version checks in turn, each on freshly built key
			// data, and the first failure decides the message.
			if (!LicenseFormatIsValid(licenseKey, product, out message))
			{
				return false;
			}

			if (!LicenseStructureIsValid(licenseKey, product, out message))
			{
				return false;
			}

			if (!LicensePrefixMatches(licenseKey, product))
			{
				message = License_prefix_does_not_match_product_text;
				return false;
			}

			if (!LicenseVersionMatches(licenseKey, product))
			{
				message = License_key_is_invalid_VersionNumberIncorrectText;
				return false;
			}

			message = null;
			return true;
		}

		internal static bool LicenseKeyIsVerified(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			// Checksum, product, signature and issue date are checked in that order, and the
			// signature and date failures get their messages wrapped through LicenseMessages.
			var keyData = new LicenseKeyData(licenseKey, product);
			var checker = new LicenseKeyChecker(keyData);
			if (!checker.ValidateChecksum(product, out message))
			{
				return false;
			}

			if (!checker.ValidateProduct(product, out message))
			{
				return false;
			}

			if (!checker.HasValidSignature())
			{
				string signatureText = license_signature_invalid_text;
				message = LicenseMessages.InvalidLicenseKey(product, signatureText);
				return false;
			}

			if (!checker.HasValidIssueDate())
			{
				string dateText = license_date_invalid_text;
				message = LicenseMessages.InvalidLicenseKey(product, dateText);
				return false;
			}

			message = null;
			return true;
		}

		internal static bool LicenseKeyIsGenuine(
			string? licenseKey)
		{
			if (string.IsNullOrEmpty(licenseKey))
			{
				return false;
			}

			// The product is inferred from the text before the first hyphen, so "ABC-123" uses
			// "ABC", and a key with no hyphen uses the whole key.
			string keysToUse = licenseKey.Split('-')[0];
			LicenseProduct product = new LicenseProductFromPrefix(keysToUse);
			return LicenseKeyIsVerified(licenseKey, product, out _);
		}

		internal static LicenseCheckResult GetLicenseCheckResult(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			if (!LicenseKeyIsVerified(licenseKey, product, out message))
			{
				return new LicenseCheckResult { IsValid = false, Message = message };
			}

			// Details are read from a second LicenseKeyData built only after verification passed.
			var keyData = new LicenseKeyData(licenseKey, product);
			return new LicenseCheckResult { IsValid = true, Details = keyData.GetDetails() };
		}

		internal static bool LicenseFormatIsValid(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			var keyData = new LicenseKeyData(licenseKey, product);
			var checker = new LicenseKeyChecker(keyData);
			if (!checker.ValidateFormat(product, out message))
			{
				return false;
			}

			message = null;
			return true;
		}

		internal static bool LicenseStructureIsValid(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			var keyData = new LicenseKeyData(licenseKey, product);
			var checker = new LicenseKeyChecker(keyData);
			if (!checker.ValidateStructure(product, out message))
			{
				return false;
			}

			message = null;
			return true;
		}

		internal static bool LicensePrefixMatches(
			string? licenseKey,
			LicenseProduct product)
		{
			var keyData = new LicenseKeyData(licenseKey, product);
			var checker = new LicenseKeyChecker(keyData);
			return checker.MatchesPrefix(product.Prefix, product);
		}

		internal static bool LicenseVersionMatches(
			string? licenseKey,
			LicenseProduct product)
		{
			var keyData = new LicenseKeyData(licenseKey, product);
			var checker = new LicenseKeyChecker(keyData);
			return checker.MatchesVersion(product.Prefix, product);
		}

		internal static void TrackLicense(
			string? licenseKey,
			LicenseProduct product)
		{
			// TrackLicense and TrackLicenseUsage forward the same arguments to the same call.
			LicenseUsageTracker.Track(licenseKey, product);
		}

		internal static void TrackLicenseUsage(
			string? licenseKey,
			LicenseProduct product)
		{
			LicenseUsageTracker.Track(licenseKey, product);
		}

		private static bool license_key_is_missing(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			// Only null and the empty string count as missing; a whitespace-only key goes on to
			// the later checks.
			if (licenseKey == null || licenseKey == "")
			{
				message = LicenseMessages.MissingLicenseKey(product);
				return true;
			}

			message = null;
			return false;
		}

		private static bool platform_is_not_supported(
			LicenseProduct product,
			out string? message)
		{
			return LicensePlatform.IsSupported(product, out message) == false;
		}

		private static bool platform_is_not_licensed(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			// Cleared first because the callee may assign message before throwing; a message set
			// that way is kept and not replaced by the exception text.
			message = null;
			try
			{
				if (!LicensePlatform.KeyCoversPlatform(licenseKey, product, out message))
				{
					if (message == null)
					{
						// When the platform check fails without a reason, a generic invalid-key
						// message is used.
						message = invalid_key_message(product, "");
					}
					return true;
				}
			}
			catch (LicensingException ex)
			{
				if (message == null)
				{
					message = invalid_key_message(product, ex.Message);
				}
				return true;
			}

			return false;
		}

		private static bool trial_key_used_in_production(
			string? licenseKey,
			out string? message)
		{
			// A trial key passes only when a development environment is detected, and non-trial
			// keys pass this check in any environment.
			bool developmentEnvironment = DevelopmentEnvironmentDetected();
			if (LicenseKeyData.IsTrialKey(licenseKey))
			{
				if (!developmentEnvironment)
				{
					message = LicenseMessages.TrialKeyInProduction(developmentEnvironment);
					return true;
				}
			}

			message = null;
			return false;
		}

		private static bool license_format_is_invalid(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			if (LicenseKeyFormat.IsMalformed(licenseKey, product, out message))
			{
				return true;
			}

			return false;
		}

		private static bool version_is_not_licensed(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			// As with the platform check, a message the version check set before throwing is kept.
			message = null;
			try
			{
				// Both the version and the build must be covered; the build check gives no
				// message, so its failure gets the generic text.
				if (!LicenseVersionCheck.VersionIsCovered(licenseKey, product, out message)
					|| !LicenseBuildCheck.BuildIsCovered(licenseKey, product))
				{
					if (message == null)
					{
						message = invalid_key_message(product, "");
					}
					return true;
				}
			}
			catch (LicensingException ex)
			{
				if (message == null)
				{
					message = invalid_key_message(product, ex.Message);
				}
				return true;
			}

			return false;
		}

		private static bool license_has_expired(
			string? licenseKey,
			LicenseProduct product,
			out string? message)
		{
			try
			{
				LicenseExpiry.EnsureNotExpired(licenseKey, product);
			}
			catch (LicensingException ex)
			{
				// The expiry exception's message is passed on as it is, unlike the platform and
				// version checks, which wrap it.
				message = ex.Message;
				return true;
			}

			message = null;
			return false;
		}

		private static string invalid_key_message(
			LicenseProduct product,
			string reason = "")
		{
			// A blank reason adds no details, and any other reason is placed between the prefix
			// and suffix texts before being passed to InvalidLicenseKey.
			string details = string.IsNullOrWhiteSpace(reason)
				? ""
				: reason_prefix_text + reason + reason_suffix_text;
			return LicenseMessages.InvalidLicenseKey(product, details);
		}
	}
}
