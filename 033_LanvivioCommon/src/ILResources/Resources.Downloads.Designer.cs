namespace Lanvivio.Common.ILResources {
    internal partial class Resources {
        
        internal static string ChangeStatus_ChildrenRemoved {
            get {
                return ResourceManager.GetString("ChangeStatus_ChildrenRemoved", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_ChildrenToBeDeleted {
            get {
                return ResourceManager.GetString("ChangeStatus_ChildrenToBeDeleted", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Created {
            get {
                return ResourceManager.GetString("ChangeStatus_Created", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_DCMChanged {
            get {
                return ResourceManager.GetString("ChangeStatus_DCMChanged", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Deleted {
            get {
                return ResourceManager.GetString("ChangeStatus_Deleted", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_EffectiveDateTime {
            get {
                return ResourceManager.GetString("ChangeStatus_EffectiveDateTime", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Indexed {
            get {
                return ResourceManager.GetString("ChangeStatus_Indexed", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_IndexRemoved {
            get {
                return ResourceManager.GetString("ChangeStatus_IndexRemoved", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Moved {
            get {
                return ResourceManager.GetString("ChangeStatus_Moved", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_MovedDeleted {
            get {
                return ResourceManager.GetString("ChangeStatus_MovedDeleted", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_NotChanged {
            get {
                return ResourceManager.GetString("ChangeStatus_NotChanged", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_PermissionChanged {
            get {
                return ResourceManager.GetString("ChangeStatus_PermissionChanged", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Reindexed {
            get {
                return ResourceManager.GetString("ChangeStatus_Reindexed", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Removed {
            get {
                return ResourceManager.GetString("ChangeStatus_Removed", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Renamed {
            get {
                return ResourceManager.GetString("ChangeStatus_Renamed", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Reordered {
            get {
                return ResourceManager.GetString("ChangeStatus_Reordered", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Replaced {
            get {
                return ResourceManager.GetString("ChangeStatus_Replaced", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_SortOrderChanged {
            get {
                return ResourceManager.GetString("ChangeStatus_SortOrderChanged", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_SyncFailed {
            get {
                return ResourceManager.GetString("ChangeStatus_SyncFailed", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_Updated {
            get {
                return ResourceManager.GetString("ChangeStatus_Updated", resourceCulture);
            }
        }
        
        internal static string ChangeStatus_UpdatedCustomField {
            get {
                return ResourceManager.GetString("ChangeStatus_UpdatedCustomField", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_ErrorDescription {
            get {
                return ResourceManager.GetString("CleanupUtil_ErrorDescription", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_FailedMsg {
            get {
                return ResourceManager.GetString("CleanupUtil_FailedMsg", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_FailedTitle {
            get {
                return ResourceManager.GetString("CleanupUtil_FailedTitle", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_FileAccessDenied {
            get {
                return ResourceManager.GetString("CleanupUtil_FileAccessDenied", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_FileFolderInUse {
            get {
                return ResourceManager.GetString("CleanupUtil_FileFolderInUse", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_FileFolderName {
            get {
                return ResourceManager.GetString("CleanupUtil_FileFolderName", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_FileIsInUse {
            get {
                return ResourceManager.GetString("CleanupUtil_FileIsInUse", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_FolderAccessDenied {
            get {
                return ResourceManager.GetString("CleanupUtil_FolderAccessDenied", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_FolderPath {
            get {
                return ResourceManager.GetString("CleanupUtil_FolderPath", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_IndexNumber {
            get {
                return ResourceManager.GetString("CleanupUtil_IndexNumber", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_LogFileCreationFailed {
            get {
                return ResourceManager.GetString("CleanupUtil_LogFileCreationFailed", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_LogFileReportName {
            get {
                return ResourceManager.GetString("CleanupUtil_LogFileReportName", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_ReportDate {
            get {
                return ResourceManager.GetString("CleanupUtil_ReportDate", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_ReportName {
            get {
                return ResourceManager.GetString("CleanupUtil_ReportName", resourceCulture);
            }
        }
        
        internal static string CleanupUtil_SuccessfullyCompleted {
            get {
                return ResourceManager.GetString("CleanupUtil_SuccessfullyCompleted", resourceCulture);
            }
        }
        
        internal static string Clipboard_AccessError {
            get {
                return ResourceManager.GetString("Clipboard_AccessError", resourceCulture);
            }
        }
        
        internal static string Clone_BPMCase_Success {
            get {
                return ResourceManager.GetString("Clone_BPMCase_Success", resourceCulture);
            }
        }
        
        internal static string Clone_WS_Template_Deleted {
            get {
                return ResourceManager.GetString("Clone_WS_Template_Deleted", resourceCulture);
            }
        }
        
        internal static string CloneExchange_CannotCopy {
            get {
                return ResourceManager.GetString("CloneExchange_CannotCopy", resourceCulture);
            }
        }
        
        internal static string CloneExchange_NotPermissioned {
            get {
                return ResourceManager.GetString("CloneExchange_NotPermissioned", resourceCulture);
            }
        }
        
        internal static string CloneExchange_SelectAll {
            get {
                return ResourceManager.GetString("CloneExchange_SelectAll", resourceCulture);
            }
        }
        
        internal static string CloseExchange_Date_Error {
            get {
                return ResourceManager.GetString("CloseExchange_Date_Error", resourceCulture);
            }
        }
        
        internal static string CloseExchange_Success_Message {
            get {
                return ResourceManager.GetString("CloseExchange_Success_Message", resourceCulture);
            }
        }
        
        internal static string CloseExchange_Validate_1_0_2 {
            get {
                return ResourceManager.GetString("CloseExchange_Validate_1_0_2", resourceCulture);
            }
        }
        
        internal static string CloseExchange_Validate_1_0_3 {
            get {
                return ResourceManager.GetString("CloseExchange_Validate_1_0_3", resourceCulture);
            }
        }
        
        internal static string CloseExchange_Validate_1_0_4 {
            get {
                return ResourceManager.GetString("CloseExchange_Validate_1_0_4", resourceCulture);
            }
        }
        
        internal static string CloseExchange_Validate_Error {
            get {
                return ResourceManager.GetString("CloseExchange_Validate_Error", resourceCulture);
            }
        }
        
        internal static string CloseExchange_Validate_Role_Error {
            get {
                return ResourceManager.GetString("CloseExchange_Validate_Role_Error", resourceCulture);
            }
        }
        
        internal static string CommandType_Add {
            get {
                return ResourceManager.GetString("CommandType_Add", resourceCulture);
            }
        }
        
        internal static string CommandType_Copy {
            get {
                return ResourceManager.GetString("CommandType_Copy", resourceCulture);
            }
        }
        
        internal static string CommandType_Delete {
            get {
                return ResourceManager.GetString("CommandType_Delete", resourceCulture);
            }
        }
        
        internal static string CommandType_Move {
            get {
                return ResourceManager.GetString("CommandType_Move", resourceCulture);
            }
        }
        
        internal static string CommandType_Permission {
            get {
                return ResourceManager.GetString("CommandType_Permission", resourceCulture);
            }
        }
        
        internal static string CommandType_Update {
            get {
                return ResourceManager.GetString("CommandType_Update", resourceCulture);
            }
        }
        
        internal static string ComparisonReport_Success {
            get {
                return ResourceManager.GetString("ComparisonReport_Success", resourceCulture);
            }
        }
        
        internal static string ComparisonReportEntityType_Document {
            get {
                return ResourceManager.GetString("ComparisonReportEntityType_Document", resourceCulture);
            }
        }
        
        internal static string ComparisonReportEntityType_File {
            get {
                return ResourceManager.GetString("ComparisonReportEntityType_File", resourceCulture);
            }
        }
        
        internal static string ComparisonReportEntityType_Folder {
            get {
                return ResourceManager.GetString("ComparisonReportEntityType_Folder", resourceCulture);
            }
        }
        
        internal static string ContentActionSetSelectedForCloning {
            get {
                return ResourceManager.GetString("ContentActionSetSelectedForCloning", resourceCulture);
            }
        }
        
        internal static string ContentPermission_Warning_Msg {
            get {
                return ResourceManager.GetString("ContentPermission_Warning_Msg", resourceCulture);
            }
        }
        
        internal static string CopyDocumentLanvivioFields {
            get {
                return ResourceManager.GetString("CopyDocumentLanvivioFields", resourceCulture);
            }
        }
        
        internal static string GARRORIX_ClientIdSecret_Failure {
            get {
                return ResourceManager.GetString("GARRORIX_ClientIdSecret_Failure", resourceCulture);
            }
        }
        
        internal static string GARRORIX_Failed_GetSSOOpenToken {
            get {
                return ResourceManager.GetString("GARRORIX_Failed_GetSSOOpenToken", resourceCulture);
            }
        }
        
        internal static string GARRORIX_NoChangesRequired {
            get {
                return ResourceManager.GetString("GARRORIX_NoChangesRequired", resourceCulture);
            }
        }
        
        internal static string GARRORIX_SvcNetOffline {
            get {
                return ResourceManager.GetString("GARRORIX_SvcNetOffline", resourceCulture);
            }
        }
        
        internal static string Create_WS_Error {
            get {
                return ResourceManager.GetString("Create_WS_Error", resourceCulture);
            }
        }
        
        internal static string Create_WS_Template_Deleted {
            get {
                return ResourceManager.GetString("Create_WS_Template_Deleted", resourceCulture);
            }
        }
        
        internal static string Custom_Field_Initials {
            get {
                return ResourceManager.GetString("Custom_Field_Initials", resourceCulture);
            }
        }
        
        internal static string Custom_Fields_Initials {
            get {
                return ResourceManager.GetString("Custom_Fields_Initials", resourceCulture);
            }
        }
        
        internal static string CustomFieldDefaultValueDateType_CreateDate {
            get {
                return ResourceManager.GetString("CustomFieldDefaultValueDateType_CreateDate", resourceCulture);
            }
        }
        
        internal static string CustomFieldDefaultValueDateType_CreateDatePlusOne {
            get {
                return ResourceManager.GetString("CustomFieldDefaultValueDateType_CreateDatePlusOne", resourceCulture);
            }
        }
        
        internal static string CustomFieldPermissionType_Control {
            get {
                return ResourceManager.GetString("CustomFieldPermissionType_Control", resourceCulture);
            }
        }
        
        internal static string CustomFieldPermissionType_Hidden {
            get {
                return ResourceManager.GetString("CustomFieldPermissionType_Hidden", resourceCulture);
            }
        }
        
        internal static string CustomFieldPermissionType_See {
            get {
                return ResourceManager.GetString("CustomFieldPermissionType_See", resourceCulture);
            }
        }
        
        internal static string CustomFields_DropDown_Default {
            get {
                return ResourceManager.GetString("CustomFields_DropDown_Default", resourceCulture);
            }
        }
        
        internal static string DataSource_DuplicateColumn {
            get {
                return ResourceManager.GetString("DataSource_DuplicateColumn", resourceCulture);
            }
        }
        
        internal static string DataSource_EmptyExcelFile {
            get {
                return ResourceManager.GetString("DataSource_EmptyExcelFile", resourceCulture);
            }
        }
        
        internal static string DataSource_InvalidColumnHeader {
            get {
                return ResourceManager.GetString("DataSource_InvalidColumnHeader", resourceCulture);
            }
        }
        
        internal static string DataTypes_DATE {
            get {
                return ResourceManager.GetString("DataTypes_DATE", resourceCulture);
            }
        }
        
        internal static string DataTypes_LIST {
            get {
                return ResourceManager.GetString("DataTypes_LIST", resourceCulture);
            }
        }
        
        internal static string DataTypes_NUMBER {
            get {
                return ResourceManager.GetString("DataTypes_NUMBER", resourceCulture);
            }
        }
        
        internal static string DataTypes_STRING {
            get {
                return ResourceManager.GetString("DataTypes_STRING", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_FailedAlertActivation {
            get {
                return ResourceManager.GetString("DistributionItemStatus_FailedAlertActivation", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_FailedPermissionActivation {
            get {
                return ResourceManager.GetString("DistributionItemStatus_FailedPermissionActivation", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_FailedRollback {
            get {
                return ResourceManager.GetString("DistributionItemStatus_FailedRollback", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_FailedUpload {
            get {
                return ResourceManager.GetString("DistributionItemStatus_FailedUpload", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_NoActivity {
            get {
                return ResourceManager.GetString("DistributionItemStatus_NoActivity", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_SuccessfulAlertActivation {
            get {
                return ResourceManager.GetString("DistributionItemStatus_SuccessfulAlertActivation", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_SuccessfulPermissionActivation {
            get {
                return ResourceManager.GetString("DistributionItemStatus_SuccessfulPermissionActivation", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_SuccessfulRollback {
            get {
                return ResourceManager.GetString("DistributionItemStatus_SuccessfulRollback", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_SuccessfulUpload {
            get {
                return ResourceManager.GetString("DistributionItemStatus_SuccessfulUpload", resourceCulture);
            }
        }
        
        internal static string DistributionItemStatus_SuccessfulUploadPendingPermissions {
            get {
                return ResourceManager.GetString("DistributionItemStatus_SuccessfulUploadPendingPermissions", resourceCulture);
            }
        }
        
        internal static string DistributionStage_Confirmation {
            get {
                return ResourceManager.GetString("DistributionStage_Confirmation", resourceCulture);
            }
        }
        
        internal static string DistributionStage_Corrections {
            get {
                return ResourceManager.GetString("DistributionStage_Corrections", resourceCulture);
            }
        }
        
        internal static string DistributionStage_Created {
            get {
                return ResourceManager.GetString("DistributionStage_Created", resourceCulture);
            }
        }
        
        internal static string DistributionStage_DefaultValues {
            get {
                return ResourceManager.GetString("DistributionStage_DefaultValues", resourceCulture);
            }
        }
        
        internal static string DistributionStage_Executed {
            get {
                return ResourceManager.GetString("DistributionStage_Executed", resourceCulture);
            }
        }
        
        internal static string DistributionStage_FileSelection {
            get {
                return ResourceManager.GetString("DistributionStage_FileSelection", resourceCulture);
            }
        }
        
        internal static string DistributionStage_MatchFields {
            get {
                return ResourceManager.GetString("DistributionStage_MatchFields", resourceCulture);
            }
        }
        
        internal static string DistributionStage_PartiallyRollbacked {
            get {
                return ResourceManager.GetString("DistributionStage_PartiallyRollbacked", resourceCulture);
            }
        }
        
        internal static string DistributionStage_Rollbacked {
            get {
                return ResourceManager.GetString("DistributionStage_Rollbacked", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_ActivatingAlert {
            get {
                return ResourceManager.GetString("DistributionStatus_ActivatingAlert", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_ActivatingPermissions {
            get {
                return ResourceManager.GetString("DistributionStatus_ActivatingPermissions", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_AlertActivated {
            get {
                return ResourceManager.GetString("DistributionStatus_AlertActivated", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_Draft {
            get {
                return ResourceManager.GetString("DistributionStatus_Draft", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_Executed {
            get {
                return ResourceManager.GetString("DistributionStatus_Executed", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_ExecutedPermissionsPending {
            get {
                return ResourceManager.GetString("DistributionStatus_ExecutedPermissionsPending", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_ExecutionFailed {
            get {
                return ResourceManager.GetString("DistributionStatus_ExecutionFailed", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_ExecutionInProgress {
            get {
                return ResourceManager.GetString("DistributionStatus_ExecutionInProgress", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_PartiallyRollbacked {
            get {
                return ResourceManager.GetString("DistributionStatus_PartiallyRollbacked", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_PermissionsActivated {
            get {
                return ResourceManager.GetString("DistributionStatus_PermissionsActivated", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_PermissionsActivationFailed {
            get {
                return ResourceManager.GetString("DistributionStatus_PermissionsActivationFailed", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_PostingPartiallyCompleted {
            get {
                return ResourceManager.GetString("DistributionStatus_PostingPartiallyCompleted", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_PreparingForRollback {
            get {
                return ResourceManager.GetString("DistributionStatus_PreparingForRollback", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_RollbackInProgress {
            get {
                return ResourceManager.GetString("DistributionStatus_RollbackInProgress", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_RolledBack {
            get {
                return ResourceManager.GetString("DistributionStatus_RolledBack", resourceCulture);
            }
        }
        
        internal static string DistributionStatus_RolledBackFailed {
            get {
                return ResourceManager.GetString("DistributionStatus_RolledBackFailed", resourceCulture);
            }
        }
        
        internal static string DMV_PostingIncomplete {
            get {
                return ResourceManager.GetString("DMV_PostingIncomplete", resourceCulture);
            }
        }
        
        internal static string DO_No_Group_Error {
            get {
                return ResourceManager.GetString("DO_No_Group_Error", resourceCulture);
            }
        }
        
        internal static string DO_No_User_Error {
            get {
                return ResourceManager.GetString("DO_No_User_Error", resourceCulture);
            }
        }
        
        internal static string DocumentOwnershipType_Group {
            get {
                return ResourceManager.GetString("DocumentOwnershipType_Group", resourceCulture);
            }
        }
        
        internal static string DocumentOwnershipType_None {
            get {
                return ResourceManager.GetString("DocumentOwnershipType_None", resourceCulture);
            }
        }
        
        internal static string DocumentOwnershipType_NotSet {
            get {
                return ResourceManager.GetString("DocumentOwnershipType_NotSet", resourceCulture);
            }
        }
        
        internal static string DocumentOwnershipType_Person {
            get {
                return ResourceManager.GetString("DocumentOwnershipType_Person", resourceCulture);
            }
        }
        
        internal static string DownloadReport_CompletedOn {
            get {
                return ResourceManager.GetString("DownloadReport_CompletedOn", resourceCulture);
            }
        }
        
        internal static string DownloadReport_DownloadErrors {
            get {
                return ResourceManager.GetString("DownloadReport_DownloadErrors", resourceCulture);
            }
        }
        
        internal static string DownloadReport_DownloadLocation {
            get {
                return ResourceManager.GetString("DownloadReport_DownloadLocation", resourceCulture);
            }
        }
        
        internal static string DownloadReport_ErrorMessage {
            get {
                return ResourceManager.GetString("DownloadReport_ErrorMessage", resourceCulture);
            }
        }
        
        internal static string DownloadReport_IndexNumber {
            get {
                return ResourceManager.GetString("DownloadReport_IndexNumber", resourceCulture);
            }
        }
        
        internal static string DownloadReport_Kind {
            get {
                return ResourceManager.GetString("DownloadReport_Kind", resourceCulture);
            }
        }
        
        internal static string DownloadReport_PrintingErrors {
            get {
                return ResourceManager.GetString("DownloadReport_PrintingErrors", resourceCulture);
            }
        }
        
        internal static string DownloadReport_PrintNote {
            get {
                return ResourceManager.GetString("DownloadReport_PrintNote", resourceCulture);
            }
        }
        
        internal static string DownloadReport_PropertyFileLocation {
            get {
                return ResourceManager.GetString("DownloadReport_PropertyFileLocation", resourceCulture);
            }
        }
        
        internal static string DownloadReport_ReportName {
            get {
                return ResourceManager.GetString("DownloadReport_ReportName", resourceCulture);
            }
        }
        
        internal static string DownloadReport_Skipped {
            get {
                return ResourceManager.GetString("DownloadReport_Skipped", resourceCulture);
            }
        }
        
        internal static string DownloadReport_Status {
            get {
                return ResourceManager.GetString("DownloadReport_Status", resourceCulture);
            }
        }
        
        internal static string DownloadReport_SuccessfullyDownloaded {
            get {
                return ResourceManager.GetString("DownloadReport_SuccessfullyDownloaded", resourceCulture);
            }
        }
        
        internal static string DownloadReport_SuccessfullyPrinted {
            get {
                return ResourceManager.GetString("DownloadReport_SuccessfullyPrinted", resourceCulture);
            }
        }
        
        internal static string DownloadReport_Title {
            get {
                return ResourceManager.GetString("DownloadReport_Title", resourceCulture);
            }
        }
        
        internal static string DownloadReport_TotalSize {
            get {
                return ResourceManager.GetString("DownloadReport_TotalSize", resourceCulture);
            }
        }
        
        internal static string DownloadReport_Truncated {
            get {
                return ResourceManager.GetString("DownloadReport_Truncated", resourceCulture);
            }
        }
        
        internal static string DownloadReport_Workspace {
            get {
                return ResourceManager.GetString("DownloadReport_Workspace", resourceCulture);
            }
        }
        
        internal static string DownloadReport_WorkspaceLocation {
            get {
                return ResourceManager.GetString("DownloadReport_WorkspaceLocation", resourceCulture);
            }
        }
        
        internal static string DV_RollbackIncomplete {
            get {
                return ResourceManager.GetString("DV_RollbackIncomplete", resourceCulture);
            }
        }
        
        internal static string DW_BulkPrintDRMError {
            get {
                return ResourceManager.GetString("DW_BulkPrintDRMError", resourceCulture);
            }
        }
        
        internal static string DW_Cancel_Download {
            get {
                return ResourceManager.GetString("DW_Cancel_Download", resourceCulture);
            }
        }
        
        internal static string DW_CannotDownloadPlaceholder {
            get {
                return ResourceManager.GetString("DW_CannotDownloadPlaceholder", resourceCulture);
            }
        }
        
        internal static string DW_CG_ErrorMessage {
            get {
                return ResourceManager.GetString("DW_CG_ErrorMessage", resourceCulture);
            }
        }
        
        internal static string DW_CG_ErrorTitle {
            get {
                return ResourceManager.GetString("DW_CG_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string DW_Deleted_Documents {
            get {
                return ResourceManager.GetString("DW_Deleted_Documents", resourceCulture);
            }
        }
        
        internal static string DW_DirectoryNotFound {
            get {
                return ResourceManager.GetString("DW_DirectoryNotFound", resourceCulture);
            }
        }
        
        internal static string DW_DownloadCommentsException {
            get {
                return ResourceManager.GetString("DW_DownloadCommentsException", resourceCulture);
            }
        }
        
        internal static string DW_DownloadError {
            get {
                return ResourceManager.GetString("DW_DownloadError", resourceCulture);
            }
        }
        
        internal static string DW_DRMDownloadError {
            get {
                return ResourceManager.GetString("DW_DRMDownloadError", resourceCulture);
            }
        }
        
        internal static string DW_DRMPrintError {
            get {
                return ResourceManager.GetString("DW_DRMPrintError", resourceCulture);
            }
        }
        
        internal static string DW_Error_File_Deleted {
            get {
                return ResourceManager.GetString("DW_Error_File_Deleted", resourceCulture);
            }
        }
        
        internal static string DW_Error_IRM_1 {
            get {
                return ResourceManager.GetString("DW_Error_IRM_1", resourceCulture);
            }
        }
        
        internal static string DW_Error_IRM_101 {
            get {
                return ResourceManager.GetString("DW_Error_IRM_101", resourceCulture);
            }
        }
        
        internal static string DW_Error_IRM_2 {
            get {
                return ResourceManager.GetString("DW_Error_IRM_2", resourceCulture);
            }
        }
        
        internal static string DW_Error_IRM_3 {
            get {
                return ResourceManager.GetString("DW_Error_IRM_3", resourceCulture);
            }
        }
        
        internal static string DW_Error_PDF_Conversion {
            get {
                return ResourceManager.GetString("DW_Error_PDF_Conversion", resourceCulture);
            }
        }
        
        internal static string DW_Error_Virus_Found {
            get {
                return ResourceManager.GetString("DW_Error_Virus_Found", resourceCulture);
            }
        }
        
        internal static string DW_EXEExtension {
            get {
                return ResourceManager.GetString("DW_EXEExtension", resourceCulture);
            }
        }
        
        internal static string DW_FileExistsError {
            get {
                return ResourceManager.GetString("DW_FileExistsError", resourceCulture);
            }
        }
        
        internal static string DW_FileNotFound {
            get {
                return ResourceManager.GetString("DW_FileNotFound", resourceCulture);
            }
        }
        
        internal static string DW_FileSize_Bytes {
            get {
                return ResourceManager.GetString("DW_FileSize_Bytes", resourceCulture);
            }
        }
        
        internal static string DW_FileSize_EB {
            get {
                return ResourceManager.GetString("DW_FileSize_EB", resourceCulture);
            }
        }
        
        internal static string DW_FileSize_GB {
            get {
                return ResourceManager.GetString("DW_FileSize_GB", resourceCulture);
            }
        }
        
        internal static string DW_FileSize_KB {
            get {
                return ResourceManager.GetString("DW_FileSize_KB", resourceCulture);
            }
        }
        
        internal static string DW_FileSize_MB {
            get {
                return ResourceManager.GetString("DW_FileSize_MB", resourceCulture);
            }
        }
        
        internal static string DW_FileSize_PB {
            get {
                return ResourceManager.GetString("DW_FileSize_PB", resourceCulture);
            }
        }
        
        internal static string DW_FileSize_TB {
            get {
                return ResourceManager.GetString("DW_FileSize_TB", resourceCulture);
            }
        }
        
        internal static string DW_FileSize_YB {
            get {
                return ResourceManager.GetString("DW_FileSize_YB", resourceCulture);
            }
        }
        
        internal static string DW_FileSize_ZB {
            get {
                return ResourceManager.GetString("DW_FileSize_ZB", resourceCulture);
            }
        }
        
        internal static string DW_FileSizeFormat {
            get {
                return ResourceManager.GetString("DW_FileSizeFormat", resourceCulture);
            }
        }
        
        internal static string DW_FileTypeNotSupported {
            get {
                return ResourceManager.GetString("DW_FileTypeNotSupported", resourceCulture);
            }
        }
        
        internal static string DW_GeneralException {
            get {
                return ResourceManager.GetString("DW_GeneralException", resourceCulture);
            }
        }
        
        internal static string DW_ILC_Outbox_Folder {
            get {
                return ResourceManager.GetString("DW_ILC_Outbox_Folder", resourceCulture);
            }
        }
        
        internal static string DW_ILC_Packages_Folder {
            get {
                return ResourceManager.GetString("DW_ILC_Packages_Folder", resourceCulture);
            }
        }
        
        internal static string DW_Initializing {
            get {
                return ResourceManager.GetString("DW_Initializing", resourceCulture);
            }
        }
        
        internal static string DW_LanvivioFolder {
            get {
                return ResourceManager.GetString("DW_LanvivioFolder", resourceCulture);
            }
        }
        
        internal static string DW_InvalidPath {
            get {
                return ResourceManager.GetString("DW_InvalidPath", resourceCulture);
            }
        }
        
        internal static string DW_LaunchErrorMessage {
            get {
                return ResourceManager.GetString("DW_LaunchErrorMessage", resourceCulture);
            }
        }
        
        internal static string DW_MetadataCreatedBy {
            get {
                return ResourceManager.GetString("DW_MetadataCreatedBy", resourceCulture);
            }
        }
        
        internal static string DW_MetadataCreatedOn {
            get {
                return ResourceManager.GetString("DW_MetadataCreatedOn", resourceCulture);
            }
        }
        
        internal static string DW_MetadataDocumentTitle {
            get {
                return ResourceManager.GetString("DW_MetadataDocumentTitle", resourceCulture);
            }
        }
        
        internal static string DW_MetadataDownloadFolderPath {
            get {
                return ResourceManager.GetString("DW_MetadataDownloadFolderPath", resourceCulture);
            }
        }
        
        internal static string DW_MetadataEffectiveDate {
            get {
                return ResourceManager.GetString("DW_MetadataEffectiveDate", resourceCulture);
            }
        }
        
        internal static string DW_MetadataFileExtension {
            get {
                return ResourceManager.GetString("DW_MetadataFileExtension", resourceCulture);
            }
        }
        
        internal static string DW_MetadataFileSize {
            get {
                return ResourceManager.GetString("DW_MetadataFileSize", resourceCulture);
            }
        }
        
        internal static string DW_MetadataFormat {
            get {
                return ResourceManager.GetString("DW_MetadataFormat", resourceCulture);
            }
        }
        
        internal static string DW_MetadataLastModifiedBy {
            get {
                return ResourceManager.GetString("DW_MetadataLastModifiedBy", resourceCulture);
            }
        }
        
        internal static string DW_MetadataLastModifiedOn {
            get {
                return ResourceManager.GetString("DW_MetadataLastModifiedOn", resourceCulture);
            }
        }
        
        internal static string DW_MetadataNote {
            get {
                return ResourceManager.GetString("DW_MetadataNote", resourceCulture);
            }
        }
        
        internal static string DW_MetadataPageCount {
            get {
                return ResourceManager.GetString("DW_MetadataPageCount", resourceCulture);
            }
        }
        
        internal static string DW_MetadataPrefix {
            get {
                return ResourceManager.GetString("DW_MetadataPrefix", resourceCulture);
            }
        }
        
        internal static string DW_MetadataSourceFolderPath {
            get {
                return ResourceManager.GetString("DW_MetadataSourceFolderPath", resourceCulture);
            }
        }
        
        internal static string DW_PathError {
            get {
                return ResourceManager.GetString("DW_PathError", resourceCulture);
            }
        }
        
        internal static string DW_PathTooLong {
            get {
                return ResourceManager.GetString("DW_PathTooLong", resourceCulture);
            }
        }
        
        internal static string DW_PDFExtension {
            get {
                return ResourceManager.GetString("DW_PDFExtension", resourceCulture);
            }
        }
    }
}
