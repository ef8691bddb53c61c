/*
 * Exception type in the ScraperException family for a missing resource.
 */
#nullable enable
using System;

namespace Iron.WebScraper.Extensions;

internal class ResourceNotFoundException : ScraperException
{
	/// <summary>
	/// Builds the message by placing the resource name between two stored text fragments, while the
	/// second constructor takes a complete message instead.
	/// </summary>
	public ResourceNotFoundException(string resourceName)
		: base(string.Concat(EncryptedStrings.Get(12534), resourceName, EncryptedStrings.Get(13099)))
	{
	}

	public ResourceNotFoundException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
