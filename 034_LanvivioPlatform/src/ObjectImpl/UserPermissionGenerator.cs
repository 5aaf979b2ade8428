namespace Lanvivio.Platform.ObjectImpl
{
    using System;
    using System.Collections.Generic;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Protocol.Remoting.Proxy;

    /// <summary>
    /// Generates and pools UserPermission domain objects.
    /// </summary>
    public sealed class UserPermissionGenerator
    {
        /// <summary>
        /// Permission Pool
        /// </summary>
        private List<UserPermission> userPermissionPool = new List<UserPermission>();

        /// <summary>
        /// Constructor
        /// </summary>
        public UserPermissionGenerator()
        {
        }

        /// <summary>
        /// Getting the instance of singleton
        /// </summary>
        /// <value>The instance.</value>
        public static UserPermissionGenerator Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        /// <summary>
        /// Clears the instance of Pool.
        /// </summary>
        public void ClearPermissionPool()
        {
            // Clearing empties the list but keeps the singleton; objects already handed out stay
            // valid for their holders.
            if (this.userPermissionPool != null)
            {
                this.userPermissionPool.Clear();
            }
        }

        /// <summary>
        /// Clears the instance of singleton.
        /// </summary>
        public static void ClearInstance()
        {
            // Dropping the singleton discards its pool as well; the next access to Instance builds
            // a fresh, empty generator.
            Nested.ClearInstance();
        }

        /// <summary>
        /// Generates the user permission.
        /// </summary>
        /// <param name="workspace">Workspace.</param>
        /// <param name="wsUser">WS User.</param>
        /// <param name="protectionType">Type of the protection.</param>
        /// <param name="isSeeAllowed">Is see allowed.</param>
        /// <param name="isControlAllowed">Is control allowed.</param>
        /// <param name="isCreateAllowed">Is create allowed.</param>
        /// <param name="isFolderCreateAllowed">Is folder create allowed.</param>
        /// <param name="isFolderCFUpdateAllowed">Is folder cf update allowed.</param>
        /// <returns></returns>
        public UserPermission GenerateUserPermission(
            AbstractWorkspace workspace
            , IWorkspaceUser wsUser
            , ProtectionType protectionType
            , PermissionApplied isSeeAllowed
            , PermissionApplied isControlAllowed
            , PermissionApplied isCreateAllowed
            , PermissionApplied isFolderCreateAllowed
            , PermissionApplied isFolderCFUpdateAllowed)
        {
            // The pool is searched linearly, so lookup cost grows with every distinct combination
            // ever generated until ClearPermissionPool runs. A match needs the same workspace, the
            // same workspace user (index and workspace) and all six permission values; any
            // difference yields a separate pooled object.
            UserPermission userPerm = this.userPermissionPool.Find(
                delegate(UserPermission userPermObj)
                {
                    return userPermObj.Id.WorkspaceId == workspace.Id.WorkspaceId
                        && userPermObj.WorkspaceUser.Id.Index == wsUser.Id.Index
                        && userPermObj.WorkspaceUser.Id.WorkspaceId == wsUser.Id.WorkspaceId
                        && userPermObj.Permission.ProtectionType == protectionType
                        && userPermObj.Permission.IsSeeAllowed == isSeeAllowed
                        && userPermObj.Permission.IsControlAllowed == isControlAllowed
                        && userPermObj.Permission.IsCreateAllowed == isCreateAllowed
                        && userPermObj.Permission.IsFolderCreateAllowed == isFolderCreateAllowed
                        && userPermObj.Permission.IsFolderCFUpdateAllowed == isFolderCFUpdateAllowed;
                });

            // Only a miss builds a new object, so callers asking with equal arguments share one
            // instance and see any change made to it.
            if (userPerm == null)
            {
                userPerm = new UserPermission();
                // Registration with the workspace id comes before online(), and both come before
                // the object is added to the pool, so pooled entries are always registered and
                // online.
                userPerm.register(workspace.Id.WorkspaceId);
                userPerm.online();
                // A user that is not an AbstractWorkspaceUser becomes null here; the pool lookup
                // then throws when it reads WorkspaceUser.Id of this entry.
                userPerm.WorkspaceUser = wsUser as AbstractWorkspaceUser;
                // The Permission itself comes from the shared PermissionGenerator, so two pooled
                // user permissions may refer to the same Permission object.
                userPerm.Permission = PermissionGenerator.Instance.GeneratePermission(
                    workspace
                    , protectionType
                    , isSeeAllowed
                    , isControlAllowed
                    , isCreateAllowed
                    , isFolderCreateAllowed
                    , isFolderCFUpdateAllowed);
                // Added only after it is fully built, so a lookup never finds a half-initialised
                // entry within this call.
                this.userPermissionPool.Add(userPerm);
            }

            return userPerm;
        }

        /// <summary>
        /// Gets the default user permission.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <param name="wsUser">The ws user.</param>
        /// <returns></returns>
        public UserPermission GetDefaultUserPermission(
            AbstractWorkspace workspace
            , IWorkspaceUser wsUser)
        {
            // Unlike GenerateUserPermission, this object is never pooled, so each call returns a
            // new instance with everything not allowed.
            UserPermission userPerm = new UserPermission();
            userPerm.register(workspace.Id.WorkspaceId);
            userPerm.online();
            userPerm.WorkspaceUser = wsUser as AbstractWorkspaceUser;

            userPerm.Permission = PermissionGenerator.Instance.GeneratePermission(
                workspace
                , ProtectionType.Do_Not_Protect
                , PermissionApplied.None
                , PermissionApplied.None
                , PermissionApplied.None
                , PermissionApplied.None
                , PermissionApplied.None);

            return userPerm;
        }

        /// <summary>
        /// Nested class for singleton
        /// </summary>
        private class Nested
        {
            /// <summary>
            /// Instance of Singleton
            /// </summary>
            private static UserPermissionGenerator _instance;

            /// <summary>
            /// Clear the instance of singleton
            /// </summary>
            public static void ClearInstance()
            {
                // Setting the field to null is enough; the next read of instance recreates it.
                _instance = null;
            }

            /// <summary>
            /// Gets the instance.
            /// </summary>
            /// <value>The instance.</value>
            public static UserPermissionGenerator instance
            {
                get
                {
                    // Lazy creation without locking: two threads arriving together may each build
                    // a generator, and one pool is then lost.
                    if (_instance == null)
                    {
                        _instance = new UserPermissionGenerator();
                    }

                    return _instance;
                }
            }
        }
    }
}
