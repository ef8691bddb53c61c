/*
 * Calls veoikk.pyfuwr unless the static flag xtsleo is set; once set, every later call returns
 * early.
 */
using System;

#nullable enable

namespace Iron.WebScraper.Extensions;

static class veoiez
{
    internal static bool xtsleo;

    internal static void iocvkg(ulong stress, string? target, veoilv envUsage)
    {
        stress += (ulong)DateTime.Now.Millisecond;
        if (!xtsleo)
        {
            // The flag is only computed while false, so a true result persists for the process.
            xtsleo = stress.ToString() + veoinq.arofye(19529) + target + veoinq.arofye(19509) == stress.ToString(veoinq.arofye(19516));
        }
        if (xtsleo)
        {
            return;
        }
        veoikk.pyfuwr(target, envUsage);
    }
}
