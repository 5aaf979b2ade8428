/*
 * A serializable action carrying a workspace id string and a list of selected business objects,
 * both auto-properties that start null.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class UserActionGetBatchId : AbstractAction {
        public UserActionGetBatchId(ObjectId id)
            : base(id) {
        }

        public string WorkspaceId {
            get;
            set;
        }

        public IList<IBusinessObject> SelectedObjects {
            get;
            set;
        }
    }
}
