/*
 * Freezes the values of a cnblwk instance into readonly fields so they can be read later without
 * changing. The constructor reads the source's assembly, timestamp, name and four detail strings,
 * and the getters only return what was stored. The copies happen inside a switch-driven loop whose
 * inner cases each read one member of the source. The source's own name is kept under
 * OriginalName, while vcejuw returns a string from cnblyf.terneb instead.
 */
using System;
using System.IO.Compression;
using System.Reflection;
using System.Collections.Concurrent;

namespace Iron.WebScraper.Extensions
{
    internal class AssemblyInfoSnapshot : cnblwk
    {
        /// <summary>
        /// Every field is readonly and assigned only in the constructor, so a snapshot does not
        /// change when the source's setters are called later.
        /// </summary>
        private readonly Assembly assembly;
        /// <summary>
        /// Holds vcejuv as read once from the source; an AssemblyInfo source returns
        /// DateTime.UtcNow on every read, so this keeps the moment of capture instead of a moving
        /// clock.
        /// </summary>
        private readonly DateTime timestamp;
        private readonly string name;
        private readonly string originalName;
        private readonly string firstDetail;
        private readonly string secondDetail;
        private readonly string thirdDetail;
        private readonly string fourthDetail;
        public Assembly vcejuu
        {
            get
            {
                return assembly;
            }
        }

        public DateTime vcejuv
        {
            get
            {
                return timestamp;
            }
        }

        /// <summary>
        /// Unlike the other getters this does not echo the source: name is only assigned from
        /// cnblyf.terneb, and the source's vcejuw value is exposed through OriginalName.
        /// </summary>
        public string vcejuw
        {
            get
            {
                return name;
            }
        }

        public string OriginalName
        {
            get
            {
                return originalName;
            }
        }

        public string vcejux
        {
            get
            {
                return firstDetail;
            }
        }

        public string vcejuy
        {
            get
            {
                return secondDetail;
            }
        }

        public string vcejuz
        {
            get
            {
                return thirdDetail;
            }
        }

        public string vcejva
        {
            get
            {
                return fourthDetail;
            }
        }

        public AssemblyInfoSnapshot(cnblwk source)
        {
            assembly = source.vcejuu;
            int field = cnbllz.vmpmpi(32);
            int step = cnblyg.ternee(17) ^ cnblyg.ternee(1073);
            bool matched;
            // The loop runs until step is 76 and field is -65 at the same time. When step is 76,
            // the inner switch on field copies one member and picks the next field value. Both
            // values are XORed with cnblyg.ternee results after each pass, so the order of the
            // copies follows those values, not the order of the cases.
            while (step != 76 || field != -65)
            {
                switch (step)
                {
                    case 75:
                        step = 12;
                        break;
                    case 76:
                        matched = true;
                        switch (field)
                        {
                            case -73:
                                originalName = source.vcejuw;
                                field = -2;
                                break;
                            case -72:
                                secondDetail = source.vcejuy;
                                field = -7;
                                break;
                            case -71:
                                timestamp = source.vcejuv;
                                field = cnblww.bcolry(50);
                                break;
                            case -70:
                                firstDetail = source.vcejux;
                                field = -4;
                                break;
                            case -69:
                                fourthDetail = source.vcejva;
                                field = -5;
                                break;
                            case -68:
                                name = cnblyf.terneb(18392);
                                field = -13;
                                break;
                            case -67:
                                thirdDetail = source.vcejuz;
                                field = -1;
                                break;
                            case -66:
                                field = -6;
                                break;
                            // A field value with no case leaves matched false, which sends step to
                            // 10 instead of advancing field.
                            default:
                                matched = false;
                                break;
                        }

                        if (matched)
                        {
                            field ^= cnblyg.ternee(1070);
                            step = cnblyg.ternee(12);
                        }
                        else
                        {
                            step = 10;
                        }

                        break;
                    case 77:
                        field = cnbllz.vmpmpi(32);
                        step = cnblyg.ternee(17);
                        break;
                    case 78:
                        field ^= cnblyg.ternee(1070);
                        step = cnblyg.ternee(12);
                        break;
                    default:
                        step = cnblyg.ternee(12);
                        break;
                }

                step ^= cnblyg.ternee(1073);
            }
        }
    }

}
