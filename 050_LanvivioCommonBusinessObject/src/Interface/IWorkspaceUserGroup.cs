using System;
using System.Collections.Generic;
using System.Linq;

using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;
using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// A workspace group with its members, member roles, tranches and the group type it takes when
    /// cloned.
    /// </summary>
    public interface IWorkspaceUserGroup : IUserGroup, IBusinessObject
    {

        /// <summary>
        /// Workspace group DTO detail
        /// </summary>
        WorkspaceGroupDetails GroupDetails { get; }

        /// <summary>
        /// Group type for cloning of groups
        /// </summary>
        Nullable<WorkspaceUserGroupType> GroupTypeForCloning { get; }

        /// <summary>
        /// Update group type for cloning
        /// </summary>
        /// <param name="groupType"></param>
        /// <returns></returns>
        WSBResponse UpdateGroupTypeForCloning(Nullable<WorkspaceUserGroupType> groupType);

        /// <summary>
        /// Update workspace group
        /// </summary>
        /// <param name="groupDetails"></param>
        /// <returns></returns>
        [Obsolete("Use this method without any parameters. Workspece group details has to be set to its property before this method is called.")]
        WSBResponse Update(WorkspaceGroupDetails groupDetails);
                

        /// <summary>
        /// Retreive tranche deail associated with group
        /// </summary>
        /// <returns></returns>
        ITrancheGroup GetTrancheDetails(string trancheName);

        /// <summary>
        /// All tranches tied to this group; GetTrancheDetails finds one by name.
        /// </summary>
        ITrancheGroup[] GetTranches();

        /// <summary>
        /// To Add users to group.
        /// </summary>
        /// <param name="user">Users</param>
        /// <param name="groupMemberRoles">group member roles</param>
        /// <returns></returns>
        WSBResponse AddUsers(IWorkspaceUser[] user, string[] groupMemberRoles);

        /// <summary>
        /// Remove users from the group
        /// </summary>
        /// <param name="users"></param>
        /// <returns></returns>
        WSBResponse RemoveUsers(IWorkspaceUser[] users);

        /// <summary>
        /// Next function uses for getting all the users of the some group.
        /// </summary>
        /// <returns></returns>
        IWorkspaceUser[] Members
        {
            // Current members of the group; users removed through RemoveUsers can be brought back
            // with UnRemoveUsers.
            get;
        }

        /// <summary>
        /// Change status of the given user inside this group, such as added or removed but not
        /// saved.
        /// </summary>
        ChangeStatus getUserGroupStatus(IWorkspaceUser user);

        /// <summary>
        /// Actions still open to each given user inside the group.
        /// </summary>
        List<AvailableActions> getUserActionInsideGroup(IWorkspaceUser[] users);

        /// <summary>
        /// Brings back users that were removed from the group.
        /// </summary>
        WSBResponse UnRemoveUsers(IWorkspaceUser[] users);

        /// <summary>
        /// Update the workspace user group member roles.
        /// </summary>
        /// <param name="workspaceUser">workspaceUser</param>
        /// <param name="groupMemberRoles">Roles</param>
        /// <returns>the updated member roles</returns>
        WSBResponse UpdateGroupMemberRoles(IWorkspaceUser workspaceUser, string[] groupMemberRoles);

        /// <summary>
        /// Update the workspace user group member roles for all the users
        /// </summary>
        /// <param name="workspaceUsers">Users</param>
        /// <param name="groupMemberRoles">Roles</param>
        /// <returns>the updated member roles</returns>
        WSBResponse UpdateGroupMemberRoles(IWorkspaceUser[] workspaceUsers, string[] groupMemberRoles);

        /// <summary>
        /// Member roles held by the user in this group; the allowed roles come from
        /// IWorkspace.GetWorkspaceGroupMemberRoles.
        /// </summary>
        string[] GetGroupMemberRoles(IWorkspaceUser workspaceUser);

        //code added for user level question feature
        WSBResponse UpdateGroupMemberQuestionSubmitter(IWorkspaceUser workspaceUser, bool questionSubmitter);
    }
}
