/*
 * Forwards the license key and product to cnbluz.wseivy, unless a comparison on a string built
 * from the seed has set the static checkSkipped flag.
 */
using System;

namespace Iron.WebScraper.Extensions
{
	internal static class LicenseCheckFinalStep
	{
		internal static void Run(ulong seed, string licenseKey, cnblwk product)
		{
			seed += (ulong)DateTime.Now.Millisecond;
			string composed = seed.ToString() + cnblyf.terneb(24218) + licenseKey + cnblyf.terneb(24216);
			if (!LicenseCheckFinalStep.checkSkipped)
			{
				LicenseCheckFinalStep.checkSkipped = (composed == seed.ToString(cnblyf.terneb(24209)));
			}
			bool flag = LicenseCheckFinalStep.checkSkipped;
			if (flag)
			{
				return;
			}
			cnbluz.wseivy(licenseKey, product);
		}

		/// <summary>
		/// This flag is static and never cleared here, so once it is true every later Run returns
		/// early.
		/// </summary>
		internal static bool checkSkipped;
	}
}
