/*
 * Counts calls to library methods and sends those counts to an HTTP endpoint in two stages.
 * LogUsage turns a method and its arguments into a key made of the method's full name plus a
 * coarse summary of each argument, and bumps a counter in the shared _usage dictionary under
 * _lock. The backoff timer and StopTimers move the counted records into a UsagePayloadObject that
 * is saved, then empty the dictionary. The upload timer loads every saved payload, posts it as
 * JSON and deletes each one the server accepted. Nothing is counted until SetUp has started the
 * upload timer, and StopTimers turns counting off again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using IronSoftware;
using Newtonsoft.Json;
using JsonPropertyNameAttribute = System.Text.Json.Serialization.JsonPropertyNameAttribute;

namespace Iron.WebScraper.Extensions
{
    internal partial class CacheTelemetry : IDisposable
    {
        /// <summary>
        /// Timer callbacks run on thread-pool threads while callers keep logging usage, so
        /// counting, rewriting and draining the records in _usage all take this lock.
        /// </summary>
        private readonly object _lock = new();

        /// <summary>
        /// Maps a key built by LogName to the record counting that method-and-argument combination;
        /// ResetTimers empties it each time it stores a payload.
        /// </summary>
        private readonly Dictionary<string, UsageRecordObject> _usage = new();

        // Environment variable for the telemetry endpoint
        private static readonly string TelemetryOverrideVariable = "IRONSOFTWARE_TELEMETRY_URL";

        // Configurable endpoint URL
        private static readonly string TelemetryUrl = "https://ironsoftware.com/Metrics/count/";

        // Default upload interval in milliseconds
        private int TelemetrySendDefaultIntervalMilliseconds = 60000;

        // Default backoff interval in milliseconds
        private int TelemetryBackoffDefaultIntervalMilliseconds = 60000;

        // Blacklist entries
        private static string[] _BlackList = { "" };

        /// <summary>
        /// Drives UploadAsync and also acts as the on/off switch for LogUsage, which counts only
        /// while this field is non-null.
        /// </summary>
        private Timer? _uploadTimer;

        /// <summary>
        /// Drives ResetTimers, which turns the counted usage into a stored payload.
        /// </summary>
        private Timer? _backoffTimer;

        private string? _docGuid;

        private Type? _currentLibraryVersion;

        public string LicenseKey
        {
            get
            {
                return _docGuid;
            }
            set
            {
                // Records counted before the key changes are rewritten too, so a payload built
                // later carries the current key on every record.
                lock (_lock)
                {
                    foreach (var record in _usage.Values)
                    {
                        record.Guid = value;
                    }
                }

                _docGuid = value;
            }
        }

        public Type CurrentLibraryVersion
        {
            get
            {
                return _currentLibraryVersion;
            }
            set
            {
                lock (_lock)
                {
                    foreach (var record in _usage.Values)
                    {
                        // A null type blanks both fields on every existing record rather than
                        // leaving the old values.
                        record.LibraryName = (value != null ? value.Name ?? "" : "");
                        record.LibraryVersion = (value != null ? new AssemblyName(value.Assembly.FullName ?? "").Version?.ToString() ?? "" : "");
                    }
                }

                _currentLibraryVersion = value;
            }
        }

        public TimeSpan Timeout
        {
            get
            {
                return TelemetryTimeout;
            }
            set
            {
                Logger.Log(nameof(Timeout) + " " + string.Format("value set to {0} Seconds", value.Seconds), ConsoleColor.DarkYellow);
                // Used as the HttpClient timeout for each upload request, and read again on every
                // send.
                TelemetryTimeout = value;
            }
        }

        private TimeSpan TelemetryTimeout = TimeSpan.FromSeconds(5);

        public decimal SendInterval
        {
            get
            {
                // The stored milliseconds are divided as integers before conversion, so the value
                // reads back in whole seconds: 2500 ms reads as 2.
                return (decimal)(TelemetrySendDefaultIntervalMilliseconds / 1000);
            }
            set
            {
                Logger.Log(string.Format("Telemetry SendInterval Seconds set to {0}", value), ConsoleColor.DarkYellow);
                // The decimal seconds are scaled and truncated to whole milliseconds, so 2.5
                // becomes 2500 ms.
                TelemetrySendDefaultIntervalMilliseconds = (int)(value * 1000);
                // Before SetUp no timer exists, and the new interval takes effect when
                // StartTimerServiceIfRequired creates it; a running timer restarts with its next
                // tick one full new interval away.
                if (_uploadTimer != null)
                {
                    _uploadTimer.Change(TelemetrySendDefaultIntervalMilliseconds, TelemetrySendDefaultIntervalMilliseconds);
                }
            }
        }

        public decimal BackoffInterval
        {
            get
            {
                return (decimal)(TelemetryBackoffDefaultIntervalMilliseconds / 1000);
            }
            set
            {
                Logger.Log(string.Format("Telemetry BackoffInterval Seconds set to {0}", value), ConsoleColor.DarkYellow);
                // Works like SendInterval, but for the timer that moves counted usage into stored
                // payloads.
                TelemetryBackoffDefaultIntervalMilliseconds = (int)(value * 1000);
                if (_backoffTimer != null)
                {
                    _backoffTimer.Change(TelemetryBackoffDefaultIntervalMilliseconds, TelemetryBackoffDefaultIntervalMilliseconds);
                }
            }
        }

        public string BlackList
        {
            set
            {
                // The setter has no getter; it only adds entries and never removes earlier ones.
                if (string.IsNullOrWhiteSpace(value) == true)
                {
                    throw new ArgumentException("BlackList value is empty!");
                }

                // Only letters, digits, commas and whitespace are allowed, so "a;b" throws while
                // "a, b" is accepted.
                if (value.Any(c => char.IsLetterOrDigit(c) == false && c != ',' && char.IsWhiteSpace(c) == false) == true)
                {
                    throw new ArgumentException("BlackList value contains invalid characters! (Expected CSV string)");
                }

                var blackList = new HashSet<string>(_BlackList ?? Array.Empty<string>());
                // Pieces are split on commas, empty pieces dropped and the rest trimmed, and the
                // HashSet collapses duplicates: "a, b,,a" adds just "a" and "b".
                blackList.UnionWith(value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()));
                _BlackList = blackList.ToArray();
            }
        }

        /// <summary>
        ///    <para>
        ///        If you want to log telemetry, you must set the guid and version. Prior to this, automatic telemetry is suppressed.
        ///    </para>
        ///    <para>
        ///        Records API method name and Version, to see what parts of the Library are popular for usage.
        ///    </para>
        /// </summary>
        /// <param name="guid">A unique license or document identifier</param>
        /// <param name="currentLibraryVersion">Current API version</param>
        public void SetUp(string guid, Type? currentLibraryVersion)
        {
            // The key and type are set first so any records already in _usage are stamped with
            // them before anything is stored.
            LicenseKey = guid;
            CurrentLibraryVersion = currentLibraryVersion;

            Logger.Log(nameof(CacheTelemetry) + " ===============================" +
                       "\r\n\tLibraryName: " + (currentLibraryVersion != null ? currentLibraryVersion.Name : null) +
                       "\r\n" + string.Format("BackoffInterval: {0} Seconds", BackoffInterval) +
                       string.Format("\r\nSendInterval: {0} Seconds", SendInterval) +
                       string.Format("\r\nTimeout: {0} Seconds", Timeout.Seconds) +
                       "\r\n===============================", ConsoleColor.DarkYellow);

            // Uploads payloads stored before this call right away instead of waiting a full
            // interval; the task is not awaited, so SetUp returns while the upload runs.
            _ = UploadAsync();
            // Both timers are created only when absent, so calling SetUp again does not add more
            // timers.
            StartBackoffServiceIfRequired();
            // Creating the upload timer is what lets LogUsage start counting.
            StartTimerServiceIfRequired();
        }

        /// <summary>
        /// Stops the timers and stores the collected usage
        /// </summary>
        public void StopTimers()
        {
            if (_uploadTimer != null)
            {
                // Nulling each field after disposing it lets SetUp create fresh timers later and
                // makes LogUsage stop counting.
                _uploadTimer.Dispose();
                _uploadTimer = null;
            }

            if (_backoffTimer != null)
            {
                _backoffTimer.Dispose();
                _backoffTimer = null;
            }

            // Flushes whatever was counted since the last backoff tick into a stored payload, so a
            // later UploadAsync can still send it.
            ResetTimers();
        }

        public void LogUsage(MethodBase? methodBase, params object?[]? methodParameters)
        {
            if (_uploadTimer == null)
            {
                // Not enabled
                return;
            }

            var methodTelemetryPath = GetName(methodBase);

            var parameters = ParsePayload(methodBase, methodParameters);
            // Each argument is reduced to a summary before it becomes part of the key: for N.C.M
            // called with (3, an empty array) as (count, tags) the key is "N.C.M & count=True &
            // tags=False", so calls with 3 and 5 share one counter.
            var key = LogName(methodTelemetryPath, parameters);

            // Count the method
            lock (_lock)
            {
                // A repeat key only bumps the count; the record keeps the parameters it was
                // created with.
                if (_usage.TryGetValue(key, out var value))
                {
                    // Already contains method, increase count by 1
                    value.Count++;
                    return;
                }

                // A new record takes the key and library type current at this moment; later
                // changes reach it through the property setters.
                _usage.Add(key, new UsageRecordObject(LicenseKey, methodTelemetryPath, CurrentLibraryVersion, parameters));
            }
        }

        /// <summary>
        /// Returns log name built from the method name and its payload.
        /// </summary>
        public string LogName(string name, Dictionary<string, object?>? payload)
        {
            if (payload == null || payload.Count == 0)
            {
                // A call whose parsed payload is empty is keyed by the bare method name, which is
                // also the only key LogCount looks up when its payload is null.
                return name;
            }

            // Values go through ParseSimpleValue again, so a payload holding raw values yields the
            // same key as one already parsed by ParsePayload, entries joined in the dictionary's
            // enumeration order.
            var payloadKey = string.Join(" & ", payload.Select(kv => string.Format("{0}={1}", kv.Key, ParseSimpleValue(kv.Value))));

            return name + " & " + payloadKey;
        }

        /// <summary>
        /// Returns log count.
        /// If <paramref name="payload"/> is null, it will count number of times that class/method is called without counting parameters. Else, it will count how many instances of class/method/parameters are called.
        /// </summary>
        public int LogCount(string name, Dictionary<string, object?>? payload = null)
        {
            // The key is rebuilt exactly as LogUsage builds it, so the payload must have the same
            // entries in the same order to match a record.
            var key = LogName(name, payload);

            lock (_lock)
            {
                return _usage.TryGetValue(key, out var record) ? record.Count : 0;
            }
        }

        public void Dispose()
        {
            // Disposing also flushes the counts that have not been stored yet.
            StopTimers();
        }

        private void StartTimerServiceIfRequired()
        {
            if (_uploadTimer == null)
            {
                // The first tick comes one full interval after creation and then repeats at that
                // interval.
                _uploadTimer = new Timer(OnUploadTimerCallback, null, TelemetrySendDefaultIntervalMilliseconds, TelemetrySendDefaultIntervalMilliseconds);
            }
        }

        private void StartBackoffServiceIfRequired()
        {
            if (_backoffTimer == null)
            {
                // The interval in effect when the timer is created is used until BackoffInterval
                // changes it.
                _backoffTimer = new Timer(OnBackofftTimerCallback, null, TelemetryBackoffDefaultIntervalMilliseconds, TelemetryBackoffDefaultIntervalMilliseconds);
            }
        }

        private static string GetName(MethodBase? methodBase)
        {
            // Produces the declaring type's full name and the method name joined by a dot, for
            // example "N.C.M".
            return methodBase.DeclaringType.FullName + "." + methodBase.Name;
        }

        public Dictionary<string, object?> ParsePayload(MethodBase methodBase, params object?[]? methodParameters)
        {
            var parameters = new Dictionary<string, object?>();

            // Arguments are matched to declared parameters by position.
            ParameterInfo[] methodParameterInfos = methodBase.GetParameters();
            for (var i = 0; i < methodParameterInfos.Length; i++)
            {
                ParameterInfo parameter = methodParameterInfos[i];
                var key = parameter.Name; // Name of parameter
                var type = parameter.ParameterType; // Type of parameter
                // Extra arguments beyond the declared parameters are ignored, and missing ones
                // count as null and are left out of the payload.
                var value = methodParameters != null && i < methodParameters.Length ? methodParameters[i] : null;

                // Parameters without a value are skipped
                if (value != null)
                {
                    // Add properties if complex object
                    if (IsComplexObject(type))
                    {
                        // The argument's properties go into the same dictionary under their own
                        // names, not prefixed by the parameter name, so a later argument's
                        // property with the same name overwrites an earlier one.
                        AddPropertiesToDictionary(type, value, parameters, key);
                    }
                    else
                    {
                        // Only a summary is kept, such as true, false or an enum name, never the
                        // argument itself.
                        parameters[key] = ParseSimpleValue(value);
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// Get name of binding property
        /// </summary>
        private static string GetPropertyName(PropertyInfo propertyInfo)
        {
            JsonPropertyNameAttribute? nameAttribute = propertyInfo.GetCustomAttribute<JsonPropertyNameAttribute>();
            JsonPropertyAttribute? objectAttribute = propertyInfo.GetCustomAttribute<JsonPropertyAttribute>();

            // A System.Text.Json name wins over a Newtonsoft.Json name, which wins over the
            // property's own name.
            return nameAttribute?.Name ?? objectAttribute?.PropertyName ?? propertyInfo.Name;
        }

        /// <summary>
        /// Get parsed value for property
        /// </summary>
        /// <param name="propertyInfo">The property information.</param>
        /// <param name="value">The value.</param>
        private static object? GetPropertyGuid(PropertyInfo propertyInfo, object? value)
        {
            // Here value is the object that owns the property; a null owner gives false, the same
            // result ParseSimpleValue gives for a null value.
            if (value == null)
            {
                return false;
            }

            return ParseSimpleValue(propertyInfo.GetValue(value));
        }

        /// <summary>
        /// Check that property has no JsonIgnoreAttribute of either serializer
        /// </summary>
        private static bool IsBindingProperty(PropertyInfo propertyInfo)
        {
            // A property marked ignored by either serializer is left out of the payload.
            return propertyInfo.GetCustomAttribute<System.Text.Json.Serialization.JsonIgnoreAttribute>() == null && propertyInfo.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() == null;
        }

        /// <summary>
        /// Add properties and values of <paramref name="value"/> to <paramref name="parameters"/>
        /// </summary>
        private static void AddPropertiesToDictionary(Type type, object? value, Dictionary<string, object?> parameters, string propertyName)
        {
            foreach (var pair in GetPropertiesDictionary(type, value, propertyName))
            {
                // Later entries overwrite existing ones with the same name instead of throwing.
                parameters[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Get properties and values with optional <paramref name="propertyName"/>
        /// </summary>
        public static Dictionary<string, object?> GetPropertiesDictionary(Type type, object? value, string? propertyName = null)
        {
            var parameters = new Dictionary<string, object?>();

            if (value != null)
            {
                try
                {
                    // GetProperties with no binding flags returns the public instance and static
                    // properties of the declared type.
                    foreach (PropertyInfo propertyInfo in type.GetProperties())
                    {
                        // Skip json ignore properties
                        if (IsBindingProperty(propertyInfo) == false)
                        {
                            continue;
                        }

                        // Get name of binding property
                        var name = GetPropertyName(propertyInfo);
                        // Each property value is reduced to the same summary ParseSimpleValue
                        // gives for plain arguments.
                        var propertyValue = GetPropertyGuid(propertyInfo, value);

                        parameters[name] = propertyValue;
                    }
                }
                catch (Exception e)
                {
                    // Any failure, such as a property getter throwing or an indexer property that
                    // needs arguments, discards everything gathered so far and leaves a single
                    // entry named after the parameter, or the type when no name is given.
                    Logger.Log(nameof(AddPropertiesToDictionary) + ": failed to parse data class of type " + type.FullName + ": " + e.Message + ". Please report this error to Iron Software.", ConsoleColor.DarkYellow);
                    // Logging error message, will now send this type as binary
                    parameters = new Dictionary<string, object?>() { { propertyName ?? type.Name, true } };
                }
            }

            return parameters;
        }

        /// <summary>
        /// Returns true that contains value; otherwise false
        /// </summary>
        public static object ParseSimpleValue(object? value)
        {
            // A null value counts as absent and gives false.
            if (value == null)
            {
                return false;
            }

            // Arm order matters: a string is IEnumerable, so "" gives false and "abc" gives true;
            // empty arrays and dictionaries give false; an enum gives its name, such as "Monday";
            // a number such as 0 gives true.
            return value switch
            {
                Enum v => v.ToString(),
                bool v => v,
                Array v => v.Length > 0,
                IDictionary v => v.Count > 0,
                IEnumerable v => v.GetEnumerator().MoveNext(),
                _ => true
            };
        }

        private void OnBackofftTimerCallback(object? _)
        {
            Logger.Log(nameof(OnBackofftTimerCallback), ConsoleColor.DarkYellow);
            // Each backoff tick stores whatever has been counted since the previous tick.
            ResetTimers();
        }

        private void OnUploadTimerCallback(object? _)
        {
            // The upload task is not awaited, so the timer thread returns at once.
            _ = UploadAsync();
        }

        /// <summary>
        /// Moves the collected usage into a stored payload
        /// </summary>
        private void ResetTimers()
        {
            Logger.Log(nameof(ResetTimers), ConsoleColor.DarkYellow);

            // With nothing counted no payload is created, so empty payloads are never stored.
            if (_usage.Count == 0)
            {
                return;
            }

            try
            {
                // Consume usage records into payload
                UsagePayloadObject objectToSerialize;
                lock (_lock)
                {
                    // Records with a zero count are dropped, and the snapshot and the clearing
                    // happen under one lock so no increment falls between them.
                    objectToSerialize = new UsagePayloadObject(LicenseKey, CurrentLibraryVersion?.Name, _usage.Values.Where(x => x.Count > 0).ToList());
                    _usage.Clear();
                }

                // Store the payload until it is uploaded
                objectToSerialize.Save();
                // The payload now lives in storage until UploadAsync sends it and deletes it.
                Logger.Log(nameof(ResetTimers) + " stored usage payload: " + objectToSerialize.Id + ".", ConsoleColor.DarkYellow);
            }
            catch (Exception exception)
            {
                // A failure here is only logged; the timer keeps running and the next tick tries
                // again.
                Logger.Log(nameof(ResetTimers) + " exception: " + exception.Message + ".", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Uploads stored payloads and removes those that were sent
        /// </summary>
        private async Task UploadAsync()
        {
            Logger.Log(nameof(UploadAsync), ConsoleColor.DarkYellow);

            // Loads every stored payload, including ones from earlier attempts that failed to
            // send.
            List<UsagePayloadObject> storedPayloads = CachedObject<UsagePayloadObject>.LoadAll();
            if (storedPayloads.Count == 0)
            {
                return;
            }

            foreach (var payload in storedPayloads.Where(x => x.Records != null))
            {
                // Payloads are sent one after another, and only an accepted one is deleted; the
                // rest stay stored and are retried on the next upload.
                if (await ProcessContentToTelemetryServerAsync(payload).ConfigureAwait(false))
                {
                    payload.Delete();
                }
            }
        }

        /// <summary>
        /// Sends collect usage data to server
        /// </summary>
        private async Task<bool> ProcessContentToTelemetryServerAsync(UsagePayloadObject usagePayloadObject)
        {
            Logger.Log(nameof(ProcessContentToTelemetryServerAsync) + ": payload " + usagePayloadObject.Id + "...", ConsoleColor.DarkYellow);

            // A payload without records is reported as handled so the caller may delete it.
            if (usagePayloadObject.Records == null)
            {
                Logger.Log(nameof(ProcessContentToTelemetryServerAsync) + ": no records to process...", ConsoleColor.DarkYellow);
                return true;
            }

            try
            {
                // The records are serialized before the environment variable is checked, so a
                // value of NO still pays for serialization but makes no request.
                var records = JsonHelper<UsageRecordObject>.Serialize(usagePayloadObject.Records, false);
                // A new client is created and disposed for each payload, with the configured
                // timeout.
                using var _client = new HttpClient();

                _client.Timeout = Timeout;

                // Define the JSON content to send in the request
                var content = new StringContent(records, Encoding.UTF8, "application/json");

                var environmentVariable = Environment.GetEnvironmentVariable(TelemetryOverrideVariable);
                // NO disables sending, and the payload is treated as handled so it is not kept.
                if (string.Equals(environmentVariable?.Trim(), "NO", StringComparison.OrdinalIgnoreCase))
                {
                    Logger.Log("Telemetry disabled by " + TelemetryOverrideVariable + ".", ConsoleColor.DarkYellow);
                    return true;
                }

                // Any other set value replaces the default URL and is read again on every send.
                var postURL = environmentVariable ?? TelemetryUrl;

                // Send the POST request
                var response = await _client.PostAsync(postURL, content).ConfigureAwait(false);

                Logger.Log("Telemetry response: " + string.Format("Status code: {0}", response.StatusCode), ConsoleColor.DarkYellow);

                // Any non-success status leaves the payload stored so it is sent again on a later
                // upload.
                if (response.IsSuccessStatusCode == false)
                {
                    Logger.Log("Telemetry request not successful.", ConsoleColor.DarkYellow);
                    return false;
                }

                Logger.Log("Telemetry: success", ConsoleColor.DarkYellow);
                return true;
            }
            catch (Exception exception)
            {
                // Network errors and timeouts are caught here and reported as not sent, so the
                // payload stays stored for retry.
                var jsonException = ErrorFormatter.Format(exception.Message, new Dictionary<string, string> { { TelemetryUrl, "This telemetry distribution can be overridden with the environment variable 'IRONSOFTWARE_TELEMETRY_URL' where IRONSOFTWARE_TELEMETRY_URL == 'NO' or == an alternate upload URL." } });
                Logger.Log("Exception during telemetry:\n " + jsonException + ".\n Contact support@ironsoftware.com if you are concerned.", ConsoleColor.DarkYellow);

                return false;
            }
        }
    }
}
