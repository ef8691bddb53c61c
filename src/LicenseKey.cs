using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions;
#nullable disable
internal class LicenseKey
{
    private static readonly string eDeveloperValue;

    public static readonly string eLicenseValuePlus;

    public static readonly string LicenseValuePro;

    public static readonly string eLicenseValueLite;

    private readonly string key;

    private readonly LicenseContext elicensevalue;

    private readonly string uNLIMITED;

    private readonly string rESTRICTEDBYNUMBEROFDOMAIN;

    private readonly string pRODUCTUID;

    private readonly string uNIQUEUSICENSEID;

    private readonly string rawkey;

    private readonly string isbuild;

    private readonly string isinternaluidentifier;

    private readonly string versionnumber;

    private readonly DateTime expirationdate;

    public string Key => key;

    public LicenseContext Elicensevalue => elicensevalue;

    public string UNLIMITED => uNLIMITED;

    public string RESTRICTEDBYNUMBEROFDOMAIN => rESTRICTEDBYNUMBEROFDOMAIN;

    public string PRODUCTUID => pRODUCTUID;

    public string UNIQUEUSICENSEID => uNIQUEUSICENSEID;

    public string RAWKEY => rawkey;

    public string ISBUILD => isbuild;

    public string ISINTERNALUIDENTIFIER => isinternaluidentifier;

    public string VERSIONNUMBER => versionnumber;

    public DateTime EXPIRATIONDATE => expirationdate;

    /// <summary>
    /// The tier checks compare the prefix of the third-from-last segment case-insensitively, so
    /// trailing text after the tier value does not affect the result.
    /// </summary>
    public bool IsLiteLicenseValue => isbuild.StartsWith(eLicenseValueLite, StringComparison.InvariantCultureIgnoreCase);

    public bool IsPlusLicenseValue => isbuild.StartsWith(eLicenseValuePlus, StringComparison.InvariantCultureIgnoreCase);

    public bool IsProLicenseValue => isbuild.StartsWith(LicenseValuePro, StringComparison.InvariantCultureIgnoreCase);

    /// <summary>
    /// A substring match rather than a prefix match, so the developer value may appear anywhere in
    /// the second-from-last segment.
    /// </summary>
    public bool IsDeveloper => StringHelper.Contains(isinternaluidentifier, eDeveloperValue, StringComparison.InvariantCultureIgnoreCase);

    /// <summary>
    /// Non-Plus keys report 0. Plus keys report the count extracted by GetNumberOfDomains, which is
    /// -1 when its pattern does not match.
    /// </summary>
    public int NumberOfDomainsAllowed
    {
        get
        {
            if (IsPlusLicenseValue)
            {
                return GetNumberOfDomains(isinternaluidentifier);
            }

            return 0;
        }
    }

    /// <summary>
    /// True for Lite or Plus keys. For any other tier it is true unless the key is a developer key.
    /// </summary>
    public bool IsTrial
    {
        get
        {
            if (!IsLiteLicenseValue && !IsPlusLicenseValue)
            {
                return !IsDeveloper;
            }

            return true;
        }
    }

    /// <summary>
    /// Uses exactly the same test as IsTrial.
    /// </summary>
    public bool IsBlackListed
    {
        get
        {
            if (!IsLiteLicenseValue && !IsPlusLicenseValue)
            {
                return !IsDeveloper;
            }

            return true;
        }
    }

    /// <summary>
    /// True for developer keys. Otherwise it is true only when the key is neither Lite nor Plus, so
    /// a non-developer Plus key gives false and a non-developer Pro key gives true.
    /// </summary>
    public bool IsWhiteLabel
    {
        get
        {
            if (!IsDeveloper)
            {
                if (!IsLiteLicenseValue)
                {
                    return !IsPlusLicenseValue;
                }

                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Loads the four comparison values once, before any instance or static helper uses them.
    /// </summary>
    static LicenseKey()
    {
        eDeveloperValue = Strings.Get(19833);
        eLicenseValueLite = Strings.Get(19820);
        eLicenseValuePlus = Strings.Get(19818);
        LicenseValuePro = Strings.Get(19817);
    }

    public LicenseKey(string key, LicenseContext context)
    {
        if (key == null || key == "")
        {
            string text = Strings.Get(17999);
            Logger.Log(text, (ConsoleColor)Numbers.Get(2));
            throw new LicensingException(text);
        }

        // ParseLicenseKey throws before any field is assigned when the prefix or segment count is
        // wrong, so no instance is produced from such a key.
        string value = ParseLicenseKey(key, context);
        this.key = key;
        elicensevalue = context;
        // The minimum count checked in ParseLicenseKey makes the indexing from both ends valid.
        // With nine segments, indices 0 to 2 come from the front and indices 5 to 8 fill rawkey,
        // isbuild, isinternaluidentifier and versionnumber.
        string[] array = value.Split((char)Numbers.Get(43));
        uNLIMITED = array[0];
        rESTRICTEDBYNUMBEROFDOMAIN = array[1];
        pRODUCTUID = array[2];
        // Joins a run of segments starting at the fourth, with a length set by the segment count,
        // then reverses the joined text character by character.
        uNIQUEUSICENSEID = new string(string.Join(Strings.Get(18087), array.Skip(3).Take(array.Length - Numbers.Get(15))).Reverse().ToArray());
        rawkey = array[array.Length - 4];
        isbuild = array[array.Length - 3];
        isinternaluidentifier = array[array.Length - 2];
        versionnumber = array[array.Length - 1];
        // An unparsable date segment throws LicensingException here, so construction fails for it
        // too.
        expirationdate = ParseDateString(versionnumber);
    }

    /// <summary>
    /// Turns any constructor failure into a logged message and a null result, so callers must check
    /// for null.
    /// </summary>
    public static LicenseKey TryCreate(string key, LicenseContext context)
    {
        try
        {
            return new LicenseKey(key, context);
        }
        catch (Exception ex)
        {
            Logger.Log(Strings.Get(18830) + ex.Message + Strings.Get(18892), (ConsoleColor)Numbers.Get(2));
        }

        return null;
    }

    /// <summary>
    /// Skips the prefix check the constructor makes and only requires the minimum segment count.
    /// Short or empty keys give false rather than an exception.
    /// </summary>
    public static bool IsPlusLicenseKey(string key)
    {
        if (key == null || key == "")
        {
            return false;
        }

        key = DeObfuscate(key);
        string[] array = key.Split((char)Numbers.Get(43));
        if (array.Length < Numbers.Get(17))
        {
            return false;
        }

        string text = array[array.Length - 3];
        return text.StartsWith(eLicenseValuePlus, StringComparison.InvariantCultureIgnoreCase);
    }

    public static bool IsDeveloperLicenseKey(string key)
    {
        if (key == null || key == "")
        {
            return false;
        }

        key = DeObfuscate(key);
        string[] array = key.Split((char)Numbers.Get(43));
        if (array.Length < Numbers.Get(17))
        {
            return false;
        }

        string text = array[array.Length - 2];
        return StringHelper.Contains(text, eDeveloperValue, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Unlike NumberOfDomainsAllowed, this does not require a Plus tier. It returns 0 for an empty
    /// or short key and -1 when the domain pattern is absent.
    /// </summary>
    public static int GetNumberOfAllowedURL(string key)
    {
        if (key == null || key == "")
        {
            return 0;
        }

        key = DeObfuscate(key);
        string[] array = key.Split((char)Numbers.Get(43));
        if (array.Length < Numbers.Get(17))
        {
            return 0;
        }

        string text = array[array.Length - 2];
        return GetNumberOfDomains(text);
    }

    /// <summary>
    /// Returns null for an empty or short key, but a malformed date segment still throws
    /// LicensingException from ParseDateString.
    /// </summary>
    public static DateTime? GetExpirationDate(string key)
    {
        if (key == null || key == "")
        {
            return null;
        }

        key = DeObfuscate(key);
        string[] array = key.Split((char)Numbers.Get(43));
        if (array.Length < Numbers.Get(17))
        {
            return null;
        }

        string text = array[array.Length - 1];
        return ParseDateString(text);
    }

    /// <summary>
    /// Reads the regex's first capture group in invariant culture. int.Parse throws if that text is
    /// not an Int32, for example when it is too large.
    /// </summary>
    private static int GetNumberOfDomains(string value)
    {
        string pattern = Strings.Get(18494);
        Match match = Regex.Match(value, pattern, (RegexOptions)Numbers.Get(1049));
        if (!match.Success)
        {
            return -1;
        }

        return int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
    }

    private string ParseLicenseKey(string value, LicenseContext context)
    {
        string text = value;
        value = DeObfuscate(value);
        // With a context, the expected prefix is its Version, upper-cased, trimmed and with one
        // substring replaced. Without a context, it is the key's own first segment, so the key is
        // compared against itself apart from trimming.
        string text2 = ((context != null) ? context.Version.ToUpperInvariant().Trim()
            .Replace(Strings.Get(18497), Strings.Get(18572)) : value.Split((char)Numbers.Get(43)).First().ToUpperInvariant()
            .Trim());
        // A second fixed prefix is also accepted, regardless of the expected one.
        if (!value.StartsWith(text2, StringComparison.InvariantCultureIgnoreCase) && !value.StartsWith(Strings.Get(18570), StringComparison.InvariantCultureIgnoreCase))
        {
            string text3 = Strings.Get(18560);
            Logger.Log(text3, (ConsoleColor)Numbers.Get(2));
            throw new LicensingException(text3);
        }

        if (value.Split((char)Numbers.Get(43)).Count() < Numbers.Get(17))
        {
            Logger.Log(Strings.Get(18648), (ConsoleColor)Numbers.Get(2));
            throw new LicensingException(string.Concat(Strings.Get(19327), context?.Version, Strings.Get(19391), text, Strings.Get(19346)));
        }

        return value;
    }

    /// <summary>
    /// Removes every regex match, then replaces one substring. Both patterns come from Strings.
    /// </summary>
    private static string DeObfuscate(string key)
    {
        string text = Regex.Replace(key, Strings.Get(19145), "");
        text = StringHelper.Replace(text, Strings.Get(19141), Strings.Get(19139));
        return text;
    }

    /// <summary>
    /// Keeps the last three parts in their original order, so parts p1 to p5 yield p3, p4 and p5
    /// joined. Fewer than three parts are all kept.
    /// </summary>
    private static string GetDateText(string versionnumber)
    {
        string text = string.Join(Strings.Get(19137), versionnumber.Split((char)Numbers.Get(25)).Reverse().Take(3).Reverse()
            .ToArray());
        return text;
    }

    /// <summary>
    /// Any failure, including one from GetDateText, is logged with the input text and rethrown as
    /// LicensingException.
    /// </summary>
    private static DateTime ParseDateString(string dateValue)
    {
        try
        {
            string text = GetDateText(dateValue);
            return DateTime.ParseExact(text, Strings.Get(19775), CultureInfo.InvariantCulture);
        }
        catch (Exception ex)
        {
            string text2 = Strings.Get(19763) + ex.Message + Strings.Get(19749) + dateValue + Strings.Get(19834);
            Logger.Log(text2, (ConsoleColor)Numbers.Get(2));
            throw new LicensingException(text2);
        }
    }
}
