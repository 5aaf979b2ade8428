/*
 * A serializable action carrying two inputs, a workspace and a list of selected business objects,
 * both set through properties after construction.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobGetCorrespondingDWObjects : AbstractAction {

        private IWorkspace workspace;
        /// <summary>
        /// The list is held by reference, not copied, so later edits by the caller show through;
        /// null until set.
        /// </summary>
        private IList<IBusinessObject> selectedObjects;

        public BulkJobGetCorrespondingDWObjects(ObjectId id) : base(id) {
        }

        public IWorkspace Workspace {
            get { return workspace; }

            set { workspace = value; }
        }

        public IList<IBusinessObject> SelectedObjects {
            get { return selectedObjects; }
            set { selectedObjects = value; }
        }
    }
}
