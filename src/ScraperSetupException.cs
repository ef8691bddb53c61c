/*
 * Derives directly from Exception, not ScraperException, so ScraperException handlers miss it; its
 * three constructors only forward their arguments.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ScraperSetupException : Exception
    {
        public ScraperSetupException()
        {
        }

        public ScraperSetupException(string message)
            : base(message)
        {
        }

        public ScraperSetupException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
