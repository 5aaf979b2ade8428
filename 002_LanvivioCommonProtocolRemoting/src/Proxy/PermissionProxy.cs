using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Summary description for PermissionProxy.
    /// Proxy for business object Permission.
    /// Implements interface IPermission.
    /// </summary>
    [System.Serializable]
    public class PermissionProxy : AbstractProxy, IPermission
    {
        /// <summary>
        /// initiate requests
        /// </summary>
        public PermissionProxy(ObjectId id) : base(id)
        {
		
        }
        /// <summary>
        /// returns protection type
        /// </summary>
        public ProtectionType ProtectionType
        {
            // Unlike GroupPermissionProxy.ProtectionType, this uses a dedicated get action and
            // carries no IsSet flag.
            get
            {
                PermissionActionGetProtectionType action = 
                    new PermissionActionGetProtectionType( Id );
                return (ProtectionType)send( action);				
            }
        }
        /// <summary>
        /// returns if control allowed
        /// </summary>
        public PermissionApplied IsControlAllowed
        {
            // Each of these read-only getters sends one action per access; nothing is cached
            // locally, so repeated reads hit the server again.
            get 
            {
                PermissionActionIsControlAllowed action = 
                    new PermissionActionIsControlAllowed( Id );
                return (PermissionApplied)send( action );
            }

        }
        /// <summary>
        /// returns if see allowed
        /// </summary>
        public PermissionApplied IsSeeAllowed
        {
            get 
            {
                PermissionActionIsSeeAllowed action = 
                    new PermissionActionIsSeeAllowed( Id );
                return (PermissionApplied)send( action );
            }
        }
        /// <summary>
        /// returns is create allowed
        /// </summary>
        public PermissionApplied IsCreateAllowed
        {
            get 
            {
                PermissionActionIsCreateAllowed action = 
                    new PermissionActionIsCreateAllowed( Id );
                return (PermissionApplied)send( action );
            }
        }
        /// <summary>
        /// returns if folder create allowed
        /// </summary>
        public PermissionApplied IsFolderCreateAllowed
        {
            get 
            {
                PermissionActionIsFolderCreateAllowed action = 
                    new PermissionActionIsFolderCreateAllowed( Id );
                return (PermissionApplied)send( action );
            }
        }
        /// <summary>
        /// returns if Folder Update CF  allowed
        /// </summary>
        public PermissionApplied IsFolderCFUpdateAllowed
        {
            get
            {
                PermissionActionIsFolderCFUpdateAllowed action =
                    new PermissionActionIsFolderCFUpdateAllowed(Id);
                return (PermissionApplied)send(action);
            }
        }
    }
}
