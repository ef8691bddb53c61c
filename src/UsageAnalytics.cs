/*
 * Counts how often tracked methods are called, keyed by declaring type and method name, and
 * periodically moves those counts into locally saved reports that are then posted over HTTP. Start
 * sets the client key and product, creates the send and save timers, and posts any reports already
 * stored. Track is ignored until the send timer exists. The save timer snapshots nonzero counts
 * into a UsageReport, saves it and clears the dictionary. The send timer loads every stored
 * report, posts each one and deletes it only when the post succeeds. The dictionary and its
 * entries are shared with timer threads and guarded by _syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Iron.WebScraper.Extensions
{
	internal class UsageAnalytics : IDisposable
	{
		private const ConsoleColor LogColor = ConsoleColor.DarkYellow;

		private readonly object _syncRoot = new object();

		/// <summary>
		/// Per-key counters shared between callers of Track and the timer threads; every access
		/// except the emptiness check in SaveUsages takes _syncRoot.
		/// </summary>
		private readonly Dictionary<string, MethodUsage> _usages = new Dictionary<string, MethodUsage>();

		/// <summary>
		/// Also acts as the started flag: Track records nothing while this is null.
		/// </summary>
		private Timer _sendTimer;

		private Timer _saveTimer;

		private int _sendIntervalMs = EncryptedConstants.GetInt32(1056);

		private int _saveIntervalMs = EncryptedConstants.GetInt32(1057);

		private TimeSpan _requestTimeout = TimeSpan.FromSeconds(EncryptedConstants.GetNumber(5));

		private string _clientKey;

		private ProductInfo _product;

		private static readonly string EndpointVariableName = EncryptedStrings.Get(55136);

		private static readonly string DefaultEndpoint = EncryptedStrings.Get(55129);

		public string ClientKey
		{
			get
			{
				return _clientKey;
			}
			set
			{
				// Updates entries already counted so the next saved report carries the new key;
				// entries added later take ClientKey when Track creates them.
				lock (_syncRoot)
				{
					foreach (MethodUsage usage in _usages.Values)
					{
						usage.ClientKey = value;
					}
				}
				_clientKey = value;
			}
		}

		public ProductInfo Product
		{
			get
			{
				return _product;
			}
			set
			{
				lock (_syncRoot)
				{
					foreach (MethodUsage usage in _usages.Values)
					{
						usage.ProductName = value?.Name ?? "";
						// The version is parsed from the assembly's full name; a null product or a
						// name without a version gives an empty string.
						usage.ProductVersion = value == null ? "" : (new AssemblyName(value.Assembly.FullName ?? "").Version?.ToString() ?? "");
					}
				}
				_product = value;
			}
		}

		public TimeSpan RequestTimeout
		{
			get
			{
				return _requestTimeout;
			}
			set
			{
				// value.Seconds is the seconds component only, so a 90-second timeout is logged as
				// 30.
				IronSoftware.Logger.Log(EncryptedStrings.Get(56130) + string.Format(EncryptedStrings.Get(55551), value.Seconds), LogColor);
				_requestTimeout = value;
			}
		}

		public decimal SaveIntervalSeconds
		{
			get
			{
				// Milliseconds divided by the factor from constant 1055; the setter multiplies by
				// the same factor and casts to int, so fractional milliseconds are dropped.
				return (decimal)_saveIntervalMs / EncryptedConstants.GetInt32(1055);
			}
			set
			{
				IronSoftware.Logger.Log(string.Format(EncryptedStrings.Get(55414), value), LogColor);
				_saveIntervalMs = (int)(value * EncryptedConstants.GetInt32(1055));
				if (_saveTimer != null)
				{
					// Change applies the new value as both due time and period of a running timer;
					// before Start only the field changes, and the timer uses it when created.
					_saveTimer.Change(_saveIntervalMs, _saveIntervalMs);
				}
			}
		}

		public decimal SendIntervalSeconds
		{
			get
			{
				return (decimal)_sendIntervalMs / EncryptedConstants.GetInt32(1055);
			}
			set
			{
				IronSoftware.Logger.Log(string.Format(EncryptedStrings.Get(55317), value), LogColor);
				_sendIntervalMs = (int)(value * EncryptedConstants.GetInt32(1055));
				if (_sendTimer != null)
				{
					_sendTimer.Change(_sendIntervalMs, _sendIntervalMs);
				}
			}
		}

		public void Start(string clientKey, ProductInfo product)
		{
			ClientKey = clientKey;
			Product = product;
			IronSoftware.Logger.Log(string.Concat(
				EncryptedStrings.Get(55758),
				product?.Name,
				EncryptedStrings.Get(55702),
				string.Format(EncryptedStrings.Get(55698), SaveIntervalSeconds),
				string.Format(EncryptedStrings.Get(55667), SendIntervalSeconds),
				string.Format(EncryptedStrings.Get(55634), RequestTimeout.Seconds),
				EncryptedStrings.Get(55581)), LogColor);
			// Creating the send timer enables Track. Both timers first fire after one full
			// interval, and neither start method replaces an existing timer, so a second Start
			// adds none.
			StartSendTimer();
			StartSaveTimer();
			// Not awaited: Start returns while stored reports are loaded and posted in the
			// background.
			SendStoredReportsAsync();
		}

		public void Stop()
		{
			if (_sendTimer != null)
			{
				_sendTimer.Dispose();
				_sendTimer = null;
			}
			if (_saveTimer != null)
			{
				_saveTimer.Dispose();
				_saveTimer = null;
			}
			// Runs after both timers are gone so counts gathered since the last save are stored;
			// Track ignores calls from here on.
			SaveUsages();
		}

		public void Track(MethodBase method, string suffix = "")
		{
			if (_sendTimer == null)
			{
				return;
			}
			// Only type and method name form the key, so overloads share a counter unless suffix
			// tells them apart.
			string key = GetMethodKey(method) + suffix;
			lock (_syncRoot)
			{
				if (_usages.TryGetValue(key, out MethodUsage usage))
				{
					usage.Count = usage.Count + 1;
					return;
				}
				// A new key is not incremented here; its starting count comes from the MethodUsage
				// constructor.
				_usages.Add(key, new MethodUsage(ClientKey, key, Product));
			}
		}

		public int GetCount(string key)
		{
			lock (_syncRoot)
			{
				return _usages.TryGetValue(key, out MethodUsage usage) ? usage.Count : 0;
			}
		}

		public void Dispose()
		{
			Stop();
		}

		private void StartSendTimer()
		{
			if (_sendTimer == null)
			{
				_sendTimer = new Timer(OnSendTimer, null, _sendIntervalMs, _sendIntervalMs);
			}
		}

		private void StartSaveTimer()
		{
			if (_saveTimer == null)
			{
				_saveTimer = new Timer(OnSaveTimer, null, _saveIntervalMs, _saveIntervalMs);
			}
		}

		private static string GetMethodKey(MethodBase method)
		{
			return method.DeclaringType.FullName + EncryptedStrings.Get(54952) + method.Name;
		}

		private void OnSaveTimer(object state)
		{
			IronSoftware.Logger.Log(EncryptedStrings.Get(54962), LogColor);
			SaveUsages();
		}

		private void OnSendTimer(object state)
		{
			SendStoredReportsAsync();
		}

		private void SaveUsages()
		{
			IronSoftware.Logger.Log(EncryptedStrings.Get(54904), LogColor);
			// Checked without the lock; an empty dictionary means no report is written.
			if (_usages.Count == 0)
			{
				return;
			}
			try
			{
				UsageReport report;
				lock (_syncRoot)
				{
					// Snapshot and clear share one lock, so each Track call lands either in this
					// report or in a later one; zero-count entries are left out.
					report = new UsageReport(ClientKey, _product?.Name, _usages.Values.Where(usage => usage.Count > 0).ToList());
					_usages.Clear();
				}
				// Saved outside the lock so Track is not blocked by the write; any failure is
				// logged and swallowed.
				report.Save();
				IronSoftware.Logger.Log(EncryptedStrings.Get(54844) + report.Id + EncryptedStrings.Get(54808), LogColor);
			}
			catch (Exception ex)
			{
				IronSoftware.Logger.Log(EncryptedStrings.Get(55241) + ex.Message + EncryptedStrings.Get(54808), LogColor);
			}
		}

		private async Task SendStoredReportsAsync()
		{
			IronSoftware.Logger.Log(EncryptedStrings.Get(54500), LogColor);
			List<UsageReport> reports = LocalStore<UsageReport>.LoadAll();
			if (reports.Count == 0)
			{
				return;
			}
			// Reports without a usage list are skipped and stay stored; each report is sent in
			// turn and deleted only when SendReportAsync returns true, so failed ones are retried
			// on the next tick.
			foreach (UsageReport report in reports.Where(report => report.Usages != null))
			{
				if (await SendReportAsync(report).ConfigureAwait(false))
				{
					report.Delete();
				}
			}
		}

		private async Task<bool> SendReportAsync(UsageReport report)
		{
			IronSoftware.Logger.Log(EncryptedStrings.Get(54276) + report.Id + EncryptedStrings.Get(54296), LogColor);
			if (report.Usages == null)
			{
				IronSoftware.Logger.Log(EncryptedStrings.Get(54782), LogColor);
				// True tells the caller the report needs no resend.
				return true;
			}
			try
			{
				string json = JsonSerializerHelper<MethodUsage>.SerializeList(report.Usages, false);
				// A new client per report, so RequestTimeout applies to this post.
				using (HttpClient client = new HttpClient())
				{
					client.Timeout = RequestTimeout;
					StringContent content = new StringContent(json, Encoding.UTF8, EncryptedStrings.Get(54700));
					// The environment variable, when set, overrides the default endpoint.
					string requestUri = Environment.GetEnvironmentVariable(EndpointVariableName) ?? DefaultEndpoint;
					HttpResponseMessage response = await client.PostAsync(requestUri, content).ConfigureAwait(false);
					IronSoftware.Logger.Log(EncryptedStrings.Get(54717) + string.Format(EncryptedStrings.Get(54675), response.StatusCode), LogColor);
					if (!response.IsSuccessStatusCode)
					{
						IronSoftware.Logger.Log(EncryptedStrings.Get(54639), LogColor);
						// False keeps the report stored for the next send attempt.
						return false;
					}
					IronSoftware.Logger.Log(EncryptedStrings.Get(54619), LogColor);
					return true;
				}
			}
			catch (Exception ex)
			{
				// Occurrences of the default endpoint in the exception text are replaced before
				// logging; any exception, including a timeout, returns false.
				string message = MessageRedactor.Redact(ex.Message, new Dictionary<string, string>
				{
					{ DefaultEndpoint, EncryptedStrings.Get(54533) }
				});
				IronSoftware.Logger.Log(EncryptedStrings.Get(54546) + message + EncryptedStrings.Get(53949), LogColor);
				return false;
			}
		}
	}
}
