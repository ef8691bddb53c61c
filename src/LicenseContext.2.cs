/*
 * Holds the license context for this assembly. The key is passed in at construction and can be
 * changed later. The four detail strings start from fixed table entries and can be overwritten.
 * The timestamp is read from the clock each time it is accessed.
 */
using System;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
	internal class LicenseContext : ILicenseContext
	{
		public Assembly Assembly
		{
			get
			{
				return typeof(LicenseContext).Assembly;
			}
		}

		public DateTime Timestamp
		{
			get
			{
				// Not cached, so each read returns the current time rather than a creation time.
				return DateTime.UtcNow;
			}
		}

		public string Key
		{
			get
			{
				return this.key;
			}
			set
			{
				this.key = value;
			}
		}

		public string Detail1
		{
			get
			{
				return this.detail1;
			}
			set
			{
				this.detail1 = value;
			}
		}

		public string Detail2
		{
			get
			{
				return this.detail2;
			}
			set
			{
				this.detail2 = value;
			}
		}

		public string Detail3
		{
			get
			{
				return this.detail3;
			}
			set
			{
				this.detail3 = value;
			}
		}

		public string Detail4
		{
			get
			{
				return this.detail4;
			}
			set
			{
				this.detail4 = value;
			}
		}

		public LicenseContext(string key)
		{
			this.Key = key;
		}

		private string key;

		private string detail1 = StringTable.Get(23799);

		private string detail2 = StringTable.Get(23766);

		private string detail3 = StringTable.Get(23728);

		private string detail4 = StringTable.Get(23699);
	}
}
