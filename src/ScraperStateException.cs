/*
 * Exception for scraper state problems, derived directly from Exception rather than
 * ScraperException, so a catch of ScraperException does not intercept it.
 */
#nullable enable
using System;

namespace Iron.WebScraper.Extensions;

internal class ScraperStateException : Exception
{
	public ScraperStateException()
	{
	}

	public ScraperStateException(string message)
		: base(message)
	{
	}

	public ScraperStateException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
