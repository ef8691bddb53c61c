/*
 * Decides whether a license key may be used for a product by checking a persisted
 * OnlineValidationCache first and a remote license server only when that cache fails. Validate
 * drives the flow. It may skip checking entirely, loads the static cache on first use, and
 * compares it with a fresh veoilf model in IsCacheValid. Otherwise it calls
 * RequestValidationAsync, and on acceptance or a tolerated outage SaveCache replaces the static
 * cache. Validate returns true on every path that does not throw, so a rejection shows only as a
 * LicensingException.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions;

internal static class OnlineValidator
{
	private static readonly string ServerUrlVariableName = veoinq.arofye(21173);

	private static readonly string DefaultServerUrl = veoinq.arofye(21116);

	private static readonly string FallbackDetail = veoinq.arofye(20982);

	private static OnlineValidationCache cache;

	/// <summary>
	/// Validate sets this on each call, and BuildUnreachableMessage reads it afterwards, so the
	/// message reflects the last key checked.
	/// </summary>
	private static bool requiresOnlineCheck = false;

	internal static bool Validate(string licenseKey, veoilv product)
	{
		if (veoiky.atdapn(licenseKey))
		{
			return true;
		}
		requiresOnlineCheck = veoiky.atdapm(licenseKey);
		if (!veoila.brdlrb() && !requiresOnlineCheck)
		{
			return true;
		}
		if (cache == null)
		{
			cache = veoilp<OnlineValidationCache>.msqqfp(product.unrgpj, "");
		}
		veoilf model = veoilf.yrwhid<OnlineValidationCache>(licenseKey);
		if (IsCacheValid(model, product))
		{
			return true;
		}
		Logger.Log(veoinq.arofye(24226) + product.unrgpj + veoinq.arofye(24189), ConsoleColor.DarkYellow);
		// This blocks on the asynchronous request through Result. RequestValidationAsync returns
		// null instead of throwing when the server is unreachable or its reply does not parse.
		veoilc licenseManagerResponse = RequestValidationAsync(model).Result;
		// When there is no reply, keys that require the online check are refused, and all other
		// keys are accepted and cached as locally validated.
		if (licenseManagerResponse == null)
		{
			if (requiresOnlineCheck)
			{
				throw new LicensingException(BuildUnreachableMessage(product));
			}
			SaveCache(licenseKey, product, model, false);
			return true;
		}
		// These run in order, and the first match throws with the server's lfaffz text when
		// present. The first fires when lfafga is explicitly false, so a null lfafga passes. The
		// second fires when a key needing the online check lacks a true lfaffy, and the third when
		// lfafgc is set.
		if (licenseManagerResponse.lfafga == false)
		{
			throw new LicensingException(licenseManagerResponse.lfaffz ?? veoinq.arofye(24191));
		}
		if (requiresOnlineCheck && licenseManagerResponse.lfaffy != true)
		{
			throw new LicensingException(licenseManagerResponse.lfaffz ?? veoinq.arofye(24172));
		}
		if (licenseManagerResponse.lfafgc)
		{
			throw new LicensingException(licenseManagerResponse.lfaffz ?? veoinq.arofye(24141));
		}
		SaveCache(licenseKey, product, model, true);
		return true;
	}

	private static string BuildUnreachableMessage(veoilv product)
	{
		return string.Concat(new string[7]
		{
			veoinq.arofye(24074),
			requiresOnlineCheck ? veoinq.arofye(24035) : veoinq.arofye(24049),
			veoinq.arofye(24022),
			product.unrgpj,
			veoinq.arofye(24026),
			product.unrgpn ?? FallbackDetail,
			veoinq.arofye(23818)
		});
	}

	internal static async Task<veoilc> RequestValidationAsync(veoilf model)
	{
		try
		{
			using (HttpClient client = new HttpClient())
			{
				// Each request uses a fresh client with a timeout of veoinr.arofyk(5) seconds. The
				// server URL can be overridden through the environment variable named by
				// ServerUrlVariableName.
				client.Timeout = TimeSpan.FromSeconds(veoinr.arofyk(5));
				string serverUrl = Environment.GetEnvironmentVariable(ServerUrlVariableName) ?? DefaultServerUrl;
				string query = string.Concat(veoila.brdlrm(serverUrl), model.yrwhif());
				HttpRequestMessage request = new HttpRequestMessage
				{
					Method = HttpMethod.Get,
					RequestUri = new Uri(string.Concat(serverUrl, query))
				};
				// The status code is logged but not checked, so the body of any response is
				// decoded and parsed.
				HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
				Logger.Log(veoinq.arofye(20695) + string.Format(veoinq.arofye(20640), response.StatusCode), ConsoleColor.DarkYellow);
				string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				string decoded = veoila.brdlrk(content);
				Logger.Log(veoinq.arofye(20639) + decoded + veoinq.arofye(20603), ConsoleColor.DarkYellow);
				veoilc result = veoilc.npiytv(decoded);
				if (result == null)
				{
					Logger.Log(veoinq.arofye(20581), ConsoleColor.DarkYellow);
				}
				return result;
			}
		}
		catch (Exception ex)
		{
			// Any failure, including timeouts and malformed URIs, is logged and becomes a null
			// result. The exception text passes through brdlrl with DefaultServerUrl as a
			// dictionary key before it is logged.
			string message = veoila.brdlrl(ex.Message, new Dictionary<string, string>
			{
				{ DefaultServerUrl, veoinq.arofye(20530) }
			});
			Logger.Log(veoinq.arofye(20521) + message + veoinq.arofye(20603), ConsoleColor.DarkYellow);
		}
		return null;
	}

	private static void SaveCache(string licenseKey, veoilv product, veoilf model, bool fromServer)
	{
		Logger.Log(string.Concat(new string[7]
		{
			veoinq.arofye(23802),
			fromServer ? veoinq.arofye(23721) : veoinq.arofye(23757),
			veoinq.arofye(23684),
			fromServer ? veoinq.arofye(23668) : veoinq.arofye(23688),
			veoinq.arofye(23665),
			product.unrgpj,
			veoinq.arofye(23648)
		}), ConsoleColor.DarkYellow);
		// The expiry is num times veoinr.arofyh(639) days from now. num comes from atdapo for keys
		// that atdapm flags and is 1 otherwise, so a num of 3 gives three times that span.
		int num = veoiky.atdapm(licenseKey) ? veoiky.atdapo(licenseKey) : 1;
		DateTime utcNow = DateTime.UtcNow;
		DateTime dateTime = utcNow.AddDays(num * veoinr.arofyh(639));
		cache = new OnlineValidationCache(licenseKey, fromServer, product.unrgpj, dateTime)
		{
			MachineId = model.visfiz,
			ProjectId = model.visfja
		};
		cache.msqqfr();
	}

	/// <summary>
	/// Checks run in a fixed order, and the first mismatch logs a reason and rejects: sboltd
	/// integrity, product, key, machine, project, a due recheck through sbolte, then sboltc. Only a
	/// record that passes all of them returns true.
	/// </summary>
	private static bool IsCacheValid(veoilf model, veoilv product)
	{
		if (cache == null)
		{
			return false;
		}
		if (!cache.sboltd)
		{
			Logger.Log(veoinq.arofye(23604), ConsoleColor.DarkYellow);
			return false;
		}
		if (cache.sbolsv != product.unrgpj)
		{
			Logger.Log(veoinq.arofye(23591), ConsoleColor.DarkYellow);
			return false;
		}
		if (cache.sbolsu != model.visfjc)
		{
			Logger.Log(veoinq.arofye(23565), ConsoleColor.DarkYellow);
			return false;
		}
		if (cache.MachineId != model.visfiz)
		{
			Logger.Log(veoinq.arofye(21480), ConsoleColor.DarkYellow);
			return false;
		}
		if (cache.ProjectId != model.visfja)
		{
			Logger.Log(veoinq.arofye(21428), ConsoleColor.DarkYellow);
			return false;
		}
		if (cache.sbolte)
		{
			DateTime? dateTime = cache.sbolsx;
			Logger.Log(veoinq.arofye(21392) + string.Format(veoinq.arofye(21300), dateTime), ConsoleColor.DarkYellow);
			return false;
		}
		if (cache.sboltc)
		{
			DateTime? dateTime = cache.sbolsw;
			Logger.Log(veoinq.arofye(21295) + string.Format(veoinq.arofye(21255), dateTime), ConsoleColor.DarkYellow);
			return false;
		}
		DateTime? dateTime2 = cache.sbolsw;
		Logger.Log(veoinq.arofye(21244) + string.Format(veoinq.arofye(21255), dateTime2), ConsoleColor.DarkYellow);
		return true;
	}
}
