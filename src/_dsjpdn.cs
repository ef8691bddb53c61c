/*
 * Carries the details of one license key as parsed from JSON. Every field is nullable, so members
 * that are absent from the reply stay null instead of taking a default.
 */
using Newtonsoft.Json;

#nullable enable annotations

namespace Iron.WebScraper.Extensions{internal class LicenseKeyInfo : dsjpda
{
private string? licenseKey;
private dsjpdu? status;
private int? devLimit;
private int? locationLimit;
private int? projectLimit;
private string? upgradeUrl;
private bool? whitelist;
private string? whitelistReason;
private bool? overuse;
private bool? emailSent;
[JsonProperty("LicenseKey")]
public string? LicenseKey {
get => licenseKey;
set { licenseKey = value; } }
[JsonProperty("Status")]
public dsjpdu? Status {
get => status;
set { status = value; } }
[JsonProperty("DevLimit")]
public int? DevLimit {
get => devLimit;
set { devLimit = value; } }
[JsonProperty("LocationLimit")]
public int? LocationLimit {
get => locationLimit;
set { locationLimit = value; } }
[JsonProperty("ProjectLimit")]
public int? ProjectLimit {
get => projectLimit;
set { projectLimit = value; } }
/// <summary>
/// The JSON member is UpgradeURL, with URL in capitals, while the property uses UpgradeUrl.
/// </summary>
[JsonProperty("UpgradeURL")]
public string? UpgradeUrl {
get => upgradeUrl;
set { upgradeUrl = value; } }
[JsonProperty("Whitelist")]
public bool? Whitelist {
get => whitelist;
set { whitelist = value; } }
[JsonProperty("WhitelistReason")]
public string? WhitelistReason {
get => whitelistReason;
set { whitelistReason = value; } }
[JsonProperty("Overuse")]
public bool? Overuse {
get => overuse;
set { overuse = value; } }
[JsonProperty("EmailSent")]
public bool? EmailSent {
get => emailSent;
set { emailSent = value; } }
/// <summary>
/// Without settings or attributes on the class, SerializeObject writes the public properties under
/// their JsonProperty names as unindented JSON.
/// </summary>
public override string ToString()
{
    return JsonConvert.SerializeObject(this);
}
}}
