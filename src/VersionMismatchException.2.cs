/*
 * Derives from ScraperException and carries a component name, a current and a required Version,
 * and a lyawhc source. Message rebuilds its text from those fields on every read rather than
 * returning text given to a constructor.
 */
#nullable enable
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal class VersionMismatchException : ScraperException
    {
        /// <summary>
        /// All four fields stay null under the two message constructors; string.Format then renders
        /// the nulls as empty text.
        /// </summary>
        private readonly string? componentName;

        private readonly Version? currentVersion;

        private readonly Version? requiredVersion;

        private readonly lyawhc? source;

        public VersionMismatchException(string message)
            : base(message)
        {
        }

        public VersionMismatchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public VersionMismatchException(string componentName, Version currentVersion, Version requiredVersion, lyawhc source)
        {
            this.componentName = componentName;
            this.currentVersion = currentVersion;
            this.requiredVersion = requiredVersion;
            this.source = source;
        }

        public override string Message
        {
            get
            {
                string text = "";
                string text2 = string.Format(lyawiw.bsyjqt(54190), componentName, currentVersion, requiredVersion);
                string text3 = lyawiw.bsyjqt(54026);
                string text4 = lyawiw.bsyjqt(53960);
                // When source is null, both null-conditional calls yield null and concatenation
                // treats them as empty, leaving only the separator.
                string text5 = source?.uudewr() + lyawiw.bsyjqt(53829) + source?.uudews();
                string text6 = lyawiw.bsyjqt(53874) + text5 + lyawiw.bsyjqt(53726);
                // The array length and every slot index come from lyawix.bsyjqw, so output order
                // follows those returned indices rather than the assignment order below. Any slot
                // left unassigned stays null, and string.Concat adds nothing for it.
                int num = lyawix.bsyjqw(16);
                string[] array = new string[num];
                int num2 = lyawix.bsyjqw(1);
                array[num2] = text;
                int num3 = lyawix.bsyjqw(0);
                array[num3] = text2;
                int num4 = lyawix.bsyjqw(4);
                array[num4] = lyawiw.bsyjqt(53756);
                int num5 = lyawix.bsyjqw(3);
                array[num5] = text3;
                int num6 = lyawix.bsyjqw(13);
                array[num6] = lyawiw.bsyjqt(53756);
                int num7 = lyawix.bsyjqw(14);
                array[num7] = text4;
                int num8 = lyawix.bsyjqw(2);
                array[num8] = lyawiw.bsyjqt(53756);
                int num9 = lyawix.bsyjqw(15);
                array[num9] = text6;
                text = string.Concat(array);
                return text;
            }
        }
    }
}
