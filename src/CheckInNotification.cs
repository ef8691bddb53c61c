/*
 * Decides whether a product run should report its runtime details to a check-in endpoint, and
 * saves the outcome as a local record. ActionNotificationAsync drives the flow. ShouldCheckIn
 * first rules out offline runs and runs already covered by a completed, unexpired record for the
 * same user key. ShouldSendCheckInAsync then asks the endpoint with a GET whether a post is
 * wanted, and NotifyAsync posts the JSON details. The cached runtime info and notificator are
 * static fields shared by all three methods, so later calls in the same process reuse them.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using IronSoftware;

namespace Iron.WebScraper.Extensions;

internal static partial class CheckInNotification
{
    /// <summary>
    /// Name of the environment variable whose value, when set, replaces the default endpoint for
    /// both the GET and the POST.
    /// </summary>
    private static readonly string s_checkInEndpointEnvVarName;
    private static readonly string s_defaultCheckInEndpoint;
    private static TimeSpan s_checkInTimeout = TimeSpan.FromSeconds(5);
    /// <summary>
    /// Notificator record, loaded lazily by ShouldCheckIn and replaced after each check-in attempt
    /// that reaches the endpoint.
    /// </summary>
    private static CheckInNotificator? s_notificator;
    /// <summary>
    /// Runtime details, created once and then reused by every method here.
    /// </summary>
    private static RuntimeInfo? s_runtimeInfo;
    /// <summary>
    /// Number of days a saved record stays valid, counted from the moment it is saved.
    /// </summary>
    private static readonly int s_checkInCacheDays;

    public static TimeSpan CheckInTimeout
    {
        get => s_checkInTimeout;
        set
        {
            Logger.Log($"Changing attempt of calling a CheckIn endpoint to a timeout of: {value.Seconds} seconds)", ConsoleColor.DarkYellow);
            s_checkInTimeout = value;
        }
    }

    static CheckInNotification()
    {
        s_checkInEndpointEnvVarName = "CheckIn.EndpointUrl";
        // Default endpoint, used when the environment variable is not set.
        s_defaultCheckInEndpoint = "";
        s_checkInTimeout = TimeSpan.FromSeconds(5);
        s_checkInCacheDays = 7;
    }

    public static async Task ActionNotificationAsync(string uniqueUserGuid, ProductInfo productInfo)
    {
        if (!ShouldCheckIn(uniqueUserGuid, productInfo))
        {
            return;
        }

        // True means the data should be posted. The GET yields false only for a success status
        // with a non-empty body other than the fixed greeting.
        bool shouldSend = await ShouldSendCheckInAsync().ConfigureAwait(false);

        if (!shouldSend)
        {
            // The endpoint declined a post, so a record flagged true is saved anyway. For example,
            // saved at noon on day 0 with 7 cache days, it expires at noon on day 7.
            var cachedInfo = s_runtimeInfo ?? RuntimeInfo.Create(uniqueUserGuid, productInfo);
            s_notificator = new CheckInNotificator(cachedInfo, true, productInfo.Name,
                DateTime.UtcNow.AddDays(s_checkInCacheDays));
            s_notificator.Save();
            return;
        }

        bool sent = await NotifyAsync(uniqueUserGuid, productInfo).ConfigureAwait(false);

        // ShouldCheckIn has normally cached the runtime info by now, so Create only covers the
        // null case.
        var runtimeInfo = s_runtimeInfo ?? RuntimeInfo.Create(uniqueUserGuid, productInfo);
        // The record stores whether the post succeeded, so a failed post is also saved and
        // replaces the previous record.
        s_notificator = new CheckInNotificator(runtimeInfo, sent, productInfo.Name,
            DateTime.UtcNow.AddDays(s_checkInCacheDays));
        s_notificator.Save();

        if (!sent)
        {
            Logger.Log("The call to a CheckIn endpoint failed", ConsoleColor.DarkYellow);
        }
    }

    private static bool ShouldCheckIn(string uniqueUserGuid, ProductInfo productInfo)
    {
        if (!ConnectionAvailable())
        {
            Logger.Log($"Cancel check-in since no internet connection is available", ConsoleColor.DarkYellow);
            return false;
        }

        // initialize and cache
        if (s_runtimeInfo == null)
        {
            s_runtimeInfo = RuntimeInfo.Create(uniqueUserGuid, productInfo);
        }

        if (s_notificator == null)
        {
            s_notificator = CheckInNotificator.Load(productInfo.Name ?? "", s_runtimeInfo);
        }

        // A completed, unexpired record suppresses the check-in only for the user key it was saved
        // with. A different key forces a new check-in.
        if (s_notificator != null && s_notificator.Completed && !s_notificator.IsExpired)
        {
            return s_notificator.UserKey != uniqueUserGuid;
        }

        return true;
    }

    private static async Task<bool> ShouldSendCheckInAsync()
    {
        try
        {
            Logger.Log("Requesting check-in state", ConsoleColor.DarkYellow);

            using var httpClient = new HttpClient();

            httpClient.Timeout = CheckInTimeout;

            // The environment variable is read on every call, so a change to it takes effect on
            // the next check-in.
            var nugetEnv = Environment.GetEnvironmentVariable(s_checkInEndpointEnvVarName);
            var envCheckInAuthEndpoint = nugetEnv ?? s_defaultCheckInEndpoint;

            // The query carries the cached product name, version and runtime, each URL-escaped. A
            // missing value becomes an empty parameter.
            var endpoint = StringExtensions.GetUrlSuffix(envCheckInAuthEndpoint) +
                           "?name=" +
                           Uri.EscapeDataString(s_runtimeInfo?.ProductName ?? "") +
                           "&version=" +
                           Uri.EscapeDataString(s_runtimeInfo?.ProductVersion ?? "") +
                           "&runtime=" +
                           Uri.EscapeDataString(s_runtimeInfo?.RuntimeName ?? "");

            HttpRequestMessage request = new()
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(envCheckInAuthEndpoint + endpoint)
            };

            // call to endpoint
            var response = await httpClient.SendAsync(request).ConfigureAwait(false);

            Logger.Log($"Response: {response.StatusCode}", ConsoleColor.DarkYellow);

            // This failure and the ones below return true, which tells the caller to go on and
            // post.
            if (!response.IsSuccessStatusCode)
            {
                Logger.Log("Http status code is not success", ConsoleColor.DarkYellow);
                return true;
            }

            var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            Logger.Log($"Received data from notification endpoint:'{responseString}'", ConsoleColor.DarkYellow);

            // No communication, because unknown endpoint is called.
            if (string.IsNullOrEmpty(responseString) || responseString == "Hello from Lambda!")
            {
                Logger.Log($"Failing check in", ConsoleColor.DarkYellow);
                return true;
            }
            else
            {
                Logger.Log($"Success RC to server", ConsoleColor.DarkYellow);
                return false;
            }
        }
        catch (Exception ex)
        {
            // Before logging, the exception text is rewritten so that occurrences of the default
            // endpoint are replaced with a fixed phrase.
            var exDict = new Dictionary<string, string> {
                { s_defaultCheckInEndpoint, "true to disable check-In attempt." }
            };

            var message = StringExtensions.ReplaceAll(ex.Message, exDict);

            Logger.Log($"Check-in failed:'{message}'", ConsoleColor.DarkYellow);

            return true;
        }
    }

    /// <summary>
    /// Posts the runtime details to the check-in endpoint.
    /// </summary>
    /// <param name="uniqueUserGuid">The key of the user checking in.</param>
    /// <param name="productInfo">The product that checks in.</param>
    /// <returns>Returns true on success, otherwise false.</returns>
    private static async Task<bool> NotifyAsync(string uniqueUserGuid, ProductInfo productInfo)
    {
        // Creates the runtime info lazily in case this method runs before ShouldCheckIn has cached
        // it.
        if (s_runtimeInfo == null)
        {
            s_runtimeInfo = RuntimeInfo.Create(uniqueUserGuid, productInfo);
        }

        try
        {
            Logger.Log("Sending check-in data", ConsoleColor.DarkYellow);

            using var httpClient = new HttpClient();

            httpClient.Timeout = CheckInTimeout;

            // The request body is the cached runtime info serialised as UTF-8 JSON.
            HttpContent content = new StringContent(s_runtimeInfo.ToJson(false), Encoding.UTF8, "application/json");

            var nugetEnv = Environment.GetEnvironmentVariable(s_checkInEndpointEnvVarName);
            var envCheckInAuthEndpoint = nugetEnv ?? s_defaultCheckInEndpoint;

            // Unlike the GET, the POST goes to the endpoint URL itself, with no suffix and no
            // query.
            HttpRequestMessage request = new()
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(envCheckInAuthEndpoint),
                Content = content
            };

            // call to endpoint
            var response = await httpClient.SendAsync(request).ConfigureAwait(false);

            Logger.Log($"Response: {response.StatusCode}", ConsoleColor.DarkYellow);

            if (!response.IsSuccessStatusCode)
            {
                Logger.Log("Http status code is not success", ConsoleColor.DarkYellow);
                return false;
            }

            return true;
        }
        catch (Exception ex)
        {
            // Uses the same rewriting as the GET path but with a different replacement phrase. A
            // failed post returns false, so the caller records it and logs the failure.
            var exDict = new Dictionary<string, string> {
                { s_defaultCheckInEndpoint, "the check-in endpoint" }
            };

            var message = StringExtensions.ReplaceAll(ex.Message, exDict);

            Logger.Log($"Sending check-in failed:'{message}'", ConsoleColor.DarkYellow);

            return false;
        }
    }
}
