using Lanvivio.Common.BusinessObject.PM;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that creates a workspace user. It carries the user details.
    /// </summary>
    [Serializable]
    public class WorkspaceActionCreateWorkspaceUser : AbstractAction
    {
        /// <summary>
        /// The workspace user details
        /// </summary>
        private WorkspaceUserDetails userDetails;

        /// <summary>
        /// Gets or sets the WorkspaceUserDetails
        /// </summary>
        public WorkspaceUserDetails UserDetails
        {
            // Null until assigned, and the reference is stored without copying.
            get { return userDetails; }
            set { userDetails = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionCreateWorkspaceUser class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionCreateWorkspaceUser(ObjectId id) : base(id)
        { }
    }
}
