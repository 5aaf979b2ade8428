/*
 * Holds one group's permission set inside a workspace: a reference to the group, the current
 * permission object, and three flags about inheritance and override. Each permission setter builds
 * a whole new permission through PermissionGenerator.Instance.GeneratePermission, passing the
 * group's workspace plus six values, and copies every current value except the ones being changed.
 * The group type decides which setters take effect, and the Is*Available properties report the
 * same rules so that details snapshots and proxies show which options apply. Remote callers reach
 * the same logic through action objects routed by the handlers registered in addHandlers, where a
 * cleared IsSet flag reads a value and a set flag writes it. Persistence uses custom
 * serialization, and the reader also accepts an older bool form of two of the flags.
 */
#region Using Directives

using System;
using System.Collections;
using System.Security.Permissions;
using System.Runtime.Serialization;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;

#endregion // Using Directives

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Permission of a group for a particular workspace.
    /// e.g., group  admin group has:
    ///    {create, edit, delete} in workspace 1
    ///    {create, edit, delete, view prop} in workspace 2
    ///    etc
    /// </summary>
    [Serializable]
    public class GroupPermission : AbstractBusinessObject, IGroupPermission, IComparable, ISerializable
    {
        /// <summary>
        /// Parameterless constructor used for new instances and by clone. Deserialization goes
        /// through the SerializationInfo constructor further down instead.
        /// </summary>
        public GroupPermission() : base()
        {
        }
        #region Properties

        /// <summary>
        /// Current permission. The see, control, create, folder-create, folder CF update and
        /// protection-type getters below all read through it, so they throw if it has not been set.
        /// </summary>
        private IPermission permission;
        /// <summary>
        /// Permission assigned to this group
        /// </summary>
        public IPermission Permission
        {
            get
            {
                return permission;
            }
            set
            {
                permission = value;
            }
        }

        /// <summary>
        /// Group this permission belongs to. Its GroupType decides which setters take effect. After
        /// a cast to WorkspaceUserGroup, its Workspace is passed to every regenerated permission,
        /// so the cast must succeed wherever a permission is rebuilt.
        /// </summary>
        private IWorkspaceUserGroup workspaceUserGroup;
        /// <summary>
        /// WorkspaceGroup which uses this permission
        /// </summary>
        public IWorkspaceUserGroup WorkspaceUserGroup
        {
            get
            {
                return workspaceUserGroup;
            }
            set
            {
                workspaceUserGroup = value;
            }
        }

        /// <summary>
        /// Starts as DEFAULT. The deserialization constructor treats a DEFAULT result as the cue to
        /// read the same key in its bool form.
        /// </summary>
        private PermissionApplied isInherited = PermissionApplied.DEFAULT;
        /// <summary>
        /// gets or sets if the permission for the group is inherited from parent folder.
        /// </summary>
        public PermissionApplied IsInherited
        {
            get
            {
                return isInherited;
            }
            set
            {
                isInherited = value;
            }
        }

        /// <summary>
        /// Starts as DEFAULT like isInherited. SetOverride only ever stores Full or None here.
        /// </summary>
        private PermissionApplied overridePermission = PermissionApplied.DEFAULT;
        /// <summary>
        /// gets or sets if the permission for the group is overridden.
        /// </summary>
        public PermissionApplied OverridePermission
        {
            get
            {
                return overridePermission;
            }
            set
            {
                overridePermission = value;
            }
        }
        /// <summary>
        /// Set value for override
        /// </summary>
        public WSBResponse SetOverride(bool value)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.INVALID_PARAMS;
            // Maps the bool onto the enum, so true becomes Full and false becomes None. Unlike the
            // permission setters, the group type plays no part and the permission object is left
            // untouched.
            overridePermission = value ? PermissionApplied.Full : PermissionApplied.None;
            retVal.MainResponse = Response.Success;
            // MarkDirty runs after the value has changed, so the base class sees the object as
            // modified.
            MarkDirty();
            return retVal;
        }

        /// <summary>
        /// sets value for seeAllowed; if see not allowed then clears the protection type
        /// and control permission for the group.
        /// 
        /// Invitee's group setting to Guest permission, per client's request
        /// </summary>
        public WSBResponse SetSee(bool value)
        {
            WSBResponse retVal = new Lanvivio.Common.WSBResponse();
            retVal.MainResponse = Response.INVALID_PARAMS;
            // Non-invitee groups keep their create, folder-create and folder CF update values
            // whatever the new see value is. Removing see also drops protection to Do_Not_Protect
            // and control to None. Granting see keeps both of them.
            if (this.workspaceUserGroup != null && this.workspaceUserGroup.GroupDetails.GroupType != WorkspaceUserGroupType.Invitee)
            {
                // Every argument is read from the old Permission before the new one is assigned.
                // For example, value false on a permission with control Full gives see None,
                // control None and protection Do_Not_Protect, while the three create-related
                // values stay as they were.
                Permission = PermissionGenerator.Instance.GeneratePermission(((WorkspaceUserGroup)this.workspaceUserGroup).Workspace, value ? Permission.ProtectionType : ProtectionType.Do_Not_Protect, value ? PermissionApplied.Full : PermissionApplied.None, value ? Permission.IsControlAllowed : PermissionApplied.None, Permission.IsCreateAllowed, Permission.IsFolderCreateAllowed, Permission.IsFolderCFUpdateAllowed);
            }
            else if (this.workspaceUserGroup != null && this.workspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.Invitee)
            {
                // Invitee groups only get see and protection. Control, create, folder-create and
                // folder CF update are forced to None on every call, which matches the false
                // values of the Is*Available properties for Invitee.
                Permission = PermissionGenerator.Instance.GeneratePermission(((WorkspaceUserGroup)this.workspaceUserGroup).Workspace, value ? Permission.ProtectionType : ProtectionType.Do_Not_Protect, value ? PermissionApplied.Full : PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);
            }
            // When no group is set, neither branch runs, but the object is still marked dirty and
            // Success is returned.
            retVal.MainResponse = Response.Success;
            MarkDirty();
            return retVal;
        }

        /// <summary>
        /// Determines if the group is allowed to see the workspace
        /// </summary>
        public PermissionApplied SeeAllowed
        {
            get
            {
                // Reads straight from Permission, with no check for a missing permission.
                return Permission.IsSeeAllowed;
            }
        }

        /// <summary>
        /// Sets value for control Allowed
        /// </summary>
        public WSBResponse SetControl(bool value)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.INVALID_PARAMS;
            // Invitee and Team groups are skipped entirely, the same set for which
            // IsControlAvailable is false. The call still reports Success but does not mark the
            // object dirty.
            if (this.workspaceUserGroup != null && this.workspaceUserGroup.GroupDetails.GroupType != WorkspaceUserGroupType.Invitee && this.workspaceUserGroup.GroupDetails.GroupType != WorkspaceUserGroupType.Team)
            {
                // Granting control also forces see to Full, while revoking control leaves see as
                // it was. Example: starting from see None, value true gives see Full and control
                // Full; a later value false gives see Full and control None.
                Permission = PermissionGenerator.Instance.GeneratePermission(((WorkspaceUserGroup)this.workspaceUserGroup).Workspace, Permission.ProtectionType, value ? PermissionApplied.Full : Permission.IsSeeAllowed, value ? PermissionApplied.Full : PermissionApplied.None, Permission.IsCreateAllowed, Permission.IsFolderCreateAllowed, Permission.IsFolderCFUpdateAllowed);
                MarkDirty();
            }
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        /// <summary>
        /// Determines if the group is allowed to modify the workspace
        /// </summary>
        public PermissionApplied ControlAllowed
        {
            get
            {
                return Permission.IsControlAllowed;
            }
        }

        /// <summary>
        /// Sets value for create Allowed
        /// </summary>
        public WSBResponse SetCreate(bool value)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.INVALID_PARAMS;
            // Invitee groups are skipped, matching IsCreateAllowedAvailable. Success is returned
            // either way.
            if (this.workspaceUserGroup != null && this.workspaceUserGroup.GroupDetails.GroupType != WorkspaceUserGroupType.Invitee)
            {
                // Revoking create also revokes folder creation, while granting create keeps the
                // current folder-create value. So this call can never leave create None with
                // folder-create Full.
                Permission = PermissionGenerator.Instance.GeneratePermission(((WorkspaceUserGroup)this.workspaceUserGroup).Workspace, Permission.ProtectionType, Permission.IsSeeAllowed, Permission.IsControlAllowed, value ? PermissionApplied.Full : PermissionApplied.None, value ? Permission.IsFolderCreateAllowed : PermissionApplied.None, Permission.IsFolderCFUpdateAllowed);
                MarkDirty();
            }
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        /// <summary>
        /// Sets value for create folder Allowed
        /// </summary>
        public WSBResponse SetCreateFolder(bool value)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.INVALID_PARAMS;
            // Invitee groups are skipped, matching IsFolderCreateAllowedAvailable.
            if (this.workspaceUserGroup != null && this.workspaceUserGroup.GroupDetails.GroupType != WorkspaceUserGroupType.Invitee)
            {
                // Granting folder creation also grants create, the counterpart of SetCreate's
                // rule, while revoking it leaves create as it was. Example: create None and value
                // true give create Full and folder-create Full.
                Permission = PermissionGenerator.Instance.GeneratePermission(((WorkspaceUserGroup)this.workspaceUserGroup).Workspace, Permission.ProtectionType, Permission.IsSeeAllowed, Permission.IsControlAllowed, value ? PermissionApplied.Full : Permission.IsCreateAllowed, value ? PermissionApplied.Full : PermissionApplied.None, Permission.IsFolderCFUpdateAllowed);
                
                MarkDirty();
            }
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        /// <summary>
        /// Sets value for update folder CF Allowed
        /// </summary>
        public WSBResponse SetUpdateFolderCF(bool value)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.INVALID_PARAMS;
            // Invitee groups are skipped, matching IsFolderCFUpdateAllowedAvailable.
            if (this.workspaceUserGroup != null && this.workspaceUserGroup.GroupDetails.GroupType != WorkspaceUserGroupType.Invitee)
            {
                // Only the folder CF update value changes. The other five values carry over from
                // the current permission.
                Permission = PermissionGenerator.Instance.GeneratePermission(((WorkspaceUserGroup)this.workspaceUserGroup).Workspace, Permission.ProtectionType, Permission.IsSeeAllowed, Permission.IsControlAllowed, Permission.IsCreateAllowed, Permission.IsFolderCreateAllowed, value ? PermissionApplied.Full : PermissionApplied.None);
                MarkDirty();
            }
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        /// <summary>
        /// Determines if the group is allowed to create in the workspace
        /// </summary>
        public PermissionApplied CreateAllowed
        {
            get
            {
                return Permission.IsCreateAllowed;
            }
        }

        /// <summary>
        /// Determines if the group is allowed to create folder in the workspace
        /// </summary>
        public PermissionApplied FolderCreateAllowed
        {
            get
            {
                return Permission.IsFolderCreateAllowed;
            }
        }
        /// <summary>
        /// Determines if the group can update the custom folder fields
        /// </summary>
        public PermissionApplied FolderCFUpdateAllowed
        {
            get
            {
                return Permission.IsFolderCFUpdateAllowed;
            }
        }
        /// <summary>
        /// sets the new protection type
        /// </summary>
        public WSBResponse SetProtectionType(ProtectionType value)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.INVALID_PARAMS;
            // Unlike SetSee, SetControl and the create setters, this has no group-type or null
            // check. It needs workspaceUserGroup to be a non-null WorkspaceUserGroup, because its
            // Workspace is read, and Permission to be non-null.
            Permission = PermissionGenerator.Instance.GeneratePermission(((WorkspaceUserGroup)this.workspaceUserGroup).Workspace, value, Permission.IsSeeAllowed, Permission.IsControlAllowed, Permission.IsCreateAllowed, Permission.IsFolderCreateAllowed, Permission.IsFolderCFUpdateAllowed);
            MarkDirty();
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        /// <summary>
        /// gets the type of protection
        /// </summary>
        public ProtectionType ProtectionType
        {
            get
            {
                return Permission.ProtectionType;
            }
        }

        /// <summary>
        /// Get display name for group associated with this permission
        /// </summary>
        public string GetPermissionText()
        {
            string retVal = string.Empty;
            // The group's display name comes first. The permission's own display name is used only
            // when there is no group or the group's name came back empty.
            if (this.workspaceUserGroup != null)
            {
                retVal += ((WorkspaceUserGroup)this.workspaceUserGroup).getDisplayName();
            }
            if ((this.permission != null) && string.IsNullOrEmpty(retVal))
            {
                retVal = ((Permission)this.permission).getDisplayName();
            }
            return retVal;
        }

        /// <summary>
        /// Reported through GetGroupPermissionDetails, the IsOverrideAvailable action and
        /// serialization. In this class it is set only through the property and by deserialization.
        /// </summary>
        private bool isOverrideAvailable = false;
        /// <summary>
        /// determines if this group permission allows user override of sub-folder permissions.
        /// </summary>
        public bool IsOverrideAvailable
        {
            get
            {
                return isOverrideAvailable;
            }
            set
            {
                isOverrideAvailable = value;
            }
        }
        /// <summary>
        /// sets restrictions based on protection type selected by the user.
        /// </summary>
        public void SetPermission(ProtectionType protectionType, bool isSeeAllowed, bool isControlAllowed, bool isCreateAllowed, 
            bool isFolderCreateAllowed, bool isFolderCFUpdateAllowed)
        {
            // Builds the permission from bools in one step, with true becoming Full and false
            // becoming None. It applies no group-type rules and none of the cross-rules such as
            // control implying see, so the exact combination passed is what gets stored. A
            // WorkspaceUserGroup must be set.
            Permission = PermissionGenerator.Instance.GeneratePermission(((WorkspaceUserGroup)this.WorkspaceUserGroup).Workspace, protectionType, isSeeAllowed == true ? PermissionApplied.Full : PermissionApplied.None, isControlAllowed == true ? PermissionApplied.Full : PermissionApplied.None, isCreateAllowed == true ? PermissionApplied.Full : PermissionApplied.None, isFolderCreateAllowed == true ? PermissionApplied.Full : PermissionApplied.None, isFolderCFUpdateAllowed == true ? PermissionApplied.Full : PermissionApplied.None);
        }

        /// <summary>
        /// Gets all the permission details. Used when serializing the object to 
        /// persist it in XML. Can be used in other scenario as well. 
        /// </summary>
        public GroupPermissionDetails GetGroupPermissionDetails()
        {
            // Snapshot of the current values. It needs a group, for WorkspaceGroupType, and a
            // permission, for the permission-based getters. DisplayName comes from
            // GetPermissionText.
            return new GroupPermissionDetails
            {
                ControlAllowed = ControlAllowed,
                CreateAllowed = CreateAllowed,
                FolderCreateAllowed = FolderCreateAllowed,
                FolderCFUpdateAllowed = FolderCFUpdateAllowed,
                DisplayName = DisplayName,
                IsOverrideAvailable = IsOverrideAvailable,
                OverridePermission = OverridePermission,
                ProtectionType = ProtectionType,
                SeeAllowed = SeeAllowed,
                WorkspaceGroupType = this.WorkspaceUserGroup.GroupDetails.GroupType,
                IsControlAvailable = IsControlAvailable,
                IsCreateAllowedAvailable = IsCreateAllowedAvailable,
                IsFolderCreateAllowedAvailable = IsFolderCreateAllowedAvailable,
                IsFolderCFUpdateAllowedAvailable = IsFolderCFUpdateAllowedAvailable
            };
        }

        /// <summary>
        /// Control is offered to every group type except Invitee and Team, the same set SetControl
        /// skips. With no group set it reports true.
        /// </summary>
        public bool IsControlAvailable
        {
            get
            {
                if (this.workspaceUserGroup != null)
                {
                    if (this.workspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.Invitee || this.workspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.Team)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        public bool IsCreateAllowedAvailable
        {
            get
            {
                // This flag and the two that follow are false only for Invitee groups, mirroring
                // the guard in SetCreate, SetCreateFolder and SetUpdateFolderCF. A missing group
                // counts as available.
                if (this.workspaceUserGroup != null && this.workspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.Invitee)
                {
                    return false;
                }
                return true;
            }
        }
        public bool IsFolderCreateAllowedAvailable
        {
            get
            {
                if (this.workspaceUserGroup != null && this.workspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.Invitee)
                {
                    return false;
                }
                return true;
            }
        }
        public bool IsFolderCFUpdateAllowedAvailable
        {
            get
            {
                if (this.workspaceUserGroup != null && this.workspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.Invitee)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// returns the workspace group type.  This is used to determine which fields
        /// to serialize in the XML.
        /// </summary>
        public WorkspaceUserGroupType GroupType
        {
            get
            {
                // Returns UNKNOWN when no group is attached instead of throwing, unlike
                // createProxy and GetGroupPermissionDetails, which read the group type directly.
                if (this.workspaceUserGroup != null)
                {
                    return this.workspaceUserGroup.GroupDetails.GroupType;
                }
                return WorkspaceUserGroupType.UNKNOWN;
            }
        }

        /// <summary>
        /// returns whether protection is available.
        /// </summary>
        public bool IsProtectionAvailable
        {
            get
            {
                // protection is only available when user has SEE permissions.
                if (this.SeeAllowed == PermissionApplied.Full)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion // Properties
        #region Private/Protected Methods

        /// <summary>
        /// Same text as GetPermissionText. It can therefore differ from getDisplayName, which
        /// returns an empty string instead of falling back to the permission's name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return GetPermissionText();
            }
        }
        #endregion // Private/Protected Methods

        #region AbstractBusinessObject

        protected override AbstractProxy createProxy()
        {
            // The proxy carries the availability flags and a full details snapshot, so a group and
            // a permission must both be set. GroupType is read from the group directly here, not
            // through the GroupType property that tolerates a missing group.
            return new GroupPermissionProxy(Id)
            {
                IsControlAvailable = this.IsControlAvailable,
                IsCreateAllowedAvailable = this.IsCreateAllowedAvailable,
                IsFolderCreateAllowedAvailable = this.IsFolderCreateAllowedAvailable,
                IsFolderCFUpdateAllowedAvailable = this.IsFolderCFUpdateAllowedAvailable,
                IsProtectionAvailable = this.IsProtectionAvailable,
                GroupType = this.WorkspaceUserGroup.GroupDetails.GroupType,
                groupPermissionDetails = GetGroupPermissionDetails()
            };

        }

        public override AbstractBusinessObject clone()
        {
            dl = true;
            // The copy gets the same Id and the results of calling clone on the permission and the
            // group, so both must be set. IsInherited, OverridePermission and IsOverrideAvailable
            // keep their field defaults in the copy.
            GroupPermission retVal = new GroupPermission();
            retVal.Id = this.Id;
            retVal.Permission = ((Permission)this.permission).clone() as IPermission;
            retVal.WorkspaceUserGroup = ((WorkspaceUserGroup)this.workspaceUserGroup).clone() as IWorkspaceUserGroup;
            dl = false;

            return retVal;
        }

        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            // Takes over the clone's permission and group references by plain assignment. An
            // argument of any other type is ignored without an error.
            GroupPermission cloneGroupPermission = objClone as GroupPermission;
            if (cloneGroupPermission != null)
            {
                this.Permission = cloneGroupPermission.Permission;
                this.WorkspaceUserGroup = cloneGroupPermission.WorkspaceUserGroup;
            }
        }

        public override string getDisplayName()
        {
            // Returns only the group's name and falls back to an empty string, not to the
            // permission's name.
            if (this.workspaceUserGroup != null)
            {
                return ((WorkspaceUserGroup)this.workspaceUserGroup).getDisplayName();
            }
            return string.Empty;
        }
        public override System.ValueType DisplayStatus
        {
            // Always reports Created, whatever has changed.
            get { return Lanvivio.Common.ChangeStatus.Created; }
        }

        #endregion // AbstractBusinessObject

        #region Deserialization

        /// <summary>
        /// Orders by the group's Name using string.Compare. Both arguments must be GroupPermission
        /// instances with a group set, because a failed cast gives null and the Name lookup then
        /// throws.
        /// </summary>
        public class SortByGroupName : IComparer
        {
            public int Compare(object obj1, object obj2)
            {
                GroupPermission objGroupPermission1 = obj1 as GroupPermission;
                GroupPermission objGroupPermission2 = obj2 as GroupPermission;
                return string.Compare(objGroupPermission1.WorkspaceUserGroup.Name, objGroupPermission2.WorkspaceUserGroup.Name);
            }
        }

        /// <summary>
        /// Works as a match test rather than an ordering. It returns 0 when group Id, control, see,
        /// protection type and create all match, and -1 otherwise, never a positive value.
        /// Folder-create and folder CF update are not compared, so two permissions that differ only
        /// there count as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            GroupPermission testObj = obj as GroupPermission;
            // we check for other properties like ControlAllowed, SeeAllowed, ProtectionType and CreateAllowed, to see if they are same group or not. Made a change for the FolderList in My Files with is saved with the ID of group permissions and hence with this change, we need to serialize the group ids for inheritted group permissions per folder and that is getting removed for INVITEE.
            if (this.WorkspaceUserGroup.Id == testObj.WorkspaceUserGroup.Id && this.Permission.IsControlAllowed == testObj.Permission.IsControlAllowed && this.Permission.IsSeeAllowed == testObj.Permission.IsSeeAllowed && this.Permission.ProtectionType == testObj.Permission.ProtectionType && this.CreateAllowed == testObj.CreateAllowed)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// The Demand requires callers to hold the serialization-formatter permission under code
        /// access security.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Six values are written. The two enum flags are stored with their
                // PermissionApplied type, and the constructor below tries to read them in that
                // form before falling back to bool.
                info.AddValue("Id", this.Id);
                info.AddValue("Permission", this.Permission);
                info.AddValue("WorkspaceUserGroup", this.WorkspaceUserGroup);
                info.AddValue("IsInherited", this.IsInherited, typeof(PermissionApplied));
                info.AddValue("OverridePermission", this.OverridePermission, typeof(PermissionApplied));
                info.AddValue("IsOverrideAvailable", this.IsOverrideAvailable);
            }
            catch (Exception e)
            {
                // Any failure is passed to the shared exception handler and then rethrown wrapped,
                // with the original kept as the inner exception.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error saving GroupPermission", e);
            }
        }

        /// <summary>
        /// Restores the values written by GetObjectData. Id, Permission and group are read through
        /// PersistenceUtility and cast to the concrete Permission and WorkspaceUserGroup types.
        /// </summary>
        public GroupPermission(SerializationInfo info, StreamingContext context)
        {
            try
            {
                Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                this.Permission = (Permission)PersistenceUtility.GetObjectPropertyValue(info, "Permission", typeof(Permission));
                this.WorkspaceUserGroup = (WorkspaceUserGroup)PersistenceUtility.GetObjectPropertyValue(info, "WorkspaceUserGroup", typeof(WorkspaceUserGroup));
                // DEFAULT is the fallback passed to the reader. Getting it back sends the code to
                // the bool form of the same key, where stored true gives Full and anything else
                // gives None.
                OverridePermission = (PermissionApplied)PersistenceUtility.GetEnumPropertyValue(info, "OverridePermission", typeof(PermissionApplied), PermissionApplied.DEFAULT);
                // If OverridePermission has to be reverted to bool
                if (OverridePermission == PermissionApplied.DEFAULT)
                {
                    bool overrideBool = PersistenceUtility.SetSerializedBoolValue(info, "OverridePermission", false);
                    OverridePermission = overrideBool == true ? PermissionApplied.Full : PermissionApplied.None;
                }
                // Same two-step read as OverridePermission: first the enum form, then the bool
                // form when the result is DEFAULT.
                IsInherited = (PermissionApplied)PersistenceUtility.GetEnumPropertyValue(info, "IsInherited", typeof(PermissionApplied), PermissionApplied.DEFAULT);
                // If IsInherited has to be reverted to bool
                if (IsInherited == PermissionApplied.DEFAULT)
                {
                    bool inheritedBool = PersistenceUtility.SetSerializedBoolValue(info, "IsInherited", false);
                    IsInherited = inheritedBool == true ? PermissionApplied.Full : PermissionApplied.None;
                }
                // Read as a plain bool, with false passed as the default.
                IsOverrideAvailable = PersistenceUtility.SetSerializedBoolValue(info, "IsOverrideAvailable", false);
                // An object missing either its permission or its group is rejected. Because this
                // throw sits inside the try, the catch below wraps it again, so callers get a
                // SaveRetrievePersistedDataException whose inner exception is another
                // SaveRetrievePersistedDataException.
                if (this.Permission == null || this.WorkspaceUserGroup == null)
                {
                    //Bug 382 : 'Failed to retreive data from the database' error during conversion is due to
                    //workspaceusergroup w/ missing permissions
                    throw new SaveRetrievePersistedDataException("Error retrieving GroupPermission");
                }
            }
            catch (Exception e)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error retrieving GroupPermission", e);
            }
        }

        #endregion // Deserialization

        protected override void addHandlers()
        {
            // Base handlers are registered first, then each action type is mapped to one handler
            // below. Handlers that can both read and write rely on the action's IsSet flag to
            // choose between them.
            base.addHandlers();

            //since in this class we are only modifying some 1st order members at this point, 
            //these cannot be achieved simply by retrieving the actial member BO itself and perform the operation.
            //the actions are implemented to get access into these member members so we can perform the operation.

            addHandler(typeof(GroupPermissionActionCompareTo), new ActionHandler(handleCompareTo));
            addHandler(typeof(GroupPermissionActionGetPermission), new ActionHandler(handleGetPermission));
            addHandler(typeof(GroupPermissionActionGetPermissionText), new ActionHandler(handleGetPermissionText));
            addHandler(typeof(GroupPermissionActionGetWSGroup), new ActionHandler(handleGetWSGroup));
            addHandler(typeof(GroupPermissionActionSetWSGroup), new ActionHandler(handleSetWSGroup));
            addHandler(typeof(PermissionActionSetProtectionType), new ActionHandler(handleSetProtectionType));
            addHandler(typeof(GroupPermissionActionSeeAllowed), new ActionHandler(handleSeeAllowed));
            addHandler(typeof(GroupPermissionActionControlAllowed), new ActionHandler(handleControlAllowed));
            addHandler(typeof(GroupPermissionActionCreateAllowed), new ActionHandler(handleCreateAllowed));
            addHandler(typeof(GroupPermissionActionFolderCreateAllowed), new ActionHandler(handleCreateFolderAllowed));
            addHandler(typeof(GroupPermissionActionFolderCFUpdateAllowed), new ActionHandler(handleUpdateFolderCFAllowed));
            addHandler(typeof(GroupPermissionActionIsInherited), new ActionHandler(handleIsInherited));
            addHandler(typeof(GroupPermissionActionOverride), new ActionHandler(handleOverride));
            addHandler(typeof(GroupPermissionActionIsOverrideAvailable), new ActionHandler(handleIsOverrideAvailable));
            addHandler(typeof(GroupPermissionGetGroupPermissionDetails), new ActionHandler(handleGetPermissionDetails));
        }

        private object handleGetPermissionDetails(AbstractAction baseAction)
        {
            // Ignores the action and returns a new snapshot on every call.
            return GetGroupPermissionDetails();
        }

        private object handleIsOverrideAvailable(AbstractAction baseAction)
        {
            // Returns false when the action is missing or of another type.
            bool retVal = false;
            if (baseAction != null && baseAction is GroupPermissionActionIsOverrideAvailable)
            {
                return IsOverrideAvailable;
            }
            return retVal;
        }

        private object handleIsInherited(AbstractAction baseAction)
        {
            // Returns None for a missing or mismatched action.
            PermissionApplied retVal = PermissionApplied.None;
            if (baseAction != null && baseAction is GroupPermissionActionIsInherited)
            {
                return IsInherited;
            }
            return retVal;
        }

        private object handleOverride(AbstractAction baseAction)
        {
            // With IsSet false this returns the OverridePermission enum. With IsSet true it calls
            // SetOverride and returns its WSBResponse, so the result type depends on the flag. A
            // missing or mismatched action gives null.
            object retVal = null;
            if (baseAction != null && baseAction is GroupPermissionActionOverride)
            {
                GroupPermissionActionOverride overridePermissionAction = baseAction as GroupPermissionActionOverride;
                if (overridePermissionAction != null)
                {
                    if (!overridePermissionAction.IsSet)
                    {
                        return OverridePermission;
                    }
                    else
                    {
                        retVal = SetOverride(overridePermissionAction.OverrideValue);
                    }
                }
            }
            return retVal;
        }

        private object handleSeeAllowed(AbstractAction baseAction)
        {
            object retVal = null;
            // Reads see straight from Permission when IsSet is false, otherwise applies SetSee and
            // returns its WSBResponse. Any other action gives null.
            if (baseAction != null && baseAction is GroupPermissionActionSeeAllowed)
            {
                GroupPermissionActionSeeAllowed seeAllowedAction = baseAction as GroupPermissionActionSeeAllowed;
                if (!seeAllowedAction.IsSet)
                {
                    return this.Permission.IsSeeAllowed;
                }
                else if (seeAllowedAction.IsSet)
                {
                    return SetSee(seeAllowedAction.SeeAllowed);
                }
            }
            return retVal;
        }

        private object handleControlAllowed(AbstractAction baseAction)
        {
            object retVal = null;
            // Same read/write split as handleSeeAllowed, with writes going to SetControl, which
            // leaves the permission unchanged for Invitee and Team groups while still returning
            // Success.
            if (baseAction != null && baseAction is GroupPermissionActionControlAllowed)
            {
                GroupPermissionActionControlAllowed controlAllowedAction = baseAction as GroupPermissionActionControlAllowed;
                if (!controlAllowedAction.IsSet)
                {
                    return this.Permission.IsControlAllowed;
                }
                else if (controlAllowedAction.IsSet)
                {
                    return SetControl(controlAllowedAction.ControlAllowed);
                }
            }
            return retVal;
        }

        private object handleCreateAllowed(AbstractAction baseAction)
        {
            object retVal = null;
            // Reads through CreateAllowed or writes through SetCreate. A write of false also
            // clears folder creation.
            if (baseAction != null && baseAction is GroupPermissionActionCreateAllowed)
            {
                GroupPermissionActionCreateAllowed createAllowedAction = baseAction as GroupPermissionActionCreateAllowed;
                if (!createAllowedAction.IsSet)
                {
                    return CreateAllowed;
                }
                else if (createAllowedAction.IsSet)
                {
                    return SetCreate(createAllowedAction.CreateAllowedValue);
                }
            }
            return retVal;
        }


        private object handleCreateFolderAllowed(AbstractAction baseAction)
        {
            object retVal = null;
            // Reads through FolderCreateAllowed or writes through SetCreateFolder. A write of true
            // also grants create.
            if (baseAction != null && baseAction is GroupPermissionActionFolderCreateAllowed)
            {
                GroupPermissionActionFolderCreateAllowed createFolderAllowedAction = baseAction as GroupPermissionActionFolderCreateAllowed;
                if (!createFolderAllowedAction.IsSet)
                {
                    return FolderCreateAllowed;
                }
                else if (createFolderAllowedAction.IsSet)
                {
                    return SetCreateFolder(createFolderAllowedAction.FolderCreateAllowedValue);
                }
            }
            return retVal;
        }

        private object handleUpdateFolderCFAllowed(AbstractAction baseAction)
        {
            object retVal = null;
            // Reads through FolderCFUpdateAllowed or writes through SetUpdateFolderCF. The other
            // values are not touched.
            if (baseAction != null && baseAction is GroupPermissionActionFolderCFUpdateAllowed)
            {
                GroupPermissionActionFolderCFUpdateAllowed updateFolderCFAllowedAction = baseAction as GroupPermissionActionFolderCFUpdateAllowed;
                if (!updateFolderCFAllowedAction.IsSet)
                {
                    return FolderCFUpdateAllowed;
                }
                else if (updateFolderCFAllowedAction.IsSet)
                {
                    return SetUpdateFolderCF(updateFolderCFAllowedAction.FolderCFUpdateAllowedValue);
                }
            }
            return retVal;
        }

        private object handleSetProtectionType(AbstractAction baseAction)
        {
            object retVal = null;
            // Registered for PermissionActionSetProtectionType, a Permission action type rather
            // than a GroupPermission one. It reads Permission.ProtectionType or writes through
            // SetProtectionType, which performs no group-type check.
            PermissionActionSetProtectionType setProtectionTypeAction = baseAction as PermissionActionSetProtectionType;

            if (setProtectionTypeAction != null)
            {
                if (!setProtectionTypeAction.IsSet)
                {
                    return this.Permission.ProtectionType;
                }
                else if (setProtectionTypeAction.IsSet)
                {
                    return SetProtectionType(setProtectionTypeAction.ProtectionType);
                }
            }
            return retVal;
        }

        private object handleCompareTo(AbstractAction baseAction)
        {
            GroupPermissionActionCompareTo compareToAction = baseAction as GroupPermissionActionCompareTo;
            if (compareToAction != null)
            {
                return CompareTo(compareToAction.ObjGroupPermission);
            }
            // A missing or mismatched action returns 0, the same value CompareTo uses for a match.
            return 0;
        }

        private object handleGetPermission(AbstractAction baseAction)
        {
            // Returns the current permission reference as stored, and ignores the action.
            return this.Permission;
        }

        private object handleGetPermissionText(AbstractAction baseAction)
        {
            return GetPermissionText();
        }

        private object handleGetWSGroup(AbstractAction baseAction)
        {
            return this.WorkspaceUserGroup;
        }

        private object handleSetWSGroup(AbstractAction baseAction)
        {
            GroupPermissionActionSetWSGroup setAction = baseAction as GroupPermissionActionSetWSGroup;
            if (setAction != null)
            {
                // Looks up the group in ObjectRegistry by the Id of the group carried in the
                // action, so the stored reference is the registry's instance rather than the one
                // in the action. If the lookup yields nothing or another type, the group becomes
                // null, and true is still returned.
                WorkspaceUserGroup ag = ObjectRegistry.getInstance().find(setAction.WorkspaceUserGroup.Id) as WorkspaceUserGroup;
                WorkspaceUserGroup = ag;
                return true;
            }
            return false;
        }
    }
}
