/*
 * Decides whether the model behind a Kobold URL needs a remote BabelNet check, runs that check and
 * records the outcome in static state shared across calls. InitializeBabelNet first asks
 * ShouldValidate, which lazily loads the shared _moderator and _stored record and says no when
 * validation is disabled or a verified, unexpired record already matches the same URL. Otherwise a
 * GET lookup for an earlier result is tried first; only if it fails is the moderator's JSON POSTed
 * for a fresh check. Either way a new StoredBabelStatus is built, given an expiry of
 * _daysToCheckAgain days from now in UTC, and updated.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using IronSoftware;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Class responsible for validating the requested model using BabelNet and storing the result.
    /// </summary>
    internal static partial class BabelNetValidator
    {
// Enviroment Variables
        static readonly string _babelnetEnabledVariable;
        static readonly string _babelnetApiKeyVariable;
// Constant variables
        static TimeSpan _timeout;
// Temporary variables
        static BabelNetModerator? _moderator;
        /// <summary>
        /// Last known status: loaded from the moderator on first validation, then replaced by each
        /// new record InitializeBabelNet builds.
        /// </summary>
        static StoredBabelStatus? _stored;
// State variables
        static readonly int _daysToCheckAgain;
// Accessors
        public static TimeSpan Timeout
        {
            get { return _timeout; }
            set
            {
                Logger.Log( "Timeout for BabelNet was set to " + string.Format("{0} seconds", value.Seconds), ConsoleColor.DarkYellow );
                _timeout = value;
            }
        }
// Methods
        static BabelNetValidator()
        {
        // Initializing variables
            _babelnetEnabledVariable = "IWS_BABEL";
            _babelnetApiKeyVariable = "BABELNET_API_KEY";
            // Copied onto every HttpClient created by the lookup and the check, so each request
            // gives up after 20 seconds unless the Timeout property is changed.
            _timeout = TimeSpan.FromSeconds(20);
            _daysToCheckAgain = 7;
        }

        /// <summary>
        /// Initialize BabelNet validation if required.
        /// </summary>
        /// <param name="koboldUrl">Kobold URL</param>
        /// <param name="overrideBabel">Babel settings override</param>
        public static async Task InitializeBabelNet( string koboldUrl, BabelNetSettings overrideBabel )
        {
            // When validation is skipped, _stored keeps whatever ShouldValidate loaded and no
            // request is sent.
            if( ShouldValidate( koboldUrl, overrideBabel ) == false )
            {
                return;
            }
            // Looking up an earlier result first
                var lookup = await LookUpBabelNet().ConfigureAwait(false);
                // Any lookup that got a non-empty response counts as a verified result, so the
                // record is built with true and the POST check is skipped.
                if( lookup.Failed == false )
                {
                    // ShouldValidate has already set _moderator by this point, so Load only runs
                    // here if it is still null.
                    _stored = new StoredBabelStatus( _moderator ?? BabelNetModerator.Load( koboldUrl, overrideBabel ), true, overrideBabel.Model, DateTime.UtcNow.AddDays(_daysToCheckAgain), lookup.Model );
                    // Update is called on each new record right after it is built, in both
                    // branches.
                    _stored.Update();
                    return;
                }
            // Storing results depending on Babel results
                var babelCheck = await CheckUsingBabelNet( koboldUrl, overrideBabel ).ConfigureAwait(false);
                // When Checked is false the record is stored as unverified, so the next
                // ShouldValidate call returns true and the check runs again.
                _stored = new StoredBabelStatus( _moderator ?? BabelNetModerator.Load( koboldUrl, overrideBabel ), babelCheck.Checked, overrideBabel.Model, DateTime.UtcNow.AddDays(_daysToCheckAgain), babelCheck.Model );
                _stored.Update();
                if( babelCheck.Checked == false )
                {
                    Logger.Log("Model used by Kobold is not allowed to be used (NSFW)!", ConsoleColor.DarkYellow );
                }
        }

        /// <summary>
        /// Checks if we should validate based on the arguments and the stored result.
        /// </summary>
        /// <param name="koboldUrl">Kobold URL</param>
        /// <param name="overrideBabel">Babel settings override</param>
        /// <returns>Should user model be validated by BabelNet</returns>
        static bool ShouldValidate( string koboldUrl, BabelNetSettings overrideBabel )
        {
            if( IsEnabled() == false )
            {
                Logger.Log( "Skipping validation of local model using BabelNet", ConsoleColor.DarkYellow );
                return false;
            }
            if( _moderator == null )
            {
                _moderator = BabelNetModerator.Load( koboldUrl, overrideBabel );
            }
            if( _stored == null )
            {
                // A null model is passed as an empty string, so Load always receives a non-null
                // key.
                _stored = StoredBabelStatus.Load( overrideBabel.Model ?? "", _moderator );
            }
            if( _stored != null )
            {
                if( _stored.Verified )
                {
                    if( _stored.Expired == false )
                    {
                        // A verified, unexpired record only suppresses validation for the URL it
                        // was stored with; the same model behind a different Kobold URL is
                        // validated again.
                        return _stored.Url != koboldUrl;
                    }
                }
            }
            // Reached when the record is unverified, expired, or Load returned null.
            return true;
        }

        /// <summary>
        /// Looks up an earlier BabelNet result for the current request.
        /// </summary>
        /// <returns>Whenever the lookup failed, and the model returned by BabelNet</returns>
        static async Task<(bool Failed, string? Model)> LookUpBabelNet()
        {
            try
            {
                Logger.Log("Looking up earlier result using BabelNet", ConsoleColor.DarkYellow);
                using var httpClient = new HttpClient();
                httpClient.Timeout = Timeout;
                // The service URL is read from the environment variable whose name is held in
                // _babelnetEnabledVariable.
                var babelnetUrl = Environment.GetEnvironmentVariable( BabelNetValidator._babelnetEnabledVariable );
                // Fallback if BabelNet url is not set.
                if( babelnetUrl == null ) babelnetUrl = BabelNetValidator._babelnetApiKeyVariable;
                // Each value is escaped with Uri.EscapeDataString so spaces or ampersands in names
                // cannot split the query; missing moderator values become empty strings.
                var query = babelnetUrl.QuerySeparator() +
                    "botname=" + Uri.EscapeDataString(_moderator?.BotName ?? "") +
                    "&characterDetail=" + Uri.EscapeDataString(_moderator?.CharacterDetail ?? "") +
                    "&userDetail=" + Uri.EscapeDataString(_moderator?.UserDetail ?? "");
                var httpRequestMessage = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(babelnetUrl + query)
                };
                var response = await httpClient.SendAsync(httpRequestMessage).ConfigureAwait(false);
                Logger.Log($"BabelNet lookup returned {response.StatusCode} status code.", ConsoleColor.DarkYellow);
                // A non-success status is reported as a failed lookup, which makes
                // InitializeBabelNet fall through to the POST check.
                if (!response.IsSuccessStatusCode)
                {
                    Logger.Log("Unable to look up earlier result by BabelNet.", ConsoleColor.DarkYellow);
                    return (true, null);
                }
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Checking response for potential issues.
                if (string.IsNullOrEmpty(responseContent) || responseContent == "null")
                {
                    Logger.Log("Skipping check using BabelNet due to server timeout! Considering message as OK.", ConsoleColor.DarkYellow);
                    return (true, null);
                }
                Logger.Log("Parsing JSON returned from BabelNet", ConsoleColor.DarkYellow);
                BabelNetResponse? babelNetResponse = JsonConvert.DeserializeObject<BabelNetResponse>(responseContent);
                // Failed is false even when deserialization yields no object; the model is then
                // null.
                return (false, babelNetResponse?.HighResult);
            } catch (Exception e)
            {
                // Before logging, the exception message has the API key variable's name replaced
                // by a fixed phrase.
                var message = e.Message.Redact(new Dictionary<string,string>
                {
                    { BabelNetValidator._babelnetApiKeyVariable, "API Key failed to validate." },
                });
                Logger.Log($"Skipping check using BabelNet due to an error: {message}. Considering message as OK.", ConsoleColor.DarkYellow );
            }
            // Only reached after an exception, which is reported as a failed lookup.
            return (true, null);
        }

        /// <summary>
        /// Sends the current request to BabelNet for checking.
        /// </summary>
        /// <param name="koboldUrl">Kobold URL</param>
        /// <param name="overrideBabel">Babel settings override</param>
        /// <returns>Whenever BabelNet checked the request, and the model it returned</returns>
        static async Task<(bool Checked, string? Model)> CheckUsingBabelNet(string koboldUrl, BabelNetSettings overrideBabel)
        {
            // Ensures _moderator is set before its JSON is serialized for the request body.
            if( _moderator == null )
            {
                _moderator = BabelNetModerator.Load( koboldUrl, overrideBabel );
            }
            try
            {
                Logger.Log("Checking request using BabelNet", ConsoleColor.DarkYellow);
                using var httpClient = new HttpClient();
                httpClient.Timeout = Timeout;
                var jsonContent = new StringContent(_moderator.ToJson(false), Encoding.UTF8, "application/json");
                var babelnetUrl = Environment.GetEnvironmentVariable( BabelNetValidator._babelnetEnabledVariable );
                // Fallback if BabelNet url is not set.
                if( babelnetUrl == null ) babelnetUrl = BabelNetValidator._babelnetApiKeyVariable;
                var httpRequestMessage = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(babelnetUrl),
                    Content = jsonContent
                };
                var response = await httpClient.SendAsync(httpRequestMessage).ConfigureAwait(false);
                Logger.Log($"BabelNet returned {response.StatusCode} status code.", ConsoleColor.DarkYellow);
                // A non-success status makes Checked false, so the stored record ends up
                // unverified.
                if (!response.IsSuccessStatusCode)
                {
                    Logger.Log("Unable to check by BabelNet - so it will assume instead that it's unsafe!", ConsoleColor.DarkYellow);
                    return (false, null);
                }
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                BabelNetResponse? babelNetResponse = JsonConvert.DeserializeObject<BabelNetResponse>(responseContent);
                // Invalid JSON throws and lands in the catch; a body that deserializes to null
                // still returns Checked true with a null model.
                return (true, babelNetResponse?.HighResult);
            } catch (Exception e)
            {
                var message = e.Message.Redact(new Dictionary<string,string>
                {
                    { BabelNetValidator._babelnetApiKeyVariable, "API Key failed to validate." },
                });
                Logger.Log($"Skipping check using BabelNet due to an error: {message}. Considering message as OK.", ConsoleColor.DarkYellow );
            }
            // Only reached after an exception, which returns Checked false like a non-success
            // status.
            return (false, null);
        }
    }
}
