/*
 * Describes one command of a sync job: its timing, upload size, command and item types, old and
 * new item name, index and location, progress, error details, and the permissioning and PDF
 * conversion settings it carries.
 */
using System;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ISyncCommand : IBusinessObject
    {
        #region Properties

        DateTime StartDateTime { get; }
        DateTime EndDateTime { get; }
        long UploadFileSize { get; }
        CommandType CommandType { get; }
        ItemType ItemType { get; }
        string ErrorReason { get; }
        string WSBErrorCode { get; }
        string OldItemName { get; }
        string OldItemIndex { get; }
        string OldItemLocation { get; }
        string NewItemName { get; }
        string NewItemIndex { get; }
        string NewItemLocation { get; }
        int Progress { get; }
        string NewItemChangeReason { get; }
        DateTime NewItemChangeDateTime { get; }

        /// <summary>
        /// getCommandDetails returns another ISyncCommand rather than a separate detail type.
        /// </summary>
        ISyncCommand getCommandDetails();
        List<Permissions> Permissions { get; }

        /// <summary>
        /// The group comes as a string key/value pair, the same shape ISyncJob uses for
        /// SelectedWorkspaceGroup.
        /// </summary>
        KeyValuePair<string, string> PermissionedWorkspaceGroup { get; }
        bool SendAlertForPermissioning { get; }
        bool ConvertOfficeDocsToPDF { get; }
        bool ConvertImagesToPDF { get; }
        IWorkspaceUserGroup[] GroupsToSendAlert { get; }
        string CurrentID { get; }
        string Version { get; }

        IBusinessObject InternalBusinessObject { get; }

        #endregion Properties
    }
}
