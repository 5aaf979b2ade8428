using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// PermissionGenerator
    /// </summary>
    public sealed class PermissionGenerator
    {
        /// <summary>
        /// Member variable for storing the Permission object references
        /// </summary>
        private List<Permission> permissionPool = new List<Permission>();

        /// <summary>
        /// Nested class should be defined after the static variables which
        /// this nested class is going to use
        /// </summary>
        private class Nested
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static Nested() { }
            /// <summary>
            /// Created on first access to Nested, so there is one shared pool per process behind
            /// Instance.
            /// </summary>
            internal static readonly PermissionGenerator instance = new PermissionGenerator();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PermissionGenerator()
        {
        }

        /// <summary>
        /// basic instance method, used for singleton pattern
        /// </summary>
        /// <returns>PermissionGenerator object</returns>
        public static PermissionGenerator Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        /// <summary>
        /// GeneratePermission
        /// </summary>
        /// <param name="workspace">Contains member variable for holding the workspace object</param>
        /// <param name="protectionType">Contains member variable for holding the protection type</param>
        /// <param name="isSeeAllowed">Contains member variable for holding the IsSeeAllowed</param>
        /// <param name="isControlAllowed">Contains member variable for holding the IsControlAllowed</param>
        /// <param name="createAllowed">Contains member variable for holding the isCreateAllowed</param>
        /// <param name="folderCreateAllowed">Contains member variable for holding the isFolderCreateAllowed</param>
        /// <param name="folderCFUpdateAllowed">Contains member variable for holding the isFolderCFUpdateAllowed</param>
        /// <returns>Permission object</returns>
        public Permission GeneratePermission(AbstractWorkspace workspace,
            ProtectionType protectionType,
            PermissionApplied isSeeAllowed,
            PermissionApplied isControlAllowed,
            PermissionApplied createAllowed,
            PermissionApplied folderCreateAllowed,
            PermissionApplied folderCFUpdateAllowed)
        {
            // The pool key is the workspace plus all six values as given, except that control is
            // ignored when see is None; unlike the group generator, no-see keeps protection.
            Permission permissionObj = permissionPool.Find(permObj => permObj.Id.WorkspaceId == workspace.Id.WorkspaceId
                && permObj.ProtectionType == protectionType
                && permObj.IsSeeAllowed == isSeeAllowed
                && (isSeeAllowed == PermissionApplied.None || permObj.IsControlAllowed == isControlAllowed)
                && permObj.IsCreateAllowed == createAllowed
                && permObj.IsFolderCreateAllowed == folderCreateAllowed 
                && permObj.IsFolderCFUpdateAllowed == folderCFUpdateAllowed
                );

            // Entries are added only on a miss, so holders of a pooled permission share it and
            // changes made to it reach all of them.
            if (permissionObj == null)
            {
                permissionObj = new Permission();

                // The object is registered before its values are set, so the registry holds it
                // briefly with default fields.
                permissionObj.Id = ObjectRegistry.getInstance().register(workspace.Id.WorkspaceId, permissionObj);

                permissionObj.online();
                // Control is set before see, so a see of None clears control. A request for
                // control without see is stored as no control, which the lookup above allows for.
                permissionObj.IsControlAllowed = isControlAllowed;
                permissionObj.IsSeeAllowed = isSeeAllowed;
                permissionObj.ProtectionType = protectionType;
                permissionObj.IsCreateAllowed = createAllowed;
                permissionObj.IsFolderCreateAllowed = folderCreateAllowed;
                permissionObj.IsFolderCFUpdateAllowed = folderCFUpdateAllowed;

                permissionPool.Add(permissionObj);
            }
            return permissionObj;
        }
    }
}
