using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.FileSplit;

namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// Reusable, named set of default item options, stored per DistributionSettingType.
    /// </summary>
    public interface IDistributionSetting : IFileSplitBusinessObject, IBusinessObject
    {
        #region PROPERTIES

        /// <summary>
        /// True when lookups need an exact match.
        /// </summary>
        bool IsExactMatch { get; }

        /// <summary>
        /// At most one setting is expected to be the default; see SetDefaultDistributionSetting.
        /// </summary>
        bool IsDefault { get; set; }

        /// <summary>
        /// True when the setting holds unsaved changes.
        /// </summary>
        bool IsDistributionSettingModified { get; }

        /// <summary>
        /// Whether permissions can be deferred until execution.
        /// </summary>
        bool CanAssignPermissionsOnExecution { get; }

        /// <summary>
        /// Whether permissions may be applied at all.
        /// </summary>
        bool CanApplyPermissions { get; }

        /// <summary>
        /// False while any error code is set.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// True when the setting is not yet stored.
        /// </summary>
        bool IsNew { get; }

        /// <summary>
        /// Whether missing groups are created.
        /// </summary>
        bool IsCreateGroup { get; }

        /// <summary>
        /// Whether missing folders are created.
        /// </summary>
        bool IsCreateFolder { get; }

        /// <summary>
        /// Whether user alert preferences are overridden.
        /// </summary>
        bool OverrideUserAlertPreference { get; }

        /// <summary>
        /// Whether the sender gets a copy of the alert.
        /// </summary>
        bool SendMeAlertCopy { get; }

        /// <summary>
        /// How alerts are sent.
        /// </summary>
        Lanvivio.Common.Utilities.SendAlertType SendAlertOption { get; }

        /// <summary>
        /// Error code for LocalPath.
        /// </summary>
        string LocalPathErrorCode { get; }

        /// <summary>
        /// Error code for the setting name.
        /// </summary>
        string NameErrorCode { get; }

        /// <summary>
        /// Error code for the workspace.
        /// </summary>
        string WorkspaceIdErrorCode { get; }

        /// <summary>
        /// Error code for the example target folder.
        /// </summary>
        string ExampleTargetFolderErrorCode { get; }

        /// <summary>
        /// Default for item save prevention.
        /// </summary>
        bool PreventSaving { get; }

        /// <summary>
        /// Default for item print prevention.
        /// </summary>
        bool PreventPrinting { get; }

        /// <summary>
        /// Format used to read dates from the source.
        /// </summary>
        string DateFormat { get; }

        /// <summary>
        /// Null means no effective date.
        /// </summary>
        Nullable<DateTime> EffectiveDate { get; }

        /// <summary>
        /// Default file split permission.
        /// </summary>
        FileSplitPermissions Permission { get; }

        /// <summary>
        /// Default target workspace.
        /// </summary>
        string WorkspaceID { get; }

        /// <summary>
        /// Default upload flag.
        /// </summary>
        bool Upload { get; }

        /// <summary>
        /// Folder used when IsSaveLocally is true.
        /// </summary>
        string LocalPath { get; }

        /// <summary>
        /// Whether output is saved to LocalPath.
        /// </summary>
        bool IsSaveLocally { get; }

        /// <summary>
        /// Source column that supplies the publication title.
        /// </summary>
        MappingColumn PublicationTitle { get; }

        /// <summary>
        /// Source column that supplies the group.
        /// </summary>
        MappingColumn GroupLookup { get; }

        /// <summary>
        /// Source column that supplies the folder name.
        /// </summary>
        MappingColumn FolderNameLookup { get; }

        /// <summary>
        /// Gets the name of the distribution setting
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Kind of distribution this setting applies to.
        /// </summary>
        DistributionSettingType DistSettingType { get; }

        /// <summary>
        /// Gets the creation date of the distribution setting
        /// </summary>
        DateTime CreatedOn { get; }

        /// <summary>
        /// returns the last access time of the FW
        /// </summary>
        DateTime LastAccessTime { get; }

        /// <summary>
        /// Sample target folder that is validated through ExampleTargetFolderErrorCode.
        /// </summary>
        string ExampleTargetFolder { get; }

        /// <summary>
        /// Default alert subject.
        /// </summary>
        string Subject { get; }

        /// <summary>
        /// Default alert message.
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



        #region Permission management

        /// <summary>
        /// Gets a flag to check whether the permissions should be set as the
        /// Execution time or not.
        /// </summary>
        bool AssignPermissionsOnExecution { get; }
        /// <summary>
        /// Whether permissions are applied.
        /// </summary>
        bool ApplyPermissions { get; }

        /// <summary>
        /// Source column that supplies the PDF file name.
        /// </summary>
        MappingColumn FileNameasPDF { get; }

        #endregion
        #region Panel of permissions


        /// <summary>
        /// Whether folder permissions are supported.
        /// </summary>
        bool IsFolderPermissionEnabled { get; }

        /// <summary>
        /// Whether FLUP is supported.
        /// </summary>
        bool IsFLUPEnabled { get; }

        #endregion
        #region Panel of notifications

        /// <summary>
        /// Whether the print and save prevention options apply.
        /// </summary>
        bool IsDRMEnabled { get; }

        /// <summary>
        /// Whether EffectiveDate applies.
        /// </summary>
        bool IsEffectiveDateEnabled { get; }

        /// <summary>
        /// Whether custom alert text is allowed.
        /// </summary>
        bool IsCustomAlertAvailable { get; }

        /// <summary>
        /// Whether the alert preference override may be used.
        /// </summary>
        bool EnableOverrideAlertPreference { get; }

        #endregion
        #region Panel of custom fields
        /// <summary>
        /// Whether custom fields can be set.
        /// </summary>
        bool IsCustomFieldsAvailable { get; }

        /// <summary>
        /// Gets the active published custom fields which are as per the search criteria 
        /// and which also can be edited. Useful for getting all the 
        /// 1. Color mapping custom fields
        /// 2. Tags mapping custom fields
        /// 3. Array mapping custom fields
        /// 4. Dates mapping custom fields
        /// 
        /// We need IsSelectedForEdit as a separate variable because, if this is true, user can edit this FileSplit Setting
        /// while importing the source file.
        /// </summary>
        /// <param name="customFieldType">The type of the custom field, we need to filter</param>
        /// <returns>Custom fields which are equal to or assignable to the type of custom field passed</returns>
        ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool isSelectedForEdit);


        #endregion
        #endregion
        #region METHODS
        #region  common method
        /// <summary>
        /// Returns an error code when the setting exceeds server limits.
        /// </summary>
        string ValidateExchangeLimits();

        /// <summary>
        /// Setters that validate and fill the matching ErrorCode property.
        /// </summary>
        WSBResponse UpdateIsExactMatch(bool isExactMatch);

        /// <summary>
        /// Marks the setting as new or stored.
        /// </summary>
        WSBResponse UpdateIsNew(bool isNew);

        /// <summary>
        /// Sets whether this is the default setting.
        /// </summary>
        WSBResponse UpdateIsDefault(bool isDefault);

        /// <summary>
        /// Sets whether missing groups are created.
        /// </summary>
        WSBResponse UpdateIsCreateGroup(bool isCreateGroup);

        /// <summary>
        /// Sets whether missing folders are created.
        /// </summary>
        WSBResponse UpdateIsCreateFolder(bool isCreateFolder);

        /// <summary>
        /// Sets whether user alert preferences are overridden.
        /// </summary>
        WSBResponse UpdateOverrideUserAlertPreference(bool overrideUserAlertPreference);

        /// <summary>
        /// Sets whether the sender gets a copy of the alert.
        /// </summary>
        WSBResponse UpdateSendMeAlertCopy(bool sendMeAlertCopy);

        /// <summary>
        /// Sets how alerts are sent.
        /// </summary>
        WSBResponse UpdateSendAlertOption(Lanvivio.Common.Utilities.SendAlertType sendAlertOption);


        /// <summary>
        /// Sets save prevention.
        /// </summary>
        WSBResponse UpdatePreventSaving(bool preventSaving);

        /// <summary>
        /// Sets print prevention.
        /// </summary>
        WSBResponse UpdatePreventPrinting(bool preventPrinting);

        /// <summary>
        /// Null clears the date.
        /// </summary>
        WSBResponse UpdateEffectiveDate(Nullable<DateTime> effectiveDate);

        /// <summary>
        /// Sets the default permission.
        /// </summary>
        WSBResponse UpdatePermission(FileSplitPermissions permission);

        /// <summary>
        /// Sets the default workspace.
        /// </summary>
        WSBResponse UpdateWorkspaceID(string workspaceID);

        /// <summary>
        /// Sets the upload flag.
        /// </summary>
        WSBResponse UpdateUpload(bool upload);

        /// <summary>
        /// Sets the local save folder.
        /// </summary>
        WSBResponse UpdateLocalPath(string localPath);

        /// <summary>
        /// Sets whether output is saved locally.
        /// </summary>
        WSBResponse UpdateIsSaveLocally(bool isSaveLocally);


        /// <summary>
        /// Source column setters.
        /// </summary>
        WSBResponse UpdatePublicationTitle(MappingColumn publicationTitle);

        /// <summary>
        /// Sets the group lookup column.
        /// </summary>
        WSBResponse UpdateGroupLookup(MappingColumn groupLookup);

        /// <summary>
        /// Sets the folder name lookup column.
        /// </summary>
        WSBResponse UpdateFolderNameLookup(MappingColumn folderNameLookup);

        /// <summary>
        /// Sets the PDF file name column.
        /// </summary>
        WSBResponse UpdateFileNameasPDF(MappingColumn fileNameasPDF);

        /// <summary>
        /// Sets the setting type.
        /// </summary>
        WSBResponse UpdateDistSettingType(DistributionSettingType DistSettingType);

        /// <summary>
        /// Sets the example target folder.
        /// </summary>
        WSBResponse UpdateExampleTargetFolder(string ExampleTargetFolder);

        /// <summary>
        /// Persists the setting and returns the outcome as a string.
        /// </summary>
        string SaveDistributionSetting();

        /// <summary>
        /// Creates a new distribution setting with the name specified and the current profile
        /// </summary>
        /// <param name="newSettingName">distribution setting name under which new distribution setting is stored.</param>
        /// <returns>instance of the IWSBResponse</returns>
        WSBResponse SaveDistributionSettingAsNew(string newSettingName);

        /// <summary>
        /// Sets the alert subject.
        /// </summary>
        WSBResponse UpdateSubject(string subject);

        /// <summary>
        /// Sets the alert message.
        /// </summary>
        WSBResponse UpdateMessage(string message);

        /// <summary>
        /// Chooses between the default and a custom subject.
        /// </summary>
        WSBResponse UpdateIsDefaultSubject(bool isDefaultSubject);

        /// <summary>
        /// Chooses between the default and a custom message.
        /// </summary>
        WSBResponse UpdateIsDefaultMessage(bool isDefaultMessage);

        #endregion

        /// <summary>
        /// Defers permission assignment to execution time.
        /// </summary>
        WSBResponse UpdateAssignPermissionsOnExecution(bool assignPermissionsOnExecution);

        /// <summary>
        /// Sets whether permissions are applied.
        /// </summary>
        WSBResponse UpdateApplyPermissions(bool applyPermissions);

        /// <summary>
        /// Resets the alert options for the PDF Delimited type.
        /// </summary>
        WSBResponse UpdateAlertOptionsForPDFDelimited();

        /// <summary>
        /// Takes oldName so the stored setting can be found.
        /// </summary>
        WSBResponse Rename(string newName, string oldName);

        /// <summary>
        /// Deletes this setting from storage.
        /// </summary>
        Response DeleteDistributionSetting();

        #endregion
    }
}
