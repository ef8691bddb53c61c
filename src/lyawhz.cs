/*
 * Yields lyawif objects for directories that exist, searching several roots in a fixed order: the
 * given path, a subfolder of it, the assembly's directory, a directory named by an environment
 * variable, and the given path's parent. sdfllx expands each root into candidate paths, and
 * Directory.Exists filters each candidate at enumeration time. On Linux-like systems a lyawif
 * built from null is also yielded, before the parent root.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
namespace Iron.WebScraper.Extensions
{
	internal class lyawhz : lyawic
	{
		private readonly string padomi;

		/// <summary>
		/// The stored string is not checked here, and sdfllz uses it only as the prefix of the
		/// environment variable name.
		/// </summary>
		public lyawhz(string jiomsu)
		{
			this.padomi = jiomsu;
		}

		/// <summary>
		/// Argument checks and logging wait until the first MoveNext because this is an iterator.
		/// Candidates that do not exist are skipped, so on other systems the result can be empty.
		/// </summary>
		public IEnumerable<lyawia> sdfllz(string jiomsu, Assembly jiomsv)
		{
			if (string.IsNullOrWhiteSpace(jiomsu))
			{
				throw new ArgumentException(lyawiw.bsyjqt(55413) + jiomsu + lyawiw.bsyjqt(55326), lyawiw.bsyjqt(55335));
			}
			if (jiomsv == null)
			{
				throw new ArgumentNullException(lyawiw.bsyjqt(55352), lyawiw.bsyjqt(55345));
			}
			IronSoftware.Logger.Log(string.Concat(lyawiw.bsyjqt(57312), lyawha.bmcgjt(), lyawiw.bsyjqt(57217), lyawha.bmcgjn()), ConsoleColor.Green);
			string assetsPath = jiomsu;
			// This subfolder root is built even if it does not exist, because each of its
			// candidates is filtered on its own below.
			string proxyAssetsPath = Path.Combine(assetsPath, lyawiw.bsyjqt(57219));
			string assemblylocation = Path.GetDirectoryName(jiomsv.Location);
			IEnumerator<string> enumerator = lyawhz.sdfllx(assetsPath).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string d2 = enumerator.Current;
					if (Directory.Exists(d2))
					{
						yield return new lyawif(d2);
					}
				}
			}
			finally
			{
				enumerator?.Dispose();
			}
			enumerator = lyawhz.sdfllx(proxyAssetsPath).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string d = enumerator.Current;
					if (Directory.Exists(d))
					{
						yield return new lyawif(d);
					}
				}
			}
			finally
			{
				enumerator?.Dispose();
			}
			// The paths are compared as exact strings, so the same folder spelled differently is
			// scanned twice. A null or blank assembly directory skips this root.
			if (assetsPath != assemblylocation && !string.IsNullOrWhiteSpace(assemblylocation))
			{
				enumerator = lyawhz.sdfllx(assemblylocation).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						string d3 = enumerator.Current;
						if (Directory.Exists(d3))
						{
							yield return new lyawif(d3);
						}
					}
				}
				finally
				{
					enumerator?.Dispose();
				}
			}
			// The variable name is padomi plus a fixed suffix, upper-cased. An unset or blank
			// value, or one naming no existing directory, skips this root.
			string assetsPathEnv = Environment.GetEnvironmentVariable((this.padomi + lyawiw.bsyjqt(57247)).ToUpper());
			if (!string.IsNullOrWhiteSpace(assetsPathEnv) && Directory.Exists(assetsPathEnv))
			{
				enumerator = lyawhz.sdfllx(assetsPathEnv).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						string d4 = enumerator.Current;
						if (Directory.Exists(d4))
						{
							yield return new lyawif(d4);
						}
					}
				}
				finally
				{
					enumerator?.Dispose();
				}
			}
			// Either check is enough, and this entry carries no path, so Directory.Exists never
			// filters it.
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) || RuntimeInformation.OSDescription.ToLower().Contains(lyawiw.bsyjqt(57260)))
			{
				yield return new lyawif(null);
			}
			// GetParent returns null for a root directory, which leaves commonData null and skips
			// this last root.
			string commonData = Directory.GetParent(jiomsu)?.FullName;
			if (!string.IsNullOrWhiteSpace(commonData))
			{
				enumerator = lyawhz.sdfllx(commonData).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						string d5 = enumerator.Current;
						if (Directory.Exists(d5))
						{
							yield return new lyawif(d5);
						}
					}
				}
				finally
				{
					enumerator?.Dispose();
				}
			}
		}

		/// <summary>
		/// Gives the same candidate order as lyawhy.oskrde but with its own segment strings, and
		/// blank input yields nothing at all.
		/// </summary>
		public static IEnumerable<string> sdfllx(string jiomsu)
		{
			if (string.IsNullOrWhiteSpace(jiomsu))
			{
				yield break;
			}
			string product = lyawha.bmcgjn();
			string project = lyawha.bmcgjt();
			string url;
			lyawgz framework;
			IEnumerator<string> enumerator;
			url = Path.Combine(jiomsu, lyawiw.bsyjqt(57083), project + lyawiw.bsyjqt(57022) + product, lyawiw.bsyjqt(57016));
			yield return url;
			framework = lyawha.bmcgjr();
			if (framework.FrameworkType != project)
			{
				url = Path.Combine(jiomsu, lyawiw.bsyjqt(57083), framework.FrameworkType + lyawiw.bsyjqt(57022) + product, lyawiw.bsyjqt(57016));
				yield return url;
			}
			enumerator = lyawha.bmcgjs(framework).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string frameworkPath = enumerator.Current;
					url = Path.Combine(jiomsu, lyawiw.bsyjqt(57083), framework.FrameworkType + lyawiw.bsyjqt(56924) + frameworkPath + lyawiw.bsyjqt(57022) + product, lyawiw.bsyjqt(57016));
					yield return url;
				}
			}
			finally
			{
				enumerator?.Dispose();
			}
			url = jiomsu;
			yield return url;
		}

		/// <summary>
		/// Maps a fixed set of inputs to negative values, and any input not listed returns -1, the
		/// same as 117.
		/// </summary>
		internal static int sdflly(int jiomsu)
		{
			switch (jiomsu)
			{
				case 100:
					return -56;
				case 102:
					return -6;
				case 103:
					return -61;
				case 105:
					return -3;
				case 107:
					return -57;
				case 108:
					return -25;
				case 114:
					return -31;
				case 115:
					return -8;
				case 116:
					return -11;
				case 117:
					return -1;
				case 119:
					return -26;
				case 124:
					return -16;
				case 126:
					return -23;
				default:
					return -1;
			}
		}
	}
}
