/*
 * A serializable action with no fields of its own; only the ObjectId reaches the base class.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobActionCleanUpTempFolder : AbstractAction {
        public BulkJobActionCleanUpTempFolder(ObjectId id)
            : base(id) {
        }
    }
}
