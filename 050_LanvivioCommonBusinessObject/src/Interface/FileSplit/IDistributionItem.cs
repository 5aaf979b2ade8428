using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// One output document from a split, with its target folder, permissions and alert options.
    /// Update methods validate and report through the per field ErrorCode properties.
    /// </summary>
    public interface IDistributionItem : IFileSplitBusinessObject, IBusinessObject
    {
        /// <summary>
        /// Name of the output file
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Gets the file size of the distribution posting result
        /// </summary>
        string FileSize { get; }

        /// <summary>
        /// Gets or sets the folder path to distribute the targeted document
        /// </summary>
        string TargetFolderPath { get; set; }

        /// <summary>
        /// Gets the group name to be assigned to the document
        /// </summary>
        string GroupName { get; set; }

        /// <summary>
        /// Gets the document name/ title used when creating a new publication
        /// </summary>
        string PublicationTitle { get; set; }

        /// <summary>
        /// Gets or sets the upload flag
        /// </summary>
        bool Upload { get; set; }

        /// <summary>
        /// Target workspace; UpdateWorkspaceId also validates the value.
        /// </summary>
        string WorkspaceId { get; set; }

        /// <summary>
        /// Gets the update or replace value
        /// </summary>
        FileSplitPermissions Permission { get; set; }

        /// <summary>
        /// Null means no effective date; only meaningful when IsEffectiveDateEnabled.
        /// </summary>
        Nullable<DateTime> EffectiveDate { get; set; }

        /// <summary>
        /// Gets the prevent printing
        /// </summary>
        bool PreventPrinting { get; set; }

        /// <summary>
        /// Gets the prevent saving
        /// </summary>
        bool PreventSaving { get; set; }

        /// <summary>
        /// Gets the Immediate Alert Setting
        /// </summary>
        bool OverridePreferenceImmediateAlert { get; set; }

        /// <summary>
        /// Gets the Send me alert copy
        /// </summary>
        bool SendMeAlertCopy { get; set; }

        /// <summary>
        /// Whether the immediate alert override may be changed for this item.
        /// </summary>
        bool OverridePreferenceImmediateAlertEnabled { get; set; }

        /// <summary>
        /// How alerts are sent for this document.
        /// </summary>
        SendAlertType SendAlert { get; set; }

        /// <summary>
        /// Gets the file path of the generated file
        /// </summary>
        string GeneratedFilePath { get; }

        /// <summary>
        /// Gets the current status of the distribution item
        /// </summary>
        DistributionItemStatus Status { get; }

        /// <summary>
        /// Gets or Sets the error message
        /// </summary>
        string ErrorMessage { get; set; }

        /// <summary>
        /// Gets the folder name
        /// </summary>
        string FolderName { get; }

        /// <summary>
        /// Gets the output fields
        /// </summary>
        string MappingColumnName { get; }


        /// <summary>
        /// Gets the workspace name
        /// </summary>
        string WorkspaceName { get; }


        /// <summary>
        /// Gets the workarea
        /// </summary>
        string ExchangeHost { get; }


        /// <summary>
        /// Gets or Sets IsValid property
        /// </summary>
        /// <returns></returns>
        bool IsValid { get; set; }

        #region API method

        /// <summary>
        /// Gets the list of group names present in the workspace
        /// </summary>
        /// <returns>string array of group names</returns>
        string[] GetWorkspaceGroups();

        /// <summary>
        /// Gets the list of folders in the current level of ancestoral hierarchy
        /// </summary>
        /// <returns>an instance of IWSBResponse</returns>
        IFolder[] GetSiblingFolders();
        #endregion


        #region Template field methods i.e. item level properties to be available for user
        /// <summary>
        /// Gets the LanviVio Output Fields
        /// </summary>
        ITemplateFieldValue[] TemplateFieldValues { get; }

        /// <summary>
        /// Gets the template field values
        /// </summary>
        /// <returns>array of template fields</returns>
        ITemplateFieldValue[] GetTemplateFieldValues();

        #endregion
        #region error code properties
        /// <summary>
        /// Error codes for each editable field, set by the matching Update method.
        /// </summary>
        string FileNameErrorCode { get; }

        /// <summary>
        /// Error code from UpdateWorkspaceId.
        /// </summary>
        string WorkspaceIDErrorCode { get; }

        /// <summary>
        /// Error code for the folder name.
        /// </summary>
        string FolderNameErrorCode { get; }

        /// <summary>
        /// Error code for the publication title.
        /// </summary>
        string PublicationTitleErrorCode { get; }

        /// <summary>
        /// Error code for the group name.
        /// </summary>
        string GroupNameErrorCode { get; }

        /// <summary>
        /// Error code for the permission.
        /// </summary>
        string PermissionErrorCode { get; }

        /// <summary>
        /// Error code for the effective date.
        /// </summary>
        string EffectiveDateErrorCode { get; }

        /// <summary>
        /// Error code for the alert option.
        /// </summary>
        string SendAlertErrorCode { get; }

        /// <summary>
        /// Alert subject; used only when IsDefaultSubject is false.
        /// </summary>
        string Subject { get; }

        /// <summary>
        /// Alert message; used only when IsDefaultMessage is false.
        /// </summary>
        string Message { get; }


        /// <summary>
        /// True to use the default subject.
        /// </summary>
        bool IsDefaultSubject { get; }

        /// <summary>
        /// True to use the default message.
        /// </summary>
        bool IsDefaultMessage { get; }



        /// <summary>
        /// Error code for the subject.
        /// </summary>
        string SubjectErrorCode { get; }
        /// <summary>
        /// Error code for the message.
        /// </summary>
        string MessageErrorCode { get; }
        #endregion

        /// <summary>
        /// Sets the alert subject.
        /// </summary>
        Response UpdateSubject(string subject);

        /// <summary>
        /// Sets the alert message.
        /// </summary>
        Response UpdateMessage(string message);

        /// <summary>
        /// Chooses between the default and a custom subject.
        /// </summary>
        Response UpdateIsDefaultSubject(bool isDefaultSubject);

        /// <summary>
        /// Chooses between the default and a custom message.
        /// </summary>
        Response UpdateIsDefaultMessage(bool isDefaultMessage);

        /// <summary>
        /// Whether permissions can be deferred until execution.
        /// </summary>
        bool CanAssignPermissionsOnExecution { get; }

        /// <summary>
        /// Whether the print and save prevention options apply.
        /// </summary>
        bool IsDRMEnabled { get; }

        /// <summary>
        /// Whether EffectiveDate applies.
        /// </summary>
        bool IsEffectiveDateEnabled { get; }

        /// <summary>
        /// Mirrors the IsArcEnabled flag from the server.
        /// </summary>
        bool IsArcEnabled { get; }

        /// <summary>
        /// Mirrors the IsFlupEnabled flag from the server.
        /// </summary>
        bool IsFlupEnabled { get; }

        /// <summary>
        /// Whether permissions may be applied at all.
        /// </summary>
        bool CanApplyPermissions { get; }

        /// <summary>
        /// Whether the folder permission option is shown.
        /// </summary>
        bool ShowApplyFolderPermissionsOption { get; }

        /// <summary>
        /// Only meaningful when CanAssignPermissionsOnExecution is true.
        /// </summary>
        bool AssignPermissionsOnExecution { get; set; }
        /// <summary>
        /// Only meaningful when CanApplyPermissions is true.
        /// </summary>
        bool ApplyPermissions { get; set; }
        /// <summary>
        /// Only meaningful when ShowApplyFolderPermissionsOption is true.
        /// </summary>
        bool ApplyFolderPermissions { get; set; }

        /// <summary>
        /// True when this item's source row failed validation.
        /// </summary>
        bool IsRowDataInValid { get; set; }

        /// <summary>
        /// Per field setters that validate and fill the matching ErrorCode property.
        /// </summary>
        Response UpdateWorkspaceId(string workspaceId);

        /// <summary>
        /// Sets the output file name.
        /// </summary>
        Response UpdateFileName(string fileName);

        /// <summary>
        /// Null clears the effective date.
        /// </summary>
        Response UpdateEffectiveDate(Nullable<DateTime> effectiveDate);

        #region Folder Updation

        /// <summary>
        /// Returns a job because the folder may have to be resolved or created on the server.
        /// </summary>
        IJob UpdateFolderName(string folderName);

        /// <summary>
        /// Sets the target to an existing folder object.
        /// </summary>
        WSBResponse UpdateFolder(IFolder folder);

        #endregion

        /// <summary>
        /// Sets the group name.
        /// </summary>
        Response UpdateGroupName(string groupName);

        /// <summary>
        /// Sets print prevention.
        /// </summary>
        Response UpdatePreventPrinting(bool preventPrinting);

        /// <summary>
        /// Sets save prevention.
        /// </summary>
        Response UpdatePreventSaving(bool preventSaving);

        /// <summary>
        /// Sets the file split permission.
        /// </summary>
        Response UpdatePermission(FileSplitPermissions fileSplitPermission);

        /// <summary>
        /// Sets the publication title.
        /// </summary>
        Response UpdatePublicationTitle(string publicationTitle);

        /// <summary>
        /// Sets the alert type.
        /// </summary>
        Response UpdateSendAlert(SendAlertType sendAlertType);

        /// <summary>
        /// Sets whether user alert preferences are overridden.
        /// </summary>
        Response UpdateOverridePreferenceImmediateAlert(bool ignorePeferencesImmediateAlert);

        /// <summary>
        /// Sets whether the sender gets a copy of the alert.
        /// </summary>
        Response UpdateSendMeAlertCopy(bool sendMeAlertCopy);

        /// <summary>
        /// Sets the upload flag.
        /// </summary>
        Response UpdateUpload(bool upload);

        /// <summary>
        /// Saves the changes made by the user
        /// </summary>
        /// <returns></returns>
        WSBResponse SaveChanges();

        /// <summary>
        /// Discards the changes made by the user
        /// </summary>
        /// <returns></returns>
        WSBResponse DiscardChanges();

        /// <summary>
        ///property to check if matching document is found or not
        /// </summary>
        bool MatchingDocumentFound
        {
            // Read only, unlike UniqueDocumentFound.
            get;
        }

        /// <summary>
        ///property to check if unique document is found or not
        /// </summary>
        bool UniqueDocumentFound
        {
            // Set during matching.
            get;
            // Can also be set directly.
            set;
        }

        /// <summary>
        /// Alert status arrays follow the recipient order.
        /// </summary>
        string[] AlertRecipientEmailId { get; set; }

        /// <summary>
        /// Delivery status for each recipient.
        /// </summary>
        string[] DocumentAlertStatus { get; set; }

        /// <summary>
        /// Delivery sub codes for each recipient.
        /// </summary>
        string[] DocumentAlertSubCode { get; set; }

        /// <summary>
        /// Null entries mean no send time was recorded.
        /// </summary>
        System.Collections.Generic.List<Nullable<DateTime>> DocumentAlertSentTime { get; set; }

        /// <summary>
        /// Name of the document as distributed.
        /// </summary>
        string DocumentName { get; set; }
    }
}
