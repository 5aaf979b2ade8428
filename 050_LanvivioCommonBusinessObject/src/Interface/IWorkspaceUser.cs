using System;

using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// All (Sender, Submitter, Viewer, Indexer, Custom roles) in the Content Exchange are generically referred to as "Exchange Users".
    /// </summary>
    public interface IWorkspaceUser : IBusinessObject
    {
        /// <summary>
        /// The UI specific Id that will identify a user in the UI space and will be used
        /// for all communication between the UI and the HIVE layer
        /// </summary>
        string CurrentId { get; }

        /// <summary>
        /// Workspace user DTO detail
        /// </summary>
        WorkspaceUserDetails UserDetails { get; }

        /// <summary>
        /// Get a list of groups that this user is a member of
        /// </summary>
        IWorkspaceUserGroup[] MembersOf { get; }

        /// <summary>
        /// Role type for cloning of users
        /// </summary>
        Nullable<WorkspaceUserRoleType> RoleTypeForCloning { get; }

        /// <summary>
        /// Update role type for cloning
        /// </summary>
        /// <param name="groupType"></param>
        /// <returns></returns>
        WSBResponse UpdateRoleTypeForCloning(Nullable<WorkspaceUserRoleType> groupType);

        /// <summary>
        /// Update workspace user
        /// </summary>
        /// <param name="userDetails"></param>
        /// <returns></returns>
        [Obsolete("Use this method without any parameters. Workspece user details has to be set to its property before this method is called.")]
        WSBResponse Update(WorkspaceUserDetails userDetails);

        /// <summary>
        /// The workspace user id of this user
        /// </summary>
        string UserID { get; }
    }
}
