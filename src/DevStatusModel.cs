/*
 * Records, for one machine and project, whether a development mode is allowed ("Free") or refused
 * ("Locked"), keyed as "MachineId-ProjectId". The full constructor copies identifiers from a
 * Dependency, sets the response and stores a digest last. IsValid recomputes the digest. IsExpired
 * treats a record as stale twelve hours after Timestamp. Extract loads a stored record through the
 * inherited DeserializeIfPresentPopulatedAndNotExpired, passing a key built the same way as Key.
 */
using System;
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming
// ReSharper disable once CheckNamespace
namespace Iron.WebScraper.Extensions;
#pragma warning disable CS1591

[StorageName("DevStatus")]
[DeserializationCodeGeneration(false)]
internal class DevStatusModel : BaseJSONModel<DevStatusModel>
{
    /// <summary>
    /// 12 × 60 × 60 = 43200 seconds.
    /// </summary>
    private const int _timeoutBetweenAccessSeconds = 12 * 60 * 60;
    private string machineId;
    private string projectId;
    private string response;

    [JsonProperty("MachineId")]
    public string MachineId
    {
        get => this.machineId;
        set => this.machineId = value;
    }

    [JsonProperty("ProjectId")]
    public string ProjectId
    {
        get => this.projectId;
        set => this.projectId = value;
    }

    [JsonProperty("Response")]
    public string Response
    {
        get => this.response;
        set => this.response = value;
    }

    [JsonIgnore]
    public override string? Key => MachineId + "-" + ProjectId;

    public static readonly string DevModeLockedResponse = "Locked";
    public static readonly string DevModeFreeResponse = "Free";

    [JsonIgnore]
    public override bool IsExpired
    {
        get
        {
            if(Timestamp != null)
            {
                if (Response != null)
                {
                    if(Response == DevModeFreeResponse || Response == DevModeLockedResponse)
                    {
                        // A Timestamp of 08:00 expires at 20:00, and it is compared against
                        // UtcNow.
                        DateTime? expiryTime = Timestamp?.AddSeconds(_timeoutBetweenAccessSeconds);
                        DateTime now = DateTime.UtcNow;
                        return expiryTime != null ? expiryTime < now : true;
                    }
                }
            }
            
            // A missing Timestamp, a missing Response or any other response never counts as
            // expired.
            return false;
        }
    }
    

    [JsonIgnore]
    public override bool IsValid
    {
        get
        {
            try
            {
                if (!String.IsNullOrEmpty(BlobListContent))
                {
                    // The response must be exactly one of the two constants. Every other field
                    // must be non-empty before the digest is compared.
                    if (!String.IsNullOrEmpty(Response)) if (Response == DevModeFreeResponse || Response == DevModeLockedResponse)
                            if (!String.IsNullOrEmpty(Sha512Hash))
                                if (!String.IsNullOrEmpty(BlobListContentHash))
                                    if (Sha512Hash == GenerateHashViaGenericListing())
                                        return true;
                }
            }
            catch (Exception)
            {
            }

            return false;

        }
    }

    public DevStatusModel()
    {

    }

    public DevStatusModel(Dependency machineId, bool allowDevMode, string blobListContent, DateTime timeStamp)
    {
        // The dependency's Name is stored as BlobListContent, and the blobListContent argument is
        // stored as BlobListContentHash.
        BlobListContent = machineId.Name;
        MachineId = machineId.MachineId;
        ProjectId = machineId.ProjectId;
        Response = allowDevMode ? DevModeFreeResponse : DevModeLockedResponse;
        BlobListContentHash = blobListContent;
        Timestamp = timeStamp;
        Sha512Hash = GenerateHashViaGenericListing();
    }

    public override string GenerateHashViaGenericListing()
    {
        // Fields are joined with no separators, in this fixed order. String.Format renders the
        // timestamps using the current culture, so the digest matches only under the same culture
        // settings.
        string cleanString = String.Format("{0}{1}{2}{3}{4}{5}{6}",
                BlobListContent, Response, BlobListContentHash, MachineId, ProjectId, Timestamp, Timestamp2);

        return StringHasher.Hash512(cleanString);
    }

    internal static DevStatusModel? Extract(string doStore, Dependency machineId)
    {
        // The key is assembled exactly as Key builds it, so stored records are found under the
        // same name.
        return DeserializeIfPresentPopulatedAndNotExpired(doStore, machineId.MachineId + "-" + machineId.ProjectId);
    }

}
