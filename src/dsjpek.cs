using System;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// The dsjp family's product details, as dsjpdd and dsjpdc implement them.
	/// </summary>
	internal interface dsjpek
	{
		Assembly myyutg { get; }

		DateTime myyuth { get; }

		string myyuti { get; }

		string myyutj { get; }

		string myyutk { get; }

		string myyutl { get; }

		string myyutm { get; }

		string myyutn { get; }
	}
}
