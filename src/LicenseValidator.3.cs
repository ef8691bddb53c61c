/*
 * Checks a license key in layers. CheckStandard and CheckExtended run their checks in a fixed
 * order and stop at the first one that returns false. IsValid and IsHashValid test the key's
 * integrity: a signature rebuilt from the key's fields must match part of the raw key before the
 * next comparison runs. The "ValidAt" variants add a date gate for non-perpetual keys. Key,
 * issueDate and licenseId are the shared inputs used to rebuild strings that are compared against
 * stored values.
 */
using Babel.Licensing;
using IronSoftware;
using IronSoftware.Exceptions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using System.Runtime.CompilerServices;

namespace Iron.WebScraper.Extensions
{
    internal partial class LicenseValidator
    {
        private readonly LicenseInfo license;

        /// <summary>
        /// Formatted with the invariant culture in BuildFingerprint, so the fingerprint text does
        /// not depend on the thread culture.
        /// </summary>
        private readonly DateTime issueDate;

        /// <summary>
        /// Selects a character position in the product secret through a modulo, and also appears as
        /// text in the fingerprint.
        /// </summary>
        private readonly int licenseId;

        public LicenseKey Key;

        /// <summary>
        /// When a check returns false, this method returns at once with Constants.GetInt(1) != 0,
        /// and message keeps whatever that check set. Otherwise message is cleared and the result
        /// is Constants.GetInt(0) != 0.
        /// </summary>
        public bool CheckStandard(out string message)
        {
            if ((!IsIdMismatch(out message) ? 0 : 1) == 0)
            {
                return Constants.GetInt(1) != 0;
            }
            if ((!IsDateSpanExceeded(out message) ? 0 : 1) == 0)
            {
                return Constants.GetInt(1) != 0;
            }
            int checkExpiry;
            // The expiry check runs only when the key says it checks expiry; for other keys the
            // method goes straight to the final result.
            if (Key.ChecksExpiry)
            {
                checkExpiry = 0;
            }
            else
            {
                checkExpiry = 1;
            }
            if (checkExpiry == 0)
            {
                if ((!IsExpired(out message) ? 0 : 1) == 0)
                {
                    return Constants.GetInt(1) != 0;
                }
            }
            message = null;
            return Constants.GetInt(0) != 0;
        }
        /// <summary>
        /// Follows the same early-return pattern as CheckStandard, with a type check added between
        /// the id and date-span checks.
        /// </summary>
        public bool CheckExtended(out string message)
        {
            if ((!IsIdMismatch(out message) ? 0 : 1) == 0)
            {
                return Constants.GetInt(1) != 0;
            }
            if ((!IsTypeMismatch(out message) ? 0 : 1) == 0)
            {
                return Constants.GetInt(1) != 0;
            }
            if ((!IsDateSpanExceeded(out message) ? 0 : 1) == 0)
            {
                return Constants.GetInt(1) != 0;
            }
            int checkExpiry;
            if (Key.ChecksExpiry)
            {
                checkExpiry = 0;
            }
            else
            {
                checkExpiry = 1;
            }
            if (checkExpiry == 0)
            {
                if ((!IsExpired(out message) ? 0 : 1) == 0)
                {
                    return Constants.GetInt(1) != 0;
                }
            }
            message = null;
            return Constants.GetInt(0) != 0;
        }
        /// <summary>
        /// A non-perpetual key goes on to IsValid only when IsPastLicenseDate returns true for the
        /// given date; otherwise the date result is returned and the integrity check is skipped.
        /// Perpetual keys go straight to IsValid.
        /// </summary>
        public bool IsValidAt(DateTime date)
        {
            if ((!Key.IsPerpetual ? 0 : 1) == 0)
            {
                string message;
                int pastDate;
                if (IsPastLicenseDate(date, out message))
                {
                    pastDate = 0;
                }
                else
                {
                    pastDate = 1;
                }
                if (pastDate == 0)
                {
                    return IsValid();
                }
                return Constants.GetInt(1) != 0;
            }
            return IsValid();
        }
        /// <summary>
        /// VerifyChecksum runs only after the signature rebuilt in IsKeySigned matches the raw key.
        /// </summary>
        public bool IsValid()
        {
            int signed;
            if (IsKeySigned())
            {
                signed = 0;
            }
            else
            {
                signed = 1;
            }
            if (signed == 0)
            {
                return VerifyChecksum();
            }
            return Constants.GetInt(1) != 0;
        }
        /// <summary>
        /// Applies the same date gate as IsValidAt, but ends in IsHashValid.
        /// </summary>
        public bool IsHashValidAt(DateTime date)
        {
            if ((!Key.IsPerpetual ? 0 : 1) == 0)
            {
                string message;
                int pastDate;
                if (IsPastLicenseDate(date, out message))
                {
                    pastDate = 0;
                }
                else
                {
                    pastDate = 1;
                }
                if (pastDate == 0)
                {
                    return IsHashValid();
                }
                return Constants.GetInt(1) != 0;
            }
            return IsHashValid();
        }
        public bool IsHashValid()
        {
            int signed;
            if (IsKeySigned())
            {
                signed = 0;
            }
            else
            {
                signed = 1;
            }
            if (signed == 0)
            {
                return HashDiffers();
            }
            return Constants.GetInt(1) != 0;
        }
        /// <summary>
        /// Hashes the rebuilt fingerprint and reports whether the stored Signature differs from
        /// that hash.
        /// </summary>
        private bool HashDiffers()
        {
            string fingerprint = BuildFingerprint();
            string hash = LicenseCrypto.Hash(fingerprint);
            return Key.Signature != hash;
        }
        /// <summary>
        /// Places the key fields and a fixed separator into array slots chosen by Constants.GetInt,
        /// so their order in the signed text depends on those values. Slots left unassigned stay
        /// null, and string.Concat treats them as empty.
        /// </summary>
        private bool IsKeySigned()
        {
            string[] parts = new string[Constants.GetInt(36)];
            parts[Constants.GetInt(1)] = Key.ProductCode;
            parts[Constants.GetInt(0)] = Strings.Get(41833);
            parts[Constants.GetInt(4)] = Key.Owner;
            parts[Constants.GetInt(3)] = Strings.Get(41833);
            parts[Constants.GetInt(13)] = Key.Signature;
            parts[Constants.GetInt(14)] = Strings.Get(41833);
            parts[Constants.GetInt(2)] = GetReversedLicenseText();
            parts[Constants.GetInt(15)] = Strings.Get(41833);
            parts[Constants.GetInt(16)] = Key.Checksum;
            parts[Constants.GetInt(17)] = Strings.Get(41833);
            parts[Constants.GetInt(18)] = Key.EncodedDate;
            parts[Constants.GetInt(12)] = Strings.Get(41833);
            parts[Constants.GetInt(37)] = Key.Edition;
            string text = string.Concat(parts);
            // The product code selects which secret signs the text, so the key's product must have
            // an entry in ProductSecrets.
            string signed = LicenseCrypto.Sign(text, LicenseKeys.ProductSecrets[Key.ProductCode]);
            string expected = signed;
            string rawKey = Key.RawKey;
            char[] separators = new char[Constants.GetInt(0)];
            separators[Constants.GetInt(1)] = (char)Constants.GetInt(25);
            // Only one segment of the raw key, split on a single separator character, is compared
            // with the rebuilt signature.
            return expected == rawKey.Split(separators)[Constants.GetInt(1)];
        }
        /// <summary>
        /// Builds a verifier that uses the public key stored for this key's product code.
        /// </summary>
        private LicenseSignatureVerifier CreateVerifier()
        {
            LicenseSignatureVerifier created = new LicenseSignatureVerifier();
            created.PublicKey = LicenseKeys.PublicKeys[Key.ProductCode];
            LicenseSignatureVerifier verifier = created;
            return verifier;
        }
        /// <summary>
        /// Reversing, taking and reversing again keeps the last segments in their original order.
        /// With segments A,B,C,D and a count of two, the steps give D,C,B,A, then D,C, then C,D.
        /// </summary>
        private static string GetKeySuffix(string rawKey)
        {
            string separator = Strings.Get(41108);
            string text = rawKey;
            char[] separators = new char[Constants.GetInt(0)];
            separators[Constants.GetInt(1)] = (char)Constants.GetInt(25);
            return string.Join(separator, System.Linq.Enumerable.ToArray<string>(System.Linq.Enumerable.Reverse<string>(System.Linq.Enumerable.Take<string>(System.Linq.Enumerable.Reverse<string>((System.Collections.Generic.IEnumerable<string>)text.Split(separators)), Constants.GetInt(3)))));
        }
        private string BuildFingerprint()
        {
            string[] parts = new string[Constants.GetInt(18)];
            // Picks one element of the product secret. In C# the remainder keeps the sign of the
            // dividend, so a negative licenseId would give a negative index.
            parts[Constants.GetInt(1)] = string.Format(Strings.Get(40962), (object)LicenseKeys.ProductSecrets[Key.ProductCode][licenseId % Constants.GetInt(13)]);
            parts[Constants.GetInt(0)] = string.Format(Strings.Get(40990), (object)licenseId);
            parts[Constants.GetInt(4)] = Strings.Get(40987);
            parts[Constants.GetInt(3)] = Key.Owner;
            parts[Constants.GetInt(13)] = Strings.Get(40987);
            parts[Constants.GetInt(14)] = Key.Edition;
            parts[Constants.GetInt(2)] = Strings.Get(40987);
            parts[Constants.GetInt(15)] = Key.EncodedDate;
            parts[Constants.GetInt(16)] = Strings.Get(40987);
            parts[Constants.GetInt(17)] = issueDate.ToString(Strings.Get(41004), (IFormatProvider)CultureInfo.InvariantCulture);
            return string.Concat(parts);
        }
        /// <summary>
        /// Skips Constants.GetInt(0) leading segments, then rejoins the rest with a joiner built
        /// from the separator.
        /// </summary>
        private static string JoinSkippingFirst(string text, char separator)
        {
            string joiner = string.Format(Strings.Get(41011), (object)separator);
            string source = text;
            char[] separators = new char[Constants.GetInt(0)];
            separators[Constants.GetInt(1)] = separator;
            return string.Join(joiner, System.Linq.Enumerable.ToArray<string>(System.Linq.Enumerable.Skip<string>((System.Collections.Generic.IEnumerable<string>)source.Split(separators), Constants.GetInt(0))));
        }
        /// <summary>
        /// Reverses UTF-16 code units, so a surrogate pair ends up with its halves swapped. The
        /// result feeds the signed text in IsKeySigned.
        /// </summary>
        private string GetReversedLicenseText()
        {
            return new string(System.Linq.Enumerable.ToArray<char>(System.Linq.Enumerable.Reverse<char>((System.Collections.Generic.IEnumerable<char>)Key.LicenseText)));
        }
    }
}
