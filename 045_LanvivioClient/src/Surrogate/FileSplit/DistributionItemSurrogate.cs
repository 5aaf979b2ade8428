using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.Surrogate.FileSplit
{
    /// <summary>
    /// DistributionItemSurrogate Class file
    /// </summary>
    [Serializable]
    public class DistributionItemSurrogate : AbstractSurrogate, IDistributionItem
    {

        #region CONSTRUCTER

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionItemSurrogate"/> class.
        /// </summary>
        /// <param name="core">The core.</param>
        protected DistributionItemSurrogate(IBusinessObject core)
            : base(core)
        {
        }

        /// <summary>
        /// Public parameterless constructor, e.g. for serialization. The core-taking constructor is
        /// protected, so only derived types can wrap a core directly.
        /// </summary>
        public DistributionItemSurrogate()
        {

        }

        #endregion

        #region Member Getter/Setter

        /// <summary>
        /// Getter Method to get inner Distribution Item Object.
        /// </summary>
        /// <returns></returns>
        private IDistributionItem Core
        {
            get
            {
                // Returns null when the core is not an IDistributionItem, so every member throws
                // NullReferenceException in that case.
                return this.core as IDistributionItem;
            }
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return Core.FileName; }
            // Property setters change the core directly and return nothing. The matching Update
            // methods return a Response that callers can inspect.
            set { Core.FileName = value; }
        }

        /// <summary>
        /// Gets or sets the target map path.
        /// </summary>
        /// <value>The target folder path.</value>
        public string TargetFolderPath
        {
            get { return Core.TargetFolderPath; }
            set { Core.TargetFolderPath = value; }
        }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>The name of the group.</value>
        public string GroupName
        {
            get { return Core.GroupName; }
            set { Core.GroupName = value; }
        }

        /// <summary>
        /// Gets or sets the title of the publication.
        /// </summary>
        /// <value>The title of the publication.</value>
        public string PublicationTitle
        {
            get { return Core.PublicationTitle; }
            set { Core.PublicationTitle = value; }
        }

        /// <summary>
        /// Gets Whether to Override Preferences Immediate Alert.
        /// </summary>
        /// <value></value>
        public bool OverridePreferenceImmediateAlert
        {
            get { return Core.OverridePreferenceImmediateAlert; }
            set { Core.OverridePreferenceImmediateAlert = value; }
        }

        /// <summary>
        /// Separate from OverridePreferenceImmediateAlert: one holds the value and this one holds
        /// whether it is enabled. Both are stored in the core.
        /// </summary>
        public bool OverridePreferenceImmediateAlertEnabled
        {
            get { return Core.OverridePreferenceImmediateAlertEnabled; }
            set { Core.OverridePreferenceImmediateAlertEnabled = value; }
        }

        /// <summary>
        /// Gets Whether to send a copy of alert to user.
        /// </summary>
        /// <value></value>
        public bool SendMeAlertCopy
        {
            get { return Core.SendMeAlertCopy; }
            set { Core.SendMeAlertCopy = value; }
        }

        /// <summary>
        /// Gets Whether to upload.
        /// </summary>
        /// <value></value>
        public bool Upload
        {
            get { return Core.Upload; }
            set { Core.Upload = value; }
        }

        /// <summary>
        /// Gets the name of the workspace id.
        /// </summary>
        /// <value>The name of the workspace id.</value>
        public string WorkspaceId
        {
            get { return Core.WorkspaceId; }
            set { Core.WorkspaceId = value; }
        }

        /// <summary>
        /// Gets the name of the permission.
        /// </summary>
        /// <value>The name of the permission.</value>
        public FileSplitPermissions Permission
        {
            // FileSplitPermissions is passed through unchanged with no conversion here.
            get { return Core.Permission; }
            set { Core.Permission = value; }
        }

        /// <summary>
        /// Gets or sets the effective date.
        /// </summary>
        /// <value>The effective date.</value>
        public DateTime? EffectiveDate
        {
            // Null means no effective date is set. The value is passed through without conversion.
            get { return Core.EffectiveDate; }
            set { Core.EffectiveDate = value; }
        }

        /// <summary>
        /// Gets Whether to Prevent printing.
        /// </summary>
        /// <value></value>
        public bool PreventPrinting
        {
            get { return Core.PreventPrinting; }
            set { Core.PreventPrinting = value; }
        }

        /// <summary>
        /// Gets Whether to Prevent saving.
        /// </summary>
        /// <value></value>
        public bool PreventSaving
        {
            get { return Core.PreventSaving; }
            set { Core.PreventSaving = value; }
        }

        /// <summary>
        /// Get and set here read and write Core.OverridePreferenceImmediateAlert. This name therefore shares state
        /// with OverridePreferenceImmediateAlert, not with PreventSaving.
        /// </summary>
        public bool OverridePreferencesImmediateAlert
        {
            get
            {
                return Core.OverridePreferenceImmediateAlert;
            }
            set
            {
                Core.OverridePreferenceImmediateAlert = value;
            }
        }

        /// <summary>
        /// Gets the name of the send alert.
        /// </summary>
        /// <value>The name of the send alert.</value>
        public SendAlertType SendAlert
        {
            get { return Core.SendAlert; }
            set { Core.SendAlert = value; }
        }

        /// <summary>
        /// Gets the name of the generated file path.
        /// </summary>
        public string GeneratedFilePath
        {
            // Read-only. The path is produced by the core, not set through this surrogate.
            get { return Core.GeneratedFilePath; }
        }

        /// <summary>
        /// Gets the name of the status.
        /// </summary>
        /// <value>The name of the status.</value>
        public DistributionItemStatus Status
        {
            // Read-only status kept by the core.
            get { return Core.Status; }
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get { return Core.ErrorMessage; }
            set { Core.ErrorMessage = value; }
        }

        /// <summary>
        /// Gets the name of the folder.
        /// </summary>
        /// <value>The name of the folder.</value>
        public string FolderName
        {
            // Read-only. Change it through UpdateFolderName or UpdateFolder.
            get { return Core.FolderName; }
        }

        /// <summary>
        /// Gets or sets the ItemStatus.
        /// </summary>
        /// <value></value>
        public bool IsValid
        {
            get
            {
                return Core.IsValid;
            }
            set
            {
                Core.IsValid = value;
            }
        }

        /// <summary>
        /// Gets the name of the mapping column.
        /// </summary>
        /// <value>The name of the mapping column.</value>
        public string MappingColumnName
        {
            get { return Core.MappingColumnName; }
        }

        /// <summary>
        /// Gets the name of the workspace.
        /// </summary>
        /// <value>The name of the workspace.</value>
        public string WorkspaceName { get { return Core.WorkspaceName; } }
        /// <summary>
        /// Gets the exchange host.
        /// </summary>
        public string ExchangeHost { get { return Core.ExchangeHost; } }

        #region methods

        /// <summary>
        /// Method to get Workspace Groups for the currently set WorkspaceId
        /// </summary>
        /// <returns>An Array of WorkspaceGroupNames</returns>
        public string[] GetWorkspaceGroups()
        {
            // Depends on the WorkspaceId currently set on the core, so call it after WorkspaceId
            // changes.
            return Core.GetWorkspaceGroups();
        }

        /// <summary>
        /// Gets the sibling folders.
        /// </summary>
        /// <returns></returns>
        public IFolder[] GetSiblingFolders()
        {
            return Core.GetSiblingFolders();
        }

        /// <summary>
        /// [Candidate for Cache Update] 
        /// Method to update the Workspace associated with the distribution item in the database.
        /// </summary>
        /// <param name="workspaceId">The workspace id.</param>
        public Common.Response UpdateWorkspaceId(string workspaceId)
        {
            // Returns a Response, unlike the WorkspaceId setter, which reports nothing.
            return Core.UpdateWorkspaceId(workspaceId);
        }

        /// <summary>
        /// Method to update the FilePath
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public Common.Response UpdateFileName(string fileName)
        {
            return Core.UpdateFileName(fileName);
        }

        /// <summary>
        /// Method to update the EffectiveDate
        /// </summary>
        /// <param name="effectiveDate"></param>
        /// <returns></returns>
        public Common.Response UpdateEffectiveDate(DateTime? effectiveDate)
        {
            return Core.UpdateEffectiveDate(effectiveDate);
        }

        /// <summary>
        /// Method to update the FolderName.
        /// </summary>
        public IJob UpdateFolderName(string folderName)
        {
            // Returns an IJob instead of a Response. Poll IsJobCompleted and read JobResult to
            // learn the outcome.
            return Core.UpdateFolderName(folderName);
        }

        public Common.Response UpdateGroupName(string groupName)
        {
            return Core.UpdateGroupName(groupName);
        }

        public Common.Response UpdatePreventPrinting(bool preventPrinting)
        {
            return Core.UpdatePreventPrinting(preventPrinting);
        }
        
        /// <summary>
        /// Updates the value flag, not OverridePreferenceImmediateAlertEnabled.
        /// </summary>
        public Common.Response UpdateOverridePreferenceImmediateAlert(bool overridePreferenceImmediateAlert)
        {
            return Core.UpdateOverridePreferenceImmediateAlert(overridePreferenceImmediateAlert);
        }

        public Common.Response UpdatePreventSaving(bool preventSaving)
        {
            return Core.UpdatePreventSaving(preventSaving);
        }

        /// <summary>
        /// Method to update the Permission (Folder Name Column).
        /// </summary>
        /// <returns></returns>
        public Common.Response UpdatePermission(FileSplitPermissions fileSplitPermission)
        {
            return Core.UpdatePermission(fileSplitPermission);
        }

        public Common.Response UpdatePublicationTitle(string publicationTitle)
        {
            return Core.UpdatePublicationTitle(publicationTitle);
        }

        public Common.Response UpdateSendAlert(SendAlertType sendAlertType)
        {
            return Core.UpdateSendAlert(sendAlertType);
        }
        /// <summary>
        /// Method to update the Upload Document Column.
        /// </summary>
        /// <returns></returns>
        public Common.Response UpdateUpload(bool upload)
        {
            return Core.UpdateUpload(upload);
        }

        /// <summary>
        /// Code defined for FileName column data error in excel
        /// </summary>
        public string FileNameErrorCode
        {
            // The error codes below are read from the core each time. They reflect its last
            // validation, not a fresh check made here.
            get { return Core.FileNameErrorCode; }
        }
        
        /// <summary>
        /// Code defined for WorkspaceID column data error in excel
        /// </summary>
        public string WorkspaceIDErrorCode
        {
            get { return Core.WorkspaceIDErrorCode; }
        }

        /// <summary>
        /// Code defined for FolderName column data error in excel
        /// </summary>
        public string FolderNameErrorCode
        {
            get { return Core.FolderNameErrorCode; }
        }

        /// <summary>
        /// Code defined for PublicationTitle column data error in excel
        /// </summary>
        public string PublicationTitleErrorCode
        {
            get { return Core.PublicationTitleErrorCode; }
        }

        /// <summary>
        /// Code defined for GroupName column data error in excel
        /// </summary>
        public string GroupNameErrorCode
        {
            get { return Core.GroupNameErrorCode; }
        }
        /// <summary>
        /// Code defined for Permissions column data error in excel
        /// </summary>
        public string PermissionErrorCode
        {
            get { return Core.PermissionErrorCode; }
        }

        /// <summary>
        /// Code defined for EffectiveDate column data error in excel
        /// </summary>
        public string EffectiveDateErrorCode
        {
            get { return Core.EffectiveDateErrorCode; }
        }


        /// <summary>
        /// Code defined for SendAlert column data error in excel
        /// </summary>
        public string SendAlertErrorCode
        {
            get { return Core.SendAlertErrorCode; }
        }

        /// <summary>
        /// Method to get TemplateFieldValues.
        /// </summary>
        ITemplateFieldValue[] IDistributionItem.TemplateFieldValues
        {
            // Explicit interface implementation, so it is reachable only through an
            // IDistributionItem reference. The cast of Core to its own type changes nothing.
            get
            {
                return (Core as IDistributionItem).TemplateFieldValues;
            }
        }

        /// <summary>
        /// Method to fetch the cached TemplateFieldValues.
        /// </summary>
        /// <returns></returns>
        public ITemplateFieldValue[] GetTemplateFieldValues()
        {
            // Explicit interface implementation. Per its comment, this returns cached values,
            // while the property above reads the core's value directly.
            return (Core as IDistributionItem).GetTemplateFieldValues();
        }

        /// <summary>
        /// Method to save all changes done to distribution item.
        /// </summary>
        /// <returns>WSBResponse</returns>
        public WSBResponse SaveChanges()
        {
            // Commits the pending changes made through the setters and Update methods. Check the
            // WSBResponse for failure.
            return Core.SaveChanges();
        }

        /// <summary>
        /// Method to reset all changes done to distribution item.
        /// </summary>
        /// <returns></returns>
        public WSBResponse DiscardChanges()
        {
            // Discards pending changes in the core. Properties read afterwards reflect the core's
            // reset state.
            return Core.DiscardChanges();
        }

        /// <summary>
        /// Update selected folder to the distribution item
        /// </summary>
        /// <param name="folder">folder to be updated</param>
        /// <returns></returns>
        public WSBResponse UpdateFolder(IFolder folder)
        {
            // The folder object is passed to the core as is, and any null handling is the core's.
            return Core.UpdateFolder(folder);
        }

        /// <summary>
        /// Method to get FileSize
        /// </summary>
        /// <returns></returns>
        public string FileSize
        {
            get
            {
                return Core.FileSize;
            }
        }

        /// <summary>
        /// Method to get Subject
        /// </summary>
        public string Subject
        {
            get
            {
                return Core.Subject;
            }

        }

        /// <summary>
        /// Method to get Message
        /// </summary>
        public string Message
        {
            get
            {
                return Core.Message;
            }

        }

        /// <summary>
        /// Method to get IsDefaultSubject
        /// </summary>
        public bool IsDefaultSubject
        {
            get
            {
                return Core.IsDefaultSubject;
            }
        }

        /// <summary>
        /// Method to get IsDefaultMessage
        /// </summary>
        public bool IsDefaultMessage
        {
            get
            {
                return Core.IsDefaultMessage;
            }
        }

        /// <summary>
        /// Method to get SubjectErrorCode
        /// </summary>
        public string SubjectErrorCode
        {
            get
            {
                return Core.SubjectErrorCode;
            }
        }

        /// <summary>
        /// Method to get MessageErrorCode
        /// </summary>
        public string MessageErrorCode
        {
            get
            {
                return Core.MessageErrorCode;
            }
        }

        /// <summary>
        /// Method to Update Subject
        /// </summary>
        /// <param name="subject">subject string</param>
        /// <returns></returns>
        public Common.Response UpdateSubject(string subject)
        {
            return Core.UpdateSubject(subject);
        }

        /// <summary>
        /// Method to Update Message
        /// </summary>
        /// <param name="message">message string</param>
        /// <returns></returns>
        public Common.Response UpdateMessage(string message)
        {
            return Core.UpdateMessage(message);
        }

        /// <summary>
        /// Method to Update IsDefaultSubject
        /// </summary>
        /// <param name="isDefaultSubject">isDefaultSubject true or false</param>
        /// <returns></returns>
        public Common.Response UpdateIsDefaultSubject(bool isDefaultSubject)
        {
            return Core.UpdateIsDefaultSubject(isDefaultSubject);
        }

        /// <summary>
        /// Method to Update IsDefaultMessage
        /// </summary>
        /// <param name="isDefaultMessage">isDefaultMessage true or false</param>
        /// <returns></returns>
        public Common.Response UpdateIsDefaultMessage(bool isDefaultMessage)
        {
            return Core.UpdateIsDefaultMessage(isDefaultMessage);
        }
        
        /// <summary>
        /// Method to Update SendMeAlertCopy
        /// </summary>
        /// <param name="sendMeAlertCopy">sendMeAlertCopy true or false</param>
        /// <returns></returns>
        public Common.Response UpdateSendMeAlertCopy(bool sendMeAlertCopy)
        {
            return Core.UpdateSendMeAlertCopy(sendMeAlertCopy);
        }

        /// <summary>
        /// Denotes whether there are documents in Output Folder matching with this Distribution Item's FindName
        /// </summary>
        public bool MatchingDocumentFound
        {
            get
            {
                return Core.MatchingDocumentFound;
            }
        }

        /// <summary>
        /// Whether AssignPermissionsOnExecution may be used. It is read-only and comes from the
        /// core.
        /// </summary>
        public bool CanAssignPermissionsOnExecution
        {
            get
            {
                return Core.CanAssignPermissionsOnExecution;
            }
        }

        /// <summary>
        /// Method to get boolean value denoting whether the distribution setting item if folder creation type and at least one permission check box is enabled
        /// </summary>
        public bool CanApplyPermissions
        {
            get
            {
                return Core.CanApplyPermissions;
            }
        }

        /// <summary>
        /// Method to get boolean value denoting Folder permission to be displayed for user or not
        /// </summary>
        public bool ShowApplyFolderPermissionsOption
        {
            get
            {
                return Core.ShowApplyFolderPermissionsOption;
            }
        }

        /// <summary>
        /// Settable here even when CanAssignPermissionsOnExecution is false. This surrogate does
        /// not check that flag.
        /// </summary>
        public bool AssignPermissionsOnExecution
        {
            get
            {
                return Core.AssignPermissionsOnExecution;
            }
            set
            {
                Core.AssignPermissionsOnExecution = value;
            }
        }

        /// <summary>
        /// Settable without checking CanApplyPermissions. Any such rule lives in the core.
        /// </summary>
        public bool ApplyPermissions
        {
            get
            {
                return Core.ApplyPermissions;
            }
            set
            {
                Core.ApplyPermissions = value;
            }
        }

        /// <summary>
        /// Method to set ApplyPermissions 
        /// </summary>
        public bool ApplyFolderPermissions
        {
            get { return Core.ApplyFolderPermissions; }
            set { Core.ApplyFolderPermissions = value; }
        }

        /// <summary>
        /// Feature flags from the core, all read-only. The matching options only matter when the
        /// flag is true.
        /// </summary>
        public bool IsDRMEnabled
        {
            get
            {
                return Core.IsDRMEnabled;
            }
        }

        public bool IsEffectiveDateEnabled
        {
            get
            {
                return Core.IsEffectiveDateEnabled;
            }
        }
        public bool IsFlupEnabled
        {
            get
            {
                return Core.IsFlupEnabled;
            }
        }
        
        public bool IsArcEnabled
        {
            get
            {
                return Core.IsArcEnabled;
            }
        }

        /// <summary>
        /// Row-level validity kept apart from IsValid. Both are stored in the core.
        /// </summary>
        public bool IsRowDataInValid
        {
            get
            {
                return Core.IsRowDataInValid;
            }
            set
            {
                Core.IsRowDataInValid = value;
            }
        }

        /// <summary>
        /// Gets the Mail ID of the alert recipients for the workspace resulting from this DistributionItem
        /// </summary>
        public string[] AlertRecipientEmailId
        {
            get
            {
                // The array is the core's own reference, and the setter replaces it wholesale.
                return Core.AlertRecipientEmailId;
            }
            set
            {
                Core.AlertRecipientEmailId = value;
            }
        }

        /// <summary>
        /// Gets array which has Document Alert Status
        /// </summary>
        public string[] DocumentAlertStatus
        {
            get
            {
                // Presumably kept index-aligned with DocumentAlertSubCode and
                // DocumentAlertSentTime, though this surrogate does not enforce that their lengths
                // match.
                return Core.DocumentAlertStatus;
            }
            set
            {
                Core.DocumentAlertStatus = value;
            }
        }

        /// <summary>
        /// Gets array which has Document Alert SubCode
        /// </summary>
        public string[] DocumentAlertSubCode
        {
            get
            {
                return Core.DocumentAlertSubCode;
            }
            set
            {
                Core.DocumentAlertSubCode = value;
            }
        }

        /// <summary>
        /// Gets List which has sent times
        /// </summary>
        public List<DateTime?> DocumentAlertSentTime
        {
            get
            {
                // A null entry means no sent time for that alert. The list reference is shared
                // with the core.
                return Core.DocumentAlertSentTime;
            }
            set
            {
                Core.DocumentAlertSentTime = value;
            }
        }

        public string DocumentName
        {
            get
            {
                return Core.DocumentName;
            }
            set
            {
                Core.DocumentName = value;
            }
        }

        /// <summary>
        /// Settable flag kept in the core. It is separate from MatchingDocumentFound, which is
        /// read-only.
        /// </summary>
        public bool UniqueDocumentFound
        {
            get
            {
                return Core.UniqueDocumentFound;
            }
            set
            {
                Core.UniqueDocumentFound = value;
            }
        }
        #endregion
    }
    #endregion
}
