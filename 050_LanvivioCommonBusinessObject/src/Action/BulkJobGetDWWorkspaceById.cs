/*
 * A serializable action carrying a workspace id as a string, held separately from the ObjectId
 * given to the base class.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobGetDWWorkspaceById : AbstractAction {
        private string workspaceId;

        public BulkJobGetDWWorkspaceById(ObjectId id)
            : base(id) {
        }

        public string WorkspaceId {
            get { return workspaceId; }

            set { workspaceId = value; }
        }
    }
}
