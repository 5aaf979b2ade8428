using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// UserPermission ==> Subclass of AbstractBusinessObject, Class representing UserPermission
    /// </summary>
    [Serializable]
    public class UserPermission : AbstractBusinessObject, IUserPermission, ISerializable
    {
        /// <summary>
        /// Member variable for storing the IPermission
        /// </summary>
        private IPermission permission;

        /// <summary>
        /// Member variable for storing the IWorkspaceUser
        /// </summary>
        private IWorkspaceUser workspaceUser;

        /// <summary>
        /// Constructor
        /// </summary>
        public UserPermission()
        {
        }

        /// <summary>
        /// Deserialization Constructor
        /// </summary>
        /// <param name="info">Contains member variable for holding the serialization info</param>
        /// <param name="context">Contains member variable for holding the streaming context</param>
        public UserPermission(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Both references must come back; the object is rejected if either is missing.
                this.Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));

                this.Permission = (Permission)PersistenceUtility.GetObjectPropertyValue(info, "Permission", typeof(Permission));
                this.WorkspaceUser = (AbstractWorkspaceUser)PersistenceUtility.GetObjectPropertyValue(info, "WorkspaceUser", typeof(AbstractWorkspaceUser));

                // This throw is caught below and wrapped again, so callers see two nested
                // retrieval exceptions.
                if (this.Permission == null || this.WorkspaceUser == null)
                {
                    throw new SaveRetrievePersistedDataException("Error retrieving UserPermission");
                }
            }
            catch (System.Exception exep)
            {
                ILCException.HandleException(exep);
                throw new SaveRetrievePersistedDataException("Error retrieving UserPermission", exep);
            }
        }

        /// <summary>
        /// Permission property
        /// </summary>
        public IPermission Permission
        {
            get { return this.permission; }
            set { this.permission = value; }
        }

        /// <summary>
        /// WorkspaceUser property
        /// </summary>
        public IWorkspaceUser WorkspaceUser
        {
            get { return this.workspaceUser; }
            set { this.workspaceUser = value; }
        }

        /// <summary>
        /// GetPermissionText method
        /// </summary>
        /// <returns>string</returns>
        public string GetPermissionText()
        {
            string perText = String.Empty;
            if (this.workspaceUser != null)
            {
                // Throws if the workspace user is set but is not an AbstractWorkspaceUser, since
                // the cast gives null.
                perText += (workspaceUser as AbstractWorkspaceUser).getDisplayName();
            }

            if (this.permission != null)
            {
                // Example: user text "Ann" with permission text "SEE/X" gives "Ann-SEE/X"; with no
                // user it is just "SEE/X", and with neither it is empty.
                if (!String.IsNullOrEmpty(perText))
                    perText = perText + "-" + (permission as Permission).getDisplayName();
                else
                    perText = (permission as Permission).getDisplayName();
            }

            return perText;
        }

        public String DisplayName
        {
            get { return GetPermissionText(); }
        }

        /// <summary>
        /// createProxy method
        /// </summary>
        /// <returns>AbstractProxy</returns>
        protected override AbstractProxy createProxy()
        {
            return new UserPermissionProxy(this.Id);
        }

        /// <summary>
        /// clone method
        /// </summary>
        /// <returns>AbstractBusinessObject</returns>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            UserPermission cloneObj = new UserPermission();
            // Unlike Permission.clone, no Id is copied and both parts are cloned deeply, so the
            // copy does not share the pooled Permission. A null part throws.
            cloneObj.Permission = ((this.permission as Permission).clone() as IPermission);
            cloneObj.WorkspaceUser = ((this.workspaceUser as AbstractWorkspaceUser).clone() as IWorkspaceUser);
            dl = false;
            return cloneObj;
        }

        /// <summary>
        /// SetPropertiesFromClone
        /// </summary>
        /// <param name="objClone"></param>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            UserPermission objPermission = objClone as UserPermission;
            if(objPermission != null)
            {
                // References are taken over as they are, not copied, so this object then shares
                // them with the clone.
                this.Permission = objPermission.Permission;
                this.WorkspaceUser = objPermission.WorkspaceUser;
            }
        }

        /// <summary>
        /// getDisplayName method
        /// </summary>
        /// <returns>string</returns>
        public override string getDisplayName()
        {
            return GetPermissionText();
        }

        /// <summary>
        /// DisplayStatus method
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return ChangeStatus.NotChanged; }
        }

        /// <summary>
        /// GetObjectData method
        /// </summary>
        /// <param name="info">Contains member variable for holding the serialization info</param>
        /// <param name="context">Contains member variable for holding the streaming context</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("Id", this.Id);
                info.AddValue("Permission", this.Permission);
                info.AddValue("WorkspaceUser", this.WorkspaceUser);
            }
            catch (System.Exception exep)
            {
                ILCException.HandleException(exep);
                throw new SaveRetrievePersistedDataException("Error saving UserPermission", exep);
            }
        }

        /// <summary>
        /// addHandlers method
        /// </summary>
        protected override void addHandlers()
        {
            // for this interface add a Reference to the desired handler function using addHandler()
            // Then catch the incoming action in the handleAction method implemented by the BusinessObject
            base.addHandlers();

            addHandler(typeof(UserPermissionActionGetPermission), new ActionHandler(handleGetPermission));
            addHandler(typeof(UserPermissionActionGetPermissionText), new ActionHandler(handleGetPermissionText));
            addHandler(typeof(UserPermissionActionGetWSUser), new ActionHandler(handleGetWSUser));
            addHandler(typeof(UserPermissionActionSetPermission), new ActionHandler(handleSetPermission));
            addHandler(typeof(UserPermissionActionSetWSUser), new ActionHandler(handleSetWSUser));
        }

        /// <summary>
        /// handleGetPermission method
        /// </summary>
        /// <param name="baseAction">Contains member variable for holding the abstract action object</param>
        /// <returns>IPermission</returns>
        private Object handleGetPermission(AbstractAction baseAction)
        {
            // The action is not checked against its type; any action routed here gets the
            // permission back.
            return this.Permission;
        }

        /// <summary>
        /// handleGetPermissionText method
        /// </summary>
        /// <param name="baseAction">Contains member variable for holding the abstract action object</param>
        /// <returns>Object</returns>
        private Object handleGetPermissionText(AbstractAction baseAction)
        {
            return this.GetPermissionText();
        }

        /// <summary>
        /// handleGetWSUser method
        /// </summary>
        /// <param name="baseAction">Contains member variable for holding the abstract action object</param>
        /// <returns>IWorkspaceUser</returns>
        private Object handleGetWSUser(AbstractAction baseAction)
        {
            return this.WorkspaceUser;
        }

        /// <summary>
        /// handleSetPermission method
        /// </summary>
        /// <param name="baseAction">Contains member variable for holding the abstract action object</param>
        /// <returns>Object</returns>
        private Object handleSetPermission(AbstractAction baseAction)
        {
            UserPermissionActionSetPermission castedAction = baseAction as UserPermissionActionSetPermission;
            if (castedAction != null)
            {
                // Returns true only when the action has the matching type; the new value may be
                // null.
                this.Permission = castedAction.Permission;
                return true;
            }
            return false;
        }

        /// <summary>
        /// handleSetWSUser method
        /// </summary>
        /// <param name="baseAction">Contains member variable for holding the abstract action object</param>
        /// <returns>Object</returns>
        Object handleSetWSUser(AbstractAction baseAction)
        {
            UserPermissionActionSetWSUser castedAction = baseAction as UserPermissionActionSetWSUser;
            if (castedAction != null)
            {
                this.WorkspaceUser = castedAction.WorkspaceUser;
                return true;
            }
            return false;
        }
    }
}
