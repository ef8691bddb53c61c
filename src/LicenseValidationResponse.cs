/*
 * Holds a license validation result parsed from JSON and turns it into a readable message.
 * ErrorMessageString reports key validity first. For a valid key it adds key details and license
 * suggestions, then a subscription line, with instructions when the subscription is inactive. When
 * neither validity flag is present, it falls back to the whole object as indented JSON.
 */
using Iron.WebScraper.Extensions;
using IronSoftware;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;

namespace Iron.WebScraper.Extensions
{
    internal partial class LicenseValidationResponse
    {
        #region Properties
        /// <summary>
        /// A getter-only mirror of SubscriptionIsActive: Newtonsoft writes it on serialization but
        /// cannot set it when reading.
        /// </summary>
        [JsonProperty("SubStatus")]
        public bool? SubStatus => SubscriptionIsActive;

        [JsonProperty("SubscriptionIsActive")]
        public bool? SubscriptionIsActive { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("KeyIsValid")]
        public bool? KeyIsValid { get; set; }

        [JsonProperty("KeyData")]
        public LicenseKeyInfo KeyData { get; set; }

        /// <summary>
        /// Plain bools, so a missing JSON field reads as false.
        /// </summary>
        [JsonProperty("KeyIsBlocked")]
        public bool KeyIsBlocked { get; set; }

        [JsonProperty("KeyIsOverused")]
        public bool KeyIsOverused { get; set; }
        #endregion
        #region fromString
        /// <summary>
        /// You can deserialize JSON string into a LicenseValidationResponse object. Please make sure your input is valid JSON in LicenseValidationResponse syntax
        /// </summary>
        public static LicenseValidationResponse FromJson(string jsonResult)
        {
            // Only JsonException is caught; a null input throws, and the JSON literal null returns
            // null without an exception.
            try
            {
                return JsonConvert.DeserializeObject<LicenseValidationResponse>(jsonResult);
            }
            catch (JsonException ex)
            {
                Logger.Log(kfbadp + ex.Message + kfbacr, ConsoleColor.DarkYellow);
                return null;
            }
        }

        /// <summary>
        /// Returns the object as a string.
        /// </summary>
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns the object as a user friendly error message.
        /// This uses <see cref="Message"/> and appends useful details.
        /// </summary>
        public string ErrorMessageString()
        {
            StringBuilder sb = new StringBuilder();
            if (KeyIsValid.HasValue)
            {
                // Do not show license information if key check fails
                sb.Append(KeyIsValid.Value ? kfbadd : kfbadk);
                if (KeyIsValid.Value)
                {
                    AppendKeyData(sb);
                    AppendLicenseErrorMessage(sb);
                }
            }

            if (SubscriptionIsActive.HasValue)
            {
                // HasValue was checked above, so the null-forgiving operator cannot fail here; an
                // active subscription adds nothing between the two texts.
                sb.AppendLine(kfbadw + (SubscriptionIsActive!.Value ? "" : kfbadh) + kfbade);
                // Give instructions for the default error messages
                if (SubscriptionIsActive!.Value is false)
                {
                    AppendSubscriptionErrorMessage(sb);
                }
            }

            // The builder is empty only when both KeyIsValid and SubscriptionIsActive are null.
            return sb.Length > 0 ?
                sb.ToString()
                : ToString();
        }
        #endregion
        #region private
        private void AppendKeyData(StringBuilder stringBuilder)
        {
            if (KeyData is not null)
            {
                // A trial license picks kfbaep and kfbaef; for other licenses the last part
                // depends on KeyIsBlocked.
                stringBuilder.Append(kfbade + (KeyData.IsTrialLicense ? kfbaep : kfbafe) + kfbafe + (KeyData.IsTrialLicense ? kfbaef : (KeyIsBlocked ? kfbafb : kfbaef)));
                stringBuilder.Append(KeyIsBlocked ? kfbaff : kfbafg);
            }
            else
            {
                // Without KeyData only the blocked or unblocked text is written.
                stringBuilder.Append((KeyIsBlocked ? kfbafa : kfbafc) ?? "");
            }
            if (KeyIsBlocked)
            {
                // If the subscription is also inactive, these instructions appear a second time in
                // ErrorMessageString.
                AppendSubscriptionErrorMessage(stringBuilder);
            }
        }
        #region append error messages
        private void AppendLicenseErrorMessage(StringBuilder stringBuilder, bool onlyImportantData = false)
        {
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(kfbach);
            // If KeyData is null, AppendLine(null) adds only a line break; the single caller
            // passes onlyImportantData as false.
            stringBuilder.AppendLine(KeyData?.LicenseErrorMessageSuggestion(onlyImportantData));
        }
        private void AppendSubscriptionErrorMessage(StringBuilder stringBuilder)
        {
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(kfbadz);
            // Message is wrapped in kfbact on both sides; a null Message leaves the two markers
            // side by side.
            stringBuilder.AppendLine(kfbact + Message + kfbact);
        }
        #endregion
        #endregion
    }
}
