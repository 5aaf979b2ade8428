/*
 * Describes one command within a sync job as a read-only snapshot. It holds timing, upload size
 * and progress, command and item types, and error details. It records the item's old and new name,
 * index and location, plus permission, alert-group and PDF-conversion settings. getCommandDetails
 * returns a fresh ISyncCommand, so callers wanting current values read them from the returned
 * object rather than from this one.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ISyncCommand : IBusinessObject
    {
        System.DateTime StartDateTime
        {
            get;
        }

        System.DateTime EndDateTime
        {
            get;
        }

        long UploadFileSize
        {
            get;
        }

        CommandType CommandType
        {
            get;
        }


        ItemType ItemType
        {
            get;
        }

        String ErrorReason
        {
            get;
        }

        string WSBErrorCode
        {
            get;
        }

        /// <summary>
        /// The Old and New properties form three pairs, name, index and location, each read as a
        /// string.
        /// </summary>
        String OldItemName
        {
            get;
        }

        String OldItemIndex
        {
            get;
        }

        String OldItemLocation
        {
            get;
        }

        String NewItemName
        {
            get;
        }

        String NewItemIndex
        {
            get;
        }

        String NewItemLocation
        {
            get;
        }

        /// <summary>
        /// Gets the upload progress in number of bytes complete.
        /// </summary>
        /// <value>The upload progress.</value>
        int Progress
        {
            get;
        }

        String NewItemChangeReason
        {
            get;
        }

        DateTime NewItemChangeDateTime
        {
            get;
        }

        // Fetch fresh copy of command from Server
        ISyncCommand getCommandDetails();

        /// <summary>
        /// Permission data for the command: a list of Permissions entries, one workspace group as a
        /// key/value pair, and whether to send an alert.
        /// </summary>
        List<Permissions> Permissions { get; }
        KeyValuePair<string, string> PermissionedWorkspaceGroup { get; }
        bool SendAlertForPermissioning { get; }

        bool ConvertOfficeDocsToPDF { get; }
        bool ConvertImagesToPDF { get; }
        IWorkspaceUserGroup[] GroupsToSendAlert { get; }
        
        String CurrentID { get; }

        String Version { get; }

        /// <summary>
        /// Three read-only views of the object behind the command: the object itself, its display
        /// name as text and a separate reference property.
        /// </summary>
        IBusinessObject InternalBusinessObject { get; }

        String DisplayNameInternalObject { get; }

        IBusinessObject InternalBusinessObjectRef { get; }
    }
}
