/*
 * Turns a base location and an assembly into a lazy sequence of EmbeddedResourceDeployment
 * objects, one for each candidate path. The constructor checks and stores two strings, and every
 * deployment receives them unchanged. sdfllz checks its own arguments, logs, then walks the
 * candidates from oskrde in order, from the most specific subfolder down to the bare base
 * location.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using IronSoftware.Deployment;
namespace Iron.WebScraper.Extensions
{
	internal class lyawhy : lyawic
	{
		private readonly string amfomr;

		private readonly string amfoms;

		/// <summary>
		/// Both arguments must be non-blank, so whitespace-only strings fail here instead of later,
		/// when a deployment is built.
		/// </summary>
		public lyawhy(string jiomsu, string jiomsv)
		{
			if (string.IsNullOrWhiteSpace(jiomsu))
			{
				throw new ArgumentException(lyawiw.bsyjqt(55973) + jiomsu + lyawiw.bsyjqt(55885), lyawiw.bsyjqt(55904));
			}
			if (string.IsNullOrWhiteSpace(jiomsv))
			{
				throw new ArgumentException(lyawiw.bsyjqt(55928) + jiomsv + lyawiw.bsyjqt(55885), lyawiw.bsyjqt(55904));
			}
			this.amfomr = jiomsu;
			this.amfoms = jiomsv;
		}

		/// <summary>
		/// Because this is an iterator, the argument checks and the log call run only when
		/// enumeration starts, not when the method is called.
		/// </summary>
		public IEnumerable<lyawia> sdfllz(string jiomsu, Assembly jiomsv)
		{
			if (string.IsNullOrWhiteSpace(jiomsu))
			{
				throw new ArgumentException(lyawiw.bsyjqt(55808) + jiomsu + lyawiw.bsyjqt(55758), lyawiw.bsyjqt(55767));
			}
			if (jiomsv == null)
			{
				throw new ArgumentNullException(lyawiw.bsyjqt(55794), lyawiw.bsyjqt(55726));
			}
			IronSoftware.Logger.Log(string.Concat(lyawiw.bsyjqt(55647), lyawha.bmcgjt(), lyawiw.bsyjqt(55674), lyawha.bmcgjn()), ConsoleColor.Green);
			string url = jiomsu;
			foreach (string item in lyawhy.oskrde(url))
			{
				yield return new EmbeddedResourceDeployment(item, jiomsv, this.amfomr, this.amfoms);
			}
		}

		/// <summary>
		/// Candidates come in this order: the path built from bmcgjt(), then the same shape using
		/// the FrameworkType from bmcgjr() if it differs, then one path for each value from bmcgjs,
		/// and last the input itself. With a differing FrameworkType and two bmcgjs values, five
		/// paths come out.
		/// </summary>
		public static IEnumerable<string> oskrde(string jiomsu)
		{
			string product = lyawha.bmcgjn();
			string project = lyawha.bmcgjt();
			string url;
			lyawgz framework;
			IEnumerator<string> enumerator;
			url = Path.Combine(jiomsu, lyawiw.bsyjqt(55613), project + lyawiw.bsyjqt(55606) + product, lyawiw.bsyjqt(55600));
			yield return url;
			framework = lyawha.bmcgjr();
			if (framework.FrameworkType != project)
			{
				url = Path.Combine(jiomsu, lyawiw.bsyjqt(55613), framework.FrameworkType + lyawiw.bsyjqt(55606) + product, lyawiw.bsyjqt(55600));
				yield return url;
			}
			enumerator = lyawha.bmcgjs(framework).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string frameworkPath = enumerator.Current;
					url = Path.Combine(jiomsu, lyawiw.bsyjqt(55613), framework.FrameworkType + lyawiw.bsyjqt(55535) + frameworkPath + lyawiw.bsyjqt(55606) + product, lyawiw.bsyjqt(55600));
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
	}
}
