/*
 * Models a license verification request that carries a license key, machine and project
 * identifiers, a location and two flags. Instances come from Create, which fills the machine and
 * project IDs through LicensingUtils, or from Parse, which reads a line-based text form with a
 * caret between key and value. ToString gives indented JSON and ToDisplayString gives labeled
 * lines, while LicenseKeyPrefix derives the first space-separated token of the key.
 */
#nullable enable
using Newtonsoft.Json;
using System;

namespace Iron.WebScraper.Extensions
{
    internal class LicenseVerResult : ILicenseModel
    {
        private string? licenseKey;

        private bool onlyValidate;

        private bool getSubStatus;

        private string? machineId;

        private string? projectId;

        private string? location;

        [JsonProperty("LicenseKey")]
        public string? LicenseKey
        {
            get
            {
                return licenseKey;
            }
            set
            {
                licenseKey = value;
            }
        }

        [JsonProperty("OnlyValidate")]
        public bool OnlyValidate
        {
            get
            {
                return onlyValidate;
            }
            set
            {
                onlyValidate = value;
            }
        }

        [JsonProperty("GetSubStatus")]
        public bool GetSubStatus
        {
            get
            {
                return getSubStatus;
            }
            set
            {
                getSubStatus = value;
            }
        }

        /// <summary>
        /// Returns the text before the first space: "ABC DEF" gives "ABC", a key with no spaces
        /// comes back whole, and a null key gives an empty string. It has no JsonProperty
        /// attribute, but Newtonsoft still serializes it by default because it is a public getter.
        /// </summary>
        public string LicenseKeyPrefix
        {
            get
            {
                if (LicenseKey != null)
                {
                    return LicenseKey.Split(new char[1] { ' ' })[0];
                }

                return "";
            }
        }

        [JsonProperty("MachineId")]
        public string? MachineId
        {
            get
            {
                return machineId;
            }
            set
            {
                machineId = value;
            }
        }

        [JsonProperty("ProjectId")]
        public string? ProjectId
        {
            get
            {
                return projectId;
            }
            set
            {
                projectId = value;
            }
        }

        [JsonProperty("Location")]
        public string? Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

        /// <summary>
        /// Stamps the given key with the current machine and project IDs. Location is left null and
        /// both flags keep their default value of false.
        /// </summary>
        public static LicenseVerResult Create<T>(string? licenseKey)
        {
            return new LicenseVerResult
            {
                LicenseKey = licenseKey,
                MachineId = LicensingUtils.GetMachineId(),
                ProjectId = LicensingUtils.GetProjectId(),
                Location = null
            };
        }

        public static LicenseVerResult Parse(string text)
        {
            LicenseVerResult licenseVerResult = new LicenseVerResult();
            // Only leading spaces are trimmed, and lines are separated by carriage returns alone.
            string[] lines = text.TrimStart(' ').Split(new char[1] { '\r' });
            foreach (string line in lines)
            {
                string[] parts = line.Split(new char[1] { '^' });
                // A line must contain exactly one '^'. For example, "1B^abc" gives key "1B" and
                // value "abc", while lines with no caret or with several are skipped.
                if (parts.Length != 2)
                {
                    continue;
                }

                string key = parts[0];
                string value = parts[1];
                // Unrecognized keys are ignored, and a repeated key overwrites the earlier value,
                // so the last occurrence wins.
                if (key == "11")
                {
                    licenseVerResult.LicenseKey = value;
                }
                else if (key == "12")
                {
                    // Only the presence of this line matters, because its value is not read.
                    // OnlyValidate is never set by Parse.
                    licenseVerResult.GetSubStatus = true;
                }
                else if (key == "1B")
                {
                    licenseVerResult.MachineId = value;
                }
                else if (key == "18")
                {
                    licenseVerResult.ProjectId = value;
                }
                else if (key == "0B")
                {
                    licenseVerResult.Location = value;
                }
            }

            return licenseVerResult;
        }

        public string ToDisplayString()
        {
            return "LicenseKey: " + LicenseKey + "\r\nMachineId: " + MachineId + "\r\nProjectId: " + ProjectId + "\r\nLocation: " + Location;
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
