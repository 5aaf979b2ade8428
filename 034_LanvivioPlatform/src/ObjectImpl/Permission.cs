/*
 * Holds one set of access levels as a business object that can be persisted, cloned and queried
 * through actions: see, control, create, folder create and folder CF update as PermissionApplied
 * values, plus a ProtectionType. The see and control setters keep those two levels linked, so the
 * order in which callers assign them decides the result. Deserialization accepts each level either
 * as a stored PermissionApplied or as a bool, and folds in an optional permissionType entry.
 * PermissionGenerator pools instances by workspace and values and hands the same object to every
 * matching caller, so changing one through its setters changes it for every holder.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Permission ==> Subclass of AbstractBusinessObject, Class representing Permission
    /// </summary>
    [Serializable]
    public class Permission : AbstractBusinessObject, IPermission, ISerializable
    {
        /// <summary>
        /// Member variable for storing the protection type
        /// </summary>
        private ProtectionType protectionType = 0;

        /// <summary>
        /// Member variable for storing the IsControlAllowed
        /// </summary>
        private PermissionApplied isControlAllowed;

        /// <summary>
        /// Member variable for storing the IsSeeAllowed
        /// </summary>
        private PermissionApplied isSeeAllowed;

        /// <summary>
        /// Member variable for storing the isCreateAllowed
        /// </summary>
        private PermissionApplied isCreateAllowed;

        /// <summary>
        /// Member variable for storing the isFolderCreateAllowed
        /// </summary>
        private PermissionApplied isFolderCreateAllowed;

        /// <summary>
        /// Member variable for storing the isFolderCFUpdateAllowed
        /// </summary>
        private PermissionApplied isFolderCFUpdateAllowed;

        /// <summary>
        /// Constructor
        /// </summary>
        public Permission()
        {
        }

        /// <summary>
        /// Deserialization Constructor
        /// </summary>
        /// <param name="info">Contains member variable for holding the serialization info</param>
        /// <param name="context">Contains member variable for holding the streaming context</param>
        public Permission(SerializationInfo info, StreamingContext context)
        {
            // Any failure in the reads below is reported and rethrown as
            // SaveRetrievePersistedDataException, so no partly read Permission is produced. The
            // permissionType read is the exception, since it has its own catch.
            try
            {
                this.Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));

                this.isSeeAllowed = (PermissionApplied)PersistenceUtility.GetEnumPropertyValue(info, "isSeeAllowed", typeof(PermissionApplied),PermissionApplied.DEFAULT);
                // When the helper yields the DEFAULT fallback, the entry is read again as a bool:
                // true gives Full and any other result gives None.
                if (this.isSeeAllowed == PermissionApplied.DEFAULT)
                {
                    var isSee = PersistenceUtility.SetSerializedBoolValue(info, "isSeeAllowed", false);
                    this.isSeeAllowed = (isSee == true) ? PermissionApplied.Full : PermissionApplied.None;
                }

                // Control follows the same enum-then-bool path as see. The field is written
                // directly, so the setter's coupling to see is not applied at this point.
                this.isControlAllowed = (PermissionApplied)PersistenceUtility.GetEnumPropertyValue(info, "isControlAllowed", typeof(PermissionApplied), PermissionApplied.DEFAULT);
                if (this.isControlAllowed == PermissionApplied.DEFAULT)
                {
                    var isControl = PersistenceUtility.SetSerializedBoolValue(info, "isControlAllowed", false);
                    this.isControlAllowed = (isControl == true) ? PermissionApplied.Full : PermissionApplied.None;
                }
                // For create, folder create and folder CF update the fallback passed is None
                // rather than DEFAULT. The bool reread therefore runs only when the stored enum
                // value itself is DEFAULT, and a returned fallback leaves the level at None.
                this.isCreateAllowed = (PermissionApplied)PersistenceUtility.GetEnumPropertyValue(info, "isCreateAllowed", typeof(PermissionApplied), PermissionApplied.None);
                if(this.isCreateAllowed == PermissionApplied.DEFAULT)
                {
                    var isCreateAllowed = PersistenceUtility.SetSerializedBoolValue(info, "isCreateAllowed", false);
                    this.isCreateAllowed = (isCreateAllowed == true) ? PermissionApplied.Full : PermissionApplied.None;
                }
                this.isFolderCreateAllowed = (PermissionApplied)PersistenceUtility.GetEnumPropertyValue(info, "isFolderCreateAllowed", typeof(PermissionApplied), PermissionApplied.None);
                if(this.isFolderCreateAllowed == PermissionApplied.DEFAULT)
                {
                    var isFolderCreateAllowed = PersistenceUtility.SetSerializedBoolValue(info, "isFolderCreateAllowed", false);
                    this.isFolderCreateAllowed = (isFolderCreateAllowed == true) ? PermissionApplied.Full : PermissionApplied.None;
                }

                this.isFolderCFUpdateAllowed = (PermissionApplied)PersistenceUtility.GetEnumPropertyValue(info, "isFolderCFUpdateAllowed", typeof(PermissionApplied), PermissionApplied.None);
                if(this.isFolderCFUpdateAllowed == PermissionApplied.DEFAULT)
                {
                    var isFolderCFUpdateAllowed = PersistenceUtility.SetSerializedBoolValue(info, "isFolderCFUpdateAllowed", false);
                    this.isFolderCFUpdateAllowed = (isFolderCFUpdateAllowed == true) ? PermissionApplied.Full : PermissionApplied.None;
                }

                // A readable permissionType entry upgrades see or control to Full through the
                // setters. A failure here is logged and skipped, so the protectionType read below
                // still runs.
                try
                {
                    PermissionType permissionTypeObj = (PermissionType)PersistenceUtility.GetObjectPropertyValue(info, "permissionType", typeof(PermissionType));

                    // Going through the properties matters here. Control sets control to Full and,
                    // through that setter, see to Full as well, while See leaves control as it was
                    // read above.
                    if (permissionTypeObj == PermissionType.See)
                        this.IsSeeAllowed = PermissionApplied.Full;
                    else if (permissionTypeObj == PermissionType.Control)
                        this.IsControlAllowed = PermissionApplied.Full;

                }
                catch (System.Exception)
                {
                    // older permission objects do not contain permissionType
                    ILCLogging.HandleLogging("Permission object does not have PermissionType property", LogMessageType.INFORMATIONAL, LogMessagePriority.LOW);
                }

                // Do_Not_Protect is the fallback for protectionType, the same value
                // GetDefaultGroupPermission assigns.
                this.protectionType = (ProtectionType)PersistenceUtility.GetEnumPropertyValue(info, "protectionType", typeof(ProtectionType), ProtectionType.Do_Not_Protect);
            }
            catch (System.Exception exep)
            {
                // The caught exception is passed on as the inner exception, so callers see both
                // the wrapper and its cause.
                ILCException.HandleException(exep);
                throw new SaveRetrievePersistedDataException("Error retrieving Permission", exep);
            }
        }

        /// <summary>
        /// ProtectionType property
        /// </summary>
        public ProtectionType ProtectionType
        {
            get { return this.protectionType; }
            set { this.protectionType = value; }
        }

        /// <summary>
        /// IsControlAllowed property
        /// </summary>
        public PermissionApplied IsControlAllowed
        {
            get { return this.isControlAllowed; }
            // Setting control to Full also raises see to Full, because control is not kept without
            // see. Any other control value leaves see unchanged.
            set
            {
                this.isControlAllowed = value;                
                if (this.isControlAllowed == PermissionApplied.Full)
                    this.isSeeAllowed = PermissionApplied.Full;
            }
        }

        /// <summary>
        /// IsSeeAllowed property
        /// </summary>
        public PermissionApplied IsSeeAllowed
        {
            get { return this.isSeeAllowed; }
            // Setting see to None also clears control to None, and any other see value leaves
            // control as it was. Combined with the control setter, the later assignment wins:
            // control Full then see None ends as None/None, while see None then control Full ends
            // as Full/Full.
            set
            {
                this.isSeeAllowed = value;
                if (this.isSeeAllowed == PermissionApplied.None)
                    this.isControlAllowed = PermissionApplied.None;
            }
        }

        /// <summary>
        /// IsCreateAllowed property
        /// </summary>
        public PermissionApplied IsCreateAllowed
        {
            // Create and the two folder levels have plain setters with no link to see, control or
            // each other.
            get { return this.isCreateAllowed; } 
            set { this.isCreateAllowed = value;}
        }

        /// <summary>
        /// IsFolderCreateAllowed property
        /// </summary>
        public PermissionApplied IsFolderCreateAllowed
        {
            get { return this.isFolderCreateAllowed; } 
            set { this.isFolderCreateAllowed = value;}
        }

        /// <summary>
        /// IsFolderCFUpdateAllowed property
        /// </summary>
        public PermissionApplied IsFolderCFUpdateAllowed
        {
            get { return this.isFolderCFUpdateAllowed; } 
            set { this.isFolderCFUpdateAllowed = value;}
        }

        /// <summary>
        /// Builds a label of the form level/protection. For example, see Full, control None and
        /// Do_Not_Protect give "See/Do_Not_Protect".
        /// </summary>
        public override string getDisplayName()
        {
            string permType = string.Empty;

            // See is shown only when control is None, and control Full shows Control whatever see
            // holds. Every other combination, including see None, shows No_Permission.
            if (this.IsSeeAllowed == PermissionApplied.Full
                && this.IsControlAllowed == PermissionApplied.None)
            {
                permType = PermissionType.See.ToString();
            }
            else if (this.IsControlAllowed == PermissionApplied.Full)
            {
                permType = PermissionType.Control.ToString();
            }
            else
            {
                permType = PermissionType.No_Permission.ToString();
            }

            // Each branch above assigns a named enum value, so the separator is always placed
            // before the protection type.
            if (permType.Length > 0)
                permType = permType + "/";
            permType = permType + this.ProtectionType.ToString();

            return permType;
        }

        /// <summary>
        /// SetPropertiesFromClone
        /// </summary>
        /// <param name="objClone"></param>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            // Only a Permission source is copied. Any other type, or null, leaves this object
            // unchanged.
            Permission permissionCloneObj = objClone as Permission;
            if(permissionCloneObj != null)
            {
                // Control is copied before see, so the source's see level has the final say. A
                // source with see None ends with control None here even if its control field held
                // Full.
                this.IsControlAllowed = permissionCloneObj.IsControlAllowed;
                this.IsSeeAllowed = permissionCloneObj.IsSeeAllowed;
                this.ProtectionType = permissionCloneObj.ProtectionType;
                this.IsCreateAllowed = permissionCloneObj.IsCreateAllowed;
                this.IsFolderCreateAllowed = permissionCloneObj.IsFolderCreateAllowed;
                this.IsFolderCFUpdateAllowed = permissionCloneObj.IsFolderCFUpdateAllowed;
            }
        }

        #region Overriden Methods

        /// <summary>
        /// createProxy method
        /// </summary>
        /// <returns>AbstractProxy</returns>
        protected override AbstractProxy createProxy()
        {
            return new PermissionProxy(this.Id);
        }

        /// <summary>
        /// clone method
        /// </summary>
        /// <returns>AbstractBusinessObject</returns>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            Permission cloneObj = new Permission();
            // The copy carries the same Id as the original rather than a newly registered one.
            cloneObj.Id = this.Id;
            cloneObj.ProtectionType = this.ProtectionType;
            // See is set before control, so a control of Full in the source leaves see Full in the
            // copy.
            cloneObj.IsSeeAllowed = this.IsSeeAllowed;
            cloneObj.IsControlAllowed = this.IsControlAllowed;
            cloneObj.IsCreateAllowed = this.IsCreateAllowed;
            cloneObj.IsFolderCreateAllowed = this.IsFolderCreateAllowed;
            cloneObj.IsFolderCFUpdateAllowed = this.IsFolderCFUpdateAllowed;

            dl = false;

            return cloneObj;
        }

        /// <summary>
        /// DisplayStatus property
        /// </summary>
        public override ValueType DisplayStatus
        {
            // Reports NotChanged whatever has been set on the object.
            get { return ChangeStatus.NotChanged; }
        }

        /// <summary>
        /// GetObjectData
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // These keys must match the names read by the deserialization constructor. See and
                // control are written through their getters and the rest from the fields, which
                // hold the same values. No permissionType entry is written.
                info.AddValue("Id", this.Id);
                info.AddValue("isControlAllowed", this.IsControlAllowed, typeof(PermissionApplied));
                info.AddValue("isSeeAllowed", this.IsSeeAllowed, typeof(PermissionApplied));
                info.AddValue("protectionType", this.protectionType, typeof(ProtectionType));
                info.AddValue("isCreateAllowed", this.isCreateAllowed, typeof(PermissionApplied));
                info.AddValue("isFolderCreateAllowed", this.isFolderCreateAllowed, typeof(PermissionApplied));
                info.AddValue("isFolderCFUpdateAllowed", this.isFolderCFUpdateAllowed, typeof(PermissionApplied));
            }
            catch (System.Exception exep)
            {
                // Write failures are reported and rethrown wrapped, matching the constructor's
                // handling on read.
                ILCException.HandleException(exep);
                throw new SaveRetrievePersistedDataException("Error saving Permission", exep);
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

            // Base handlers are registered first. Each action type below then maps to one handler,
            // which returns the matching value boxed as Object.
            addHandler(typeof(PermissionActionGetProtectionType), new ActionHandler(handleGetProtectionType));
            addHandler(typeof(PermissionActionIsControlAllowed), new ActionHandler(handleControlAllowed));
            addHandler(typeof(PermissionActionIsSeeAllowed), new ActionHandler(handleSeeAllowed));
            addHandler(typeof(PermissionActionIsCreateAllowed), new ActionHandler(handleCreateAllowed));
            addHandler(typeof(PermissionActionIsFolderCreateAllowed), new ActionHandler(handleCreateFolderAllowed));
            addHandler(typeof(PermissionActionIsFolderCFUpdateAllowed), new ActionHandler(handleUpdateFolderCFAllowed));
                    
        }

        /// <summary>
        /// Each level handler returns the current value when the action has the registered type and
        /// None otherwise, so a mismatched action reads as no permission rather than failing.
        /// </summary>
        Object handleCreateAllowed(AbstractAction baseAction)
        {
            PermissionApplied isCreateAllowed = PermissionApplied.None;
            PermissionActionIsCreateAllowed castedAction = baseAction as PermissionActionIsCreateAllowed;
            if (castedAction != null)
            {
                return this.IsCreateAllowed;
            }
            return isCreateAllowed;
        }
        Object handleCreateFolderAllowed(AbstractAction baseAction)
        {
            PermissionApplied isCreateFolderAllowed = PermissionApplied.None;
            PermissionActionIsFolderCreateAllowed castedAction = baseAction as PermissionActionIsFolderCreateAllowed;
            if (castedAction != null)
            {
                return this.IsFolderCreateAllowed;
            }
            return isCreateFolderAllowed;
        }
        Object handleUpdateFolderCFAllowed(AbstractAction baseAction)
        {
            PermissionApplied isUpdateFolderCFAllowed = PermissionApplied.None;
            PermissionActionIsFolderCFUpdateAllowed castedAction = baseAction as PermissionActionIsFolderCFUpdateAllowed;
            if (castedAction != null)
            {
                return this.IsFolderCFUpdateAllowed;
            }
            return isUpdateFolderCFAllowed;
        }

        /// <summary>
        /// handleControlAllowed method
        /// </summary>
        /// <param name="baseAction">Contains member variable for holding the abstract action object</param>
        /// <returns>PermissionApplied</returns>
        private Object handleControlAllowed(AbstractAction baseAction)
        {
            PermissionApplied isControlAllowed = PermissionApplied.None;
            PermissionActionIsControlAllowed castedAction = baseAction as PermissionActionIsControlAllowed;
            if (castedAction != null)
            {
                return this.IsControlAllowed;
            }
            return isControlAllowed;
        }

        /// <summary>
        /// handleSeeAllowed method
        /// </summary>
        /// <param name="baseAction">Contains member variable for holding the abstract action object</param>
        /// <returns>PermissionApplied</returns>
        private Object handleSeeAllowed(AbstractAction baseAction)
        {
            PermissionApplied isSeeAllowed = PermissionApplied.None;
            PermissionActionIsSeeAllowed castedAction = baseAction as PermissionActionIsSeeAllowed;
            if (castedAction != null)
            {
                return this.IsSeeAllowed;
            }
            return isSeeAllowed;
        }

        /// <summary>
        /// handleGetProtectionType method
        /// </summary>
        /// <param name="baseAction">Contains member variable for holding the abstract action object</param>
        /// <returns>ProtectionType</returns>
        private Object handleGetProtectionType(AbstractAction baseAction)
        {
            // Unlike the level handlers, a mismatched action here yields Do_Not_Protect rather
            // than None.
            PermissionActionGetProtectionType castedAction = baseAction as PermissionActionGetProtectionType;
            if (castedAction != null)
            {
                return this.ProtectionType;
            }
            return ProtectionType.Do_Not_Protect;
        }

        #endregion
    }
}
