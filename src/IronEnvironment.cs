/*
 * Identifies the host operating system and describes it with a name, a version and a release code
 * name. GetOS sorts the host into an enum, first through IronRuntime's iOS, Mac Catalyst and
 * Android host checks, then through an environment variable and well-known system files.
 * OperatingSystem.GetCurrentOS maps that enum to one of the per-platform builders. Each builder
 * reads a version, from Environment.OSVersion or /etc/os-release, and looks up a code name in
 * fixed tables keyed on the major version, or on the minor version for macOS 10. Builders return
 * null when their platform or version is not found, so callers must handle a null OperatingSystem.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;

namespace Iron.WebScraper.Extensions
{
    internal class IronEnvironment
    {
        public enum IOperatingSystem
        {
            Windows,
            Linux,
            Android,
            MacOS,
            iOS,
            Unknown,
        }

        public static IOperatingSystem GetOS()
        {
            // Runtime-host checks run first, so a Xamarin or MAUI host is classified before any
            // file probing. iOS and Mac Catalyst share one enum value.
            if (IronRuntime.IsIos() || IronRuntime.IsMacCatalyst())
            {
                return IOperatingSystem.iOS;
            }
            else if (IronRuntime.IsAndroid())
            {
                return IOperatingSystem.Android;
            }
            // A Linux result is forced when IRONNUGET names an existing directory whose path
            // contains "IronNugetLinux". An unset or empty variable skips this test.
            var LinuxReleasesFolder = System.Environment.GetEnvironmentVariable("IRONNUGET");
            if (!string.IsNullOrEmpty(LinuxReleasesFolder) && LinuxReleasesFolder.Contains("IronNugetLinux") && Directory.Exists(LinuxReleasesFolder))
            {
                return IOperatingSystem.Linux;
            }
            else
            {
                // The kernel ostype file decides for Linux. If the file exists but its text does
                // not start with "Linux", the result is Unknown and the macOS check is never
                // tried.
                if (File.Exists(@"/proc/sys/kernel/ostype"))
                {
                    string osType = File.ReadAllText(@"/proc/sys/kernel/ostype");
                    if (osType.StartsWith("Linux", StringComparison.OrdinalIgnoreCase))
                    {
                        return IOperatingSystem.Linux;
                    }
                    else
                    {
                        return IOperatingSystem.Unknown;
                    }
                }
                else if (File.Exists(@"/System/Library/CoreServices/SystemVersion.plist"))
                {
                    if (GetMacOS() != null)
                    {
                        return IOperatingSystem.MacOS;
                    }
                    return IOperatingSystem.Unknown;
                }
                return IOperatingSystem.Unknown;
            }
        }

        /// <summary>
        /// Immutable description of a detected system: every value is fixed at construction and
        /// exposed through a read-only property.
        /// </summary>
        public class OperatingSystem
        {
            private readonly string fullName;

            private readonly string shortName;

            private readonly Version version;

            private readonly string releaseCode;

            public string FullName => fullName;

            public string ShortName => shortName;

            public Version Version => version;

            public string ReleaseCode => releaseCode;

            internal OperatingSystem(string shortName, string fullName, Version version, string releaseCode = null)
            {
                this.shortName = shortName;
                this.fullName = fullName;
                this.version = version;
                // A null release code is stored as an empty string, so ReleaseCode is never null
                // and ToString prints nothing after "Release: ".
                this.releaseCode = releaseCode ?? string.Empty;
            }

            public static OperatingSystem GetCurrentOS()
            {
                IOperatingSystem oS = GetOS();
                // Unknown maps to null, and a builder that finds nothing also gives null, so the
                // result may be null.
                OperatingSystem result = oS switch
                {
                    IOperatingSystem.iOS => GetiOS(),
                    IOperatingSystem.Linux => GetLinux(),
                    IOperatingSystem.Android => GetAndroid(),
                    IOperatingSystem.MacOS => GetMacOS(),
                    IOperatingSystem.Windows => GetWindowsNT(),
                    _ => null,
                };
                return result;
            }

            public override string ToString()
            {
                // Example: for Ubuntu 22.04 this gives "Detected operating system: Ubuntu
                // (ubuntu). Version: 22.4. Release: Jammy Jellyfish".
                return string.Concat("Detected operating system: ", fullName, " (", shortName, ")", string.Format(". Version: {0}", version), ". Release: ", releaseCode);
            }
        }

        internal static OperatingSystem GetWindowsNT()
        {
            var version = GetWindowsVersion();
            if (version == null)
            {
                return null;
            }
            // GetWindowsReleaseCodeName always returns null, so the stored release code ends up
            // empty.
            return new OperatingSystem("Windows", "Windows", version, GetWindowsReleaseCodeName(version));
        }

        internal static OperatingSystem GetAndroid()
        {
            if (IronRuntime.IsAndroid())
            {
                // The Android version comes from Environment.OSVersion, and its major number
                // selects the code name.
                return new OperatingSystem("Android", "Android", System.Environment.OSVersion.Version, GetAndroidReleaseCodeName(System.Environment.OSVersion.Version));
            }
            return null;
        }

        internal static OperatingSystem GetLinux()
        {
            bool linuxVersion = GetLinuxVersion(out var os, out var version);
            if (linuxVersion)
            {
                // The short name is the lowercased display name, for example "ubuntu" for
                // "Ubuntu".
                return new OperatingSystem(os?.ToLowerInvariant(), os, version, GetLinuxReleaseCodeName(os, version));
            }
            return null;
        }

        internal static OperatingSystem GetiOS()
        {
            var version = GetMacVersion();
            if (version != null)
            {
                // Both names are "MacCatalyst", and no release code is looked up.
                return new OperatingSystem("MacCatalyst", "MacCatalyst", version, null);
            }
            return null;
        }

        internal static OperatingSystem GetMacOS()
        {
            var version = GetMacVersion();
            if (version == null)
            {
                return null;
            }
            return new OperatingSystem("macOS", "macOS", version, GetmacOSReleaseName( version));
        }

        internal static Version GetWindowsVersion()
        {
            return System.Environment.OSVersion.Version;
        }

        /// <summary>
        /// Reads NAME and VERSION_ID from /etc/os-release. Returns false when the file is missing,
        /// when no NAME line is found, or when the last VERSION_ID line does not parse.
        /// </summary>
        internal static bool GetLinuxVersion(out string os, out Version version)
        {
            os = null;
            version = null;
            string tmp_os = "/etc/os-release";
            if (!File.Exists(tmp_os))
                return false;
            string[] linesOfFile = File.ReadAllLines(tmp_os);
            // Starts false because version was set to null just above. Only a VERSION_ID line can
            // make it true.
            bool returnValue = version is not null;
            foreach (string line in linesOfFile.Where(x => x.StartsWith("NAME=", StringComparison.OrdinalIgnoreCase) || x.StartsWith("VERSION_ID=", StringComparison.OrdinalIgnoreCase)))
            {
                if (line.StartsWith("NAME=", StringComparison.OrdinalIgnoreCase))
                {
                    string osName = line.Substring(5);
                    // Quotes are removed and the name is recased, so NAME="ubuntu" and NAME=UBUNTU
                    // both give "Ubuntu". An empty value falls back to "Linux".
                    string name = ToCapitalWord(osName.Trim('"', '\'').Replace("\"", string.Empty));
                    os = string.IsNullOrEmpty(name) ? "Linux" : name;
                }
                if (line.StartsWith("VERSION_ID=", StringComparison.OrdinalIgnoreCase))
                {
                    string osVersion = line.Substring(11);
                    string versionString = osVersion.Trim('"', '\'').Replace("\"", string.Empty);
                    // Version.TryParse needs at least two parts, so an empty value becomes "0.0"
                    // and a bare major such as 12 becomes "12.0".
                    if (versionString == "")
                        versionString = "0.0";
                    if (versionString.IndexOf(".", StringComparison.OrdinalIgnoreCase) < 0)
                        versionString += ".0";
                    // Each VERSION_ID line overwrites the previous result, so only the last one
                    // counts.
                    returnValue = Version.TryParse(versionString, out version);
                }
            }

            // Success requires both a name and a parsed version.
            return os is not null && returnValue;
        }

        internal static string GetLinuxReleaseCodeName(string os, Version version)
        {
            if (os is null || version is null)
            {
                return null;
            }
            // Only Ubuntu and Debian have tables, keyed on the major version. Other names and
            // unlisted majors give null. Example: 22.04 has major 22, which gives Jammy Jellyfish.
            switch (os.ToLowerInvariant())
            {
                case "ubuntu":
                    return version.Major switch
                    {
                        16 => "Xenial Xerus",
                        18 => "Bionic Beaver",
                        20 => "Focal Fossa",
                        21 => "Hirsute Hippo",
                        22 => "Jammy Jellyfish",
                        23 => "Lunar Lobster",
                        _ => null,
                    };
                case "debian":
                    return version.Major switch
                    {
                        8 => "Jessie",
                        9 => "Stretch",
                        10 => "Buster",
                        11 => "Bullseye",
                        12 => "Bookworm",
                        13 => "Trixie",
                        _ => null,
                    };
                default:
                    return null;
            }
        }

        internal static Version GetMacVersion()
        {
            return System.Environment.OSVersion.Version;
        }

        internal static string GetmacOSReleaseName(Version version)
        {
            // Majors 11 to 14 map directly. Major 10 is split by minor number, so 10.15 gives
            // Catalina. Any other major gives null.
            return version.Major switch
            {
                14 => "Sonoma",
                13 => "Ventura",
                12 => "Monterey",
                11 => "Big Sur",
                10 => version.Minor switch
                {
                    15 => "Catalina",
                    14 => "Mojave",
                    13 => "High Sierra",
                    12 => "Sierra",
                    11 => "El Capitan",
                    10 => "Yosemite",
                    9 => "Mavericks",
                    8 => "Mountain Lion",
                    7 => "Lion",
                    6 => "Snow Leopard",
                    5 => "Leopard",
                    4 => "Tiger",
                    3 => "Panther",
                    2 => "Jaguar",
                    1 => "Puma",
                    0 => "Cheetah",
                    _ => null,
                },
                _ => null,
            };
        }

        private static string GetAndroidReleaseCodeName(Version version)
        {
            if (version is null)
            {
                return null;
            }
            // Majors 5 through 15 have code names. Any other major gives null.
            return version.Major switch
            {
                5 => "Lollipop",
                6 => "Marshmallow",
                7 => "Nougat",
                8 => "Oreo",
                9 => "Pie",
                10 => "Quince Tart",
                11 => "Red Velvet Cake",
                12 => "Snow Cone",
                13 => "Tiramisu",
                14 => "Upside Down Cake",
                15 => "Vanilla Ice Cream",
                _ => null,
            };
        }

        private static string GetWindowsReleaseCodeName(Version version)
        {
            return null;
        }

        /// <summary>
        /// Upper-cases the first character and lower-cases the rest, so "DEBIAN" becomes "Debian".
        /// An empty string comes back unchanged.
        /// </summary>
        private static string ToCapitalWord(string s)
        {
            if (s.Length > 0)
            {
                return char.ToUpperInvariant(s[0]).ToString() + s.Substring(1).ToLowerInvariant();
            }
            return s.ToUpperInvariant();
        }
    }
}
