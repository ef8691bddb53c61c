/*
 * Derives directly from Exception rather than ScraperException, so handlers catching
 * ScraperException do not catch it; constructors only forward arguments.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ScraperRuntimeException : Exception
    {
        public ScraperRuntimeException()
        {
        }

        public ScraperRuntimeException(string message)
            : base(message)
        {
        }

        public ScraperRuntimeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
