/*
 * Captures an IProductInfo into a read-only copy whose values are fixed once the constructor
 * finishes. The constructor reads each source property once. The license key is replaced with a
 * value from EncodedStrings, and the source's own key is kept in OriginalLicenseKey.
 */
using System;
using System.Reflection;
namespace Iron.WebScraper.Extensions;

internal class ProductInfoSnapshot : IProductInfo
{
	private readonly Assembly assembly;

	private readonly DateTime timestamp;

	private readonly string licenseKey;

	private readonly string originalLicenseKey;

	private readonly string setting1;

	private readonly string setting2;

	private readonly string setting3;

	private readonly string setting4;

	public Assembly Assembly
	{
		get
		{
			return assembly;
		}
	}

	public DateTime Timestamp
	{
		get
		{
			return timestamp;
		}
	}

	public string LicenseKey
	{
		get
		{
			return licenseKey;
		}
	}

	public string OriginalLicenseKey
	{
		get
		{
			return originalLicenseKey;
		}
	}

	public string Setting1
	{
		get
		{
			return setting1;
		}
	}

	public string Setting2
	{
		get
		{
			return setting2;
		}
	}

	public string Setting3
	{
		get
		{
			return setting3;
		}
	}

	public string Setting4
	{
		get
		{
			return setting4;
		}
	}

	public ProductInfoSnapshot(IProductInfo source)
	{
		assembly = source.Assembly;
		// The timestamp is read only once here, so a source that computes the time on every read,
		// such as ProductInfo, is frozen at the moment of capture.
		timestamp = source.Timestamp;
		licenseKey = EncodedStrings.Get(47090);
		originalLicenseKey = source.LicenseKey;
		setting1 = source.Setting1;
		setting2 = source.Setting2;
		setting3 = source.Setting3;
		setting4 = source.Setting4;
	}
}
