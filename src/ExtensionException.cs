/*
 * Exception type for failures in this extensions namespace; its constructors only forward the
 * message and inner exception to Exception.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ExtensionException : Exception
    {
        public ExtensionException()
        {
        }

        public ExtensionException(string message)
            : base(message)
        {
        }

        public ExtensionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
