/*
 * Adds the current millisecond to the seed and builds a string from it and the key. It sets a
 * static flag when that string equals a formatted seed, and calls lyawfq.ujobyi only while the
 * flag is true.
 */
using System;

namespace Iron.WebScraper.Extensions
{
		internal static class lyaweq
		{
			internal static void xrnsfi(ulong seed, string licenseKey, lyawhb product)
			{
				seed += (ulong)DateTime.Now.Millisecond;
				string text = seed.ToString() + lyawiw.bsyjqt(45906) + licenseKey + lyawiw.bsyjqt(45950);
				if (!lyaweq.keyAccepted)
				{
					lyaweq.keyAccepted = (text == seed.ToString(lyawiw.bsyjqt(45943)));
				}
				if (!lyaweq.keyAccepted)
				{
					return;
				}
				lyawfq.ujobyi(licenseKey, product);
			}

			/// <summary>
			/// Assigned only while false, so once true it stays true for later calls through this
			/// method.
			/// </summary>
			internal static bool keyAccepted;
		}
}
