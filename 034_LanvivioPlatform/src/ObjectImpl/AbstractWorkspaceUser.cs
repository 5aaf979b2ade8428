/*
 * Represents one user inside a workspace as a business object. It holds the user's identity
 * strings, details and group memberships, and tracks its change state as a set of ChangeStatus
 * flags kept in aggregateStatus. Delete and Undelete change those flags and call MarkDirty, and
 * Update does the same after replacing the details; none of them removes the object.
 * getAvailableActions uses CanDelete and CanUndelete on the selected objects' flags to decide
 * which actions to offer. Incoming actions reach the update and query methods through the handlers
 * registered in addHandlers, and createProxy copies the state into a WorkspaceUserProxy.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Protocol;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// This class is an representation of the workspace user object.
    /// </summary>
    //====================================
    [Serializable]
    public abstract class AbstractWorkspaceUser : AbstractBusinessObject, IWorkspaceUser
    {
        #region private variables
        /// <summary>
        /// Bit-flag set of ChangeStatus values. Flags are added with | and removed with ^, so more
        /// than one status can be set at once, for example Created together with Deleted.
        /// </summary>
        private ChangeStatus aggregateStatus;
        /// <summary>
        /// Pending cloning role, set by UpdateRoleTypeForCloning. ApplyChangesForCloning either
        /// commits it into originalRoleTypeForCloning or restores it from there.
        /// </summary>
        private WorkspaceUserRoleType? roleTypeForCloning;
        /// <summary>
        /// Last committed cloning role. ApplyChangesForCloning(false) rolls roleTypeForCloning back
        /// to this value.
        /// </summary>
        private WorkspaceUserRoleType? originalRoleTypeForCloning;

        /// <summary>
        /// A non-GUID, non-transactional based ID that is unique among all users in the
        /// workspace.
        /// </summary>
        private string currentID;

        /// <summary>
        /// Source Current ID prior to cloning ending up in destination workspace.
        /// </summary>
        private string sourceCurrentID;

        /// <summary>
        /// The user's ID.
        /// </summary>
        private string userID;

        private string version;
        /// <summary>
        /// Reached through UserDetails. The workspace constructor fills it with an empty instance,
        /// while the parameterless constructor leaves it null.
        /// </summary>
        private WorkspaceUserDetails userDetails;
        #endregion

        #region public methods

        public abstract List<CompareResult> Compare();

        public abstract Lanvivio.Common.BusinessObject.Interface.IWorkspaceUserGroup[] getMembersOf();

        #endregion

        #region protected variables

        /// <summary>
        /// Groups this user belongs to, filled through addMembersOf. It is serialized as
        /// "MembersOf" and replaced by the deserialized list.
        /// </summary>
        protected List<WorkspaceUserGroup> membersOf = new List<WorkspaceUserGroup>();
        protected List<CompareResult> compareResults = new List<CompareResult>();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workspace"></param>
        //--------------------------------------------------
        public AbstractWorkspaceUser(AbstractWorkspace workspace)
            : base(workspace)
        {
            // Gives new objects a non-null details instance, because getDisplayName, IsLogInUser
            // and createProxy read UserDetails without a null check.
            UserDetails = new WorkspaceUserDetails();
        }

        #region AbstractBusinessObject overrides

        /// <summary>
        /// Performs the delete on the user.  In this case it just marks it as deleted.
        /// </summary>
        //--------------------------------------------------
        public override Response Delete()
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspaceUser Delete ", LogMessageType.Diagnostic, LogMessagePriority.Lowest);
            Response response = Response.Failure;

            try
            {
                // Deletion is only the Deleted flag. The object stays in the workspace, and
                // Undelete can clear the flag again.
                setStatus(ChangeStatus.Deleted);
                MarkDirty();
                response = Response.Success;

            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Trace);
                response = Response.Failure;
            }

            ILCLogging.HandleLogging("Exiting AbstractWorkspaceUser Delete ", LogMessageType.Diagnostic, LogMessagePriority.Lowest);
            return response;
        }

        /// <summary>
        /// Performs the undelete on the user.  In this case it just removes the deleted flag from the object.
        /// </summary>
        //--------------------------------------------------
        public override Response Undelete()
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspaceUser UnDelete ", LogMessageType.Diagnostic, LogMessagePriority.Lowest);
            Response response = Response.Failure;

            try
            {
                // Passing NotChanged is what makes setStatus clear the Deleted flag (and
                // SyncFailed with it). Any other flags, such as Created or Updated, are left as
                // they are.
                setStatus(ChangeStatus.NotChanged);
                MarkDirty();
                response = Response.Success;

            }
            catch (Exception e)
            {
                response = Response.Failure;
                ILCException.HandleException(e, LogMessageType.Trace);
            }

            ILCLogging.HandleLogging("Exiting AbstractWorkspaceUser Undelete ", LogMessageType.Diagnostic, LogMessagePriority.Lowest);
            return response;
        }

        /// <summary>
        /// Creates the proxy.
        /// </summary>
        /// <returns></returns>
        protected override AbstractProxy createProxy()
        {
            WorkspaceUserProxy proxy = new WorkspaceUserProxy(Id);
            proxy.CurrentId = CurrentId;
            proxy.UserID = UserID;
            // This writes the placeholder email into the object's own UserDetails, not just the
            // proxy, so the object keeps that value after the proxy is built.
            if (UserDetails.IsPlaceHolderUser)
            {
                UserDetails.EmailId = ILResources.GetString("PM_PlaceholderUserEmailId");
            }
            proxy.UserDetails = UserDetails;
            proxy.RoleTypeForCloning = RoleTypeForCloning;
            return proxy;
        }

        /// <summary>
        /// Get display name here :
        /// </summary>
        /// <returns></returns>
        public override string getDisplayName()
        {
            // Produces "LastName,FirstName" with no space after the comma. Both parts read the
            // same userDetails field, once through the property and once directly.
            return UserDetails.LastName + "," + userDetails.FirstName; 
        }

        /// <summary>
        /// Check if is login user.
        /// </summary>
        /// <returns></returns>
        public bool IsLogInUser()
        {
            // The comparison is case-insensitive: the user's EmailId is matched against the
            // current context user's name after both are lowercased.
            if (UserDetails.EmailId.ToLower().Equals(Context.currentContext.User.Name.ToLower()))
                return true;

            return false;
        }

        /// <summary>
        /// Check if is login user.
        /// </summary>
        /// <returns></returns>
        private bool IsLogInUser(IBusinessObject[] selectedObjects)
        {
            // Any one match is enough, and objects that are not AbstractWorkspaceUser are skipped.
            foreach (IBusinessObject selectedObject in selectedObjects)
            {
                if (selectedObject is AbstractWorkspaceUser && (selectedObject as AbstractWorkspaceUser).UserDetails.EmailId.ToLower().Equals(Context.currentContext.User.Name.ToLower()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The method determines which actions are available for the workspace user object.
        /// </summary>
        /// <param name="cont"></param>
        /// <returns></returns>
        public override List<Lanvivio.Common.AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // The list is cleared first because it is reused on every call, so results never carry
            // over from an earlier selection.
            availActionsList.Clear();

            // CanDelete succeeds only when no selected object is Deleted. Example: two selected
            // users, neither deleted, one of them the logged-in user, gives UPDATEUSER, MEMBEROF,
            // URLDISPLAY and Copy, but not Delete.
            if (CanDelete(cont) == Response.Success)
            {
                //Check if login user existing in selected user list. After its found, trun off the delete action.
                //--------------------------------------------------
                bool isContainsLogInUser = IsLogInUser(cont);

                if (!availActionsList.Contains(AvailableActions.Delete) && !isContainsLogInUser)
                    availActionsList.Add(AvailableActions.Delete);

                if (!availActionsList.Contains(AvailableActions.UPDATEUSER))
                    availActionsList.Add(AvailableActions.UPDATEUSER);
                
                // The provisioning email is offered only when exactly one object is selected.
                if (!availActionsList.Contains(AvailableActions.SENDPROVISIONINGEMAIL) && cont.Length == 1)
                    availActionsList.Add(AvailableActions.SENDPROVISIONINGEMAIL);
            }
            // For an empty selection both CanDelete and CanUndelete succeed, because their loops
            // never run. Delete, UPDATEUSER and Undelete are then all offered. A null selection
            // makes both fail inside their catch blocks, leaving only the last three actions.
            if (CanUndelete(cont) == Response.Success && (!availActionsList.Contains(AvailableActions.Undelete)))
                availActionsList.Add(AvailableActions.Undelete);

            // These three are appended on every call, whatever the selection's status.
            availActionsList.Add(AvailableActions.MEMBEROF);
            availActionsList.Add(AvailableActions.URLDISPLAY);
            availActionsList.Add(AvailableActions.Copy);
            
            return availActionsList;
        }

        /// <summary>
        /// Determines whether the objects can be deleted.  The result fails if any selected object is already
        /// marked as deleted.
        /// </summary>
        /// <param name="selectedObjects"></param>
        /// <returns></returns>
        public Response CanDelete(IBusinessObject[] selectedObjects)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspaceUser CanDelete ", LogMessageType.Diagnostic, LogMessagePriority.Lowest);
            Response testResponse = Response.Success;

            try
            {
                // Stops at the first Deleted object. An exception, such as a null array, also
                // yields Failure after being logged.
                foreach (IBusinessObject obj in selectedObjects)
                {
                    if (obj.hasStatus(ChangeStatus.Deleted))
                    {
                        testResponse = Response.Failure;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                testResponse = Response.Failure;
                ILCException.HandleException(exception);
            }

            ILCLogging.HandleLogging("Exiting AbstractWorkspaceUser CanDelete ", LogMessageType.Diagnostic, LogMessagePriority.Lowest);
            return testResponse;
        }

        /// <summary>
        /// Determines whether the object can be un-deleted.  The result is based on what the selected object's statuses are and
        /// are not.
        /// </summary>
        /// <param name="selectedObjects"></param>
        /// <returns></returns>
        public Response CanUndelete(IBusinessObject[] selectedObjects)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspaceUser CanUndelete ", LogMessageType.Diagnostic, LogMessagePriority.Lowest);
            Response testResponse = Response.Success;

            try
            {
                foreach (IBusinessObject obj in selectedObjects)
                {
                    // The mirror of CanDelete: every selected object must carry Deleted, and one
                    // object without it makes the result Failure.
                    if (!obj.hasStatus(ChangeStatus.Deleted))
                    {
                        testResponse = Response.Failure;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                testResponse = Response.Failure;
                ILCException.HandleException(exception);
            }

            ILCLogging.HandleLogging("Exiting AbstractWorkspaceUser CanUndelete ", LogMessageType.Diagnostic, LogMessagePriority.Lowest);
            return testResponse;
        }

        /// <summary>
        /// Returns the display status.
        /// </summary>
        //--------------------------------------------------
        public override ValueType DisplayStatus
        {
            get
            {
                return getDisplayStatus();
            }
        }

        /// <summary>
        /// Gets the display status.
        /// </summary>
        /// <returns></returns>
        private ChangeStatus getDisplayStatus()
        {
            // Checked first because an object that is both Created and Deleted would otherwise be
            // reported as Created by the check further down. The order of the checks below sets
            // the priority, with SyncFailed ahead of Created.
            if (hasStatus(ChangeStatus.Created) && hasStatus(ChangeStatus.Deleted))
                return ChangeStatus.Deleted;

            if (hasStatus(ChangeStatus.SyncFailed))
                return ChangeStatus.SyncFailed;

            if (hasStatus(ChangeStatus.Created))
                return ChangeStatus.Created;

            if (hasStatus(ChangeStatus.Deleted))
                return ChangeStatus.Deleted;

            if (hasStatus(ChangeStatus.Updated))
                return ChangeStatus.Updated;

            if (hasStatus(ChangeStatus.UPDATED_EXTERNALLY))
                return ChangeStatus.UPDATED_EXTERNALLY;

            if (hasStatus(ChangeStatus.CONFLICT))
                return ChangeStatus.CONFLICT;

            return ChangeStatus.NotChanged;
        }

        /// <summary>
        /// Returns the aggregate status.
        /// </summary>
        //--------------------------------------------------
        public override ValueType AggregateStatus
        {
            get
            {
                return aggregateStatus;
            }
            set
            {
                // The setter casts the value directly to ChangeStatus, so any other value type
                // causes an invalid cast.
                aggregateStatus = (ChangeStatus)value;
            }
        }

        /// <summary>
        /// Sets the aggregate status.
        /// </summary>
        //--------------------------------------------------
        public override void setStatus(ValueType status)
        {
            // The flag is ORed in only when it is missing, which keeps setting an existing flag
            // from toggling anything.
            if (!this.hasStatus(status))
                aggregateStatus |= (ChangeStatus)status;

            // Setting NotChanged is treated as undelete. Example: Created|Deleted|SyncFailed
            // becomes Created, because both Deleted and SyncFailed are XORed out.
            if ((ChangeStatus)status == ChangeStatus.NotChanged && (this.hasStatus(ChangeStatus.Deleted)))
            {
                aggregateStatus ^= ChangeStatus.Deleted;

                if (hasStatus(ChangeStatus.SyncFailed))
                    aggregateStatus ^= ChangeStatus.SyncFailed;
            }
        }

        /// <summary>
        /// Removes an aggregate status.
        /// </summary>
        //--------------------------------------------------
        public override void removeStatus(ValueType status)
        {
            // XOR is applied only when the flag is present, so it always clears the flag and never
            // sets it.
            if (this.hasStatus(status))
                aggregateStatus ^= (ChangeStatus)status;
        }

        /// <summary>
        /// Returns whether or not the aggregate status has this status.
        /// </summary>
        //--------------------------------------------------
        public override bool hasStatus(ValueType status)
        {
            // True only when every bit of the given status is present. With Created|Deleted set,
            // hasStatus(Deleted) is true, and hasStatus(Created|Updated) is false.
            if ((aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
                return true;

            return false;
        }

        /// <summary>
        /// Get/Set RoleTypeForCloning
        /// </summary>
        public WorkspaceUserRoleType? RoleTypeForCloning
        {
            get { return roleTypeForCloning; }
            set { roleTypeForCloning = value; }
        }

        /// <summary>
        /// Get/Set OriginalRoleTypeForCloning
        /// </summary>
        public WorkspaceUserRoleType? OriginalRoleTypeForCloning
        {
            get { return originalRoleTypeForCloning; }
            set { originalRoleTypeForCloning = value; }
        }

        /// <summary>
        /// Update RoleTypeForCloning
        /// </summary>
        /// <param name="roleType"></param>
        /// <returns></returns>
        public WSBResponse UpdateRoleTypeForCloning(WorkspaceUserRoleType? roleType)
        {
            // Always reports Success. A null roleType is accepted and clears the pending role.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            RoleTypeForCloning = roleType;
            MarkDirty();

            return response;
        }

        public override void ApplyChangesForCloning(bool applyChange)
        {
            base.ApplyChangesForCloning(applyChange);

            // true commits the pending role as the new original; false discards it by copying the
            // original back. MarkDirty runs in both cases.
            if (applyChange)
                OriginalRoleTypeForCloning = RoleTypeForCloning;
            else
                RoleTypeForCloning = OriginalRoleTypeForCloning;

            MarkDirty();
        }

        /// <summary>
        /// Update WorkspaceUserDetails
        /// </summary>
        /// <param name="userDetails"></param>
        /// <returns></returns>
        public WSBResponse Update(WorkspaceUserDetails userDetails)
        {
            WSBResponse response = new WSBResponse();

            // A null argument leaves the details and status untouched, yet the response below
            // still reports Success.
            if (userDetails != null)
            {
                this.userDetails = userDetails;

                // Marks the user for the update that Compare sends.
                setStatus(ChangeStatus.Updated);
                MarkDirty();
            }

            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Workspace-unique, non-GUID ID. getUserId uses it to fetch the user from the server when
        /// UserID is empty.
        /// </summary>
        public string CurrentId
        {
            get { return currentID; }
            set { currentID = value; }
        }

        public string SourceCurrentID
        {
            get { return sourceCurrentID; }
            set { sourceCurrentID = value; }
        }

        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        /// <summary>
        /// Overrider to go retrieve the User ID from the server, only under
        /// special circumstances.  Public services have no need to know
        /// the User ID.  Ideally, this should only be used for internal methods.
        /// </summary>
        /// <returns></returns>
        public string getUserId()
        {
            // Lazy lookup: only when userID is null or empty, and only when there is a CurrentId
            // and a Workspace, is the user fetched through the workspace communicator. The result
            // is cached in userID. If any of those conditions fails, the empty value is returned
            // as it is.
            if (String.IsNullOrEmpty(userID))
            {
                if (!String.IsNullOrEmpty(CurrentId) && Workspace != null)
                {
                    AbstractWorkspaceUser workspaceUser = Workspace.getCommunicator().GetWorkspaceUser(Workspace, CurrentId);
                    if (workspaceUser != null)
                    {
                        userID = workspaceUser.UserID;
                    }
                }
            }
            return userID;
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public WorkspaceUserDetails UserDetails
        {
            get { return userDetails; }
            set { userDetails = value; }
        }

        /// <summary>
        /// Adds the group to the groups this user is member of.
        /// </summary>
        /// <param name="group"></param>
        public void addMembersOf(WorkspaceUserGroup group)
        {
            // The list can be null after deserialization when no "MembersOf" value was stored, so
            // it is recreated here.
            if (membersOf == null)
                membersOf = new List<WorkspaceUserGroup>();

            // Contains keeps a group from being listed twice, using the equality
            // WorkspaceUserGroup defines.
            if (!membersOf.Contains(group))
                membersOf.Add(group);
        }

        public IWorkspaceUserGroup[] MembersOf
        {
            get
            {
                // Delegates to the subclass's getMembersOf, which is also what handleMembersOf
                // returns for WorkspaceUserActionMembersOf.
                return getMembersOf();
            }

        }

        #endregion

        #region Serialization

        /// <summary>
        /// Serializer
        /// </summary> 
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                // These seven values are what gets written. RoleTypeForCloning,
                // OriginalRoleTypeForCloning and SourceCurrentID are not among them, so after a
                // round trip through this pair they hold their default null.
                info.AddValue("Id", Id);
                info.AddValue("AggregateStatus", AggregateStatus); //Treat ChangeStatus as object type.
                info.AddValue("CurrentId", CurrentId);
                info.AddValue("MembersOf", membersOf); //Treat List<WorkspaceUserGroup> as object type.
                info.AddValue("UserDetails", UserDetails);
                info.AddValue("UserID", UserID);
                info.AddValue("Version", Version);

            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                // The error is logged and then rethrown wrapped, so callers see
                // SaveRetrievePersistedDataException with the original as the inner exception.
                throw new SaveRetrievePersistedDataException("Error saving AbstractWorkspaceUser", exception);
            }
        }

        /// <summary>
        /// Default AbstractWorkspaceUser constructor.
        /// </summary>
        //--------------------------------------------------
        public AbstractWorkspaceUser() { }

        /// <summary>
        /// Overloaded AbstractWorkspaceUser constructor for serialization.
        /// </summary>
        //--------------------------------------------------
        public AbstractWorkspaceUser(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                // Reads back the same keys GetObjectData writes. This constructor calls no
                // workspace base constructor and does not default UserDetails, so a missing
                // "UserDetails" value stays missing.
                Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                // Data saved without a status is loaded as Created.
                AggregateStatus = (ValueType)PersistenceUtility.GetObjectPropertyValue(info, "AggregateStatus", typeof(ValueType)) ?? ChangeStatus.Created;
                CurrentId = PersistenceUtility.GetStringPropertyValue(info, "CurrentId");
                // Replaces the list created by the field initializer with whatever was stored,
                // which may be null; addMembersOf handles that case.
                membersOf = (List<WorkspaceUserGroup>)PersistenceUtility.GetObjectPropertyValue(info, "MembersOf", typeof(List<WorkspaceUserGroup>));
                UserID = PersistenceUtility.GetStringPropertyValue(info, "UserID");
                Version = PersistenceUtility.GetStringPropertyValue(info, "Version");
                UserDetails = (WorkspaceUserDetails)PersistenceUtility.GetObjectPropertyValue(info, "UserDetails", typeof(WorkspaceUserDetails));
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error retrieving AbstractWorkspaceUser", exception);
            }
        }

        #endregion

        #region handlers

        /// <summary>
        /// Adds the handlers for new actions that are provided.
        /// </summary>
        protected override void addHandlers()
        {
            // Base handlers are registered first, and this type then adds one handler per user
            // action type.
            base.addHandlers();
            addHandler(typeof(WorkspaceUserActionUserDetails), handleUserDetails);
            addHandler(typeof(WorkspaceUserActionUpdate), handleUpdate);
            addHandler(typeof(WorkspaceUserActionMembersOf), handleMembersOf);
            addHandler(typeof(WorkspaceUserActionUpdateRoleTypeForCloning), handleUpdateRoleTypeForCloning);
        }

        /// <summary>
        /// Returns MembersOf
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleMembersOf(AbstractAction baseAction)
        {
            object retVal = null;

            // Each handler checks the action type and returns null on a mismatch instead of
            // throwing.
            if (baseAction is WorkspaceUserActionMembersOf)
            {
                retVal = MembersOf;
            }

            return retVal;
        }

        private object handleUserDetails(AbstractAction baseAction)
        {
            object retVal = null;

            if (baseAction is WorkspaceUserActionUserDetails)
            {
                retVal = UserDetails;
            }

            return retVal;
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleUpdate(AbstractAction baseAction)
        {
            object retVal = null;

            WorkspaceUserActionUpdate action = baseAction as WorkspaceUserActionUpdate;
            if (action != null)
            {
                // Returns the WSBResponse from Update, which reports Success even when the
                // action's UserDetails is null.
                retVal = Update(action.UserDetails);
            }

            return retVal;
        }

        /// <summary>
        /// Update RoleTypeForCloning
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleUpdateRoleTypeForCloning(AbstractAction baseAction)
        {
            object retVal = null;

            WorkspaceUserActionUpdateRoleTypeForCloning action = baseAction as WorkspaceUserActionUpdateRoleTypeForCloning;
            if (action != null)
            {
                // Hands the action's role, which may be null, to UpdateRoleTypeForCloning and
                // returns its WSBResponse.
                retVal = UpdateRoleTypeForCloning(action.RoleType);
            }

            return retVal;
        }

        #endregion
    }
}
