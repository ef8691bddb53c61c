/*
 * Validates a license key for a product against a cached record first and a license server second.
 * Validate records whether the key is a trial in the static isTrialKey, loads the cached record
 * once per process, and builds a request from the key. If IsCachedLicenseValid accepts the cache,
 * no network call is made; otherwise RequestLicenseAsync is awaited synchronously and its answer
 * either throws a LicensingException or goes to StoreLicense, which replaces and saves the cache.
 * BuildUnreachableMessage reads isTrialKey, so it is only correct after Validate has set it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions;

internal static class LicenseValidator
{
	private static yfqaxu cachedLicense;

	private static readonly string ServerUrlVariable = yfqbax.skroav(44270);

	private static readonly string DefaultServerUrl = yfqbax.skroav(44146);

	private static readonly string FallbackProductInfo = yfqbax.skroav(44199);

	/// <summary>
	/// Shared across calls and overwritten by each Validate, so message text reflects the most
	/// recent key checked.
	/// </summary>
	private static bool isTrialKey = yfqbay.skroay(1) != 0;

	internal static bool Validate(string licenseKey, yfqazc product)
	{
		if (yfqayg.rrskyn(licenseKey))
		{
			return yfqbay.skroay(0) != 0;
		}
		isTrialKey = yfqayg.rrskym(licenseKey);
		if (!yfqayi.tppbxx() && !isTrialKey)
		{
			return yfqbay.skroay(0) != 0;
		}
		if (cachedLicense == null)
		{
			// Loaded only while the field is null; later calls reuse the in-memory record, which
			// StoreLicense replaces.
			cachedLicense = yfqayw<yfqaxu>.udphlf(product.yumexx, "");
		}
		yfqayn request = yfqayn.ethyns<yfqaxu>(licenseKey);
		if (IsCachedLicenseValid(request, product))
		{
			return yfqbay.skroay(0) != 0;
		}
		IronSoftware.Logger.Log(yfqbax.skroav(41110) + product.yumexx + yfqbax.skroav(41071), (ConsoleColor)yfqbay.skroay(2));
		// .Result blocks the calling thread until the request finishes or the client timeout
		// elapses.
		yfqayk response = RequestLicenseAsync(request).Result;
		if (response == null)
		{
			// An unreachable server is fatal only for trial keys; other keys are stored as
			// unverified so validation can continue offline.
			if (isTrialKey)
			{
				throw new IronSoftware.Exceptions.LicensingException(BuildUnreachableMessage(product));
			}
			StoreLicense(licenseKey, product, request, yfqbay.skroay(1) != 0);
			return yfqbay.skroay(0) != 0;
		}
		// A missing value in this nullable field is not treated as rejection; only an explicit
		// false throws.
		if (response.vunbfl.HasValue && !response.vunbfl.Value)
		{
			// Each rejection uses the server's message when present and a fixed fallback text
			// otherwise.
			throw new IronSoftware.Exceptions.LicensingException(response.vunbfk ?? yfqbax.skroav(41034));
		}
		// Trial keys additionally need this field to be exactly true, so a null value also throws.
		if (isTrialKey && response.vunbfj != true)
		{
			throw new IronSoftware.Exceptions.LicensingException(response.vunbfk ?? yfqbax.skroav(41017));
		}
		if (response.vunbfn)
		{
			throw new IronSoftware.Exceptions.LicensingException(response.vunbfk ?? yfqbax.skroav(40984));
		}
		StoreLicense(licenseKey, product, request, yfqbay.skroay(0) != 0);
		return yfqbay.skroay(0) != 0;
	}

	private static string BuildUnreachableMessage(yfqazc product)
	{
		return yfqbax.skroav(41960) + ((!isTrialKey) ? yfqbax.skroav(41957) : yfqbax.skroav(41928)) + yfqbax.skroav(41909) + product.yumexx + yfqbax.skroav(41889) + (product.yumeyb ?? FallbackProductInfo) + yfqbax.skroav(41695);
	}

	internal static async Task<yfqayk> RequestLicenseAsync(yfqayn request)
	{
		try
		{
			// A new client per call is disposed on return, and its timeout bounds the blocking
			// .Result in Validate.
			using (HttpClient client = new HttpClient())
			{
				client.Timeout = TimeSpan.FromSeconds(yfqbay.skrobb(5));
				// An environment variable, when set, overrides the default server address; the
				// same address is used for both the path helper and the final URI.
				string serverUrl = Environment.GetEnvironmentVariable(ServerUrlVariable) ?? DefaultServerUrl;
				string path = yfqayi.tppbyi(serverUrl) + request.ethynu();
				HttpRequestMessage message = new HttpRequestMessage
				{
					Method = HttpMethod.Get,
					RequestUri = new Uri(serverUrl + path)
				};
				HttpResponseMessage response = await client.SendAsync(message).ConfigureAwait(yfqbay.skroay(1) != 0);
				IronSoftware.Logger.Log(yfqbax.skroav(44060) + string.Format(yfqbax.skroav(45039), response.StatusCode), (ConsoleColor)yfqbay.skroay(2));
				string body = await response.Content.ReadAsStringAsync().ConfigureAwait(yfqbay.skroay(1) != 0);
				string content = yfqayi.tppbyg(body);
				IronSoftware.Logger.Log(yfqbax.skroav(45012) + content + yfqbax.skroav(44976), (ConsoleColor)yfqbay.skroay(2));
				yfqayk result = yfqayk.plklvs(content);
				// A body that fails to parse is logged and returned as null, which Validate treats
				// the same as an unreachable server.
				if (result == null)
				{
					IronSoftware.Logger.Log(yfqbax.skroav(44978), (ConsoleColor)yfqbay.skroay(2));
				}
				return result;
			}
		}
		catch (Exception ex)
		{
			// Any failure, including a timeout or a malformed URI, is logged and turns into a null
			// result instead of propagating. The error text is passed through a helper with a map
			// keyed by the default server address before logging.
			string error = yfqayi.tppbyh(ex.Message, new Dictionary<string, string> { { DefaultServerUrl, yfqbax.skroav(44921) } });
			IronSoftware.Logger.Log(yfqbax.skroav(44902) + error + yfqbax.skroav(44976), (ConsoleColor)yfqbay.skroay(2));
		}
		return null;
	}

	private static void StoreLicense(string licenseKey, yfqazc product, yfqayn request, bool unverified)
	{
		IronSoftware.Logger.Log(yfqbax.skroav(41681) + (unverified ? yfqbax.skroav(41642) : yfqbax.skroav(41653)) + yfqbax.skroav(41630) + (unverified ? yfqbax.skroav(41614) : yfqbax.skroav(41618)) + yfqbax.skroav(41596) + product.yumexx + yfqbax.skroav(41581), (ConsoleColor)yfqbay.skroay(2));
		// Non-trial keys use a fixed day count; trial keys take theirs from the key itself.
		int days = ((!yfqayg.rrskym(licenseKey)) ? yfqbay.skroay(0) : yfqayg.rrskyo(licenseKey));
		DateTime utcNow = DateTime.UtcNow;
		// The day count is scaled by a constant factor before being added to the current UTC time.
		DateTime expiration = utcNow.AddDays(days * yfqbay.skroay(640));
		cachedLicense = new yfqaxu(licenseKey, unverified, product.yumexx, expiration)
		{
			xaoxdt = request.yrbmfs,
			xaoxdu = request.yrbmft
		};
		cachedLicense.udphlh();
	}

	/// <summary>
	/// Runs its checks in a fixed order and stops at the first failure, logging why. The cache must
	/// exist and carry its validity flag, match the product name, the key and two request values,
	/// and have neither of two further flags set. Only when every check passes does it return the
	/// other result.
	/// </summary>
	private static bool IsCachedLicenseValid(yfqayn request, yfqazc product)
	{
		if (cachedLicense == null)
		{
			return yfqbay.skroay(1) != 0;
		}
		if (!cachedLicense.xaoxdv)
		{
			IronSoftware.Logger.Log(yfqbax.skroav(41555), (ConsoleColor)yfqbay.skroay(2));
			return yfqbay.skroay(1) != 0;
		}
		if (cachedLicense.ebrknu != product.yumexx)
		{
			IronSoftware.Logger.Log(yfqbax.skroav(41532), (ConsoleColor)yfqbay.skroay(2));
			return yfqbay.skroay(1) != 0;
		}
		if (cachedLicense.ebrknt != request.yrbmfv)
		{
			IronSoftware.Logger.Log(yfqbax.skroav(41498), (ConsoleColor)yfqbay.skroay(2));
			return yfqbay.skroay(1) != 0;
		}
		if (cachedLicense.xaoxdt != request.yrbmfs)
		{
			IronSoftware.Logger.Log(yfqbax.skroav(44535), (ConsoleColor)yfqbay.skroay(2));
			return yfqbay.skroay(1) != 0;
		}
		if (cachedLicense.xaoxdu != request.yrbmft)
		{
			IronSoftware.Logger.Log(yfqbax.skroav(44499), (ConsoleColor)yfqbay.skroay(2));
			return yfqbay.skroay(1) != 0;
		}
		if (cachedLicense.xaoxdw)
		{
			IronSoftware.Logger.Log(yfqbax.skroav(44463) + string.Format(yfqbax.skroav(44433), cachedLicense.ebrknw), (ConsoleColor)yfqbay.skroay(2));
			return yfqbay.skroay(1) != 0;
		}
		if (cachedLicense.ebrkob)
		{
			IronSoftware.Logger.Log(yfqbax.skroav(44402) + string.Format(yfqbax.skroav(44378), cachedLicense.ebrknv), (ConsoleColor)yfqbay.skroay(2));
			return yfqbay.skroay(1) != 0;
		}
		IronSoftware.Logger.Log(yfqbax.skroav(44353) + string.Format(yfqbax.skroav(44378), cachedLicense.ebrknv), (ConsoleColor)yfqbay.skroay(2));
		return yfqbay.skroay(0) != 0;
	}
}
