/*
 * Holds a list of API usage entries with blob content and its hash, and seals them with a digest
 * so that a reloaded copy can be checked. The full constructor sets every field and then stores
 * the digest from GenerateHashViaGenericListing. IsValid recomputes the same digest and compares
 * it with the stored one. Any later change to the list, the blob fields or the timestamps
 * therefore makes the record invalid. Key is a text stamp of local time taken when the object is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

// ReSharper disable once CheckNamespace
namespace Iron.WebScraper.Extensions;

[DeserializationCodeGeneration(true)]
[StorageName("ApiUsage")]
internal class AnalyticsUploadJSONModel : BaseJSONModel<AnalyticsUploadJSONModel>
{
    List<ApiUsageData>? apiUsageDataList;

    [JsonPropertyName("ApiUsageDataList")]
    public List<ApiUsageData>? ApiUsageDataList
    {
        get => apiUsageDataList;
        set => apiUsageDataList = value;
    }

    [JsonIgnore]
    public override bool IsValid
    {
        get
        {
            try
            {
                // Every field must be set and the list must be non-empty before the digest is
                // compared. Any exception during the check counts as invalid rather than escaping.
                if (BlobListContent != default(string))
                {
                    if (BlobListContentHash != default(string))
                    {
                        if (ApiUsageDataList != default(List<ApiUsageData>))
                        {
                            if (ApiUsageDataList.Count > 0)
                            {
                                if (Sha512Hash != default(string))
                                {
                                    if (Sha512Hash == GenerateHashViaGenericListing())
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// The parameterless constructor keeps this seven-digit fraction stamp. The full constructor
    /// replaces it with a format that ends in the local UTC offset.
    /// </summary>
    private string _timeStamp = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ");

    [JsonIgnore]
    public override string Key
    {
        get => _timeStamp;
        set => _timeStamp = value;
    }

    public override string GenerateHashViaGenericListing()
    {
        StringBuilder builder = new StringBuilder();
        if (ApiUsageDataList != null)
        {
            // Entries are appended in list order with no separators, so an entry with ApiName
            // "Get" and CallCount 12 adds "Get12". Reordering the list changes the digest.
            foreach (ApiUsageData usage in ApiUsageDataList)
            {
                builder.Append(usage.ApiName);
                builder.Append(usage.CallCount);
            }
        }

        builder.Append(BlobListContent);
        builder.Append(BlobListContentHash);
        // Both timestamps are part of the digest, so setting either after construction breaks
        // IsValid.
        builder.Append(Timestamp);
        builder.Append(Timestamp2);

        return StringHasher.Hash512(builder.ToString());
    }

    public AnalyticsUploadJSONModel()
    {

    }

    public AnalyticsUploadJSONModel(string blobListContent, string blobListContentHash, List<ApiUsageData>? apiUsageData)
    {
        _timeStamp = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fffFFFzzz");
        BlobListContent = blobListContent;
        BlobListContentHash = blobListContentHash;
        ApiUsageDataList = apiUsageData;
        // This runs last because the digest reads every field assigned above.
        Sha512Hash = GenerateHashViaGenericListing();
    }
}
