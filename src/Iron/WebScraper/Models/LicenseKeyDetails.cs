using System;
using System.Text;
using Newtonsoft.Json;
using static IronSoftware.Logger;

namespace Iron.WebScraper.Models;

/// <summary>
/// The details of the given license key
/// </summary>
internal class LicenseKeyDetails
{
    /// <summary>
    ///     The status of the key 
    /// </summary>
    [JsonProperty("SubStatus")]
    public bool? SubStatus
    {
        // Read-only alias serialised under its own name, so output JSON carries the same value
        // twice.
        get => SubscriptionIsActive;
    }

    /// <summary>
    ///     The status of the subscription for given machine key
    /// </summary>
    [JsonProperty("SubscriptionIsActive")]
    public bool? SubscriptionIsActive { get; set; }

    /// <summary>
    ///     The message about the license key
    /// </summary>
    [JsonProperty("Message")]
    public string Message { get; set; }

    /// <summary>
    ///     Indicates if key has a valid status
    /// </summary>
    [JsonProperty("KeyIsValid")]
    public bool? KeyIsValid { get; set; }

    /// <summary>
    ///     The data of the key
    /// </summary>
    [JsonProperty("KeyData")]
    public Key KeyData { get; set; }

    /// <summary>
    ///     Indicates if key has been blocked
    /// </summary>
    [JsonProperty("KeyIsBlocked")]
    public bool KeyIsBlocked { get; set; }

    /// <summary>
    ///     Indicates if key has been used beyond licensed use cases
    /// </summary>
    [JsonProperty("KeyIsOverused")]
    public bool KeyIsOverused { get; set; }

    public static LicenseKeyDetails? FromJson(string json)
    {
        try
        {
            return JsonConvert
                .DeserializeObject<LicenseKeyDetails>(json);
        }
        catch (JsonException ex)
        {
            // Only JsonException is caught; other exceptions propagate to the caller.
            Log($"Corrupted JSON map {ex.Message}", ConsoleColor.DarkYellow);
            return null;
        }
    }

    /// <summary>
    ///     Overrides the ToString function and converts this object to JSON
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        return JsonConvert.SerializeObject(this, Formatting.Indented);
    }

    /// <summary>
    ///     To manually pump the details of the license as a string.
    /// </summary>
    public string ToFriendlyString()
    {
        var sb = new StringBuilder();

        // check that this key is valid
        if (KeyIsValid != null)
        {
            sb.Append(
                  (bool)KeyIsValid
                ? bullet
                : warning
            );

            // is the license key valid?
            if ((bool)KeyIsValid)
            {
                AppendKeyDetails(sb);
                AppendKeyData(sb);
            }
        }
        if (SubscriptionIsActive != null)
        {
            sb.AppendLine(subscription + (!(bool)SubscriptionIsActive ? twofactor : "") + active);

            if (!(bool)SubscriptionIsActive)
            {
                AppendMessage(sb);
            }
        }

        // When neither KeyIsValid nor SubscriptionIsActive is set, the indented JSON is returned
        // instead of an empty summary.
        return sb.Length > 0 ? sb.ToString() : ToString();
    }

    /// <summary>
    ///     Appends the key details to the string builder
    /// </summary>
    private void AppendKeyDetails(StringBuilder sb)
    {
        if (KeyData != null)
        {
            // A lifetime key always shows lifetime; otherwise blocked shows only when KeyIsBlocked
            // is set.
            sb.Append($"{keyType}{(KeyData.IsLifetime ? type : karma)}{road}{(KeyData.IsLifetime ? lifetime : (KeyIsBlocked ? blocked : lifetime))}");
            sb.Append(KeyIsBlocked ? blockedNotice : "");
        } 
        else
        {
            string text = KeyIsBlocked ? accountLocked : noKeyData;
            if (text is null)
            {
                text = "";
            }
            sb.Append(text);
        }

        // is this key blocked?
        if (KeyIsBlocked)
        {
            AppendMessage(sb);
        }
    }

    /// <summary>
    ///     Appends the details of the key data to the string builder
    /// </summary>
    private void AppendKeyData(StringBuilder sb, bool detailed = false)
    {
        sb.AppendLine();
        sb.AppendLine(keyDetails);
        // A null KeyData writes an empty line rather than throwing.
        sb.AppendLine(KeyData?.ToFriendlyString(detailed));
    }

    /// <summary>
    ///     Appends the message to a <see cref="StringBuilder" />
    /// </summary>
    private void AppendMessage(StringBuilder sb)
    {
        sb.AppendLine();
        sb.AppendLine(message);
        sb.AppendLine(quote + Message + quote);
    }
}
