/*
 * Exception type in the ScraperException family for unsupported operations that also carries a
 * static table mapping numeric codes to negative result values.
 */
#nullable enable
using System;

namespace Iron.WebScraper.Extensions;

internal class UnsupportedOperationException : ScraperException
{
	public UnsupportedOperationException(string message)
		: base(message)
	{
	}

	public UnsupportedOperationException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	/// <summary>
	/// Maps exactly ten listed codes to fixed negative values, for example 104 to -49; any other
	/// input, including 0 or negative codes, falls through to -1.
	/// </summary>
	internal static int LookupCode(int code)
	{
		switch (code)
		{
		case 101:
			return -10;
		case 104:
			return -49;
		case 106:
			return -23;
		case 108:
			return -52;
		case 110:
			return -21;
		case 111:
			return -14;
		case 114:
			return -24;
		case 115:
			return -16;
		case 116:
			return -32;
		case 118:
			return -31;
		default:
			return -1;
		}
	}
}
