/*
 * Holds process-wide state around a single lyawhq tracker and two nullable on/off flags.
 * Initialize must run first: it stores the options and builds a lyawge configuration once. Until
 * then, the tracking flag reads as unset and its setter refuses changes. The flag getters cache
 * their value on first successful read. The limit, interval and identifier properties pass
 * straight through to the tracker, and Track forwards calls to it only while tracking reads true.
 */
#nullable enable
using System;
using System.Diagnostics;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
    internal static class ScraperDiagnostics
    {
        private static readonly lyawhq tracker;

        /// <summary>
        /// Null means not yet read. The getter retries the read on each access while Configuration
        /// is null, because ReadTrackingEnabled returns null then.
        /// </summary>
        private static bool? trackingEnabled;

        private static bool? debugEnabled;

        private static lyawge? configuration;

        private static lyawhb? settings;

        public static bool TrackingEnabled
        {
            get
            {
                bool? flag = trackingEnabled;
                if (!flag.HasValue)
                {
                    trackingEnabled = ReadTrackingEnabled();
                }
                if (trackingEnabled.HasValue)
                {
                    return trackingEnabled.Value;
                }
                // Reached only while the cache is still null, which for this flag means before
                // Initialize.
                return lyawix.bsyjqw(1) != 0;
            }
            set
            {
                // Changes are refused, with a log line, until Initialize has set Configuration or
                // when its jjynex is false, and the cached value is left untouched in both cases.
                if (Configuration == null)
                {
                    IronSoftware.Logger.Log(lyawiw.bsyjqt(53283), (ConsoleColor)lyawix.bsyjqw(2));
                    return;
                }
                if (!Configuration.jjynex)
                {
                    IronSoftware.Logger.Log(lyawiw.bsyjqt(55291), (ConsoleColor)lyawix.bsyjqw(2));
                    return;
                }
                trackingEnabled = value;
                if (value)
                {
                    IronSoftware.Logger.Log(lyawiw.bsyjqt(55224), (ConsoleColor)lyawix.bsyjqw(2));
                    // True hands the configuration's jjynef and the stored Settings to the
                    // tracker, while false calls uwwvgd instead.
                    tracker.uwwvgc(Configuration?.jjynef, Settings);
                    return;
                }
                IronSoftware.Logger.Log(lyawiw.bsyjqt(55143), (ConsoleColor)lyawix.bsyjqw(2));
                tracker.uwwvgd();
            }
        }

        public static bool DebugEnabled
        {
            get
            {
                bool? flag = debugEnabled;
                if (!flag.HasValue)
                {
                    debugEnabled = ReadDebugEnabled();
                }
                if (debugEnabled.HasValue)
                {
                    return debugEnabled.Value;
                }
                return lyawix.bsyjqw(1) != 0;
            }
            set
            {
                // Unlike TrackingEnabled, there is no Configuration check here, and once a value
                // is stored later reads never consult ReadDebugEnabled.
                debugEnabled = value;
                if (debugEnabled.Value)
                {
                    IronSoftware.Logger.Log(lyawiw.bsyjqt(55066), (ConsoleColor)lyawix.bsyjqw(2));
                    return;
                }
                IronSoftware.Logger.Log(lyawiw.bsyjqt(55096), (ConsoleColor)lyawix.bsyjqw(2));
            }
        }

        public static lyawge? Configuration
        {
            get
            {
                return configuration;
            }
            private set
            {
                configuration = value;
            }
        }

        public static lyawhb? Settings
        {
            get
            {
                return settings;
            }
            private set
            {
                settings = value;
            }
        }

        public static decimal FirstLimit
        {
            get
            {
                return tracker.uplsuk;
            }
            set
            {
                tracker.uplsuk = value;
            }
        }

        public static decimal SecondLimit
        {
            get
            {
                return tracker.uplsul;
            }
            set
            {
                tracker.uplsul = value;
            }
        }

        public static TimeSpan Interval
        {
            get
            {
                return tracker.uplsuj;
            }
            set
            {
                tracker.uplsuj = value;
            }
        }

        public static string Identifier
        {
            set
            {
                tracker.uplsum = value;
            }
        }

        public static void Track(MethodBase? method, params object[] arguments)
        {
            // Does nothing when tracking reads false or the method is null, so callers need not
            // check either first.
            if (!TrackingEnabled || method == null)
            {
                return;
            }
            tracker.uwwvge(method, arguments);
        }

        public static void Initialize(string key, lyawhb options)
        {
            // Only the first call takes effect; later calls return at once even with a different
            // key or options.
            if (Configuration != null)
            {
                return;
            }
            IronSoftware.Logger.Log(lyawiw.bsyjqt(55002), (ConsoleColor)lyawix.bsyjqw(2));
            // Settings is set before lyawge.vdwpup because that call receives Settings, and
            // Configuration must exist before the flag reads below so they read from it instead of
            // staying unset.
            Settings = options;
            Configuration = lyawge.vdwpup(key, Settings);
            if (TrackingEnabled)
            {
                tracker.uwwvgc(key, options);
            }
            if (DebugEnabled)
            {
                lyawhr.yepxmn(key, options);
            }
        }

        private static bool? ReadDebugEnabled()
        {
            // Without a debugger the result is never null, so it is cached on first read even
            // before Initialize; with one, it stays unset until Configuration exists and then
            // comes from jjynev.
            if (Debugger.IsAttached)
            {
                lyawge? config = Configuration;
                if (config == null)
                {
                    return null;
                }
                return config.jjynev;
            }
            return lyawix.bsyjqw(1) != 0;
        }

        private static bool? ReadTrackingEnabled()
        {
            lyawge? config = Configuration;
            if (config == null)
            {
                return null;
            }
            return config.jjynew;
        }

        static ScraperDiagnostics()
        {
            tracker = new lyawhq();
            trackingEnabled = null;
            debugEnabled = null;
        }
    }
}
