#pragma warning disable 1591

namespace Lanvivio.Common.ILResources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        internal static string DW_PreviousVersions {
            get {
                return ResourceManager.GetString("DW_PreviousVersions", resourceCulture);
            }
        }
        
        internal static string DW_PvP_ErrorMessage {
            get {
                return ResourceManager.GetString("DW_PvP_ErrorMessage", resourceCulture);
            }
        }
        
        internal static string DW_PvP_ErrorTitle {
            get {
                return ResourceManager.GetString("DW_PvP_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string DW_PvP_ValueLabel {
            get {
                return ResourceManager.GetString("DW_PvP_ValueLabel", resourceCulture);
            }
        }
        
        internal static string DW_SF_ILCPackageDetails {
            get {
                return ResourceManager.GetString("DW_SF_ILCPackageDetails", resourceCulture);
            }
        }
        
        internal static string DW_SF_NewSinceLastAccess {
            get {
                return ResourceManager.GetString("DW_SF_NewSinceLastAccess", resourceCulture);
            }
        }
        
        internal static string DW_SF_NewSinceLastLogin {
            get {
                return ResourceManager.GetString("DW_SF_NewSinceLastLogin", resourceCulture);
            }
        }
        
        internal static string DW_SF_NewSinceLastMonth {
            get {
                return ResourceManager.GetString("DW_SF_NewSinceLastMonth", resourceCulture);
            }
        }
        
        internal static string DW_SF_NewSinceLastWeek {
            get {
                return ResourceManager.GetString("DW_SF_NewSinceLastWeek", resourceCulture);
            }
        }
        
        internal static string DW_SF_UnreadDocuments {
            get {
                return ResourceManager.GetString("DW_SF_UnreadDocuments", resourceCulture);
            }
        }
        
        internal static string DW_TempDirName {
            get {
                return ResourceManager.GetString("DW_TempDirName", resourceCulture);
            }
        }
        
        internal static string DW_Title {
            get {
                return ResourceManager.GetString("DW_Title", resourceCulture);
            }
        }
        
        internal static string DW_VersionFolder_Suffix {
            get {
                return ResourceManager.GetString("DW_VersionFolder_Suffix", resourceCulture);
            }
        }
        
        internal static string DW_WindowsReservedWords {
            get {
                return ResourceManager.GetString("DW_WindowsReservedWords", resourceCulture);
            }
        }
        
        internal static string ErrorFileInUse {
            get {
                return ResourceManager.GetString("ErrorFileInUse", resourceCulture);
            }
        }
        
        internal static string ES_NotCopied_Reason_API_Issue {
            get {
                return ResourceManager.GetString("ES_NotCopied_Reason_API_Issue", resourceCulture);
            }
        }
        
        internal static string ES_NotCopied_Reason_Data_Loss {
            get {
                return ResourceManager.GetString("ES_NotCopied_Reason_Data_Loss", resourceCulture);
            }
        }
        
        internal static string ES_NotCopied_Reason_Disable_On_Template {
            get {
                return ResourceManager.GetString("ES_NotCopied_Reason_Disable_On_Template", resourceCulture);
            }
        }
        
        internal static string ES_NotCopied_Reason_ILAdmin_Only {
            get {
                return ResourceManager.GetString("ES_NotCopied_Reason_ILAdmin_Only", resourceCulture);
            }
        }
        
        internal static string ExcelHelper_OldFormatTypeLibrary {
            get {
                return ResourceManager.GetString("ExcelHelper_OldFormatTypeLibrary", resourceCulture);
            }
        }
        
        internal static string FieldType_Currency {
            get {
                return ResourceManager.GetString("FieldType_Currency", resourceCulture);
            }
        }
        
        internal static string FieldType_DateTime {
            get {
                return ResourceManager.GetString("FieldType_DateTime", resourceCulture);
            }
        }
        
        internal static string FieldType_General {
            get {
                return ResourceManager.GetString("FieldType_General", resourceCulture);
            }
        }
        
        internal static string FieldType_Number {
            get {
                return ResourceManager.GetString("FieldType_Number", resourceCulture);
            }
        }
        
        internal static string FieldType_Percentage {
            get {
                return ResourceManager.GetString("FieldType_Percentage", resourceCulture);
            }
        }
        
        internal static string FieldType_Text {
            get {
                return ResourceManager.GetString("FieldType_Text", resourceCulture);
            }
        }
        
        internal static string FileOpenSave_LoadError {
            get {
                return ResourceManager.GetString("FileOpenSave_LoadError", resourceCulture);
            }
        }
        
        internal static string FileOpenSave_LongPath_Error {
            get {
                return ResourceManager.GetString("FileOpenSave_LongPath_Error", resourceCulture);
            }
        }
        
        internal static string FileSlit_DistributionSettingWorkspaceIdNotSelected {
            get {
                return ResourceManager.GetString("FileSlit_DistributionSettingWorkspaceIdNotSelected", resourceCulture);
            }
        }
        
        internal static string FileSplit_ActivatePermissionsError {
            get {
                return ResourceManager.GetString("FileSplit_ActivatePermissionsError", resourceCulture);
            }
        }
        
        internal static string Filesplit_AlertActivationFailed {
            get {
                return ResourceManager.GetString("Filesplit_AlertActivationFailed", resourceCulture);
            }
        }
        
        internal static string FileSplit_AlertMessageExceedsMaxLength {
            get {
                return ResourceManager.GetString("FileSplit_AlertMessageExceedsMaxLength", resourceCulture);
            }
        }
        
        internal static string FileSplit_AlertStatus_GeneralException {
            get {
                return ResourceManager.GetString("FileSplit_AlertStatus_GeneralException", resourceCulture);
            }
        }
        
        internal static string FileSplit_AlertStatus_NetworkBreakage {
            get {
                return ResourceManager.GetString("FileSplit_AlertStatus_NetworkBreakage", resourceCulture);
            }
        }
        
        internal static string FileSplit_AlertStatus_Permission_Exchange_Unavailable {
            get {
                return ResourceManager.GetString("FileSplit_AlertStatus_Permission_Exchange_Unavailable", resourceCulture);
            }
        }
        
        internal static string FileSplit_AlertSubjectExceedsMaxLength {
            get {
                return ResourceManager.GetString("FileSplit_AlertSubjectExceedsMaxLength", resourceCulture);
            }
        }
        
        internal static string FileSplit_AlertSubjectIsEmpty {
            get {
                return ResourceManager.GetString("FileSplit_AlertSubjectIsEmpty", resourceCulture);
            }
        }
        
        internal static string FileSplit_ArcFileNameFirstDot {
            get {
                return ResourceManager.GetString("FileSplit_ArcFileNameFirstDot", resourceCulture);
            }
        }
        
        internal static string FileSplit_ArcFileNameInvalidCharacters {
            get {
                return ResourceManager.GetString("FileSplit_ArcFileNameInvalidCharacters", resourceCulture);
            }
        }
        
        internal static string FileSplit_ArcFolderNameInvalidCharacters {
            get {
                return ResourceManager.GetString("FileSplit_ArcFolderNameInvalidCharacters", resourceCulture);
            }
        }
        
        internal static string FileSplit_CreatedPostingExist {
            get {
                return ResourceManager.GetString("FileSplit_CreatedPostingExist", resourceCulture);
            }
        }
        
        internal static string FileSplit_DataFileEmpty {
            get {
                return ResourceManager.GetString("FileSplit_DataFileEmpty", resourceCulture);
            }
        }
        
        internal static string FileSplit_DataFileEmptySheet {
            get {
                return ResourceManager.GetString("FileSplit_DataFileEmptySheet", resourceCulture);
            }
        }
        
        internal static string FileSplit_DataFileNameNotUnique {
            get {
                return ResourceManager.GetString("FileSplit_DataFileNameNotUnique", resourceCulture);
            }
        }
        
        internal static string FileSplit_DataFileUnableToLoad {
            get {
                return ResourceManager.GetString("FileSplit_DataFileUnableToLoad", resourceCulture);
            }
        }
        
        internal static string FileSplit_DelimiterFolderNotFound {
            get {
                return ResourceManager.GetString("FileSplit_DelimiterFolderNotFound", resourceCulture);
            }
        }
        
        internal static string FileSplit_DelimiterGroupNotFound {
            get {
                return ResourceManager.GetString("FileSplit_DelimiterGroupNotFound", resourceCulture);
            }
        }
        
        internal static string FileSplit_DiskSpaceError {
            get {
                return ResourceManager.GetString("FileSplit_DiskSpaceError", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionAlreadyExistsWithNameEntered {
            get {
                return ResourceManager.GetString("FileSplit_DistributionAlreadyExistsWithNameEntered", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionDoesNotExist {
            get {
                return ResourceManager.GetString("FileSplit_DistributionDoesNotExist", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionEmptyNameNotAllowed {
            get {
                return ResourceManager.GetString("FileSplit_DistributionEmptyNameNotAllowed", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionHasNoItemToUpload {
            get {
                return ResourceManager.GetString("FileSplit_DistributionHasNoItemToUpload", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionItemsDifferentWorkspaceID {
            get {
                return ResourceManager.GetString("FileSplit_DistributionItemsDifferentWorkspaceID", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionItemsSamePublicationID {
            get {
                return ResourceManager.GetString("FileSplit_DistributionItemsSamePublicationID", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionNameExceedsMaxLength {
            get {
                return ResourceManager.GetString("FileSplit_DistributionNameExceedsMaxLength", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionNameInvalidCharacters {
            get {
                return ResourceManager.GetString("FileSplit_DistributionNameInvalidCharacters", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionSetting_None {
            get {
                return ResourceManager.GetString("FileSplit_DistributionSetting_None", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionSettingAlreadyExistsWithNameEntered {
            get {
                return ResourceManager.GetString("FileSplit_DistributionSettingAlreadyExistsWithNameEntered", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionSettingDoesNotExist {
            get {
                return ResourceManager.GetString("FileSplit_DistributionSettingDoesNotExist", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionSettingEmptyNameNotAllowed {
            get {
                return ResourceManager.GetString("FileSplit_DistributionSettingEmptyNameNotAllowed", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionSettingNameExceedsMaxLength {
            get {
                return ResourceManager.GetString("FileSplit_DistributionSettingNameExceedsMaxLength", resourceCulture);
            }
        }
        
        internal static string FileSplit_DistributionSettingNameInvalidCharacters {
            get {
                return ResourceManager.GetString("FileSplit_DistributionSettingNameInvalidCharacters", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_DataNotFound {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_DataNotFound", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_DisclaimerMessage {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_DisclaimerMessage", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_Error {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_Error", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_Failed {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_Failed", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_InProgress {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_InProgress", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_NewRequest {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_NewRequest", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_NotSent {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_NotSent", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_Retry {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_Retry", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_Sent {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_Sent", resourceCulture);
            }
        }
        
        internal static string Filesplit_DocumentAlertStatus_SentTentative {
            get {
                return ResourceManager.GetString("Filesplit_DocumentAlertStatus_SentTentative", resourceCulture);
            }
        }
        
        internal static string FileSplit_DueTo {
            get {
                return ResourceManager.GetString("FileSplit_DueTo", resourceCulture);
            }
        }
        
        internal static string FileSplit_ExampleFolderRequired {
            get {
                return ResourceManager.GetString("FileSplit_ExampleFolderRequired", resourceCulture);
            }
        }
        
        internal static string Filesplit_ExceededDocumentsLimit {
            get {
                return ResourceManager.GetString("Filesplit_ExceededDocumentsLimit", resourceCulture);
            }
        }
        
        internal static string Filesplit_ExceededFoldersLimit {
            get {
                return ResourceManager.GetString("Filesplit_ExceededFoldersLimit", resourceCulture);
            }
        }
        
        internal static string Filesplit_ExceededGroupsLimit {
            get {
                return ResourceManager.GetString("Filesplit_ExceededGroupsLimit", resourceCulture);
            }
        }
        
        internal static string Filesplit_ExceededPermissionsLimit {
            get {
                return ResourceManager.GetString("Filesplit_ExceededPermissionsLimit", resourceCulture);
            }
        }
        
        internal static string Filesplit_ExceededUsersLimit {
            get {
                return ResourceManager.GetString("Filesplit_ExceededUsersLimit", resourceCulture);
            }
        }
        
        internal static string Filesplit_ExecutePostingFailed {
            get {
                return ResourceManager.GetString("Filesplit_ExecutePostingFailed", resourceCulture);
            }
        }
        
        internal static string Filesplit_ExistingSharedModePath {
            get {
                return ResourceManager.GetString("Filesplit_ExistingSharedModePath", resourceCulture);
            }
        }
        
        internal static string FileSplit_FailedCreateGroup {
            get {
                return ResourceManager.GetString("FileSplit_FailedCreateGroup", resourceCulture);
            }
        }
        
        internal static string FileSplit_FailedSendAlert {
            get {
                return ResourceManager.GetString("FileSplit_FailedSendAlert", resourceCulture);
            }
        }
        
        internal static string FileSplit_FailedSendAlertPermissionIssue {
            get {
                return ResourceManager.GetString("FileSplit_FailedSendAlertPermissionIssue", resourceCulture);
            }
        }
        
        internal static string FileSplit_FailedToSavePostingsLocally {
            get {
                return ResourceManager.GetString("FileSplit_FailedToSavePostingsLocally", resourceCulture);
            }
        }
        
        internal static string Filesplit_FailedToSendAlert {
            get {
                return ResourceManager.GetString("Filesplit_FailedToSendAlert", resourceCulture);
            }
        }
        
        internal static string FileSplit_FileCheckedOutDeleted {
            get {
                return ResourceManager.GetString("FileSplit_FileCheckedOutDeleted", resourceCulture);
            }
        }
        
        internal static string FileSplit_FileDeleted {
            get {
                return ResourceManager.GetString("FileSplit_FileDeleted", resourceCulture);
            }
        }
        
        internal static string FileSplit_FilenameExtentionTooLong {
            get {
                return ResourceManager.GetString("FileSplit_FilenameExtentionTooLong", resourceCulture);
            }
        }
        
        internal static string FileSplit_FileNameLengthExceeded {
            get {
                return ResourceManager.GetString("FileSplit_FileNameLengthExceeded", resourceCulture);
            }
        }
        
        internal static string FileSplit_FileNameRequired {
            get {
                return ResourceManager.GetString("FileSplit_FileNameRequired", resourceCulture);
            }
        }
        
        internal static string Filesplit_FolderDeletedDocumentCreationFailed {
            get {
                return ResourceManager.GetString("Filesplit_FolderDeletedDocumentCreationFailed", resourceCulture);
            }
        }
        
        internal static string Filesplit_FolderDeletedFolderCreationFailed {
            get {
                return ResourceManager.GetString("Filesplit_FolderDeletedFolderCreationFailed", resourceCulture);
            }
        }
        
        internal static string Filesplit_FolderDeletedFolderReplaceFailed {
            get {
                return ResourceManager.GetString("Filesplit_FolderDeletedFolderReplaceFailed", resourceCulture);
            }
        }
        
        internal static string FileSplit_FolderNameLengthExceeded {
            get {
                return ResourceManager.GetString("FileSplit_FolderNameLengthExceeded", resourceCulture);
            }
        }
        
        internal static string FileSplit_FolderNameRequired {
            get {
                return ResourceManager.GetString("FileSplit_FolderNameRequired", resourceCulture);
            }
        }
        
        internal static string FileSplit_FolderNotDeleted {
            get {
                return ResourceManager.GetString("FileSplit_FolderNotDeleted", resourceCulture);
            }
        }
        
        internal static string FileSplit_GeneratedFilePathRequired {
            get {
                return ResourceManager.GetString("FileSplit_GeneratedFilePathRequired", resourceCulture);
            }
        }
        
        internal static string Filesplit_GroupAlreadyDeleted {
            get {
                return ResourceManager.GetString("Filesplit_GroupAlreadyDeleted", resourceCulture);
            }
        }
        
        internal static string FileSplit_GroupDeletedPermissionFailed {
            get {
                return ResourceManager.GetString("FileSplit_GroupDeletedPermissionFailed", resourceCulture);
            }
        }
        
        internal static string FileSplit_GroupNameExceedingMaxLength {
            get {
                return ResourceManager.GetString("FileSplit_GroupNameExceedingMaxLength", resourceCulture);
            }
        }
        
        internal static string FileSplit_GroupNameInvalidCharacters {
            get {
                return ResourceManager.GetString("FileSplit_GroupNameInvalidCharacters", resourceCulture);
            }
        }
        
        internal static string FileSplit_GroupNameNotFound {
            get {
                return ResourceManager.GetString("FileSplit_GroupNameNotFound", resourceCulture);
            }
        }
        
        internal static string FileSplit_GroupNameRequired {
            get {
                return ResourceManager.GetString("FileSplit_GroupNameRequired", resourceCulture);
            }
        }
        
        internal static string FileSplit_HasNoItemToUpload {
            get {
                return ResourceManager.GetString("FileSplit_HasNoItemToUpload", resourceCulture);
            }
        }
        
        internal static string FileSplit_IncompleteMSOffice {
            get {
                return ResourceManager.GetString("FileSplit_IncompleteMSOffice", resourceCulture);
            }
        }
        
        internal static string FileSplit_IncorrectFormat {
            get {
                return ResourceManager.GetString("FileSplit_IncorrectFormat", resourceCulture);
            }
        }
        
        internal static string FileSplit_InvalidAlertFormat {
            get {
                return ResourceManager.GetString("FileSplit_InvalidAlertFormat", resourceCulture);
            }
        }
        
        internal static string FileSplit_InvalidCF {
            get {
                return ResourceManager.GetString("FileSplit_InvalidCF", resourceCulture);
            }
        }
        
        internal static string FileSplit_InvalidDistributionSettingName {
            get {
                return ResourceManager.GetString("FileSplit_InvalidDistributionSettingName", resourceCulture);
            }
        }
        
        internal static string FileSplit_InvalidEffectiveDate {
            get {
                return ResourceManager.GetString("FileSplit_InvalidEffectiveDate", resourceCulture);
            }
        }
        
        internal static string Filesplit_InvalidPermissionedGroup {
            get {
                return ResourceManager.GetString("Filesplit_InvalidPermissionedGroup", resourceCulture);
            }
        }
        
        internal static string FileSplit_LocalPathRequired {
            get {
                return ResourceManager.GetString("FileSplit_LocalPathRequired", resourceCulture);
            }
        }
        
        internal static string FileSplit_NoAlertsHaveBeenSent {
            get {
                return ResourceManager.GetString("FileSplit_NoAlertsHaveBeenSent", resourceCulture);
            }
        }
        
        internal static string FileSplit_NoItemstoRollback {
            get {
                return ResourceManager.GetString("FileSplit_NoItemstoRollback", resourceCulture);
            }
        }
        
        internal static string Filesplit_NoPemissionToCreate {
            get {
                return ResourceManager.GetString("Filesplit_NoPemissionToCreate", resourceCulture);
            }
        }
        
        internal static string FileSplit_NoPermissiontoCreate {
            get {
                return ResourceManager.GetString("FileSplit_NoPermissiontoCreate", resourceCulture);
            }
        }
        
        internal static string FileSplit_OldFolderNameLengthExceeded {
            get {
                return ResourceManager.GetString("FileSplit_OldFolderNameLengthExceeded", resourceCulture);
            }
        }
        
        internal static string FileSplit_PartiallyRolledback {
            get {
                return ResourceManager.GetString("FileSplit_PartiallyRolledback", resourceCulture);
            }
        }
        
        internal static string FileSplit_PartiallyRolledback_NoLogsGenerated {
            get {
                return ResourceManager.GetString("FileSplit_PartiallyRolledback_NoLogsGenerated", resourceCulture);
            }
        }
        
        internal static string FileSplit_PDFFileNameRequired {
            get {
                return ResourceManager.GetString("FileSplit_PDFFileNameRequired", resourceCulture);
            }
        }
        
        internal static string FileSplit_PermissionActivationFailed {
            get {
                return ResourceManager.GetString("FileSplit_PermissionActivationFailed", resourceCulture);
            }
        }
        
        internal static string FileSplit_PersistenceFailed {
            get {
                return ResourceManager.GetString("FileSplit_PersistenceFailed", resourceCulture);
            }
        }
        
        internal static string Filesplit_PhysicalMemoryWarning {
            get {
                return ResourceManager.GetString("Filesplit_PhysicalMemoryWarning", resourceCulture);
            }
        }
        
        internal static string Filesplit_Posting_Offline_ILServices {
            get {
                return ResourceManager.GetString("Filesplit_Posting_Offline_ILServices", resourceCulture);
            }
        }
        
        internal static string Filesplit_PostingExecutionFailed {
            get {
                return ResourceManager.GetString("Filesplit_PostingExecutionFailed", resourceCulture);
            }
        }
        
        internal static string FileSplit_PostingFailed {
            get {
                return ResourceManager.GetString("FileSplit_PostingFailed", resourceCulture);
            }
        }
        
        internal static string FileSplit_PostingInProgress {
            get {
                return ResourceManager.GetString("FileSplit_PostingInProgress", resourceCulture);
            }
        }
        
        internal static string FileSplit_PostingModified {
            get {
                return ResourceManager.GetString("FileSplit_PostingModified", resourceCulture);
            }
        }
        
        internal static string FileSplit_PostingPartiallyCompleted {
            get {
                return ResourceManager.GetString("FileSplit_PostingPartiallyCompleted", resourceCulture);
            }
        }
        
        internal static string FileSplit_PostingSettingModified {
            get {
                return ResourceManager.GetString("FileSplit_PostingSettingModified", resourceCulture);
            }
        }
        
        internal static string FileSplit_ProviderNotSupportedException {
            get {
                return ResourceManager.GetString("FileSplit_ProviderNotSupportedException", resourceCulture);
            }
        }
        
        internal static string FileSplit_PublicationTitleInvalidCharacters {
            get {
                return ResourceManager.GetString("FileSplit_PublicationTitleInvalidCharacters", resourceCulture);
            }
        }
        
        internal static string FileSplit_PublicationTitleLengthExceeded {
            get {
                return ResourceManager.GetString("FileSplit_PublicationTitleLengthExceeded", resourceCulture);
            }
        }
        
        internal static string FileSplit_PublicationTitleRequired {
            get {
                return ResourceManager.GetString("FileSplit_PublicationTitleRequired", resourceCulture);
            }
        }
        
        internal static string Filesplit_Rollback_Offline_ILServices {
            get {
                return ResourceManager.GetString("Filesplit_Rollback_Offline_ILServices", resourceCulture);
            }
        }
        
        internal static string FileSplit_RollbackError {
            get {
                return ResourceManager.GetString("FileSplit_RollbackError", resourceCulture);
            }
        }
        
        internal static string FileSplit_RolledBackFailed_NoLogsGenerated {
            get {
                return ResourceManager.GetString("FileSplit_RolledBackFailed_NoLogsGenerated", resourceCulture);
            }
        }
        
        internal static string FileSplit_SaveAsDraftFailed {
            get {
                return ResourceManager.GetString("FileSplit_SaveAsDraftFailed", resourceCulture);
            }
        }
        
        internal static string FileSplit_SaveFail {
            get {
                return ResourceManager.GetString("FileSplit_SaveFail", resourceCulture);
            }
        }
        
        internal static string FileSplit_TargetFolderPath {
            get {
                return ResourceManager.GetString("FileSplit_TargetFolderPath", resourceCulture);
            }
        }
        
        internal static string FileSplit_TargetFolderPathNotExisting {
            get {
                return ResourceManager.GetString("FileSplit_TargetFolderPathNotExisting", resourceCulture);
            }
        }
        
        internal static string FileSplit_TemplateFieldValueUniqueFieldValueEditNotAllowed {
            get {
                return ResourceManager.GetString("FileSplit_TemplateFieldValueUniqueFieldValueEditNotAllowed", resourceCulture);
            }
        }
        
        internal static string FileSplit_TemplateFileInvalidFileFormat {
            get {
                return ResourceManager.GetString("FileSplit_TemplateFileInvalidFileFormat", resourceCulture);
            }
        }
        
        internal static string FileSplit_TemplateFileNoDelimiters {
            get {
                return ResourceManager.GetString("FileSplit_TemplateFileNoDelimiters", resourceCulture);
            }
        }
        
        internal static string FileSplit_TemplateFileNoFields {
            get {
                return ResourceManager.GetString("FileSplit_TemplateFileNoFields", resourceCulture);
            }
        }
        
        internal static string FileSplit_TemplateFileNotFound {
            get {
                return ResourceManager.GetString("FileSplit_TemplateFileNotFound", resourceCulture);
            }
        }
        
        internal static string FileSplit_TemplateFilePathReadOnly {
            get {
                return ResourceManager.GetString("FileSplit_TemplateFilePathReadOnly", resourceCulture);
            }
        }
        
        internal static string FileSplit_TemplateFolderDataFileFileNotMatch {
            get {
                return ResourceManager.GetString("FileSplit_TemplateFolderDataFileFileNotMatch", resourceCulture);
            }
        }
        
        internal static string FileSplit_TemplateFolderNoFileExists {
            get {
                return ResourceManager.GetString("FileSplit_TemplateFolderNoFileExists", resourceCulture);
            }
        }
        
        internal static string FileSplit_TemplateFolderZeroKBFile {
            get {
                return ResourceManager.GetString("FileSplit_TemplateFolderZeroKBFile", resourceCulture);
            }
        }
        
        internal static string Filesplit_TooBigSharedPath {
            get {
                return ResourceManager.GetString("Filesplit_TooBigSharedPath", resourceCulture);
            }
        }
        
        internal static string FileSplit_TotalPagesAllocatedHigher {
            get {
                return ResourceManager.GetString("FileSplit_TotalPagesAllocatedHigher", resourceCulture);
            }
        }
        
        internal static string FileSplit_TotalRowsExceedsLimit {
            get {
                return ResourceManager.GetString("FileSplit_TotalRowsExceedsLimit", resourceCulture);
            }
        }
        
        internal static string FileSplit_TruncatedReplacedFileInvalid {
            get {
                return ResourceManager.GetString("FileSplit_TruncatedReplacedFileInvalid", resourceCulture);
            }
        }
        
        internal static string FileSplit_TypedDelimiterEmpty {
            get {
                return ResourceManager.GetString("FileSplit_TypedDelimiterEmpty", resourceCulture);
            }
        }
        
        internal static string FileSplit_TypedDelimiterNotAlphaNumeric {
            get {
                return ResourceManager.GetString("FileSplit_TypedDelimiterNotAlphaNumeric", resourceCulture);
            }
        }
        
        internal static string FileSplit_TypedDelimiterSpaceNotAllowed {
            get {
                return ResourceManager.GetString("FileSplit_TypedDelimiterSpaceNotAllowed", resourceCulture);
            }
        }
        
        internal static string FileSplit_TypedDelimiterTooBig {
            get {
                return ResourceManager.GetString("FileSplit_TypedDelimiterTooBig", resourceCulture);
            }
        }
        
        internal static string FileSplit_TypedDelimiterTooSmall {
            get {
                return ResourceManager.GetString("FileSplit_TypedDelimiterTooSmall", resourceCulture);
            }
        }
        
        internal static string FileSplit_UnableToFindDocument {
            get {
                return ResourceManager.GetString("FileSplit_UnableToFindDocument", resourceCulture);
            }
        }
        
        internal static string FileSplit_UnableToFindFolder {
            get {
                return ResourceManager.GetString("FileSplit_UnableToFindFolder", resourceCulture);
            }
        }
        
        internal static string FileSplit_UnableToFindGroup {
            get {
                return ResourceManager.GetString("FileSplit_UnableToFindGroup", resourceCulture);
            }
        }
        
        internal static string FileSplit_UnableToFindInWord {
            get {
                return ResourceManager.GetString("FileSplit_UnableToFindInWord", resourceCulture);
            }
        }
        
        internal static string FileSplit_UnableToFindPublication {
            get {
                return ResourceManager.GetString("FileSplit_UnableToFindPublication", resourceCulture);
            }
        }
        
        internal static string FileSplit_UnableToGeneratePDF {
            get {
                return ResourceManager.GetString("FileSplit_UnableToGeneratePDF", resourceCulture);
            }
        }
        
        internal static string FileSplit_UniqueIdentifierPrefix {
            get {
                return ResourceManager.GetString("FileSplit_UniqueIdentifierPrefix", resourceCulture);
            }
        }
        
        internal static string FileSplit_UniqueIdNotFound {
            get {
                return ResourceManager.GetString("FileSplit_UniqueIdNotFound", resourceCulture);
            }
        }
        
        internal static string FileSplit_ValueSerGroupNameRequired {
            get {
                return ResourceManager.GetString("FileSplit_ValueSerGroupNameRequired", resourceCulture);
            }
        }
        
        internal static string FileSplit_ValueSetEnterSaveLocalPath {
            get {
                return ResourceManager.GetString("FileSplit_ValueSetEnterSaveLocalPath", resourceCulture);
            }
        }
        
        internal static string FileSplit_ValueSetFolderNameRequired {
            get {
                return ResourceManager.GetString("FileSplit_ValueSetFolderNameRequired", resourceCulture);
            }
        }
        
        internal static string FileSplit_ValueSetSaveLocalPathReadOnly {
            get {
                return ResourceManager.GetString("FileSplit_ValueSetSaveLocalPathReadOnly", resourceCulture);
            }
        }
        
        internal static string FileSplit_ValueSetWorkspaceIdRequired {
            get {
                return ResourceManager.GetString("FileSplit_ValueSetWorkspaceIdRequired", resourceCulture);
            }
        }
        
        internal static string FileSplit_WithError {
            get {
                return ResourceManager.GetString("FileSplit_WithError", resourceCulture);
            }
        }
        
        internal static string FileSplit_WithError_New {
            get {
                return ResourceManager.GetString("FileSplit_WithError_New", resourceCulture);
            }
        }
        
        internal static string FileSplit_WithError_Part1 {
            get {
                return ResourceManager.GetString("FileSplit_WithError_Part1", resourceCulture);
            }
        }
        
        internal static string FileSplit_WithError_Part2 {
            get {
                return ResourceManager.GetString("FileSplit_WithError_Part2", resourceCulture);
            }
        }
        
        internal static string FileSplit_WithError_Part3 {
            get {
                return ResourceManager.GetString("FileSplit_WithError_Part3", resourceCulture);
            }
        }
    }
}
