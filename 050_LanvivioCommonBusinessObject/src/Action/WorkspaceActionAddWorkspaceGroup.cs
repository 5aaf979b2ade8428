using Lanvivio.Common.BusinessObject.PM;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that adds a workspace group. It carries the group details.
    /// </summary>
    [Serializable]
    public class WorkspaceActionAddWorkspaceGroup : AbstractAction
    {
        /// <summary>
        /// The workspace group details
        /// </summary>
        private WorkspaceGroupDetails groupDetails;

        /// <summary>
        /// Gets sts the workspace group details
        /// </summary>
        public WorkspaceGroupDetails GroupDetails
        {
            // Null until assigned, and the reference is stored without copying.
            get { return groupDetails; }
            set { groupDetails = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionAddWorkspaceGroup class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionAddWorkspaceGroup(ObjectId id) : base(id)
        { }
    }
}
