/*
 * Represents one user group's permission entry by forwarding each IGroupPermission member to a
 * wrapped core. Reads are of two kinds: PermissionApplied values for each right, and separate bool
 * availability flags. Changes go through the Set methods, each returning the core's response.
 * WorkspaceUserGroup is the only property here whose setter writes through to the core. CompareTo
 * also forwards, so sorting these surrogates uses the core's ordering.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;

namespace Lanvivio.Client.Surrogate
{
     [Serializable()]
    public class GroupPermissionSurrogate : AbstractSurrogate, IGroupPermission
    {
        public GroupPermissionSurrogate()
        {
        }

        public GroupPermissionSurrogate(IGroupPermission core)
            : base(core)
        {
        }

        /// <summary>
        /// The cast uses as, so a null or non-IGroupPermission core makes every member throw
        /// NullReferenceException.
        /// </summary>
        private IGroupPermission getCore()
        {
            return core as IGroupPermission;
        }

        public IPermission Permission
        {
            get { return getCore().Permission; }
        }

        public WorkspaceUserGroupType GroupType
        {
            get { return getCore().GroupType; }
        }

        public IWorkspaceUserGroup WorkspaceUserGroup
        {
            get { return getCore().WorkspaceUserGroup; }
            // Unlike the read-only members, an assignment here is forwarded, so setting it changes
            // the core's group.
            set { getCore().WorkspaceUserGroup = value; }
        }

        public string GetPermissionText()
        {
            return getCore().GetPermissionText();
        }

        public int CompareTo(object obj)
        {
            // The argument is passed on exactly as received, so when it is another surrogate, the
            // core's CompareTo sees the surrogate rather than that surrogate's core.
            return getCore().CompareTo(obj);
        }

        public ProtectionType ProtectionType
        {
            get { return getCore().ProtectionType; }
        }

        public PermissionApplied SeeAllowed
        {
            get { return getCore().SeeAllowed; }
        }

        public PermissionApplied ControlAllowed
        {
            get { return getCore().ControlAllowed; }
        }

        public PermissionApplied CreateAllowed
        {
            get { return getCore().CreateAllowed; }
        }

        public PermissionApplied FolderCreateAllowed
        {
            get { return getCore().FolderCreateAllowed; }
        }

        public PermissionApplied FolderCFUpdateAllowed
        {
            get { return getCore().FolderCFUpdateAllowed; }
        }

        public PermissionApplied IsInherited
        {
            // IsInherited and OverridePermission are PermissionApplied values rather than bool,
            // and they come from the core unchanged.
            get { return getCore().IsInherited; }
        }

        public PermissionApplied OverridePermission
        {
            get { return getCore().OverridePermission; }
        }

        public bool IsOverrideAvailable
        {
            // The availability flags and the PermissionApplied values are separate core members,
            // and nothing here keeps them consistent with each other.
            get { return getCore().IsOverrideAvailable; }
        }

        public GroupPermissionDetails GetGroupPermissionDetails()
        {
            return getCore().GetGroupPermissionDetails();
        }

        public bool IsControlAvailable
        {
            get { return getCore().IsControlAvailable; }
        }

        public bool IsCreateAllowedAvailable
        {
            get { return getCore().IsCreateAllowedAvailable; }
        }

        public bool IsFolderCreateAllowedAvailable
        {
            get { return getCore().IsFolderCreateAllowedAvailable; }
        }

        public bool IsFolderCFUpdateAllowedAvailable
        {
            get { return getCore().IsFolderCFUpdateAllowedAvailable; }
        }

        public bool IsProtectionAvailable
        {
            get { return getCore().IsProtectionAvailable; }
        }

        public WSBResponse SetSee(bool value)
        {
            // Each setter calls the core once and returns its response, so several changes need
            // several calls, each with its own response to check.
            return getCore().SetSee(value);
        }

        public WSBResponse SetControl(bool value)
        {
            return getCore().SetControl(value);
        }

        public WSBResponse SetProtectionType(ProtectionType value)
        {
            // This setter takes a ProtectionType rather than a bool, and the ProtectionType
            // property then reads the core's value back.
            return getCore().SetProtectionType(value);
        }

        public WSBResponse SetCreate(bool value)
        {
            return getCore().SetCreate(value);
        }

        public WSBResponse SetCreateFolder(bool value)
        {
            return getCore().SetCreateFolder(value);
        }

        public WSBResponse SetUpdateFolderCF(bool value)
        {
            return getCore().SetUpdateFolderCF(value);
        }

        public WSBResponse SetOverride(bool value)
        {
            return getCore().SetOverride(value);
        }
    }
}
