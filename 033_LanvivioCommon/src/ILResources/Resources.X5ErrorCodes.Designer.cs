namespace Lanvivio.Common.ILResources {
    internal partial class Resources {
        
        internal static string IL_CGL_112 {
            get {
                return ResourceManager.GetString("IL_CGL_112", resourceCulture);
            }
        }
        
        internal static string IL_CGL_113 {
            get {
                return ResourceManager.GetString("IL_CGL_113", resourceCulture);
            }
        }
        
        internal static string IL_CGL_114 {
            get {
                return ResourceManager.GetString("IL_CGL_114", resourceCulture);
            }
        }
        
        internal static string IL_CGL_115 {
            get {
                return ResourceManager.GetString("IL_CGL_115", resourceCulture);
            }
        }
        
        internal static string IL_CGL_116 {
            get {
                return ResourceManager.GetString("IL_CGL_116", resourceCulture);
            }
        }
        
        internal static string IL_CGL_117 {
            get {
                return ResourceManager.GetString("IL_CGL_117", resourceCulture);
            }
        }
        
        internal static string IL_CGL_118 {
            get {
                return ResourceManager.GetString("IL_CGL_118", resourceCulture);
            }
        }
        
        internal static string IL_CGL_119 {
            get {
                return ResourceManager.GetString("IL_CGL_119", resourceCulture);
            }
        }
        
        internal static string IL_CGL_120 {
            get {
                return ResourceManager.GetString("IL_CGL_120", resourceCulture);
            }
        }
        
        internal static string IL_CGL_121 {
            get {
                return ResourceManager.GetString("IL_CGL_121", resourceCulture);
            }
        }
        
        internal static string IL_CGL_122 {
            get {
                return ResourceManager.GetString("IL_CGL_122", resourceCulture);
            }
        }
        
        internal static string IL_CGL_123 {
            get {
                return ResourceManager.GetString("IL_CGL_123", resourceCulture);
            }
        }
        
        internal static string IL_CGL_124 {
            get {
                return ResourceManager.GetString("IL_CGL_124", resourceCulture);
            }
        }
        
        internal static string IL_CGL_125 {
            get {
                return ResourceManager.GetString("IL_CGL_125", resourceCulture);
            }
        }
        
        internal static string IL_CGL_126 {
            get {
                return ResourceManager.GetString("IL_CGL_126", resourceCulture);
            }
        }
        
        internal static string IL_CGL_128 {
            get {
                return ResourceManager.GetString("IL_CGL_128", resourceCulture);
            }
        }
        
        internal static string IL_CGL_129 {
            get {
                return ResourceManager.GetString("IL_CGL_129", resourceCulture);
            }
        }
        
        internal static string IL_CGL_130 {
            get {
                return ResourceManager.GetString("IL_CGL_130", resourceCulture);
            }
        }
        
        internal static string IL_CGL_131 {
            get {
                return ResourceManager.GetString("IL_CGL_131", resourceCulture);
            }
        }
        
        internal static string IL_CGL_200 {
            get {
                return ResourceManager.GetString("IL_CGL_200", resourceCulture);
            }
        }
        
        internal static string IL_CGL_201 {
            get {
                return ResourceManager.GetString("IL_CGL_201", resourceCulture);
            }
        }
        
        internal static string IL_CGL_202 {
            get {
                return ResourceManager.GetString("IL_CGL_202", resourceCulture);
            }
        }
        
        internal static string IL_CGL_203 {
            get {
                return ResourceManager.GetString("IL_CGL_203", resourceCulture);
            }
        }
        
        internal static string IL_CGL_204 {
            get {
                return ResourceManager.GetString("IL_CGL_204", resourceCulture);
            }
        }
        
        internal static string IL_CGL_205 {
            get {
                return ResourceManager.GetString("IL_CGL_205", resourceCulture);
            }
        }
        
        internal static string IL_CGL_206 {
            get {
                return ResourceManager.GetString("IL_CGL_206", resourceCulture);
            }
        }
        
        internal static string IL_CGL_207 {
            get {
                return ResourceManager.GetString("IL_CGL_207", resourceCulture);
            }
        }
        
        internal static string IL_CGL_208 {
            get {
                return ResourceManager.GetString("IL_CGL_208", resourceCulture);
            }
        }
        
        internal static string IL_CGL_301 {
            get {
                return ResourceManager.GetString("IL_CGL_301", resourceCulture);
            }
        }
        
        internal static string IL_CGL_302 {
            get {
                return ResourceManager.GetString("IL_CGL_302", resourceCulture);
            }
        }
        
        internal static string IL_CGL_303 {
            get {
                return ResourceManager.GetString("IL_CGL_303", resourceCulture);
            }
        }
        
        internal static string IL_CGL_304 {
            get {
                return ResourceManager.GetString("IL_CGL_304", resourceCulture);
            }
        }
        
        internal static string IL_CGL_305 {
            get {
                return ResourceManager.GetString("IL_CGL_305", resourceCulture);
            }
        }
        
        internal static string IL_CGL_306 {
            get {
                return ResourceManager.GetString("IL_CGL_306", resourceCulture);
            }
        }
        
        internal static string IL_CGL_308 {
            get {
                return ResourceManager.GetString("IL_CGL_308", resourceCulture);
            }
        }
        
        internal static string IL_CGL_309 {
            get {
                return ResourceManager.GetString("IL_CGL_309", resourceCulture);
            }
        }
        
        internal static string IL_CGL_310 {
            get {
                return ResourceManager.GetString("IL_CGL_310", resourceCulture);
            }
        }
        
        internal static string IL_CGL_311 {
            get {
                return ResourceManager.GetString("IL_CGL_311", resourceCulture);
            }
        }
        
        internal static string IL_CGL_312 {
            get {
                return ResourceManager.GetString("IL_CGL_312", resourceCulture);
            }
        }
        
        internal static string IL_CGL_313 {
            get {
                return ResourceManager.GetString("IL_CGL_313", resourceCulture);
            }
        }
        
        internal static string IL_CGL_314 {
            get {
                return ResourceManager.GetString("IL_CGL_314", resourceCulture);
            }
        }
        
        internal static string IL_CGL_501 {
            get {
                return ResourceManager.GetString("IL_CGL_501", resourceCulture);
            }
        }
        
        internal static string IL_CGL_502 {
            get {
                return ResourceManager.GetString("IL_CGL_502", resourceCulture);
            }
        }
        
        internal static string IL_CGL_503 {
            get {
                return ResourceManager.GetString("IL_CGL_503", resourceCulture);
            }
        }
        
        internal static string IL_CGL_701 {
            get {
                return ResourceManager.GetString("IL_CGL_701", resourceCulture);
            }
        }
        
        internal static string IL_CGL_702 {
            get {
                return ResourceManager.GetString("IL_CGL_702", resourceCulture);
            }
        }
        
        internal static string IL_CGL_703 {
            get {
                return ResourceManager.GetString("IL_CGL_703", resourceCulture);
            }
        }
        
        internal static string IL_CGL_705 {
            get {
                return ResourceManager.GetString("IL_CGL_705", resourceCulture);
            }
        }
        
        internal static string IL_CGL_801 {
            get {
                return ResourceManager.GetString("IL_CGL_801", resourceCulture);
            }
        }
        
        internal static string IL_CGL_802 {
            get {
                return ResourceManager.GetString("IL_CGL_802", resourceCulture);
            }
        }
        
        internal static string IL_CGL_900 {
            get {
                return ResourceManager.GetString("IL_CGL_900", resourceCulture);
            }
        }
        
        internal static string IL_CGL_901 {
            get {
                return ResourceManager.GetString("IL_CGL_901", resourceCulture);
            }
        }
        
        internal static string IL_CGL_902 {
            get {
                return ResourceManager.GetString("IL_CGL_902", resourceCulture);
            }
        }
        
        internal static string IL_CGL_903 {
            get {
                return ResourceManager.GetString("IL_CGL_903", resourceCulture);
            }
        }
        
        internal static string IL_CGL_904 {
            get {
                return ResourceManager.GetString("IL_CGL_904", resourceCulture);
            }
        }
        
        internal static string IL_CGL_905 {
            get {
                return ResourceManager.GetString("IL_CGL_905", resourceCulture);
            }
        }
        
        internal static string IL_CGL_906 {
            get {
                return ResourceManager.GetString("IL_CGL_906", resourceCulture);
            }
        }
        
        internal static string IL_CGL_907 {
            get {
                return ResourceManager.GetString("IL_CGL_907", resourceCulture);
            }
        }
        
        internal static string IL_FileSplit_Rollback_DocMayBeDeleted {
            get {
                return ResourceManager.GetString("IL_FileSplit_Rollback_DocMayBeDeleted", resourceCulture);
            }
        }
        
        internal static string IL_FileSplit_Rollback_FolderMayBeDeleted {
            get {
                return ResourceManager.GetString("IL_FileSplit_Rollback_FolderMayBeDeleted", resourceCulture);
            }
        }
        
        internal static string IL_FileSplit_Rollback_PubMayBeDeleted {
            get {
                return ResourceManager.GetString("IL_FileSplit_Rollback_PubMayBeDeleted", resourceCulture);
            }
        }
        
        internal static string IL_FileSplit_WSGroupNotEmpty {
            get {
                return ResourceManager.GetString("IL_FileSplit_WSGroupNotEmpty", resourceCulture);
            }
        }
        
        internal static string IL_FX_0 {
            get {
                return ResourceManager.GetString("IL_FX_0", resourceCulture);
            }
        }
        
        internal static string IL_FX_1 {
            get {
                return ResourceManager.GetString("IL_FX_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1 {
            get {
                return ResourceManager.GetString("IL_FX_1_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_1 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_1_1 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_1_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_1_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_1_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_2_1 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_2_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_2_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_2_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_2_3 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_2_3", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_2_Attach {
            get {
                return ResourceManager.GetString("IL_FX_1_1_2_Attach", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_2_Pub {
            get {
                return ResourceManager.GetString("IL_FX_1_1_2_Pub", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_3 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_3", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_3_1 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_3_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_3_1_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_3_1_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_3_1_4 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_3_1_4", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_3_1_5 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_3_1_5", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_3_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_3_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_3_2_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_3_2_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_3_2_2_1 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_3_2_2_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_3_3 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_3_3", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_4 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_4", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_4_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_4_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_4_2_1 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_4_2_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_4_2_1_1 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_4_2_1_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_4_2_1_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_4_2_1_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_4_2_1_3 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_4_2_1_3", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_4_2_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_4_2_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_1_4_2_3 {
            get {
                return ResourceManager.GetString("IL_FX_1_1_4_2_3", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_2_1 {
            get {
                return ResourceManager.GetString("IL_FX_1_2_1", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_2_2 {
            get {
                return ResourceManager.GetString("IL_FX_1_2_2", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_2_3 {
            get {
                return ResourceManager.GetString("IL_FX_1_2_3", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_2_4 {
            get {
                return ResourceManager.GetString("IL_FX_1_2_4", resourceCulture);
            }
        }
        
        internal static string IL_FX_1_2_5 {
            get {
                return ResourceManager.GetString("IL_FX_1_2_5", resourceCulture);
            }
        }
        
        internal static string IL_FX_FU_1000 {
            get {
                return ResourceManager.GetString("IL_FX_FU_1000", resourceCulture);
            }
        }
        
        internal static string IL_FX_FU_2000 {
            get {
                return ResourceManager.GetString("IL_FX_FU_2000", resourceCulture);
            }
        }
        
        internal static string IL_FX_GEN_0000 {
            get {
                return ResourceManager.GetString("IL_FX_GEN_0000", resourceCulture);
            }
        }
        
        internal static string IL_PM_Batch_Import_001 {
            get {
                return ResourceManager.GetString("IL_PM_Batch_Import_001", resourceCulture);
            }
        }
        
        internal static string IL_PM_Batch_Import_002 {
            get {
                return ResourceManager.GetString("IL_PM_Batch_Import_002", resourceCulture);
            }
        }
        
        internal static string IL_Update_SortOrder_No_Content_To_Reorder {
            get {
                return ResourceManager.GetString("IL_Update_SortOrder_No_Content_To_Reorder", resourceCulture);
            }
        }
        
        internal static string ILAllUserPath {
            get {
                return ResourceManager.GetString("ILAllUserPath", resourceCulture);
            }
        }
        
        internal static string ILApplicationShortcutPath {
            get {
                return ResourceManager.GetString("ILApplicationShortcutPath", resourceCulture);
            }
        }
        
        internal static string ILBackup {
            get {
                return ResourceManager.GetString("ILBackup", resourceCulture);
            }
        }
        
        internal static string ILBackup_GeneralException {
            get {
                return ResourceManager.GetString("ILBackup_GeneralException", resourceCulture);
            }
        }
        
        internal static string ILBackup_Initializing {
            get {
                return ResourceManager.GetString("ILBackup_Initializing", resourceCulture);
            }
        }
        
        internal static string ILBackupRestore {
            get {
                return ResourceManager.GetString("ILBackupRestore", resourceCulture);
            }
        }
        
        internal static string ILCleanupUtilityLink {
            get {
                return ResourceManager.GetString("ILCleanupUtilityLink", resourceCulture);
            }
        }
        
        internal static string DALVIRIA_ExchangeLimitMessage {
            get {
                return ResourceManager.GetString("DALVIRIA_ExchangeLimitMessage", resourceCulture);
            }
        }
        
        internal static string ILField_AlertText {
            get {
                return ResourceManager.GetString("ILField_AlertText", resourceCulture);
            }
        }
        
        internal static string ILField_AllowSearch {
            get {
                return ResourceManager.GetString("ILField_AllowSearch", resourceCulture);
            }
        }
        
        internal static string ILField_AlphabetFirstName {
            get {
                return ResourceManager.GetString("ILField_AlphabetFirstName", resourceCulture);
            }
        }
        
        internal static string ILField_AlphabetLastName {
            get {
                return ResourceManager.GetString("ILField_AlphabetLastName", resourceCulture);
            }
        }
        
        internal static string ILField_ChildCustomField {
            get {
                return ResourceManager.GetString("ILField_ChildCustomField", resourceCulture);
            }
        }
        
        internal static string ILField_ChildCustomFieldValue {
            get {
                return ResourceManager.GetString("ILField_ChildCustomFieldValue", resourceCulture);
            }
        }
        
        internal static string ILField_Comment {
            get {
                return ResourceManager.GetString("ILField_Comment", resourceCulture);
            }
        }
        
        internal static string ILField_EffectiveDate {
            get {
                return ResourceManager.GetString("ILField_EffectiveDate", resourceCulture);
            }
        }
        
        internal static string ILField_EMail {
            get {
                return ResourceManager.GetString("ILField_EMail", resourceCulture);
            }
        }
        
        internal static string ILField_ExchangeId {
            get {
                return ResourceManager.GetString("ILField_ExchangeId", resourceCulture);
            }
        }
        
        internal static string ILField_ExchangeName {
            get {
                return ResourceManager.GetString("ILField_ExchangeName", resourceCulture);
            }
        }
        
        internal static string ILField_FirstName {
            get {
                return ResourceManager.GetString("ILField_FirstName", resourceCulture);
            }
        }
        
        internal static string ILField_FolderPath {
            get {
                return ResourceManager.GetString("ILField_FolderPath", resourceCulture);
            }
        }
        
        internal static string ILField_GroupDefaultFolderPath {
            get {
                return ResourceManager.GetString("ILField_GroupDefaultFolderPath", resourceCulture);
            }
        }
        
        internal static string ILField_GroupId {
            get {
                return ResourceManager.GetString("ILField_GroupId", resourceCulture);
            }
        }
        
        internal static string ILField_GroupMemberRoles {
            get {
                return ResourceManager.GetString("ILField_GroupMemberRoles", resourceCulture);
            }
        }
        
        internal static string ILField_GroupName {
            get {
                return ResourceManager.GetString("ILField_GroupName", resourceCulture);
            }
        }
        
        internal static string ILField_GroupNote {
            get {
                return ResourceManager.GetString("ILField_GroupNote", resourceCulture);
            }
        }
        
        internal static string ILField_GroupType {
            get {
                return ResourceManager.GetString("ILField_GroupType", resourceCulture);
            }
        }
        
        internal static string ILField_KeyContact {
            get {
                return ResourceManager.GetString("ILField_KeyContact", resourceCulture);
            }
        }
        
        internal static string ILField_LanguagePreference {
            get {
                return ResourceManager.GetString("ILField_LanguagePreference", resourceCulture);
            }
        }
        
        internal static string ILField_LastName {
            get {
                return ResourceManager.GetString("ILField_LastName", resourceCulture);
            }
        }
        
        internal static string ILField_Organization {
            get {
                return ResourceManager.GetString("ILField_Organization", resourceCulture);
            }
        }
        
        internal static string ILField_ParentCustomField {
            get {
                return ResourceManager.GetString("ILField_ParentCustomField", resourceCulture);
            }
        }
        
        internal static string ILField_ParentCustomFieldValue {
            get {
                return ResourceManager.GetString("ILField_ParentCustomFieldValue", resourceCulture);
            }
        }
        
        internal static string ILField_Phone {
            get {
                return ResourceManager.GetString("ILField_Phone", resourceCulture);
            }
        }
        
        internal static string ILField_Role {
            get {
                return ResourceManager.GetString("ILField_Role", resourceCulture);
            }
        }
        
        internal static string ILField_SendAlert {
            get {
                return ResourceManager.GetString("ILField_SendAlert", resourceCulture);
            }
        }
        
        internal static string ILField_SortFirstName {
            get {
                return ResourceManager.GetString("ILField_SortFirstName", resourceCulture);
            }
        }
        
        internal static string ILField_SortLastName {
            get {
                return ResourceManager.GetString("ILField_SortLastName", resourceCulture);
            }
        }
        
        internal static string ILField_Status {
            get {
                return ResourceManager.GetString("ILField_Status", resourceCulture);
            }
        }
        
        internal static string ILSendErrorLogsLink {
            get {
                return ResourceManager.GetString("ILSendErrorLogsLink", resourceCulture);
            }
        }
        
        internal static string ILViewer_Download_Faiure {
            get {
                return ResourceManager.GetString("ILViewer_Download_Faiure", resourceCulture);
            }
        }
        
        internal static string ILWorkspaceBuilder {
            get {
                return ResourceManager.GetString("ILWorkspaceBuilder", resourceCulture);
            }
        }
        
        internal static string ILWorkspaceBuilder_NewName {
            get {
                return ResourceManager.GetString("ILWorkspaceBuilder_NewName", resourceCulture);
            }
        }
        
        internal static string ILWorkspaceBuilder_NewUninstallName {
            get {
                return ResourceManager.GetString("ILWorkspaceBuilder_NewUninstallName", resourceCulture);
            }
        }
        
        internal static string ILWorkspaceBuilder_OldName {
            get {
                return ResourceManager.GetString("ILWorkspaceBuilder_OldName", resourceCulture);
            }
        }
        
        internal static string ILWorkspaceBuilder_OldUninstallName {
            get {
                return ResourceManager.GetString("ILWorkspaceBuilder_OldUninstallName", resourceCulture);
            }
        }
        
        internal static string ILWorkspaceBuilderLink_NewName {
            get {
                return ResourceManager.GetString("ILWorkspaceBuilderLink_NewName", resourceCulture);
            }
        }
        
        internal static string ILWorkspaceBuilderLink_OldName {
            get {
                return ResourceManager.GetString("ILWorkspaceBuilderLink_OldName", resourceCulture);
            }
        }
        
        internal static string ILWorkspaceBuilderWithFS {
            get {
                return ResourceManager.GetString("ILWorkspaceBuilderWithFS", resourceCulture);
            }
        }
        
        internal static string ILWorkspaceLink {
            get {
                return ResourceManager.GetString("ILWorkspaceLink", resourceCulture);
            }
        }
        
        internal static string IncompleteMSOfficeInstallation {
            get {
                return ResourceManager.GetString("IncompleteMSOfficeInstallation", resourceCulture);
            }
        }
        
        internal static string Installer_CleanupUtilityDescription {
            get {
                return ResourceManager.GetString("Installer_CleanupUtilityDescription", resourceCulture);
            }
        }
        
        internal static string Installer_DALVIRIAUninstallShortCutDescription {
            get {
                return ResourceManager.GetString("Installer_DALVIRIAUninstallShortCutDescription", resourceCulture);
            }
        }
        
        internal static string Installer_InstallDALVIRIADescription {
            get {
                return ResourceManager.GetString("Installer_InstallDALVIRIADescription", resourceCulture);
            }
        }
        
        internal static string Installer_SendErrorLogDescription {
            get {
                return ResourceManager.GetString("Installer_SendErrorLogDescription", resourceCulture);
            }
        }
        
        internal static string LanvivioDesignerLink_NewBrandName {
            get {
                return ResourceManager.GetString("LanvivioDesignerLink_NewBrandName", resourceCulture);
            }
        }
        
        internal static string ItemType_Attachment {
            get {
                return ResourceManager.GetString("ItemType_Attachment", resourceCulture);
            }
        }
        
        internal static string ItemType_BPMProcesses {
            get {
                return ResourceManager.GetString("ItemType_BPMProcesses", resourceCulture);
            }
        }
        
        internal static string ItemType_CaseProcess {
            get {
                return ResourceManager.GetString("ItemType_CaseProcess", resourceCulture);
            }
        }
        
        internal static string ItemType_Commentary {
            get {
                return ResourceManager.GetString("ItemType_Commentary", resourceCulture);
            }
        }
        
        internal static string ItemType_CrmContact {
            get {
                return ResourceManager.GetString("ItemType_CrmContact", resourceCulture);
            }
        }
        
        internal static string ItemType_CrmOrganization {
            get {
                return ResourceManager.GetString("ItemType_CrmOrganization", resourceCulture);
            }
        }
        
        internal static string ItemType_CustomFields {
            get {
                return ResourceManager.GetString("ItemType_CustomFields", resourceCulture);
            }
        }
        
        internal static string ItemType_CustomFieldsValue {
            get {
                return ResourceManager.GetString("ItemType_CustomFieldsValue", resourceCulture);
            }
        }
        
        internal static string ItemType_Deal {
            get {
                return ResourceManager.GetString("ItemType_Deal", resourceCulture);
            }
        }
        
        internal static string ItemType_DealGroup {
            get {
                return ResourceManager.GetString("ItemType_DealGroup", resourceCulture);
            }
        }
        
        internal static string ItemType_Document {
            get {
                return ResourceManager.GetString("ItemType_Document", resourceCulture);
            }
        }
        
        internal static string ItemType_Folder {
            get {
                return ResourceManager.GetString("ItemType_Folder", resourceCulture);
            }
        }
        
        internal static string ItemType_FooterSettings {
            get {
                return ResourceManager.GetString("ItemType_FooterSettings", resourceCulture);
            }
        }
        
        internal static string ItemType_Group {
            get {
                return ResourceManager.GetString("ItemType_Group", resourceCulture);
            }
        }
        
        internal static string ItemType_InvestorAllocation {
            get {
                return ResourceManager.GetString("ItemType_InvestorAllocation", resourceCulture);
            }
        }
        
        internal static string ItemType_InvestorContact {
            get {
                return ResourceManager.GetString("ItemType_InvestorContact", resourceCulture);
            }
        }
        
        internal static string ItemType_Job {
            get {
                return ResourceManager.GetString("ItemType_Job", resourceCulture);
            }
        }
        
        internal static string ItemType_NamingRule {
            get {
                return ResourceManager.GetString("ItemType_NamingRule", resourceCulture);
            }
        }
        
        internal static string ItemType_Package {
            get {
                return ResourceManager.GetString("ItemType_Package", resourceCulture);
            }
        }
        
        internal static string ItemType_Publication {
            get {
                return ResourceManager.GetString("ItemType_Publication", resourceCulture);
            }
        }
        
        internal static string ItemType_QnA {
            get {
                return ResourceManager.GetString("ItemType_QnA", resourceCulture);
            }
        }
        
        internal static string ItemType_SortOrder {
            get {
                return ResourceManager.GetString("ItemType_SortOrder", resourceCulture);
            }
        }
        
        internal static string ItemType_SplashSettings {
            get {
                return ResourceManager.GetString("ItemType_SplashSettings", resourceCulture);
            }
        }
        
        internal static string ItemType_Tranche {
            get {
                return ResourceManager.GetString("ItemType_Tranche", resourceCulture);
            }
        }
        
        internal static string ItemType_User {
            get {
                return ResourceManager.GetString("ItemType_User", resourceCulture);
            }
        }
        
        internal static string ItemType_WorkingGroup {
            get {
                return ResourceManager.GetString("ItemType_WorkingGroup", resourceCulture);
            }
        }
        
        internal static string ItemType_Workspace {
            get {
                return ResourceManager.GetString("ItemType_Workspace", resourceCulture);
            }
        }
        
        internal static string ItemType_WorkspaceUpdateData {
            get {
                return ResourceManager.GetString("ItemType_WorkspaceUpdateData", resourceCulture);
            }
        }
        
        internal static string ItemType_WorkspaceUpdateSettings {
            get {
                return ResourceManager.GetString("ItemType_WorkspaceUpdateSettings", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_Annotation {
            get {
                return ResourceManager.GetString("LinkRemapping_Annotation", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_Bookmark {
            get {
                return ResourceManager.GetString("LinkRemapping_Bookmark", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_BrokenLink {
            get {
                return ResourceManager.GetString("LinkRemapping_BrokenLink", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_CancelStage {
            get {
                return ResourceManager.GetString("LinkRemapping_CancelStage", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_ErrorDescription {
            get {
                return ResourceManager.GetString("LinkRemapping_ErrorDescription", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_Failed {
            get {
                return ResourceManager.GetString("LinkRemapping_Failed", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_FilesProcessed {
            get {
                return ResourceManager.GetString("LinkRemapping_FilesProcessed", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_FirstStage {
            get {
                return ResourceManager.GetString("LinkRemapping_FirstStage", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_FourthStage {
            get {
                return ResourceManager.GetString("LinkRemapping_FourthStage", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_InsufficientDiskSpace {
            get {
                return ResourceManager.GetString("LinkRemapping_InsufficientDiskSpace", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_InvalidLinkRemappingFolder {
            get {
                return ResourceManager.GetString("LinkRemapping_InvalidLinkRemappingFolder", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_LinkedFolderAlreadyExist {
            get {
                return ResourceManager.GetString("LinkRemapping_LinkedFolderAlreadyExist", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_LinkNo {
            get {
                return ResourceManager.GetString("LinkRemapping_LinkNo", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_LinksNotReplaced {
            get {
                return ResourceManager.GetString("LinkRemapping_LinksNotReplaced", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_LinksReplaced {
            get {
                return ResourceManager.GetString("LinkRemapping_LinksReplaced", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_LinksScanned {
            get {
                return ResourceManager.GetString("LinkRemapping_LinksScanned", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_Log {
            get {
                return ResourceManager.GetString("LinkRemapping_Log", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_NewJS {
            get {
                return ResourceManager.GetString("LinkRemapping_NewJS", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_NewURL {
            get {
                return ResourceManager.GetString("LinkRemapping_NewURL", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_ObjectType {
            get {
                return ResourceManager.GetString("LinkRemapping_ObjectType", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_OldJS {
            get {
                return ResourceManager.GetString("LinkRemapping_OldJS", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_OldPathNotFound {
            get {
                return ResourceManager.GetString("LinkRemapping_OldPathNotFound", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_OldURL {
            get {
                return ResourceManager.GetString("LinkRemapping_OldURL", resourceCulture);
            }
        }
        
        internal static string LinkRemapping_PageNo {
            get {
                return ResourceManager.GetString("LinkRemapping_PageNo", resourceCulture);
            }
        }
    }
}
