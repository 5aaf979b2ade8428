/*
 * Declares one group's permission on an item. Each right is read as a PermissionApplied value, and
 * matching bool Is...Available flags sit beside them. Changes go through setters that return a
 * WSBResponse, and IComparable lets collections of group permissions be sorted.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IGroupPermission : IBusinessObject, IComparable
    {
        #region Properties

        IPermission Permission { get; }
        WorkspaceUserGroupType GroupType { get; }
        /// <summary>
        /// WorkspaceUserGroup is the only settable property; every right changes only through the
        /// Set methods below.
        /// </summary>
        IWorkspaceUserGroup WorkspaceUserGroup { get; set; }
        string GetPermissionText();
        ProtectionType ProtectionType { get; }
        PermissionApplied SeeAllowed { get; }
        PermissionApplied ControlAllowed { get; }
        PermissionApplied CreateAllowed { get; }
        PermissionApplied FolderCreateAllowed { get; }
        PermissionApplied FolderCFUpdateAllowed { get; }
        PermissionApplied IsInherited { get; }
        PermissionApplied OverridePermission { get; }
        bool IsOverrideAvailable { get; }
        GroupPermissionDetails GetGroupPermissionDetails();
        bool IsControlAvailable { get; }
        bool IsCreateAllowedAvailable { get; }
        bool IsFolderCreateAllowedAvailable { get; }
        bool IsFolderCFUpdateAllowedAvailable { get; }
        bool IsProtectionAvailable { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The setters take a plain bool while the matching getters return PermissionApplied, so
        /// reading back a right yields the enum, not the bool that was passed in.
        /// </summary>
        WSBResponse SetSee(bool value);
        WSBResponse SetControl(bool value);
        WSBResponse SetProtectionType(ProtectionType value);
        WSBResponse SetCreate(bool value);
        WSBResponse SetCreateFolder(bool value);
        WSBResponse SetUpdateFolderCF(bool value);
        WSBResponse SetOverride(bool value);

        #endregion Methods
    }
}
