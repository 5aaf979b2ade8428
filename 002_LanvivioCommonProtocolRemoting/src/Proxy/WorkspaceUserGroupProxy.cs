/*
 * Extends the user group proxy with workspace group membership, role and tranche calls. Each
 * method builds an action from this proxy's Id, attaches its arguments, passes it to the inherited
 * send and casts the reply. GroupDetails and GroupTypeForCloning are plain local fields. Update
 * and UpdateGroupTypeForCloning send new values without writing those fields, so callers that need
 * both must also set the property. Members looks like a property but sends an action on every
 * read.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.PM;
using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable]
    public class WorkspaceUserGroupProxy : UserGroupProxy, IWorkspaceUserGroup
    {
        public WorkspaceUserGroupProxy(ObjectId id) : base(id)
        {
        }

        #region IWorkspaceUserGroup Members

        /// <summary>
        /// Sends the details on the action without writing the groupDetails field, so GroupDetails
        /// still returns whatever was last set locally.
        /// </summary>
        public WSBResponse Update(WorkspaceGroupDetails groupDetails)
        {
            WorkspaceUserGroupActionUpdate action = new WorkspaceUserGroupActionUpdate(Id);
            action.GroupDetails = groupDetails;
            return (WSBResponse)send(action);
        }
        

        /// <summary>
        /// This property will hold the GroupDetails of a group.
        /// </summary>
        WorkspaceGroupDetails groupDetails = null;
        public WorkspaceGroupDetails GroupDetails
        {
            get
            {
                return groupDetails;
            }
            set
            {
                groupDetails = value;
            }
        }
        #endregion

        #region IWorkspaceUserGroup Members

        /// <summary>
        /// The users array goes onto the action as given, null or empty included, since nothing
        /// here checks it. The reply is cast directly to List&lt;AvailableActions&gt;.
        /// </summary>
        public List<AvailableActions> getUserActionInsideGroup(IWorkspaceUser[] users)
        {
            WorkspaceUserGroupgetUserActionInsideGroup action = new WorkspaceUserGroupgetUserActionInsideGroup(Id);
            action.Users = users;
            return (List<AvailableActions>)send(action); 
        }

        #endregion
        
        /// <summary>
        /// Users and roles travel as two separate arrays. Nothing here checks their lengths against
        /// each other or against null.
        /// </summary>
        public WSBResponse AddUsers(IWorkspaceUser[] user,string[] groupMemberRoles)
        {
            
            WorkspaceUserGroupAddUsers action = new WorkspaceUserGroupAddUsers(Id);
            action.Users = user;
            action.GroupMemberRoles = groupMemberRoles;
            return (WSBResponse)send(action);
        }

        public WSBResponse RemoveUsers(IWorkspaceUser[] users)
        {
            WorkspaceUserGroupRemoveUsers action = new WorkspaceUserGroupRemoveUsers(Id);
            action.Users = users;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// The single-user overload uses its own action type, while the array overload below uses
        /// GroupActionUpdateUsersGroupMemberRoles. A one-element array therefore does not send the
        /// same action as this call.
        /// </summary>
        public WSBResponse UpdateGroupMemberRoles(IWorkspaceUser workspaceUser, string[] groupMemberRoles)
        {
            WorkspaceUserGroupActionUpdateGroupMemberRoles action = new WorkspaceUserGroupActionUpdateGroupMemberRoles(Id);
            action.GroupMemberRoles = groupMemberRoles;
            action.WorkspaceUser = workspaceUser;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Sends one user's question-submitter flag together with that user on a separate action
        /// from the role updates.
        /// </summary>
        public WSBResponse UpdateGroupMemberQuestionSubmitter(IWorkspaceUser workspaceUser, bool questionSubmitter)
        {
            WorkspaceUserGroupActionUpdateGroupMemberQuestionSubmitter action = new WorkspaceUserGroupActionUpdateGroupMemberQuestionSubmitter(Id);
            action.QuestionSubmitter = questionSubmitter;
            action.WorkspaceUser = workspaceUser;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateGroupMemberRoles(IWorkspaceUser[] workspaceUsers, string[] groupMemberRoles)
        {
            GroupActionUpdateUsersGroupMemberRoles action = new GroupActionUpdateUsersGroupMemberRoles(Id);
            action.GroupMemberRoles = groupMemberRoles;
            action.WorkspaceUsers = workspaceUsers;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// The reply is cast to string[], so a null reply returns null and any other type throws
        /// InvalidCastException.
        /// </summary>
        public string[] GetGroupMemberRoles(IWorkspaceUser workspaceUser)
        {
            WorkspaceUserGroupActionGetGroupMemberRoles action = new WorkspaceUserGroupActionGetGroupMemberRoles(Id);
            action.WorkspaceUser = workspaceUser;        
            return (string[])send(action);
        }

        /// <summary>
        /// Every read builds and sends a new action. Keep the result in a local variable rather
        /// than reading Members inside a loop.
        /// </summary>
        public IWorkspaceUser[] Members
        {
            get
            {
                
                WorkspaceUserGroupActionMembers action = new
                       WorkspaceUserGroupActionMembers(this.Id);
               
                // The 'as' cast returns null for a null reply or a reply of any other type, so
                // callers should handle null instead of expecting an exception.
                return send(action) as IWorkspaceUser[];
            }
        }

        /// <summary>
        /// The reply is cast directly to ChangeStatus, so the reply type must match.
        /// </summary>
        public ChangeStatus getUserGroupStatus(IWorkspaceUser user)
        {
            WorkspaceUserGroupActionGetUserGroupStatus action = new WorkspaceUserGroupActionGetUserGroupStatus(Id);
            action.User = user;
            return (ChangeStatus)send(action); 
        }

        /// <summary>
        /// Uses its own action type rather than RemoveUsers' action, passing the same kind of users
        /// array.
        /// </summary>
        public WSBResponse UnRemoveUsers(IWorkspaceUser[] users)
        {
            WorkspaceUserGroupUnRemoveUsers action = new WorkspaceUserGroupUnRemoveUsers(Id);
            action.Users = users;
            return (WSBResponse)send(action);
        }

        WorkspaceUserGroupType? groupTypeForCloning;
        /// <summary>
        /// This is to save temporarily the group type after cloning not to be used at anyfield other than 
        /// cloning of the group as it can take values of either NOTIFICATION or GROUPS this is actually the duplicate
        /// implementation of UserGroupType but put temporarily there is no functional use of this field in our system
        /// </summary>
        public Nullable<WorkspaceUserGroupType> GroupTypeForCloning
        {
            get
            {
                return groupTypeForCloning;
            }
            set
            {
                groupTypeForCloning = value;
            }
        }

        /// <summary>
        /// A null groupType is passed onto the action unchanged. The groupTypeForCloning field is
        /// not written, so GroupTypeForCloning keeps its local value.
        /// </summary>
        public WSBResponse UpdateGroupTypeForCloning(Nullable<WorkspaceUserGroupType> groupType)
        {
            GroupActionUpdateGroupTypeForCloning action = new GroupActionUpdateGroupTypeForCloning(Id);
            action.GroupType = groupType;
            return (WSBResponse)send(action);

        }
        /// <summary>
        /// Looks up a single tranche by the given name and casts the reply to ITrancheGroup.
        /// </summary>
        public ITrancheGroup GetTrancheDetails(string trancheName)
        {
            AVActionGetTrancheDetails action = new AVActionGetTrancheDetails(Id);
            action.TrancheName = trancheName;
            return (ITrancheGroup)send(action);
        }
        /// <summary>
        /// Carries no argument beyond Id and casts the reply to an ITrancheGroup array.
        /// </summary>
        public ITrancheGroup[] GetTranches()
        {
            AVActionGetTranches action = new AVActionGetTranches(Id);
            return (ITrancheGroup[])send(action);
        }
    }
}
