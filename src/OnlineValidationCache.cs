/*
 * Holds a persisted license check result together with the machine and project it was made for,
 * and judges whether it can still be used. sboltd accepts the record only when its required fields
 * are filled, Response is one of the two markers, and the stored sbolsy equals what voarld
 * computes from the current fields; sbolte decides from the timestamp sbolsx when a recheck is
 * due.
 */
using System;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions;

[veoilr(true)]
[veoilq("OnlineValidation")]
internal class OnlineValidationCache : veoilp<OnlineValidationCache>
{
    /// <summary>
    /// Locally validated records go stale after LocalRecheckSeconds, and server validated ones
    /// after ServerRecheckSeconds.
    /// </summary>
    private static readonly int LocalRecheckSeconds = veoinr.arofyh(1038);
    private static readonly int ServerRecheckSeconds = veoinr.arofyh(1039);
    public static readonly string ServerValidated = veoinq.arofye(24253);
    public static readonly string LocallyValidated = veoinq.arofye(24229);
    private string response;
    private string machineId;
    private string projectId;
    [JsonProperty("Response")]
    public string Response { get => response; set => response = value; }

    [JsonProperty("MachineId")]
    public string MachineId { get => machineId; set => machineId = value; }

    [JsonProperty("ProjectId")]
    public string ProjectId { get => projectId; set => projectId = value; }

    [JsonIgnore]
    public override bool sboltd =>
        !string.IsNullOrEmpty(sbolsu)
        && !string.IsNullOrEmpty(Response)
        && !string.IsNullOrEmpty(sbolsv)
        && sbolsw.HasValue
        && !string.IsNullOrEmpty(sbolsy)
        && sbolsy == voarld()
        && (Response == ServerValidated || Response == LocallyValidated);

    [JsonIgnore]
    public override bool sbolte
    {
        get
        {
            if (!sbolsx.HasValue)
            {
                return true;
            }
            // A null Response uses the local interval, and any Response other than the two markers
            // forces a recheck. A ServerValidated record stamped at time T stays fresh until T
            // plus ServerRecheckSeconds.
            if (Response != null && Response != LocallyValidated)
            {
                if (Response != ServerValidated)
                {
                    return true;
                }
                return sbolsx.Value.AddSeconds(ServerRecheckSeconds) < DateTime.UtcNow;
            }
            return sbolsx.Value.AddSeconds(LocalRecheckSeconds) < DateTime.UtcNow;
        }
    }

    public OnlineValidationCache()
    {
    }

    public OnlineValidationCache(string licenseKey, bool fromServer, string productName, DateTime expiry)
    {
        sbolsu = licenseKey;
        Response = fromServer ? ServerValidated : LocallyValidated;
        sbolsv = productName;
        sbolsw = expiry;
        sbolsy = voarld();
    }

    public override string voarld()
    {
        string s = veoinq.arofye(24284);
        object[] args = new object[7]
        {
            sbolsu,
            MachineId,
            ProjectId,
            Response,
            sbolsv,
            sbolsw,
            sbolsx
        };
        // Changing any of these seven values after sbolsy was stored makes sboltd fail until
        // sbolsy is recomputed.
        string text = string.Format(s, args);
        return veoikt.nflejq(text);
    }
}
