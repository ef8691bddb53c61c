/*
 * Exception type in the ScraperException family whose message is built on demand from a component
 * name, two versions and platform details captured by the four-argument constructor.
 */
#nullable enable
using System;

namespace Iron.WebScraper.Extensions;

internal class VersionMismatchException : ScraperException
{
	private readonly string? componentName;

	private readonly Version? requiredVersion;

	private readonly Version? foundVersion;

	private readonly PlatformInfo? platformInfo;

	/// <summary>
	/// Always built from the fields, never from a message given to the string constructors; those
	/// constructors leave the fields null, which string.Format renders as empty text.
	/// </summary>
	public override string Message
	{
		get
		{
			string text = "";
			string value = string.Format(EncryptedStrings.Get(14016), componentName, requiredVersion, foundVersion);
			string value2 = EncryptedStrings.Get(12597);
			string value3 = EncryptedStrings.Get(12682);
			// If platformInfo is null, both calls yield null, which concatenation treats as empty,
			// leaving only the separator fragment.
			string text2 = platformInfo?.GetPlatform() + EncryptedStrings.Get(12313) + platformInfo?.GetArchitecture();
			string value4 = EncryptedStrings.Get(12337) + text2 + EncryptedStrings.Get(12402);
			// Joins the four parts in a fixed order, placing the same separator fragment between
			// each pair.
			return text + value + EncryptedStrings.Get(12432) + value2 + EncryptedStrings.Get(12432) + value3 + EncryptedStrings.Get(12432) + value4;
		}
	}

	public VersionMismatchException(string message)
		: base(message)
	{
	}

	public VersionMismatchException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	public VersionMismatchException(string componentName, Version requiredVersion, Version foundVersion, PlatformInfo platformInfo)
	{
		this.componentName = componentName;
		this.requiredVersion = requiredVersion;
		this.foundVersion = foundVersion;
		this.platformInfo = platformInfo;
	}
}
