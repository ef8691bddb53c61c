using IronSoftware;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Provides the simple resource to ping simple metrics for the package via http request for Proxy Server 
/// </summary>
internal static partial class ProxyUsageReporter
{
    /// <summary>
    /// The config value key on the environment.
    /// </summary>
    private static readonly string proxyServerEnvVar;

    /// <summary>
    /// The simple default address value to fallback.
    /// </summary>
    private static readonly string defaultProxyServer;

    /// <summary>
    /// Gets or sets timeout value for the simple metric ping.
    /// </summary>
    public static TimeSpan Timeout
    {
        get
        {
            return _timeout;
        }
        set
        {
            // Only the seconds component is logged, so 90 seconds logs as 30; the full value is
            // still stored.
            Logger.Log($"SetTimeout {value.Seconds}", ConsoleColor.DarkYellow);
            _timeout = value;
        }
    }

    /// <summary>
    /// The private timeout backing field.
    /// </summary>
    private static TimeSpan _timeout;

    /// <summary>
    /// Gets or sets cached validation engine for using last result.
    /// </summary>
    private static LicenseValidationResult? cachedValidationResult;

    /// <summary>
    /// Gets or sets cached checksum parameters. <see cref="ProxyKeyParameters"/>
    /// </summary>
    private static ProxyKeyParameters? ProxyKeyParametersCache;

    /// <summary>
    /// The License file validation expiry refresh time.
    /// </summary>
    private static readonly int _licenseCacheExpiryDays;

    static ProxyUsageReporter()
    {
        proxyServerEnvVar = "IRON_WEBSCRAPER_PROXY_SERVER";
        defaultProxyServer = "https://ironwebscraper-proxy.azurewebsites.net";
        // Each HTTP call fails after ten seconds by default, which sends it into the catch path.
        _timeout = TimeSpan.FromSeconds(10);
        _licenseCacheExpiryDays = 7;
    }

    /// <summary>
    /// Determines the first step of pinging after important criteria is satisfied.
    /// When no responsible license owner is found, the usage is reported via <see cref="ReportUsageWithResponseAsync"/>.
    /// The resulting validation is serialized into local file
    /// for later use cases like checking-validity on the file.
    /// </summary>
    /// <param name="filePath">Gets the absolute path of the input script file which was executed. Empty string if applicaiton is not executed via CLI.
    /// If the input script file is altered, the validation is checked via http request again <see cref="ReportUsageWithResponseAsync"/>
    /// </param>
    /// <param name="proxyKeyParameters">Gets the options the package calculations are made from. <see cref="ProxyKeyOptions"/>
    /// </param>
    public static async Task ReportUsageAsync(string filePath, ProxyKeyOptions proxyKeyParameters)
    {
        if (!NeedsValidationRefreshCheck(filePath, proxyKeyParameters))
        {
            return;
        }

        // The owner check runs before the report: true means no responsible owner was found and a
        // usage report is needed.
        var needsReport = await CheckLicenseResponsibilityAsync().ConfigureAwait(false);
        if (!needsReport)
        {
            // If the refresh check was skipped, the cache is still null here, so the parameters
            // are rebuilt from the file; the result is stored as valid because an owner already
            // answers for the usage.
            var ownerParameters = ProxyKeyParametersCache ?? ProxyKeyParameters.FromFilePath(filePath, proxyKeyParameters);
            // The expiry is seven days from now in UTC, for example a check at noon UTC on one day
            // stays good until noon UTC seven days later, unless the script path changes.
            cachedValidationResult = new LicenseValidationResult(ownerParameters, true, proxyKeyParameters.ValidationFilePath, DateTime.UtcNow.AddDays(_licenseCacheExpiryDays));
            cachedValidationResult.WriteToFile();
            return;
        }

        var success = await ReportUsageWithResponseAsync(filePath, proxyKeyParameters).ConfigureAwait(false);

        // The result will be serialized for later use-cases
        var parameters = ProxyKeyParametersCache ?? ProxyKeyParameters.FromFilePath(filePath, proxyKeyParameters);
        // The result is persisted even when the report failed, so a failed report is stored with
        // IsValid false and the next run checks again.
        cachedValidationResult = new LicenseValidationResult(parameters, success, proxyKeyParameters.ValidationFilePath, DateTime.UtcNow.AddDays(_licenseCacheExpiryDays));
        cachedValidationResult.WriteToFile();
        if (!success)
        {
            Logger.Log("License usage report was not accepted", ConsoleColor.DarkYellow);
        }
    }

    /// <summary>
    /// Gets whether or not the license refresh unnecessary by checking the <c>filePath</c> and <c>proxyKeyParameters</c>.
    /// It reads the last cached validation <see cref="cachedValidationResult"/> and license file <see cref="ProxyKeyParametersCache"/> attributes
    /// and whether the cached validation is valid, unexpired and made for the same file.
    /// </summary>
    /// <param name="filePath">Gets the absolute path of the input script file which was executed. Empty string if applicaiton is not executed via CLI.</param>
    /// <param name="proxyKeyParameters">Gets the options the package calculations are made from. <see cref="ProxyKeyOptions"/></param>
    /// <returns>True if a refresh is necessary. False there is already a cached validation or no check is accepted.</returns>
    private static bool NeedsValidationRefreshCheck(string filePath, ProxyKeyOptions proxyKeyParameters)
    {
        // When no authorized request is accepted, the whole report is skipped and nothing is
        // cached or written.
        if (!IsAuthorizedRequestAccepted())
        {
            Logger.Log("License file was not optioned for a check. Substitute true returned.", ConsoleColor.DarkYellow);
            return false;
        }

        // Check if a new validation result has already been cached.
        if (ProxyKeyParametersCache == null)
        {
            ProxyKeyParametersCache = ProxyKeyParameters.FromFilePath(filePath, proxyKeyParameters);
        }
        if (cachedValidationResult == null)
        {
            // A missing ValidationFilePath is passed as an empty string instead of null, so
            // FromFile always receives a string.
            cachedValidationResult = LicenseValidationResult.FromFile(proxyKeyParameters.ValidationFilePath ?? "", ProxyKeyParametersCache);
        }


        // The null check stays because FromFile may return null when there is no readable
        // validation file.
        if (cachedValidationResult is not null && cachedValidationResult.IsValid && !cachedValidationResult.IsExpired)
        {
            // A valid, unexpired result only counts for the script it was made for; running a
            // different script path forces a new server round trip.
            return cachedValidationResult.FilePath != filePath;
        }

        // The validation result is not cached so a refresh hit
        // on the server is necessary.
        return true;
    }


    /// <summary>
    /// Determines whether or not the license parameter calculations are validated via http request to the license server.
    /// </summary>
    /// <param name="filePath">Gets the absolute path of the input script file which was executed. Empty string if applicaiton is not executed via CLI.</param>
    /// <param name="proxyKeyParameters">Gets the options the package calculations are made from. <see cref="ProxyKeyOptions"/></param>
    /// <returns>True if the usage report was accepted, false otherwise</returns>
    private static async Task<bool> ReportUsageWithResponseAsync(string filePath, ProxyKeyOptions proxyKeyParameters)
    {
        if (ProxyKeyParametersCache == null)
        {
            ProxyKeyParametersCache = ProxyKeyParameters.FromFilePath(filePath, proxyKeyParameters);
        }

        try
        {
            Logger.Log("Sending the proxy usage report", ConsoleColor.DarkYellow);
            using var client = new HttpClient();

            // Each request uses a new HttpClient with the current shared timeout, so a changed
            // Timeout applies to the next call.
            client.Timeout = Timeout;

            // Create a StringContent object with the source content
            var content = new StringContent(ProxyKeyParametersCache.ToString(poUse: false), Encoding.UTF8, "application/json");

            // The environment variable overrides the server address; only a null value falls back
            // to the default, so an empty value is passed to Uri as it is and throws into the
            // catch below.
            var proxyServer = Environment.GetEnvironmentVariable(proxyServerEnvVar);
            proxyServer ??= defaultProxyServer;


            var requestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(proxyServer),
                Content = content,
            };


            var response = await client.SendAsync(requestMessage).ConfigureAwait(false);
            Logger.Log("Proxy Usage Api Status Code: " + $"{response.StatusCode}", ConsoleColor.DarkYellow);
            if (response.IsSuccessStatusCode is false)
            {
                Logger.Log("License validation is failed", ConsoleColor.DarkYellow);
                return false;
            }

            return true;
        }
        catch (Exception ex)
        {
            // The default server address is masked in the logged message; an address set through
            // the environment variable is not in this map.
            Dictionary<string, string> secrets = new Dictionary<string, string>
            {
                {defaultProxyServer, "[ProxyServerAddress]" }
            };
            var errorMessage = ex.Message.SanitizeMessage(secrets);
            Logger.Log("Exception caught the usage report: " + errorMessage + ".", ConsoleColor.DarkYellow);
            return false;
        }
    }

    /// <summary>
    /// Determines whether or not the license key is attached to a responsible owner on the proxy server,
    /// using the owner tokens of the cached <see cref="ProxyKeyParametersCache"/>.
    /// </summary>
    /// <returns>True if no responsible license owner has been found, false otherwise</returns>
    private static async Task<bool> CheckLicenseResponsibilityAsync()
    {
        try
        {
            Logger.Log("Checking the responsible license owner", ConsoleColor.DarkYellow);
            using var client = new HttpClient();

            client.Timeout = Timeout;

            var proxyServer = Environment.GetEnvironmentVariable(proxyServerEnvVar);
            proxyServer ??= defaultProxyServer;

            // Each token is escaped on its own; a missing cache or token becomes an empty query
            // value rather than failing the request.
            var url = proxyServer +
                proxyServer.GetRoutePrefix() +
                "owner_machine_token=" + Uri.EscapeDataString(ProxyKeyParametersCache?.OwnerMachineToken ?? "") +
                "&owner_license_token=" + Uri.EscapeDataString(ProxyKeyParametersCache?.OwnerLicenseToken ?? "") +
                "&owner_project_token=" + Uri.EscapeDataString(ProxyKeyParametersCache?.OwnerProjectToken ?? "");

            var requestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url),
            };

            var response = await client.SendAsync(requestMessage).ConfigureAwait(false);
            Logger.Log("Proxy License Api Status Code: " + $"{response.StatusCode}", ConsoleColor.DarkYellow);
            if (response.IsSuccessStatusCode is false)
            {
                Logger.Log("License validation is failed", ConsoleColor.DarkYellow);
                // A non-success status is treated the same as "no owner", so the usage is still
                // reported.
                return true;
            }

            var contentString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            Logger.Log("Proxy License Api Content: " + contentString + ".", ConsoleColor.DarkYellow);

            // An empty body or the literal text "404" means no owner is registered, so a report is
            // needed; any other body is taken as an owner being present.
            if (string.IsNullOrEmpty(contentString) || contentString == "404")
            {

                Logger.Log("License validation is successful", ConsoleColor.DarkYellow);
                return true;
            }
            Logger.Log("License validation is failed", ConsoleColor.DarkYellow);

            return false;
        }
        catch (Exception ex)
        {
            Dictionary<string, string> secrets = new Dictionary<string, string>
            {
                {defaultProxyServer, "[ProxyServerAddress]" }
            };
            var errorMessage = ex.Message.SanitizeMessage(secrets);
            Logger.Log("Exception caught the license check: " + errorMessage + ".", ConsoleColor.DarkYellow);
            // Any exception, including a timeout, falls back to reporting the usage rather than
            // skipping it.
            return true;
        }
    }
}
