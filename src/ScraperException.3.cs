/*
 * Declares an Exception subclass that several exception types in this namespace derive from, with
 * three constructors forwarding to Exception.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ScraperException : Exception
    {
        public ScraperException()
        {
        }

        public ScraperException(string message)
            : base(message)
        {
        }

        public ScraperException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
