/*
 * Decides whether a license key may be used with a product and remembers a success for the whole
 * process. The key comes from Value if one is set in memory. Otherwise it is looked up in the
 * configuration, first under a product-specific name and then under a global name. The key then
 * runs through an ordered chain of checks, where the first failing check supplies the user-facing
 * message and stops the chain. A passing chain sets one static flag that later calls reuse until
 * Value changes to a different string, while _LicenseKeyUsage models a stored online-validation
 * record whose Checksum is a hash of its own fields and whose freshness depends on when it was
 * validated and what the server answered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using IronSoftware;
using IronSoftware.Exceptions;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// All state is static, so one key, one validated flag and one lookup cache are shared by every
    /// product context in the process.
    /// </summary>
    internal static class _LicenseAccessKey
    {
        #region Private Members
        /// <summary>
        /// Maps a product Key to the configuration lookup result, and an entry is added before the
        /// search starts. A product whose search found nothing therefore gets null on the first
        /// call and the empty string on later calls, without the configuration being read again.
        /// </summary>
        private static readonly Dictionary<string, string> AccessKeysCache = new Dictionary<string, string>();
        /// <summary>
        /// A single process-wide flag, set when the full chain in the three-argument IsValidLicense
        /// passes and cleared when Value changes to a different string.
        /// </summary>
        private static bool _LicenseValidated;
        /// <summary>
        /// Used only around the read of _LicenseValidated in the one-argument IsValidLicense.
        /// </summary>
        private static readonly object Lock = new object();
        private static string _Value;
        /// <summary>
        /// When true, IsValidLicense returns false, VerifyLicense throws and
        /// DevelopmentEnvironmentDetected returns false.
        /// </summary>
        private static bool _LicensingDisabled;
        #endregion

        #region Public Members

        /// <summary>
        /// Hidden from IntelliSense. Setting it affects every validation path immediately, because
        /// each of them checks it first.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool Disabled
        {
            get => _LicensingDisabled;
            set => _LicensingDisabled = value;
        }

        public static string Value
        {
            get => _Value;

            set
            {
                // Assigning the current string again is a no-op and keeps a cached success. Any
                // different value, including null, forces the next one-argument IsValidLicense
                // call to run the full chain.
                if (_Value != value)
                {
                    _LicenseValidated = false;
                    _Value = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Check license with product specific context, using the key found by <see cref="GetKeyForValidation" />.
        /// </summary>
        public static bool IsValidLicense(_LicensingLibraryContext productContext)
        {
            // Disabled is checked before the cached flag, so a license validated earlier stops
            // counting once licensing is disabled.
            if (Disabled)
            {
                return false;
            }

            lock (Lock)
            {
                if (_LicenseValidated)
                {
                    return true;
                }
            }

            // Resolves the key through memory or configuration and runs the full chain, discarding
            // the failure message. A null key fails at IsMissingLicenseKey.
            return IsValidLicense(productContext, GetKeyForValidation(productContext), out _);
        }

        /// <summary>
        /// Check license with product specific context and access key.
        /// </summary>
        /// <param name="productContext">specific product information.</param>
        /// <param name="licenseKey">the key to validate</param>
        /// <param name="message">user friendly error message if license check fails</param>
        public static bool IsValidLicense(_LicensingLibraryContext productContext, string licenseKey, out string message)
        {
            // The checks run in a fixed order and the first failure decides the message. For
            // example, an empty key returns NoLicenseKeyErrorMessage even for a restricted
            // product, and the subscription checks are never reached.
            if (Disabled)
            {
                message = _Format.UserFriendlyLicenseDisabledErrorMessage;
                return false;
            }

            if (IsMissingLicenseKey(licenseKey, out message))
            {
                return false;
            }

            if (IsRestrictedProduct(productContext, out message))
            {
                return false;
            }

            if (IsBlockedLicenseKey(licenseKey, productContext, out message))
            {
                return false;
            }

            if (FailsRestriction(licenseKey, productContext, out message))
            {
                return false;
            }

            if (FailsProductSubscription(licenseKey, productContext, out message))
            {
                return false;
            }

            if (FailsProjectSubscription(licenseKey, productContext, out message))
            {
                return false;
            }

            // Success is recorded once for the process, not per product or per key. After any
            // product passes, the one-argument overload returns true for every context until Value
            // changes.
            _LicenseValidated = true;
            return true;
        }

        /// <summary>
        /// Reads a key from the configuration, trying the name as given, in lower case and with replaced separators.
        /// </summary>
        public static string GetGlobalKeyOrNull(string variableName, Assembly callingAssembly)
        {
            string key = null;
            try
            {
                // Three names are tried in order. The first two are accepted only when the value
                // is non-blank, while the third result is returned as the reader gives it, blank
                // or null included. Any exception is logged and yields null.
                _LicenseConfigurationReader reader = new _LicenseConfigurationReader();
                key = reader.GetValue(variableName, callingAssembly);
                if (!string.IsNullOrWhiteSpace(key))
                {
                    return key;
                }

                key = reader.GetValue(variableName.ToLowerInvariant(), callingAssembly);
                if (!string.IsNullOrWhiteSpace(key))
                {
                    return key;
                }

                // The last attempt replaces every KeySeparator with EnvironmentKeySeparator, so a
                // single configured name can match either spelling.
                key = reader.GetValue(variableName.Replace(_LicenseConstant.KeySeparator, _LicenseConstant.EnvironmentKeySeparator), callingAssembly);
                return key;
            }
            catch (Exception ex)
            {
                Logger.Log(_Format.Error, ex, ConsoleColor.DarkRed);
            }

            return null;
        }

        [Obsolete("The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
        public static bool IsDevelopmentEnvironment()
        {
            // Returns exactly what DevelopmentEnvironmentDetected returns.
            return DevelopmentEnvironmentDetected();
        }

        public static bool DevelopmentEnvironmentDetected()
        {
            // With licensing disabled, detection is skipped and the result is false.
            if (!Disabled)
            {
                return _DevelopmentDetection.DevelopmentEnvironmentDetected();
            }

            return false;
        }

        /// <summary>
        /// Uses the given key, or the key found by <see cref="GetKeyForValidation" /> if none is given.
        /// </summary>
        /// <param name="productInformation">The product for which we are licensing.</param>
        /// <param name="licenseKey">The key to validate.</param>
        public static void VerifyLicense(_LicensingLibraryContext productInformation, string licenseKey = null)
        {
            if (Disabled)
            {
                // This exception carries only the product context and no message.
                throw new LicensingException(productInformation);
            }

            // A blank or whitespace-only argument counts as absent, so the memory or configuration
            // key is used instead. A null from that lookup then fails with
            // NoLicenseKeyErrorMessage.
            string key = string.IsNullOrWhiteSpace(licenseKey) ? GetKeyForValidation(productInformation) : licenseKey;
            if (IsValidLicense(productInformation, key, out string errorMessage) is false)
            {
                // The null coalescing guarantees the exception always receives a non-null message
                // string.
                throw new LicensingException(productInformation, errorMessage ?? "");
            }
        }

        /// <summary>
        /// Convert the Key to a DateTime in UTC format.
        /// </summary>
        /// <param name="key">The license key</param>
        /// <returns>The deployment expiry date or null if the key cannot be converted.</returns>
        public static DateTime? GetExpiryDate(string key)
        {
            // A blank key, or any exception from the engine, yields null instead of throwing.
            if (string.IsNullOrWhiteSpace(key))
            {
                return default;
            }

            try
            {
                return _LicenseVerifyEngine.GetExpiryDate(key);
            }
            catch
            {
                return default;
            }
        }

        /// <summary>
        /// Uses the key held in memory, otherwise searches the configuration.
        /// </summary>
        public static string GetKeyForValidation(_LicensingLibraryContext productInformation)
        {
            // A null Value becomes the empty string. A non-blank in-memory key wins over
            // configuration and is returned without touching AccessKeysCache.
            string key = (Value ?? "").Trim();
            if (key != null)
            {
                if (key != "")
                {
                    Logger.Log(_Format.LicenseKeyFoundInMemory, ConsoleColor.DarkYellow);
                    return key;
                }
            }

            // The cached entry is returned even when it is the empty placeholder.
            if (AccessKeysCache.ContainsKey(productInformation.Key))
            {
                return AccessKeysCache[productInformation.Key];
            }
            // The placeholder is inserted before searching, so repeated calls for the same product
            // skip the configuration reads.
            AccessKeysCache.Add(productInformation.Key, "");

            // 1. product specific key name
            string envKeyToTry = productInformation.Key + _Format.LicenseKeyNameSuffix;
            // The product-specific name is the product Key followed by LicenseKeyNameSuffix.
            key = GetGlobalKeyOrNull(envKeyToTry, productInformation.CallingAssembly);
            if (key != null)
            {
                if (key != "")
                {
                    AccessKeysCache[productInformation.Key] = key;
                    // Storing the key in Value sends later calls for every product down the
                    // in-memory path at the top of this method. If the key differs from the old
                    // Value, this also clears the validated flag.
                    Value = key; // Store the key in memory
                    Logger.Log(_Format.LicenseKeyFoundInConfiguration, ConsoleColor.DarkYellow);
                    return key;
                }
            }

            // 2. global key name
            envKeyToTry = _LicenseConstant.EnvironmentVariableNameForLicenseKeyRtm;
            // Falls back to one global name shared by all products.
            key = GetGlobalKeyOrNull(envKeyToTry, productInformation.CallingAssembly);
            if (key != null)
            {
                if (key != "")
                {
                    AccessKeysCache[productInformation.Key] = key;
                    Value = key; // Store the key in memory
                    Logger.Log(_Format.LicenseKeyFoundWithGlobalKey, ConsoleColor.DarkYellow);
                    return key;
                }
            }
            // Neither name produced a non-empty key. The placeholder stays cached, so later calls
            // for this product return the empty string.
            return null;
        }

        /// <summary>
        /// Validates the deployment license
        /// </summary>
        /// <param name="licenseKey">License key to validate.</param>
        /// <param name="productInformation">Product information</param>
        /// <param name="messageIfInvalid">Error message if the license is invalid</param>
        /// <returns>True if the license key is valid in this environment</returns>
        internal static bool ValidateLicenseAgainstDeveloper(string licenseKey, _LicensingLibraryContext productInformation, out string messageIfInvalid)
        {
            // The checks run in order: test license, development license in production, deployment
            // email, then customer email. The two email checks use fixed messages, and each helper
            // builds its own engine and verifier from the same key.
            if (HasIncorrectTestLicense(licenseKey, productInformation, out messageIfInvalid))
            {
                return false;
            }

            if (HasDevelopmentLicenseInProductionMode(licenseKey, productInformation, out messageIfInvalid))
            {
                return false;
            }

            if (HasInvalidDeploymentEmail(licenseKey, productInformation))
            {
                messageIfInvalid = _Format.UserFriendlyDeploymentEmailErrorMessage;
                return false;
            }

            if (IsIssuedToOtherCustomer(licenseKey, productInformation))
            {
                messageIfInvalid = _Format.UserFriendlyInvalidEmailErrorMessage;
                return false;
            }

            messageIfInvalid = null;
            return true;
        }

        /// <summary>
        /// Validates the license key itself for the given product.
        /// </summary>
        /// <returns>True if the license key is valid</returns>
        internal static bool ValidateLicenseKey(string licenseKey, _LicensingLibraryContext productInformation, out string messageIfInvalid)
        {
            // One engine and verifier are shared by four checks, run in order: expiry, signature,
            // revocation, then product suite. The first failure supplies the message and the later
            // checks are skipped.
            _LicenseVerifyEngine licenseVerifyEngine = new _LicenseVerifyEngine(licenseKey, productInformation);
            _LicenseProductVerifier verifier = new _LicenseProductVerifier(licenseVerifyEngine);

            if (verifier.IsExpiredLicense(out messageIfInvalid))
            {
                return false;
            }

            if (verifier.HasInvalidSignature(out messageIfInvalid))
            {
                return false;
            }

            if (verifier.IsRevokedLicense())
            {
                messageIfInvalid = _Format.UserFriendlyRevokedLicenseErrorMessage;
                return false;
            }

            if (verifier.IsNotValidForThisProductSuite())
            {
                messageIfInvalid = _Format.UserFriendlyNotValidForThisProductMessage;
                return false;
            }

            messageIfInvalid = null;
            return true;
        }

        internal static bool IsValidLicenseKey(string licenseKey)
        {
            // A null or empty key returns false before any engine is built.
            if (string.IsNullOrEmpty(licenseKey))
            {
                return false;
            }

            // The product context comes from the key itself, namely the text before the first
            // KeySeparator. A key without a separator uses the whole key as the product key.
            string productKey = licenseKey.Split(new[] { _LicenseConstant.KeySeparator })[0];
            _LicensingLibraryContext productContext = new _LicensingKeyContext(productKey);
            return ValidateLicenseKey(licenseKey, productContext, out _);
        }

        /// <summary>
        /// Check for valid license key and extract additional information from it.
        /// </summary>
        internal static LicenseKeyAdditionalInformation GetLicenseInformation(string licenseKey, _LicensingLibraryContext productContext, out string message)
        {
            // An invalid key returns Valid false with the message and leaves ExpiryDate at its
            // default.
            if (!ValidateLicenseKey(licenseKey, productContext, out message))
            {
                return new LicenseKeyAdditionalInformation() { Valid = false, Message = message };
            }

            // A second engine is built only to read the UTC expiry date once the key has passed
            // ValidateLicenseKey.
            _LicenseVerifyEngine licenseVerifyEngine = new _LicenseVerifyEngine(licenseKey, productContext);
            return new LicenseKeyAdditionalInformation() { Valid = true, ExpiryDate = licenseVerifyEngine.GetExpiresDateUtc() };
        }

        internal static bool HasIncorrectTestLicense(string licenseKey, _LicensingLibraryContext productInformation, out string messageIfInvalid)
        {
            _LicenseVerifyEngine licenseVerifyEngine = new _LicenseVerifyEngine(licenseKey, productInformation);
            _LicenseProductVerifier verifier = new _LicenseProductVerifier(licenseVerifyEngine);

            // When the check passes, the message is reset to null, so callers only see text on
            // failure. HasDevelopmentLicenseInProductionMode below follows the same pattern.
            if (verifier.HasIncorrectTestLicense(out messageIfInvalid))
            {
                return true;
            }

            messageIfInvalid = null;
            return false;
        }

        internal static bool HasDevelopmentLicenseInProductionMode(string licenseKey, _LicensingLibraryContext productInformation, out string messageIfInvalid)
        {
            _LicenseVerifyEngine licenseVerifyEngine = new _LicenseVerifyEngine(licenseKey, productInformation);
            _LicenseProductVerifier verifier = new _LicenseProductVerifier(licenseVerifyEngine);

            if (verifier.HasDevelopmentLicenseInProductionMode(out messageIfInvalid))
            {
                return true;
            }

            messageIfInvalid = null;
            return false;
        }

        internal static bool HasInvalidDeploymentEmail(string licenseKey, _LicensingLibraryContext productInformation)
        {
            _LicenseVerifyEngine licenseVerifyEngine = new _LicenseVerifyEngine(licenseKey, productInformation);
            _LicenseProductVerifier verifier = new _LicenseProductVerifier(licenseVerifyEngine);
            // Compares the key against the CustomerEmail of the context, and
            // IsIssuedToOtherCustomer does the same. The caller supplies the message on failure.
            return verifier.HasInvalidDeploymentEmail(productInformation.CustomerEmail);
        }

        internal static bool IsIssuedToOtherCustomer(string licenseKey, _LicensingLibraryContext productInformation)
        {
            _LicenseVerifyEngine licenseVerifyEngine = new _LicenseVerifyEngine(licenseKey, productInformation);
            _LicenseProductVerifier verifier = new _LicenseProductVerifier(licenseVerifyEngine);
            return verifier.IsIssuedToOtherCustomer(productInformation.CustomerEmail);
        }

        internal static void RecordExecution(string licenseKey, _LicensingLibraryContext productInformation)
        {
            // Forwards directly to _LicenseSdk.RecordExecution with the same arguments.
            _LicenseSdk.RecordExecution(licenseKey, productInformation);
        }

        internal static void RecordDeployment(string licenseKey, _LicensingLibraryContext productInformation)
        {
            _LicenseSdk.RecordExecution(licenseKey, productInformation);
        }

        private static bool IsMissingLicenseKey(string licenseKey, out string messageIfInvalid)
        {
            // Only null or empty counts as missing, so a whitespace-only key passed straight to
            // IsValidLicense continues to the next checks.
            if (string.IsNullOrEmpty(licenseKey))
            {
                messageIfInvalid = _Format.NoLicenseKeyErrorMessage;
                return true;
            }

            messageIfInvalid = null;
            return false;
        }

        private static bool IsRestrictedProduct(_LicensingLibraryContext productInformation, out string messageIfInvalid)
        {
            // Inverts IsAllowed and passes its message through unchanged.
            return _LicenseProductRestriction.IsAllowed(productInformation.Key, out messageIfInvalid) == false;
        }

        private static bool IsBlockedLicenseKey(string licenseKey, _LicensingLibraryContext productInformation, out string messageIfInvalid)
        {
            if (_LicenseBlocklist.IsBlocked(licenseKey, out messageIfInvalid))
            {
                // The blocklist message is used as a format template, with the product Key as
                // argument 0 and ProductName as argument 1.
                messageIfInvalid = string.Format(messageIfInvalid, productInformation.Key, productInformation.ProductName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the product level subscription license
        /// </summary>
        /// <returns>True if the license key is not valid for the product</returns>
        private static bool FailsProductSubscription(string licenseKey, _LicensingLibraryContext productInformation, out string messageIfInvalid)
        {
            // Presetting null lets the catch tell whether ValidForProductSubscription wrote a
            // message before throwing. Because out parameters are passed by reference, such a
            // message is kept. Otherwise one is built from the exception text.
            messageIfInvalid = null;
            try
            {
                if (!_LicenseProductRestriction.ValidForProductSubscription(licenseKey, productInformation, out messageIfInvalid))
                {
                    if (messageIfInvalid == null)
                    {
                        // A rejection without a message gets the generic HTML message, which has
                        // no detail block.
                        messageIfInvalid = FormatInvalidMessageHelper(productInformation, licenseKey, "");
                    }
                    return true;
                }
            }
            catch (LicensingException ex)
            {
                // Only LicensingException is caught, so any other exception propagates out of
                // IsValidLicense to its caller.
                if (messageIfInvalid == null)
                {
                    messageIfInvalid = FormatInvalidMessageHelper(productInformation, licenseKey, ex.Message);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the project level subscription license
        /// </summary>
        /// <returns>True if the license key is not valid for the project</returns>
        private static bool FailsProjectSubscription(string licenseKey, _LicensingLibraryContext productInformation, out string messageIfInvalid)
        {
            messageIfInvalid = null;
            try
            {
                // Short-circuit evaluation means IsActive is consulted only when ValidForProject
                // passes. If IsActive alone fails, the message is whatever ValidForProject left,
                // and the generic one is used when that is null.
                if (!_LicenseProjectVerifier.ValidForProject(licenseKey, productInformation, out messageIfInvalid) || !_LicenseSubscription.IsActive(licenseKey, productInformation))
                {
                    if (messageIfInvalid == null)
                    {
                        messageIfInvalid = FormatInvalidMessageHelper(productInformation, licenseKey, "");
                    }
                    return true;
                }
            }
            catch (LicensingException ex)
            {
                if (messageIfInvalid == null)
                {
                    messageIfInvalid = FormatInvalidMessageHelper(productInformation, licenseKey, ex.Message);
                }
                return true;
            }

            return false;
        }

        private static bool FailsRestriction(string licenseKey, _LicensingLibraryContext productInformation, out string messageIfInvalid)
        {
            try
            {
                // Verify reports failure only by throwing LicensingException, whose Message
                // becomes the user-facing text. Other exceptions propagate.
                _LicenseRestriction.Verify(licenseKey, productInformation);
            }
            catch (LicensingException ex)
            {
                messageIfInvalid = ex.Message;
                return true;
            }

            messageIfInvalid = null;
            return false;
        }

        private static string FormatInvalidMessageHelper(_LicensingLibraryContext productInformation, string licenseKey, string errorMessage = "")
        {
            // The "Finer detail" block is included only for a non-blank errorMessage, so an empty
            // string gives a message with just the key, product, suffix and pricing link.
            string finerDetail = string.IsNullOrWhiteSpace(errorMessage) ? "" : "<br /><br />Finer detail: <b>" + errorMessage + "</b>";
            string[] messageIfInvalid = { "<b>No valid license ", licenseKey, "</b> found for ", productInformation.Key, _Format.InvalidLicenseProductSuffix,
                finerDetail, _Format.InvalidLicensePricingPrefix, productInformation.PricingUrl, _Format.InvalidLicensePricingSuffix };
            return string.Concat(messageIfInvalid);
        }
    }

    /// <summary>
    /// Holds one online-validation result. It is valid only when its Checksum matches a fresh hash
    /// of its fields, and Response equals one of the two static access keys.
    /// </summary>
    [_LicenseStorageName("OnlineValidation")]
    [_LicenseEncrypted(true)]
    internal class _LicenseKeyUsage : _LicenseServerKeyBase<_LicenseKeyUsage>
    {
        /// <summary>
        /// An accepted Response is trusted for KeyRequestIntervalSeconds after ValidatedUtc, and an
        /// unknown or null Response for KeyRequestFailedIntervalSeconds.
        /// </summary>
        private static readonly int KeyRequestFailedIntervalSeconds = _LicenseConstant.KeyRequestFailedIntervalSeconds;
        private static readonly int KeyRequestIntervalSeconds = _LicenseConstant.KeyRequestIntervalSeconds;

        /// <summary>
        /// Computed once when the type is initialized. A Response equal to neither value makes
        /// IsValid false and IsExpired true once ValidatedUtc is set.
        /// </summary>
        public static readonly string ServerAccessKey = CreateServerAccessKey();
        public static readonly string ServerAccessKeyUnknown = CreateServerAccessKeyUnknown();

        /// <summary>
        /// A record built this way reports IsValid false until Key, Response, MachineKey,
        /// CreatedUtc and a matching Checksum are all set.
        /// </summary>
        public _LicenseKeyUsage()
        {
        }

        public _LicenseKeyUsage(string licenseKey, bool valid, string machineKey, DateTime createdUtc)
        {
            Key = licenseKey;
            Response = valid ? ServerAccessKey : ServerAccessKeyUnknown;
            MachineKey = machineKey;
            CreatedUtc = createdUtc;
            // Checksum is set last because GetUniqueKey hashes the fields assigned above.
            // MachineId, ProjectId and ValidatedUtc enter the hash as they stand now, so changing
            // any hashed field later makes IsValid false until Checksum is recomputed.
            Checksum = GetUniqueKey();
        }

        [JsonProperty("Response")]
        public string Response { get; set; }

        [JsonProperty("MachineId")]
        public string MachineId { get; set; }

        [JsonProperty("ProjectId")]
        public string ProjectId { get; set; }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                // Every required field must be present, and the checksum is recomputed on each
                // read rather than trusted from storage.
                if (!string.IsNullOrEmpty(Key))
                {
                    if (!string.IsNullOrEmpty(Response))
                    {
                        if (!string.IsNullOrEmpty(MachineKey))
                        {
                            if (CreatedUtc.HasValue)
                            {
                                if (!string.IsNullOrEmpty(Checksum))
                                {
                                    if (Checksum == GetUniqueKey())
                                    {
                                        return Response == ServerAccessKey || Response == ServerAccessKeyUnknown;
                                    }
                                }
                            }
                        }
                    }
                }

                return false;
            }
        }

        [JsonIgnore]
        public override bool IsExpired
        {
            get
            {
                // A record that has never been validated is never reported as expired.
                if (ValidatedUtc.HasValue)
                {
                    DateTime? _expiry;
                    if (Response != null && Response != ServerAccessKeyUnknown)
                    {
                        // Any Response other than the two known keys counts as expired
                        // immediately.
                        if (Response != ServerAccessKey)
                        {
                            return true;
                        }

                        _expiry = ValidatedUtc?.AddSeconds(KeyRequestIntervalSeconds);
                    }
                    else
                    {
                        // A null Response takes the shorter failed-request interval, just as an
                        // unknown response does.
                        _expiry = ValidatedUtc?.AddSeconds(KeyRequestFailedIntervalSeconds);
                    }

                    DateTime _timeNow = DateTime.UtcNow;
                    // Strict less-than, so a record is still fresh at the exact expiry instant.
                    // For example, with a 3600-second interval and ValidatedUtc at 10:00 UTC, it
                    // expires just after 11:00 UTC.
                    return _expiry != null && _expiry.GetValueOrDefault() < _timeNow;
                }

                return false;
            }
        }

        public override string GetUniqueKey()
        {
            // Formats seven fields, including both timestamps, with
            // OnlineValidationUniqueKeyFormat, then hashes the text. A change to any of these
            // fields changes the result.
            string format = _Format.OnlineValidationUniqueKeyFormat;
            object[] values = { Key, MachineId, ProjectId, Response, MachineKey, CreatedUtc, ValidatedUtc };
            string text = string.Format(format, values);
            return _LicenseHash.Compute(text);
        }
    }
}
