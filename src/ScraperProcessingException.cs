using System;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Like ScraperOperationException, construction always requires a message, forwarded to ScraperException.
    /// </summary>
    internal class ScraperProcessingException : ScraperException
    {
        public ScraperProcessingException(string message) : base(message)
        { }
        public ScraperProcessingException(string message, System.Exception innerException) : base(message, innerException)
        { }
    }
}
