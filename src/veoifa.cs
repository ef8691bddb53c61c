/*
 * Calls veoifb.nbayxw and rethrows any exception as a LicensingException carrying its trimmed
 * message, or an empty one if the message is null.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions;

static class veoifa
{
    public static bool ydkdig(string? target, veoilv envUsage)
    {
        try
        {
            return veoifb.nbayxw((ulong)veoinr.arofyh(452), target, envUsage);
        }
        catch (Exception ex)
        {
            throw new IronSoftware.Exceptions.LicensingException(envUsage, (ex.Message ?? "").Trim());
        }
    }
}
