/*
 * Decides whether a license key is flagged in a JSON list embedded as a resource. CheckKey reads
 * the resource bytes as text, parses them into entries through ParseEntries, and looks for an
 * entry whose key field equals the given key exactly. A flagged match sets the out message to the
 * entry's own text, or to DefaultMessage when that text is empty. SerializeEntries writes the same
 * entry type back to JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyList
{
	private static readonly string DefaultMessage = yfqbax.skroav(55130);

	public static bool CheckKey(string licenseKey, out string message)
	{
		message = null;
		// A null, empty or whitespace key returns at once, so the embedded list is never read or
		// parsed for it.
		if (string.IsNullOrWhiteSpace(licenseKey))
		{
			return yfqbay.skroay(1) != 0;
		}
		string json = ReadEmbeddedList();
		List<yfqayo> entries = ParseEntries(json);
		// The match is ordinal and case-sensitive, and only the first matching entry is used. An
		// unmatched key, or a matched entry without its flag set, falls through to the final
		// return.
		yfqayo entry = entries.Find(item => item.yrbmfv == licenseKey);
		if (entry != null && entry.fnpvav)
		{
			message = (string.IsNullOrEmpty(entry.fnpvas) ? DefaultMessage : entry.fnpvas);
			return yfqbay.skroay(0) != 0;
		}
		return yfqbay.skroay(1) != 0;
	}

	public static List<yfqayo> ParseEntries(string json)
	{
		try
		{
			// JSON of "null" deserializes to null, so the ?? keeps callers from ever receiving a
			// null list.
			return JsonConvert.DeserializeObject<List<yfqayo>>(json) ?? new List<yfqayo>();
		}
		catch (Exception ex)
		{
			// Malformed JSON is logged with the parser's message and treated as an empty list, so
			// CheckKey then finds no entry instead of throwing.
			IronSoftware.Logger.Log(yfqbax.skroav(55178) + ex.Message + yfqbax.skroav(55134), (ConsoleColor)yfqbay.skroay(2));
			return new List<yfqayo>();
		}
	}

	public static string SerializeEntries(List<yfqayo> entries)
	{
		return JsonConvert.SerializeObject((object)entries, (Formatting)yfqbay.skroay(0));
	}

	private static string ReadEmbeddedList()
	{
		byte[] data = IronSoftware.Licenses.Properties.Resources.qrwrdi;
		using MemoryStream memoryStream = new MemoryStream(data);
		using StreamReader streamReader = new StreamReader(memoryStream);
		return streamReader.ReadToEnd();
	}
}
