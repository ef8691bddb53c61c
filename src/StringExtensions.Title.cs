using System;

namespace Iron.WebScraper.Extensions
{
    internal static partial class StringExtensions
    {
        public static string FirstLetterToUpperCase(string s, string titlePrefix, string titleSuffix = null, string titleNote = null)
        {
            if (string.IsNullOrEmpty(titlePrefix) && string.IsNullOrEmpty(titleSuffix))
            {
                return s;
            }
            s = s.Trim().Trim(' ').Trim() + ": ";
            s = s + Environment.NewLine + Environment.NewLine;
            if (!string.IsNullOrEmpty(titlePrefix))
            {
                s = $"{s}<title>{titlePrefix}</title>";
            }

            if (string.IsNullOrEmpty(titleSuffix))
            {
                return s.Trim();
            }

            if (string.IsNullOrEmpty(titleNote))
            {
                s = $"{s}<style>h3:first-letter h3:after {{content:\"{titleSuffix.Trim().ToUpper()}\"}}</style>";
            }
            else
            {
                s = $"{s}<style>h3:first-letter h3:after {{content:\"{titleSuffix.Trim().ToUpper()} - {titleNote.Trim()}\"}}</style>";
            }
            return s.Trim();
        }
    }
}
