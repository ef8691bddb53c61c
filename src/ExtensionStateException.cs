/*
 * Carries extension state errors through the ScraperException base, and maps an input value to a
 * fixed negative code by looking it up in a table offset by 45.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ExtensionStateException : ScraperException
    {
        public ExtensionStateException(string message) : base(message)
        {
        }

        public ExtensionStateException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Subtracts 45 and switches on the result: for example 45 gives case 0 and returns -13,
        /// while 47 gives 2, which has no case, so it returns -1.
        /// </summary>
        internal static int ResolveCode(int value)
        {
            switch (value - 45)
            {
                case 0:
                    return -13;
                case 1:
                    return -11;
                case 3:
                    return -10;
                case 4:
                    return -5;
                case 5:
                    return -8;
                case 7:
                    return -12;
                case 8:
                    return -28;
                case 9:
                    return -15;
                case 10:
                    return -31;
                case 11:
                    return -4;
                case 12:
                    return -29;
                // Any value whose offset has no listed case, including every value below 45, ends
                // here.
                default:
                    return -1;
            }
        }
    }
}
