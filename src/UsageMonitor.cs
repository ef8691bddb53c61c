/*
 * Holds process-wide switches and a license record that decide whether calls reach one shared
 * cnblwz monitor. SetLicense stores the cnblwk license and builds LicenseInfo from the key and
 * that license. The IsEnabled and IsDiagnosticsEnabled getters load their values from LicenseInfo
 * the first time it exists. Enabling starts the monitor with the key and license, and disabling
 * stops it through rbirqq. Track hands a method and its arguments to the monitor only while
 * enabled, and the threshold, interval and label properties write straight through to fields of
 * that same monitor.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
    internal static class UsageMonitor
    {
        private static readonly cnblwz monitor = new cnblwz();

        /// <summary>
        /// Null means the setting has not been loaded yet; the getter keeps retrying until a
        /// license provides a value.
        /// </summary>
        private static bool? isEnabled = null;

        private static bool? isDiagnosticsEnabled = null;

        private static cnblwk license;

        public static bool IsEnabled
        {
            get
            {
                // While LicenseInfo is null the read returns null again, so the cached value stays
                // unset and the fallback below is used.
                if (!isEnabled.HasValue)
                {
                    isEnabled = ReadEnabledSetting();
                }
                if (isEnabled.HasValue)
                {
                    return isEnabled.Value;
                }
                return cnblyg.ternee(1) != 0;
            }
            set
            {
                // A change is refused, with only a log line, unless a license is present and its
                // wxaosu flag allows it; the cached value is then left as it was.
                if (LicenseInfo == null)
                {
                    IronSoftware.Logger.Log(cnblyf.terneb(9025), (ConsoleColor)cnblyg.ternee(2));
                    return;
                }
                else if (!LicenseInfo.wxaosu)
                {
                    IronSoftware.Logger.Log(cnblyf.terneb(9192), (ConsoleColor)cnblyg.ternee(2));
                    return;
                }
                isEnabled = value;
                // Turning on passes the license key and License to the monitor; turning off calls
                // rbirqq on the monitor.
                if (value)
                {
                    IronSoftware.Logger.Log(cnblyf.terneb(8802), (ConsoleColor)cnblyg.ternee(2));
                    string key;
                    if (LicenseInfo != null)
                    {
                        key = LicenseInfo.wxaosc;
                    }
                    else
                    {
                        key = null;
                    }
                    monitor.rbirqp(key, License);
                }
                else
                {
                    IronSoftware.Logger.Log(cnblyf.terneb(8841), (ConsoleColor)cnblyg.ternee(2));
                    monitor.rbirqq();
                }
            }
        }

        public static bool IsDiagnosticsEnabled
        {
            get
            {
                if (!isDiagnosticsEnabled.HasValue)
                {
                    isDiagnosticsEnabled = ReadDiagnosticsSetting();
                }
                if (isDiagnosticsEnabled.HasValue)
                {
                    return isDiagnosticsEnabled.Value;
                }
                return cnblyg.ternee(1) != 0;
            }
            set
            {
                // Unlike IsEnabled, this setter does not need a license, and it only logs the new
                // state without calling the monitor.
                isDiagnosticsEnabled = value;
                if (isDiagnosticsEnabled == true)
                {
                    IronSoftware.Logger.Log(cnblyf.terneb(9576), (ConsoleColor)cnblyg.ternee(2));
                }
                else
                {
                    IronSoftware.Logger.Log(cnblyf.terneb(9651), (ConsoleColor)cnblyg.ternee(2));
                }
            }
        }

        public static cnblvn LicenseInfo { get; private set; }

        public static cnblwk License
        {
            get
            {
                return license;
            }
            private set
            {
                license = value;
            }
        }

        /// <summary>
        /// Threshold, interval and label properties store nothing here; they read and write fields
        /// of the shared monitor.
        /// </summary>
        public static decimal PrimaryThreshold
        {
            get
            {
                return monitor.enghxy;
            }
            set
            {
                monitor.enghxy = value;
            }
        }

        public static decimal SecondaryThreshold
        {
            get
            {
                return monitor.enghxz;
            }
            set
            {
                monitor.enghxz = value;
            }
        }

        public static TimeSpan Interval
        {
            get
            {
                return monitor.enghxx;
            }
            set
            {
                monitor.enghxx = value;
            }
        }

        public static string Label
        {
            set
            {
                monitor.enghya = value;
            }
        }

        public static void Track(MethodBase method, params object[] arguments)
        {
            // Reading IsEnabled here may load the cached setting from LicenseInfo first.
            if (!IsEnabled || (object)method == null)
            {
                return;
            }
            monitor.rbirqr(method, arguments);
        }

        public static void SetLicense(string key, cnblwk newLicense)
        {
            // After a LicenseInfo has been built, later calls return early, so the key and license
            // cannot be replaced.
            if (LicenseInfo != null)
            {
                return;
            }
            IronSoftware.Logger.Log(cnblyf.terneb(9616), (ConsoleColor)cnblyg.ternee(2));
            // License is assigned before LicenseInfo is built because yhfphg receives License as
            // its second argument.
            License = newLicense;
            LicenseInfo = cnblvn.yhfphg(key, License);
            // The IsEnabled and IsDiagnosticsEnabled reads come after LicenseInfo is set, so their
            // getters can load values from it.
            if (IsEnabled)
            {
                monitor.rbirqp(key, newLicense);
            }
            if (IsDiagnosticsEnabled)
            {
                cnblxa.vmpkvk(key, newLicense);
            }
        }

        private static bool? ReadDiagnosticsSetting()
        {
            // With a debugger attached, the fallback value is returned whether or not a license is
            // present.
            if (!Debugger.IsAttached)
            {
                cnblvn info = LicenseInfo;
                if (info == null)
                {
                    return null;
                }
                return info.wxaoss;
            }
            return cnblyg.ternee(1) != 0;
        }

        private static bool? ReadEnabledSetting()
        {
            // Returns null without a license so that IsEnabled can try again later; otherwise it
            // returns the license's wxaost flag.
            cnblvn info = LicenseInfo;
            if (info == null)
            {
                return null;
            }
            return info.wxaost;
        }
    }
}
