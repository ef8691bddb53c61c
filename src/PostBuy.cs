/*
 * Records how often library methods are called, with each argument reduced to a coarse value, then
 * saves and uploads those records. RecordInvocation builds a key from the method and its
 * simplified arguments and counts repeats in `_items`; `_lock` guards that dictionary and the
 * project fields copied into each item. Start must run first: it sets the project data, sends any
 * requests saved earlier and starts two timers. One timer calls FlushItems, which moves the
 * counted items into a saved PostBuyRequest. The other calls SendStoredRequestsAsync, which posts
 * each saved request as JSON and deletes those that succeed; Stop disposes both timers and does a
 * last flush.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IronSoftware;


namespace Iron.WebScraper.Extensions
{
    internal partial class PostBuy : IDisposable
    {
        /// <summary>
        /// The environment variable with this name, when set, overrides APIURLDefault as the POST
        /// target in SendRequestAsync.
        /// </summary>
        private static readonly string APIURLKey = "IRONWEBSCARPER_DATACOLLECTION_API_URL";
        private static readonly string APIURLDefault = "https://telemetry.example/datacollection/api/";

        /// <summary>
        /// Merged with more entries by the ExceptionValueBlacklist setter; the setter replaces the
        /// array rather than changing it in place.
        /// </summary>
        private static string[] _exceptionValueBlacklist = new string[] { "BLOCKED_VALUE" };
        private readonly object _lock = new object();
        /// <summary>
        /// Keyed by GetInvocationKey output, so calls to the same method whose arguments simplify
        /// to the same values share one item and one counter.
        /// </summary>
        private readonly Dictionary<string, PostBuyItem> _items = new Dictionary<string, PostBuyItem>();
        private Timer? _timerItemProcess;
        private Timer? _timerAlive;
        private string? _projectKey;
        private PostBuySettings? _settings;
        /// <summary>
        /// 24 × 60 × 60 × 1000 = 86,400,000 ms.
        /// </summary>
        private int _itemAliveIntervalMS = (((60 * 1000) * 60) * 24);             // 1d
        /// <summary>
        /// 2 × 60 × 1000 = 120,000 ms.
        /// </summary>
        private int _itemProcessIntervalMS = ((60 * 1000) * 2);                   // 2m
        private TimeSpan _webrequestTimeout = TimeSpan.FromSeconds(5);

        public string? ProjectKey
        {
            get
            {
                return this._projectKey;
            }

            // Items already recorded are updated under the lock; items added later get the key
            // through the PostBuyItem constructor in RecordInvocation.
            set
            {
                lock (this._lock)
                {
                    foreach (PostBuyItem item in this._items.Values)
                    {
                        item.ProjectKey = value;
                    }
                }
                this._projectKey = value;
            }
        }
        public PostBuySettings? Settings
        {
            get
            {
                return this._settings;
            }

            // Only items already in `_items` are rewritten here; a null value blanks both name and
            // version on them.
            set
            {
                lock (this._lock)
                {
                    foreach (PostBuyItem item in this._items.Values)
                    {
                        item.ProjectName = (value == null) ? "" : (value.Name ?? "");
                        string projectVersion;
                        if (value != null)
                        {
                            // The entry assembly's full name is parsed back into an AssemblyName
                            // to read its version; when no version is found, the version is "".
                            string assemblyName = value.EntryAssembly.FullName ?? "";
                            Version? version = new AssemblyName(assemblyName).Version;
                            projectVersion = ((version != null) ? version.ToString() : null) ?? "";
                        }
                        else
                        {
                            projectVersion = "";
                        }
                        item.ProjectVersion = projectVersion;
                    }
                }
                this._settings = value;
            }
        }
        public TimeSpan WebRequestTimeout
        {
            get
            {
                return this._webrequestTimeout;
            }
            set
            {
                // `value.Seconds` is only the seconds part of the TimeSpan, so a 90-second timeout
                // is logged as 30.
                Logger.Log("DCA " + string.Format("WebRequestTimeout={0}s", value.Seconds), ConsoleColor.DarkYellow);
                this._webrequestTimeout = value;
            }
        }
        public decimal ItemProcessInterval
        {
            get
            {
                // Integer division truncates before the cast, so 2500 ms reads back as 2.
                return (decimal)(this._itemProcessIntervalMS / 1000);
            }
            set
            {
                Logger.Log(string.Format("DCA ItemProcessInterval={0}s", value), ConsoleColor.DarkYellow);
                // Fractional seconds are kept to the millisecond: 2.5 becomes 2500.
                this._itemProcessIntervalMS = (int)(value * 1000);
                // Reschedules `_timerAlive`, which StartAliveTimer also creates with this
                // interval; the change applies only if Start has already run.
                if (this._timerAlive != null)
                {
                    this._timerAlive.Change(this._itemProcessIntervalMS, this._itemProcessIntervalMS);
                }
            }
        }
        public decimal ItemAliveInterval
        {
            get
            {
                return (decimal)(this._itemAliveIntervalMS / 1000);
            }
            set
            {
                Logger.Log(string.Format("DCA ItemAliveInterval={0}s", value), ConsoleColor.DarkYellow);
                // The cast to int throws OverflowException for values above about 2,147,483
                // seconds.
                this._itemAliveIntervalMS = (int)(value * 1000);
                // Reschedules `_timerItemProcess`, which StartItemProcessTimer also creates with
                // this interval.
                if (this._timerItemProcess != null)
                {
                    this._timerItemProcess.Change(this._itemAliveIntervalMS, this._itemAliveIntervalMS);
                }
            }
        }
        public string ExceptionValueBlacklist
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentException("Value required");
                }
                string text = value;

                // Only letters, digits, commas and whitespace pass; any other character rejects
                // the whole value before anything is merged.
                if (text.Any(c => !char.IsLetterOrDigit(c) && c != ',' && !char.IsWhiteSpace(c)))
                {
                    throw new ArgumentException("String contains non-letter or non-digit. If this is intentional, convert the value to an array and use this property setter.");
                }
                // RemoveEmptyEntries drops only zero-length pieces, so "a, ,b" yields "a", "" and
                // "b" after trimming.
                IEnumerable<string> enumerable = from x in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                                 select x.Trim();

                string[] existing = _exceptionValueBlacklist ?? Array.Empty<string>();

                // A set removes duplicates, so "a,b,a" adds "a" and "b" once each, and entries
                // that are already present stay.
                HashSet<string> hashSet = new HashSet<string>(existing);
                foreach (string value2 in enumerable)
                {
                    hashSet.Add(value2);
                }
                _exceptionValueBlacklist = hashSet.ToArray();
            }
        }
        /// <summary>
        /// Setting the properties first means existing items pick up the key and settings before
        /// the timers start.
        /// </summary>
        public void Start(string? projectKey, PostBuySettings? settings)
        {
            ProjectKey = projectKey;
            this.Settings = settings;
            string?[] array = new string?[7];
            array[0] = "DCA #";
            // A null settings or Name leaves a null element, which string.Concat treats as empty.
            array[1] = (settings != null) ? settings.Name : null;
            array[2] = " ready";
            array[3] = string.Format(". ItemProcessInterval={0}s", this.ItemProcessInterval);
            array[4] = string.Format(", ItemAliveInterval={0}s", this.ItemAliveInterval);
            TimeSpan timeSpan = this.WebRequestTimeout;
            array[5] = string.Format(", WebRequestTimeout={0}s", timeSpan.Seconds);
            array[6] = "\n";
            Logger.Log(string.Concat(array), ConsoleColor.DarkYellow);
            // The task is not awaited, so Start returns while saved requests are still being sent
            // in the background.
            _ = this.SendStoredRequestsAsync();
            // Both starters do nothing if their timer already exists, so a second Start call does
            // not create more timers.
            this.StartAliveTimer();
            this.StartItemProcessTimer();
        }
        public void Stop()
        {
            // Nulling each timer after disposal makes RecordInvocation ignore later calls and lets
            // Start create fresh timers.
            if (this._timerItemProcess != null)
            {
                this._timerItemProcess.Dispose();
                this._timerItemProcess = null;
            }
            if (this._timerAlive != null)
            {
                this._timerAlive.Dispose();
                this._timerAlive = null;
            }
            // Runs after the timers are gone, so callbacks that are not already in progress cannot
            // flush alongside this final flush.
            this.FlushItems();
        }
        public void RecordInvocation(MethodBase method, params object?[]? values)
        {
            // `_timerItemProcess` is non-null only between Start and Stop, so calls outside that
            // window are not counted.
            if (this._timerItemProcess == null)
            {
                return;
            }
            // Key and arguments are computed outside the lock because they only read reflection
            // data and the given values.
            string text = GetMethodKey(method);
            Dictionary<string, object?> dictionary = this.GetArguments(method, values);
            string text2 = this.GetInvocationKey(text, dictionary);
            lock (this._lock)
            {
                if (this._items.TryGetValue(text2, out PostBuyItem? postBuyItem))
                {
                    // A repeat call only raises the counter; the arguments stored on the first
                    // item are kept.
                    postBuyItem.InvocationCount++;
                    return;
                }
                this._items.Add(text2, new PostBuyItem(this.ProjectKey, text, this.Settings, dictionary));
            }
        }
        public string GetInvocationKey(string key, Dictionary<string, object?>? arguments)
        {
            if (arguments == null || arguments.Count == 0)
            {
                return key;
            }

            // Values from GetArguments are simplified again here, so any non-bool value becomes
            // True or False. For example, arguments {url: "x", retry: 3} on key "Ns.T:Get" give
            // "Ns.T:Get&url=True&retry=True"; an enum name such as "Red" also becomes True.
            var keyValuePairs = from x in arguments
                select string.Format("{0}={1}", x.Key, PostBuy.ConvertToSimpleArgument(x.Value));

            string separator = "&";
            string flArguments = string.Join(separator, keyValuePairs);
            
            return key + "&" + flArguments;
        }

        public int GetInvocationCount(string key, Dictionary<string, object?>? arguments = null)
        {
            // Builds the same key as RecordInvocation, so the caller must pass the method key and
            // arguments in the same form to find the item.
            string text = this.GetInvocationKey(key, arguments);
            lock (this._lock)
            {
                PostBuyItem? postBuyItem;
                if (this._items.TryGetValue(text, out postBuyItem))
                {
                    return postBuyItem.InvocationCount;
                }
                return 0;
            }
        }
        public void Dispose()
        {
            this.Stop();
        }
        private void StartItemProcessTimer()
        {
            if (this._timerItemProcess == null)
            {
                // Fires first after `_itemAliveIntervalMS` and then repeats at that interval, each
                // time calling OnItemProcessTimer.
                this._timerItemProcess = new Timer(new TimerCallback(this.OnItemProcessTimer), null, this._itemAliveIntervalMS, this._itemAliveIntervalMS);
            }
        }
        private void StartAliveTimer()
        {
            if (this._timerAlive == null)
            {
                // Fires first after `_itemProcessIntervalMS` and then repeats at that interval,
                // each time calling OnAliveTimer.
                this._timerAlive = new Timer(new TimerCallback(this.OnAliveTimer), null, this._itemProcessIntervalMS, this._itemProcessIntervalMS);
            }
        }
        private static string GetMethodKey(MethodBase method)
        {
            // Overloads share a key because only the type and method name are used, not the
            // parameter types.
            return method.DeclaringType.FullName + ":" + method.Name;
        }
        public Dictionary<string, object?> GetArguments(MethodBase method, params object?[]? values)
        {
            Dictionary<string, object?> dictionary = new Dictionary<string, object?>();
            ParameterInfo[] parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                ParameterInfo param = parameters[i];
                string name = param.Name;
                Type type = param.ParameterType;
                // Missing trailing values count as null, and null arguments are left out of the
                // result entirely.
                object? obj = (values != null && i < values.Length) ? values[i] : null;

                if (obj != null)
                {
                    if (IsComplexType(type))
                    {
                        // Properties are copied in under their own names, not prefixed by the
                        // parameter name, so two complex arguments with a property of the same
                        // name overwrite each other.
                        AddObjectProperties(type, obj, dictionary, name);
                    }
                    else
                    {
                        dictionary[name] = PostBuy.ConvertToSimpleArgument(obj);
                    }
                }
            }
            return dictionary;
        }
        private static void AddObjectProperties(Type type, object? value, Dictionary<string, object?> dictionary, string key)
        {
            Dictionary<string, object?> dictionary2 = GetObjectProperties(type, value, key);
            foreach (KeyValuePair<string, object?> item in dictionary2)
            {
                dictionary[item.Key] = item.Value;
            }
        }
        /// <summary>
        /// Reduces a value to presence information: null gives false, a bool is returned as is, an
        /// enum gives its name, and an array, dictionary or other enumerable gives whether it has
        /// any element. Anything else gives true. A string is an IEnumerable, so "abc" gives true
        /// and "" gives false, and the number 5 gives true.
        /// </summary>
        public static object? ConvertToSimpleArgument(object? value)
        {
            if (value == null)
            {
                return false;
            }
            if (!(value is bool))
            {
                Enum? enum2;
                Array? array;
                IDictionary? idictionary;
                IEnumerable? enumerable;
                if ((enum2 = (value as Enum)) != null)
                {
                    value = enum2.ToString();
                }
                else if ((array = (value as Array)) != null)
                {
                    value = array.Length > 0;
                }
                else if ((idictionary = (value as IDictionary)) != null)
                {
                    value = idictionary.Count > 0;
                }
                else if ((enumerable = (value as IEnumerable)) != null)
                {
                    // Only the first MoveNext is called, so at most one element is read.
                    value = enumerable.GetEnumerator().MoveNext();
                }
                else
                {
                    value = true;
                }
            }
            return value;
        }

        public static Dictionary<string, object?> GetObjectProperties(Type type, object? obj, string? name = null)
        {
            Dictionary<string, object?> dictionary = new Dictionary<string, object?>();
            if (obj != null)
            {
                try
                {
                    // The public properties of the declared type are read, not those of the
                    // runtime type of obj.
                    PropertyInfo[] properties = type.GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        PropertyInfo propertyInfo = properties[i];

                        if (IsSerializable(propertyInfo))
                        {
                            object? value = GetPropertyValue(propertyInfo, obj);
                            string key = GetPropertyName(propertyInfo);
                            dictionary[key] = value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string[] array2 = new string[5];
                    array2[0] = "Exception serializing ";
                    array2[1] = type.FullName;
                    array2[2] = ": ";
                    array2[3] = ex.Message;
                    array2[4] = ". Skipping object type.";
                    Logger.Log(string.Concat(array2), ConsoleColor.DarkYellow);
                    // Partial results are discarded, and the object is reported only as present,
                    // under the parameter name or else the short type name.
                    dictionary = new Dictionary<string, object?>();
                    Dictionary<string, object?> dictionary2 = dictionary;
                    string key2 = name ?? type.Name;
                    dictionary2[key2] = true;
                }
            }
            return dictionary;
        }
        private static bool IsSerializable(PropertyInfo input)
        {
            // A property is left out if it has the JsonIgnore attribute from either
            // System.Text.Json or Newtonsoft.Json.
            if (input.GetCustomAttribute<System.Text.Json.Serialization.JsonIgnoreAttribute>() == null)
            {
                return input.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() == null;
            }
            return false;
        }
        private static string GetPropertyName(PropertyInfo input)
        {

            System.Text.Json.Serialization.JsonPropertyNameAttribute? jsonPropertyNameAttribute = input.GetCustomAttribute<System.Text.Json.Serialization.JsonPropertyNameAttribute>();

            Newtonsoft.Json.JsonPropertyAttribute? newtonPropertyAttribute = input.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>();
            // The name comes from System.Text.Json's JsonPropertyName if present, otherwise from
            // Newtonsoft's JsonProperty, otherwise from the CLR property name.
            string? text = ((jsonPropertyNameAttribute != null) ? jsonPropertyNameAttribute.Name : null);
            if (text == null)
            {
                text = ((newtonPropertyAttribute != null) ? newtonPropertyAttribute.PropertyName : null);
                if (text == null)
                {
                    text = input.Name;
                }
            }
            return text;
        }
        private static object? GetPropertyValue(PropertyInfo input, object? item) {
            if (item == null)
            {
                return false;
            }
            // A getter that throws raises an exception here, which GetObjectProperties catches.
            return PostBuy.ConvertToSimpleArgument(input.GetValue(item));
        }
        private void OnAliveTimer(object? state)
        {
            Logger.Log("DCA alive timer elapsed", ConsoleColor.DarkYellow);
            // Runs on a thread-pool thread and can overlap with the other timer's callback.
            this.FlushItems();
        }
        private void OnItemProcessTimer(object? state)
            => _ = this.SendStoredRequestsAsync();
        private void FlushItems()
        {
            Logger.Log("DCA flushing items", ConsoleColor.DarkYellow);
            // Read before taking the lock; the lock below guards the copy and the clear.
            if (this._items.Count == 0)
            {
                return;
            }
            try
            {
                PostBuyRequest request;
                lock (this._lock)
                {
                    string? projectKey = this.ProjectKey;
                    PostBuySettings? settings = this._settings;
                    string? projectName = (settings != null) ? settings.Name : null;
                    // Items are copied into the request and cleared in one locked step, so a call
                    // recorded in between cannot be lost or saved twice.
                    request = new PostBuyRequest(projectKey, projectName, this._items.Values.Where(x => x.InvocationCount > 0).ToList());
                    this._items.Clear();
                }
                // Saving happens outside the lock so that recording is not blocked by storage; a
                // failure here is logged, and the cleared items are not restored.
                request.Save();
                Logger.Log("DCA stored request " + request.Id + ".", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log("DCA failed to store items: " + ex.Message + ".", ConsoleColor.DarkYellow);
            }
        }
        private async Task SendStoredRequestsAsync()
        {
            Logger.Log("DCA sending stored requests", ConsoleColor.DarkYellow);
            // Loads every request saved by FlushItems, including those left from earlier runs that
            // were not sent.
            List<PostBuyRequest> requests = DataStore<PostBuyRequest>.LoadAll();
            if (requests.Count == 0)
            {
                return;
            }
            foreach (PostBuyRequest request in requests.Where(x => x.Items != null))
            {
                // Requests are sent one at a time; a request is deleted only after it succeeds,
                // and a failed one stays saved for the next timer tick or Start.
                if (await this.SendRequestAsync(request).ConfigureAwait(false))
                {
                    request.Delete();
                }
            }
        }
        private async Task<bool> SendRequestAsync(PostBuyRequest request)
        {
            Logger.Log("DCA sending request " + request.Id + "...", ConsoleColor.DarkYellow);
            // Returning true lets a caller treat a request with no items as done and delete it.
            if (request.Items == null)
            {
                Logger.Log("DCA request has no items", ConsoleColor.DarkYellow);
                return true;
            }
            try
            {
                string json = JsonHelper<PostBuyItem>.Serialize(request.Items, false);
                // A new client is created for each request, so each one's Timeout is set from the
                // current WebRequestTimeout.
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = this.WebRequestTimeout;
                    HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
                    // The variable is read on every send, so changing it takes effect without a
                    // restart.
                    string url = Environment.GetEnvironmentVariable(APIURLKey) ?? APIURLDefault;
                    HttpResponseMessage response = await client.PostAsync(url, content).ConfigureAwait(false);
                    Logger.Log("DCA response: " + string.Format("{0}", response.StatusCode), ConsoleColor.DarkYellow);
                    // A non-success status returns false, so the request stays saved and is sent
                    // again later.
                    if (response.IsSuccessStatusCode)
                    {
                        Logger.Log("DCA request sent", ConsoleColor.DarkYellow);
                        return true;
                    }
                    Logger.Log("DCA request failed", ConsoleColor.DarkYellow);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The default endpoint address in the exception text is replaced with "[api]"
                // before logging; an address taken from the environment variable is not replaced.
                string message = StringHelper.ReplaceAll(ex.Message, new Dictionary<string, string>() { { APIURLDefault, "[api]" } });
                Logger.Log("DCA request error: " + message + ".", ConsoleColor.DarkYellow);
                return false;
            }
        }
    }
}
