/*
 * Makes a read-only copy of another license context with Key replaced by a fixed table string,
 * while the real key stays available through OriginalKey. All other values, including the
 * timestamp, are copied once in the constructor. Later changes to the source context, or the
 * passing of time, do not show through.
 */
using System;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
	internal class RedactedLicenseContext : ILicenseContext
	{
		public Assembly Assembly
		{
			get
			{
				return this.assembly;
			}
		}

		public DateTime Timestamp
		{
			get
			{
				return this.timestamp;
			}
		}

		public string Key
		{
			get
			{
				return this.key;
			}
		}

		public string OriginalKey
		{
			get
			{
				return this.originalKey;
			}
		}

		public string Detail1
		{
			get
			{
				return this.detail1;
			}
		}

		public string Detail2
		{
			get
			{
				return this.detail2;
			}
		}

		public string Detail3
		{
			get
			{
				return this.detail3;
			}
		}

		public string Detail4
		{
			get
			{
				return this.detail4;
			}
		}

		public RedactedLicenseContext(ILicenseContext source)
		{
			this.assembly = source.Assembly;
			this.timestamp = source.Timestamp;
			this.key = StringTable.Get(23808);
			// Kept separately so code holding this copy can still reach the key that was replaced.
			this.originalKey = source.Key;
			this.detail1 = source.Detail1;
			this.detail2 = source.Detail2;
			this.detail3 = source.Detail3;
			this.detail4 = source.Detail4;
		}

		private readonly Assembly assembly;

		private readonly DateTime timestamp;

		private readonly string key;

		private readonly string originalKey;

		private readonly string detail1;

		private readonly string detail2;

		private readonly string detail3;

		private readonly string detail4;
	}
}
