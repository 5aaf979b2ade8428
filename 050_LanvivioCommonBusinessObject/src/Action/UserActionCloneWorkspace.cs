/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a workspace reference
 * together with a WorkspaceDetails object.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Workspace;


namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class UserActionCloneWorkspace : AbstractAction {
        /// <summary>
        /// Typed as the IWorkspace interface, so serializing the action succeeds only when the
        /// runtime object is itself serializable.
        /// </summary>
        private IWorkspace workspace;
        public IWorkspace Workspace {
            get {
                return workspace;
            }
            set {
                workspace = value;
            }
        }

        /// <summary>
        /// Null until assigned, and it is set independently of Workspace.
        /// </summary>
        private WorkspaceDetails workspaceDetails;
        public WorkspaceDetails WorkspaceDetails {
            get {
                return workspaceDetails;
            }
            set {
                workspaceDetails = value;
            }
        }
        public UserActionCloneWorkspace(ObjectId id) : base(id) {
        }
    }
}
