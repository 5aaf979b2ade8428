/*
 * Exposes a sync command's details through a wrapper that holds another ISyncCommand
 * implementation and answers every member by reading the same member from it. The wrapped object
 * is handed to the base class constructor, and each property then fetches it again through
 * getCore. Nothing is cached here, so each read reflects the wrapped object's current state. All
 * members are read-only; the class adds no setters and no logic of its own.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.Surrogate
{
    /// <summary>
    /// Internal to this assembly, so outside code reaches it only as an ISyncCommand; unlike
    /// several sibling surrogates, it has no Serializable attribute.
    /// </summary>
    internal class SyncCommandSurrogate : AbstractSurrogate, ISyncCommand
    {
        /// <summary>
        /// Supplies no core; the members below read through getCore, so they only work once the
        /// base class holds an ISyncCommand.
        /// </summary>
        public SyncCommandSurrogate()
        {
        }

        /// <summary>
        /// Passes the wrapped command to the base class, and getCore later reads it back from the
        /// inherited core field.
        /// </summary>
        public SyncCommandSurrogate(ISyncCommand core)
            : base(core)
        {
        }

        /// <summary>
        /// The as cast gives null rather than throwing when core is null or not an ISyncCommand.
        /// Every member below dereferences the result without a check, so such a core fails with a
        /// NullReferenceException on first member access, not here.
        /// </summary>
        private ISyncCommand getCore()
        {
            return core as ISyncCommand;
        }

        #region ISyncCommand Members

        public DateTime StartDateTime
        {
            get
            {
                return getCore().StartDateTime;
            }
        }

        public DateTime EndDateTime
        {
            get
            {
                return getCore().EndDateTime;
            }
        }

        public long UploadFileSize
        {
            get
            {
                return getCore().UploadFileSize;
            }
        }

        public CommandType CommandType
        {
            get
            {
                return getCore().CommandType;
            }
        }

        public ItemType ItemType
        {
            get
            {
                return getCore().ItemType;
            }
        }

        public string ErrorReason
        {
            get
            {
                return getCore().ErrorReason;
            }
        }

        public string OldItemName
        {
            get
            {
                return getCore().OldItemName;
            }
        }

        public string OldItemIndex
        {
            get
            {
                return getCore().OldItemIndex;
            }
        }

        public string OldItemLocation
        {
            get
            {
                return getCore().OldItemLocation;
            }
        }

        public string NewItemName
        {
            get
            {
                return getCore().NewItemName;
            }
        }

        public string NewItemIndex
        {
            get
            {
                return getCore().NewItemIndex;
            }
        }

        public string NewItemLocation
        {
            get
            {
                return getCore().NewItemLocation;
            }
        }

        public int Progress
        {
            get
            {
                return getCore().Progress;
            }
        }

        public string NewItemChangeReason
        {
            get
            {
                return getCore().NewItemChangeReason;
            }
        }

        public DateTime NewItemChangeDateTime
        {
            get
            {
                return getCore().NewItemChangeDateTime;
            }
        }

        /// <summary>
        /// The result comes straight from the wrapped command and is not wrapped again, so callers
        /// get the core's ISyncCommand rather than a surrogate around it.
        /// </summary>
        public ISyncCommand getCommandDetails()
        {
            return getCore().getCommandDetails();
        }

        public string WSBErrorCode
        {
            get
            {
                return getCore().WSBErrorCode;
            }
        }

        /// <summary>
        /// This getter makes no copy of the list; whether callers share a list with the core
        /// depends on what the core returns.
        /// </summary>
        public List<Permissions> Permissions
        {
            get
            {
                return getCore().Permissions;
            }
        }
         
        public KeyValuePair<string, string> PermissionedWorkspaceGroup
        {
            get
            {
                return getCore().PermissionedWorkspaceGroup;
            }
        }

        public bool SendAlertForPermissioning
        {
            get
            {
                return getCore().SendAlertForPermissioning;
            }
        }

        public bool ConvertOfficeDocsToPDF
        {
            get
            {
                return getCore().ConvertOfficeDocsToPDF;
            }
        }

        public bool ConvertImagesToPDF
        {
            get
            {
                return getCore().ConvertImagesToPDF;
            }
        }

        /// <summary>
        /// Like Permissions, the array is passed through without copying or wrapping its elements.
        /// </summary>
        public IWorkspaceUserGroup[] GroupsToSendAlert
        {
            get
            {
                return getCore().GroupsToSendAlert;
            }
        }

        public string CurrentID
        {
            get
            {
                return getCore().CurrentID;
            }
        }

        public string Version
        {
            get { return getCore().Version; }
        }

        /// <summary>
        /// Returned as the core gives it, not wrapped in a surrogate, so callers see the core's own
        /// business object.
        /// </summary>
        public IBusinessObject InternalBusinessObject
        {
            get { return getCore().InternalBusinessObject; }
        }

        public string DisplayNameInternalObject
        {
            get { return getCore().DisplayNameInternalObject; }
        }

        public IBusinessObject InternalBusinessObjectRef
        {
            get { return getCore().InternalBusinessObjectRef; }
        }

        #endregion
    }
}
