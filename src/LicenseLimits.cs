/*
 * Holds license limits and usage counts for developers, locations and projects, plus an upgrade
 * link, as read from or written to JSON, and offers a static lookup that turns an integer code
 * into a negative result code. The properties only pass values to and from private fields. The
 * JSON attributes fix the property names that Newtonsoft.Json reads and writes.
 */
#pragma warning disable 1591

namespace Iron.WebScraper.Extensions {
    internal class LicenseLimits {

        /// <summary>
        /// Nullable so that a limit or count missing from the JSON stays null rather than reading
        /// as zero.
        /// </summary>
        private int? devLimit;

        private int? devCount;

        private int? locationLimit;

        private int? locationCount;

        private int? projectLimit;

        private int? projectCount;

        private string upgradeUrl;

        [global::Newtonsoft.Json.JsonPropertyAttribute(@"DevLimit")]
        public int? DevLimit {
            get {
                return this.devLimit;
            }
            set {
                this.devLimit = value;
            }
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute(@"DevCount")]
        public int? DevCount {
            get {
                return this.devCount;
            }
            set {
                this.devCount = value;
            }
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute(@"LocationLimit")]
        public int? LocationLimit {
            get {
                return this.locationLimit;
            }
            set {
                this.locationLimit = value;
            }
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute(@"LocationCount")]
        public int? LocationCount {
            get {
                return this.locationCount;
            }
            set {
                this.locationCount = value;
            }
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute(@"ProjectLimit")]
        public int? ProjectLimit {
            get {
                return this.projectLimit;
            }
            set {
                this.projectLimit = value;
            }
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute(@"ProjectCount")]
        public int? ProjectCount {
            get {
                return this.projectCount;
            }
            set {
                this.projectCount = value;
            }
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute(@"UpgradeUrl")]
        public string UpgradeUrl {
            get {
                return this.upgradeUrl;
            }
            set {
                this.upgradeUrl = value;
            }
        }

        /// <summary>
        /// Subtracts 93 from the input and switches on the offset, so only ten inputs between 93
        /// and 109 get a specific value; for example, 93 gives offset 0 and returns -15, and 103
        /// gives offset 10 and returns -54.
        /// </summary>
        internal static int MapCode(int code) {
            switch (code - 93) {
    			case 0:
    				return -15;
    			case 10:
    				return -54;
    			case 2:
    				return -53;
    			case 7:
    				return -6;
    			case 9:
    				return -4;
    			case 16:
    				return -57;
    			case 12:
    				return -60;
    			case 3:
    				return -58;
    			case 14:
    				return -55;
    			case 4:
    				return -9;
    			// Any other offset, including the negative offsets from inputs below 93, returns
    			// -1.
    			default:
    				return -1;
    		}
        }
    }
}
