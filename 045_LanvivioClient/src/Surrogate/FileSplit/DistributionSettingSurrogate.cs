using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

/// <summary>
/// Distribution Setting Surrogate Class file
/// </summary>
namespace Lanvivio.Client.Surrogate.FileSplit
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.CustomFields;
    using Lanvivio.Common.BusinessObject.Interface.FileSplit;
    using Lanvivio.Common.Utilities;

    /// <summary>
    /// Distribution Setting Surrogate Class file
    /// </summary>
    [Serializable]
    public class DistributionSettingSurrogate : AbstractSurrogate, IDistributionSetting
    {
        #region CONSTRUCTER

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionSettingSurrogate"/> class.
        /// </summary>
        public DistributionSettingSurrogate()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionSettingSurrogate"/> class.
        /// </summary>
        /// <param name="core">The core.</param>
        protected DistributionSettingSurrogate(IBusinessObject core)
            : base(core)
        {

        }

        #endregion

        #region Member Getter/Setter

        /// <summary>
        /// Getter Method to get inner Distribution Setting Object.
        /// </summary>
        /// <returns></returns>
        private IDistributionSetting Core
        {
            get
            {
                // Returns null when the core is not an IDistributionSetting, so every member
                // throws NullReferenceException in that case.
                return this.core as IDistributionSetting;
            }
        }

        /// <summary>
        /// Gets the Distribution Setting Type.
        /// </summary>
        public Common.Utilities.DistributionSettingType DistSettingType
        {
            get
            {
                return Core.DistSettingType;
            }

        }

        /// <summary>
        /// Renames the specified new name.
        /// </summary>
        /// <param name="newName">The new name.</param>
        /// <param name="oldName">The old name.</param>
        public Common.WSBResponse Rename(string newName, string oldName)
        {
            // Both names go to the core, which decides how a mismatch or conflict is reported in
            // the WSBResponse.
            return Core.Rename(newName, oldName);
        }

        /// <summary>
        /// Returns success without deleting anything.
        /// </summary>
        public Common.Response Delete()
        {
            // Never calls the core, so nothing is removed. DeleteDistributionSetting is the member
            // that actually deletes.
            return Response.Success;
        }

        /// <summary>
        /// This method is used to save the distribution setting into the databsase. This method will return the
        /// Name of the saved distribution setting. If theere were any error in the call then it will return null
        /// </summary>
        /// <returns></returns>
        public string SaveDistributionSetting()
        {
            // Returns the saved name, or null on error as the summary states. Callers must
            // null-check the result rather than expect an exception.
            return Core.SaveDistributionSetting();
        }

        /// <summary>
        /// Deletes the distribution setting.
        /// </summary>
        /// <returns></returns>
        public Response DeleteDistributionSetting()
        {
            // Unlike Delete above, this forwards to the core.
            return Core.DeleteDistributionSetting();
        }

        /// <summary>
        /// Gets or sets whether the setting is the default one
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return Core.IsDefault;
            }
            // The setter writes the core directly with no result. UpdateIsDefault returns a
            // WSBResponse.
            set
            {
                Core.IsDefault = value;
            }
        }

        /// <summary>
        /// Gets whether permissions can be assigned on execution
        /// </summary>
        public bool CanAssignPermissionsOnExecution
        {
            get
            {
                return Core.CanAssignPermissionsOnExecution;
            }
        }

        /// <summary>
        /// Gets whether permissions are assigned on execution
        /// </summary>
        public bool AssignPermissionsOnExecution
        {
            // Read-only here. Change it through UpdateAssignPermissionsOnExecution.
            get
            {
                return Core.AssignPermissionsOnExecution;
            }
        }

        /// <summary>
        /// Gets whether permissions can be applied
        /// </summary>
        public bool CanApplyPermissions
        {
            get
            {
                return Core.CanApplyPermissions;
            }
        }

        /// <summary>
        /// Gets whether permissions are applied
        /// </summary>
        public bool ApplyPermissions
        {
            // Read-only here. Change it through UpdateApplyPermissions.
            get
            {
                return Core.ApplyPermissions;
            }
        }

        /// <summary>
        /// Gets whether the setting is valid
        /// </summary>
        public bool IsValid
        {
            get
            {
                return Core.IsValid;
            }
        }

        /// <summary>
        /// Gets whether the setting is newly added
        /// </summary>
        public bool IsNew
        {
            get
            {
                // Read-only here. Change it through UpdateIsNew.
                return Core.IsNew;
            }
        }

        /// <summary>
        /// Gets a value to determine whether Workspace Groups should be added on Execution
        /// </summary>
        public bool IsCreateGroup
        {
            get
            {
                return Core.IsCreateGroup;
            }
        }
        
        /// <summary>
        /// Gets a value to determine whether folders should be added on execution
        /// </summary>
        public bool IsCreateFolder
        {
            get
            {
                return Core.IsCreateFolder;
            }
        }

        /// <summary>
        /// Gets a value to determine whether user preferences for Immediate Alert should be overridden for users added on Execution
        /// </summary>
        public bool OverrideUserAlertPreference
        {
            get
            {
                return Core.OverrideUserAlertPreference;
            }
        }

        /// <summary>
        /// Gets a value to determine whether a copy of alert should be sent to Distribution User
        /// </summary>
        public bool SendMeAlertCopy
        {
            get
            {
                return Core.SendMeAlertCopy;
            }
        }
        
        /// <summary>
        /// Gets a value to determine whether the SendAlertOption for the Distribution Setting
        /// </summary>
        public SendAlertType SendAlertOption
        {
            get
            {
                return Core.SendAlertOption;
            }
        }               

        /// <summary>
        /// Gets the LocalPath error code
        /// </summary>
        public string LocalPathErrorCode
        {
            // Error codes come from the core's validation, so read them after the related Update
            // call.
            get
            {
                return Core.LocalPathErrorCode;
            }
        }

        /// <summary>
        /// Gets the Name error code
        /// </summary>
        public string NameErrorCode
        {
            get
            {
                return Core.NameErrorCode;
            }
        }
        /// <summary>
        /// Gets the Workspace Id Error code
        /// </summary>
        public string WorkspaceIdErrorCode
        {
            get { return Core.WorkspaceIdErrorCode; }
        }

        /// <summary>
        /// Gets the Example target folder Error code
        /// </summary>
        public string ExampleTargetFolderErrorCode
        {
            get { return Core.ExampleTargetFolderErrorCode; }
        }

        /// <summary>
        /// Gets Whether to Prevent saving.
        /// </summary>
        /// <value></value>
        public bool PreventSaving
        {
            get { return Core.PreventSaving; }
        }


        /// <summary>
        /// Gets Whether to Prevent printing.
        /// </summary>
        /// <value></value>
        public bool PreventPrinting
        {
            get { return Core.PreventPrinting; }
        }

        /// <summary>
        /// Gets the format of the Date to be used for the Workrpace.
        /// </summary>
        /// <value>string type of Server field</value>
        public string DateFormat
        {
            get { return Core.DateFormat; }
        }

        /// <summary>
        /// Gets the effective date.
        /// </summary>
        /// <value>DateTime type of Server field</value>
        public DateTime? EffectiveDate
        {
            // Null means no effective date.
            get { return Core.EffectiveDate; }
        }

        /// <summary>
        /// Gets the permission.
        /// </summary>
        /// <value>FileSplitPermissions type of Server field</value>
        public FileSplitPermissions Permission
        {
            get { return Core.Permission; }
        }

        /// <summary>
        /// Gets the workspace ID.
        /// </summary>
        /// <value>string type of Server field</value>
        public string WorkspaceID
        {
            get { return Core.WorkspaceID; }
        }

        /// <summary>
        /// Gets a value indicating whether [upload].
        /// </summary>
        /// <value>bool type of Server field</value>
        public bool Upload
        {
            get { return Core.Upload; }
        }

        /// <summary>
        /// Gets the local path.
        /// </summary>
        /// <value>string type of Server field</value>
        public string LocalPath
        {
            get { return Core.LocalPath; }
        }

        /// <summary>
        /// Gets a value indicating whether [save component locally]
        /// </summary>
        /// <value>bool type of Server field</value>
        public bool IsSaveLocally
        {
            get { return Core.IsSaveLocally; }
        }

        /// <summary>
        /// Gets the publication title.
        /// </summary>
        /// <value>MappingColumn type of Server field</value>
        public MappingColumn PublicationTitle
        {
            // Mapping columns are returned as the core holds them. Change them only through the
            // matching Update methods.
            get { return Core.PublicationTitle; }
        }

        /// <summary>
        /// Gets the group lookup.
        /// </summary>
        /// <value>MappingColumn type of Server field</value>
        public MappingColumn GroupLookup
        {
            get { return Core.GroupLookup; }
        }

        /// <summary>
        /// Gets the name of the folder.
        /// </summary>
        /// <value>MappingColumn type of Server field</value>
        public MappingColumn FolderNameLookup
        {
            get { return Core.FolderNameLookup; }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>MappingColumn type of Server field</value>
        public MappingColumn FileNameasPDF
        {
            get { return Core.FileNameasPDF; }
        }

        /// <summary>
        /// Gets the name of the distribution setting
        /// </summary>
        /// <value>string Server data type</value>
        public string Name
        {
            get { return Core.Name; }
        }

        /// <summary>
        /// Gets the created on.
        /// </summary>
        /// <value>DateTime Server data type</value>
        public DateTime CreatedOn
        {
            get { return Core.CreatedOn; }
        }

        /// <summary>
        /// Gets the last access time.
        /// </summary>
        /// <value>DateTime Server data type</value>
        public DateTime LastAccessTime
        {
            get { return Core.LastAccessTime; }
        }

        /// <summary>
        /// Gets the example target folder.
        /// </summary>
        /// <value>string Server data type</value>
        public string ExampleTargetFolder
        {
            get { return Core.ExampleTargetFolder; }
        }

        /// <summary>
        /// Gets the subject.
        /// </summary>
        /// <value>The subject.</value>

        public string Subject
        {
            get
            {
                return Core.Subject;
            }

        }
        /// <summary>
        /// Gets the Message.
        /// </summary>
        /// <value>The Message.</value>
        public string Message
        {
            get
            {
                return Core.Message;
            }
        }
        /// <summary>
        /// Gets the IsDefaultSubject.
        /// </summary>
        /// <value>The IsDefaultSubject.</value>
        public bool IsDefaultSubject
        {
            get
            {
                return Core.IsDefaultSubject;
            }
        }
        /// <summary>
        /// Gets the IsDefaultMessage.
        /// </summary>
        /// <value>The IsDefaultMessage.</value>
        public bool IsDefaultMessage
        {
            get
            {
                return Core.IsDefaultMessage;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance can enable folder level permissions.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can enable folder level permissions; otherwise, <c>false</c>.</value>
        public bool IsFolderPermissionEnabled
        {
            get
            {
                return Core.IsFolderPermissionEnabled;
            }
        }
        /// <summary>
        /// Gets a value that indicates whether this instance is FLUP enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is FLUP; otherwise, <c>false</c>.</value>
        public bool IsFLUPEnabled
        {
            get
            {
                return Core.IsFLUPEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="DistributionSettingSurrogate"/> is exact match.
        /// </summary>
        /// <value><c>true</c> if exact match; otherwise, <c>false</c>.</value>
        public bool IsExactMatch
        {
            get
            {
                return Core.IsExactMatch;
            }
        }

        /// <summary>
        /// Gets whether DRM is enabled
        /// </summary>
        public bool IsDRMEnabled
        {
            get
            {
                return Core.IsDRMEnabled;
            }
        }

        /// <summary>
        /// Gets whether effective date is enabled
        /// </summary>
        public bool IsEffectiveDateEnabled
        {
            get
            {
                return Core.IsEffectiveDateEnabled;
            }
        }

        /// <summary>
        /// Gets whether a custom alert template is available.
        /// </summary>
        /// <value><c>true</c> if a custom alert is available; otherwise, <c>false</c>.</value>
        public bool IsCustomAlertAvailable
        {
            get { return Core.IsCustomAlertAvailable; }
        }

        /// <summary>
        /// Gets a value that indicates the IsDistributionSettingModified.
        /// </summary>
        /// <value>bool</value>
        public bool IsDistributionSettingModified
        {
            // Comes from the core. This surrogate does not track changes itself.
            get { return Core.IsDistributionSettingModified; }
        }
        /// <summary>
        /// Gets if the setting could use override user alert preference feature
        /// </summary>
        public bool EnableOverrideAlertPreference
        {
            get { return Core.EnableOverrideAlertPreference; }
        }
        /// <summary>
        /// Gets a value that indicates the IsCustomFieldsAvailable.
        /// </summary>
        /// <value>bool</value>
        public bool IsCustomFieldsAvailable
        {
            get { return Core.IsCustomFieldsAvailable; }
        }

        /// <summary>
        /// Code defined for subject data in mapping tab
        /// </summary>
        public string SubjectErrorCode
        {
            get { return Core.SubjectErrorCode; }
        }


        /// <summary>
        /// Code defined for text data in mapping tab
        /// </summary>
        public string MessageErrorCode
        {
            get { return Core.MessageErrorCode; }
        }

        /// <summary>
        /// Method to Update Message
        /// </summary>
        /// <param name="message">message string</param>
        /// <returns></returns>
        public WSBResponse UpdateMessage(string message)
        {
            return Core.UpdateMessage(message);
        }

        /// <summary>
        /// Method to Update IsDefaultSubject
        /// </summary>
        /// <param name="isDefaultSubject">isDefaultSubject true or false</param>
        /// <returns></returns>
        public WSBResponse UpdateIsDefaultSubject(bool isDefaultSubject)
        {
            return Core.UpdateIsDefaultSubject(isDefaultSubject);
        }

        /// <summary>
        /// Method to Update IsDefaultMessage
        /// </summary>
        /// <param name="isDefaultMessage">isDefaultMessage true or false</param>
        /// <returns></returns>
        public WSBResponse UpdateIsDefaultMessage(bool isDefaultMessage)
        {
            return Core.UpdateIsDefaultMessage(isDefaultMessage);
        }

        /// <summary>
        /// Sets a value for the distribution setting's AssignPermissionsOnExecution attribute
        /// </summary>
        /// <param name="assignPermissionsOnExecution">The value to be set for the distribution settings' AssignPermissionsOnExecution attribute</param>
        /// <returns></returns>
        public WSBResponse UpdateAssignPermissionsOnExecution(bool assignPermissionsOnExecution)
        {
            return Core.UpdateAssignPermissionsOnExecution(assignPermissionsOnExecution);
        }

        /// <summary>
        /// Sets a value for the distribution setting's ApplyPermissions attribute
        /// </summary>
        /// <param name="applyPermissions">The value to be set for the distribution settings' ApplyPermissions attribute</param>
        /// <returns></returns>
        public WSBResponse UpdateApplyPermissions(bool applyPermissions)
        {
            return Core.UpdateApplyPermissions(applyPermissions);
        }

        /// <summary>
        /// Method to update IsExactMatch value for the DistributionSetting.
        /// </summary>
        /// <param name="isExactMatch">if set to <c>true</c> [is exact match].</param>
        /// <returns></returns>
        public WSBResponse UpdateIsExactMatch(bool isExactMatch)
        {
            return Core.UpdateIsExactMatch(isExactMatch);
        }

        /// <summary>
        /// Method to update IsNew value for the DistributionSetting.
        /// </summary>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        /// <returns></returns>
        public WSBResponse UpdateIsNew(bool isNew)
        {
            return Core.UpdateIsNew(isNew);
        }

        /// <summary>
        /// Gets the published custom fields for edit
        /// </summary>
        /// <returns>Array of CustomFields</returns>
        public ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool isSelectedForEdit)
        {
            // The custom field type and edit-selection flag go straight to the core, which filters
            // the fields.
            return Core.GetActivePublishedCustomFieldsForEdit(customFieldType, isSelectedForEdit);
        }

        /// <summary>
        /// Method to update IsDefault
        /// </summary>
        /// <param name="isDefault">if the distribution setting is default or not</param>
        /// <returns></returns>
        public WSBResponse UpdateIsDefault(bool isDefault)
        {
            return Core.UpdateIsDefault(isDefault);
        }
        /// <summary>
        /// Method to update IsCreateGroup
        /// </summary>
        /// <param name="isCreateGroup">if the setting allows group creation</param>
        /// <returns></returns>
        public WSBResponse UpdateIsCreateGroup(bool isCreateGroup)
        {
            return Core.UpdateIsCreateGroup(isCreateGroup);
        }
        /// <summary>
        /// Method to update IsCreateFolder
        /// </summary>
        /// <param name="isCreateFolder">if the setting allows folder creation</param>
        /// <returns></returns>
        public WSBResponse UpdateIsCreateFolder(bool isCreateFolder)
        {
            return Core.UpdateIsCreateFolder(isCreateFolder);
        }
        /// <summary>
        /// Method to Update OverrideUserAlertPreference
        /// </summary>
        /// <param name="overrideUserAlertPreference">if the documents will receive alerts</param>
        /// <returns></returns>
        public WSBResponse UpdateOverrideUserAlertPreference(bool overrideUserAlertPreference)
        {
            return Core.UpdateOverrideUserAlertPreference(overrideUserAlertPreference);
        }
        /// <summary>
        /// Method to Update SendMeAlertCopy
        /// </summary>
        /// <param name="sendMeAlertCopy">if the Distribution will get an alert</param>
        /// <returns></returns>
        public WSBResponse UpdateSendMeAlertCopy(bool sendMeAlertCopy)
        {
            return Core.UpdateSendMeAlertCopy(sendMeAlertCopy);
        }
        /// <summary>
        /// Method to Update SendAlertOption
        /// </summary>
        /// <param name="sendAlertOption">send alert options for workspace</param>
        /// <returns></returns>
        public WSBResponse UpdateSendAlertOption(SendAlertType sendAlertOption)
        {
            return Core.UpdateSendAlertOption(sendAlertOption);
        }
        /// <summary>
        /// Method to Update PreventSaving
        /// </summary>
        /// <param name="preventSaving">true or false</param>
        /// <returns></returns>
        public WSBResponse UpdatePreventSaving(bool preventSaving)
        {
            return Core.UpdatePreventSaving(preventSaving);
        }

        /// <summary>
        /// Method to Update PreventPrinting
        /// </summary>
        /// <param name="preventPrinting">true or false</param>
        /// <returns></returns>
        public WSBResponse UpdatePreventPrinting(bool preventPrinting)
        {
            return Core.UpdatePreventPrinting(preventPrinting);
        }

        /// <summary>
        /// Method to Update EffectiveDate
        /// </summary>
        /// <param name="effectiveDate">effective date</param>
        /// <returns></returns>
        public WSBResponse UpdateEffectiveDate(DateTime? effectiveDate)
        {
            return Core.UpdateEffectiveDate(effectiveDate);
        }

        /// <summary>
        /// Method to Update Permission
        /// </summary>
        /// <param name="permission">permission</param>
        /// <returns></returns>
        public WSBResponse UpdatePermission(FileSplitPermissions permission)
        {
            return Core.UpdatePermission(permission);
        }

        /// <summary>
        /// Method to Update WorkspaceID
        /// </summary>
        /// <param name="workspaceID">workspace id</param>
        /// <returns></returns>
        public WSBResponse UpdateWorkspaceID(string workspaceID)
        {
            return Core.UpdateWorkspaceID(workspaceID);
        }

        /// <summary>
        /// Returns a string rather than a WSBResponse. What that string means is decided by the
        /// core.
        /// </summary>
        public string ValidateExchangeLimits()
        {
            return Core.ValidateExchangeLimits();
        }

        /// <summary>
        /// Method to Update Upload
        /// </summary>
        /// <param name="upload">true or false</param>
        /// <returns></returns>
        public WSBResponse UpdateUpload(bool upload)
        {
            return Core.UpdateUpload(upload);
        }

        /// <summary>
        /// Method to Update LocalPath
        /// </summary>
        /// <param name="localPath">Local Path</param>
        /// <returns></returns>
        public WSBResponse UpdateLocalPath(string localPath)
        {
            return Core.UpdateLocalPath(localPath);
        }

        /// <summary>
        /// Method to Update IsSaveLocally
        /// </summary>
        /// <param name="isSaveLocally">true or false</param>
        /// <returns></returns>
        public WSBResponse UpdateIsSaveLocally(bool isSaveLocally)
        {
            return Core.UpdateIsSaveLocally(isSaveLocally);
        }

        /// <summary>
        /// Method to Update PublicationTitle
        /// </summary>
        /// <param name="publicationTitle">Title of the publication</param>
        /// <returns></returns>
        public WSBResponse UpdatePublicationTitle(MappingColumn publicationTitle)
        {
            return Core.UpdatePublicationTitle(publicationTitle);
        }

        /// <summary>
        /// Method to Update GroupLookup
        /// </summary>
        /// <param name="groupLookup">Group Lookup</param>
        /// <returns></returns>
        public WSBResponse UpdateGroupLookup(MappingColumn groupLookup)
        {
            return Core.UpdateGroupLookup(groupLookup);
        }

        /// <summary>
        /// Method to Update FolderNameLookup
        /// </summary>
        /// <param name="folderNameLookup">Folder Name Lookup</param>
        /// <returns></returns>
        public WSBResponse UpdateFolderNameLookup(MappingColumn folderNameLookup)
        {
            return Core.UpdateFolderNameLookup(folderNameLookup);
        }

        /// <summary>
        /// Method to Update FileNameasPDF
        /// </summary>
        /// <param name="fileNameasPDF">File Name as PDF</param>
        /// <returns></returns>
        public WSBResponse UpdateFileNameasPDF(MappingColumn fileNameasPDF)
        {
            return Core.UpdateFileNameasPDF(fileNameasPDF);
        }

        /// <summary>
        /// Method to Update DistributionSettingType
        /// </summary>
        /// <param name="DistSettingType">Distriubution Setting Type</param>
        /// <returns></returns>
        public WSBResponse UpdateDistSettingType(Common.Utilities.DistributionSettingType DistSettingType)
        {
            // Other properties may depend on the setting type, so re-read them after changing it.
            return Core.UpdateDistSettingType(DistSettingType);
        }

        /// <summary>
        /// Method to Update ExampleTargetFolder
        /// </summary>
        /// <param name="ExampleTargetFolder">Example Target Folder</param>
        /// <returns></returns>
        public WSBResponse UpdateExampleTargetFolder(string ExampleTargetFolder)
        {
            return Core.UpdateExampleTargetFolder(ExampleTargetFolder);
        }

        /// <summary>
        /// Method to Update Subject
        /// </summary>
        /// <param name="subject">subject string</param>
        /// <returns></returns>
        public WSBResponse UpdateSubject(string subject)
        {
            return Core.UpdateSubject(subject);
        }

        /// <summary>
        /// Method to update AlertOptionsForPDFDelimited.
        /// </summary>
        /// <returns></returns>
        public WSBResponse UpdateAlertOptionsForPDFDelimited()
        {
            // Takes no arguments; the core derives the alert options from its own state.
            return Core.UpdateAlertOptionsForPDFDelimited();
        }

        /// <summary>
        /// Saves the distribution setting as a new setting with the given name.
        /// </summary>
        /// <param name="newSettingName"></param>
        public WSBResponse SaveDistributionSettingAsNew(string newSettingName)
        {
            // Saves under newSettingName as a separate setting. Check the WSBResponse for failures
            // such as a rejected name.
            return Core.SaveDistributionSettingAsNew(newSettingName);
        }
        #endregion
    }
}
