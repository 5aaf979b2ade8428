/*
 * Holds the details of one sync command, mostly as plain fields on the instance, and reaches the
 * remote side for only two reads. Nearly every property stores and returns whatever the caller
 * last assigned, so it shows this instance's state rather than live remote state.
 * getCommandDetails and InternalBusinessObject work differently: each builds an action keyed by
 * the inherited Id, passes it to send and converts the reply, so every read is a fresh call.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
   /// <summary>
   /// Marked serializable, so the backing fields below go with the instance when it is serialized,
   /// while the two remote-backed members rely on Id instead of any stored field.
   /// </summary>
   [Serializable]
    public class SyncCommandProxy:AbstractProxy,ISyncCommand
    {
       /// <summary>
       /// Both timestamps stay at DateTime.MinValue until assigned; nothing here checks that the
       /// end follows the start, and TimeElapsed is stored on its own rather than derived from
       /// them.
       /// </summary>
       private DateTime startDateTime;
       private DateTime endDateTime;
       private TimeSpan timeElapsed;
       private long uploadFileSize;
       private int progress;
       private CommandType commandType;
       private ItemType itemType;
       private SyncCommandStatus commandStatus;
       private string oldItemName;
       private string errorReason;
       private string wsbErrorCode;
       private string oldItemIndex;
       private string oldItemLocation;
       private string newItemName;
       private string newItemIndex;
       private string newItemLocation;
       private string newItemChangeReason;
       private DateTime newItemChangeDateTime;
       //added to send the analytics details of offline sync
       private List<Permissions> permissions;
       /// <summary>
       /// KeyValuePair is a struct, so before it is assigned the pair itself is never null but its
       /// Key and Value are both null.
       /// </summary>
       private KeyValuePair<string, string> permissionedWorkspaceGroup;
       private bool sendAlertForPermissioning = false;
       private bool convertOfficeDocsToPDF;
       private bool convertImagesToPDF = false;
       /// <summary>
       /// Null until assigned; an empty array and a null array are both kept exactly as given.
       /// </summary>
       private IWorkspaceUserGroup[] groupsToSendAlert;
       private string currentID;
       private string version;
       private string displayNameInternalObject;
       private IBusinessObject internalBusinessObjectRef;

        public SyncCommandProxy(ObjectId id)
            : base(id)
        {

        }
        /// <summary>
        /// Retrieves the details of the CommandProxy proxied by this proxy
        /// </summary>
        /// <returns></returns>
        public ISyncCommand getCommandDetails()
        {
            // The action carries only Id. The reply is converted with as, so a null reply, or one
            // that is not an ISyncCommand, comes back as null instead of throwing, and callers
            // must check for it.
            SyncCommandActionGetCommandDetails action = new SyncCommandActionGetCommandDetails(Id);
            return (send(action) as ISyncCommand);
        }

        public System.DateTime StartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }

        public System.DateTime EndDateTime
        {
            get { return endDateTime; }
            set { endDateTime = value; }
        }

        public System.TimeSpan TimeElapsed
        {
            get { return timeElapsed; }
            set { timeElapsed = value; }
        }

        public long UploadFileSize
        {
            get { return uploadFileSize; }
            set { uploadFileSize = value; }
        }

        /// <summary>
        /// Any int is stored unchanged, including negative values, because no range is enforced.
        /// </summary>
        public int Progress
        {
            get { return progress; }
            set { progress = value; }
        }

        public CommandType CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public ItemType ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }

        public SyncCommandStatus CommandStatus
        {
            get { return commandStatus; }
            set { commandStatus = value; }
        }

        public string OldItemName
        {
            get { return oldItemName; }
            set { oldItemName = value; }
        }

        public string ErrorReason
        {
            get { return errorReason; }
            set { errorReason = value; }
        }

        public string WSBErrorCode
        {
            get { return wsbErrorCode; }
            set { wsbErrorCode = value; }
        }

        public string OldItemIndex
        {
            get { return oldItemIndex; }
            set { oldItemIndex = value; }
        }

        public string OldItemLocation
        {
            get { return oldItemLocation; }
            set { oldItemLocation = value; }
        }

        public string NewItemName
        {
            get { return newItemName; }
            set { newItemName = value; }
        }

        public string NewItemIndex
        {
            get { return newItemIndex; }
            set { newItemIndex = value; }
        }

        public string NewItemLocation
        {
            get { return newItemLocation; }
            set { newItemLocation = value; }
        }

        public string NewItemChangeReason
        {
            get { return newItemChangeReason; }
            set { newItemChangeReason = value; }
        }

        public System.DateTime NewItemChangeDateTime
        {
            get { return newItemChangeDateTime; }
            set { newItemChangeDateTime = value; }
        }
        /// <summary>
        /// added to send the analytics details of offline sync
        /// </summary>
        public List<Permissions> Permissions
        {
            // The setter keeps the caller's list reference rather than a copy, so later Add or
            // Remove calls on that list show through this property; null is accepted.
            get { return permissions; }
            set { permissions = value; }
        }

        public KeyValuePair<string, string> PermissionedWorkspaceGroup
        {
            get { return permissionedWorkspaceGroup; }
            set { permissionedWorkspaceGroup = value; }
        }

        public bool SendAlertForPermissioning
        {
            get { return sendAlertForPermissioning; }
            set { sendAlertForPermissioning = value; }
        }

        public bool ConvertOfficeDocsToPDF
        {
            get { return convertOfficeDocsToPDF; }
            set { convertOfficeDocsToPDF = value; }
        }

        public bool ConvertImagesToPDF
        {
            get { return convertImagesToPDF; }
            set { convertImagesToPDF = value; }
        }

        public IWorkspaceUserGroup[] GroupsToSendAlert
        {
            get { return groupsToSendAlert; }
            set { groupsToSendAlert = value; }
        }

        public string CurrentID
        {
            get { return currentID; }
            set { currentID = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public IBusinessObject InternalBusinessObject
        {
            get
            {
                // A new action is sent on every get, so each read costs one remote call and
                // repeated reads may return different instances. The as conversion yields null for
                // a reply that is not an IBusinessObject.
                SyncCommandActionInternalBusinessObject action = new SyncCommandActionInternalBusinessObject(Id);
                return (send(action) as IBusinessObject);                
            }
        }


        public string DisplayNameInternalObject
        {
            get { return displayNameInternalObject; }
            set { displayNameInternalObject = value; }
        }

        /// <summary>
        /// Stored only locally and independent of InternalBusinessObject: that getter neither reads
        /// nor fills this field, so the two can hold different objects.
        /// </summary>
        public IBusinessObject InternalBusinessObjectRef
        {
            get { return internalBusinessObjectRef; }
            set { internalBusinessObjectRef = value; }
        }
    }
}
