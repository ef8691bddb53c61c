/*
 * Derives from ScraperException; the one-argument constructor wraps the message between two fixed
 * strings, while the two-argument one passes it unchanged.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ScraperFormattedException : ScraperException
    {
        public ScraperFormattedException(string message)
            : base(lyawiw.bsyjqt(53537) + message + lyawiw.bsyjqt(53454))
        {
        }

        public ScraperFormattedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
