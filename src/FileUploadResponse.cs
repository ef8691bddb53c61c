/*
 * Holds the JSON reply to an upload request, binding ok, file_id, upload_url and error to
 * properties whose JSON names use snake case.
 */
using System;
using Newtonsoft.Json;

#nullable enable annotations

namespace Iron.WebScraper.Extensions{internal class FileUploadResponse
{
private bool ok;
private string? fileId;
private string? uploadUrl;
private string? error;
[JsonProperty("ok")]
public bool Ok {
get => ok;
set { ok = value; } }
[JsonProperty("file_id")]
public string? FileId {
get => fileId;
set { fileId = value; } }
[JsonProperty("upload_url")]
public string? UploadUrl {
get => uploadUrl;
set { uploadUrl = value; } }
[JsonProperty("error")]
public string? Error {
get => error;
set { error = value; } }
/// <summary>
/// Every exception is caught and reported as null, so a malformed reply and a JSON literal null
/// both give the caller the same result.
/// </summary>
public static FileUploadResponse? Parse(string json)
{
    try
    {
        return JsonConvert.DeserializeObject<FileUploadResponse>(json);
    }
catch (Exception)
{
        return null;
    }
}
}}
