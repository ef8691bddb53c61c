/*
 * Holds process-wide state for a license object and its settings, records them once through
 * jmipgu, and forwards a group of numeric, time and string settings to one shared dsjpez instance.
 * Two nullable flags are read lazily from the license object and cached, with a fallback from
 * dsjpgh while no value is available. Changes to the first flag and calls to jmipgt are routed to
 * the shared handler.
 */
using System;
using Iron.WebScraper.Extensions;
using IronSoftware;
using IronSoftware.Exceptions;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Diagnostics;

namespace Iron.WebScraper.Extensions
{
    internal static class dsjpey
    {
        /// <summary>
        /// Shared by every property and method here, so values written through flynim, flynin,
        /// flynio and flynip all reach the same handler.
        /// </summary>
        private static readonly dsjpez licenseHandler = new dsjpez();
        private static bool? cachedPrimaryFlag { get; set; }
        private static bool? cachedSecondaryFlag { get; set; }
        public static bool flynii
        {
            get
            {
                // ReadPrimaryFlag returns null while flynik is unset, so the cache stays empty and
                // is read again on the next access.
                if (cachedPrimaryFlag is null)
                {
                    cachedPrimaryFlag = ReadPrimaryFlag();
                }

                if (cachedPrimaryFlag is not null)
                {
                    return cachedPrimaryFlag.Value;
                }

                return dsjpgh.lkbdvi(1) != 0;
            }
            set
            {
                // The value is ignored and nothing is cached unless a license object exists and,
                // if it is a dsjpde, its jqfnil is not false.
                if (flynik == null)
                {
                    Logger.Log(dsjpgg.lkbdvf(12874), (ConsoleColor)dsjpgh.lkbdvi(2));
                    return;
                }

                if (flynik is dsjpde { jqfnil: false, })
                {
                    Logger.Log(dsjpgg.lkbdvf(12988), (ConsoleColor)dsjpgh.lkbdvi(2));
                    return;
                }

                cachedPrimaryFlag = value;
                if (value)
                {
                    Logger.Log(dsjpgg.lkbdvf(13053), (ConsoleColor)dsjpgh.lkbdvi(2));
                    // Enabling passes the license object's jqfnhr and the stored settings to the
                    // handler, and disabling calls nwlvby instead.
                    licenseHandler.nwlvbx(flynik?.jqfnhr, flynil);
                    return;
                }

                Logger.Log(dsjpgg.lkbdvf(15644), (ConsoleColor)dsjpgh.lkbdvi(2));
                licenseHandler.nwlvby();
            }
        }

        public static bool flynij
        {
            get
            {
                // When no debugger is attached, ReadSecondaryFlag returns a non-null fallback that
                // is cached at once, so a license object recorded later does not change this flag.
                if (cachedSecondaryFlag is null)
                {
                    cachedSecondaryFlag = ReadSecondaryFlag();
                }

                if (cachedSecondaryFlag is not null)
                {
                    return cachedSecondaryFlag.Value;
                }

                return dsjpgh.lkbdvi(1) != 0;
            }
            // Unlike the first flag's setter, this one has no checks and only logs which value was
            // set.
            set
            {
                cachedSecondaryFlag = value;
                if (cachedSecondaryFlag.Value)
                {
                    Logger.Log(dsjpgg.lkbdvf(15770), (ConsoleColor)dsjpgh.lkbdvi(2));
                    return;
                }

                Logger.Log(dsjpgg.lkbdvf(15829), (ConsoleColor)dsjpgh.lkbdvi(2));
            }
        }

        public static dsjpde? flynik { get; private set; }

        public static dsjpek flynil { get; private set; }

        public static decimal flynim
        {
            get { return licenseHandler.msyxke; }
            set { licenseHandler.msyxke = value; }
        }

        public static decimal flynin
        {
            get { return licenseHandler.msyxkf; }
            set { licenseHandler.msyxkf = value; }
        }

        public static TimeSpan flynio
        {
            get { return licenseHandler.msyxkd; }
            set { licenseHandler.msyxkd = value; }
        }

        public static string flynip
        {
            set { licenseHandler.msyxkg = value; }
        }

        public static void jmipgt(MethodBase? method, params object[] arguments)
        {
            // Reading flynii here can fill its cache as a side effect.
            if (!flynii || method == null)
            {
                return;
            }

            licenseHandler.nwlvbz(method, arguments);
        }

        public static void jmipgu(string key, dsjpek settings)
        {
            // Only the first successful call takes effect. A failed attempt leaves flynik null, so
            // the method can be called again.
            if (flynik != null) { return; }
            Logger.Log(dsjpgg.lkbdvf(15401), (ConsoleColor)dsjpgh.lkbdvi(2));
            try { flynik = dsjpde.ybokmq(key, settings); }
            catch (LicensingException ex)
            {
                Logger.Log(dsjpgg.lkbdvf(15449) + ex.Message, (ConsoleColor)dsjpgh.lkbdvi(2));
                return;
            }

            // flynik is assigned before flynii is read, so the cache is filled from this license's
            // jqfnik.
            flynil = settings;
            if (flynii)
            {
                licenseHandler.nwlvbx(key, settings);
            }

            if (flynij) { dsjpfa.drarrv(key, settings); }
        }

        private static bool? ReadSecondaryFlag()
        {
            // Only while a debugger is attached does the value come from the license object.
            if (Debugger.IsAttached)
            {
                if (flynik == null)
                {
                    return null;
                }

                return flynik.jqfnij;
            }

            return dsjpgh.lkbdvi(1) != 0;
        }

        private static bool? ReadPrimaryFlag()
        {
            if (flynik == null)
            {
                return null;
            }

            return flynik.jqfnik;
        }
    }
}
