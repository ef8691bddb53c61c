/*
 * Exception type in the ScraperException family for failed operations; both constructors only
 * forward the message and optional inner exception.
 */
#nullable enable
using System;

namespace Iron.WebScraper.Extensions;

internal class OperationFailedException : ScraperException
{
	public OperationFailedException(string message)
		: base(message)
	{
	}

	public OperationFailedException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
