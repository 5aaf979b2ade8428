using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Summary description for GroupPermissionProxy.
    /// Proxy for business object GroupPermission.
    /// Implements interface IGroupPermission.
    /// </summary>
    [Serializable]
    public class GroupPermissionProxy : AbstractProxy, IGroupPermission
    {

        //Following code is added for Editall functionality - Start
        public Lanvivio.Common.BusinessObject.GroupPermissionDetails groupPermissionDetails;
        //Following code is added for Editall functionality - End

        private bool isControlAvailable;
        /// <summary>
        /// These availability flags and the group type are plain local fields, filled and read on
        /// the client only; unlike the permission getters, reading them sends nothing to the
        /// server.
        /// </summary>
        private bool isCreateAllowedAvailable;
        private bool isFolderCreateAllowedAvailable;
        private bool isFolderCFUpdateAllowedAvailable;
        private WorkspaceUserGroupType groupType;
        private bool isProtectionAvailable;
        /// <summary>
        /// The initiate requests 
        /// </summary>
        public GroupPermissionProxy(ObjectId id) : base(id)
        {            
        }
        /// <summary>
        /// returns the Permission
        /// </summary>
        public IPermission Permission 
        {
            get
            {
                // Each read builds a fresh action for this Id and sends it, so the value is never
                // cached and each access costs one remote round trip.
                GroupPermissionActionGetPermission action = 
                    new GroupPermissionActionGetPermission( Id );
                return (IPermission)send( action);
            }
        }
        /// <summary>
        /// returns or sets the WorkspaceUserGroup
        /// </summary>
        public IWorkspaceUserGroup WorkspaceUserGroup
        {
            get
            {
                GroupPermissionActionGetWSGroup action = 
                    new GroupPermissionActionGetWSGroup( Id );
                return (IWorkspaceUserGroup)send( action);
            }
            set
            {
                // The setter forwards the group to the server and discards whatever send returns,
                // so the caller gets no result for this change.
                GroupPermissionActionSetWSGroup action = 
                    new GroupPermissionActionSetWSGroup( Id );
                action.WorkspaceUserGroup = value;
                send( action);
            }
        }
        /// <summary>
        /// returns the Group permission as text
        /// </summary>
        /// <returns></returns>
        public string GetPermissionText()
        {
            GroupPermissionActionGetPermissionText action = 
                new GroupPermissionActionGetPermissionText( Id );
            return (string)send( action);
        }
        /// <summary>
        /// returns protection type
        /// </summary>
        public ProtectionType ProtectionType
        {
            get
            {
                //action in simple get is having two functionality
                //clone Permission action and call get its protection type
                PermissionActionSetProtectionType action =
                    new PermissionActionSetProtectionType( Id );
                action.IsSet = false;
                return (ProtectionType)send( action);				
            }
        }
        /// <summary>
        /// returns if see is allowed
        /// </summary>
        public PermissionApplied SeeAllowed
        {
            // IsSet = false selects the read path of this shared get/set action; SetSee sends the
            // same action type with IsSet = true.
            get
            {
                GroupPermissionActionSeeAllowed action = 
                    new GroupPermissionActionSeeAllowed( Id );
                action.IsSet = false;
                return (PermissionApplied)send( action );

            }
        }
        /// <summary>
        /// returns if control is allowed
        /// </summary>
        public PermissionApplied ControlAllowed
        {
            get
            {
                GroupPermissionActionControlAllowed action = 
                    new  GroupPermissionActionControlAllowed( Id );
                action.IsSet = false;
                return (PermissionApplied)send( action);
            }
        }
        /// <summary>
        /// returns if create is allowed
        /// </summary>
        public PermissionApplied CreateAllowed
        {
            get
            {
                GroupPermissionActionCreateAllowed action = 
                    new GroupPermissionActionCreateAllowed( Id );
                action.IsSet = false;
                return (PermissionApplied)send( action);
            }
        }
        /// <summary>
        /// returns if folder create is allowed
        /// </summary>
        public PermissionApplied FolderCreateAllowed
        {
            get
            {
                GroupPermissionActionFolderCreateAllowed action =
                    new GroupPermissionActionFolderCreateAllowed( Id );
                action.IsSet = false;
                return (PermissionApplied)send( action);
            }
        }
        /// <summary>
        /// returns if folder Update CF is allowed
        /// </summary>
        public PermissionApplied FolderCFUpdateAllowed
        {
            get
            {
                GroupPermissionActionFolderCFUpdateAllowed action =
                    new GroupPermissionActionFolderCFUpdateAllowed( Id );
                action.IsSet = false;
            return (PermissionApplied)send( action);
            }
        }
	

        /// <summary>
        /// Is Inherited (from Folder to sub.folder or from Workspace to contained documents and folders).
        /// </summary>
        public PermissionApplied IsInherited
        {
            // Unlike the other getters, IsSet is left at whatever the action's constructor gives
            // it, so this is a read-only query.
            get
            {
                GroupPermissionActionIsInherited action =
                new GroupPermissionActionIsInherited(Id);
                return (PermissionApplied)send(action);
            }
        }


        /// <summary>
        /// Is overridden from being inherited through a Folder (or Workspace) up to a document (or Folder)
        /// </summary>
        public PermissionApplied OverridePermission
        {
            get
            {
                GroupPermissionActionOverride action =
                    new GroupPermissionActionOverride(Id);
                action.IsSet = false;
                return (PermissionApplied)send(action);
            }
        }
        /// <summary>
        /// tells if override permission is available for sub.folder (or contained document) or not
        /// </summary>
        public bool IsOverrideAvailable
        {
            get
            {
                GroupPermissionActionIsOverrideAvailable action =
                    new GroupPermissionActionIsOverrideAvailable(Id);
                return (bool)send(action);
            }
        }
        /// <summary>
        /// Following code is added for Editall functionality
        /// </summary>
        public GroupPermissionDetails GetGroupPermissionDetails()
        {
            return groupPermissionDetails;
        }
        
        /// <summary>
        /// Is Control Applicable for the workspace Item
        /// </summary>
        public bool IsControlAvailable
        {
            get { return isControlAvailable; }
            set { isControlAvailable = value; }
        }

        /// <summary>
        /// Is Create Permission Applicable for the workspace Item
        /// </summary>
        public bool IsCreateAllowedAvailable
        {
            get { return isCreateAllowedAvailable; }
            set { isCreateAllowedAvailable = value; }
        }

        /// <summary>
        /// Is Folder Create Permission Applicable for the workspace Item
        /// </summary>
        public bool IsFolderCreateAllowedAvailable
        {
            get { return isFolderCreateAllowedAvailable; }
            set { isFolderCreateAllowedAvailable = value; }
        }

        /// <summary>
        /// Is Folder Update CF Permission Applicable for the workspace Item
        /// </summary>
        public bool IsFolderCFUpdateAllowedAvailable
        {
            get { return isFolderCFUpdateAllowedAvailable; }
            set { isFolderCFUpdateAllowedAvailable = value; }
        }

        public WorkspaceUserGroupType GroupType
        {
            get { return groupType; }
            set { groupType = value; }
        }


        /// <summary>
        /// Is Protection Checkbox Permission Applicable for the workspace Item
        /// </summary>
        public bool IsProtectionAvailable
        {
            get { return isProtectionAvailable; }
            set { isProtectionAvailable = value; }
        }


        #region IComparable Members
        /// <summary>
        /// The comparison is carried out by the server: the other object goes across with the
        /// action, and the result is cast to int, so a null or non-int reply fails the cast here.
        /// </summary>
        public int CompareTo(object obj)
        {

            GroupPermissionActionCompareTo action = new GroupPermissionActionCompareTo(Id);
            action.ObjGroupPermission = obj;
           return (int)send(action);
        }

        #endregion

        #region Set Methods

        // The below set methods were implemented as a fix for SA issue :  ACS #409338 - Editing Permissions Without Owner Rights
        /// <summary>
        /// sets  see allowed 
        /// </summary>
        /// <param name="value"></param>
        public WSBResponse SetSee(bool value)
        {  
            GroupPermissionActionSeeAllowed action = new GroupPermissionActionSeeAllowed(Id);
            action.IsSet = true;
            action.SeeAllowed = value;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// sets  control allowed
        /// </summary>
        /// <param name="value"></param>
        public WSBResponse SetControl(Boolean value)
        {
            GroupPermissionActionControlAllowed action =
                        new GroupPermissionActionControlAllowed(Id);
            action.IsSet = true;
            action.ControlAllowed = value;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// sets Protection type 
        /// </summary>
        /// <param name="value"></param>
        public WSBResponse SetProtectionType(ProtectionType value)
        {
            // Shares its action type with the ProtectionType getter; here IsSet = true together
            // with the value turns it into a write.
            PermissionActionSetProtectionType action =
                new PermissionActionSetProtectionType(Id);
            action.IsSet = true;
            action.ProtectionType = value;
            return (WSBResponse)send(action);			
        }

        /// <summary>
        /// sets Create allowed value
        /// </summary>
        /// <param name="value"></param>
        public WSBResponse SetCreate(Boolean value)
        {
            GroupPermissionActionCreateAllowed action =
                new GroupPermissionActionCreateAllowed(Id);
            action.IsSet = true;
            action.CreateAllowedValue = value;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// sets Folder Create allowed 
        /// </summary>
        /// <param name="value"></param>
        public WSBResponse SetCreateFolder(Boolean value)
        {
            GroupPermissionActionFolderCreateAllowed action =
                new GroupPermissionActionFolderCreateAllowed(Id);
            action.IsSet = true;
            action.FolderCreateAllowedValue = value;
            return (WSBResponse) send(action);
        }

        /// <summary>
        /// sets Update CF allowed 
        /// </summary>
        /// <param name="value"></param>
        public WSBResponse SetUpdateFolderCF(Boolean value)
        {
            GroupPermissionActionFolderCFUpdateAllowed action =
                new GroupPermissionActionFolderCFUpdateAllowed(Id);
            action.IsSet = true;
            action.FolderCFUpdateAllowedValue = value;
            return (WSBResponse) send(action);
        }


        /// <summary>
        /// sets override Allowed
        /// </summary>
        /// <param name="value"></param>
        public WSBResponse SetOverride(Boolean value)
        {
            // The override flag is written through the same action the OverridePermission getter
            // sends with IsSet = false.
            GroupPermissionActionOverride action =
                    new GroupPermissionActionOverride(Id);
            action.IsSet = true;
            action.OverrideValue = value;
           return (WSBResponse) send(action);
        }

        #endregion

    }
}
