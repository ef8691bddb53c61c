/*
 * Checks the license data held in a Context. The constructor verifies the product name, turns the
 * license key into a LicenseContext through a Babel.Licensing IssuerInfo, decodes a deploy date
 * from the build timestamp and reads a two-digit number from the product key. Validate and
 * ValidateWithType run an optional date check and then a chain of term checks, each stopping with
 * false and a message at the first failure. The IsValid and IsValidRelease methods compare
 * signatures and hashes built from the same Context fields. Most checks rely on the three readonly
 * fields that the constructor sets once.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;

using IronSoftware.Exceptions;
using Babel.Licensing;

namespace Iron.WebScraper.Extensions {
    /// <summary>
    /// Wraps one Context and answers whether its license passes. The constructor throws
    /// LicensingException when product verification, license key validation or timestamp decoding
    /// fails, so an instance only exists once those have succeeded.
    /// </summary>
    class ContextHelper
    {
        #region Private Members

        /// <summary>
        /// Public and writable, unlike the fields below, so code outside the class can swap the
        /// Context after the derived fields were computed from the old one.
        /// </summary>
        public Context productEdition;
        /// <summary>
        /// Decoded from BuildTimestamp by GetTimestamp. It is the reference point for the date,
        /// release date and expiry checks and for the fingerprint.
        /// </summary>
        private readonly DateTime deployDate;
        private readonly LicenseContext licenseContext;
        /// <summary>
        /// Two digits taken from the last '@' segment of ProductKey. It is checked against the
        /// license Id, chooses a key entry in BuildFingerprint and is encrypted in
        /// VerifyChecksumSignature.
        /// </summary>
        private readonly int _expireDays;

        #endregion


        /// <summary>
        /// The order matters: the product name is verified before any key work, and deployDate and
        /// _expireDays must both be set before any method that builds a fingerprint.
        /// </summary>
        public ContextHelper(Context context)
        {
            this.productEdition = context;
            // When Verify gives no message, a fixed table message is used instead, so the
            // exception always carries some text.
            if (!Security.Verify(productEdition.Product.Name, out string? message)) throw new LicensingException(message ?? StringTable.Get(34895));
            licenseContext = CreateLicenseContext();
            // Only the text after the last '@' counts. A key with no '@' is used whole, because
            // Split then returns the whole string.
            var segment = productEdition.ProductKey.Split('@').Last();
            deployDate = GetTimestamp(productEdition.BuildTimestamp);
            // The regex takes the first two digits that are directly followed by a letter or
            // whitespace. For segment "AB12C" it matches "12", giving 12. If nothing matches,
            // int.Parse throws and construction fails.
            _expireDays = int.Parse(Regex.Match(segment, "\\d\\d(?=[a-zA-Z\\s])").Value);
        }

        #region Public Methods

        /// <summary>
        /// Validate the license, including the date check unless it is skipped
        /// </summary>
        /// <param name="message"> returned message information </param>
        /// <returns> validated or not </returns>
        public bool Validate(out string? message)
        {
            // Every exception from the checks is caught here and turned into false plus a message,
            // so callers of Validate see no exceptions from the checks.
            try
            {
                // The current date is checked only when the Context does not ask to skip it. The
                // term checks run either way.
                if (!productEdition.SkipDateCheck)
                {
                    if (!ValidateDate(productEdition.Product.CurrentDate.Date, out message))
                        return false;
                }

                if (!ValidateTerms(out message))
                    return false;
            }
            catch (Exception ex)
            {
                // Messages that contain "Invalid" get a message for the user that quotes the last
                // three activation code segments. The raw exception text goes only to the log.
                if (ex.Message.Contains("Invalid"))
                {
                    var details = FormatActivationCode(productEdition.ActivationCode);
                    message = string.Concat(new[]
                    {
                        productEdition.Product.Name,
                        StringTable.Get(35816),
                        productEdition.Product.Name,
                        StringTable.Get(35785),
                        details,
                        StringTable.Get(35759),
                        productEdition.Product.LicensingUrl,
                        StringTable.Get(35743)
                    });
                    IronSoftware.Logger.Log(string.Concat(StringTable.Get(34843), ex.Message, StringTable.Get(35822)), ConsoleColor.DarkYellow);
                    return false;
                }

                message = string.Concat(StringTable.Get(35659), ex.Message, StringTable.Get(35822));
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            message = null;
            return true;
        }

        /// <summary>
        /// Validate product code, release date and, if required, expiry
        /// </summary>
        /// <param name="message"> returned message information </param>
        /// <returns> validated or not </returns>
        public bool ValidateTerms(out string? message)
        {
            if (!ValidateProductCode(out message))
                return false;

            if (!ValidateReleaseDate(out message))
                return false;

            if (productEdition.CheckExpiry)
            {
                if (!ValidateExpiry(out message))
                    return false;
            }

            message = null;
            return true;
        }

        /// <summary>
        /// Validate the license, including the license type check
        /// </summary>
        /// <param name="message"> returned message information </param>
        /// <returns> validated or not </returns>
        public bool ValidateWithType(out string? message)
        {
            // Unlike Validate, only LicenseValidationException is caught. Any other exception from
            // the checks reaches the caller.
            try
            {
                if (!productEdition.SkipDateCheck)
                {
                    if (!ValidateDate(productEdition.Product.CurrentDate.Date, out message))
                        return false;
                }

                if (!ValidateTypeTerms(out message))
                    return false;
            }
            catch (LicenseValidationException ex)
            {
                // One kind of validation failure gets a message that names the product and its
                // ReleaseDate. Every other kind gets one fixed table message.
                if (ex.Message.Contains(StringTable.Get(35614)))
                {
                    message = string.Concat(new[]
                    {
                        StringTable.Get(35606),
                        productEdition.Product.Name,
                        StringTable.Get(35596),
                        string.Format(StringTable.Get(35575), productEdition.ReleaseDate),
                        StringTable.Get(35560),
                        productEdition.Product.LicensingUrl,
                        StringTable.Get(35559)
                    });
                    return false;
                }

                message = StringTable.Get(35493);
                return false;
            }

            message = null;
            return true;
        }

        /// <summary>
        /// Validate product code, license type, release date and, if required, expiry
        /// </summary>
        /// <param name="message"> returned message information </param>
        /// <returns> validated or not </returns>
        public bool ValidateTypeTerms(out string? message)
        {
            // Same chain as ValidateTerms, with the license type check between the product code
            // and the release date. The first failure ends the chain and its message is the one
            // returned.
            if (!ValidateProductCode(out message))
                return false;

            if (!ValidateLicenseType(out message))
                return false;

            if (!ValidateReleaseDate(out message))
                return false;

            if (productEdition.CheckExpiry)
            {
                if (!ValidateExpiry(out message))
                    return false;
            }

            message = null;
            return true;
        }

        /// <summary>
        /// Is License valid?
        /// </summary>
        /// <param name="date"> Date to start validation </param>
        /// <returns> true: Validated / false: Validation failed </returns>
        public bool IsValid(DateTime date)
        {
            // A failed date check returns false before any signature work is done. The message
            // from the date check is thrown away.
            if (!productEdition.SkipDateCheck)
            {
                if (ValidateDate(date, out _))
                    return IsValid();

                return false;
            }

            return IsValid();
        }

        /// <summary>
        /// Validate the license is valid
        /// </summary>
        /// <returns> true (valid) / false (invalid)</returns>
        public bool IsValid()
        {
            // Both the activation signature and the checksum signature must match. The second is
            // computed only if the first passes.
            if (VerifySignature())
                return VerifyChecksumSignature();

            return false;
        }

        public bool IsValidRelease(DateTime date)
        {
            if (!productEdition.SkipDateCheck)
            {
                if (ValidateDate(date, out _))
                    return IsValidRelease();

                return false;
            }

            return IsValidRelease();
        }

        /// <summary>
        /// Passes when the signature matches and the stored Checksum does not equal the fingerprint
        /// hash, which is the reverse of the checksum condition used in IsValid.
        /// </summary>
        public bool IsValidRelease()
        {
            if (VerifySignature())
                return ChecksumDiffers();

            return false;
        }

        #endregion

        #region Private Methods

        private bool ChecksumDiffers()
        {
            var fingerprint = BuildFingerprint();
            var hash = Crypto.Hash(fingerprint);
            return productEdition.Checksum != hash;
        }

        private bool VerifyChecksumSignature()
        {
            // Every segment of ActivationCode after the first becomes part of the hashed data. The
            // first segment is compared on its own in VerifySignature.
            var initialData = string.Concat(new[]
            {
                productEdition.Edition,
                "@",
                productEdition.ProductKey,
                "@",
                productEdition.Checksum,
                "@",
                ReverseLicenseKey(),
                StringTable.Get(35455),
                productEdition.BuildTimestamp,
                "@",
                productEdition.Token,
                "@",
                JoinTail(productEdition.ActivationCode, '@')
            });

            int code = _expireDays;
            // The two-digit number is formatted, encrypted with the edition's key and appended
            // before hashing, so the signature depends on the product key digits.
            var encrypted = Crypto.Encrypt(code.ToString(StringTable.Get(35451)), Security.Keys[productEdition.Edition]);
            var hash = Crypto.Hash(initialData + encrypted);
            return productEdition.Signature == hash;
        }

        private bool ValidateLicenseType(out string? message)
        {
            var fingerprint = BuildFingerprint();
            var hash = Crypto.Hash(fingerprint);
            // The hash of the fingerprint is decrypted with the edition's key, and the result must
            // equal the Type that the license key carries.
            var type = Crypto.Decrypt(hash, Security.Keys[productEdition.Edition]);

            if (type != licenseContext.Type)
            {
                message = StringTable.Get(35445);
                return false;
            }

            message = null;
            return true;
        }

        private bool VerifySignature()
        {
            var initialData = string.Concat(new[]
            {
                productEdition.Edition,
                "@",
                productEdition.ProductKey,
                "@",
                productEdition.Checksum,
                "@",
                ReverseLicenseKey(),
                "@",
                productEdition.Signature,
                "@",
                productEdition.BuildTimestamp,
                "@",
                productEdition.Token
            });
            var signature = Crypto.Sign(initialData, Security.Keys[productEdition.Edition]);

            // The signature is compared with the first '@' segment of ActivationCode. With "s@a@b"
            // that is "s".
            return signature == productEdition.ActivationCode.Split('@')[0];
        }

        /// <summary>
        /// Validate the license is expired
        /// </summary>
        /// <param name="message"> returned message information </param>
        /// <returns> validated or not </returns>
        private bool ValidateExpiry(out string? message)
        {
            // A license with no expiry date fails whenever CheckExpiry is set.
            if (!licenseContext.ExpireDate.HasValue)
            {
                message = StringTable.Get(35407);
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            var timeSpan = licenseContext.ExpireDate - deployDate;

            // The gap between ExpireDate and the deploy date is measured in either direction, so
            // an expiry before or after the build fails once it exceeds the configured number of
            // days.
            if (Math.Abs(timeSpan.Value.TotalDays) > Constants.GetDouble(0))
            {
                message = StringTable.Get(35367);
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            // Even with acceptable dates, ActivationCode must contain a fixed table string,
            // compared with InvariantCulture.
            if (!StringHelper.Contains(productEdition.ActivationCode, StringTable.Get(46591), StringComparison.InvariantCulture))
            {
                message = StringTable.Get(46581);
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            message = null;
            return true;
        }

        private bool ValidateReleaseDate(out string? message)
        {
            // Same day-gap rule as the expiry check, applied between ReleaseDate and deployDate.
            var timeSpan = productEdition.ReleaseDate - deployDate;

            if (Math.Abs(timeSpan.TotalDays) > Constants.GetDouble(0))
            {
                message = StringTable.Get(46541);
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            message = null;
            return true;
        }

        private bool ValidateProductCode(out string? message)
        {
            // The license Id must parse as an integer, or int.Parse throws. Validate turns that
            // into false, while ValidateWithType lets it escape.
            var id = int.Parse(licenseContext.Id);

            // For key digits "12", the check passes only when the license Id is 12.
            if (id != _expireDays)
            {
                message = StringTable.Get(46501);
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            message = null;
            return true;
        }

        /// <summary>
        /// Validate the given date against the build date
        /// </summary>
        /// <param name="validateDate">Date to start validation</param>
        /// <param name="message">returned message information</param>
        /// <returns> validated or not </returns>
        private bool ValidateDate(DateTime validateDate, out string? message)
        {
            // Only calendar dates are compared. With a deploy date of 10 March, a date of 9 March
            // passes and 10 March or later fails.
            if (validateDate.Date >= deployDate.Date)
            {
                message = string.Concat(new[]
                {
                    productEdition.Product.Name,
                    StringTable.Get(46461),
                    string.Format(StringTable.Get(46433), productEdition.ProductVersion, deployDate),
                    StringTable.Get(46390),
                    productEdition.Product.Name,
                    StringTable.Get(46320),
                    productEdition.Product.SupportUrl,
                    StringTable.Get(46304)
                });
                // The log gets a fixed table line, not the detailed message built above.
                IronSoftware.Logger.Log(StringTable.Get(46225), ConsoleColor.DarkYellow);
                return false;
            }

            message = null;
            return true;
        }

        private LicenseContext CreateLicenseContext()
        {
            try
            {
                var issuerInfo = CreateIssuerInfo();

                // The license key is checked against the edition's public key. Any failure is
                // logged and rethrown as LicensingException carrying the product version.
                return issuerInfo.Validate(productEdition.LicenseKey, null, null);
            }
            catch (Exception ex)
            {
                var message = string.Concat(StringTable.Get(46185), ex.Message, StringTable.Get(46175), productEdition.ProductVersion, StringTable.Get(46128));

                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);

                throw new LicensingException(message);
            }
        }

        private IssuerInfo CreateIssuerInfo()
        {
            return new IssuerInfo
            {
                PublicKey = Security.PublicKeys[productEdition.Edition]
            };
        }

        private static string FormatActivationCode(string data)
        {
            // Keeps the last three '@' segments in their original order. "a@b@c@d" gives b, c and
            // d, joined by a table separator. With fewer than three segments, all of them are
            // kept.
            return string.Join(StringTable.Get(46131), data.Split('@').Reverse().Take(3).Reverse().ToArray());
        }

        #region Date Utils

        private static DateTime GetTimestamp(string input)
        {
            try
            {
                // Drops two leading characters when the prefix is present and one otherwise, then
                // reads the remaining bytes as a double day count added to a fixed base date.
                var input2 = input.StartsWith(Context.TimestampPrefix, StringComparison.InvariantCulture) ? input.Substring(2) : input.Substring(1);
                // BitConverter needs at least eight bytes. Shorter input throws, and the catch
                // below turns that into LicensingException.
                var days = BitConverter.ToDouble(Strings.ToBytes(input2), 0);
                var date = DateTime.ParseExact(StringTable.Get(46125), StringTable.Get(46112), CultureInfo.InvariantCulture);
                return date.AddDays(days);
            }
            catch (Exception ex)
            {
                var message = string.Concat(StringTable.Get(46107), ex.Message, StringTable.Get(46089), input, StringTable.Get(47074));
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);

                throw new LicensingException(message);
            }
        }

        #endregion

        #region Pattern Utils

        private string BuildFingerprint()
        {
            return string.Concat(new[]
            {
                string.Format(StringTable.Get(47069), Security.Keys[productEdition.Edition][_expireDays % 4]),
                string.Format(StringTable.Get(47065), _expireDays),
                StringTable.Get(47062),
                productEdition.ProductKey,
                StringTable.Get(47062),
                productEdition.Token,
                StringTable.Get(47062),
                productEdition.BuildTimestamp,
                StringTable.Get(47062),
                deployDate.ToString(StringTable.Get(47056), CultureInfo.InvariantCulture)
            });
        }

        private static string JoinTail(string data, char splitChar)
        {
            var str = string.Format(StringTable.Get(47044), splitChar);
            // Drops the first split segment and joins the rest with the formatted separator.
            // "s@a@b" gives a and b.
            return string.Join(str, data.Split(new char[1]
            {
                splitChar
            }).Skip(1).ToArray());
        }

        private string ReverseLicenseKey()
        {
            // Reverses the license key character by character. "abc" becomes "cba".
            return new string(productEdition.LicenseKey.Reverse().ToArray());
        }

        #endregion

        #endregion
    }

}
