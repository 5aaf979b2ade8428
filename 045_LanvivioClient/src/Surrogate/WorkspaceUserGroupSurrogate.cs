/*
 * Extends UserGroupSurrogate with workspace group operations, forwarding each IWorkspaceUserGroup
 * member to the same core the base class wraps. Membership changes, member roles, the question
 * submitter flag, cloning type and tranche lookups all return the core's results unchanged. The
 * constructor passes its IWorkspaceUserGroup to the IUserGroup base constructor, so one object
 * serves both the base's casts and this class's casts.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;
using System.Collections.Generic;

namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class WorkspaceUserGroupSurrogate : UserGroupSurrogate, IWorkspaceUserGroup
    {
        public WorkspaceUserGroupSurrogate()
        {
        }

        public WorkspaceUserGroupSurrogate(IWorkspaceUserGroup core)
            : base(core)
        {
        }

        private IWorkspaceUserGroup getCore()
        {
            // This is a separate method from the base's private getCore and casts the same field
            // to the wider interface.
            return core as IWorkspaceUserGroup;
        }

        public WSBResponse Update(WorkspaceGroupDetails groupDetails)
        {
            return getCore().Update(groupDetails);
        }

        public WorkspaceGroupDetails GroupDetails
        {
            get { return getCore().GroupDetails; }
        }

        public WSBResponse AddUsers(IWorkspaceUser[] user, string[] groupMemberRoles)
        {
            // The users and roles are two arrays passed together, and how roles pair with users is
            // left to the core.
            return getCore().AddUsers(user, groupMemberRoles);
        }

        public WSBResponse RemoveUsers(IWorkspaceUser[] users)
        {
            return getCore().RemoveUsers(users);
        }

        public IWorkspaceUser[] Members
        {
            get { return getCore().Members; }
        }

        public ChangeStatus getUserGroupStatus(IWorkspaceUser user)
        {
            return getCore().getUserGroupStatus(user);
        }

        public List<AvailableActions> getUserActionInsideGroup(IWorkspaceUser[] users)
        {
            return getCore().getUserActionInsideGroup(users);
        }

        public WSBResponse UnRemoveUsers(IWorkspaceUser[] users)
        {
            // This forwards a separate core call from RemoveUsers, so reversing a removal needs
            // its own call and gives its own response.
            return getCore().UnRemoveUsers(users);
        }

        public WSBResponse UpdateGroupMemberRoles(IWorkspaceUser workspaceUser, string[] groupMemberRoles)
        {
            // One overload takes a single user and the other takes an array of users; both forward
            // the same roles array unchanged.
            return getCore().UpdateGroupMemberRoles(workspaceUser, groupMemberRoles);
        }

        public WSBResponse UpdateGroupMemberQuestionSubmitter(IWorkspaceUser workspaceUser, bool questionSubmitter)
        {
            return getCore().UpdateGroupMemberQuestionSubmitter(workspaceUser, questionSubmitter);
        }

        public WSBResponse UpdateGroupMemberRoles(IWorkspaceUser[] workspaceUsers, string[] groupMemberRoles)
        {
            return getCore().UpdateGroupMemberRoles(workspaceUsers,groupMemberRoles);
        }

        public string[] GetGroupMemberRoles(IWorkspaceUser workspaceUser)
        {
            return getCore().GetGroupMemberRoles(workspaceUser);
        }
        /// <summary>
        /// The value is nullable and is null when the core holds no value;
        /// UpdateGroupTypeForCloning also accepts null.
        /// </summary>
        public WorkspaceUserGroupType? GroupTypeForCloning
        {
            get { return getCore().GroupTypeForCloning; }
        }

        public WSBResponse UpdateGroupTypeForCloning(WorkspaceUserGroupType? groupType)
        {
            return getCore().UpdateGroupTypeForCloning(groupType);
        }
        /// <summary>
        /// Looks up one tranche by name through the core, whereas GetTranches returns the full
        /// array.
        /// </summary>
        public ITrancheGroup GetTrancheDetails(string trancheName)
        {
            return getCore().GetTrancheDetails(trancheName);
        }
        public ITrancheGroup[] GetTranches()
        {
            return getCore().GetTranches();
        }
    }
}
