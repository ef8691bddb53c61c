/*
 * Checks a license key from a settings object against a license validated with Babel.Licensing,
 * and reports failures through a context-built error string. The constructor rejects bad settings
 * early, validates the license, decodes the key's embedded expiry date and takes a numeric license
 * number from the key's last segment. After that, the public checks are read-only. ispadv/ispadw
 * and ispadx/ispady compare the license's id, type and dates against the key, while ispadz/ispaea
 * and ispaeb/ispaec first check expiry and then recompute signatures and hashes over the settings
 * fields. The first failed step stops each chain.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Babel.Licensing;
using IronSoftware;
using IronSoftware.Exceptions;
#nullable enable
namespace Iron.WebScraper.Extensions;
internal class dsjots
{
  /// <summary>
  /// Result of the Babel validation; the id, type and expiry checks read from it, so it must be set
  /// before any of them run.
  /// </summary>
  private readonly ajj license;
  /// <summary>
  /// Decoded from jqfnhy; every date check compares against it.
  /// </summary>
  private readonly DateTime keyExpiryDate;
  /// <summary>
  /// Parsed from the last key segment; used as the id to match, as a salt input and as a table
  /// index.
  /// </summary>
  private readonly int licenseNumber;
  public dsjpde lbyyfy;
  public dsjots(dsjpde settings)
  {
    // The settings are stored first because every later step reads them. A rejection by
    // dsjpcs.thvaos throws, so no half-built instance exists.
    lbyyfy = settings;
    if (!dsjpcs.thvaos(lbyyfy.jqfnhs, out string? error)) {
      throw new LicensingException(error ?? dsjpgg.lkbdvf(32707));
    }
    license = ValidateLicense();
    keyExpiryDate = DecodeDate(lbyyfy.jqfnhy);
    // Split always returns at least one element, so Last() cannot fail. If the regex finds
    // nothing, int.Parse gets an empty string and the constructor throws FormatException.
    string keyTail = lbyyfy.jqfnhu.Split((char)dsjpgh.lkbdvi(25)).Last();
    licenseNumber = int.Parse(Regex.Match(keyTail, dsjpgg.lkbdvf(32370)).Value);
  }
  public bool ispadv(dsjpek context, out string? error)
  {
    string message;
    try {
      // Setting jqfnid skips the expiry test. Otherwise the key must not have expired as of the
      // date in jqfnhs.myyuth.
      if (!lbyyfy.jqfnid && !CheckNotExpired(lbyyfy.jqfnhs.myyuth.Date, context, out error))
        return false;
      if (!ispadw(context, out error))
        return false;
    } catch (Exception e) {
      // In this branch the returned message names the last three key segments, while the log line
      // carries the exception text.
      if (e.Message.Contains(dsjpgg.lkbdvf(32468))) {
        var keyTail = GetKeyTail(lbyyfy.jqfnia);
        message = new StringBuilder().Append(lbyyfy.jqfnhs.myyuti)
          .Append(dsjpgg.lkbdvf(32480))
          .Append(lbyyfy.jqfnhs.myyuti)
          .Append(dsjpgg.lkbdvf(31002))
          .Append(keyTail)
          .Append(dsjpgg.lkbdvf(31053))
          .Append(lbyyfy.jqfnhs.myyutj)
          .Append(dsjpgg.lkbdvf(31059))
          .ToString();
        Logger.Log(new StringBuilder().Append(dsjpgg.lkbdvf(31174)).Append(e.Message).Append(dsjpgg.lkbdvf(30747)).ToString(), ConsoleColor.DarkYellow);
      } else {
        message = new StringBuilder().Append(dsjpgg.lkbdvf(30741)).Append(e.Message).Append(dsjpgg.lkbdvf(30747)).ToString();
        Logger.Log(message, ConsoleColor.DarkYellow);
      }
      error = dsjpcy.pqqhlg(context, message);
      return false;
    }
    error = null;
    return true;
  }
  public bool ispadw(dsjpek context, out string? error)
  {
    if (!CheckLicenseId(context, out error))
      return false;
    if (!CheckKeyDate(context, out error))
      return false;
    // jqfnic makes the stricter license-expiry comparison optional.
    if (lbyyfy.jqfnic)
      if (!CheckExpireDate(context, out error))
        return false;
    error = null;
    return true;
  }
  public bool ispadx(dsjpek context, out string? error)
  {
    string message;
    try {
      if (!lbyyfy.jqfnid && !CheckNotExpired(lbyyfy.jqfnhs.myyuth.Date, context, out error))
        return false;
      if (!ispady(context, out error))
        return false;
    } catch (ada e) {
      if (e.Message.Contains(dsjpgg.lkbdvf(31503))) {
        message = new StringBuilder().Append(dsjpgg.lkbdvf(31510))
          .Append(lbyyfy.jqfnhs.myyuti)
          .Append(dsjpgg.lkbdvf(31548))
          .Append(string.Format(dsjpgg.lkbdvf(31553), lbyyfy.jqfnib))
          .Append(dsjpgg.lkbdvf(31576))
          .Append(lbyyfy.jqfnhs.myyutj)
          .Append(dsjpgg.lkbdvf(31594))
          .ToString();
      } else {
        message = dsjpgg.lkbdvf(31665);
        Logger.Log(message, ConsoleColor.DarkYellow);
      }
      error = dsjpcy.pqqhlg(context, message);
      return false;
    }
    error = null;
    return true;
  }
  public bool ispady(dsjpek context, out string? error)
  {
    if (!CheckLicenseId(context, out error))
      return false;
    // The type check comes after the id check and before the date check, so an id mismatch is
    // reported in preference to a type mismatch.
    if (!CheckLicenseType(context, out error))
      return false;
    if (!CheckKeyDate(context, out error))
      return false;
    if (lbyyfy.jqfnic)
      if (!CheckExpireDate(context, out error))
        return false;
    error = null;
    return true;
  }
  public bool ispadz(DateTime date, dsjpek context)
  {
    if (!lbyyfy.jqfnid)
      if (!CheckNotExpired(date, context, out _))
        return false;
    return ispaea();
  }
  public bool ispaea()
  {
    // Short-circuits: the hash is only computed when the key signature matches.
    if (VerifyKeySignature())
      return VerifySignatureHash();
    return false;
  }
  public bool ispaeb(DateTime date, dsjpek context)
  {
    if (!lbyyfy.jqfnid)
      if (!CheckNotExpired(date, context, out _))
        return false;
    return ispaec();
  }
  public bool ispaec()
  {
    // Unlike ispaea, this returns true when the stored jqfnhv differs from the summary hash.
    if (VerifyKeySignature())
      return IsHashMismatch();
    return false;
  }
  private bool IsHashMismatch()
  {
    string summary = BuildLicenseSummary();
    var hash = dsjpcz.supenn(summary);
    return lbyyfy.jqfnhv != hash;
  }
  private bool VerifySignatureHash()
  {
    // The field order and separators must match how the key was produced, or the hash never
    // matches. The separator before jqfnhy differs from the others. JoinSegments drops the first
    // jqfnia segment, which VerifyKeySignature checks separately.
    var data = new StringBuilder().Append(lbyyfy.jqfnht)
      .Append(dsjpgg.lkbdvf(31310)).Append(lbyyfy.jqfnhu)
      .Append(dsjpgg.lkbdvf(31310)).Append(lbyyfy.jqfnhv)
      .Append(dsjpgg.lkbdvf(31310)).Append(ReverseKey())
      .Append(dsjpgg.lkbdvf(31303)).Append(lbyyfy.jqfnhy)
      .Append(dsjpgg.lkbdvf(31310)).Append(lbyyfy.jqfnhz)
      .Append(dsjpgg.lkbdvf(31310)).Append(JoinSegments(lbyyfy.jqfnia, (char)dsjpgh.lkbdvi(25)))
      .ToString();
    int number = licenseNumber;
    // The salt combines the formatted license number with the table entry that jqfnht selects. An
    // unknown jqfnht makes the lookup throw.
    string salt = dsjpcz.supenp(number.ToString(dsjpgg.lkbdvf(31299)), dsjpcs.wobfod[lbyyfy.jqfnht]);
    string hash = dsjpcz.supenn(data + salt);
    bool matches = string.Equals(lbyyfy.jqfnhx, hash, StringComparison.Ordinal);
    return matches;
  }
  private bool CheckLicenseType(dsjpek context, out string? error)
  {
    var summary = BuildLicenseSummary();
    string hash = dsjpcz.supenn(summary);
    // The type is derived from the same summary hash that IsHashMismatch uses, so changing
    // BuildLicenseSummary affects both.
    string type = dsjpcz.supenq(hash, dsjpcs.wobfod[lbyyfy.jqfnht]);
    if (type != license.Type) {
      var message = dsjpgg.lkbdvf(31322);
      error = dsjpcy.pqqhlg(context, message);
      return false;
    }
    error = null;
    return true;
  }
  private bool VerifyKeySignature()
  {
    var data = new StringBuilder().Append(lbyyfy.jqfnht)
      .Append(dsjpgg.lkbdvf(31369))
      .Append(lbyyfy.jqfnhu)
      .Append(dsjpgg.lkbdvf(31369))
      .Append(lbyyfy.jqfnhv)
      .Append(dsjpgg.lkbdvf(31369))
      .Append(ReverseKey())
      .Append(dsjpgg.lkbdvf(31369))
      .Append(lbyyfy.jqfnhx)
      .Append(dsjpgg.lkbdvf(31369))
      .Append(lbyyfy.jqfnhy)
      .Append(dsjpgg.lkbdvf(31369))
      .Append(lbyyfy.jqfnhz)
      .ToString();
    var signature = dsjpcz.supenr(data, dsjpcs.wobfod[lbyyfy.jqfnht]);
    // The signature covers jqfnhx, the hash that VerifySignatureHash checks, and must equal the
    // first jqfnia segment.
    return signature == lbyyfy.jqfnia.Split((char)dsjpgh.lkbdvi(25))[0];
  }
  private bool CheckExpireDate(dsjpek context, out string? error)
  {
    var expireDate = license.ExpireDate;
    // A license with no expiry date fails here rather than being treated as unlimited.
    if (!expireDate.HasValue) {
      string message = dsjpgg.lkbdvf(31411);
      error = dsjpcy.pqqhlg(context, message);
      Logger.Log(error, ConsoleColor.DarkYellow);
      return false;
    }
    var difference = expireDate.Value - keyExpiryDate;
    // The comparison uses the absolute difference, so either date being later counts. For example,
    // if the limit were 1, dates two days apart would fail.
    if (Math.Abs(difference.TotalDays) > dsjpgh.lkbdvl(0)) {
      string message = dsjpgg.lkbdvf(17668);
      error = dsjpcy.pqqhlg(context, message);
      Logger.Log(error, ConsoleColor.DarkYellow);
      return false;
    }
    if (!dsjpdg.gkmjxq(lbyyfy.jqfnia, dsjpgg.lkbdvf(17748), StringComparison.InvariantCulture)) {
      string message = dsjpgg.lkbdvf(17790);
      error = dsjpcy.pqqhlg(context, message);
      Logger.Log(error, ConsoleColor.DarkYellow);
      return false;
    }
    error = null;
    return true;
  }
  private bool CheckKeyDate(dsjpek context, out string? error)
  {
    // This compares jqfnib, not the Babel license, with the decoded key date, using the same day
    // tolerance.
    var difference = lbyyfy.jqfnib - keyExpiryDate;
    if (Math.Abs(difference.TotalDays) > dsjpgh.lkbdvl(0)) {
      string message = dsjpgg.lkbdvf(17901);
      error = dsjpcy.pqqhlg(context, message);
      Logger.Log(error, ConsoleColor.DarkYellow);
      return false;
    }
    error = null;
    return true;
  }
  private bool CheckLicenseId(dsjpek context, out string? error)
  {
    // A non-numeric license Id throws here instead of returning false.
    int id = int.Parse(license.Id);
    if (id == licenseNumber) {
      error = null;
      return true;
    }
    string message = dsjpgg.lkbdvf(17415);
    error = dsjpcy.pqqhlg(context, message);
    Logger.Log(error, ConsoleColor.DarkYellow);
    return false;
  }
  private bool CheckNotExpired(DateTime date, dsjpek context, out string? error)
  {
    // Only the calendar dates are compared, so the expiry day itself already counts as expired.
    if (date.Date >= keyExpiryDate.Date) {
      var message = new StringBuilder().Append(lbyyfy.jqfnhs.myyuti)
        .Append(dsjpgg.lkbdvf(17479))
        .Append(string.Format(dsjpgg.lkbdvf(17509), lbyyfy.jqfnhr, keyExpiryDate))
        .Append(dsjpgg.lkbdvf(17560))
        .Append(lbyyfy.jqfnhs.myyuti)
        .Append(dsjpgg.lkbdvf(17626))
        .Append(lbyyfy.jqfnhs.myyutl)
        .Append(dsjpgg.lkbdvf(17653))
        .ToString();
      error = dsjpcy.pqqhlg(context, message);
      // The log gets a fixed text; the detailed message goes only to the caller through error.
      Logger.Log(dsjpgg.lkbdvf(18269), ConsoleColor.DarkYellow);
      return false;
    }
    error = null;
    return true;
  }
  private ajj ValidateLicense()
  {
    ajj result;
    try {
      // The manager is created inside the try, so a missing public-key entry is wrapped in
      // LicensingException together with validation errors.
      var manager = CreateLicenseManager();
      result = manager.Validate(lbyyfy.jqfnhw, null, null);
    } catch (Exception e) {
      var message = new StringBuilder().Append(dsjpgg.lkbdvf(18030)).Append(e.Message)
        .Append(dsjpgg.lkbdvf(18037))
        .Append(lbyyfy.jqfnhr)
        .Append(dsjpgg.lkbdvf(18094)).ToString();
      Logger.Log(message, ConsoleColor.DarkYellow);
      throw new LicensingException(message);
    }
    return result;
  }
  private aji CreateLicenseManager()
  {
    return new aji {PublicKey = dsjpcs.wobfoe[lbyyfy.jqfnht]};
  }
  private static string GetKeyTail(string key)
  {
    var separator = dsjpgg.lkbdvf(18106);
    var parts = key.Split((char)dsjpgh.lkbdvi(25));
    // Keeps the last three segments in their original order. For segments a, b, c, d this yields
    // b, c, d; with fewer than three, all are kept.
    return string.Join(separator, parts.Reverse().Take(3).Reverse().ToArray());
  }
  private static DateTime DecodeDate(string encoded)
  {
    try {
      // The substring length depends only on whether the text starts with dsjpde.lctuwq: two
      // characters are dropped if so, one otherwise.
      string data = encoded.StartsWith(dsjpde.lctuwq, StringComparison.InvariantCulture) switch {true =>
        encoded.Substring(2),
        _ => encoded.Substring(1)
      };
      var epoch = DateTime.ParseExact(dsjpgg.lkbdvf(18124), dsjpgg.lkbdvf(18129),
        CultureInfo.InvariantCulture);
      // The decoded bytes hold a double day count from the parsed epoch. Fractional days keep the
      // time of day, and fewer than eight bytes throw into the catch below.
      double days = BitConverter.ToDouble(dsjpcw.uldeew(data), 0);
      return epoch.AddDays(days);
    } catch (Exception e) {
      var message = new StringBuilder().Append(dsjpgg.lkbdvf(18148)).Append(e.Message)
        .Append(dsjpgg.lkbdvf(18170)).Append(encoded)
        .Append(dsjpgg.lkbdvf(16685))
        .ToString();
      Logger.Log(message, ConsoleColor.DarkYellow);
      throw new LicensingException(message);
    }
  }
  private string BuildLicenseSummary()
  {
    // licenseNumber % 4 picks one element of the selected table entry. The summary must be rebuilt
    // identically wherever it is hashed.
    var summary = new StringBuilder().Append(string.Format(dsjpgg.lkbdvf(16688), dsjpcs.wobfod[lbyyfy.jqfnht][licenseNumber % 4])).Append(string.Format(dsjpgg.lkbdvf(16716), licenseNumber)).Append(dsjpgg.lkbdvf(16704)).Append(lbyyfy.jqfnhu)
      .Append(dsjpgg.lkbdvf(16704))
      .Append(lbyyfy.jqfnhz)
      .Append(dsjpgg.lkbdvf(16704))
      .Append(lbyyfy.jqfnhy)
      .Append(dsjpgg.lkbdvf(16704))
      .Append(keyExpiryDate.ToString(dsjpgg.lkbdvf(16749), CultureInfo.InvariantCulture))
      .ToString();
    return summary;
  }
  private static string JoinSegments(string value, char separator)
  {
    var joiner = string.Format(dsjpgg.lkbdvf(16739), separator);
    var parts = value.Split(separator);
    // Drops the first segment, the signature. For segments s, x, y only x and y are joined.
    return string.Join(joiner, parts.Skip(1).ToArray());
  }
  private string ReverseKey()
  {
    // Both signature strings include the key text reversed character by character.
    return new string(lbyyfy.jqfnhw.Reverse().ToArray());
  }
}
