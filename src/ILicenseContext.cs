using System;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// The product details as LicenseContext and RedactedLicenseContext implement them.
	/// </summary>
	internal interface ILicenseContext
	{
		Assembly Assembly { get; }

		DateTime Timestamp { get; }

		string Key { get; }

		string Detail1 { get; }

		string Detail2 { get; }

		string Detail3 { get; }

		string Detail4 { get; }
	}
}
