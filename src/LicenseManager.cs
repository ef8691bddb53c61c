/*
 * Finds a product's license key and runs it through an ordered chain of checks, keeping shared
 * static state between calls. A key comes from the LicenseKey property or, failing that, from
 * settings read through the product's assembly, and each product's settings lookup is remembered
 * in keyCache. Validate returns at the first helper that reports true, passing out that helper's
 * message; only falling through all of them sets licenseValidated, which IsLicensed reads under
 * syncRoot before validating again. IsLicensed, Validate, EnsureLicensed and
 * DevelopmentEnvironmentDetected consult Blocked before anything else.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal static class LicenseManager
    {
		/// <summary>
		/// Memo of FindLicenseKey's settings lookup, keyed by product name; an empty entry is
		/// stored before reading, so for a product whose settings give nothing, later calls return
		/// that empty string instead of reading settings again.
		/// </summary>
		private static readonly Dictionary<string, string> keyCache = new Dictionary<string, string>();

		/// <summary>
		/// Set by Validate after the whole chain passes and read by IsLicensed; assigning a
		/// different LicenseKey puts it back to its starting value.
		/// </summary>
		private static bool licenseValidated = IntTable.Get(1) != 0;

		/// <summary>
		/// Guards only the read of licenseValidated in IsLicensed.
		/// </summary>
		private static readonly object syncRoot = new object();

		private static string? licenseKey;

		/// <summary>
		/// When set, the gated entry points return a fixed value or throw without looking at any
		/// key.
		/// </summary>
		private static bool blocked = IntTable.Get(1) != 0;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool Blocked
		{
			get
			{
				return blocked;
			}
			set
			{
				blocked = value;
			}
		}

		public static string? LicenseKey
		{
			get
			{
				return licenseKey;
			}
			set
			{
				// Only a real change resets the validated flag, so assigning the same key again
				// keeps an earlier successful validation.
				if (licenseKey != value)
				{
					licenseValidated = IntTable.Get(1) != 0;
					licenseKey = value;
				}
			}
		}

		/// <summary>
		/// Returns the remembered outcome once Validate has passed for the current key; otherwise
		/// it finds a key and runs the full chain, discarding the message.
		/// </summary>
		public static bool IsLicensed(LicensedProduct product)
		{
			if (Blocked)
			{
				return IntTable.Get(1) != 0;
			}
			lock (syncRoot)
			{
				if (licenseValidated)
				{
					return IntTable.Get(0) != 0;
				}
			}
			return Validate(product, FindLicenseKey(product), out var _);
		}

		/// <summary>
		/// Check order: missing key, product registration, revocation, verification, registry, then
		/// key details with deployment; each helper leaves its message in the out parameter for the
		/// caller.
		/// </summary>
		public static bool Validate(LicensedProduct product, string? key, out string? message)
		{
			if (Blocked)
			{
				message = TextTable.Get(16386);
				return IntTable.Get(1) != 0;
			}
			if (CheckKeyMissing(key, out message))
			{
				return IntTable.Get(1) != 0;
			}
			if (CheckProductRegistered(product, out message))
			{
				return IntTable.Get(1) != 0;
			}
			if (CheckRevoked(key!, product, out message))
			{
				return IntTable.Get(1) != 0;
			}
			if (CheckVerification(key!, product, out message))
			{
				return IntTable.Get(1) != 0;
			}
			if (CheckRegistry(key!, product, out message))
			{
				return IntTable.Get(1) != 0;
			}
			if (CheckKeyDetails(key!, product, out message))
			{
				return IntTable.Get(1) != 0;
			}
			licenseValidated = IntTable.Get(0) != 0;
			return IntTable.Get(0) != 0;
		}

		/// <summary>
		/// Tries the name as given, then lower-cased, then with one character swapped for another,
		/// returning the first non-blank value; the last attempt's value is returned even when
		/// blank.
		/// </summary>
		public static string? ReadSetting(string name, Assembly assembly)
		{
			string? value;
			try
			{
				SettingsReader reader = new SettingsReader();
				value = reader.Read(name, assembly);
				if (!string.IsNullOrWhiteSpace(value))
				{
					return value;
				}
				value = reader.Read(name.ToLowerInvariant(), assembly);
				if (!string.IsNullOrWhiteSpace(value))
				{
					return value;
				}
				value = reader.Read(name.Replace((char)IntTable.Get(25), (char)IntTable.Get(30)), assembly);
				return value;
			}
			catch (Exception ex)
			{
				// Any exception from the settings reader is logged here and the method falls
				// through to return null.
				IronSoftware.Logger.Log(TextTable.Get(16558), ex, (ConsoleColor)IntTable.Get(13));
			}
			return null;
		}

		[Obsolete("The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
		public static bool IsDevelopmentEnvironment()
		{
			return DevelopmentEnvironmentDetected();
		}

		public static bool DevelopmentEnvironmentDetected()
		{
			// When Blocked, detection is skipped and a fixed result is returned.
			if (!Blocked)
			{
				return DevelopmentEnvironment.Detect();
			}
			return IntTable.Get(1) != 0;
		}

		public static void EnsureLicensed(LicensedProduct product, string? key = null)
		{
			if (Blocked)
			{
				throw new LicensingException(product);
			}
			// A non-blank explicit key takes precedence; otherwise the same lookup IsLicensed uses
			// supplies one.
			string? text = ((!string.IsNullOrWhiteSpace(key)) ? key : FindLicenseKey(product));
			if (!Validate(product, text, out string? message))
			{
				// A null message from Validate becomes an empty string in the exception.
				throw new LicensingException(product, message ?? "");
			}
		}

		public static DateTime? GetExpiryDate(string key)
		{
			// Blank keys and any parse exception both give null, so callers cannot tell an
			// unparseable key from a missing one.
			if (string.IsNullOrWhiteSpace(key))
			{
				return null;
			}
			try
			{
				return LicenseKeyData.ParseExpiryDate(key);
			}
			catch
			{
				return null;
			}
		}

		public static string? FindLicenseKey(LicensedProduct product)
		{
			// Trimming makes a whitespace-only LicenseKey count as absent.
			string text = LicenseKey ?? "";
			string? key = text.Trim();
			if (key != null && key != "")
			{
				IronSoftware.Logger.Log(TextTable.Get(16614), (ConsoleColor)IntTable.Get(2));
				return key;
			}
			if (keyCache.ContainsKey(product.Name))
			{
				return keyCache[product.Name];
			}
			// The ContainsKey test above keeps this Add from meeting a duplicate.
			keyCache.Add(product.Name, "");
			string settingName = product.Name + TextTable.Get(17213);
			key = ReadSetting(settingName, product.Assembly);
			if (key != null && key != "")
			{
				keyCache[product.Name] = key;
				// Assigning the found key makes later calls take the first branch, and resets
				// licenseValidated when it differs.
				LicenseKey = key;
				IronSoftware.Logger.Log(TextTable.Get(17201), (ConsoleColor)IntTable.Get(2));
				return key;
			}
			// Falls back to a setting name shared by all products.
			settingName = TextTable.Get(17157);
			key = ReadSetting(settingName, product.Assembly);
			if (key != null && key != "")
			{
				keyCache[product.Name] = key;
				LicenseKey = key;
				IronSoftware.Logger.Log(TextTable.Get(17262), (ConsoleColor)IntTable.Get(2));
				return key;
			}
			return null;
		}

		/// <summary>
		/// Chains format, product, version and update coverage, stopping at the first step that
		/// returns false; the coverage steps set their own message because those helpers return
		/// only a bool.
		/// </summary>
		internal static bool CheckKey(string key, LicensedProduct product, out string? message)
		{
			if (!CheckKeyFormat(key, product, out message))
			{
				return IntTable.Get(1) != 0;
			}
			if (!CheckKeyProduct(key, product, out message))
			{
				return IntTable.Get(1) != 0;
			}
			if (!CoversVersion(key, product))
			{
				message = TextTable.Get(17293);
				return IntTable.Get(1) != 0;
			}
			if (!CoversUpdate(key, product))
			{
				message = TextTable.Get(17377);
				return IntTable.Get(1) != 0;
			}
			message = null;
			return IntTable.Get(0) != 0;
		}

		/// <summary>
		/// Same early-exit pattern over one validator: signature, edition, currency, then expiry,
		/// with messages set here for the two bool-only steps.
		/// </summary>
		internal static bool ValidateKey(string? key, LicensedProduct product, out string? message)
		{
			LicenseKeyData keyData = new LicenseKeyData(key, product);
			LicenseKeyValidator validator = new LicenseKeyValidator(keyData);
			if (!validator.CheckSignature(out message))
			{
				return IntTable.Get(1) != 0;
			}
			if (!validator.CheckEdition(out message))
			{
				return IntTable.Get(1) != 0;
			}
			if (!validator.IsCurrent())
			{
				message = TextTable.Get(16951);
				return IntTable.Get(1) != 0;
			}
			if (!validator.IsUnexpired())
			{
				message = TextTable.Get(16901);
				return IntTable.Get(1) != 0;
			}
			message = null;
			return IntTable.Get(0) != 0;
		}

		internal static bool IsKeyValid(string? key)
		{
			// Only null and empty count as missing here; whitespace keys go on to be split.
			bool missing = (key == null || key == "") ? IntTable.Get(0) != 0 : IntTable.Get(1) != 0;
			if (missing)
			{
				return IntTable.Get(1) != 0;
			}
			char[] separators = new char[IntTable.Get(0)];
			separators[IntTable.Get(1)] = (char)IntTable.Get(25);
			// The product name comes from one segment of the key split on a separator, so no
			// registered product object is needed.
			string productName = key!.Split(separators)[IntTable.Get(1)];
			return ValidateKey(key, new NamedProduct(productName), out var _);
		}

		internal static LicenseInfo GetLicenseInfo(string? key, LicensedProduct product, out string? message)
		{
			// When ValidateKey returns false the info carries only its message; otherwise the key
			// is parsed again into a fresh LicenseKeyData to fill Details.
			if (!ValidateKey(key, product, out message))
			{
				return new LicenseInfo
				{
					IsValid = IntTable.Get(1) != 0,
					Message = message
				};
			}
			LicenseKeyData keyData = new LicenseKeyData(key, product);
			return new LicenseInfo
			{
				IsValid = IntTable.Get(0) != 0,
				Details = keyData.ToDetails()
			};
		}

		/// <summary>
		/// Each of these wrappers builds its own LicenseKeyData, so every step in CheckKey parses
		/// the key independently.
		/// </summary>
		internal static bool CheckKeyFormat(string key, LicensedProduct product, out string? message)
		{
			LicenseKeyData keyData = new LicenseKeyData(key, product);
			LicenseKeyValidator validator = new LicenseKeyValidator(keyData);
			if (!validator.CheckFormat(out message))
			{
				return IntTable.Get(1) != 0;
			}
			message = null;
			return IntTable.Get(0) != 0;
		}

		internal static bool CheckKeyProduct(string key, LicensedProduct product, out string? message)
		{
			LicenseKeyData keyData = new LicenseKeyData(key, product);
			LicenseKeyValidator validator = new LicenseKeyValidator(keyData);
			if (!validator.CheckProduct(out message))
			{
				return IntTable.Get(1) != 0;
			}
			message = null;
			return IntTable.Get(0) != 0;
		}

		/// <summary>
		/// Coverage is judged against product.Version; CoversUpdate is also the final step of
		/// LicenseProbeCheck.Check.
		/// </summary>
		internal static bool CoversVersion(string? key, LicensedProduct product)
		{
			LicenseKeyData keyData = new LicenseKeyData(key, product);
			LicenseKeyValidator validator = new LicenseKeyValidator(keyData);
			return validator.CoversVersion(product.Version);
		}

		internal static bool CoversUpdate(string? key, LicensedProduct product)
		{
			LicenseKeyData keyData = new LicenseKeyData(key, product);
			LicenseKeyValidator validator = new LicenseKeyValidator(keyData);
			return validator.CoversUpdate(product.Version);
		}

		internal static void RecordUsage(string? key, LicensedProduct product)
		{
			LicenseUsage.Record(key, product);
		}

		internal static void RecordUsageInternal(string? key, LicensedProduct product)
		{
			LicenseUsage.Record(key, product);
		}

		/// <summary>
		/// Null and empty keys take the message branch; whitespace-only keys pass through to the
		/// later checks.
		/// </summary>
		private static bool CheckKeyMissing(string? key, out string? message)
		{
			bool missing = (key == null || key == "") ? IntTable.Get(0) != 0 : IntTable.Get(1) != 0;
			if (missing)
			{
				message = TextTable.Get(17084);
				return IntTable.Get(0) != 0;
			}
			message = null;
			return IntTable.Get(1) != 0;
		}

		private static bool CheckProductRegistered(LicensedProduct product, out string? message)
		{
			// AcceptsProduct's bool becomes 1 or 0 and is compared with a table value; the message
			// is whatever AcceptsProduct set.
			return (LicenseRegistry.AcceptsProduct(product.Name, out message) ? 1 : 0) == IntTable.Get(1);
		}

		/// <summary>
		/// A false from AcceptsKey or a LicensingException it throws both take the message branch;
		/// an existing message is kept, otherwise BuildMessage supplies one, adding the exception
		/// text. Other exception types propagate.
		/// </summary>
		private static bool CheckRegistry(string key, LicensedProduct product, out string? message)
		{
			message = null;
			try
			{
				if (!LicenseRegistry.AcceptsKey(key, product, out message))
				{
					if (message == null)
					{
						message = BuildMessage(product, key);
					}
					return IntTable.Get(0) != 0;
				}
			}
			catch (LicensingException ex)
			{
				if (message == null)
				{
					message = BuildMessage(product, key, ex.Message);
				}
				return IntTable.Get(0) != 0;
			}
			return IntTable.Get(1) != 0;
		}

		private static bool CheckRevoked(string key, LicensedProduct product, out string? message)
		{
			if (RevokedKeys.IsRevoked(key, out message))
			{
				// IsRevoked hands back a format string whose placeholders receive the product's
				// name and display name.
				message = string.Format(message, product.Name, product.DisplayName);
				return IntTable.Get(0) != 0;
			}
			return IntTable.Get(1) != 0;
		}

		private static bool CheckKeyDetails(string key, LicensedProduct product, out string? message)
		{
			message = null;
			try
			{
				// Short-circuit || means DeploymentCheck runs only when KeyDetails.Check returns
				// true; a false from either is handled like a registry rejection.
				if (!KeyDetails.Check(key, product, out message) || !DeploymentCheck.Allows(key, product))
				{
					if (message == null)
					{
						message = BuildMessage(product, key);
					}
					return IntTable.Get(0) != 0;
				}
			}
			catch (LicensingException ex)
			{
				if (message == null)
				{
					message = BuildMessage(product, key, ex.Message);
				}
				return IntTable.Get(0) != 0;
			}
			return IntTable.Get(1) != 0;
		}

		private static bool CheckVerification(string key, LicensedProduct product, out string? message)
		{
			try
			{
				// KeyVerifier reports a problem only by throwing LicensingException, whose text
				// becomes the message; other exception types propagate.
				KeyVerifier.Verify(key, product);
			}
			catch (LicensingException ex)
			{
				message = ex.Message;
				return IntTable.Get(0) != 0;
			}
			message = null;
			return IntTable.Get(1) != 0;
		}

		private static string BuildMessage(LicensedProduct product, string? key, string detail = "")
		{
			// The detail is wrapped only when non-blank, so BuildMessage(p, k) and BuildMessage(p,
			// k, " ") produce the same string.
			string text = (string.IsNullOrWhiteSpace(detail) ? "" : (TextTable.Get(17035) + detail + TextTable.Get(17025)));
			return TextTable.Get(17148) + key + TextTable.Get(17126) + product.Name + TextTable.Get(17121) + text + TextTable.Get(17114) + product.LicenseUrl + TextTable.Get(17728);
		}
    }
}
