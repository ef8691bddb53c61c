/*
 * Holds editable product details behind IProductInfo. The four settings start with values from
 * EncodedStrings looked up by number, and the license key comes from the constructor. Assembly and
 * Timestamp are not stored but are worked out on each read.
 */
using System;
using System.Reflection;
namespace Iron.WebScraper.Extensions;

internal class ProductInfo : IProductInfo
{
	private string setting1 = EncodedStrings.Get(46998);

	private string setting2 = EncodedStrings.Get(47037);

	private string setting3 = EncodedStrings.Get(46931);

	private string setting4 = EncodedStrings.Get(46970);

	private string licenseKey;

	public Assembly Assembly
	{
		get
		{
			return typeof(ProductInfo).Assembly;
		}
	}

	public DateTime Timestamp
	{
		get
		{
			// Each read returns the current UTC time, so two reads in a row can give different
			// values.
			return DateTime.UtcNow;
		}
	}

	public string LicenseKey
	{
		get
		{
			return licenseKey;
		}
		set
		{
			licenseKey = value;
		}
	}

	public string Setting1
	{
		get
		{
			return setting1;
		}
		set
		{
			setting1 = value;
		}
	}

	public string Setting2
	{
		get
		{
			return setting2;
		}
		set
		{
			setting2 = value;
		}
	}

	public string Setting3
	{
		get
		{
			return setting3;
		}
		set
		{
			setting3 = value;
		}
	}

	public string Setting4
	{
		get
		{
			return setting4;
		}
		set
		{
			setting4 = value;
		}
	}

	public ProductInfo(string licenseKey)
	{
		LicenseKey = licenseKey;
	}
}
