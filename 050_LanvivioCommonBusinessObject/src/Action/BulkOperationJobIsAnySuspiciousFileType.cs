/*
 * A serializable action carrying a flag, IsStatusSpecified, and a bulk operation status value.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkOperationJobIsAnySuspiciousFileType : AbstractAction {

        /// <summary>
        /// The flag and the status are separate fields; the status keeps its enum default until
        /// set, whatever the flag says.
        /// </summary>
        bool isStatusSpecified;
        BulkOperationStatus bulkOperationStatus;
        public BulkOperationJobIsAnySuspiciousFileType(ObjectId id)
            : base(id) {
        }

        public bool IsStatusSpecified {
            get { return isStatusSpecified; }
            set { isStatusSpecified = value; }
        }

        public BulkOperationStatus BulkOperationStatus {
            get { return bulkOperationStatus; }
            set { bulkOperationStatus = value; }
        }
    }
}
