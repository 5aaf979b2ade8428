/*
 * Serializable action that pairs an object id with one WorkspaceUserDetails object, exposed under
 * a property of the same name.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.PM;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Following action will find user by its user ID.
    /// </summary>
    [Serializable]
    public class WorkspaceActionFindUserByID : AbstractAction
    {
        /// <summary>
        /// Null until set. The object is held by reference, so it must be serializable for the
        /// action to serialize.
        /// </summary>
        private WorkspaceUserDetails workspaceUserDetails;

        public WorkspaceActionFindUserByID(ObjectId id)
            : base(id)
        {
        }

        public WorkspaceUserDetails WorkspaceUserDetails
        {
            get { return workspaceUserDetails; }
            set { workspaceUserDetails = value; }
        }
    }
}
