/*
 * Describes one workspace for display in a list, with its name, id and type. All values are fixed
 * at construction, and the class raises no change notices.
 */
using System;

using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    /// <summary>
    /// One workspace offered in the workspace combos; the type selects its image.
    /// </summary>
    [Serializable]
    public class WorkspaceUIObject : IUIObject
    {
        #region PrivateMemebers

        private string workspaceName;
        private string workspaceId;
        private WorkspaceType workspaceType;

        #endregion PrivateMemebers

        /// <summary>
        /// The values are stored as given, including null, and cannot be changed afterwards because
        /// the properties have no setters.
        /// </summary>
        public WorkspaceUIObject(string workspaceName, string workspaceId, WorkspaceType workspaceType)
        {
            this.workspaceName = workspaceName;
            this.workspaceId = workspaceId;
            this.workspaceType = workspaceType;
        }

        #region Properties

        public string WorkspaceName
        {
            get { return workspaceName; }
        }

        public string WorkspaceId
        {
            get { return workspaceId; }
        }

        public WorkspaceType WorkspaceType
        {
            get { return workspaceType; }
        }

        #endregion Properties
    }
}
