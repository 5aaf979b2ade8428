using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// GroupPermissionGenerator
    /// </summary>
    public sealed class GroupPermissionGenerator
    {
        /// <summary>
        /// Member variable for storing the GroupPermission object references
        /// </summary>
        private List<GroupPermission> groupPermissionPool = new List<GroupPermission>();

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
            /// Created on first access to Nested, so the pool behind Instance exists once per
            /// process and is shared by every caller.
            /// </summary>
            internal static readonly GroupPermissionGenerator instance = new GroupPermissionGenerator();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GroupPermissionGenerator()
        {
        }

        /// <summary>
        /// basic instance method, used for singleton pattern
        /// </summary>
        /// <returns>GroupPermissionGenerator object</returns>
        public static GroupPermissionGenerator Instance
        {
            get
            {
                // The public constructor can still make separate generators whose pools are not
                // shared with this one.
                return Nested.instance;
            }
        }

        /// <summary>
        /// ClearPermissionPool method
        /// </summary>
        public void ClearPermissionPool()
        {
            // Dropping the pool only stops reuse; group permissions already handed out stay
            // registered and keep working.
            if (groupPermissionPool != null)
                groupPermissionPool.Clear();
        }

        /// <summary>
        /// GenerateGroupPermission method
        /// generates group permission using workspace, group, protection, see, control, create, folder create and folder CF update parameters
        /// </summary>
        /// <param name="workspace">Contains member variable for holding the workspace object</param>
        /// <param name="wsGroup">Contains member variable for holding the workspace user group object</param>
        /// <param name="protectionType">Contains member variable for holding the protection type</param>
        /// <param name="isSeeAllowed">Contains member variable for holding the IsSeeAllowed</param>
        /// <param name="isControlAllowed">Contains member variable for holding the IsControlAllowed</param>
        /// <param name="isCreateAllowed">Contains member variable for holding the IsCreateAllowed</param>
        /// <param name="isFolderCreateAllowed">Contains member variable for holding the IsFolderCreateAllowed</param>
        /// <param name="isFolderCFUpdateAllowed">Contains member variable for holding the IsFolderCFUpdateAllowed</param>
        /// <returns>GroupPermission</returns>
        public GroupPermission GenerateGroupPermission(AbstractWorkspace workspace, 
            IWorkspaceUserGroup wsGroup, ProtectionType protectionType, 
            PermissionApplied isSeeAllowed, PermissionApplied isControlAllowed, 
            PermissionApplied isCreateAllowed,PermissionApplied isFolderCreateAllowed, PermissionApplied isFolderCFUpdateAllowed)
        {
            // A group that cannot see gets no protection, so every no-see request shares one
            // pooled entry whatever protection was asked for.
            if (isSeeAllowed == PermissionApplied.None)
            {
                protectionType = ProtectionType.Do_Not_Protect;
            }

            lock (groupPermissionPool)
            {
            // The pool key is the workspace, the group's index and workspace, and all six
            // permission values. A match is returned as is, so changing it alters every holder.
            GroupPermission groupPermissionObj = groupPermissionPool.Find(groupPermObj => groupPermObj.Id.WorkspaceId == workspace.Id.WorkspaceId && 
                groupPermObj.WorkspaceUserGroup.Id.Index == wsGroup.Id.Index
                && groupPermObj.WorkspaceUserGroup.Id.WorkspaceId == wsGroup.Id.WorkspaceId 
                    && groupPermObj.Permission.ProtectionType == protectionType
                    && groupPermObj.Permission.IsSeeAllowed == isSeeAllowed
                    && groupPermObj.Permission.IsControlAllowed == isControlAllowed
                    && groupPermObj.Permission.IsCreateAllowed == isCreateAllowed
                    && groupPermObj.Permission.IsFolderCreateAllowed == isFolderCreateAllowed
                    && groupPermObj.Permission.IsFolderCFUpdateAllowed == isFolderCFUpdateAllowed
                );

            // A new entry is added only on a miss, so there is at most one group permission per
            // key for the life of the pool.
            if (groupPermissionObj == null)
            {
                groupPermissionObj = new GroupPermission();

                // The object is registered under the workspace before its fields are set, so the
                // registry sees it in an empty state for a moment.
                groupPermissionObj.Id = ObjectRegistry.getInstance().register(workspace.Id.WorkspaceId, groupPermissionObj);
                groupPermissionObj.online();
                groupPermissionObj.WorkspaceUserGroup = wsGroup;
                // The inner permission comes from the shared permission pool, so groups with equal
                // rights in one workspace hold the same Permission object.
                groupPermissionObj.Permission = PermissionGenerator.Instance.GeneratePermission(workspace,
                    protectionType, isSeeAllowed, isControlAllowed, isCreateAllowed,isFolderCreateAllowed, isFolderCFUpdateAllowed);

                // The lookup and add run under the pool lock, so two callers missing at once
                // still leave one entry for the same key.
                groupPermissionPool.Add(groupPermissionObj);
            }

            return groupPermissionObj;
            }
        }

        /// <summary>
        /// GetDefaultGroupPermission
        /// </summary>
        /// <param name="workspace">Contains member variable for holding the workspace object</param>
        /// <param name="wsGroup">Contains member variable for holding the workspace user group object</param>
        /// <returns>GroupPermission</returns>
        public GroupPermission GetDefaultGroupPermission(AbstractWorkspace workspace, IWorkspaceUserGroup wsGroup)
        {
            // Always creates and registers a new object and never touches the pool, so each call
            // returns a separate group permission.
            GroupPermission groupPermissionObj = new GroupPermission();

            groupPermissionObj.Id = ObjectRegistry.getInstance().register(workspace.Id.WorkspaceId, groupPermissionObj);
            groupPermissionObj.online();
            groupPermissionObj.WorkspaceUserGroup = wsGroup;
            // The default grants nothing with no protection, yet its Permission is still pooled
            // and shared.
            groupPermissionObj.Permission = PermissionGenerator.Instance.GeneratePermission(workspace,
                ProtectionType.Do_Not_Protect, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, 
                    PermissionApplied.None, PermissionApplied.None);

            return groupPermissionObj;
        }
    }
}
