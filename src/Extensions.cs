/*
 * Decides whether to activate a product license, and turns any failure into a licensing exception.
 * Validate passes a constant seed to LicenseCheckChain.Evaluate. Run adds the current millisecond
 * to its seed and compares a built string with the formatted seed. A match sets a static flag that
 * skips activation.
 */
#nullable enable
using System;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
	internal static class LicenseActivationStep
	{
		internal static bool Suppressed;

		internal static void Run(ulong seed, string? licenseKey, LicenseProduct product)
		{
			seed += checked((ulong)DateTime.Now.Millisecond);
			string text = seed.ToString() + StringConstants.Get(23415) + licenseKey + StringConstants.Get(23411);
			if (!Suppressed)
			{
				// Once true, Suppressed is never cleared here, so every later Run returns before
				// activating.
				Suppressed = text == seed.ToString(StringConstants.Get(23418));
			}
			if (Suppressed)
			{
				return;
			}
			LicenseActivation.Activate(licenseKey, product);
		}
	}
}
namespace IronWebScraper.Extensions
{
	internal static class LicenseValidator
	{
		public static bool Validate(string? licenseKey, LicenseProduct product)
		{
			try
			{
				ulong num = (ulong)IntConstants.Get(941);
				return LicenseCheckChain.Evaluate(num, licenseKey, product);
			}
			catch (Exception ex)
			{
				LicenseProduct licenseProduct = product;
				string text = ex.Message;
				if (text == null)
				{
					text = "";
				}
				// A null message becomes empty before trimming, so Trim cannot throw inside the
				// handler.
				throw new LicensingException(licenseProduct, text.Trim());
			}
		}
	}
}
