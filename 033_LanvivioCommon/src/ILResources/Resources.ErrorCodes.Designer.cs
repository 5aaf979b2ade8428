namespace Lanvivio.Common.ILResources {
    internal partial class Resources {

        internal static string FileSplit_WithError_Part4 {
            get {
                return ResourceManager.GetString("FileSplit_WithError_Part4", resourceCulture);
            }
        }

        internal static string FileSplit_WithErrorOld {
            get {
                return ResourceManager.GetString("FileSplit_WithErrorOld", resourceCulture);
            }
        }

        internal static string FileSplit_WorkspaceIdRequired {
            get {
                return ResourceManager.GetString("FileSplit_WorkspaceIdRequired", resourceCulture);
            }
        }

        internal static string FileSplit_WorkspaceNotFoundWithSpecifiedID {
            get {
                return ResourceManager.GetString("FileSplit_WorkspaceNotFoundWithSpecifiedID", resourceCulture);
            }
        }

        internal static string FileSplit_WorkspaceNotSelected {
            get {
                return ResourceManager.GetString("FileSplit_WorkspaceNotSelected", resourceCulture);
            }
        }

        internal static string FileSplit_X5FileNameInvalidCharacters {
            get {
                return ResourceManager.GetString("FileSplit_X5FileNameInvalidCharacters", resourceCulture);
            }
        }

        internal static string FileSplit_X5FileNameLengthExceeded {
            get {
                return ResourceManager.GetString("FileSplit_X5FileNameLengthExceeded", resourceCulture);
            }
        }

        internal static string FileSplit_X5FolderNameInvalidCharacters {
            get {
                return ResourceManager.GetString("FileSplit_X5FolderNameInvalidCharacters", resourceCulture);
            }
        }

        internal static string FileSplitPermissions_CONTROL {
            get {
                return ResourceManager.GetString("FileSplitPermissions_CONTROL", resourceCulture);
            }
        }

        internal static string FileSplitPermissions_SEE {
            get {
                return ResourceManager.GetString("FileSplitPermissions_SEE", resourceCulture);
            }
        }

        internal static string FilterTypes_AllItems {
            get {
                return ResourceManager.GetString("FilterTypes_AllItems", resourceCulture);
            }
        }

        internal static string FilterTypes_Exchanges {
            get {
                return ResourceManager.GetString("FilterTypes_Exchanges", resourceCulture);
            }
        }

        internal static string FilterTypes_Templates {
            get {
                return ResourceManager.GetString("FilterTypes_Templates", resourceCulture);
            }
        }

        internal static string FilterTypes_Workingsets {
            get {
                return ResourceManager.GetString("FilterTypes_Workingsets", resourceCulture);
            }
        }

        internal static string FirstName_LastName_Format {
            get {
                return ResourceManager.GetString("FirstName_LastName_Format", resourceCulture);
            }
        }

        internal static string FolderPermissions_CannotDelete {
            get {
                return ResourceManager.GetString("FolderPermissions_CannotDelete", resourceCulture);
            }
        }

        internal static string FolderPermissionsNotApplied {
            get {
                return ResourceManager.GetString("FolderPermissionsNotApplied", resourceCulture);
            }
        }

        internal static string FolderPermissionsNotAppliedTitle {
            get {
                return ResourceManager.GetString("FolderPermissionsNotAppliedTitle", resourceCulture);
            }
        }

        internal static string FP_Override {
            get {
                return ResourceManager.GetString("FP_Override", resourceCulture);
            }
        }

        internal static string FP_PermisionSelectedDocuments {
            get {
                return ResourceManager.GetString("FP_PermisionSelectedDocuments", resourceCulture);
            }
        }

        internal static string FRB_RollbackErr {
            get {
                return ResourceManager.GetString("FRB_RollbackErr", resourceCulture);
            }
        }

        internal static string FS_AssigningPermissions {
            get {
                return ResourceManager.GetString("FS_AssigningPermissions", resourceCulture);
            }
        }

        internal static string FS_BegunPosting {
            get {
                return ResourceManager.GetString("FS_BegunPosting", resourceCulture);
            }
        }

        internal static string FS_CleaningUpTempFiles {
            get {
                return ResourceManager.GetString("FS_CleaningUpTempFiles", resourceCulture);
            }
        }

        internal static string FS_Freeze_Failed {
            get {
                return ResourceManager.GetString("FS_Freeze_Failed", resourceCulture);
            }
        }

        internal static string FS_Freeze_Postings_Failed {
            get {
                return ResourceManager.GetString("FS_Freeze_Postings_Failed", resourceCulture);
            }
        }

        internal static string FS_Freeze_Rollback_Failed {
            get {
                return ResourceManager.GetString("FS_Freeze_Rollback_Failed", resourceCulture);
            }
        }

        internal static string FS_NetworkConnectivityError {
            get {
                return ResourceManager.GetString("FS_NetworkConnectivityError", resourceCulture);
            }
        }

        internal static string FS_PageNumerSuffix {
            get {
                return ResourceManager.GetString("FS_PageNumerSuffix", resourceCulture);
            }
        }

        internal static string FS_PostingSaveErrorMsg {
            get {
                return ResourceManager.GetString("FS_PostingSaveErrorMsg", resourceCulture);
            }
        }

        internal static string FS_ProcessingAlerts {
            get {
                return ResourceManager.GetString("FS_ProcessingAlerts", resourceCulture);
            }
        }

        internal static string FS_ProgressMessageActivatingAlert {
            get {
                return ResourceManager.GetString("FS_ProgressMessageActivatingAlert", resourceCulture);
            }
        }

        internal static string FS_ProgressMessageCreatingDelimiterPostingItems {
            get {
                return ResourceManager.GetString("FS_ProgressMessageCreatingDelimiterPostingItems", resourceCulture);
            }
        }

        internal static string FS_ProgressMessageCreatingPostingItems {
            get {
                return ResourceManager.GetString("FS_ProgressMessageCreatingPostingItems", resourceCulture);
            }
        }

        internal static string FS_ProgressMessageCreatingReports {
            get {
                return ResourceManager.GetString("FS_ProgressMessageCreatingReports", resourceCulture);
            }
        }

        internal static string FS_ProgressMessagePreparingForRollback {
            get {
                return ResourceManager.GetString("FS_ProgressMessagePreparingForRollback", resourceCulture);
            }
        }

        internal static string FS_ProgressMessagePreparingPostings {
            get {
                return ResourceManager.GetString("FS_ProgressMessagePreparingPostings", resourceCulture);
            }
        }

        internal static string FS_ProgressMessageValidatingPostingItems {
            get {
                return ResourceManager.GetString("FS_ProgressMessageValidatingPostingItems", resourceCulture);
            }
        }

        internal static string FS_RetrievingPermissions {
            get {
                return ResourceManager.GetString("FS_RetrievingPermissions", resourceCulture);
            }
        }

        internal static string FS_RollBackProgress {
            get {
                return ResourceManager.GetString("FS_RollBackProgress", resourceCulture);
            }
        }

        internal static string FS_SavingAsDraft {
            get {
                return ResourceManager.GetString("FS_SavingAsDraft", resourceCulture);
            }
        }

        internal static string FS_SendingAlerts {
            get {
                return ResourceManager.GetString("FS_SendingAlerts", resourceCulture);
            }
        }

        internal static string FS_SessionExpiredError {
            get {
                return ResourceManager.GetString("FS_SessionExpiredError", resourceCulture);
            }
        }

        internal static string FS_UploadProgress {
            get {
                return ResourceManager.GetString("FS_UploadProgress", resourceCulture);
            }
        }

        internal static string GenerateAlertStatus_Completed {
            get {
                return ResourceManager.GetString("GenerateAlertStatus_Completed", resourceCulture);
            }
        }

        internal static string GroupDefaultFolderType_CreateWithinFolder {
            get {
                return ResourceManager.GetString("GroupDefaultFolderType_CreateWithinFolder", resourceCulture);
            }
        }

        internal static string GroupDefaultFolderType_None {
            get {
                return ResourceManager.GetString("GroupDefaultFolderType_None", resourceCulture);
            }
        }

        internal static string GroupDefaultFolderType_SelectedFolder {
            get {
                return ResourceManager.GetString("GroupDefaultFolderType_SelectedFolder", resourceCulture);
            }
        }

        internal static string GroupImport_SkippedGroups {
            get {
                return ResourceManager.GetString("GroupImport_SkippedGroups", resourceCulture);
            }
        }

        internal static string i {
            get {
                return ResourceManager.GetString("i", resourceCulture);
            }
        }

        internal static string IL_1_01_001 {
            get {
                return ResourceManager.GetString("IL_1_01_001", resourceCulture);
            }
        }

        internal static string IL_1_1_99 {
            get {
                return ResourceManager.GetString("IL_1_1_99", resourceCulture);
            }
        }

        internal static string IL_1_50_1 {
            get {
                return ResourceManager.GetString("IL_1_50_1", resourceCulture);
            }
        }

        internal static string IL_1_50_1_Print {
            get {
                return ResourceManager.GetString("IL_1_50_1_Print", resourceCulture);
            }
        }

        internal static string IL_1_50_2 {
            get {
                return ResourceManager.GetString("IL_1_50_2", resourceCulture);
            }
        }

        internal static string IL_1_50_3 {
            get {
                return ResourceManager.GetString("IL_1_50_3", resourceCulture);
            }
        }

        internal static string IL_2_002_001 {
            get {
                return ResourceManager.GetString("IL_2_002_001", resourceCulture);
            }
        }

        internal static string IL_2_003_001 {
            get {
                return ResourceManager.GetString("IL_2_003_001", resourceCulture);
            }
        }

        internal static string IL_2_13_001 {
            get {
                return ResourceManager.GetString("IL_2_13_001", resourceCulture);
            }
        }

        internal static string IL_2_13_002 {
            get {
                return ResourceManager.GetString("IL_2_13_002", resourceCulture);
            }
        }

        internal static string IL_2_13_003 {
            get {
                return ResourceManager.GetString("IL_2_13_003", resourceCulture);
            }
        }

        internal static string IL_2_13_004 {
            get {
                return ResourceManager.GetString("IL_2_13_004", resourceCulture);
            }
        }

        internal static string IL_2_13_005 {
            get {
                return ResourceManager.GetString("IL_2_13_005", resourceCulture);
            }
        }

        internal static string IL_2_13_006 {
            get {
                return ResourceManager.GetString("IL_2_13_006", resourceCulture);
            }
        }

        internal static string IL_2_13_007 {
            get {
                return ResourceManager.GetString("IL_2_13_007", resourceCulture);
            }
        }

        internal static string IL_2_13_008 {
            get {
                return ResourceManager.GetString("IL_2_13_008", resourceCulture);
            }
        }

        internal static string IL_2_13_009 {
            get {
                return ResourceManager.GetString("IL_2_13_009", resourceCulture);
            }
        }

        internal static string IL_2_13_010 {
            get {
                return ResourceManager.GetString("IL_2_13_010", resourceCulture);
            }
        }

        internal static string IL_2_13_011 {
            get {
                return ResourceManager.GetString("IL_2_13_011", resourceCulture);
            }
        }

        internal static string IL_2_13_012 {
            get {
                return ResourceManager.GetString("IL_2_13_012", resourceCulture);
            }
        }

        internal static string IL_2_13_013 {
            get {
                return ResourceManager.GetString("IL_2_13_013", resourceCulture);
            }
        }

        internal static string IL_2_13_099 {
            get {
                return ResourceManager.GetString("IL_2_13_099", resourceCulture);
            }
        }

        internal static string IL_2_4_115 {
            get {
                return ResourceManager.GetString("IL_2_4_115", resourceCulture);
            }
        }

        internal static string IL_2_4_116 {
            get {
                return ResourceManager.GetString("IL_2_4_116", resourceCulture);
            }
        }

        internal static string IL_2_4_117 {
            get {
                return ResourceManager.GetString("IL_2_4_117", resourceCulture);
            }
        }

        internal static string IL_2_4_118 {
            get {
                return ResourceManager.GetString("IL_2_4_118", resourceCulture);
            }
        }

        internal static string IL_2_4_119 {
            get {
                return ResourceManager.GetString("IL_2_4_119", resourceCulture);
            }
        }

        internal static string IL_2_4_120 {
            get {
                return ResourceManager.GetString("IL_2_4_120", resourceCulture);
            }
        }

        internal static string IL_2_4_121 {
            get {
                return ResourceManager.GetString("IL_2_4_121", resourceCulture);
            }
        }

        internal static string IL_2_4_122 {
            get {
                return ResourceManager.GetString("IL_2_4_122", resourceCulture);
            }
        }

        internal static string IL_2_50_1 {
            get {
                return ResourceManager.GetString("IL_2_50_1", resourceCulture);
            }
        }

        internal static string IL_2_50_2 {
            get {
                return ResourceManager.GetString("IL_2_50_2", resourceCulture);
            }
        }

        internal static string IL_2_50_3 {
            get {
                return ResourceManager.GetString("IL_2_50_3", resourceCulture);
            }
        }

        internal static string IL_2_50_4 {
            get {
                return ResourceManager.GetString("IL_2_50_4", resourceCulture);
            }
        }

        internal static string IL_2_50_5 {
            get {
                return ResourceManager.GetString("IL_2_50_5", resourceCulture);
            }
        }

        internal static string IL_2_6_11 {
            get {
                return ResourceManager.GetString("IL_2_6_11", resourceCulture);
            }
        }

        internal static string IL_2_6_12 {
            get {
                return ResourceManager.GetString("IL_2_6_12", resourceCulture);
            }
        }

        internal static string IL_2_6_13 {
            get {
                return ResourceManager.GetString("IL_2_6_13", resourceCulture);
            }
        }

        internal static string IL_2_6_14 {
            get {
                return ResourceManager.GetString("IL_2_6_14", resourceCulture);
            }
        }

        internal static string IL_2_6_15 {
            get {
                return ResourceManager.GetString("IL_2_6_15", resourceCulture);
            }
        }

        internal static string IL_2_6_16 {
            get {
                return ResourceManager.GetString("IL_2_6_16", resourceCulture);
            }
        }

        internal static string IL_2_6_17 {
            get {
                return ResourceManager.GetString("IL_2_6_17", resourceCulture);
            }
        }

        internal static string IL_2_6_18 {
            get {
                return ResourceManager.GetString("IL_2_6_18", resourceCulture);
            }
        }

        internal static string IL_2_6_19 {
            get {
                return ResourceManager.GetString("IL_2_6_19", resourceCulture);
            }
        }

        internal static string IL_2_6_20 {
            get {
                return ResourceManager.GetString("IL_2_6_20", resourceCulture);
            }
        }

        internal static string IL_2_6_21 {
            get {
                return ResourceManager.GetString("IL_2_6_21", resourceCulture);
            }
        }

        internal static string IL_2_6_23 {
            get {
                return ResourceManager.GetString("IL_2_6_23", resourceCulture);
            }
        }

        internal static string IL_2_6_24 {
            get {
                return ResourceManager.GetString("IL_2_6_24", resourceCulture);
            }
        }

        internal static string IL_2_6_25 {
            get {
                return ResourceManager.GetString("IL_2_6_25", resourceCulture);
            }
        }

        internal static string IL_2_6_26 {
            get {
                return ResourceManager.GetString("IL_2_6_26", resourceCulture);
            }
        }

        internal static string IL_2_6_27 {
            get {
                return ResourceManager.GetString("IL_2_6_27", resourceCulture);
            }
        }

        internal static string IL_2_6_28 {
            get {
                return ResourceManager.GetString("IL_2_6_28", resourceCulture);
            }
        }

        internal static string IL_2_6_29 {
            get {
                return ResourceManager.GetString("IL_2_6_29", resourceCulture);
            }
        }

        internal static string IL_2_8_111 {
            get {
                return ResourceManager.GetString("IL_2_8_111", resourceCulture);
            }
        }

        internal static string IL_2_8_112 {
            get {
                return ResourceManager.GetString("IL_2_8_112", resourceCulture);
            }
        }

        internal static string IL_2_8_113 {
            get {
                return ResourceManager.GetString("IL_2_8_113", resourceCulture);
            }
        }

        internal static string IL_2_8_114 {
            get {
                return ResourceManager.GetString("IL_2_8_114", resourceCulture);
            }
        }

        internal static string IL_2_8_115 {
            get {
                return ResourceManager.GetString("IL_2_8_115", resourceCulture);
            }
        }

        internal static string IL_2_9_1 {
            get {
                return ResourceManager.GetString("IL_2_9_1", resourceCulture);
            }
        }

        internal static string IL_2_9_10 {
            get {
                return ResourceManager.GetString("IL_2_9_10", resourceCulture);
            }
        }

        internal static string IL_2_9_11 {
            get {
                return ResourceManager.GetString("IL_2_9_11", resourceCulture);
            }
        }

        internal static string IL_2_9_12 {
            get {
                return ResourceManager.GetString("IL_2_9_12", resourceCulture);
            }
        }

        internal static string IL_2_9_2 {
            get {
                return ResourceManager.GetString("IL_2_9_2", resourceCulture);
            }
        }

        internal static string IL_2_9_3 {
            get {
                return ResourceManager.GetString("IL_2_9_3", resourceCulture);
            }
        }

        internal static string IL_2_9_4 {
            get {
                return ResourceManager.GetString("IL_2_9_4", resourceCulture);
            }
        }

        internal static string IL_2_9_5 {
            get {
                return ResourceManager.GetString("IL_2_9_5", resourceCulture);
            }
        }

        internal static string IL_2_9_6 {
            get {
                return ResourceManager.GetString("IL_2_9_6", resourceCulture);
            }
        }

        internal static string IL_2_9_7 {
            get {
                return ResourceManager.GetString("IL_2_9_7", resourceCulture);
            }
        }

        internal static string IL_2_9_8 {
            get {
                return ResourceManager.GetString("IL_2_9_8", resourceCulture);
            }
        }

        internal static string IL_2_9_9 {
            get {
                return ResourceManager.GetString("IL_2_9_9", resourceCulture);
            }
        }

        internal static string IL_3_001_001 {
            get {
                return ResourceManager.GetString("IL_3_001_001", resourceCulture);
            }
        }

        internal static string IL_3_001_002 {
            get {
                return ResourceManager.GetString("IL_3_001_002", resourceCulture);
            }
        }

        internal static string IL_3_001_003 {
            get {
                return ResourceManager.GetString("IL_3_001_003", resourceCulture);
            }
        }

        internal static string IL_3_001_004 {
            get {
                return ResourceManager.GetString("IL_3_001_004", resourceCulture);
            }
        }

        internal static string IL_3_001_005 {
            get {
                return ResourceManager.GetString("IL_3_001_005", resourceCulture);
            }
        }

        internal static string IL_3_001_006 {
            get {
                return ResourceManager.GetString("IL_3_001_006", resourceCulture);
            }
        }

        internal static string IL_3_001_999 {
            get {
                return ResourceManager.GetString("IL_3_001_999", resourceCulture);
            }
        }

        internal static string IL_3_002_001 {
            get {
                return ResourceManager.GetString("IL_3_002_001", resourceCulture);
            }
        }

        internal static string IL_3_003_003 {
            get {
                return ResourceManager.GetString("IL_3_003_003", resourceCulture);
            }
        }

        internal static string IL_3_003_004 {
            get {
                return ResourceManager.GetString("IL_3_003_004", resourceCulture);
            }
        }

        internal static string IL_3_003_005 {
            get {
                return ResourceManager.GetString("IL_3_003_005", resourceCulture);
            }
        }

        internal static string IL_3_003_006 {
            get {
                return ResourceManager.GetString("IL_3_003_006", resourceCulture);
            }
        }

        internal static string IL_3_003_007 {
            get {
                return ResourceManager.GetString("IL_3_003_007", resourceCulture);
            }
        }

        internal static string IL_3_003_008 {
            get {
                return ResourceManager.GetString("IL_3_003_008", resourceCulture);
            }
        }

        internal static string IL_3_003_009 {
            get {
                return ResourceManager.GetString("IL_3_003_009", resourceCulture);
            }
        }

        internal static string IL_3_003_120 {
            get {
                return ResourceManager.GetString("IL_3_003_120", resourceCulture);
            }
        }

        internal static string IL_3_012_011 {
            get {
                return ResourceManager.GetString("IL_3_012_011", resourceCulture);
            }
        }

        internal static string IL_3_44_001 {
            get {
                return ResourceManager.GetString("IL_3_44_001", resourceCulture);
            }
        }

        internal static string IL_3_44_002 {
            get {
                return ResourceManager.GetString("IL_3_44_002", resourceCulture);
            }
        }

        internal static string IL_3_44_003 {
            get {
                return ResourceManager.GetString("IL_3_44_003", resourceCulture);
            }
        }

        internal static string IL_3_44_004 {
            get {
                return ResourceManager.GetString("IL_3_44_004", resourceCulture);
            }
        }

        internal static string IL_3_44_005 {
            get {
                return ResourceManager.GetString("IL_3_44_005", resourceCulture);
            }
        }

        internal static string IL_3_44_006 {
            get {
                return ResourceManager.GetString("IL_3_44_006", resourceCulture);
            }
        }

        internal static string IL_3_44_007 {
            get {
                return ResourceManager.GetString("IL_3_44_007", resourceCulture);
            }
        }

        internal static string IL_3_44_008 {
            get {
                return ResourceManager.GetString("IL_3_44_008", resourceCulture);
            }
        }

        internal static string IL_3_44_009 {
            get {
                return ResourceManager.GetString("IL_3_44_009", resourceCulture);
            }
        }

        internal static string IL_3_44_010 {
            get {
                return ResourceManager.GetString("IL_3_44_010", resourceCulture);
            }
        }

        internal static string IL_3_44_011 {
            get {
                return ResourceManager.GetString("IL_3_44_011", resourceCulture);
            }
        }

        internal static string IL_3_44_012 {
            get {
                return ResourceManager.GetString("IL_3_44_012", resourceCulture);
            }
        }

        internal static string IL_3_44_013 {
            get {
                return ResourceManager.GetString("IL_3_44_013", resourceCulture);
            }
        }

        internal static string IL_3_44_014 {
            get {
                return ResourceManager.GetString("IL_3_44_014", resourceCulture);
            }
        }

        internal static string IL_3_44_015 {
            get {
                return ResourceManager.GetString("IL_3_44_015", resourceCulture);
            }
        }

        internal static string IL_3_44_016 {
            get {
                return ResourceManager.GetString("IL_3_44_016", resourceCulture);
            }
        }

        internal static string IL_3_44_017 {
            get {
                return ResourceManager.GetString("IL_3_44_017", resourceCulture);
            }
        }

        internal static string IL_3_44_018 {
            get {
                return ResourceManager.GetString("IL_3_44_018", resourceCulture);
            }
        }

        internal static string IL_3_45_001 {
            get {
                return ResourceManager.GetString("IL_3_45_001", resourceCulture);
            }
        }

        internal static string IL_3_45_002 {
            get {
                return ResourceManager.GetString("IL_3_45_002", resourceCulture);
            }
        }

        internal static string IL_3_45_003 {
            get {
                return ResourceManager.GetString("IL_3_45_003", resourceCulture);
            }
        }

        internal static string IL_3_46_001 {
            get {
                return ResourceManager.GetString("IL_3_46_001", resourceCulture);
            }
        }

        internal static string IL_ARC_128_128 {
            get {
                return ResourceManager.GetString("IL_ARC_128_128", resourceCulture);
            }
        }

        internal static string IL_ARC_200_200 {
            get {
                return ResourceManager.GetString("IL_ARC_200_200", resourceCulture);
            }
        }

        internal static string IL_ARC_201_201 {
            get {
                return ResourceManager.GetString("IL_ARC_201_201", resourceCulture);
            }
        }

        internal static string IL_ARC_202_202 {
            get {
                return ResourceManager.GetString("IL_ARC_202_202", resourceCulture);
            }
        }

        internal static string IL_ARC_303_1 {
            get {
                return ResourceManager.GetString("IL_ARC_303_1", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_1 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_1", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_10 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_10", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_11 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_11", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_12 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_12", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_2 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_2", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_3 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_3", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_4 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_4", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_5 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_5", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_6 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_6", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_7 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_7", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_8 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_8", resourceCulture);
            }
        }

        internal static string IL_ARC_37_0_0_9 {
            get {
                return ResourceManager.GetString("IL_ARC_37_0_0_9", resourceCulture);
            }
        }

        internal static string IL_ARC_400_0_0_0 {
            get {
                return ResourceManager.GetString("IL_ARC_400_0_0_0", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_1", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_11 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_11", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_12 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_12", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_13 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_13", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_14 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_14", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_15 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_15", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_16 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_16", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_2", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_25 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_25", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_26 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_26", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_27 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_27", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_28 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_28", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_29 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_29", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_3", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_30 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_30", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_31 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_31", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_32 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_32", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_33 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_33", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_38 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_38", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_4", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_5", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_6", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_7", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_8 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_8", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1_0_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1_0_9", resourceCulture);
            }
        }

        internal static string IL_ARC_400_1509 {
            get {
                return ResourceManager.GetString("IL_ARC_400_1509", resourceCulture);
            }
        }

        internal static string IL_ARC_400_2_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_2_1", resourceCulture);
            }
        }

        internal static string IL_ARC_400_2_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_2_2", resourceCulture);
            }
        }

        internal static string IL_ARC_400_2_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_2_3", resourceCulture);
            }
        }

        internal static string IL_ARC_400_2_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_2_4", resourceCulture);
            }
        }

        internal static string IL_ARC_400_2_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_2_5", resourceCulture);
            }
        }

        internal static string IL_ARC_400_27_1_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_1", resourceCulture);
            }
        }

        internal static string IL_ARC_400_27_1_10 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_10", resourceCulture);
            }
        }

        internal static string IL_ARC_400_27_1_11 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_11", resourceCulture);
            }
        }

        internal static string IL_ARC_400_27_1_12 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_12", resourceCulture);
            }
        }

        internal static string IL_ARC_400_27_1_13 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_13", resourceCulture);
            }
        }
    }
}
