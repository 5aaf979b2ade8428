/*
 * Permission value types: a serializable snapshot of one group's permission settings and their
 * availability, the PermissionApplied states each setting can take, and the option kinds that name
 * a single setting to change.
 */
using System;

using Lanvivio.Common;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Holds as plain fields values that IGroupPermission also exposes as properties. A default
    /// instance has every PermissionApplied at None and every availability flag false.
    /// </summary>
    [Serializable]
    public struct GroupPermissionDetails
    {
        public string DisplayName;
        public PermissionApplied ControlAllowed;
        public ProtectionType ProtectionType;
        public PermissionApplied CreateAllowed;
        public PermissionApplied FolderCreateAllowed;
        public PermissionApplied FolderCFUpdateAllowed;
        public PermissionApplied SeeAllowed;
        public PermissionApplied OverridePermission;
        public bool IsOverrideAvailable;
        public WorkspaceUserGroupType WorkspaceGroupType;
        public bool IsControlAvailable;
        public bool IsCreateAllowedAvailable;
        public bool IsFolderCreateAllowedAvailable;
        public bool IsFolderCFUpdateAllowedAvailable;
    }

    public enum PermissionApplied
    {
        None,
        Full,
        Partial,
        NotAvailable,
        DEFAULT,
        InheritFromSelf,
        restore,
        ALLOW_GA
    }

    /// <summary>
    /// Names the single setting passed to IContent.SetPermissionApplied together with its boolean
    /// value; See is 0 and the default.
    /// </summary>
    public enum PermissionOptionType
    {
        See,
        Control,
        Protect,
        PrintProtect,
        AllowCreate,
        Override,
        AllowCreateFolder,
        AllowUpdateFolderCF,
        LIMITED_PUBLISHER_CF,
        LIMITED_PUBLISHER_FOLDER_CF
    }
}
