/*
 * Validates a license key described by a LicenseContext. The constructor checks the product's
 * public key, parses the license data with a Babel.Licensing validator, decodes the encoded issue
 * date and extracts a numeric product id from the product code, throwing LicensingException if the
 * key check, parse or date decode fails. IsValid and IsValidWithType run an optional release-date
 * check and then a chain of checks, stopping at the first failure and returning its reason. The
 * Test methods instead rebuild text from context fields and compare it with the token, signature
 * or upgrade hash through Checksum. Every check reads the three fields set once in the
 * constructor, so later changes to the public Context field are not reflected in them.
 */
using Babel.Licensing;
using System;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    internal class LicenseValidator
    {
        /// <summary>
        /// License returned by the Babel validator for Context.LicenseData; its Id, Type and
        /// ExpireDate drive CheckProductId, CheckLicenseType and CheckExpiry.
        /// </summary>
        private readonly License parsedLicense;
        /// <summary>
        /// Issue date decoded from Context.EncodedDate; the reference point for the release,
        /// upgrade window and expiry checks and part of the upgrade hash text.
        /// </summary>
        private readonly DateTime licenseDate;
        private readonly int productId;
        public LicenseContext Context;

        /// <summary>
        /// Context is assigned first because every later step reads it; if the key check fails with
        /// no message, a default resource message is used instead of null.
        /// </summary>
        public LicenseValidator(LicenseContext context)
        {
            Context = context;
            var isKeyValid = EccPublicKeyHelper.ValidatePublicKey(Context.ProductInfo.Name, out string errorMessage);
            if (!isKeyValid)
            {
                string message = errorMessage;
                throw new LicensingException(message ?? SR.IronWebscraperLicense_XML_Key_NotValidMessage);
            }
            parsedLicense = ParseLicense();
            licenseDate = ParseDate(Context.EncodedDate);
            // Only the last dash-separated segment of ProductCode is searched; if the pattern
            // finds nothing, Value is empty and Int32.Parse throws FormatException out of the
            // constructor.
            var textStr = Context.ProductCode.Split('-').Last();
            productId = Int32.Parse(Regex.Match(textStr, SR.IronWebScraperLicense_Regex_WholeNumber).Value);
        }

        /// <summary>
        /// Any exception raised by the checks is caught here and turned into a false result with a
        /// logged reason, so callers only see the boolean and the message.
        /// </summary>
        public bool IsValid(out string reason)
        {
            try
            {
                if (!Context.SkipReleaseCheck)
                {
                    if (!CheckReleaseDate(Context.ProductInfo.ReleaseDate.Date, out reason))
                        return false;
                }

                if (!CheckLicense(out reason))
                    return false;
            }
            catch (Exception exception)
            {
                if (exception.Message.Contains(SR.IronWebscraperLicense_Message_RuntimeLicenseCorrupted))
                {
                    // The version shown in the corrupted-key message is the last three dash
                    // segments of Token, joined by FormatBuildVersion.
                    var version = FormatBuildVersion(Context.Token);
                    reason = $"{Context.ProductInfo.Name}{SR.IronWebscraperLicense_Message_CorruptedKey_Part1}{Context.ProductInfo.Name}{SR.IronWebscraperLicense_Message_CorruptedKey_Part2}{version}{SR.IronWebscraperLicense_Message_CorruptedKey_Part3}{Context.ProductInfo.Version}{SR.IronWebscraperLicense_Message_CorruptedKey_Part4}";
                    IronSoftware.Logger.Log($"{SR.IronWebscraperLicense_Message_ErrorOccurredLog}{exception.Message}{SR.IronWebscraperLicense_Contact}", ConsoleColor.DarkYellow);
                }
                else
                {
                    reason =
                        $"{SR.IronWebscraperLicense_Message_AnErrorOccurred}{exception.Message}{SR.IronWebscraperLicense_Contact}";
                    IronSoftware.Logger.Log(reason, ConsoleColor.DarkYellow);
                }

                return false;
            }

            // On success reason is null, so callers should test the return value rather than the
            // message.
            reason = default;
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order and short-circuit, so reason always describes the first
        /// failing check; expiry is only checked when EnforceExpiry is set.
        /// </summary>
        public bool CheckLicense(out string reason)
        {
            if (!CheckProductId(out reason))
                return false;

            if (!CheckUpgradeWindow(out reason))
                return false;

            if (Context.EnforceExpiry)
            {
                if (!CheckExpiry(out reason))
                    return false;
            }

            reason = default;
            return true;
        }

        /// <summary>
        /// Same flow as IsValid plus the license type check, but only LicenseProcessingException is
        /// caught; any other exception, such as a FormatException from CheckProductId, reaches the
        /// caller.
        /// </summary>
        public bool IsValidWithType(out string reason)
        {
            try
            {
                if (!Context.SkipReleaseCheck)
                {
                    if (!CheckReleaseDate(Context.ProductInfo.ReleaseDate.Date, out reason))
                        return false;
                }

                if (!CheckLicenseWithType(out reason))
                    return false;
            }
            catch (LicenseProcessingException exception)
            {
                if (exception.Message.Contains(SR.IronWebscraperLicense_Message_LicenseProcessingMarker))
                    reason =
                        $"{SR.IronWebscraperLicense_Message_InvalidEntry}{Context.ProductInfo.Name}{SR.IronWebscraperLicense_Correct_Entry_Default}{String.Format(SR.IronWebscraperLicense_FormatString_UpgradeDate, Context.UpgradeUntil)}{SR.IronWebscraperLicense_Runtime_KeyText}{Context.ProductInfo.Version}{SR.IronWebscraperLicense_Contact_Us}";
                else
                    reason = SR.IronWebscraperLicense_Message_LicenseProcessingFailed;
                return false;
            }

            reason = default;
            return true;
        }

        public bool CheckLicenseWithType(out string reason)
        {
            if (!CheckProductId(out reason))
                return false;

            if (!CheckLicenseType(out reason))
                return false;

            if (!CheckUpgradeWindow(out reason))
                return false;

            if (Context.EnforceExpiry)
            {
                if (!CheckExpiry(out reason))
                    return false;
            }

            reason = default;
            return true;
        }

        /// <summary>
        /// Uses the supplied buildDate in place of ProductInfo.ReleaseDate; the failure reason is
        /// discarded, and both branches end in the signature test.
        /// </summary>
        public bool TestBuildDate(DateTime buildDate)
        {
            if (!Context.SkipReleaseCheck)
            {
                if (!CheckReleaseDate(buildDate, out string reason))
                    return false;
                return TestSignature();
            }

            return TestSignature();
        }

        /// <summary>
        /// The token is checked before the signature, and the result is true only when both match.
        /// </summary>
        public bool TestSignature()
        {
            if (!IsTokenValid())
                return false;
            return IsSignatureValid();
        }

        /// <summary>
        /// Same as TestBuildDate but finishes with the upgrade hash test instead of the signature
        /// test.
        /// </summary>
        public bool TestBuildDateWithUpgradeWindow(DateTime buildDate)
        {
            if (!Context.SkipReleaseCheck)
            {
                if (!CheckReleaseDate(buildDate, out string reason))
                    return false;
                return TestUpgradeHash();
            }

            return TestUpgradeHash();
        }

        public bool TestUpgradeHash()
        {
            if (!IsTokenValid())
                return false;
            return IsUpgradeHashDifferent();
        }

        /// <summary>
        /// Returns true when the stored UpgradeHash differs from the hash recomputed from
        /// BuildUpgradeHashText.
        /// </summary>
        private bool IsUpgradeHashDifferent()
        {
            var hashKey = BuildUpgradeHashText();

            var result = Checksum.Hash(hashKey);

            return Context.UpgradeHash != result;
        }

        /// <summary>
        /// Joins edition, product code, upgrade hash, reversed license data, encoded date, holder
        /// and the token without its first segment, then hashes that text together with the product
        /// id encrypted under the edition's hash key and compares the result with
        /// Context.Signature.
        /// </summary>
        private bool IsSignatureValid()
        {
            string[] chars = new string[13];
            chars[0] = Context.Edition;
            chars[1] = SR.IronWebscraperLicense_Delimiter_Dash;
            chars[2] = Context.ProductCode;
            chars[3] = SR.IronWebscraperLicense_Delimiter_Dash;
            chars[4] = Context.UpgradeHash;
            chars[5] = SR.IronWebscraperLicense_Delimiter_Dash;
            chars[6] = ReversedLicenseData();
            chars[7] = SR.IronWebscraperLicense_Delimiter_Signature;
            chars[8] = Context.EncodedDate;
            chars[9] = SR.IronWebscraperLicense_Delimiter_Dash;
            chars[10] = Context.Holder;
            chars[11] = SR.IronWebscraperLicense_Delimiter_Dash;
            chars[12] = SkipFirstSegment(Context.Token, '-');
            var hashKey = String.Concat(chars);
            var encryptedId = Checksum.Encrypt(productId.ToString(SR.IronWebscraperLicense_FormatString_ProductId), EccPublicKeyHelper.HashKeys[Context.Edition]);
            var result = Checksum.Hash(hashKey + encryptedId);
            return Context.Signature == result;
        }

        /// <summary>
        /// Recomputes the upgrade hash text, hashes it, decrypts that with the edition's hash key
        /// and requires the result to equal the parsed license's Type.
        /// </summary>
        private bool CheckLicenseType(out string reason)
        {
            var hashKey = BuildUpgradeHashText();
            var hash = Checksum.Hash(hashKey);
            var type = Checksum.Decrypt(hash, EccPublicKeyHelper.HashKeys[Context.Edition]);
            if (type != parsedLicense.Type)
            {
                reason = SR.IronWebscraperLicense_LicenseTypeMismatch;
                return false;
            }

            reason = default;
            return true;
        }

        /// <summary>
        /// Signs the joined context fields, including Signature itself, with the edition's hash key
        /// and compares the result with the first dash segment of Token; a Token with no dash is
        /// compared whole.
        /// </summary>
        private bool IsTokenValid()
        {
            string[] chars = new string[13];
            chars[0] = Context.Edition;
            chars[1] = SR.IronWebscraperLicense_Delimiter_Token;
            chars[2] = Context.ProductCode;
            chars[3] = SR.IronWebscraperLicense_Delimiter_Token;
            chars[4] = Context.UpgradeHash;
            chars[5] = SR.IronWebscraperLicense_Delimiter_Token;
            chars[6] = ReversedLicenseData();
            chars[7] = SR.IronWebscraperLicense_Delimiter_Token;
            chars[8] = Context.Signature;
            chars[9] = SR.IronWebscraperLicense_Delimiter_Token;
            chars[10] = Context.EncodedDate;
            chars[11] = SR.IronWebscraperLicense_Delimiter_Token;
            chars[12] = Context.Holder;
            var text = String.Concat(chars);
            var result = Checksum.Sign(text, EccPublicKeyHelper.HashKeys[Context.Edition]);
            return result == Context.Token.Split('-')[0];
        }

        private bool CheckExpiry(out string reason)
        {
            // Subtracting from a nullable ExpireDate yields null rather than throwing, so
            // computing days before the HasValue check is harmless; days.Value is only read after
            // it.
            var days = parsedLicense.ExpireDate - licenseDate;
            if (!parsedLicense.ExpireDate.HasValue)
            {
                reason = SR.IronWebscraperLicense_Message_InvalidLicenseKey;
                IronSoftware.Logger.Log(reason, ConsoleColor.DarkYellow);
                return false;
            }

            // Math.Abs makes an expiry before or after licenseDate count alike, for example ten
            // days either side gives a span of 10.
            if (Math.Abs(days.Value.TotalDays) > LicenseConstants.MaxDaySpan)
            {
                reason = SR.IronWebscraperLicense_Message_ExpiryOutOfRange;
                IronSoftware.Logger.Log(reason, ConsoleColor.DarkYellow);
                return false;
            }

            // Token must also contain the SR.IronWebscraperLicense_Lowercase_Lifetime text,
            // compared with invariant culture, or the expiry check fails.
            if (!StringHelper.Contains(Context.Token, SR.IronWebscraperLicense_Lowercase_Lifetime, StringComparison.InvariantCulture))
            {
                reason = SR.IronWebscraperLicense_Message_LifeTime;
                IronSoftware.Logger.Log(reason, ConsoleColor.DarkYellow);
                return false;
            }

            reason = default;
            return true;
        }

        /// <summary>
        /// UpgradeUntil must lie within LicenseConstants.MaxDaySpan days of licenseDate in either
        /// direction.
        /// </summary>
        private bool CheckUpgradeWindow(out string reason)
        {
            var days = Context.UpgradeUntil - licenseDate;
            if (Math.Abs(days.TotalDays) > LicenseConstants.MaxDaySpan)
            {
                reason = SR.IronWebscraperLicense_IncorrectIssueDateMessage;
                IronSoftware.Logger.Log(reason, ConsoleColor.DarkYellow);
                return false;
            }

            reason = default;
            return true;
        }

        private bool CheckProductId(out string reason)
        {
            // int.Parse throws FormatException if the license Id is not numeric; IsValid catches
            // it, IsValidWithType does not.
            var id = int.Parse(parsedLicense.Id);

            if (id != productId)
            {
                reason = SR.IronWebscraperLicense_LicenseUsedOnWrongProduct;
                IronSoftware.Logger.Log(reason, ConsoleColor.DarkYellow);
                return false;
            }

            reason = default;
            return true;
        }

        /// <summary>
        /// Only the date parts are compared, so a release on the same calendar day as licenseDate
        /// already fails whatever the time of day; a generic message is logged and a detailed
        /// reason is built.
        /// </summary>
        private bool CheckReleaseDate(DateTime releaseDate, out string reason)
        {
            if (releaseDate.Date >= licenseDate.Date)
            {
                IronSoftware.Logger.Log(SR.IronWebscraperLicense_ExpiredVersionMessage, ConsoleColor.DarkYellow);
                string[] chars = new string[8];
                chars[0] = Context.ProductInfo.Name;
                chars[1] = SR.IronWebscraperLicense_Message_PrerelaseWithExpiryExpired_Part1;
                chars[2] = String.Format(SR.IronWebscraperLicense_FormatString_Dates, Context.DisplayVersion, licenseDate);
                chars[3] = SR.IronWebscraperLicense_Message_PrerelaseWithExpiryExpired_Part2;
                chars[4] = Context.ProductInfo.Name;
                chars[5] = SR.IronWebscraperLicense_Message_PrerelaseWithExpiryExpired_Part3;
                chars[6] = Context.ProductInfo.Url;
                chars[7] = SR.IronWebscraperLicense_Message_PrerelaseWithExpiryExpired_Part4;
                reason = String.Concat(chars);
                return false;
            }

            reason = default;
            return true;
        }

        /// <summary>
        /// Any exception from creating the validator or validating the data is logged and rethrown
        /// as LicensingException with the display version; the original exception is not attached
        /// as its inner exception.
        /// </summary>
        private License ParseLicense()
        {
            License license = default;
            Babel.Licensing.Validator validator;
            string message;
            try
            {
                validator = CreateValidator();
                license = validator.Validate(Context.LicenseData, default, default);
            }
            catch (Exception ex)
            {
                message =
                    $"{SR.IronWebscraperLicense_InvalidKeyEntry}{ex.Message}{SR.IronWebscraperLicense_Message_VersionPrefix}{Context.DisplayVersion}{SR.IronWebscraperLicense_Message_VersionSuffix}";
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
                throw new LicensingException(message);
            }

            return license;
        }

        /// <summary>
        /// The public key is chosen by Context.Edition, so the edition must have an entry in
        /// PublicKeys.
        /// </summary>
        private Validator CreateValidator()
        {
            var validator = new Validator
            {
                PublicKey = EccPublicKeyHelper.PublicKeys[Context.Edition]
            };
            return validator;
        }

        /// <summary>
        /// Keeps the last three dash segments in their original order, so "a-1-2-3" gives 1, 2 and
        /// 3 joined by the point delimiter; with fewer segments all are kept.
        /// </summary>
        private static string FormatBuildVersion(string text)
        {
            return string.Join(SR.IronWebscraperLicense_Delimiter_Point, text.Split('-')
                .Reverse()
                .Take(3)
                .Reverse()
                .ToArray());
        }

        /// <summary>
        /// Strips two leading characters when the value starts with DatePrefix, otherwise one,
        /// decodes the rest, reads the first eight bytes as a day count and adds it to the resource
        /// base date; fractional days carry a time of day.
        /// </summary>
        private static DateTime ParseDate(string value)
        {
            double d = default;
            DateTime result = default, date = default;
            string message;
            try
            {
                // An empty value makes Substring throw; like a null value or a decode yielding
                // under eight bytes, it is caught below and rethrown as LicensingException.
                var data = value.StartsWith(LicenseContext.DatePrefix, StringComparison.InvariantCulture) ? value.Substring(2) : value.Substring(1);

                var bytes = KeyDecoder.Decode(data);

                d = BitConverter.ToDouble(bytes, 0);

                date = DateTime.ParseExact(SR.IronWebscraperLicense_BaseDate, SR.IronWebscraperLicense_BaseDateFormat, CultureInfo.InvariantCulture);

                result = date.AddDays(d);
            }
            catch (Exception ex)
            {
                message =
                    $"{SR.IronWebscraperLicense_InvalidDateEntry}{ex.Message}{SR.IronWebscraperLicense_Default_Key_Entry}{value}{SR.IronWebscraperLicense_Default_Key_Entry2}";
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
                throw new LicensingException(message);
            }

            return result;
        }

        private string BuildUpgradeHashText()
        {
            string[] chars = new string[10];
            // The key element is chosen by productId modulo 4, for example productId 42 selects
            // index 2.
            chars[0] = String.Format(SR.IronWebscraperLicense_FormatString_KeyChar, EccPublicKeyHelper.HashKeys[Context.Edition][productId % 4]);
            chars[1] = String.Format(SR.IronWebscraperLicense_FormatString_ProductIdSegment, productId);
            chars[2] = SR.IronWebscraperLicense_Delimiter_Hash;
            chars[3] = Context.ProductCode;
            chars[4] = SR.IronWebscraperLicense_Delimiter_Hash;
            chars[5] = Context.Holder;
            chars[6] = SR.IronWebscraperLicense_Delimiter_Hash;
            chars[7] = Context.EncodedDate;
            chars[8] = SR.IronWebscraperLicense_Delimiter_Hash;
            // Invariant culture keeps the formatted date, and so the hash, identical on machines
            // with different regional settings.
            chars[9] = licenseDate.ToString(SR.IronWebscraperLicense_DateFormat, CultureInfo.InvariantCulture);
            return String.Concat(chars);
        }

        /// <summary>
        /// Drops the first part of x split on d and rejoins the rest with the separator built from
        /// d.
        /// </summary>
        private static string SkipFirstSegment(string x, char d)
        {
            return string.Join(string.Format(SR.IronWebscraperLicense_FormatString_Separator, d), x.Split(d).Skip(1).ToArray());
        }

        /// <summary>
        /// Reverses the license data character by character; the signature and token texts both use
        /// this reversed form.
        /// </summary>
        private string ReversedLicenseData()
        {
            return new string(Context.LicenseData.Reverse().ToArray());
        }
    }
}
