using System;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Has no parameterless constructor; every instance passes a message to ScraperException.
    /// </summary>
    internal class ScraperOperationException : ScraperException
    {
        public ScraperOperationException(string message) : base(message)
        { }
        public ScraperOperationException(string message, System.Exception innerException) : base(message, innerException)
        { }
    }
}
