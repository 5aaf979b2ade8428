using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Summary description for UserPermissionProxy.
    /// Proxy for business object UserPermission.
    /// Implements interface IUserPermission.
    /// </summary>
    [System.Serializable]
    public class UserPermissionProxy : AbstractProxy,IUserPermission
    {
        /// <summary>
        /// initiate requests
        /// </summary>
        public UserPermissionProxy(ObjectId id) : base(id)
        {
        }

        /// <summary>
        /// returns and sets the permission
        /// </summary>
        public IPermission Permission
        {
            // Every read and write of this property is a separate remote call for this Id.
            get 
            {
                UserPermissionActionGetPermission action = 
                    new UserPermissionActionGetPermission( Id );
                return (IPermission)send( action);
            }
            // The server's reply to the set is discarded, so a failed update gives the caller no
            // returned value here.
            set
            {
                UserPermissionActionSetPermission action = 
                    new UserPermissionActionSetPermission( Id );
                action.Permission = value;
                send( action);
            }
        }
        /// <summary>
        /// returns and sets the workspace user
        /// </summary>
        public IWorkspaceUser WorkspaceUser
        {
            get 
            {
                UserPermissionActionGetWSUser action = 
                    new UserPermissionActionGetWSUser( Id );
                return (IWorkspaceUser)send( action);
            }
            set
            {
                UserPermissionActionSetWSUser action = 
                    new UserPermissionActionSetWSUser( Id );
                action.WorkspaceUser = value;
                send( action);
            }
        }
        /// <summary>
        /// returns the user permission as text
        /// </summary>
        /// <returns></returns>
        public string GetPermissionText()
        {
            // The cast to string takes a null reply as null, but any other non-string reply throws
            // an InvalidCastException.
            UserPermissionActionGetPermissionText action = 
                new UserPermissionActionGetPermissionText( Id );
            return (string)send( action);
        }
    }
}
