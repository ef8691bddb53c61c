/*
 * Keeps process-wide license state in static fields and lazily derives two cached flags from it.
 * CheckLicense stores the key and context once, creates the license and then reads both flags.
 * ValidationEvent reflects whether the license is a trial. Respawn reflects the key's validity,
 * but only while a debugger is attached. Check and the FeatureFlag, InvariantInt and
 * RuntimeTimeout properties all go through one shared runtime object.
 */
using System;
using System.Diagnostics;

namespace Iron.WebScraper.Extensions
{
    internal static class IronLicenseExtension
    {
        /// <summary>
        /// This single instance is shared by every check and pass-through property, so values set
        /// through one property are seen by all callers in the process.
        /// </summary>
        private static readonly LicenseRuntime _FilterLisenceRuntimePath = new LicenseRuntime();
        private static bool? _LicenseValid;
        private static bool? _LicenseRespawn;
        private static IronWebScraperLicense? _License;
        private static LicenseContext? _LicenseContext;

        public static bool ValidationEvent
        {
            get
            {
                // LicenseValid returns null while no license exists, so the null is not cached and
                // the check reruns on each read. Once a license is set, the true or false result
                // sticks.
                if (_LicenseValid is null)
                {
                    _LicenseValid = LicenseValid();
                }
                // An unknown state, meaning no license yet, reads as false.
                return _LicenseValid ?? false;
            }
            set
            {
                // Without a license, or with one that is not paid, the setter only logs and
                // discards the value. Only a paid license updates the cache.
                if (_License is null)
                {
                    IronSoftware.Logger.Log($"WebScraper is unlicensed", ConsoleColor.Yellow);
                    return;
                }
                if (!_License.IsPaidLicense)
                {
                    IronSoftware.Logger.Log("WebScraper license is not a paid license", ConsoleColor.Yellow);
                    return;
                }
                _LicenseValid = value;
                var yes = $"WebScraper Trial";
                var no = $"No license";
                // True triggers a runtime check with the stored key and context. False calls
                // Respawn on the runtime instead.
                if (value)
                {
                    IronSoftware.Logger.Log(yes, ConsoleColor.Yellow);
                    _FilterLisenceRuntimePath.CheckLicense(_License?.LicenseKey, LicenseContext);
                }
                else
                {
                    IronSoftware.Logger.Log(no, ConsoleColor.Yellow);
                    _FilterLisenceRuntimePath.Respawn();
                }
            }
        }

        public static bool Respawn
        {
            get
            {
                // With no debugger attached, LicenseRespawn returns false and that value is cached
                // for the rest of the process. With a debugger attached and no license, it returns
                // null and is recomputed on the next read.
                if (_LicenseRespawn is null)
                {
                    _LicenseRespawn = LicenseRespawn();
                }
                return _LicenseRespawn ?? false;
            }
            set
            {
                // Unlike ValidationEvent, this setter stores the value unconditionally and only
                // logs; it does not invoke the respawner.
                _LicenseRespawn = value;
                if (value)
                {
                    IronSoftware.Logger.Log($"WebScraper Trial expired!", ConsoleColor.Yellow);
                }
                else
                {
                    IronSoftware.Logger.Log("Th-th-th-that's all folks!", ConsoleColor.Yellow);
                }
            }
        }

        public static IronWebScraperLicense? License
        {
            get => _License;
            private set => _License = value;
        }

        public static LicenseContext? LicenseContext
        {
            get => _LicenseContext;
            private set => _LicenseContext = value;
        }

        public static decimal FeatureFlag
        {
            get => _FilterLisenceRuntimePath.FeatureFlags;
            set => _FilterLisenceRuntimePath.FeatureFlags = value;
        }

        public static decimal InvariantInt
        {
            get => _FilterLisenceRuntimePath.InvariantInt;
            set => _FilterLisenceRuntimePath.InvariantInt = value;
        }

        public static TimeSpan RuntimeTimeout
        {
            get => _FilterLisenceRuntimePath.MarkTime;
            set => _FilterLisenceRuntimePath.MarkTime = value;
        }

        public static void Check(System.Reflection.MethodBase? methodBase)
        {
            // Returns silently when the flag is false or no method is given. Otherwise it checks
            // the method with an empty second argument.
            if (!ValidationEvent || methodBase is null)
            {
                return;
            }
            _FilterLisenceRuntimePath.CheckLicense(methodBase, "");
        }

        /// <summary>
        /// Sets the license key on a global context.
        /// </summary>
        public static void CheckLicense(string licenseKey, LicenseContext context)
        {
            // Once a license exists, later calls do nothing, even with a different key or context.
            if (License != null)
            {
                return;
            }
            IronSoftware.Logger.Log("Checking license.", ConsoleColor.Yellow);
            // The context is stored first because Create receives it. The license is then set
            // before the flags are read, since both flags derive from License.
            LicenseContext = context;
            License = IronWebScraperLicense.Create(licenseKey, LicenseContext);
            // This first read computes and caches the trial flag from the license just created.
            if (ValidationEvent)
            {
                _FilterLisenceRuntimePath.CheckLicense(licenseKey, context);
            }
            if (Respawn)
            {
                LicenseRespawner.Respawn(licenseKey, context);
            }
        }

        private static bool? LicenseValid()
        {
            if (License is null)
            {
                return null;
            }
            // The flag means "is a trial", so a paid license yields false here.
            return License.IsTrial;
        }

        private static bool? LicenseRespawn()
        {
            if (Debugger.IsAttached)
            {
                // The null-conditional yields null when no license exists, which leaves the
                // Respawn cache unset.
                return License?.LicenseKeyIsValid;
            }
            else
            {
                return false;
            }
        }
    }
}
