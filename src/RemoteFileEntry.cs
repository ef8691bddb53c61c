/*
 * Describes one remote file by its id and title, the element type of the files list in a list
 * reply.
 */
using Newtonsoft.Json;

#nullable enable annotations

namespace Iron.WebScraper.Extensions{internal class RemoteFileEntry
{
private string? id;
private string? title;
[JsonProperty("id")]
public string? Id {
get => id;
set { id = value; } }
[JsonProperty("title")]
public string? Title {
get => title;
set { title = value; } }
}}
