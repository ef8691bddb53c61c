/*
 * Holds a license check reply and renders it as readable text. Parse deserializes the JSON, and on
 * a reader error it logs the message and returns null. ToDisplayString reads KeyIsValid and
 * SubscriptionIsActive and passes the shared StringBuilder through private helpers that append the
 * key status, the KeyData details and the Message notice. When little text results, it falls back
 * to the JSON form from ToString.
 */
using Newtonsoft.Json;
using System;
using System.Text;

#nullable enable annotations

namespace Iron.WebScraper.Extensions{internal class LicenseValidationResult
{
private bool? subscriptionIsActive;
private string? message;
private bool? keyIsValid;
private dsjpdv? keyData;
private bool keyIsBlocked;
private bool keyIsOverused;
private dsjpdw? keyOveruseData;
[JsonProperty("SubStatus")]
public bool? SubStatus => SubscriptionIsActive;
[JsonProperty("SubscriptionIsActive")]
public bool? SubscriptionIsActive {
get => subscriptionIsActive;
set { subscriptionIsActive = value; } }
[JsonProperty("Message")]
public string? Message {
get => message;
set { message = value; } }
[JsonProperty("KeyIsValid")]
public bool? KeyIsValid {
get => keyIsValid;
set { keyIsValid = value; } }
[JsonProperty("KeyData")]
public dsjpdv? KeyData {
get => keyData;
set { keyData = value; } }
[JsonProperty("KeyIsBlocked")]
public bool KeyIsBlocked {
get => keyIsBlocked;
set { keyIsBlocked = value; } }
[JsonProperty("KeyIsOverused")]
public bool KeyIsOverused {
get => keyIsOverused;
set { keyIsOverused = value; } }
[JsonProperty("KeyOveruseData")]
public dsjpdw? KeyOveruseData {
get => keyOveruseData;
set { keyOveruseData = value; } }
public static LicenseValidationResult? Parse(string json)
{
    try
    {
        return JsonConvert.DeserializeObject<LicenseValidationResult>(json);
    }
catch (JsonReaderException ex)
{
            IronSoftware.Logger.Log(dsjpgg.lkbdvf(11525) + ex.Message + dsjpgg.lkbdvf(11696), (ConsoleColor)dsjpgh.lkbdvi(2));
        return null;
    }
}
public override string ToString()
{
    return JsonConvert.SerializeObject(this, (Formatting)dsjpgh.lkbdvi(0));
}
public string ToDisplayString()
{
    var sb = new StringBuilder();
    // A null KeyIsValid skips the key section entirely, and the status and details are appended
    // only when it is true.
    if (KeyIsValid != null)
    {
        sb.Append((bool)KeyIsValid ? dsjpgg.lkbdvf(11380) : dsjpgg.lkbdvf(11291));
        if (KeyIsValid == true)
        {
            AppendKeyStatus(sb);
            // Details are detailed exactly when lkbdvi(1) returns a nonzero value.
            AppendKeyDetails(sb, dsjpgh.lkbdvi(1) != 0);
        }
    }
    if (SubscriptionIsActive != null)
    {
        sb.AppendLine($"{dsjpgg.lkbdvf(11423)}{((bool)SubscriptionIsActive ? "" : dsjpgg.lkbdvf(11514))}{dsjpgg.lkbdvf(12041)}");
        // Only an explicitly false subscription adds the Message notice; null skips this whole
        // block.
        if ((bool)SubscriptionIsActive == false) AppendNotice(sb);
    }
    // If the builder is no longer than lkbdvi(1) characters, the JSON from ToString is returned
    // instead.
    return sb.Length > dsjpgh.lkbdvi(1) ? sb.ToString() : ToString();
}
void AppendKeyStatus(StringBuilder builder)
{
    if (KeyData != null)
    {
        // The uyappp flag chooses the first text; the second choice tests uyappp first and
        // consults KeyIsBlocked only when uyappp is false.
        builder.Append($"{dsjpgg.lkbdvf(11820)}{(KeyData.uyappp ? dsjpgg.lkbdvf(11918) : dsjpgg.lkbdvf(11892))}{dsjpgg.lkbdvf(11912)}{(KeyData.uyappp ? dsjpgg.lkbdvf(11904) : KeyIsBlocked ? dsjpgg.lkbdvf(11934) : dsjpgg.lkbdvf(11904))}");
        builder.Append(KeyIsBlocked ? dsjpgg.lkbdvf(11936) : dsjpgg.lkbdvf(11927));
    }
    else
    {
        builder.Append(KeyIsBlocked ? dsjpgg.lkbdvf(11991) : dsjpgg.lkbdvf(11983));
    }
    // A blocked key adds the Message notice whether or not KeyData is present.
    if (KeyIsBlocked) AppendNotice(builder);
}
void AppendKeyDetails(StringBuilder builder, bool detailed = false)
{
    builder.AppendLine();
    builder.AppendLine(dsjpgg.lkbdvf(10512));
    // KeyData can still be null here because the caller checks only KeyIsValid, and AppendLine
    // with null then adds just a line break.
    builder.AppendLine(KeyData?.sbpyrt(detailed));
}
/// <summary>
/// After a blank line, a loop driven by state and step values from lkbdvi may append Message
/// between two copies of the same lkbdvf text, plus one more lkbdvf line. It leaves only through
/// the return in case 149, inside state 136.
/// </summary>
void AppendNotice(StringBuilder builder)
{
    builder.AppendLine();
    int step = dsjpgh.lkbdvi(1);
    int state = 12;
    while (true)
    {
        state ^= dsjpgh.lkbdvi(1086);
        switch (state)
        {
            case 136:
                switch (step)
                {
                    case 146:
                        builder.AppendLine(dsjpgg.lkbdvf(10533) + Message + dsjpgg.lkbdvf(10533));
                        step = 1;
                        break;
                    case 147:
                        step = 7;
                        break;
                    case 148:
                        builder.AppendLine(dsjpgg.lkbdvf(10535));
                        step = dsjpgh.lkbdvi(2);
                        break;
                    case 149:
                        return;
                    default:
                        state = dsjpgh.lkbdvi(36);
                        continue;
                }
                step ^= dsjpgh.lkbdvi(981);
                state = dsjpgh.lkbdvi(1046);
                break;
            case 137:
                state = 14;
                break;
            case 138:
                step = dsjpgh.lkbdvi(1);
                state = 12;
                break;
            case 139:
                step ^= dsjpgh.lkbdvi(981);
                state = dsjpgh.lkbdvi(1046);
                break;
            default:
                state = dsjpgh.lkbdvi(1046);
                break;
        }
    }
}
}}
