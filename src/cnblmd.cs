/*
 * Checks a license key for a product through a seeded call, wrapping any failure in a
 * LicensingException.
 */
using IronSoftware.Exceptions;
using System;

#nullable enable
namespace Iron.WebScraper.Extensions
{
  internal static class cnblmd
  {
    public static bool jmpbgu(string? licenseKey, cnblwk product, out string? message)
    {
      // Assigned before the try so the catch block can read message.
      message = "";
      try
      {
        ulong seed = (ulong) cnblyg.ternee(38);
        return cnblme.ictsww(seed, licenseKey, product, out message);
      }
      catch (Exception ex)
      {
        // Appends the caught error's text to whatever message already holds, then trims it.
        throw new LicensingException(product, (message + cnblyf.terneb(21147) + ex.Message).Trim());
      }
    }
  }
}
