/*
 * Detects the runtime host, the OS platform and the process architecture. The host checks read the
 * APP_RUNTIME_HOST app-context value and fall back to a flag pattern in the process command line.
 * GetOperatingSystem tries the mobile hosts first, then the platforms reported by
 * RuntimeInformation. For each match it calls the corresponding IronEnvironment builder and moves
 * on to the next check when that builder returns null. The two friendly-name methods follow the
 * same order, but they return fixed strings and throw when no platform matches.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Iron.WebScraper.Extensions
{
    internal abstract class IronRuntime
    {
        /// <summary>
        /// An absent or non-string app-context value becomes an empty string, so the StartsWith
        /// checks never see null.
        /// </summary>
        private static string RuntimeHost => AppContext.GetData("APP_RUNTIME_HOST") as string ?? string.Empty;

        public static string GetArchitecture()
        {
            // Arm64 is tested before Is64BitProcess because that flag is also true for a 64-bit
            // ARM process.
            if (RuntimeInformation.ProcessArchitecture == Architecture.Arm64)
            {
                return "ARM 64Bit";
            }
            if (Environment.Is64BitProcess)
            {
                return "64Bit";
            }
            return "32Bit";
        }

        internal static bool IsAndroid()
        {
            if (RuntimeHost.StartsWith("MAUI"))
            {
                return true;
            }
            // Matches a flag such as "__maui__=True", with optional spaces around the equals sign.
            // Unlike the two host checks below, this match is case-sensitive.
            return Regex.Match(Environment.CommandLine, "__maui__\\s*=\\s*True").Success;
        }

        internal static bool IsIos()
        {
            if (RuntimeHost.StartsWith("XAM"))
            {
                return true;
            }
            return Regex.Match(Environment.CommandLine, "__xamarin__\\s*=\\s*True", RegexOptions.IgnoreCase).Success;
        }

        internal static bool IsMacCatalyst()
        {
            if (RuntimeHost.StartsWith("XamarinForms"))
            {
                return true;
            }
            return Regex.Match(Environment.CommandLine, "__xamarin_forms__\\s*=\\s*True", RegexOptions.IgnoreCase).Success;
        }

        public static IronEnvironment.OperatingSystem GetOperatingSystem()
        {
            // Host checks come before the RuntimeInformation checks, so a detected mobile host
            // takes precedence over the OS platform test.
            if (IsIos() || IsMacCatalyst())
            {
                var operatingSystem = IronEnvironment.GetiOS();
                if (operatingSystem is not null)
                {
                    return operatingSystem;
                }
            }
            if (IsAndroid())
            {
                var operatingSystem = IronEnvironment.GetAndroid();
                if (operatingSystem is not null)
                {
                    return operatingSystem;
                }
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                var operatingSystem = IronEnvironment.GetMacOS();
                if (operatingSystem is not null)
                {
                    return operatingSystem;
                }
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                var operatingSystem = IronEnvironment.GetLinux();
                if (operatingSystem is not null)
                {
                    return operatingSystem;
                }
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                var operatingSystem = IronEnvironment.GetWindowsNT();
                if (operatingSystem is not null)
                {
                    return operatingSystem;
                }
            }
            // Fallback that keeps the result non-null: both names are "Unknown", the version is
            // 1.0.0 and the release code is empty.
            return new IronEnvironment.OperatingSystem("Unknown", "Unknown", new Version(1, 0, 0));
        }

        /// <summary>
        /// Yields progressively shorter version strings, longest first, and yields nothing for a
        /// null system or version. Example: 10.0.19045.0 gives "10.0.19045.0", "10.0" and "10",
        /// while 22.4, whose revision is -1, gives "22.4" and "22".
        /// </summary>
        public static IEnumerable<string> GetExtendedVersions(IronEnvironment.OperatingSystem iOperatingSystem)
        {
            if (iOperatingSystem is not null && iOperatingSystem.Version is not null)
            {
                if (iOperatingSystem.Version.Revision > -1)
                {
                    yield return iOperatingSystem.Version.ToString(4);
                }
                if (iOperatingSystem.Version.Minor > -1)
                {
                    yield return iOperatingSystem.Version.ToString(2);
                }
                yield return iOperatingSystem.Version.ToString(1);
            }
            yield break;
        }

        /// <summary>
        /// Returns a display name. The mobile host checks run first, and a host that matches no
        /// platform raises NotSupportedException.
        /// </summary>
        public static string GetFriendlyOsPlatform()
        {
            if (IsIos())
            {
                return "iOS";
            }
            if (IsMacCatalyst())
            {
                return "MacCatalyst";
            }
            if (IsAndroid())
            {
                return "Android";
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                if (!IsIos())
                {
                    return "macos";
                }
                return "iOS";
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                if (!IsAndroid())
                {
                    return "linux";
                }
                return "Android";
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return "windows";
            }
            throw new NotSupportedException("Unknown operating system");
        }

        /// <summary>
        /// Checks in the same order as GetFriendlyOsPlatform but returns lowercase short names such
        /// as "win", "linux" and "android". It also throws NotSupportedException when nothing
        /// matches.
        /// </summary>
        public static string GetFriendlyRuntimePlatform()
        {
            if (IsIos())
            {
                return "ios";
            }
            if (IsMacCatalyst())
            {
                return "maccatalyst";
            }
            if (IsAndroid())
            {
                return "android";
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                return "macos";
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                if (!IsAndroid())
                {
                    return "linux";
                }
                return "android";
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return "win";
            }
            throw new NotSupportedException("Unknown Platform");
        }
    }
}
