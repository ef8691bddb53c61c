/*
 * Holds the JSON reply that lists remote files: an ok flag, the list of file entries and an error
 * text, each bound by its JsonProperty name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System;

#nullable enable annotations

namespace Iron.WebScraper.Extensions{internal class FileListResponse
{
private bool ok;
private List<RemoteFileEntry>? files;
private string? error;
[JsonProperty("ok")]
public bool Ok {
get => ok;
set { ok = value; } }
[JsonProperty("files")]
public List<RemoteFileEntry>? Files {
get => files;
set { files = value; } }
[JsonProperty("error")]
public string? Error {
get => error;
set { error = value; } }
/// <summary>
/// Any exception while deserializing is swallowed and becomes null, so callers must null-check
/// before reading Ok, Files or Error.
/// </summary>
public static FileListResponse? Parse(string json)
{
    try
    {
        return JsonConvert.DeserializeObject<FileListResponse>(json);
    }
catch (Exception)
{
        return null;
    }
}
}}
