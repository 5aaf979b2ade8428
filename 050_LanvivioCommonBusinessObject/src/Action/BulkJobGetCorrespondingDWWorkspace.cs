/*
 * A serializable action carrying one workspace object as input, set through the Workspace property
 * and null until then.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobGetCorrespondingDWWorkspace : AbstractAction {
        private IWorkspace workspace;

        public BulkJobGetCorrespondingDWWorkspace(ObjectId id)
            : base(id) {
        }

        public IWorkspace Workspace {
            get { return workspace; }

            set { workspace = value; }
        }
    }
}
