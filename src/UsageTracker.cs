/*
 * Counts calls to tracked methods and periodically turns those counts into reports that are stored
 * and then posted over HTTP. Track records each call in a dictionary guarded by _syncRoot. The key
 * is the method name plus each argument reduced by Normalize to a boolean or enum name. A save
 * timer moves entries with a positive count into a lyawhs report and calls rgnfmv on it. A send
 * timer loads pending reports through lyawgv<lyawhs>.rgnfms, posts each one and calls rgnfnc after
 * a success. Start must run before Track records anything, and Stop ends recording and flushes
 * what is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using IronSoftware.Logger;
using Newtonsoft.Json;
using System.Text;
using System.Text.Json.Serialization;
using Environment = System.Environment;

namespace Iron.WebScraper.Extensions;

internal partial class UsageTracker : IDisposable
{
    private readonly object _syncRoot = new object();
    /// <summary>
    /// Maps a key from BuildKey to its lyawgr entry; every read and write of it takes _syncRoot.
    /// </summary>
    private readonly Dictionary<string, lyawgr> _entries = new Dictionary<string, lyawgr>();
    private int _sendIntervalMs = lyawix.bsyjqw(1055);
    private int _saveIntervalMs = lyawix.bsyjqw(1056);
    private static readonly string EndpointVariableName = lyawiw.bsyjqt(55503);
    private System.Threading.Timer _sendTimer;
    private System.Threading.Timer _saveTimer;
    private string _identifier;
    private lyawhb _product;
    private static readonly string DefaultEndpoint = lyawiw.bsyjqt(55523);
    private TimeSpan _timeout = System.TimeSpan.FromSeconds(lyawix.bsyjqz(5));
    /// <summary>
    /// Static, so tags added through the Tags setter are shared by every instance and persist after
    /// Stop.
    /// </summary>
    private static string[] _tags = new[] { lyawiw.bsyjqt(55529) };

    public string Identifier
    {
        get { return _identifier; }
        // Existing entries are updated under the lock so that entries saved later carry the new
        // identifier, not the one they were created with.
        set
        {
            lock (_syncRoot)
            {
                foreach (lyawgr entry in _entries.Values)
                {
                    entry.yocmgo = value;
                }
            }

            _identifier = value;
        }
    }


    public lyawhb Product
    {
        get { return _product; }
        // A null product writes empty strings into every entry; otherwise the version is parsed
        // from trcrpc.FullName as an assembly name and is empty when that name has no version.
        set
        {
            lock (_syncRoot)
            {
                foreach (lyawgr entry in _entries.Values)
                {
                    entry.yocmgn = value?.trcrpe ?? "";
                    entry.lomxye = value != null ? new AssemblyName(value.trcrpc.FullName ?? "").Version?.ToString() ?? "" : "";
                }
            }

            _product = value;
        }
    }

    public TimeSpan Timeout
    {
        get { return _timeout; }
        set
        {
            IronSoftware.Logger.Log(lyawiw.bsyjqt(54843) + 
                string.Format(lyawiw.bsyjqt(54756), value.Seconds), ConsoleColor.DarkYellow);
            _timeout = value;
        }
    }

    public decimal SaveIntervalSeconds
    {
        get { return (decimal)_saveIntervalMs / lyawix.bsyjqw(1054); }
        // The value is scaled by the same factor the getter divides by, and the cast truncates
        // toward zero; a running timer gets the new value as both its due time and its period at
        // once.
        set
        {
            IronSoftware.Logger.Log(string.Format(lyawiw.bsyjqt(54776), value), ConsoleColor.DarkYellow);
            _saveIntervalMs = (int)(value * lyawix.bsyjqw(1054));
            if (_saveTimer != null)
                _saveTimer.Change(_saveIntervalMs, _saveIntervalMs);
        }
    }

    public decimal SendIntervalSeconds
    {
        get { return (decimal)_sendIntervalMs / lyawix.bsyjqw(1054); }
        set
        {
            IronSoftware.Logger.Log(
                string.Format(lyawiw.bsyjqt(54677), value), ConsoleColor.DarkYellow);
            _sendIntervalMs = (int)(value * lyawix.bsyjqw(1054));
            if (_sendTimer != null)
                _sendTimer.Change(_sendIntervalMs, _sendIntervalMs);
        }
    }

    public string Tags
    {
        // Only merges: letters, digits, commas and whitespace are accepted, the parts are trimmed
        // and deduplicated, and no tag is ever removed. For example, "a, b,,c" adds a, b and c,
        // and repeating "a" adds nothing.
        set
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException(lyawiw.bsyjqt(54604));
            if (value.Any(character => !char.IsLetterOrDigit(character) && character != ',' && !char.IsWhiteSpace(character)))
                throw new ArgumentException(lyawiw.bsyjqt(54633));
            var parts = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(part => part.Trim());
            var tags = new HashSet<string>(_tags ?? Array.Empty<string>());
            foreach (var part in parts)
            {
                tags.Add(part);
            }

            _tags = tags.ToArray();
        }
    }

    /// <summary>
    /// Sets Identifier before Product so both setters propagate to any entries that already exist.
    /// </summary>
    public void Start(string identifier, lyawhb product)
    {
        Identifier = identifier;
        Product = product;
        string[] message = new[] { lyawiw.bsyjqt(54557),
                product?.trcrpe,
            lyawiw.bsyjqt(54511),
                string.Format(lyawiw.bsyjqt(54403), SaveIntervalSeconds), string.Format(lyawiw.bsyjqt(54362), SendIntervalSeconds),
                string.Format(lyawiw.bsyjqt(54393), Timeout.Seconds),
            lyawiw.bsyjqt(54332)
            };
        IronSoftware.Logger.Log(
            string.Concat(message),
            ConsoleColor.DarkYellow);
        // Each timer starts only if it is not already running, so calling Start twice keeps the
        // original schedule.
        StartSendTimer();
        StartSaveTimer();
        // Not awaited, so reports left pending from an earlier run are sent in the background
        // while Start returns at once.
        _ = SendPendingAsync();
    }

    /// <summary>
    /// Nulling _sendTimer makes Track ignore later calls; calling this again disposes nothing, and
    /// Save returns early once the dictionary is empty.
    /// </summary>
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

        Save();
    }

    public void Track(MethodBase method, params object[] arguments)
    {
        // Calls are recorded only between Start and Stop, which is the period when the send timer
        // exists.
        if (_sendTimer == null)
            return;
        var methodName = GetMethodName(method);
        var values = GetArguments(method, arguments);
        var key = BuildKey(methodName, values);
        lock (_syncRoot)
        {
            // A repeated key only increments the count on the existing entry, so the argument
            // values stored are those of the first call.
            if (_entries.TryGetValue(key, out var entry))
            {
                entry.yocmgq++;
                return;
            }

            _entries.Add(key, new lyawgr(Identifier, methodName, Product, values));
        }
    }

    /// <summary>
    /// Builds the method name followed by each pair formatted and joined with the same separator.
    /// Values are normalized again here, so an enum name that GetArguments stored as a non-empty
    /// string becomes true in the key.
    /// </summary>
    public string BuildKey(string methodName, Dictionary<string, object> values)
    {
        if (values == null || values.Count == 0)
            return methodName;
        var joined = string.Join(lyawiw.bsyjqt(56171), values.Select(pair => string.Format(lyawiw.bsyjqt(55372), pair.Key, Normalize(pair.Value))));
        return methodName + lyawiw.bsyjqt(56171) + joined;
    }

    /// <summary>
    /// Returns 0 for a key that was never tracked or was cleared by Save; values are passed through
    /// BuildKey, so raw arguments and normalized ones with the same shape give the same key.
    /// </summary>
    public int GetCount(string methodName, Dictionary<string, object> values = null)
    {
        var key = BuildKey(methodName, values);
        {
            lock (_syncRoot)
            {
                return _entries.TryGetValue(key, out var entry) ? entry.yocmgq : 0;
            }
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
            _sendTimer = new Timer(OnSendTimer, null, _sendIntervalMs,
                _sendIntervalMs);
        }
    }

    private void StartSaveTimer()
    {
        if (_saveTimer == null)
        {
            _saveTimer = new Timer(OnSaveTimer, null, _saveIntervalMs,
                _saveIntervalMs);
        }
    }

    private static string GetMethodName(MethodBase method)
    {
        return method.DeclaringType.FullName + lyawiw.bsyjqt(56167) + method.Name;
    }

    /// <summary>
    /// Arguments that are null or missing beyond the supplied array are skipped, so they leave no
    /// trace in the key. When uwwvgl accepts a parameter's type, the argument's properties are
    /// flattened in under their own names, and a property can overwrite a same-named parameter or
    /// property added earlier.
    /// </summary>
    public Dictionary<string, object> GetArguments(MethodBase method, params object[] arguments)
    {
        var result = new Dictionary<string, object>();
        var parameters = method.GetParameters();
        for (var index = 0; index < parameters.Length; index++)
        {
            var parameter = parameters[index];
            var parameterType = parameter.ParameterType;
            var argument = arguments is {Length: > 0} && index < arguments.Length ? arguments[index] : null;
            if (argument != null)
            {
                var parameterName = parameter.Name;
                if (uwwvgl(parameterType))
                {
                    AddProperties(parameterType, argument, result, parameterName);
                }
                else
                {
                    result[parameterName] = Normalize(argument);
                }
            }
        }

        return result;
    }

    private static void AddProperties(Type type, object instance, Dictionary<string, object> target, string name)
    {
        var properties = GetProperties(type, instance, name);
        foreach (var property in properties)
        {
            target[property.Key] = property.Value;
        }
    }

    /// <summary>
    /// Reduces a value to presence rather than content. Null gives false, a bool stays as it is and
    /// an enum gives its name. Arrays, dictionaries and other sequences give whether they have any
    /// element, so "" gives false and "abc" gives true. Anything else, such as 42, gives true.
    /// </summary>
    public static object Normalize(object value)
    {
        if (value == null)
            return false;
        return value switch
        {
            bool flag => flag,
            Enum enumValue => enumValue.ToString(),
            Array array => array.Length > 0,
            System.Collections.IDictionary dictionary => dictionary.Count > 0,
            System.Collections.IEnumerable enumerable => enumerable.GetEnumerator().MoveNext(),
            _ => true,
        };
    }

    /// <summary>
    /// A null instance gives an empty result. If reading any property throws, the whole result is
    /// replaced by a single entry under name, or the type name when name is null, set to true.
    /// </summary>
    public static Dictionary<string, object> GetProperties(Type type, object instance, string name = null)
    {
        var result = new Dictionary<string, object>();
        if (instance != null)
        {
            try
            {
                var properties = type.GetProperties();
                for (var index = 0; index < properties.Length; index++)
                {
                    var property = properties[index];
                    if (IsIncluded(property))
                    {
                        var propertyName = GetPropertyName(property);
                        var propertyValue = GetPropertyValue(property, instance);
                        result[propertyName] = propertyValue;
                    }
                }
            }
            catch (Exception exception)
            {
                IronSoftware.Logger.Log(
                    lyawiw.bsyjqt(56037) + type.FullName +
                    lyawiw.bsyjqt(55938) +
                exception.Message +
                lyawiw.bsyjqt(55979), ConsoleColor.DarkYellow);
                result = (new Dictionary<string, object>
                {
                    [name ?? type.Name] = true,
                });
            }
        }

        return result;
    }

    private static bool IsIncluded(PropertyInfo property)
    {
        return property.GetCustomAttribute<System.Text.Json.Serialization.JsonIgnoreAttribute>() == null &&
               property.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() == null;
    }

    private static string GetPropertyName(PropertyInfo property)
    {
        var jsonName = property.GetCustomAttribute<JsonPropertyNameAttribute>();
        var jsonProperty = property.GetCustomAttribute<JsonPropertyAttribute>();
        // The System.Text.Json name takes precedence over the Newtonsoft name, and the CLR
        // property name is used when neither attribute is present.
        return jsonName?.Name ?? jsonProperty?.PropertyName ?? property.Name;
    }

    private static object GetPropertyValue(PropertyInfo property, object instance)
    {
        return instance == null ? (object)false : Normalize(property.GetValue(instance));
    }

    private void OnSaveTimer(object state)
    {
        IronSoftware.Logger.Log(lyawiw.bsyjqt(55849), ConsoleColor.DarkYellow);
        Save();
    }

    private void OnSendTimer(object state)
    {
        _ = SendPendingAsync();
    }

    /// <summary>
    /// The emptiness check is an early exit only; the snapshot itself is taken under the lock.
    /// </summary>
    private void Save()
    {
        IronSoftware.Logger.Log(lyawiw.bsyjqt(55784), ConsoleColor.DarkYellow);
        if (_entries.Count == 0)
            return;
        try
        {
            lyawhs report;
            lock (_syncRoot)
            {
                // The snapshot and the clear happen under a single lock, so calls tracked while
                // rgnfmv runs go into the fresh dictionary; entries whose count is not positive
                // are dropped. If rgnfmv throws, the cleared entries are not put back.
                report = new lyawhs(Identifier, _product?.trcrpe, _entries.Values.Where(entry => entry.yocmgq > 0).ToList());
                _entries.Clear();
            }

            report.rgnfmv();
            IronSoftware.Logger.Log(
                lyawiw.bsyjqt(55691) + report.epwkea +
                lyawiw.bsyjqt(55645), ConsoleColor.DarkYellow);
        }
        catch (Exception exception)
        {
            IronSoftware.Logger.Log(
                lyawiw.bsyjqt(55668) + exception.Message +
                lyawiw.bsyjqt(55645), ConsoleColor.DarkYellow);
        }
    }

    private async Task SendPendingAsync()
    {
        IronSoftware.Logger.Log(lyawiw.bsyjqt(55364), ConsoleColor.DarkYellow);
        // Reports are sent one after another; only a report whose send returns true gets rgnfnc,
        // so failed ones stay pending for the next timer tick.
        var reports = lyawgv<lyawhs>.rgnfms();
        if (reports.Count == 0)
            return;
        // Reports with a null jxpkuy are skipped here and never sent.
        foreach (var report in reports.Where(pending => pending.jxpkuy != null))
        {
            if (await SendAsync(report).ConfigureAwait(false))
            {
                report.rgnfnc();
            }
        }
    }

    private async Task<bool> SendAsync(lyawhs report)
    {
        IronSoftware.Logger.Log(lyawiw.bsyjqt(57252) +
                                       report.epwkea + lyawiw.bsyjqt(57272), ConsoleColor.DarkYellow);
        if (report.jxpkuy == null)
        {
            IronSoftware.Logger.Log(lyawiw.bsyjqt(57182), ConsoleColor.DarkYellow);
            return false;
        }

        try
        {
            var payload = lyawgq<lyawgr>.qclisa(report.jxpkuy, false);
            // A new client is created and disposed for each report, and it uses the Timeout
            // property current at send time.
            using var client = new HttpClient();
            client.Timeout = Timeout;
            var content =
                new StringContent(payload, Encoding.UTF8, 
                    lyawiw.bsyjqt(57100));
            // The environment variable is read on every send, so changing it affects the next
            // report without a restart; when it is unset, DefaultEndpoint is used.
            var endpoint = Environment.GetEnvironmentVariable(EndpointVariableName) !=
                              null
                ? Environment.GetEnvironmentVariable(EndpointVariableName)
                : DefaultEndpoint;
            var response = await client.PostAsync(endpoint, content).ConfigureAwait(false);
            // Any non-success status returns false, so the report stays pending.
            if (!response.IsSuccessStatusCode)
            {
                IronSoftware.Logger.Log(
                    lyawiw.bsyjqt(57117) + string.Format(lyawiw.bsyjqt(57139), response.StatusCode), ConsoleColor.DarkYellow);
                IronSoftware.Logger.Log(lyawiw.bsyjqt(56972), ConsoleColor.DarkYellow);
                return false;
            }

            IronSoftware.Logger.Log(lyawiw.bsyjqt(57039), ConsoleColor.DarkYellow);
            return true;
        }
        catch (Exception exception)
        {
            // The exception message is passed to lyawgg.meigcy with a map from DefaultEndpoint to
            // another string, and the result is logged; the method then returns false.
            var message = lyawgg.meigcy(exception.Message,
                new Dictionary<string, string>
                {
                    [DefaultEndpoint] = lyawiw.bsyjqt(57015)
                });
            IronSoftware.Logger.Log(
                lyawiw.bsyjqt(56926) + message +
                lyawiw.bsyjqt(56873), ConsoleColor.DarkYellow);
        }

        return false;
    }
}
