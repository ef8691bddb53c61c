/*
 * Checks keys and products against lookup tables held in static properties. CheckKey normalizes
 * the key the same way each time and requires it in both KeyEntries and KeyNotes, reporting the
 * first missing one through the out message. CheckProductLicense parses the key for a product and
 * fails only when RequiresLicense says the product needs one and neither of two parsed-key flags
 * is set. The tables must be assigned before any check, because lookups run on them directly.
 */
using System;
using System.Collections.Generic;

namespace Iron.WebScraper.Extensions;

internal static class LicenseKeyRules
{
	public static Dictionary<string, int[]> KeyEntries { get; set; }

	public static Dictionary<string, string> KeyNotes { get; set; }

	private static Dictionary<string, bool> ProductRules { get; set; }

	public static bool CheckKey(string licenseKey, out string message)
	{
		// Normalization is upper-casing, trimming and one substring replacement, so keys differing
		// only in case or outer spaces match the same entry. A null key throws here, before any
		// lookup.
		licenseKey = licenseKey.ToUpperInvariant().Trim().Replace(yfqbax.skroav(43391), yfqbax.skroav(43385));
		if (!KeyEntries.ContainsKey(licenseKey))
		{
			IronSoftware.Logger.Log(yfqbax.skroav(43387), (ConsoleColor)yfqbay.skroay(2));
			message = yfqbax.skroav(43347) + licenseKey + yfqbax.skroav(43301);
			return yfqbay.skroay(1) != 0;
		}
		// Presence in KeyEntries alone is not enough; a key also needs a KeyNotes entry to reach
		// the other return.
		if (!KeyNotes.ContainsKey(licenseKey))
		{
			message = yfqbax.skroav(43299);
			IronSoftware.Logger.Log(message, (ConsoleColor)yfqbay.skroay(2));
			return yfqbay.skroay(1) != 0;
		}
		message = null;
		return yfqbay.skroay(0) != 0;
	}

	public static bool CheckProductLicense(string licenseKey, yfqazc product, out string message)
	{
		yfqayg parsedKey = new yfqayg(licenseKey, product);
		// Either parsed-key flag lets the check pass, and a product that does not require a
		// license passes whatever the key holds.
		if (RequiresLicense(product) && !parsedKey.dqkxmq && !parsedKey.dqkxmn)
		{
			message = yfqbax.skroav(43227) + product.yumexx + yfqbax.skroav(43182);
			return yfqbay.skroay(1) != 0;
		}
		message = null;
		return yfqbay.skroay(0) != 0;
	}

	public static bool RequiresLicense(yfqazc product)
	{
		// The product name is normalized like keys in CheckKey; a name missing from ProductRules
		// falls through to the default return below.
		string key = product.yumexx.ToUpperInvariant().Trim().Replace(yfqbax.skroav(43150), yfqbax.skroav(43144));
		if (ProductRules.ContainsKey(key))
		{
			return ProductRules[key];
		}
		return yfqbay.skroay(1) != 0;
	}
}
