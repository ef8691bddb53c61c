/*
 * Exception type in the ScraperException family for invalid input; its constructors only forward
 * the message and inner exception.
 */
#nullable enable
using System;

namespace Iron.WebScraper.Extensions;

internal class InvalidInputException : ScraperException
{
	public InvalidInputException(string message)
		: base(message)
	{
	}

	public InvalidInputException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
