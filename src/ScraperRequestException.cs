/*
 * Derives from ScraperException and only forwards a message, optionally with an inner exception,
 * to the base constructors.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ScraperRequestException : ScraperException
    {
        public ScraperRequestException(string message)
            : base(message)
        {
        }

        public ScraperRequestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
