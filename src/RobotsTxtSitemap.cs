/*
 * Holds a sitemap line's raw value and, when that value parses as an absolute Uri, the Uri itself.
 * UriFormatException is caught so Url stays null, but the ArgumentNullException thrown for a null
 * value is not caught.
 */
using System;
namespace Iron.WebScraper.Extensions;

internal class RobotsTxtSitemap
{
	private Uri url;

	private string rawUrl;

	public Uri Url
	{
		get
		{
			return url;
		}
		private set
		{
			url = value;
		}
	}

	public string RawUrl
	{
		get
		{
			return rawUrl;
		}
		private set
		{
			rawUrl = value;
		}
	}

	internal static RobotsTxtSitemap FromLine(RobotsTxtLine textLine)
	{
		RobotsTxtSitemap sitemap = new RobotsTxtSitemap
		{
			RawUrl = textLine.FieldValue
		};
		try
		{
			sitemap.Url = new Uri(textLine.FieldValue);
			return sitemap;
		}
		catch (UriFormatException)
		{
			return sitemap;
		}
	}
}
