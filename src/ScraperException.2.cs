/*
 * Base exception for the scraper's input, operation, resource, unsupported-operation and
 * version-mismatch exceptions, offering the three usual Exception constructors.
 */
#nullable enable
using System;

namespace Iron.WebScraper.Extensions;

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
