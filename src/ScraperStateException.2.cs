/*
 * Derives from ScraperException and only forwards a message, optionally with an inner exception,
 * to the base constructors.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ScraperStateException : ScraperException
    {
        public ScraperStateException(string message)
            : base(message)
        {
        }

        public ScraperStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
