/*
 * Derives directly from Exception rather than ScraperException, so handlers that catch
 * ScraperException do not catch it; the constructors only forward their arguments.
 */
#nullable enable
using System;

namespace Iron.WebScraper.Extensions;

internal class ScraperInternalException : Exception
{
	public ScraperInternalException()
	{
	}

	public ScraperInternalException(string message)
		: base(message)
	{
	}

	public ScraperInternalException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
