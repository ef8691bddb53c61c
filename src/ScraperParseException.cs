/*
 * Derives from ScraperException with message and message-plus-inner constructors, and adds a
 * static lookup turning an integer code into a negative result.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ScraperParseException : ScraperException
    {
        public ScraperParseException(string message)
            : base(message)
        {
        }

        public ScraperParseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        internal static int MapCode(int code)
        {
            int result;
            // Subtracting 144 lets the switch work on offsets 0 to 14, of which eleven have
            // entries: 147 gives offset 3 and returns -30, while 145, 146, 149, 153 and any code
            // outside 144 to 158 fall to the default -1.
            switch (code - 144)
            {
            case 0:
                result = -28;
                break;
            case 3:
                result = -30;
                break;
            case 4:
                result = -21;
                break;
            case 6:
                result = -15;
                break;
            case 7:
                result = -17;
                break;
            case 8:
                result = -20;
                break;
            case 10:
                result = -22;
                break;
            case 11:
                result = -32;
                break;
            case 12:
                result = -24;
                break;
            case 13:
                result = -18;
                break;
            case 14:
                result = -27;
                break;
            default:
                result = -1;
                break;
            }
            return result;
        }
    }
}
