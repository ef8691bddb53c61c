/*
 * Defines three cache records, ApiUsage, DevStatus and TrialStatusCache, built on GenericWrapper,
 * each of which hashes selected fields through HashUtil.ComputeHash in BuildStatusMessage and, in
 * IsValid, compares that hash with the stored Checksum. Each constructor assigns its fields first
 * and sets Checksum last, so the hash covers the values as constructed. Changing any hashed field
 * afterwards makes IsValid return false until Checksum is recomputed. Each type overrides RWTKey
 * to supply its own key, and DevStatus also overrides IsExpired and reads itself back through
 * ReadCache in Load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace Iron.WebScraper.Extensions
{
    #region Classes(GenericWrapper)

    #region TrialStatusCache class

    /// <summary>
    /// A record of API calls tied to an Id and a user name (stored in Content), keyed by a local
    /// timestamp.
    /// </summary>
    [CacheEncrypted(true)]
    [CacheName("ApiUsage")]
    class ApiUsage : GenericWrapper<ApiUsage>
    {
        [JsonProperty("ApiUsageDataList")]
        public List<ApiCall>? ApiUsageDataList { get; set; }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                // The checks run in order and the first failing one returns false, so a record
                // with a null Id is rejected before its Content or list is examined.
                if (Id is null) return false;
                else if (Id.Equals("")) return false;
                else if (string.IsNullOrEmpty(Content)) return false;
                else if (ApiUsageDataList is not null && ApiUsageDataList.Count > 0 && Checksum is not null) return Checksum == BuildStatusMessage();
                else
                    return false;
            }
        }

        [JsonIgnore]
        public override string RWTKey
        {
            get { return timeStamp; }
            set
            {
                timeStamp = value;
            }
        }

        /// <summary>
        /// Newtonsoft ignores private fields by default and RWTKey is JsonIgnore, so a deserialized
        /// instance takes its key from this initializer (the time of creation) unless RWTKey is set
        /// explicitly.
        /// </summary>
        private string timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");

        public ApiUsage() { }

        public ApiUsage(string mId, string username, List<ApiCall>? appUsageData)
        {
            timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            Id = mId;
            Content = username;
            ApiUsageDataList = appUsageData;
            // Whatever CacheTime and LastUpdated hold at this point enter the hash, so assigning
            // either later breaks IsValid.
            Checksum = BuildStatusMessage();
        }
        public override string BuildStatusMessage()
        {
            // The hash input is each call's ClassName and FunctionName in list order, then Id,
            // Content, CacheTime and LastUpdated, with no separators. Class "AB" with function "C"
            // therefore hashes the same as "A" with "BC", and reordering the list changes the
            // result. Dates are appended using the current culture, so the checksum can differ
            // between cultures.
            StringBuilder sb = new StringBuilder();

            if (ApiUsageDataList is not null)
            {
                foreach (var i in ApiUsageDataList)
                {
                    sb.Append(i.ClassName);
                    sb.Append(i.FunctionName);
                }
            }

            sb.Append(Id);
            sb.Append(Content);
            sb.Append(CacheTime);
            sb.Append(LastUpdated);
            return HashUtil.ComputeHash(sb.ToString());
        }
    }



    /// <summary>
    /// Caches a YES or NO answer for one machine and project pair, keyed by the dev machine id and
    /// project id.
    /// </summary>
    [CacheName("DevStatus")]
    [CacheEncrypted(false)]
    class DevStatus : GenericWrapper<DevStatus>
    {
        [JsonProperty("MachineId")]
        public string? devMachineId { get; set; }
        [JsonProperty("ProjectId")]
        public string? ProjectId { get; set; }
        [JsonProperty("Location")]
        public string? Location { get; set; }
        [JsonProperty("Response")]
        public string? DevStatusResponse { get; set; }

        /// <summary>
        /// With devMachineId "m1" and ProjectId "p2", the key is "m1_p2", the same form Load builds
        /// from a DevIdentifier.
        /// </summary>
        [JsonIgnore]
        public override string RWTKey => $"{devMachineId}_{ProjectId}";

        [JsonIgnore]
        public override bool IsExpired
        {
            get
            {
                // A null CacheTime always counts as expired. A YES response defers to IsStale. Any
                // response other than YES or NO is treated as expired.
                if (CacheTime is not null)
                {
                    if (DevStatusResponse is not null && DevStatusResponse != _noProj)
                    {
                        return DevStatusResponse == _yesProj ? IsStale : true;
                    }
                    else
                    {
                        // A NO or missing response expires DreamSeed seconds after CacheTime.
                        // Comparing the result with UtcNow treats CacheTime as UTC.
                        DateTime? trialExpiration = CacheTime?.AddSeconds(DreamSeed);
                        DateTime now = DateTime.UtcNow;
                        return (trialExpiration is not null) && trialExpiration < now;
                    }
                }
                return true;
            }
        }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                // Every field that feeds the record must be present. Even when the checksum
                // matches, only a YES response is valid, so an untampered NO record still returns
                // false.
                if (string.IsNullOrEmpty(Id) || string.IsNullOrEmpty(DevStatusResponse) || string.IsNullOrEmpty(Content) || LastUpdated is null || string.IsNullOrEmpty(Checksum))
                {
                    return false;
                }
                else if (Checksum == BuildStatusMessage())
                {
                    return DevStatusResponse == _yesProj ? true : false;
                }
                return false;
            }
        }

        private static readonly int DreamSeed = 511;

        public static readonly string _noProj = "NO";
        public static readonly string _yesProj = "YES";

        //Empty Constructor
        public DevStatus() { }

        /// <summary>
        /// Id comes from the identifier's MachineId, and content1, when supplied, replaces the
        /// identifier's Location. The bool becomes YES or NO, and the response text is stored in
        /// Content.
        /// </summary>
        public DevStatus(DevIdentifier id, bool isValid, string response, DateTime time, string? content1 = null)
        {
            Id = id.MachineId;
            devMachineId = id.DevMachineId;
            ProjectId = id.ProjectId;
            Location = content1 ?? id.Location;
            DevStatusResponse = (isValid ? _yesProj : _noProj);
            Content = response;
            LastUpdated = time;

            Checksum = BuildStatusMessage();
        }

        public override string BuildStatusMessage()
        {
            // The doubled braces produce literal braces in string.Format. Changing the pattern or
            // the argument order changes every checksum, so records already cached would stop
            // validating.
            string devJsonPattern = "{{\"MachineId\":\"{0}\",\"Location\":\"{1}\",\"ProjectId\":\"{2}\",\"LastUpdated\":{3},\"TrialExpirationDate\":{4},\"CacheTime\":{6}}}";
            string statusJson = string.Format(devJsonPattern, Id, DevStatusResponse, Content, devMachineId, ProjectId, LastUpdated, CacheTime);
            return HashUtil.ComputeHash(statusJson);
        }

        /// <summary>
        /// Builds the same "devMachineId_ProjectId" key that RWTKey returns and hands it to
        /// ReadCache.
        /// </summary>
        internal static DevStatus? Load(string path, DevIdentifier id)
        {
            return ReadCache(path, id.DevMachineId + "_" + id.ProjectId);
        }
    }

    /// <summary>
    /// Caches a trial expiration date for a machine, keyed by MachineId.
    /// </summary>
    [CacheName("TrialStatusCache")]
    [CacheEncrypted(true)]
    class TrialStatusCache : GenericWrapper<TrialStatusCache>
    {
        #region Fields
        private string? MachineId_;
        private DateTime? trialExpiration;
        #endregion

        #region Properties
        [JsonProperty("MachineId")]
        public string? MachineId { get => MachineId_; set => MachineId_ = value; }
        [JsonProperty("TrialExpirationDate")]
        public DateTime? TrialExpirationDate { get => trialExpiration; set => trialExpiration = value; }

        /// <summary>
        /// A null MachineId gives an empty key.
        /// </summary>
        public override string RWTKey => MachineId_ ?? "";
        #endregion

        #region C: Ctors
        public TrialStatusCache() { }

        /// <summary>
        /// MachineId is copied from the given record, while the string and date arguments become
        /// Content and TrialExpirationDate. Checksum is computed from these new values.
        /// </summary>
        public TrialStatusCache(TrialStatusCache nonNull, string mi, DateTime isValid)
        {
            MachineId = nonNull.MachineId;
            Content = mi;
            TrialExpirationDate = isValid;
            Checksum = BuildStatusMessage();
        }
        #endregion

        #region Methods

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                // The record is valid only when Content, TrialExpirationDate and Checksum are all
                // present and the checksum matches a fresh hash.
                if (!string.IsNullOrEmpty(Content) && TrialExpirationDate is not null && !string.IsNullOrEmpty(Checksum))
                {
                    return Checksum == BuildStatusMessage();
                }
                else return false;
            }
        }

        public override string BuildStatusMessage()
        {
            string trialJsonPattern = "{{\"MachineId\":\"{0}\",\"LastUpdated\":{1},\"TrialExpirationDate\":{2},\"CacheTime\":{3}}}";

            // The date values are formatted with the current culture, so a record written under
            // one culture may fail IsValid under another.
            var statusJsonCheckSumString = string.Format(trialJsonPattern, Content, MachineId, TrialExpirationDate, CacheTime);

            return HashUtil.ComputeHash(statusJsonCheckSumString);
        }
        #endregion
    }
    #endregion

    #endregion
}
