using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for saving and deleting workspaces preferences
    /// </summary>
    [Serializable]
    public class SaveWorkspaceOptionAction : AbstractAction
    {
        /// <summary>
        /// Unlike SaveUserOptionAction it is not marked IUndoIgnoreAction.
        /// </summary>
        public SaveWorkspaceOptionAction(ObjectId id) : base(id) { }

        // Workspace Preference
        private WorkspacePreferences workspace;
        /// <summary>
        /// The preferences to save or delete for a workspace.
        /// </summary>
        public WorkspacePreferences Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }
    }
}
