/*
 * Describes one row of an Azure Table storage table that holds usage totals for developers,
 * locations and projects, plus a free-text details string. Implementing ITableEntity lets the
 * Azure.Data.Tables client read and write it, matching the public properties to table columns by
 * name.
 */
using System;
using Azure.Data.Tables;
using Azure;

#pragma warning disable 1591

namespace Iron.WebScraper.Extensions {

    internal class LicenseUsageEntity : ITableEntity {

        /// <summary>
        /// Together with the row key, this identifies the entity within its table.
        /// </summary>
        private string partitionKey;

        private string rowKey;

        private DateTimeOffset? timestamp;

        /// <summary>
        /// The service's version tag for the row; sending it with an update lets the service refuse
        /// the write if the stored row changed after it was read.
        /// </summary>
        private ETag etag;

        /// <summary>
        /// Unlike the nullable counts in LicenseLimits, these counts default to zero when unset.
        /// </summary>
        private int devCount;

        private int locationCount;

        private int projectCount;

        private string details;

        public string PartitionKey {
            get {
                return this.partitionKey;
            }
            set {
                this.partitionKey = value;
            }
        }
        
        public string RowKey {
            get {
                return this.rowKey;
            }
            set {
                this.rowKey = value;
            }
        }
        
        public DateTimeOffset? Timestamp {
            get {
                return this.timestamp;
            }
            set {
                this.timestamp = value;
            }
        }
        
        public ETag ETag {
            get {
                return this.etag;
            }
            set {
                this.etag = value;
            }
        }

        public int DevCount {
            get {
                return this.devCount;
            }
            set {
                this.devCount = value;
            }
        }
        
        public int LocationCount {
            get {
                return this.locationCount;
            }
            set {
                this.locationCount = value;
            }
        }
        
        public int ProjectCount {
            get {
                return this.projectCount;
            }
            set {
                this.projectCount = value;
            }
        }
        
        public string Details {
            get {
                return this.details;
            }
            set {
                this.details = value;
            }
        }
    }
}
