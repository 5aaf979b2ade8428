/*
 * A serializable action with no inputs of its own beyond the ObjectId passed to the base class.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobActionContentVersionDownloadStatus : AbstractAction {
        public BulkJobActionContentVersionDownloadStatus(ObjectId id)
            : base(id) {
        }
    }
}
