/*
 * Defines the exception types used by the scraper extensions. WebScraperException is the base for
 * the localized, job-in-progress and cancellation variants, so catching it catches all three.
 * IOExceptionExtensions and ObjectDisposedException derive directly from Exception and fall
 * outside that catch.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class WebScraperException : Exception
    {
        public WebScraperException()
        {
        }

        public WebScraperException(string message) : base(message)
        {
        }

        public WebScraperException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    internal class LocalizedWebScraperException : WebScraperException
    {
        /// <summary>
        /// The one-argument form wraps the given text in a fixed sentence rather than using it as
        /// the message, so "x" becomes "...Source: 'x'." The two-argument form passes the message
        /// through unchanged.
        /// </summary>
        public LocalizedWebScraperException(string message) : base($"Error thrown when generating exception message, but was unable to get a valid exception message. Source: '{message}'.")
        {
        }

        public LocalizedWebScraperException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    internal class IOExceptionExtensions : Exception
    {
        public IOExceptionExtensions()
        {
        }

        public IOExceptionExtensions(string message) : base(message)
        {
        }

        public IOExceptionExtensions(string message, Exception inner) : base(message, inner)
        {
        }
    }

    internal class JobAlreadyInProgressException : WebScraperException
    {
        public JobAlreadyInProgressException(string message) : base(message)
        {
        }

        public JobAlreadyInProgressException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Inside this namespace this name resolves to this class, not
    /// System.OperationCanceledException. A catch for the System type will not catch it.
    /// </summary>
    internal class OperationCanceledException : WebScraperException
    {
        public OperationCanceledException(string message) : base(message)
        {
        }

        public OperationCanceledException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Like the cancellation type, this class shadows the System type of the same name, and a catch
    /// for System.ObjectDisposedException does not catch it.
    /// </summary>
    internal class ObjectDisposedException : Exception
    {
        public ObjectDisposedException()
        {
        }

        public ObjectDisposedException(string message) : base(message)
        {
        }

        public ObjectDisposedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
