/*
 * Models a workspace user group whose membership, details, tranches, custom field values and
 * change status are edited in memory and flagged for later persistence. Remote requests arrive as
 * action objects and are routed by action type to private handlers. Those handlers resolve users
 * through ObjectRegistry and call the public methods that change state. Changes are recorded in
 * two places: the group's aggregateStatus bit flags, and each GroupMembers entry's Status value
 * and its own flags. The HasChildren* queries, getDisplayStatus and getUserGroupStatus read those
 * flags back to decide what changed. Every mutating path ends in MarkDirty, and serialization
 * round-trips the status, the details and the member list.
 */
namespace Lanvivio.Platform.ObjectImpl
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Action.PM;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject.CustomFields;
    using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;
    using Lanvivio.Common.BusinessObject.Interface.CustomFields;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.PM;
    using Lanvivio.Common.Protocol.Remoting.Proxy;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.ObjectImpl.AmendmentVoting;

    /// <summary>
    /// Implementation of IWorkspaceUserGroup
    /// </summary>
    [Serializable]
    public abstract class WorkspaceUserGroup : AbstractUserGroup, Lanvivio.Common.BusinessObject.Interface.IWorkspaceUserGroup
    {
        /// <summary>
        /// Workspace Group members
        /// </summary>
        protected List<GroupMembers> members = null;

        /// <summary>
        /// A list of available tranches for voting etc
        /// </summary>
        protected List<TrancheGroup> tranches = null;

        /// <summary>
        /// A workspace group is persistent till the server permission is applied to the 
        /// workspace. Once server permission is applied, the groups will get persisted in 
        /// the database
        /// </summary>
        private bool isServerPermissionApplied = false;

        /// <summary>
        /// Gets or sets the Group type to be applied in case of cloning. 
        /// </summary>
        /// <value>The type of the group in cloning.</value>
        private WorkspaceUserGroupType? groupTypeForCloning = null;
        /// <summary>
        /// Holds the committed cloning group type. ApplyChangesForCloning copies between this field
        /// and groupTypeForCloning, to commit a pending choice or to roll it back.
        /// </summary>
        private WorkspaceUserGroupType? originalGroupTypeForCloning = null;

        /// <summary>
        /// Group Status
        /// </summary>
        private ChangeStatus aggregateStatus;

        /// <summary>
        /// Holds the group's name, note, type, search flag and default folder, which compareChanges
        /// checks. The main constructor creates an empty instance, so getDisplayName can read
        /// GroupName before any Update.
        /// </summary>
        private Lanvivio.Common.BusinessObject.PM.WorkspaceGroupDetails groupDetails;

       
        /// <summary>
        /// Cloning needs below methods to work specifically on 
        /// workspace cloning              
        /// </summary>
        public abstract Dictionary<string, string> CustomFieldsList { get; set; }

        public abstract void SetCustomFields(string fieldId, string value, ICustomField[] customFields);

        /// <summary>
        /// UpdateCustomFieldValues calls this with only the values it accepted, whether updated or
        /// newly created, and never with entries that were skipped for an empty value or an error
        /// code.
        /// </summary>
        public abstract void SetCustomFieldValues(List<CustomFieldValue> cfValues);

        #region Action Handlers

        /// <summary>
        /// Calls the base registration first and then adds this class's entries. Each entry maps an
        /// action type to the private method that serves it. A new action needs both a handler
        /// method and a line here, or the dispatcher has nothing to route it to.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionGroupDetails), new AbstractBusinessObject.ActionHandler(this.handleGroupDetails));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionUpdate), new AbstractBusinessObject.ActionHandler(this.handleUpdate));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupAddUsers), new AbstractBusinessObject.ActionHandler(this.handleAddUsers));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionGetUserGroupStatus), new AbstractBusinessObject.ActionHandler(this.handleGetUserGroupStatus));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupRemoveUsers), new AbstractBusinessObject.ActionHandler(this.handleRemoveUsers));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionMembers), new AbstractBusinessObject.ActionHandler(this.handleMembers));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupgetUserActionInsideGroup), new AbstractBusinessObject.ActionHandler(this.handlegetUserActionInsideGroup));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupUnRemoveUsers), new AbstractBusinessObject.ActionHandler(this.handleUnRemoveUsers));
            base.addHandler(typeof(WorkspaceUserGroupActionUpdateGroupMemberRoles), new AbstractBusinessObject.ActionHandler(this.handleWorkspaceUserGroupActionUpdateGroupMemberRoles));
            base.addHandler(typeof(WorkspaceUserGroupActionUpdateGroupMemberQuestionSubmitter), new AbstractBusinessObject.ActionHandler(this.handleWorkspaceUserGroupActionUpdateGroupMemberQuestionSubmitter));
            base.addHandler(typeof(GroupActionUpdateUsersGroupMemberRoles), new AbstractBusinessObject.ActionHandler(this.handleGroupActionUpdateUsersGroupMemberRoles));
            base.addHandler(typeof(WorkspaceUserGroupActionGetGroupMemberRoles), new AbstractBusinessObject.ActionHandler(this.handleWorkspaceUserGroupActionGetGroupMemberRoles));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.ContentActionHasStatus), new AbstractBusinessObject.ActionHandler(this.handleHasStatus));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.GroupActionUpdateGroupTypeForCloning), new AbstractBusinessObject.ActionHandler(this.handleUpdateGroupTypeForCloning));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.AVActionGetTrancheDetails), new AbstractBusinessObject.ActionHandler(this.handleAVActionGetTrancheDetails));
            base.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.AVActionGetTranches), new AbstractBusinessObject.ActionHandler(this.handleAVActionGetTranches));
        }

        /// <summary>
        /// Returns null when the action is not the expected type; otherwise it returns the first
        /// tranche whose name matches, which may also be null.
        /// </summary>
        private object handleAVActionGetTrancheDetails(AbstractAction baseAction)
        {
            object returnValue = null;
            Lanvivio.Common.BusinessObject.Action.AVActionGetTrancheDetails avActionGetTrancheDetails = baseAction as Lanvivio.Common.BusinessObject.Action.AVActionGetTrancheDetails;
            if (avActionGetTrancheDetails != null)
            {
                returnValue = GetTrancheDetails(avActionGetTrancheDetails.TrancheName);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the tranche array, or null if the action is of another type or no tranche has
        /// been added yet.
        /// </summary>
        private object handleAVActionGetTranches(AbstractAction baseAction)
        {
            object returnValue = null;
            Lanvivio.Common.BusinessObject.Action.AVActionGetTranches avActionGetTranches = baseAction as Lanvivio.Common.BusinessObject.Action.AVActionGetTranches;
            if (avActionGetTranches != null)
            {
                returnValue = GetTranches();
            }
            return returnValue;
        }

        /// <summary>
        /// Passes the requested type, which may be null, to UpdateGroupTypeForCloning. That method
        /// stores it as the pending cloning type without committing it.
        /// </summary>
        private object handleUpdateGroupTypeForCloning(AbstractAction baseAction)
        {
            object returnValue = null;
            Lanvivio.Common.BusinessObject.Action.GroupActionUpdateGroupTypeForCloning workspaceUGActionUGGroupType = baseAction as Lanvivio.Common.BusinessObject.Action.GroupActionUpdateGroupTypeForCloning;
            if (workspaceUGActionUGGroupType != null)
            {
                returnValue = UpdateGroupTypeForCloning(workspaceUGActionUGGroupType.GroupType);
            }
            return returnValue;
        }
        /// <summary>
        /// Action handler for has Status action.
        /// </summary>
        /// <param name="hasStatusAction">Has Status action.</param>
        /// <returns>true if has the status.</returns>
        private object handleHasStatus(AbstractAction hasStatusAction)
        {
            // Uses a direct cast rather than 'as', so the action must be a ContentActionHasStatus.
            // The check is a bitwise containment test against aggregateStatus.
            Lanvivio.Common.BusinessObject.Action.ContentActionHasStatus actionHasStatus = (Lanvivio.Common.BusinessObject.Action.ContentActionHasStatus)hasStatusAction;
            return hasStatus(actionHasStatus.LocalChangeStatus);
        }

        /// <summary>
        /// Passes the user from the action as it is, without resolving it through ObjectRegistry.
        /// Matching against members goes by UserDetails, so only the details of that user matter.
        /// </summary>
        private object handleWorkspaceUserGroupActionUpdateGroupMemberRoles(AbstractAction baseAction)
        {
            object returnValue = null;
            Lanvivio.Common.BusinessObject.Action.PM.WorkspaceUserGroupActionUpdateGroupMemberRoles workspaceUGActionUGMR = baseAction as Lanvivio.Common.BusinessObject.Action.PM.WorkspaceUserGroupActionUpdateGroupMemberRoles;
            if (workspaceUGActionUGMR != null)
            {
                returnValue = UpdateGroupMemberRoles(workspaceUGActionUGMR.WorkspaceUser, workspaceUGActionUGMR.GroupMemberRoles);
            }
            return returnValue;
        }
        private object handleWorkspaceUserGroupActionUpdateGroupMemberQuestionSubmitter(AbstractAction baseAction)
        {
            object returnValue = null;
            Lanvivio.Common.BusinessObject.Action.PM.WorkspaceUserGroupActionUpdateGroupMemberQuestionSubmitter workspaceUGActionUGMR = baseAction as Lanvivio.Common.BusinessObject.Action.PM.WorkspaceUserGroupActionUpdateGroupMemberQuestionSubmitter;
            if (workspaceUGActionUGMR != null)
            {
                // Replaces the action's user with the instance registered under the same Id, so
                // the update compares against the registry's copy of the user details.
                Lanvivio.Common.BusinessObject.Interface.IWorkspaceUser user = (Lanvivio.Common.BusinessObject.Interface.IWorkspaceUser)ObjectRegistry.getInstance().find(workspaceUGActionUGMR.WorkspaceUser.Id);
                returnValue = UpdateGroupMemberQuestionSubmitter(user, workspaceUGActionUGMR.QuestionSubmitter);
            }
            return returnValue;
        }

        /// <summary>
        /// Forwards the whole user array to the overload that updates each user in turn; the result
        /// is Success whatever the individual outcomes are.
        /// </summary>
        private object handleGroupActionUpdateUsersGroupMemberRoles(AbstractAction baseAction)
        {
            object returnValue = null;
            Lanvivio.Common.BusinessObject.Action.PM.GroupActionUpdateUsersGroupMemberRoles groupActionUsersGMR = baseAction as Lanvivio.Common.BusinessObject.Action.PM.GroupActionUpdateUsersGroupMemberRoles;
            if (groupActionUsersGMR != null)
            {
                returnValue = UpdateGroupMemberRoles(groupActionUsersGMR.WorkspaceUsers, groupActionUsersGMR.GroupMemberRoles);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the stored role name array for the user, or null if the action has another type,
        /// the user is not a member, or no roles were stored.
        /// </summary>
        private object handleWorkspaceUserGroupActionGetGroupMemberRoles(AbstractAction BaseAction)
        {
            object returnValue = null;
            WorkspaceUserGroupActionGetGroupMemberRoles workspaceUGActionGMR = BaseAction as WorkspaceUserGroupActionGetGroupMemberRoles;
            if (workspaceUGActionGMR != null)
            {
                returnValue = this.GetGroupMemberRoles(workspaceUGActionGMR.WorkspaceUser);
            }
            return returnValue;
        }

        /// <summary>
        /// Starts from a Failure response, so a missing action or user list reports failure without
        /// touching any membership state.
        /// </summary>
        private object handleUnRemoveUsers(AbstractAction baseAction)
        {
            Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupUnRemoveUsers actionUnRemoveUsers = baseAction as Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupUnRemoveUsers;
            IWorkspaceUser[] users;
            WSBResponse ret;
            ret = new WSBResponse();
            ret.MainResponse = Response.Failure;

            if (actionUnRemoveUsers != null && actionUnRemoveUsers.Users != null)
            {
                // The array is sized to the incoming count, and non-null users are packed from
                // index 0 in input order, each replaced by the instance the registry holds for its
                // Id.
                users = new IWorkspaceUser[actionUnRemoveUsers.Users.Length];
                int count = 0;
                foreach (IWorkspaceUser user in actionUnRemoveUsers.Users)
                {
                    if (user != null)
                    {
                        users[count++] = (IWorkspaceUser)ObjectRegistry.getInstance().find(user.Id);
                    }
                }
                ret = UnRemoveUsers(users);
            }
            return ret;

        }

        /// <summary>
        /// Returns a freshly built array of member users, or null for any other action type.
        /// </summary>
        private object handleMembers(AbstractAction baseAction)
        {
            object retVal = null;

            if (baseAction is Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionMembers)
            {
                retVal = this.Members;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the live WorkspaceGroupDetails reference held by the group, not a copy.
        /// </summary>
        private object handleGroupDetails(AbstractAction baseAction)
        {
            object retVal = null;

            if (baseAction is Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionGroupDetails)
            {
                retVal = this.GroupDetails;
            }

            return retVal;
        }

        /// <summary>
        /// The result is the WSBResponse from Update, which reports Success even when the details
        /// did not change.
        /// </summary>
        private object handleUpdate(AbstractAction baseAction)
        {
            object retVal = null;
            Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionUpdate actionUpdate = baseAction as Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionUpdate;
            if (actionUpdate != null)
            {
                retVal = this.Update(actionUpdate.GroupDetails);
            }

            return retVal;
        }

        /// <summary>
        /// Resolves each non-null requested user through ObjectRegistry by Id before RemoveUsers.
        /// Matching is then done against the registered instances' details rather than the copies
        /// carried in the action.
        /// </summary>
        private object handleRemoveUsers(AbstractAction baseAction)
        {


            Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupRemoveUsers actionRemoveUsers = baseAction as Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupRemoveUsers;
            IWorkspaceUser[] users;
            WSBResponse ret;
            ret = new WSBResponse();
            ret.MainResponse = Response.Failure;

            if (actionRemoveUsers != null && actionRemoveUsers.Users != null)
            {
                users = new IWorkspaceUser[actionRemoveUsers.Users.Length];
                int count = 0;
                foreach (IWorkspaceUser user in actionRemoveUsers.Users)
                {
                    if (user != null)
                    {
                        users[count++] = (IWorkspaceUser)ObjectRegistry.getInstance().find(user.Id);
                    }
                }
                ret = RemoveUsers(users);
            }
            return ret;
        }



        /// <summary>
        /// Defaults to NotChanged, which is returned both for a foreign action type and for a user
        /// who is absent from the group.
        /// </summary>
        private object handleGetUserGroupStatus(AbstractAction baseAction)
        {
            Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionGetUserGroupStatus actionGetUserGroupStatus = baseAction as Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupActionGetUserGroupStatus;
            IWorkspaceUser user = null;
            ChangeStatus groupStatus = ChangeStatus.NotChanged;
            if (actionGetUserGroupStatus != null)
            {
                if (actionGetUserGroupStatus.User != null)
                {
                    // A null user in the action stays null, and getUserGroupStatus answers
                    // NotChanged for it.
                    user = (IWorkspaceUser)ObjectRegistry.getInstance().find(actionGetUserGroupStatus.User.Id);
                }
                groupStatus = getUserGroupStatus(user);
            }



            return groupStatus;
        }

        /// <summary>
        /// Action Handler of add Users Group Member actions
        /// </summary>
        /// <param name="baseAction">Add Users Group Member action.</param>
        /// <returns>result of adding users to Group member.</returns>
        private object handleAddUsers(AbstractAction baseAction)
        {
            // Users are resolved through ObjectRegistry so that AddUsers links the registered user
            // instances to this group and to the workspace; the action's role names are passed
            // through unchanged.
            Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupAddUsers actionAddUsers = baseAction as Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupAddUsers;
            IWorkspaceUser[] users;
            WSBResponse ret;
            ret = new WSBResponse();
            ret.MainResponse = Response.Failure;

            if (actionAddUsers != null && actionAddUsers.Users != null)
            {
                users = new IWorkspaceUser[actionAddUsers.Users.Length];
                int count = 0;
                foreach (IWorkspaceUser user in actionAddUsers.Users)
                {
                    if (user != null)
                    {
                        users[count++] = (IWorkspaceUser)ObjectRegistry.getInstance().find(user.Id);
                    }
                }
                ret = AddUsers(users, actionAddUsers.GroupMemberRoles);
            }
            return ret;
        }

        /// <summary>
        /// Copies the result into a new list with AddRange, because getUserActionInsideGroup
        /// returns the shared availActionsList, which the next action query clears and refills.
        /// </summary>
        private object handlegetUserActionInsideGroup(AbstractAction baseAction)
        {
            Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupgetUserActionInsideGroup actionInsideGroup = baseAction as Lanvivio.Common.BusinessObject.Action.WorkspaceUserGroupgetUserActionInsideGroup;
            IWorkspaceUser[] users;

            List<AvailableActions> availableActions = new List<AvailableActions>();
            if (actionInsideGroup != null && actionInsideGroup.Users != null)
            {
                users = new IWorkspaceUser[actionInsideGroup.Users.Length];
                int count = 0;
                foreach (IWorkspaceUser user in actionInsideGroup.Users)
                {
                    if (user != null)
                    {
                        users[count++] = (IWorkspaceUser)ObjectRegistry.getInstance().find(user.Id);
                    }
                }
                availableActions.AddRange(getUserActionInsideGroup(users));
            }


            return availableActions;
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceUserGroup"/> class.
        /// </summary>
        /// <param name="workspace">Workspace</param>
        public WorkspaceUserGroup(AbstractWorkspace workspace)
            : base(workspace)
        {
            // Both the details object and the member list start empty here, so member and detail
            // methods can run on a freshly created group. The deserialization path sets these
            // fields from stored data instead.
            this.groupDetails = new Lanvivio.Common.BusinessObject.PM.WorkspaceGroupDetails();
            this.members = new List<GroupMembers>();
        }

        /// <summary>
        /// A workspace group is persistent till the server permission is applied to the 
        /// workspace. Once server permission is applied, the groups will get persisted in 
        /// the database
        /// </summary>
        public bool IsServerPermissionApplied
        {
            get
            {
                return this.isServerPermissionApplied;
            }
            set
            {
                this.isServerPermissionApplied = value;
            }
        }

        /// <summary>
        /// Gets or sets the Group type to be applied in case of cloning. 
        /// </summary>
        /// <value>The type of the group in cloning.</value>
        public WorkspaceUserGroupType? GroupTypeForCloning
        {
            get
            {
                return this.groupTypeForCloning;
            }
            set
            {
                this.groupTypeForCloning = value;
            }
        }

        public WorkspaceUserGroupType? OriginalGroupTypeForCloning
        {
            get
            {
                return this.originalGroupTypeForCloning;
            }
            set
            {
                this.originalGroupTypeForCloning = value;
            }
        }

        /// <summary>
        /// Sets only the pending cloning type and marks the group dirty. The value becomes
        /// committed only when ApplyChangesForCloning(true) copies it into
        /// OriginalGroupTypeForCloning.
        /// </summary>
        public WSBResponse UpdateGroupTypeForCloning(WorkspaceUserGroupType? groupType)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Success;

            this.GroupTypeForCloning = groupType;
            this.MarkDirty();

            return retVal;
        }

        /// <summary>
        /// Commits or rolls back the pending cloning type after the base class has applied its own
        /// changes. For example, with a pending QA type and a committed null, passing true makes
        /// both the QA type; passing false resets the pending value to null.
        /// </summary>
        public override void ApplyChangesForCloning(bool applyChange)
        {
            base.ApplyChangesForCloning(applyChange);
            if (applyChange)
            {
                this.OriginalGroupTypeForCloning = this.GroupTypeForCloning;
            }
            else
            {
                this.GroupTypeForCloning = this.OriginalGroupTypeForCloning;
            }
            this.MarkDirty();
        }
        /// <summary>
        /// Delete Action to set the status of the workspace group as deleted
        /// </summary>
        /// <returns>Success or Fail</returns>
        public override Response Delete()
        {
            // Delete does not remove the group; it adds the PENDING_WORKSPACE_DELETE flag to
            // aggregateStatus, which getDisplayStatus and the Can* checks read back.
            ILCLogging.HandleLogging("Entered WorkspaceUserGroup Delete ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);
            Response ret = Response.Failure;
            try
            {
                this.setStatus(ChangeStatus.PENDING_WORKSPACE_DELETE);
                this.MarkDirty();
                ret = Response.Success;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                ret = Response.Failure;
            }
            ILCLogging.HandleLogging("Exiting WorkspaceUserGroup Delete ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            return ret;
        }


        /// <summary>
        /// Appends the tranche without a duplicate check and creates the list on first use. It does
        /// not mark the group dirty or set MainResponse on the returned response.
        /// </summary>
        public WSBResponse AddTranche(TrancheGroup trancheGroupDetails)
        {
            WSBResponse retVal = new WSBResponse();

            if (this.tranches == null)
            {
                this.tranches = new List<Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup>();
            }

            this.tranches.Add(trancheGroupDetails);

            return retVal;
        }
        /// <summary>
        /// UnDelete Action to set the status of the workspace group as available
        /// </summary>
        /// <returns>Success or Fail</returns>
        public override Response Undelete()
        {
            ILCLogging.HandleLogging("Entered WorkspaceUserGroup UnDelete ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);
            Response ret = Response.Failure;
            try
            {
                // Passing NotChanged to setStatus clears the PENDING_WORKSPACE_DELETE flag and,
                // when present, the UNDELETE flag, which reverses what Delete set.
                this.setStatus(ChangeStatus.NotChanged);
                this.MarkDirty();
                ret = Response.Success;
            }
            catch (Exception ex)
            {
                ret = Response.Failure;
                ILCException.HandleException(ex, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting WorkspaceUserGroup Undelete ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            return ret;

        }

        /// <summary>
        /// Create a Workspace Group proxy object for remoting
        /// </summary>
        /// <returns>A proxy object for remoting</returns>
        protected override AbstractProxy createProxy()
        {
            // Carries the Id, CurrentID, group details and pending cloning type across to the
            // remoting proxy; members, tranches and status are not copied onto it.
            WorkspaceUserGroupProxy retVal = new WorkspaceUserGroupProxy(this.Id);
            ((UserGroupProxy)retVal).CurrentID = this.CurrentID;
            retVal.GroupDetails = this.GroupDetails;
            retVal.GroupTypeForCloning = this.GroupTypeForCloning;

            return retVal;
        }

        /// <summary>
        /// Get the Group name
        /// </summary>
        /// <returns>Group name</returns>
        public override string getDisplayName()
        {
            // The display name comes from GroupDetails rather than the Name property, although
            // Update keeps the two in step when the group name changes.
            return this.GroupDetails.GroupName;
        }

        /// <summary>
        /// Returns a list of actions that are available for the objects
        /// </summary>
        /// <param name="cont">An array of selected objects</param>
        /// <returns>A list of applicable actions.</returns>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // availActionsList is a shared field that this method and getUserActionInsideGroup
            // both clear and fill, so a returned list changes when either method runs again.
            this.availActionsList.Clear();

            // When more than one object is selected and every one is a workspace group, only the
            // custom field action can be offered. With a single selection, or a mix of types, the
            // full list below is built.
            if (cont != null && cont.Length > 1)
            {
                bool isWorkspaceUserGroup = true;
                foreach (IBusinessObject bo in cont)
                {
                    if (!(bo is IWorkspaceUserGroup))
                    {
                        isWorkspaceUserGroup = false;
                    }
                }

                if (isWorkspaceUserGroup)
                {
                    this.GetCustomFieldsActions(this.availActionsList);
                    return this.availActionsList;
                }
            }

            // Group properties is always offered in the single-selection path, whatever the
            // group's status.
            this.availActionsList.Add(AvailableActions.GROUP_PROPERTIES);

            // New groups and participants are added from a selected group too, by users who
            // manage the workspace's groups.
            if (this.Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.MANAGE_WORKSPACE_GROUP))
            {
                this.availActionsList.Add(AvailableActions.AddGroup);
                this.availActionsList.Add(AvailableActions.AddUser);
            }

            // Delete and Copy are offered only when no selected object is pending deletion;
            // Undelete is offered only when every selected object is.
            if (this.CanDeleteEditOrCopy(cont))
            {
                if (!this.availActionsList.Contains(AvailableActions.Delete))
                {
                    this.availActionsList.Add(AvailableActions.Delete);
                }

                if (!this.availActionsList.Contains(AvailableActions.Copy))
                {
                    this.availActionsList.Add(AvailableActions.Copy);
                }
            }

            if (this.CanUndelete(cont) == Response.Success)
            {
                if (!this.availActionsList.Contains(AvailableActions.Undelete))
                {
                    this.availActionsList.Add(AvailableActions.Undelete);
                }
            }

            if (this.CanAddUser(cont) == Response.Success)
            {
                if (!this.availActionsList.Contains(AvailableActions.ADD_USERS_TO_GROUP))
                {
                    this.availActionsList.Add(AvailableActions.ADD_USERS_TO_GROUP);
                }
            }

            // Folder-level group permissions are offered only for a group not pending deletion, in
            // a workspace where the ArcEnabled flag is set and folder permissioning is off.
            if ((ChangeStatus)this.DisplayStatus != ChangeStatus.PENDING_WORKSPACE_DELETE && this.Workspace.ArcEnabled &&
                !this.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
            {
                this.availActionsList.Add(AvailableActions.SetGroupPermissions);
            }

            this.availActionsList.Add(AvailableActions.GET_GROUP_DETAILS);
            this.availActionsList.Add(AvailableActions.VIEW_MEMBERS);
            this.GetCustomFieldsActions(this.availActionsList);
            return this.availActionsList;
        }

        /// <summary>
        /// Adds the custom field action only when the workspace has custom fields enabled, has at
        /// least one active published Group custom field, reports Publish status, and this group is
        /// not pending deletion.
        /// </summary>
        private void GetCustomFieldsActions(List<AvailableActions> availActionsList)
        {
            ICustomField[] customFields = this.Workspace.GetActivePublishedCustomFields(CustomFieldType.Group);
            if (this.Workspace.WorkspaceSettings.CustomFieldEnabled && customFields != null && customFields.Length != 0)
            {
                CustomFieldStatus? customFieldStatus = this.Workspace.GetCustomFieldsStatus();
                if (customFieldStatus == CustomFieldStatus.Publish && !this.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                {
                    availActionsList.Add(AvailableActions.ADD_REMOVE_CUSTOM_FIELD);
                }
            }
        }

        /// <summary>
        /// Check to see whether add user can happen for a group
        /// </summary>
        /// <param name="selectedObjects">Selected objects on the search results</param>
        /// <returns>FAIL or SUCCESS</returns>
        public Response CanAddUser(IBusinessObject[] selectedObjects)
        {
            // Starts from Success, and each failing check returns Failure at once. Any exception
            // also turns the result into Failure.
            ILCLogging.HandleLogging("Entered WorkspaceUserGroup CanAddUser ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);
            Response ret = Response.Success;
            try
            {

                // Add Users to Group action should not be available if
                // 1. The group is deleted (but not published)
                // 2. Trying to add a deleted user (published or unpublished)
                // 3. Trying to add a deleted group
                // 4. Trying to add a user that is already a part of the group

                // Check #1
                if (selectedObjects == null || selectedObjects.Length == 0)
                {
                    ret = Response.Failure;
                    return ret;
                }

                // A group that is itself pending deletion cannot take new members, whatever was
                // selected.
                if (this.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                {
                    ret = Response.Failure;
                    return ret;
                }

                // Check #2
                foreach (IBusinessObject bo in selectedObjects)
                {
                    // Selected users and groups pending deletion block the action, and any
                    // selected object that is neither a workspace user nor a workspace group makes
                    // it fail as well.
                    if (bo is AbstractWorkspaceUser)
                    {
                        if ((ChangeStatus)((AbstractWorkspaceUser)bo).DisplayStatus == ChangeStatus.PENDING_WORKSPACE_DELETE)
                        {
                            ret = Response.Failure;
                            return ret;
                        }
                    }
                    else if (bo is WorkspaceUserGroup)
                    {
                        // Check #3
                        if ((ChangeStatus)((WorkspaceUserGroup)bo).DisplayStatus == ChangeStatus.PENDING_WORKSPACE_DELETE)
                        {
                            ret = Response.Failure;
                            return ret;
                        }
                    }
                    else
                    {
                        ret = Response.Failure;
                        return ret;
                    }

                }

                // Rejects the whole selection when any selected user already matches a member by
                // UserDetails. That includes members whose Status is PENDING_WORKSPACE_DELETE,
                // because they stay in the member list.
                foreach (IBusinessObject bo in selectedObjects)
                {
                    if (bo is AbstractWorkspaceUser)
                    {
                        foreach (GroupMembers mem in this.getMembers())
                        {
                            if (((AbstractWorkspaceUser)bo).UserDetails.CompareTo(mem.User.UserDetails))
                            {
                                ret = Response.Failure;
                                return ret;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ret = Response.Failure;
                ILCException.HandleException(e);
            }
            ILCLogging.HandleLogging("Exiting WorkspaceUserGroup CanAddUser ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            return ret;
        }

        /// <summary>
        /// Check to see whether delete can happen for a group
        /// </summary>
        /// <param name="selectedObjects">Selected objects on the search results</param>
        /// <returns>True or False</returns>
        public bool CanDeleteEditOrCopy(IBusinessObject[] selectedObjects)
        {

            // An empty selection yields true. A null selection throws inside the try and yields
            // false, and any early false return skips the exit log line.
            ILCLogging.HandleLogging("Entered WorkspaceUserGroup CanDelete ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);
            try
            {
                // Delete action should not be available if the work space is already deleted
                foreach (IBusinessObject selectedBO in selectedObjects)
                {
                    if (selectedBO.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                return false;
            }
            ILCLogging.HandleLogging("Exiting WorkspaceUserGroup CanDelete ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            return true;
        }

        /// <summary>
        /// Check to see if undelete can happen for a group.
        /// </summary>
        /// <param name="selectedObjects">Selected objects in the search result set</param>
        /// <returns>FAIL or SUCCESS</returns>
        public Response CanUndelete(IBusinessObject[] selectedObjects)
        {

            // An empty selection gives Success because the loop never runs; a null selection
            // throws, which is caught and returns Failure.
            ILCLogging.HandleLogging("Entered WorkspaceUserGroup CanUndelete ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);
            Response retVal = Response.Success;
            try
            {
                // Undelete action can happen only if the folders are in the deleted state
                foreach (IBusinessObject selectedBO in selectedObjects)
                {
                    if (!selectedBO.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                    {
                        retVal = Response.Failure;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                retVal = Response.Failure;
                ILCException.HandleException(ex);
            }
            ILCLogging.HandleLogging("Exiting WorkspaceUserGroup CanUndelete ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            return retVal;
        }

        /// <summary>
        /// Returns the display status
        /// </summary>
        public override ValueType DisplayStatus
        {

            // Computed on each read from the aggregateStatus flags, so it always reflects the
            // latest setStatus or removeStatus call.
            get
            {

                return this.getDisplayStatus();
            }
        }

        /// <summary>
        /// Reduces several combined flags to one display value by checking them in a fixed priority
        /// order. For example, Created|Updated shows as Added, Created|PENDING_WORKSPACE_DELETE
        /// shows as PENDING_WORKSPACE_DELETE, and UNDELETE wins over Created.
        /// </summary>
        private ChangeStatus getDisplayStatus()
        {

            //Added/Deleted
            if (this.hasStatus(ChangeStatus.Created) && this.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
            {
                return ChangeStatus.PENDING_WORKSPACE_DELETE;
            }

            else if (this.hasStatus(ChangeStatus.UNDELETE))
            {

                //restored/deleted
                return ChangeStatus.UNDELETE;

            }

            else if (this.hasStatus(ChangeStatus.Created))
            {

                //Added
                return ChangeStatus.Added;

            }

            else if (this.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
            {

                //Deleted
                return ChangeStatus.PENDING_WORKSPACE_DELETE;

            }

            else if (this.hasStatus(ChangeStatus.Updated))
            {

                //Updated
                return ChangeStatus.Updated;
            }
            else if (this.hasStatus(ChangeStatus.Updated) ||
                     this.hasStatus(ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE) ||
                     this.hasStatus(ChangeStatus.ChildrenRemoved))
            {

                //Updated - User(s)-Added/Removed
                return ChangeStatus.Updated;
            }
            else if (this.hasStatus(ChangeStatus.UpdatedCustomField))
            {
                // Custom field edits show only when no higher-priority flag, such as Created,
                // Updated or a delete flag, is also set.
                return ChangeStatus.UpdatedCustomField;
            }
            else
            {
                return ChangeStatus.NotChanged;
            }
        }

        /// <summary>
        /// Aggregate Status Set/Get
        /// </summary>
        public override ValueType AggregateStatus
        {
            // The setter replaces the whole flag set rather than merging, so a caller that assigns
            // here overwrites any flags set earlier.
            set
            {
                aggregateStatus = (ChangeStatus)value;
            }
            get
            {
                return aggregateStatus;
            }
        }

        /// <summary>
        /// Set the change status of the objects
        /// </summary>
        /// <param name="status">Status to be set</param>
        public override void setStatus(ValueType status)
        {
            // Treats ChangeStatus as bit flags. A status is ORed in only when its bits are not all
            // present already, so repeated calls leave aggregateStatus unchanged.
            if (!this.hasStatus(status))
            {
                this.aggregateStatus |= (ChangeStatus)status;
            }

            // NotChanged acts as an undelete request here: XOR with a flag already known to be set
            // clears that bit, and UNDELETE is cleared the same way.
            if (((ChangeStatus)status == ChangeStatus.NotChanged) && this.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
            {
                this.aggregateStatus ^= ChangeStatus.PENDING_WORKSPACE_DELETE;

                if (this.hasStatus(ChangeStatus.UNDELETE))
                {

                    this.aggregateStatus ^= ChangeStatus.UNDELETE;
                }
            }
        }


        /// <summary>
        /// Remove the change status of the objects
        /// </summary>
        /// <param name="status">Status to be set</param>
        public override void removeStatus(ValueType status)
        {
            // XOR is applied only after hasStatus confirms every bit is present, so this clears
            // the flag instead of toggling it on.
            if (hasStatus(status))
            {
                this.aggregateStatus ^= (ChangeStatus)status;
            }
        }
        /// <summary>
        /// Checks to see whether the object has the status given in the parameter
        /// </summary>
        /// <param name="status">Status to check for</param>
        /// <returns>True or False</returns>
        public override bool hasStatus(ValueType status)
        {
            // True only when all bits of the given status are set in aggregateStatus; a combined
            // mask such as Created|Updated needs both bits set.
            if ((this.aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Update the Group Details
        /// </summary>
        /// <param name="inputDetails">Workspace group details</param>
        /// <returns>Success or Fail</returns>
        public WSBResponse Update(WorkspaceGroupDetails inputDetails)
        {
            // Replaces the details, renames the group, flags it Updated and marks it dirty only
            // when compareChanges sees a difference. A null input or identical details still
            // return Success with no state change.
            WSBResponse retVal = new WSBResponse();

            if (inputDetails != null && compareChanges(inputDetails))
            {
                this.groupDetails = inputDetails;
                Name = inputDetails.GroupName;
                this.setStatus(ChangeStatus.Updated);
                this.MarkDirty();
            }

            retVal.MainResponse = Response.Success;
            return retVal;
        }

        /// <summary>
        /// Returns true on the first differing field among name, note, type, search flag, default
        /// folder path and default folder type. For example, a change only in GroupNote returns
        /// true on the second check, while a change in any other field returns false.
        /// </summary>
        private bool compareChanges(WorkspaceGroupDetails groupDetails)
        {
            if (this.groupDetails == null)
                return true;

            if (groupDetails.GroupName != this.groupDetails.GroupName)
                return true;

            if (groupDetails.GroupNote != this.groupDetails.GroupNote)
                return true;

            if (groupDetails.GroupType != this.groupDetails.GroupType)
                return true;

            if (groupDetails.AllowSearch != this.groupDetails.AllowSearch)
                return true;

            if (groupDetails.DefaultFolderPath != this.groupDetails.DefaultFolderPath)
                return true;

            if (groupDetails.DefaultFolderType != this.groupDetails.DefaultFolderType)
                return true;
         
            return false;
        }

        /// <summary>
        /// Get or set group details
        /// </summary>
        public WorkspaceGroupDetails GroupDetails
        {
            get
            {
                return this.groupDetails;
            }
            set
            {
                this.groupDetails = value;
            }
        }

        /// <summary>
        /// Checks if the GroupMember with the given User account exits
        /// </summary>
        /// <param name="user">WorkspaceUser</param>
        /// <returns>true - if already exits or false</returns>
        private bool hasMemberExist(AbstractWorkspaceUser user)
        {
            // Membership is decided by UserDetails.CompareTo against each member's user, not by
            // object reference, so a different instance with matching details counts as a member.
            bool ret = false;
            List<GroupMembers> groupMembers = this.getMembers();
            if (groupMembers != null)
            {
                foreach (GroupMembers gMember in groupMembers)
                {
                    if (user.UserDetails.CompareTo(gMember.User.UserDetails))
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Replaces the current list of group members with new list.
        /// </summary>
        /// <param name="groupMembers"></param>
        public void ReplaceMembers(List<GroupMembers> groupMembers)
        {
            // Stores the given list reference as the member list without copying it or changing
            // any status. SynchronizeMembers calls this after building the merged list.
            this.members = groupMembers;
        }
        /// <summary>
        /// Adds a GroupMember with the given User account
        /// </summary>
        /// <param name="user">WorkspaceUser</param>
        private void addMember(AbstractWorkspaceUser user, string[] groupMemberRoles)
        {

            // An existing member gets its roles refreshed, when roles are enabled, and a new
            // Status. NotChanged becomes Updated, and any other Status, including a pending
            // removal, becomes ChildrenAdded, which brings a removed member back as added.
            if (hasMemberExist(user))
            {
                foreach (GroupMembers gMember in getMembers())
                {
                    if (user.UserDetails.CompareTo(gMember.User.UserDetails))
                    {
                        if (Workspace.WorkspaceSettings.IsGroupMemberRolesEnabled)
                        {
                            gMember.GroupMemberRoles = ImportResultHelper.GenerateGroupUserRoleSet(groupMemberRoles, this.Workspace);
                            gMember.groupMemberRolesStrAry = groupMemberRoles;
                        }
                        if (gMember.Status == ChangeStatus.NotChanged)
                        {
                            gMember.Status = ChangeStatus.Updated;
                            gMember.setStatus(ChangeStatus.Updated);
                        }
                        else
                        {
                            gMember.Status = ChangeStatus.ChildrenAdded;
                            gMember.setStatus(ChangeStatus.ChildrenAdded);
                        }
                    }
                }
            }
            else
            {
                // A new member starts as ChildrenAdded in both its Status value and its flags,
                // which is what HasChildrenAdded looks for.
                GroupMembers gMember = new GroupMembers();
                gMember.User = user;

                if (Workspace.WorkspaceSettings.IsGroupMemberRolesEnabled)
                {
                    // Roles are stored twice: as the set built by ImportResultHelper and as the
                    // raw role name array that GetGroupMemberRoles returns.
                    gMember.GroupMemberRoles = ImportResultHelper.GenerateGroupUserRoleSet(groupMemberRoles, this.Workspace);
                    gMember.groupMemberRolesStrAry = groupMemberRoles;
                }

                gMember.Status = ChangeStatus.ChildrenAdded;
                gMember.setStatus(ChangeStatus.ChildrenAdded);

                if (members == null)
                {
                    members = new List<GroupMembers>();
                }

                members.Add(gMember);
            }
        }

        /// <summary>
        /// Updates only the first member whose details match, then stops. If no member matches,
        /// nothing is flagged or marked dirty, yet the response is still Success.
        /// </summary>
        public WSBResponse UpdateGroupMemberRoles(IWorkspaceUser workspaceUser, string[] groupMemberRoles)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Success;

            foreach (GroupMembers gMember in members)
            {
                if (gMember.User.UserDetails.CompareTo(workspaceUser.UserDetails))
                {
                    if (Workspace.WorkspaceSettings.IsGroupMemberRolesEnabled)
                    {
                        gMember.groupMemberRolesStrAry = groupMemberRoles;
                        gMember.GroupMemberRoles = ImportResultHelper.GenerateGroupUserRoleSet(groupMemberRoles, this.Workspace);
                    }
                    // A NotChanged member becomes Updated and a ChildrenAdded member stays
                    // ChildrenAdded. Any other Status, such as a pending removal, is left as it is
                    // while the roles change.
                    if (gMember.Status == ChangeStatus.NotChanged)
                    {
                        gMember.Status = ChangeStatus.Updated;
                        gMember.setStatus(ChangeStatus.Updated);
                    }
                    else if (gMember.Status == ChangeStatus.ChildrenAdded)
                    {
                        gMember.Status = ChangeStatus.ChildrenAdded;
                        gMember.setStatus(ChangeStatus.ChildrenAdded);


                    }
                    this.setStatus(ChangeStatus.Updated);
                    this.MarkDirty();
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Starts from Success and is downgraded only by the gate below. Reaching the member loop
        /// without a match still returns Success.
        /// </summary>
        public WSBResponse UpdateGroupMemberQuestionSubmitter(IWorkspaceUser workspaceUser, bool questionSubmitter)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Success;
            if (this.Workspace != null &&
                this.Workspace.WorkspaceSettings != null)
            {
                // Question submitter changes are refused unless Q&A and buyer groups are both
                // enabled and this group's type is QA_PARTICIPANT. When the workspace or its
                // settings are null, this gate is skipped.
                if (!this.Workspace.WorkspaceSettings.QAEnabled ||
                     !this.Workspace.WorkspaceSettings.BuyerGroupEnabled ||
                     this.GroupDetails.GroupType != WorkspaceUserGroupType.QA_PARTICIPANT)
                {
                    retVal.MainResponse = Response.Failure;
                    return retVal;
                }
            }
            foreach (GroupMembers gMember in members)
            {
                if (gMember.User.UserDetails.CompareTo(workspaceUser.UserDetails))
                {
                    // Creates QnAAttributes on demand and then sets the flag on the user details
                    // reached through the member entry.
                    if (gMember.User.UserDetails.QnAAttributes == null)
                    {
                        gMember.User.UserDetails.QnAAttributes = new QnAAttributes();

                    }
                    gMember.User.UserDetails.QnAAttributes.QuestionSubmitter = questionSubmitter;

                    if (gMember.Status == ChangeStatus.NotChanged)
                    {
                        gMember.Status = ChangeStatus.Updated;
                        gMember.setStatus(ChangeStatus.Updated);
                    }
                    else if (gMember.Status == ChangeStatus.ChildrenAdded)
                    {
                        gMember.Status = ChangeStatus.ChildrenAdded;
                        gMember.setStatus(ChangeStatus.ChildrenAdded);


                    }
                    this.setStatus(ChangeStatus.Updated);
                    this.MarkDirty();
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the raw role names stored with the first matching member. It returns null when
        /// there is no match or when roles were never stored, for example while member roles are
        /// disabled.
        /// </summary>
        public string[] GetGroupMemberRoles(IWorkspaceUser workspaceUser)
        {
            foreach (GroupMembers gMember in members)
            {
                if (gMember.User.UserDetails.CompareTo(workspaceUser.UserDetails))
                {
                    return gMember.groupMemberRolesStrAry;
                }
            }

            return null;
        }

        /// <summary>
        /// Adding Users to Workspace Group, and a call to WSB to add the members in the database
        /// </summary>
        /// <param name="user">Users to be added as members of the group</param>
        /// <returns>Success or Fail</returns>
        public WSBResponse AddUsers(IWorkspaceUser[] user, string[] groupMemberRoles)
        {
            ILCLogging.HandleLogging("Entered WorkspaceUserGroup AddUsers ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Failure;

            try
            {
                // A null or empty array leaves the default Failure in place and changes nothing.
                if (user != null && user.Length != 0)
                {
                    List<AbstractWorkspaceUser> users = new List<AbstractWorkspaceUser>();

                    // The foreach casts each element to AbstractWorkspaceUser. Each user gets a
                    // member entry here and a back-link through addMembersOf before the batch is
                    // added to the workspace.
                    foreach (AbstractWorkspaceUser wsUser in user)
                    {
                        this.addMember(wsUser, groupMemberRoles);//add member for views
                        wsUser.addMembersOf(this);//add group for user
                        users.Add(wsUser);

                    }
                    // Runs after every member entry has been created. If an exception occurs
                    // mid-loop, the entries already made stay in place and the method reports
                    // Failure.
                    Workspace.AddUser(users.ToArray());

                    // Set the group status only if the group membership has been updated
                    this.setStatus(ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE);
                    this.MarkDirty();
                    retVal.MainResponse = Response.Success;
                }
            }
            catch (Exception e)
            {
                retVal.MainResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting WorkspaceUserGroup AddUsers ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            return retVal;
        }

        /// <summary>
        /// Gets List of Group User with IT's associated User account from list of Group member
        /// </summary>
        /// <param name="groupMembers">List of Group Member</param>
        /// <returns>List of Group User</returns>
        private IWorkspaceUser[] getUsers(List<GroupMembers> groupMembers)
        {
            // Builds a new array on each call, so changes to it do not affect the member list.
            // Entries pending removal are still included because they remain in the list.
            List<AbstractWorkspaceUser> users = new List<AbstractWorkspaceUser>();
            foreach (GroupMembers gMember in groupMembers)
            {
                users.Add(gMember.User);
            }
            return users.ToArray();
        }

        /// <summary>
        /// Get the Members of the group
        /// </summary>
        /// <returns>Array of Users belonging to the group</returns>
        public IWorkspaceUser[] Members
        {
            get
            {
                // Each read rebuilds the array from getMembers, so callers that read Members
                // several times get separate arrays.
                return getUsers(this.getMembers());
            }
        }
        /// <summary>
        /// Sets the status of all GroupUsers to Delete
        /// </summary>
        public void DeleteMembers()
        {
            // Calls Delete and Undelete on the user objects themselves, not on this group's
            // membership records.
            foreach (IWorkspaceUser wsUser in this.Members)
            {
                ((AbstractWorkspaceUser)wsUser).Delete();
            }
        }

        /// <summary>
        /// Sets the status of all GroupUsers to UnDelete/Restored
        /// </summary>
        public void UnDeleteMembers()
        {
            foreach (IWorkspaceUser wsUser in this.Members)
            {
                ((AbstractWorkspaceUser)wsUser).Undelete();
            }
        }

        public void RemoveUsers()
        {

            // Empties the member list in place without setting any group flag or calling
            // MarkDirty.
            this.members.Clear();
        }
        /// <summary>
        /// Sets the status of Remove on the GroupUsers that are being removed.
        /// </summary>
        /// <param name="users">Users to be removed</param>
        /// <returns>Success or Failure</returns>
        public WSBResponse RemoveUsers(IWorkspaceUser[] users)
        {
            ILCLogging.HandleLogging("Entered WorkspaceUserGroup RemoveUsers ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Failure;

            try
            {

                // A null or empty array leaves Failure and changes nothing.
                if (users != null && users.Length != 0)
                {
                    foreach (AbstractWorkspaceUser wsUser in users)
                    {
                        foreach (GroupMembers gMember in getMembers())
                        {
                            if (wsUser.UserDetails.CompareTo(gMember.User.UserDetails))
                            {
                                // Only the member's Status value is set, not its flags. The entry
                                // stays in the list so it can be restored by UnRemoveUsers and
                                // reported by HasChildrenRemoved.
                                gMember.Status = ChangeStatus.PENDING_WORKSPACE_DELETE;
                            }
                        }
                    }

                    // Set the status on the group
                    this.setStatus(ChangeStatus.ChildrenRemoved);
                    this.MarkDirty();
                    retVal.MainResponse = Response.Success;
                }
            }
            catch (Exception e)
            {
                retVal.MainResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting WorkspaceUserGroup RemoveUsers ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            return retVal;
        }

        /// <summary>
        /// Returns the status of a User inside the group
        /// </summary>
        /// <param name="user">User to check the status</param>
        /// <returns>status of user</returns>
        public ChangeStatus getUserGroupStatus(IWorkspaceUser user)
        {
            // If several entries match the user, the last one decides the result, because the loop
            // does not stop at the first match.
            ChangeStatus retVal = ChangeStatus.NotChanged;
            if (user != null)
            {
                foreach (GroupMembers gMember in getMembers())
                {
                    if (user.UserDetails.CompareTo(gMember.User.UserDetails))
                    {
                        // The user's own display status wins when the member is unchanged or the
                        // user is pending deletion. For example, a ChildrenAdded member whose user
                        // is being deleted reports PENDING_WORKSPACE_DELETE, not ChildrenAdded.
                        if (gMember.Status == ChangeStatus.NotChanged || ChangeStatus.PENDING_WORKSPACE_DELETE == (ChangeStatus)user.DisplayStatus)
                        {
                            retVal = (ChangeStatus)user.DisplayStatus;
                        }
                        else
                        {
                            retVal = gMember.Status;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Adding Users to Workspace Group, and a call to WSB to add the members in the database
        /// </summary>
        /// <param name="user">Users to be added as members of the group</param>
        /// <returns>Success or Fail</returns>
        public WSBResponse AddUsersWithoutAddingToWorkspace(IWorkspaceUser[] user, string[] groupMemberRoles)
        {
            ILCLogging.HandleLogging("Entered WorkspaceUserGroup AddUsersWithoutAddingToWorkspace ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Failure;
            try
            {
                // Unlike AddUsers, this path does not check for an existing member, does not call
                // the workspace's AddUser, and sets only the member's Status value, not its flags.
                if (user != null && user.Length != 0)
                {
                    List<AbstractWorkspaceUser> users = new List<AbstractWorkspaceUser>();

                    foreach (AbstractWorkspaceUser wsUser in user)
                    {
                        GroupMembers gMember = new GroupMembers();
                        gMember.User = wsUser;
                        gMember.Status = ChangeStatus.ChildrenAdded;
                        if (Workspace.WorkspaceSettings.IsGroupMemberRolesEnabled)
                        {
                            gMember.GroupMemberRoles = ImportResultHelper.GenerateGroupUserRoleSet(groupMemberRoles, this.Workspace);
                            gMember.groupMemberRolesStrAry = groupMemberRoles;
                        }
                        // Uses the members field directly; if it is null, the exception is caught
                        // and the method returns Failure.
                        members.Add(gMember);
                        wsUser.addMembersOf(this);
                        users.Add(wsUser);
                    }

                    // Set the group status only if the group membership has been updated
                    this.setStatus(ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE);
                    this.MarkDirty();
                    retVal.MainResponse = Response.Success;
                }
            }
            catch (Exception e)
            {
                retVal.MainResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting WorkspaceUserGroup AddUsersWithoutAddingToWorkspace ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            return retVal;
        }

        /// <summary>
        /// Report if the group has members that have been removed.
        /// </summary>
        /// <returns>True or False</returns>
        public bool HasChildrenRemoved()
        {
            bool retVal = false;

            // Needs both the group-level ChildrenRemoved flag and a member pending removal whose
            // user is not being deleted. A member that still carries the ChildrenAdded flag is not
            // counted, so one added and then removed reports no removal.
            if (this.hasStatus(ChangeStatus.ChildrenRemoved))
            {
                foreach (GroupMembers gMember in getMembers())
                {
                    if (gMember.Status == ChangeStatus.PENDING_WORKSPACE_DELETE)
                    {
                        if (!gMember.User.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                        {
                            if (!gMember.hasStatus(ChangeStatus.ChildrenAdded))
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Report if the group has members that have been added.
        /// </summary>
        /// <returns>True or False</returns>
        public bool HasChildrenAdded()
        {
            bool retVal = false;

            // HasChildrenAdded and HasChildrenUpdated both depend on the
            // WORKSPACE_USER_GROUP_UPDATE_USER_ROLE flag, which the add paths set. Member Status
            // alone is not enough without it.
            if (this.hasStatus(ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE))
            {
                foreach (GroupMembers gMember in getMembers())
                {
                    if (gMember.Status == ChangeStatus.ChildrenAdded)
                    {
                        if (!gMember.User.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Report if the group has members that have been updated.
        /// </summary>
        /// <returns>True or False</returns>
        public bool HasChildrenUpdated()
        {
            bool retVal = false;

            if (this.hasStatus(ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE))
            {
                foreach (GroupMembers gMember in getMembers())
                {
                    if (gMember.Status == ChangeStatus.Updated)
                    {
                        if (!gMember.User.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns false as soon as a selected user is pending deletion or already matches a member
        /// pending removal; otherwise it returns true, including for users who are not members.
        /// </summary>
        private bool CanDeleteMembers(IWorkspaceUser[] users)
        {
            bool retVal = true;

            foreach (IWorkspaceUser user in users)
            {

                if (((AbstractWorkspaceUser)user).hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                {
                    return false;
                }


            }


            List<GroupMembers> groupMembers = this.getMembers();
            if (groupMembers != null)
            {


                foreach (GroupMembers member in groupMembers)
                {
                    foreach (IWorkspaceUser user in users)
                    {
                        if (((AbstractWorkspaceUser)user).UserDetails.CompareTo(member.User.UserDetails) && member.Status == ChangeStatus.PENDING_WORKSPACE_DELETE)
                        {

                            return false;
                        }


                    }
                }
            }

            return retVal;
        }


        /// <summary>
        /// Undelete is allowed only when every selected user who matches a member has that
        /// membership pending removal. A single active membership, or a selected user pending
        /// deletion, returns false.
        /// </summary>
        private bool CanUnDeleteMembers(IWorkspaceUser[] users)
        {
            bool retVal = true;

            foreach (IWorkspaceUser user in users)
            {

                if (((AbstractWorkspaceUser)user).hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                {
                    return false;
                }


            }

            List<GroupMembers> groupMembers = this.getMembers();
            if (groupMembers != null)
            {


                foreach (GroupMembers member in groupMembers)
                {
                    foreach (IWorkspaceUser user in users)
                    {
                        if (((AbstractWorkspaceUser)user).UserDetails.CompareTo(member.User.UserDetails) && member.Status != ChangeStatus.PENDING_WORKSPACE_DELETE)
                        {

                            return false;
                        }


                    }
                }
            }

            return retVal;
        }

        public List<AvailableActions> getUserActionInsideGroup(IWorkspaceUser[] users)
        {
            // Clears and refills the same list that getAvailableActions uses and returns it, so a
            // caller must copy the result before another action query runs.
            this.availActionsList.Clear();
            if (this.CanDeleteMembers(users))
            {
                if (!this.availActionsList.Contains(AvailableActions.Delete))
                {
                    this.availActionsList.Add(AvailableActions.Delete);
                }


            }

            if (this.CanUnDeleteMembers(users))
            {
                if (!this.availActionsList.Contains(AvailableActions.Undelete))
                {
                    this.availActionsList.Add(AvailableActions.Undelete);
                }


            }
            if (this.CanEditGroupMemberRoles(users))
            {
                if (!this.availActionsList.Contains(AvailableActions.EditGroupMemberRoles))
                {
                    this.availActionsList.Add(AvailableActions.EditGroupMemberRoles);
                }


            }

            // CanDeleteEditOrCopy accepts the user array because IWorkspaceUser is used as an
            // IBusinessObject here, and no selected user pending deletion means Copy and role
            // copying are offered.
            if (this.CanDeleteEditOrCopy(users))
            {
                if (!this.availActionsList.Contains(AvailableActions.Copy))
                {
                    this.availActionsList.Add(AvailableActions.Copy);
                }
                if (!this.availActionsList.Contains(AvailableActions.COPY_USERS_GROUP_MEMBER_ROLES))
                {
                    this.availActionsList.Add(AvailableActions.COPY_USERS_GROUP_MEMBER_ROLES);
                }


            }

            if ((ChangeStatus)this.DisplayStatus != ChangeStatus.PENDING_WORKSPACE_DELETE && this.Workspace.ArcEnabled &&
                        !this.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
            {
                this.availActionsList.Add(AvailableActions.MANAGE_FOLDER_PERMISSIONS);
            }

            // CanAddUser also fails when a selected user already matches a member, so this is
            // offered only for users who are not yet in the group.
            if (this.CanAddUser(users) == Response.Success)
            {
                if (!this.availActionsList.Contains(AvailableActions.ADD_USERS_TO_GROUP))
                {
                    this.availActionsList.Add(AvailableActions.ADD_USERS_TO_GROUP);
                }

            }



            // These three actions are appended without a Contains check, after the conditional
            // ones, so they always end the list.
            this.availActionsList.Add(AvailableActions.GROUP_PROPERTIES);
            this.availActionsList.Add(AvailableActions.GET_GROUP_DETAILS);
            this.availActionsList.Add(AvailableActions.VIEW_MEMBERS);
            return this.availActionsList;
        }

        private bool CanEditGroupMemberRoles(IWorkspaceUser[] users)
        {
            // Loads the workspace's role list on demand so the count check below sees the
            // workspace's roles.
            if (this.Workspace.WorkspaceGroupMemberRoles == null)
            {
                this.Workspace.GetWorkspaceGroupMemberRoles();
            }

            // Role editing requires the ArcEnabled flag, member roles enabled, and at least one
            // workspace role. Selected users must not be pending deletion and must not match a
            // membership pending removal.
            if (this.Workspace.ArcEnabled && this.Workspace.WorkspaceSettings.IsGroupMemberRolesEnabled &&
                        this.Workspace.WorkspaceGroupMemberRoles != null && this.Workspace.WorkspaceGroupMemberRoles.Count > 0 && this.Members != null)
            {

                if (this.Members.Length >= 0)
                {
                    if (users != null)
                    {
                        foreach (IWorkspaceUser user in users)
                        {
                            if (((AbstractWorkspaceUser)user).hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                            {
                                return false;
                            }


                        }
                    }
                    List<GroupMembers> groupMembers = this.getMembers();



                    foreach (GroupMembers member in groupMembers)
                    {
                        foreach (IWorkspaceUser user in users)
                        {
                            if (((AbstractWorkspaceUser)user).UserDetails.CompareTo(member.User.UserDetails) && member.Status == ChangeStatus.PENDING_WORKSPACE_DELETE)
                            {

                                return false;
                            }


                        }
                    }
                    return true;
                }
            }


            return false;
        }


        /// <summary>
        /// Each matching member's Status is rebuilt from its flags: ChildrenAdded takes priority,
        /// then Updated, otherwise NotChanged. For example, a member created by addMember and later
        /// removed returns to ChildrenAdded.
        /// </summary>
        public WSBResponse UnRemoveUsers(IWorkspaceUser[] users)
        {
            ILCLogging.HandleLogging("Entered WorkspaceUserGroup UnRemoveUsers ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Failure;

            try
            {
                // A null or empty array leaves Failure and changes nothing.
                if (users != null && users.Length != 0)
                {
                    foreach (AbstractWorkspaceUser wsUser in users)
                    {
                        foreach (GroupMembers gMember in getMembers())
                        {
                            if (wsUser.UserDetails.CompareTo(gMember.User.UserDetails))
                            {
                                if (gMember.hasStatus(ChangeStatus.ChildrenAdded))
                                {
                                    gMember.Status = ChangeStatus.ChildrenAdded;
                                }
                                else if (gMember.hasStatus(ChangeStatus.Updated))
                                {
                                    gMember.Status = ChangeStatus.Updated;
                                }
                                else
                                {
                                    gMember.Status = ChangeStatus.NotChanged;
                                }

                            }
                        }
                    }

                    // do not remove WorkspaceUserGroup status since remove status 
                    // only causes the membership records to be deleted
                    this.MarkDirty();
                    retVal.MainResponse = Response.Success;
                }
            }
            catch (Exception e)
            {
                retVal.MainResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting WorkspaceUserGroup UnRemoveUsers ", LogMessageType.INFORMATIONAL, LogMessagePriority.MEDIUM_PRIORITY);

            return retVal;
        }

        /// <summary>
        /// Validates the CustomFieldValue dictionary to each custom field value.
        /// Custom Field value is assigned if the custom field type and custom field value matches.
        /// </summary>
        /// <param name="customFields">CustomField Name Value List </param>
        public override bool HasCustomFieldValues(List<CustomFieldDetail> customFields)
        {
            // Sets HasValueMatch on every detail and then requires all of them to be true. An
            // empty detail list or a group without custom field values yields false.
            bool isCustomFieldValuesMatch = false;
            if (this.CustomFields != null)
            {
                foreach (CustomFieldDetail customFieldDetail in customFields)
                {
                    // The match flag is written onto the caller's detail objects, so their
                    // HasValueMatch values change as a side effect.
                    customFieldDetail.HasValueMatch = false;
                    foreach (ICustomFieldValue customFieldValue in this.CustomFields)
                    {
                        if (((CustomFieldValue)customFieldValue).HasFieldValueMatch(customFieldDetail))
                        {
                            customFieldDetail.HasValueMatch = true;
                            break;
                        }
                    }
                }

                foreach (CustomFieldDetail customFieldDetail in customFields)
                {
                    // Ends on the first unmatched detail. For details [match, no match, match] the
                    // result is false after the second one.
                    isCustomFieldValuesMatch = customFieldDetail.HasValueMatch;
                    if (!isCustomFieldValuesMatch)
                    {
                        break;
                    }
                }
            }

            return isCustomFieldValuesMatch;
        }
       
        /// <summary>
        /// Method used during serialization of the object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes only the aggregate status, details and member list. Tranches, the cloning
            // types and the server permission flag are not among the stored values.
            try
            {
                base.GetObjectData(info, context);
                info.AddValue("AggregateStatus", AggregateStatus);
                info.AddValue("GroupDetails", this.GroupDetails);
                info.AddValue("Members", this.members);
           
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Wraps any serialization error in SaveRetrievePersistedDataException after
                // handling it, so callers see one exception type.
                throw new SaveRetrievePersistedDataException("Error saving WorkspaceUserGroup", ex);
            }
        }

        /// <summary>
        /// Used during deserialization
        /// </summary>
        public WorkspaceUserGroup()
        {
        }

        /// <summary>
        /// Used during deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public WorkspaceUserGroup(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The member list is read as stored, and its entries keep the Status values and flags
            // they had when written.
            try
            {
                // The keys read here must match the names written in GetObjectData
                // ("AggregateStatus", "GroupDetails", "Members"); renaming one side breaks
                // round-tripping.
                // Data serialized without an AggregateStatus is treated as a newly added group.
                ValueType storedStatus = (ValueType)PersistenceUtility.GetObjectPropertyValue(info, "AggregateStatus", typeof(ValueType));
                AggregateStatus = storedStatus ?? ChangeStatus.Created;
                GroupDetails = (Lanvivio.Common.BusinessObject.PM.WorkspaceGroupDetails)PersistenceUtility.GetObjectPropertyValue(info, "GroupDetails", typeof(Lanvivio.Common.BusinessObject.PM.WorkspaceGroupDetails));
                this.members = (List<GroupMembers>)PersistenceUtility.GetObjectPropertyValue(info, "Members", typeof(List<GroupMembers>));
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                // Read failures are handled, logged and rethrown as the same exception type used
                // when saving, so callers handle both directions alike.
                throw new SaveRetrievePersistedDataException("Error retrieving WorkspaceUserGroup", e);
            }
        }

        internal void UpdateCustomFieldValues(ICustomFieldValue[] customFieldValues)
        {
            // Collects the values to hand to SetCustomFieldValues. Entries with an empty value or
            // a non-empty error code are skipped, and existing values absent from the input are
            // not in the list.
            var customFieldValueList = new List<CustomFieldValue>();
            if (customFieldValues != null && customFieldValues.Length > 0)
            {
                foreach (CustomFieldValue customFieldValue in customFieldValues)
                {
                    // The foreach casts each element to CustomFieldValue, so the array must hold
                    // that concrete type.
                    if (!string.IsNullOrEmpty(customFieldValue.FieldValue) && string.IsNullOrEmpty(customFieldValue.ErrorCode))
                    {
                        bool isCustomFieldValueToBeCreated = false;
                        if (this.CustomFields == null || this.CustomFields.Length == 0)
                        {
                            isCustomFieldValueToBeCreated = true;
                        }
                        else
                        {
                            // Finds an existing value by custom field FieldId; a hit is updated in
                            // place and its OldFieldValue is set to the new value.
                            ICustomFieldValue customFieldValueToBeUpdated = Array.Find<ICustomFieldValue>(this.CustomFields, (cfValObj) =>
                            {
                                return cfValObj.CustomField.FieldId == customFieldValue.CustomField.FieldId;
                            });
                            if (customFieldValueToBeUpdated == null)
                            {
                                isCustomFieldValueToBeCreated = true;
                            }
                            else
                            {
                                customFieldValueToBeUpdated.UpdateFieldValue(customFieldValue.FieldValue);
                                (customFieldValueToBeUpdated as CustomFieldValue).OldFieldValue = customFieldValue.FieldValue;
                                customFieldValueList.Add(customFieldValueToBeUpdated as CustomFieldValue);
                            }
                        }

                        if (isCustomFieldValueToBeCreated)
                        {
                            // A new value is brought online and registered under the workspace id
                            // before it is linked to its field and to this group. Its
                            // OldFieldValue matches the value it was set to.
                            var cfValue = new CustomFieldValue(this.Workspace);
                            cfValue.online();
                            cfValue.register(this.Workspace.Id.WorkspaceId);
                            cfValue.CustomField = customFieldValue.CustomField;
                            cfValue.AppliedTo = this;
                            cfValue.SetFieldValue(customFieldValue.FieldValue);
                            cfValue.OldFieldValue = customFieldValue.FieldValue;

                            customFieldValueList.Add(cfValue);
                        }
                    }
                }
            }
            SetCustomFieldValues(customFieldValueList);
            // The UpdatedCustomField flag and MarkDirty are applied even when no value was
            // accepted, including for a null or empty input.
            this.setStatus(ChangeStatus.UpdatedCustomField);
            this.MarkDirty();
        }

        /// <summary>
        /// Synchronize the existing GroupUsers based upon current matched user registy
        /// and remove if user is not  registered in Matched user registry.
        /// Rebuilding the groupUsers with new list
        /// </summary>
        /// <param name="existingMembers">List of GroupUser</param>
        public void SynchronizeMembers(List<GroupMembers> existingMembers)
        {
            // Merges the group's members with the given list by UserDetails. For current {A, B}
            // and existing {B, C}, the result is A unchanged, B as Updated if it has roles
            // (otherwise dropped), and C marked PENDING_WORKSPACE_DELETE.
            List<GroupMembers> synchronizedMembers = new List<GroupMembers>();
            List<GroupMembers> currentMembers = this.getMembers();
            if (currentMembers != null)
            {
                foreach (GroupMembers gMember in currentMembers)
                {
                    if (!existingMembers.Exists(x => x.User.UserDetails.CompareTo(gMember.User.UserDetails)))
                    {
                        synchronizedMembers.Add(gMember);
                    }
                    else
                    {
                        // keep the existing member as updated to re-assign the roles

                        if (gMember.GroupMemberRoles != null && gMember.GroupMemberRoles.Length > 0)
                        {

                            // The ChildrenAdded flag is removed before Updated is set, so the
                            // member no longer looks newly added to HasChildrenRemoved or
                            // UnRemoveUsers.
                            gMember.Status = ChangeStatus.Updated;
                            gMember.removeStatus(ChangeStatus.ChildrenAdded);
                            gMember.setStatus(ChangeStatus.Updated);

                            synchronizedMembers.Add(gMember);

                        }



                    }
                }

                foreach (GroupMembers existingMemeber in existingMembers)
                {
                    // Entries found only in the given list are appended with a pending removal
                    // Status, so the change records deletion of memberships the group no longer
                    // has.
                    if (!currentMembers.Exists(x => x.User.UserDetails.CompareTo(existingMemeber.User.UserDetails)))
                    {
                        existingMemeber.Status = ChangeStatus.PENDING_WORKSPACE_DELETE;
                        synchronizedMembers.Add(existingMemeber);
                    }
                }

                // Runs only when the group had a member list, so a null list leaves the group
                // unchanged.
                this.ReplaceMembers(synchronizedMembers);
            }

        }

        /// <summary>
        /// Update multiple workspace users of a given group with groupMemberRoles
        /// </summary>
        /// <param name="workspaceUsers"></param>
        /// <param name="groupMemberRoles"></param>
        /// <returns></returns>
        public WSBResponse UpdateGroupMemberRoles(IWorkspaceUser[] workspaceUsers, string[] groupMemberRoles)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Success;
            // Each user goes through the single-user overload. Users with no matching member are
            // skipped silently, and the combined response is always Success.
            foreach(IWorkspaceUser user in workspaceUsers)
            {
                UpdateGroupMemberRoles(user, groupMemberRoles);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the first tranche whose name equals the argument exactly, using ordinal string
        /// equality. It returns null when none match or no tranche has been added.
        /// </summary>
        public ITrancheGroup GetTrancheDetails(string trancheName)
        {
            ITrancheGroup retTranche = null;
            if (this.tranches != null)
            {
                foreach (Lanvivio.Platform.ObjectImpl.AmendmentVoting.TrancheGroup tranche in this.tranches)
                {
                    if (tranche.TrancheName == trancheName)
                    {
                        retTranche = tranche;
                        break;
                    }
                }
            }
            return retTranche;
        }

        public Lanvivio.Common.BusinessObject.Interface.AmendmentVoting.ITrancheGroup[] GetTranches()
        {
            if (this.tranches != null)
            {
                // Returns a new array, so callers cannot change the group's tranche list through
                // it; before any AddTranche the result is null, not an empty array.
                return this.tranches.ToArray();
            }

            return null;
        }
    }
}
