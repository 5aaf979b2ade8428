/*
 * Represents a workspace user on the client: Update, UpdateRoleTypeForCloning and the MembersOf
 * getter each wrap the proxy's Id in an action and call the inherited send, while CurrentId,
 * UserID, UserDetails and RoleTypeForCloning are local fields. The update methods don't write back
 * to those fields, so UserDetails and RoleTypeForCloning keep their old values after an update
 * until something assigns them.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class WorkspaceUserProxy : AbstractProxy, IWorkspaceUser
    {
        #region Attributes
        private string currentId;
        private string userID;
        private WorkspaceUserDetails userDetails;
        /// <summary>
        /// Nullable, so it may hold no value; null is stored and returned as given.
        /// </summary>
        private WorkspaceUserRoleType? roleTypeForCloning;
        #endregion        

        #region Constructor
        public WorkspaceUserProxy(ObjectId id) : base (id)
		{}
        #endregion

        #region Methods

        public WSBResponse Update(WorkspaceUserDetails userDetails)
        {
            WorkspaceUserActionUpdate action = new WorkspaceUserActionUpdate(this.Id);
            action.UserDetails = userDetails;
            return (WSBResponse)send(action);
        }
        #endregion
        #region Properties
        public string CurrentId
        {
            get { return this.currentId; }
            set { this.currentId = value; }
        }

        public string UserID
        {
            get { return this.userID; }
            set { this.userID = value; }
        }

        public WorkspaceUserDetails UserDetails
        {
            get{ return this.userDetails;}
            set { this.userDetails = value; }
        }


        /// <summary>
        /// Uses as, so a reply that is not an IWorkspaceUserGroup array comes back null; each read
        /// sends a new action rather than reusing an earlier result.
        /// </summary>
        public IWorkspaceUserGroup[] MembersOf
        {
            get 
            {
                WorkspaceUserActionMembersOf action = new WorkspaceUserActionMembersOf(this.Id);
                return send(action) as IWorkspaceUserGroup[];
            }
        }

        public WorkspaceUserRoleType? RoleTypeForCloning
        {
            get { return this.roleTypeForCloning; }
            set { this.roleTypeForCloning = value; }
        }

        /// <summary>
        /// A null roleType is passed to the action unchanged, and the local RoleTypeForCloning
        /// field is not updated here.
        /// </summary>
        public WSBResponse UpdateRoleTypeForCloning(WorkspaceUserRoleType? roleType)
        {
            WorkspaceUserActionUpdateRoleTypeForCloning action = new WorkspaceUserActionUpdateRoleTypeForCloning(this.Id);
            action.RoleType = roleType;
            return (WSBResponse)send(action);
        }
        #endregion
    }
}
