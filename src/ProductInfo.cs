/*
 * Provides product metadata for the lyawhb base: the assembly containing
 * IronWebScraper.WebScraper, a build timestamp, and five fixed strings looked up through lyawiw.
 * Every getter recomputes its value on each read, and nothing is cached.
 */
using lyaviy.lyavwo;
using System;

namespace Iron.WebScraper.Extensions
{
	internal class ProductInfo : global::lyaviy.lyavwo.lyawhb
	{
		public global::System.Reflection.Assembly trcrpc
		{
			get
			{
				return typeof(global::IronWebScraper.WebScraper).Assembly;
			}
		}
		public global::System.DateTime trcrpd
		{
			get
			{
				// A new license helper is created on every read, so the build time is fetched
				// again each time instead of being stored.
				return new global::IronWebScraper.Licensing.IronWebScraperLicenseHelper().GetBuildTime();
			}
		}
		public string trcrpe
		{
			get
			{
				return lyawiw.bsyjqt(38315);
			}
		}
		public string trcrpf
		{
			get
			{
				return lyawiw.bsyjqt(38209);
			}
		}
		public string trcrpg
		{
			get
			{
				return lyawiw.bsyjqt(38175);
			}
		}
		public string trcrph
		{
			get
			{
				return lyawiw.bsyjqt(38101);
			}
		}
		public string trcrpi
		{
			get
			{
				return lyawiw.bsyjqt(38038);
			}
		}
	}
}
