/*
 * Checks a licence described by a cnblvn record, throwing LicensingException from the constructor
 * if the record fails cnblvc.niubvb, cannot be loaded through an aij manager, or has an unreadable
 * date. ValidateLicense and ValidateSignedLicense run an optional release-date check, skipped when
 * wxaoso is true. They then run detail checks that compare the loaded aik's Id, Type and
 * ExpireDate with values taken from the record. CheckKey and CheckHash instead verify a signature
 * over concatenated record fields and compare hashes. Failures come back as false with a message
 * through out parameters, and most are also logged in dark yellow.
 */
#nullable enable
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Babel.Licensing;
using IronSoftware;
using IronSoftware.Exceptions;
using Iron.WebScraper.Extensions;

namespace Iron.WebScraper.Extensions;

internal class LicenseValidator
{
	/// <summary>
	/// Loaded once in the constructor. Its Id, Type and ExpireDate are the reference values for the
	/// detail checks.
	/// </summary>
	private readonly aik validatedLicense;

	/// <summary>
	/// Decoded from wxaosj. Every date check measures against this value.
	/// </summary>
	private readonly DateTime licenseDate;

	/// <summary>
	/// Digits matched in the last segment of wxaosf. It is compared with the loaded Id and also
	/// selects an entry in BuildKeySummary.
	/// </summary>
	private readonly int licenseNumber;

	public cnblvn licenseInfo;

	public LicenseValidator(cnblvn info)
	{
		licenseInfo = info;
		// This runs before any loading; a null error falls back to a fixed message.
		if (!cnblvc.niubvb(licenseInfo.wxaosd.vcejuw, out string? error))
		{
			throw new LicensingException(error ?? cnblyf.terneb(27095));
		}
		// LoadLicense and ParseLicenseDate read licenseInfo, so it must be assigned first. If the
		// regex finds no match, int.Parse throws here without a LicensingException wrapper.
		validatedLicense = LoadLicense();
		string input = licenseInfo.wxaosf.Split((char)cnblyg.ternee(25)).Last();
		licenseNumber = int.Parse(Regex.Match(input, cnblyf.terneb(26653)).Value);
		licenseDate = ParseLicenseDate(licenseInfo.wxaosj);
	}

	/// <summary>
	/// Any exception from the checks, including int.Parse on a non-numeric Id, is caught and turned
	/// into false plus a message.
	/// </summary>
	public bool ValidateLicense(out string? defaultError)
	{
		try
		{
			if (!licenseInfo.wxaoso && !VerifyReleaseDate(licenseInfo.wxaosd.vcejuv.Date, out defaultError))
			{
				return false;
			}
			if (!ValidateLicenseDetails(out defaultError))
			{
				return false;
			}
		}
		catch (Exception ex)
		{
			if (ex.Message.Contains(cnblyf.terneb(26735)))
			{
				// For this message type the error quotes the last three segments of wxaosl.
				string text = GetKeyTail(licenseInfo.wxaosl);
				Logger.Log(cnblyf.terneb(27183) + ex.Message + cnblyf.terneb(27236), ConsoleColor.DarkYellow);
				defaultError = licenseInfo.wxaosd.vcejuw + cnblyf.terneb(26698) + licenseInfo.wxaosd.vcejuw + cnblyf.terneb(26754) + text + cnblyf.terneb(26835) + licenseInfo.wxaosd.vcejux + cnblyf.terneb(26819);
				return false;
			}
			defaultError = cnblyf.terneb(27234) + ex.Message + cnblyf.terneb(27236);
			Logger.Log(defaultError, ConsoleColor.DarkYellow);
			return false;
		}
		defaultError = null;
		return true;
	}

	/// <summary>
	/// The checks run in a fixed order and stop at the first failure, keeping that check's message.
	/// The expiry check runs only when wxaosn is true.
	/// </summary>
	public bool ValidateLicenseDetails(out string? defaultError)
	{
		if (!VerifyLicenseId(out defaultError))
		{
			return false;
		}
		if (!VerifyKeyDate(out defaultError))
		{
			return false;
		}
		if (licenseInfo.wxaosn && !VerifyExpireDate(out defaultError))
		{
			return false;
		}
		defaultError = null;
		return true;
	}

	/// <summary>
	/// Only acb exceptions are caught here, so any other exception reaches the caller.
	/// </summary>
	public bool ValidateSignedLicense(out string? defaultError)
	{
		try
		{
			if (!licenseInfo.wxaoso && !VerifyReleaseDate(licenseInfo.wxaosd.vcejuv.Date, out defaultError))
			{
				return false;
			}
			if (!ValidateSignedLicenseDetails(out defaultError))
			{
				return false;
			}
		}
		catch (acb ex)
		{
			if (ex.Message.Contains(cnblyf.terneb(27928)))
			{
				defaultError = cnblyf.terneb(27913) + licenseInfo.wxaosd.vcejuw + cnblyf.terneb(28034) + string.Format(cnblyf.terneb(28137), licenseInfo.wxaosm) + cnblyf.terneb(28110) + licenseInfo.wxaosd.vcejux + cnblyf.terneb(28105);
				return false;
			}
			defaultError = cnblyf.terneb(27659);
			return false;
		}
		defaultError = null;
		return true;
	}

	/// <summary>
	/// Same as ValidateLicenseDetails, with the type check inserted between the Id and key-date
	/// checks.
	/// </summary>
	public bool ValidateSignedLicenseDetails(out string? defaultError)
	{
		if (!VerifyLicenseId(out defaultError))
		{
			return false;
		}
		if (!VerifyLicenseType(out defaultError))
		{
			return false;
		}
		if (!VerifyKeyDate(out defaultError))
		{
			return false;
		}
		if (licenseInfo.wxaosn && !VerifyExpireDate(out defaultError))
		{
			return false;
		}
		defaultError = null;
		return true;
	}

	/// <summary>
	/// The release-date message is discarded, so the caller only gets a boolean.
	/// </summary>
	public bool CheckKeyForRelease(DateTime released)
	{
		if (!licenseInfo.wxaoso)
		{
			if (VerifyReleaseDate(released, out _))
			{
				return CheckKey();
			}
			return false;
		}
		return CheckKey();
	}

	/// <summary>
	/// The hash is computed only after the signature matches.
	/// </summary>
	public bool CheckKey()
	{
		if (VerifyKeySignature())
		{
			return VerifyKeyHash();
		}
		return false;
	}

	public bool CheckHashForRelease(DateTime released)
	{
		if (!licenseInfo.wxaoso)
		{
			if (VerifyReleaseDate(released, out _))
			{
				return CheckHash();
			}
			return false;
		}
		return CheckHash();
	}

	public bool CheckHash()
	{
		if (VerifyKeySignature())
		{
			return HashDiffers();
		}
		return false;
	}

	/// <summary>
	/// Returns true when wxaosg does not equal the hash of BuildKeySummary.
	/// </summary>
	private bool HashDiffers()
	{
		return licenseInfo.wxaosg != cnblvi.xulwgd(BuildKeySummary());
	}

	/// <summary>
	/// The payload holds the record fields with separators, the reversed wxaosh, and wxaosl without
	/// its first segment. That first segment is the signature checked by VerifyKeySignature. The
	/// payload plus the xulwgf output must hash to wxaosi.
	/// </summary>
	private bool VerifyKeyHash()
	{
		string separator = cnblyf.terneb(27902);
		string payload = string.Concat(new string[]
		{
			licenseInfo.wxaose,
			separator,
			licenseInfo.wxaosf,
			separator,
			licenseInfo.wxaosg,
			separator,
			GetReversedKey(),
			cnblyf.terneb(27895),
			licenseInfo.wxaosj,
			separator,
			licenseInfo.wxaosk,
			separator,
			JoinSegments(licenseInfo.wxaosl, (char)cnblyg.ternee(25))
		});
		int num = licenseNumber;
		string b = cnblvi.xulwgf(num.ToString(cnblyf.terneb(27849)), cnblvc.dkacxw[licenseInfo.wxaose]);
		string a = cnblvi.xulwgd(payload + b);
		return licenseInfo.wxaosi == a;
	}

	private bool VerifyLicenseType(out string? defaultError)
	{
		string text3 = BuildKeySummary();
		string text = cnblvi.xulwgd(text3);
		// The summary hash is transformed with the dkacxw entry for wxaose and must equal the
		// loaded Type exactly.
		string text2 = cnblvi.xulwgg(text, cnblvc.dkacxw[licenseInfo.wxaose]);
		if (text2 != validatedLicense.Type)
		{
			defaultError = cnblyf.terneb(28443);
			return false;
		}
		defaultError = null;
		return true;
	}

	private bool VerifyKeySignature()
	{
		string separator = cnblyf.terneb(28520);
		string[] obj = new string[]
		{
			licenseInfo.wxaose,
			separator,
			licenseInfo.wxaosf,
			separator,
			licenseInfo.wxaosg,
			separator,
			GetReversedKey(),
			separator,
			licenseInfo.wxaosi,
			separator,
			licenseInfo.wxaosj,
			separator,
			licenseInfo.wxaosk
		};
		// The signature covers seven fields, including wxaosi, so the hash checked in
		// VerifyKeyHash is itself signed.
		string s = cnblvi.xulwgh(string.Concat(obj), cnblvc.dkacxw[licenseInfo.wxaose]);
		return s == licenseInfo.wxaosl.Split((char)cnblyg.ternee(25))[0];
	}

	/// <summary>
	/// A missing ExpireDate fails outright. An expiry further from licenseDate than the terneh(0)
	/// tolerance fails in either direction, as does a wxaosl that fails votvyd.
	/// </summary>
	private bool VerifyExpireDate(out string? defaultError)
	{
		DateTime? expireDate = validatedLicense.ExpireDate;
		if (!expireDate.HasValue)
		{
			defaultError = cnblyf.terneb(28515);
			Logger.Log(defaultError, ConsoleColor.DarkYellow);
			return false;
		}
		// This re-reads the same property, so the value matches the null check above.
		expireDate = validatedLicense.ExpireDate;
		TimeSpan timeSpan = expireDate.Value - licenseDate;
		if (Math.Abs(timeSpan.TotalDays) > cnblyg.terneh(0))
		{
			defaultError = cnblyf.terneb(28603);
			Logger.Log(defaultError, ConsoleColor.DarkYellow);
			return false;
		}
		if (!cnblvp.votvyd(licenseInfo.wxaosl, cnblyf.terneb(28563), StringComparison.InvariantCulture))
		{
			defaultError = cnblyf.terneb(28557);
			Logger.Log(defaultError, ConsoleColor.DarkYellow);
			return false;
		}
		defaultError = null;
		return true;
	}

	private bool VerifyKeyDate(out string? defaultError)
	{
		// The difference is taken as an absolute number of days. For example, wxaosm 1.5 days
		// before licenseDate gives 1.5, which is then compared with the tolerance.
		TimeSpan timeSpan = licenseInfo.wxaosm - licenseDate;
		if (Math.Abs(timeSpan.TotalDays) > cnblyg.terneh(0))
		{
			defaultError = cnblyf.terneb(20956);
			Logger.Log(defaultError, ConsoleColor.DarkYellow);
			return false;
		}
		defaultError = null;
		return true;
	}

	private bool VerifyLicenseId(out string? defaultError)
	{
		// int.Parse throws on a non-numeric Id instead of returning false.
		int num = int.Parse(validatedLicense.Id);
		if (num == licenseNumber)
		{
			defaultError = null;
			return true;
		}
		defaultError = cnblyf.terneb(20508);
		Logger.Log(defaultError, ConsoleColor.DarkYellow);
		return false;
	}

	private bool VerifyReleaseDate(DateTime released, out string? defaultError)
	{
		// Both sides are cut to whole days, so a release on the same calendar day as licenseDate
		// already fails. For example, 10 March 08:00 against 10 March 23:00 fails.
		if (released.Date >= licenseDate.Date)
		{
			Logger.Log(cnblyf.terneb(20594), ConsoleColor.DarkYellow);
			defaultError = licenseInfo.wxaosd.vcejuw + cnblyf.terneb(20554) + string.Format(cnblyf.terneb(20654), licenseInfo.wxaosc, licenseDate) + cnblyf.terneb(20611) + licenseInfo.wxaosd.vcejuw + cnblyf.terneb(21294) + licenseInfo.wxaosd.vcejuz + cnblyf.terneb(21271);
			return false;
		}
		defaultError = null;
		return true;
	}

	private aik LoadLicense()
	{
		try
		{
			aij aij = CreateLicenseManager();
			return aij.Validate(licenseInfo.wxaosh, null, null);
		}
		catch (Exception ex)
		{
			// Every load failure is logged and rethrown as LicensingException, with wxaosc
			// included in the text.
			string text = cnblyf.terneb(21418) + ex.Message + cnblyf.terneb(21404) + licenseInfo.wxaosc + cnblyf.terneb(21493);
			Logger.Log(text, ConsoleColor.DarkYellow);
			throw new LicensingException(text);
		}
	}

	private aij CreateLicenseManager()
	{
		aij result = new aij();
		// The public key is chosen by wxaose, the same index used for dkacxw in the hash checks.
		result.PublicKey = cnblvc.dkacxx[licenseInfo.wxaose];
		aij aij = result;
		return aij;
	}

	private static string GetKeyTail(string desc)
	{
		// Keeps the last three segments in their original order. For example, segments s1,s2,s3,s4
		// give s2,s3,s4; fewer than three segments are all kept.
		return string.Join(cnblyf.terneb(21463), desc.Split((char)cnblyg.ternee(25)).Reverse().Take(3).Reverse()
			.ToArray());
	}

	private static DateTime ParseLicenseDate(string released)
	{
		try
		{
			// The prefix is two characters when it matches cnblvn.oecvnv and one character
			// otherwise.
			string input = released.StartsWith(cnblvn.oecvnv, StringComparison.InvariantCulture) ? released.Substring(2) : released.Substring(1);
			// The first eight decoded bytes are read as a double and added as days, fractions
			// included, to a fixed base date.
			double num = BitConverter.ToDouble(cnblvg.rufjol(input), 0);
			DateTime dateTime = DateTime.ParseExact(cnblyf.terneb(21461), cnblyf.terneb(21448), CultureInfo.InvariantCulture);
			return dateTime.AddDays(num);
		}
		catch (Exception ex)
		{
			string text = cnblyf.terneb(21053) + ex.Message + cnblyf.terneb(21012) + released + cnblyf.terneb(21101);
			Logger.Log(text, ConsoleColor.DarkYellow);
			throw new LicensingException(text);
		}
	}

	private string BuildKeySummary()
	{
		string separator = cnblyf.terneb(21063);
		string[] obj = new string[]
		{
			string.Format(cnblyf.terneb(21070), cnblvc.dkacxw[licenseInfo.wxaose][licenseNumber % 4]),
			string.Format(cnblyf.terneb(21066), licenseNumber),
			separator,
			licenseInfo.wxaosf,
			separator,
			licenseInfo.wxaosk,
			separator,
			licenseInfo.wxaosj,
			separator,
			licenseDate.ToString(cnblyf.terneb(21180), CultureInfo.InvariantCulture)
		};
		return string.Concat(obj);
	}

	private static string JoinSegments(string description, char split)
	{
		// Drops the first segment and rejoins the rest with a separator that contains the split
		// character.
		return string.Join(string.Format(cnblyf.terneb(21153), split), description.Split(split).Skip(1).ToArray());
	}

	private string GetReversedKey()
	{
		// Reverses the characters, so "abc" becomes "cba". Both the signature and the hash payload
		// use this form.
		return new string(licenseInfo.wxaosh.Reverse().ToArray());
	}
}
