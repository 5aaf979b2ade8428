using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Update command for the custom field values of a workspace, carrying only the workspace
    /// itself.
    /// </summary>
    [System.Serializable]
    public class SyncUpdateWorkspaceCustomFieldsValueCommand : SyncCommand
    {
        private AbstractWorkspace workspace = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncUpdateWorkspaceCustomFieldsValueCommand"/> class.
        /// </summary>
        public SyncUpdateWorkspaceCustomFieldsValueCommand()
        {
            // ItemType keeps custom field updates apart from plain workspace updates that share
            // the UPDATE command type.
            this.CommandType = CommandType.Update;
            this.ItemType = ItemType.CustomFieldsValue;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the workspace.
        /// </summary>
        /// <value>The workspace.</value>
        public AbstractWorkspace Workspace
        {
            get { return this.workspace; }
            set { this.workspace = value; }
        }
    }
}
