/*
 * Starts the check chain at veoiga.lmaiex with a looked-up seed. Any exception is rethrown as a
 * licensing exception carrying the message gathered so far.
 */
using System;

namespace Iron.WebScraper.Extensions;

internal static class veoifz
{
	public static bool rwwjnv(string licenseKey, veoilv product, out string message)
	{
		message = "";
		try
		{
			ulong seed = (ulong)veoinr.arofyh(571);
			return veoiga.lmaiex(seed, licenseKey, product, out message);
		}
		catch (Exception ex)
		{
			throw new IronSoftware.Exceptions.LicensingException(product, (message + veoinq.arofye(16807) + ex.Message).Trim());
		}
	}
}
