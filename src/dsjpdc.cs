/*
 * Copies each value of another dsjpek into read-only fields at construction. The one exception is
 * myyuti, which is replaced by a fixed string, while the source's myyuti is kept separately and
 * exposed as khwlcs. Values that the source changes later, such as those dsjpdd allows through its
 * setters, are not seen by the copy.
 */
using System;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
    internal class dsjpdc : dsjpek
    {
        private readonly Assembly assembly;
        private readonly DateTime timestamp;
        private readonly string maskedKey;
        private readonly string originalKey;
        private readonly string firstSetting;
        private readonly string secondSetting;
        private readonly string thirdSetting;
        private readonly string fourthSetting;
        private readonly string fifthSetting;

        public Assembly myyutg => assembly;
        public DateTime myyuth => timestamp;
        public string myyuti => maskedKey;
        public string khwlcs => originalKey;
        public string myyutj => firstSetting;
        public string myyutk => secondSetting;
        public string myyutl => thirdSetting;
        public string myyutm => fourthSetting;
        public string myyutn => fifthSetting;

        public dsjpdc(dsjpek source)
        {
            assembly = source.myyutg;
            timestamp = source.myyuth;
            firstSetting = source.myyutj;
            originalKey = source.myyuti;
            secondSetting = source.myyutk;
            fifthSetting = source.myyutn;
            // This fixed value is used for myyuti whatever the source holds. The source's own
            // value is kept only in originalKey.
            maskedKey = "BAhAiIIIIIIIIIIIII";
            thirdSetting = source.myyutl;
            fourthSetting = source.myyutm;
        }
    }
}
