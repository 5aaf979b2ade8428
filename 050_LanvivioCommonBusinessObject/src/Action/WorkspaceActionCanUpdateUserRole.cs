#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// its Identsysnc Enhancement for Checking User Role can be updated or not.
    /// </summary>
    [Serializable]
    public class WorkspaceActionCanUpdateUserRole : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Marked IUndoIgnoreAction. Carries an email and a role.
        /// </summary>
        public WorkspaceActionCanUpdateUserRole(ObjectId id)
            : base(id)
        {
        }

        /// <summary>
        /// Null unless it is set. The role defaults to the enum's zero value.
        /// </summary>
        public string EmailID { get; set; }

        public WorkspaceUserRoleType Role { get; set; }

    }
}
