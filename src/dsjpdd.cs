/*
 * Supplies a dsjpek whose myyutg is the assembly containing this class and whose myyuth is read
 * from the UTC clock on every access, so two reads can differ. myyuti comes from the constructor
 * and, like the first four settings, can be reassigned later. myyutn is fixed and has no setter.
 */
using System;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
    internal class dsjpdd : dsjpek
    {
        public Assembly myyutg => typeof(dsjpdd).Assembly;

        public DateTime myyuth => DateTime.UtcNow;

        public string myyuti { get; set; }

        private string firstSetting = "BAhfcmdzZGxhY3V0bmVzbmMi";
        private string secondSetting = "dvpt";
        private string thirdSetting = "CAhsZXMoLjVeK1I";
        private string fourthSetting = "msrrkww";
        private readonly string fifthSetting = "CAh8cmdzZGxhY3V0QyI";

        public string myyutj
        {
            get => firstSetting;
            set => firstSetting = value;
        }

        public string myyutk
        {
            get => secondSetting;
            set => secondSetting = value;
        }

        public string myyutl
        {
            get => thirdSetting;
            set => thirdSetting = value;
        }

        public string myyutm
        {
            get => fourthSetting;
            set => fourthSetting = value;
        }

        public string myyutn => fifthSetting;

        public dsjpdd(string key)
        {
            myyuti = key;
        }
    }
}
