/*
 * Decides whether a license key must be checked online, probes a license server with a GET
 * carrying key, product and version, then POSTs the license details as JSON and saves the outcome
 * as a record on disk. ValidateAsync drives the flow: NeedsValidation fills the shared static
 * licenseInfo and cachedRecord, the two request methods reuse licenseInfo, and the resulting
 * record replaces cachedRecord. Network failures do not throw out of the request methods; each is
 * logged and turned into false.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
namespace Iron.WebScraper.Extensions
{
	internal static partial class LicenseActivation
	{
		/// <summary>
		/// Environment variable that, when set, replaces DefaultApiUrl as the server address for
		/// both requests.
		/// </summary>
		private static readonly string ApiUrlVariable;
		private static readonly string DefaultApiUrl;
		/// <summary>
		/// Each HttpClient reads this when it is created, so a change affects only later requests.
		/// </summary>
		private static TimeSpan timeout;
		private static LicenseRecord cachedRecord;
		private static LicenseInfo licenseInfo;
		/// <summary>
		/// With 7, a record saved at noon UTC on day 1 expires at noon UTC on day 8.
		/// </summary>
		private static readonly int RecordValidityDays;
		public static TimeSpan Timeout
		{
			get
			{
				return timeout;
			}
			set
			{
				IronSoftware.Logger.Log(EncryptedStrings.Get(54268) + string.Format(EncryptedStrings.Get(54191), (object)value.Seconds), ConsoleColor.DarkYellow);
				timeout = value;
			}
		}
		/// <summary>
		/// Returns early, with no network access, when the cached record still covers this key.
		/// Otherwise a record is always saved: if the probe fails, the POST is skipped and true is
		/// stored; if it succeeds, the record stores whether the POST was accepted.
		/// </summary>
		public static async Task ValidateAsync(string licenseKey, LicenseOptions options)
		{
			if (!NeedsValidation(licenseKey, options))
			{
				return;
			}
			if (!await CheckServerAsync().ConfigureAwait(false))
			{
				cachedRecord = new LicenseRecord(licenseInfo ?? LicenseInfo.Create(licenseKey, options), true, options.CachePath, DateTime.UtcNow.AddDays(RecordValidityDays));
				cachedRecord.Save();
				return;
			}
			bool reported = await ReportAsync(licenseKey, options).ConfigureAwait(false);
			cachedRecord = new LicenseRecord(licenseInfo ?? LicenseInfo.Create(licenseKey, options), reported, options.CachePath, DateTime.UtcNow.AddDays(RecordValidityDays));
			cachedRecord.Save();
			if (!reported)
			{
				IronSoftware.Logger.Log(EncryptedStrings.Get(53375), ConsoleColor.DarkYellow);
			}
		}
		/// <summary>
		/// Validation is needed unless online checks are on and a record exists that is unexpired,
		/// not invalid and for the same key.
		/// </summary>
		private static bool NeedsValidation(string licenseKey, LicenseOptions options)
		{
			if (!IsOnlineCheckEnabled())
			{
				IronSoftware.Logger.Log(EncryptedStrings.Get(54179), ConsoleColor.DarkYellow);
				return false;
			}
			licenseInfo = licenseInfo ?? LicenseInfo.Create(licenseKey, options);
			// Loads from disk only when no record is in memory yet, passing an empty path for a
			// null CachePath. A later call with another key reuses this record, and the key
			// comparison below then forces revalidation.
			cachedRecord = cachedRecord ?? LicenseRecord.Load(options.CachePath ?? "", licenseInfo);
			if (cachedRecord != null && !cachedRecord.IsExpired)
			{
				if (!cachedRecord.IsInvalid)
				{
					return cachedRecord.LicenseKey != licenseKey;
				}
			}
			return true;
		}
		private static async Task<bool> CheckServerAsync()
		{
			try
			{
				IronSoftware.Logger.Log(EncryptedStrings.Get(53607), ConsoleColor.DarkYellow);
				using (HttpClient httpClient = new HttpClient())
				{
					httpClient.Timeout = Timeout;
					string apiUri = Environment.GetEnvironmentVariable(ApiUrlVariable) ?? DefaultApiUrl;
					// A null licenseInfo or null field becomes an empty query value, so running
					// this before NeedsValidation sends blank parameters.
					string requestUri = StringUtil.Transform(apiUri) + EncryptedStrings.Get(53516) + Uri.EscapeDataString(licenseInfo?.Key ?? "") + EncryptedStrings.Get(61160) + Uri.EscapeDataString(licenseInfo?.Product ?? "") + EncryptedStrings.Get(61180) + Uri.EscapeDataString(licenseInfo?.Version ?? "");
					HttpResponseMessage httpResponseMessage = await httpClient.SendAsync(new HttpRequestMessage
					{
						Method = HttpMethod.Get,
						RequestUri = new Uri(apiUri + requestUri)
					}).ConfigureAwait(false);
					IronSoftware.Logger.Log(EncryptedStrings.Get(61168) + string.Format(EncryptedStrings.Get(61088), (object)httpResponseMessage.StatusCode), ConsoleColor.DarkYellow);
					if (!httpResponseMessage.IsSuccessStatusCode)
					{
						IronSoftware.Logger.Log(EncryptedStrings.Get(61081), ConsoleColor.DarkYellow);
						return false;
					}
					string text = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
					IronSoftware.Logger.Log(EncryptedStrings.Get(60986) + text + EncryptedStrings.Get(61415), ConsoleColor.DarkYellow);
					// A success status is not enough: an empty body, or one equal to a fixed
					// marker string, also yields false.
					if (string.IsNullOrEmpty(text) || text == EncryptedStrings.Get(61409))
					{
						IronSoftware.Logger.Log(EncryptedStrings.Get(61401), ConsoleColor.DarkYellow);
						return false;
					}
					IronSoftware.Logger.Log(EncryptedStrings.Get(61360), ConsoleColor.DarkYellow);
					return true;
				}
			}
			catch (Exception ex)
			{
				// Strips the default server address from the exception text before logging;
				// timeouts and connection errors end here.
				string arg = StringUtil.ReplaceAll(ex.Message, new Dictionary<string, string> { [DefaultApiUrl] = EncryptedStrings.Get(61286) });
				IronSoftware.Logger.Log(EncryptedStrings.Get(61299) + arg + EncryptedStrings.Get(61415), ConsoleColor.DarkYellow);
				return false;
			}
		}
		private static async Task<bool> ReportAsync(string licenseKey, LicenseOptions options)
		{
			if (licenseInfo == null)
			{
				licenseInfo = LicenseInfo.Create(licenseKey, options);
			}
			try
			{
				IronSoftware.Logger.Log(EncryptedStrings.Get(60829), ConsoleColor.DarkYellow);
				using (HttpClient httpClient = new HttpClient())
				{
					httpClient.Timeout = Timeout;
					HttpRequestMessage requestMessage = new HttpRequestMessage
					{
						Method = HttpMethod.Post,
						RequestUri = new Uri(Environment.GetEnvironmentVariable(ApiUrlVariable) ?? DefaultApiUrl),
						Content = new StringContent(licenseInfo.ToJson(false), Encoding.UTF8, EncryptedStrings.Get(60790))
					};
					// Any success status counts as accepted; the response body is not read.
					HttpResponseMessage httpResponseMessage = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);
					IronSoftware.Logger.Log(EncryptedStrings.Get(60743) + string.Format(EncryptedStrings.Get(60722), (object)httpResponseMessage.StatusCode), ConsoleColor.DarkYellow);
					if (!httpResponseMessage.IsSuccessStatusCode)
					{
						IronSoftware.Logger.Log(EncryptedStrings.Get(60699), ConsoleColor.DarkYellow);
						return false;
					}
					return true;
				}
			}
			catch (Exception ex)
			{
				string arg = StringUtil.ReplaceAll(ex.Message, new Dictionary<string, string> { [DefaultApiUrl] = EncryptedStrings.Get(60078) });
				IronSoftware.Logger.Log(EncryptedStrings.Get(60091) + arg + EncryptedStrings.Get(60016), ConsoleColor.DarkYellow);
				return false;
			}
		}
		static LicenseActivation()
		{
			ApiUrlVariable = EncryptedStrings.Get(53487);
			DefaultApiUrl = EncryptedStrings.Get(53453);
			timeout = TimeSpan.FromSeconds(ConstantPool.GetDouble(5));
			RecordValidityDays = 7;
		}
	}
}
