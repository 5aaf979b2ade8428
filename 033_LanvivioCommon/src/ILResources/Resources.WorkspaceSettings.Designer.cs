namespace Lanvivio.Common.ILResources {
    internal partial class Resources {
        
        internal static string WorkspaceCloningOptionType_SplashSettings {
            get {
                return ResourceManager.GetString("WorkspaceCloningOptionType_SplashSettings", resourceCulture);
            }
        }
        
        internal static string WorkspaceCloningOptionType_Tags {
            get {
                return ResourceManager.GetString("WorkspaceCloningOptionType_Tags", resourceCulture);
            }
        }
        
        internal static string WorkspaceCloningOptionType_Users {
            get {
                return ResourceManager.GetString("WorkspaceCloningOptionType_Users", resourceCulture);
            }
        }
        
        internal static string WorkspaceCloningOptionType_Workflow {
            get {
                return ResourceManager.GetString("WorkspaceCloningOptionType_Workflow", resourceCulture);
            }
        }
        
        internal static string WorkspaceSetCloningTemplate_GeoMountPointMismatch {
            get {
                return ResourceManager.GetString("WorkspaceSetCloningTemplate_GeoMountPointMismatch", resourceCulture);
            }
        }
        
        internal static string WorkspaceSetCloningTemplate_HasErrors {
            get {
                return ResourceManager.GetString("WorkspaceSetCloningTemplate_HasErrors", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserGroupType_ALL_PARTICIPANT {
            get {
                return ResourceManager.GetString("WorkspaceUserGroupType_ALL_PARTICIPANT", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserGroupType_BUYER {
            get {
                return ResourceManager.GetString("WorkspaceUserGroupType_BUYER", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserGroupType_COLLABORATION {
            get {
                return ResourceManager.GetString("WorkspaceUserGroupType_COLLABORATION", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserGroupType_WORKSPACE {
            get {
                return ResourceManager.GetString("WorkspaceUserGroupType_WORKSPACE", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserRoleType_HIDDENMANAGERPLUS {
            get {
                return ResourceManager.GetString("WorkspaceUserRoleType_HIDDENMANAGERPLUS", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserRoleType_MANAGER {
            get {
                return ResourceManager.GetString("WorkspaceUserRoleType_MANAGER", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserRoleType_MANAGERLTD {
            get {
                return ResourceManager.GetString("WorkspaceUserRoleType_MANAGERLTD", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserRoleType_MANAGERPLUS {
            get {
                return ResourceManager.GetString("WorkspaceUserRoleType_MANAGERPLUS", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserRoleType_PREVIEWER {
            get {
                return ResourceManager.GetString("WorkspaceUserRoleType_PREVIEWER", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserRoleType_PUBLISHER {
            get {
                return ResourceManager.GetString("WorkspaceUserRoleType_PUBLISHER", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserRoleType_PUBLISHERPLUS {
            get {
                return ResourceManager.GetString("WorkspaceUserRoleType_PUBLISHERPLUS", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserRoleType_REVIEWER {
            get {
                return ResourceManager.GetString("WorkspaceUserRoleType_REVIEWER", resourceCulture);
            }
        }
        
        internal static string WorkspaceUserRoleType_REVIEWERPLUS {
            get {
                return ResourceManager.GetString("WorkspaceUserRoleType_REVIEWERPLUS", resourceCulture);
            }
        }
        
        internal static string WS_ARC_DOCUMENT_OWNER_ENABLED {
            get {
                return ResourceManager.GetString("WS_ARC_DOCUMENT_OWNER_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_ARC_NAMING_RULE_ENABLED {
            get {
                return ResourceManager.GetString("WS_ARC_NAMING_RULE_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_ARC_SAVE_DELETED_CONVERSATION {
            get {
                return ResourceManager.GetString("WS_ARC_SAVE_DELETED_CONVERSATION", resourceCulture);
            }
        }
        
        internal static string WS_BINDER_ENABLED {
            get {
                return ResourceManager.GetString("WS_BINDER_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_BUYER_GROUP {
            get {
                return ResourceManager.GetString("WS_BUYER_GROUP", resourceCulture);
            }
        }
        
        internal static string WS_Cancel_Warning {
            get {
                return ResourceManager.GetString("WS_Cancel_Warning", resourceCulture);
            }
        }
        
        internal static string WS_COLLAB_IO_ENABLED {
            get {
                return ResourceManager.GetString("WS_COLLAB_IO_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_COLLABORATION_GROUP {
            get {
                return ResourceManager.GetString("WS_COLLABORATION_GROUP", resourceCulture);
            }
        }
        
        internal static string WS_CONVERT_TO_PDF {
            get {
                return ResourceManager.GetString("WS_CONVERT_TO_PDF", resourceCulture);
            }
        }
        
        internal static string WS_CopyPaste_Permissions_Error {
            get {
                return ResourceManager.GetString("WS_CopyPaste_Permissions_Error", resourceCulture);
            }
        }
        
        internal static string WS_CORE_ENABLE_FULL_TEXT_SEARCH {
            get {
                return ResourceManager.GetString("WS_CORE_ENABLE_FULL_TEXT_SEARCH", resourceCulture);
            }
        }
        
        internal static string WS_CORE_ENABLE_MULTILINGUAL_ALERT {
            get {
                return ResourceManager.GetString("WS_CORE_ENABLE_MULTILINGUAL_ALERT", resourceCulture);
            }
        }
        
        internal static string WS_CORE_PASSWORD_RENEWAL_ENABLED {
            get {
                return ResourceManager.GetString("WS_CORE_PASSWORD_RENEWAL_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_CORE_RESTRICT_ADMIN_ACCESS {
            get {
                return ResourceManager.GetString("WS_CORE_RESTRICT_ADMIN_ACCESS", resourceCulture);
            }
        }
        
        internal static string WS_CORE_RESTRICT_CONCURRENT_LOGIN {
            get {
                return ResourceManager.GetString("WS_CORE_RESTRICT_CONCURRENT_LOGIN", resourceCulture);
            }
        }
        
        internal static string WS_CORE_WELCOME_ALERT {
            get {
                return ResourceManager.GetString("WS_CORE_WELCOME_ALERT", resourceCulture);
            }
        }
        
        internal static string WS_CORE_WELCOME_ALERT_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_CORE_WELCOME_ALERT_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_CUSTOM_FIELD_ENABLED {
            get {
                return ResourceManager.GetString("WS_CUSTOM_FIELD_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_CUSTOM_FIELD_ENABLED_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_CUSTOM_FIELD_ENABLED_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_DISABLE_ALL_PART_PERM {
            get {
                return ResourceManager.GetString("WS_DISABLE_ALL_PART_PERM", resourceCulture);
            }
        }
        
        internal static string WS_DOC_BULK_DOWNLOAD_ENABLED {
            get {
                return ResourceManager.GetString("WS_DOC_BULK_DOWNLOAD_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_DOC_DRM_ONLY_VIEW_IN_IL_VIEWER {
            get {
                return ResourceManager.GetString("WS_DOC_DRM_ONLY_VIEW_IN_IL_VIEWER", resourceCulture);
            }
        }
        
        internal static string WS_DOC_ENABLE_EFFECTIVE_DATE {
            get {
                return ResourceManager.GetString("WS_DOC_ENABLE_EFFECTIVE_DATE", resourceCulture);
            }
        }
        
        internal static string WS_DOC_ENABLE_INDEXING {
            get {
                return ResourceManager.GetString("WS_DOC_ENABLE_INDEXING", resourceCulture);
            }
        }
        
        internal static string WS_DOC_FOL_FREEZE_INDEX {
            get {
                return ResourceManager.GetString("WS_DOC_FOL_FREEZE_INDEX", resourceCulture);
            }
        }
        
        internal static string WS_DOC_GROUPS_ONLY {
            get {
                return ResourceManager.GetString("WS_DOC_GROUPS_ONLY", resourceCulture);
            }
        }
        
        internal static string WS_DOC_HIDE_DATES {
            get {
                return ResourceManager.GetString("WS_DOC_HIDE_DATES", resourceCulture);
            }
        }
        
        internal static string WS_DOC_HIDE_NAMES {
            get {
                return ResourceManager.GetString("WS_DOC_HIDE_NAMES", resourceCulture);
            }
        }
        
        internal static string WS_DOC_PDF_PREVENT_PRINTSCREEN {
            get {
                return ResourceManager.GetString("WS_DOC_PDF_PREVENT_PRINTSCREEN", resourceCulture);
            }
        }
        
        internal static string WS_DOC_PDF_PROTECTION {
            get {
                return ResourceManager.GetString("WS_DOC_PDF_PROTECTION", resourceCulture);
            }
        }
        
        internal static string WS_DOC_PDF_PROTECTION_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_DOC_PDF_PROTECTION_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_DOC_PDF_RESTRICT_ID_TO_PC {
            get {
                return ResourceManager.GetString("WS_DOC_PDF_RESTRICT_ID_TO_PC", resourceCulture);
            }
        }
        
        internal static string WS_DOC_SAVE_DELETED {
            get {
                return ResourceManager.GetString("WS_DOC_SAVE_DELETED", resourceCulture);
            }
        }
        
        internal static string WS_DOC_SAVE_DELETED_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_DOC_SAVE_DELETED_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_DOC_SORT_ORDER_BY {
            get {
                return ResourceManager.GetString("WS_DOC_SORT_ORDER_BY", resourceCulture);
            }
        }
        
        internal static string WS_DOC_UNAUTH_ACCESS {
            get {
                return ResourceManager.GetString("WS_DOC_UNAUTH_ACCESS", resourceCulture);
            }
        }
        
        internal static string WS_DOC_USERS_GROUPS {
            get {
                return ResourceManager.GetString("WS_DOC_USERS_GROUPS", resourceCulture);
            }
        }
        
        internal static string WS_DOC_USERS_GROUPS_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_DOC_USERS_GROUPS_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_DOC_VERSIONING {
            get {
                return ResourceManager.GetString("WS_DOC_VERSIONING", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_APPLYTO {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_APPLYTO", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_CENTER {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_CENTER", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_COLOR {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_COLOR", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_COLOR_OPTIONS {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_COLOR_OPTIONS", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_COLOR_OPTIONS_VAL {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_COLOR_OPTIONS_VAL", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_FOURCORNERS {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_FOURCORNERS", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_HEADFOOT {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_HEADFOOT", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_HEADFOOT_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_HEADFOOT_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_INDEX {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_INDEX", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_INTENSITY {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_INTENSITY", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_INTENSITY_OPTIONS {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_INTENSITY_OPTIONS", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_INTENSITY_OPTIONS_VAL {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_INTENSITY_OPTIONS_VAL", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_LOCKED_DESC {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_LOCKED_DESC", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_LOCKED_OPTIONS {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_LOCKED_OPTIONS", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_LOCKED_OPTIONS_VAL {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_LOCKED_OPTIONS_VAL", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_NAME {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_NAME", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_ORGANIZATION {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_ORGANIZATION", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_POSITIONS_ALL {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_POSITIONS_ALL", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_TEXT_LABEL_1 {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_1", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_TEXT_LABEL_LIST {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_LIST", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS_VAL {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS_VAL", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS_VAL_NONE {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_TEXT_LABEL_LIST_OPTIONS_VAL_NONE", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_TIMESTAMP {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_TIMESTAMP", resourceCulture);
            }
        }
        
        internal static string WS_DOC_WATERMARKING_USERNAME {
            get {
                return ResourceManager.GetString("WS_DOC_WATERMARKING_USERNAME", resourceCulture);
            }
        }
        
        internal static string WS_EFORMS_ENABLED {
            get {
                return ResourceManager.GetString("WS_EFORMS_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_ENABLE_AI_REDACTION {
            get {
                return ResourceManager.GetString("WS_ENABLE_AI_REDACTION", resourceCulture);
            }
        }
        
        internal static string WS_ENABLE_AUTO_ALERTS_FOR_UPLOADS {
            get {
                return ResourceManager.GetString("WS_ENABLE_AUTO_ALERTS_FOR_UPLOADS", resourceCulture);
            }
        }
        
        internal static string WS_ENABLE_CLEAN_TEAMS {
            get {
                return ResourceManager.GetString("WS_ENABLE_CLEAN_TEAMS", resourceCulture);
            }
        }
        
        internal static string WS_ENABLE_E_INVESTOR_DOCS {
            get {
                return ResourceManager.GetString("WS_ENABLE_E_INVESTOR_DOCS", resourceCulture);
            }
        }
        
        internal static string WS_FLP_WITH_RESTRICTION_ON_DOC_PERMISSION {
            get {
                return ResourceManager.GetString("WS_FLP_WITH_RESTRICTION_ON_DOC_PERMISSION", resourceCulture);
            }
        }
        
        internal static string WS_FOLDER_COLLAPSE {
            get {
                return ResourceManager.GetString("WS_FOLDER_COLLAPSE", resourceCulture);
            }
        }
        
        internal static string WS_FOLDER_LEVEL_PERMISSION {
            get {
                return ResourceManager.GetString("WS_FOLDER_LEVEL_PERMISSION", resourceCulture);
            }
        }
        
        internal static string WS_FOLDER_LEVEL_PERMISSION_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_FOLDER_LEVEL_PERMISSION_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_FOLDERS_EXPANDED_DEFAULT {
            get {
                return ResourceManager.GetString("WS_FOLDERS_EXPANDED_DEFAULT", resourceCulture);
            }
        }
        
        internal static string WS_GEO_MOUNTPOINT {
            get {
                return ResourceManager.GetString("WS_GEO_MOUNTPOINT", resourceCulture);
            }
        }
        
        internal static string WS_GEO_MOUNTPOINT_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_GEO_MOUNTPOINT_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_GEO_MOUNTPOINT_OPTIONS {
            get {
                return ResourceManager.GetString("WS_GEO_MOUNTPOINT_OPTIONS", resourceCulture);
            }
        }
        
        internal static string WS_GEO_MOUNTPOINT_OPTIONS_VAL {
            get {
                return ResourceManager.GetString("WS_GEO_MOUNTPOINT_OPTIONS_VAL", resourceCulture);
            }
        }
        
        internal static string WS_GROUP_MEMBER_ENABLED {
            get {
                return ResourceManager.GetString("WS_GROUP_MEMBER_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_GROUP_MEMBER_ROLES_ENABLED {
            get {
                return ResourceManager.GetString("WS_GROUP_MEMBER_ROLES_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_GROUP_MEMBER_ROLES_ENABLED_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_GROUP_MEMBER_ROLES_ENABLED_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_IL_VIEWER_ENABLED {
            get {
                return ResourceManager.GetString("WS_IL_VIEWER_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_ILC_DROPBOX_ENABLED {
            get {
                return ResourceManager.GetString("WS_ILC_DROPBOX_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_IRM_ALLOW_COPY_FOR_EXCEL {
            get {
                return ResourceManager.GetString("WS_IRM_ALLOW_COPY_FOR_EXCEL", resourceCulture);
            }
        }
        
        internal static string WS_IRM_ALLOW_SAVE_FOR_EXCEL {
            get {
                return ResourceManager.GetString("WS_IRM_ALLOW_SAVE_FOR_EXCEL", resourceCulture);
            }
        }
        
        internal static string WS_IRM_ENABLED {
            get {
                return ResourceManager.GetString("WS_IRM_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_IRM_ENABLED_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_IRM_ENABLED_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_IRM_WATERMARK_OPTION {
            get {
                return ResourceManager.GetString("WS_IRM_WATERMARK_OPTION", resourceCulture);
            }
        }
        
        internal static string WS_IRM_WATERMARK_POSITION {
            get {
                return ResourceManager.GetString("WS_IRM_WATERMARK_POSITION", resourceCulture);
            }
        }
        
        internal static string WS_IRM_WATERMARK_TIMESTAMP {
            get {
                return ResourceManager.GetString("WS_IRM_WATERMARK_TIMESTAMP", resourceCulture);
            }
        }
        
        internal static string WS_IRM_WATERMARK_USERNAME {
            get {
                return ResourceManager.GetString("WS_IRM_WATERMARK_USERNAME", resourceCulture);
            }
        }
        
        internal static string WS_LIMITED_PUBLISHER {
            get {
                return ResourceManager.GetString("WS_LIMITED_PUBLISHER", resourceCulture);
            }
        }
        
        internal static string WS_LIMITED_PUBLISHER_CF {
            get {
                return ResourceManager.GetString("WS_LIMITED_PUBLISHER_CF", resourceCulture);
            }
        }
        
        internal static string WS_LIMITED_PUBLISHER_FOLDER {
            get {
                return ResourceManager.GetString("WS_LIMITED_PUBLISHER_FOLDER", resourceCulture);
            }
        }
        
        internal static string WS_LinkedFolder_SavePendingChanges_WarningDetail {
            get {
                return ResourceManager.GetString("WS_LinkedFolder_SavePendingChanges_WarningDetail", resourceCulture);
            }
        }
        
        internal static string WS_LinkedFolder_SavePendingChanges_WarningTitle {
            get {
                return ResourceManager.GetString("WS_LinkedFolder_SavePendingChanges_WarningTitle", resourceCulture);
            }
        }
        
        internal static string WS_MyExchange_Prefix {
            get {
                return ResourceManager.GetString("WS_MyExchange_Prefix", resourceCulture);
            }
        }
        
        internal static string WS_MyExchange_Replace_Prefix {
            get {
                return ResourceManager.GetString("WS_MyExchange_Replace_Prefix", resourceCulture);
            }
        }
        
        internal static string WS_OCR_ENABLED {
            get {
                return ResourceManager.GetString("WS_OCR_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_Paste_Permissions_Confirmation {
            get {
                return ResourceManager.GetString("WS_Paste_Permissions_Confirmation", resourceCulture);
            }
        }
        
        internal static string WS_PhysicalMemoryWarning {
            get {
                return ResourceManager.GetString("WS_PhysicalMemoryWarning", resourceCulture);
            }
        }
        
        internal static string WS_PLUGINLESS_IRM_ENABLED {
            get {
                return ResourceManager.GetString("WS_PLUGINLESS_IRM_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_PUBLIC_PRIVATE_ENABLED {
            get {
                return ResourceManager.GetString("WS_PUBLIC_PRIVATE_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_QA_ENABLED {
            get {
                return ResourceManager.GetString("WS_QA_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_QA_ENABLED_GRP_DESC {
            get {
                return ResourceManager.GetString("WS_QA_ENABLED_GRP_DESC", resourceCulture);
            }
        }
        
        internal static string WS_QA_FREEZE_CATEGORY {
            get {
                return ResourceManager.GetString("WS_QA_FREEZE_CATEGORY", resourceCulture);
            }
        }
        
        internal static string WS_QA_QUESTION_LIMIT {
            get {
                return ResourceManager.GetString("WS_QA_QUESTION_LIMIT", resourceCulture);
            }
        }
        
        internal static string WS_QA_QUESTION_LIMIT_DESC {
            get {
                return ResourceManager.GetString("WS_QA_QUESTION_LIMIT_DESC", resourceCulture);
            }
        }
        
        internal static string WS_QA_REVPLUS_COORDINATOR {
            get {
                return ResourceManager.GetString("WS_QA_REVPLUS_COORDINATOR", resourceCulture);
            }
        }
        
        internal static string WS_REMIND_UNDECLARED_USER_ENABLED {
            get {
                return ResourceManager.GetString("WS_REMIND_UNDECLARED_USER_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_REMOVE_ME_ENABLED {
            get {
                return ResourceManager.GetString("WS_REMOVE_ME_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_REMOVE_USER_ALERT_ENABLED {
            get {
                return ResourceManager.GetString("WS_REMOVE_USER_ALERT_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_Save_Error {
            get {
                return ResourceManager.GetString("WS_Save_Error", resourceCulture);
            }
        }
        
        internal static string WS_Save_No_Changes {
            get {
                return ResourceManager.GetString("WS_Save_No_Changes", resourceCulture);
            }
        }
        
        internal static string WS_Save_Warning {
            get {
                return ResourceManager.GetString("WS_Save_Warning", resourceCulture);
            }
        }
        
        internal static string WS_SaveChanges_ConfigCF {
            get {
                return ResourceManager.GetString("WS_SaveChanges_ConfigCF", resourceCulture);
            }
        }
        
        internal static string WS_SaveChanges_ConfigCF_Detail {
            get {
                return ResourceManager.GetString("WS_SaveChanges_ConfigCF_Detail", resourceCulture);
            }
        }
        
        internal static string WS_SaveChanges_ConfigCF_Title {
            get {
                return ResourceManager.GetString("WS_SaveChanges_ConfigCF_Title", resourceCulture);
            }
        }
        
        internal static string WS_SaveChanges_ExchangeCF {
            get {
                return ResourceManager.GetString("WS_SaveChanges_ExchangeCF", resourceCulture);
            }
        }
        
        internal static string WS_SaveChanges_ExportCF_Title {
            get {
                return ResourceManager.GetString("WS_SaveChanges_ExportCF_Title", resourceCulture);
            }
        }
        
        internal static string WS_SaveChanges_ExportDocMetadata {
            get {
                return ResourceManager.GetString("WS_SaveChanges_ExportDocMetadata", resourceCulture);
            }
        }
        
        internal static string WS_SavePendingChanges_Warning {
            get {
                return ResourceManager.GetString("WS_SavePendingChanges_Warning", resourceCulture);
            }
        }
        
        internal static string WS_SavePendingChanges_WarningDetail {
            get {
                return ResourceManager.GetString("WS_SavePendingChanges_WarningDetail", resourceCulture);
            }
        }
        
        internal static string WS_SavePendingChanges_WarningTitle {
            get {
                return ResourceManager.GetString("WS_SavePendingChanges_WarningTitle", resourceCulture);
            }
        }
        
        internal static string WS_SHOW_DOCS_WITHOUT_2FA {
            get {
                return ResourceManager.GetString("WS_SHOW_DOCS_WITHOUT_2FA", resourceCulture);
            }
        }
        
        internal static string WS_SME_DELEGATION_ENABLED {
            get {
                return ResourceManager.GetString("WS_SME_DELEGATION_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_SUPPRESS_REMOVE_ME_ALERT {
            get {
                return ResourceManager.GetString("WS_SUPPRESS_REMOVE_ME_ALERT", resourceCulture);
            }
        }
        
        internal static string WS_TAG_ENABLED {
            get {
                return ResourceManager.GetString("WS_TAG_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_UK_SEARCHING_ENABLED {
            get {
                return ResourceManager.GetString("WS_UK_SEARCHING_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_WORKFLOW_ENABLED {
            get {
                return ResourceManager.GetString("WS_WORKFLOW_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_WORKSPACE_GROUP {
            get {
                return ResourceManager.GetString("WS_WORKSPACE_GROUP", resourceCulture);
            }
        }
        
        internal static string WS_WS_SECURITY_LEVEL {
            get {
                return ResourceManager.GetString("WS_WS_SECURITY_LEVEL", resourceCulture);
            }
        }
        
        internal static string WS_WS_SECURITY_LEVEL_DESC {
            get {
                return ResourceManager.GetString("WS_WS_SECURITY_LEVEL_DESC", resourceCulture);
            }
        }
        
        internal static string WS_WS_SECURITY_LEVEL_OPTIONS {
            get {
                return ResourceManager.GetString("WS_WS_SECURITY_LEVEL_OPTIONS", resourceCulture);
            }
        }
        
        internal static string WS_WS_SECURITY_LEVEL_OPTIONS_VAL {
            get {
                return ResourceManager.GetString("WS_WS_SECURITY_LEVEL_OPTIONS_VAL", resourceCulture);
            }
        }
        
        internal static string WS_WSB_ENABLED {
            get {
                return ResourceManager.GetString("WS_WSB_ENABLED", resourceCulture);
            }
        }
        
        internal static string WS_XWS_ACCESS_REPORT {
            get {
                return ResourceManager.GetString("WS_XWS_ACCESS_REPORT", resourceCulture);
            }
        }
        
        internal static string WSB_URL_Message {
            get {
                return ResourceManager.GetString("WSB_URL_Message", resourceCulture);
            }
        }
        
        internal static string WSBLauncher_DifferentUserWarning {
            get {
                return ResourceManager.GetString("WSBLauncher_DifferentUserWarning", resourceCulture);
            }
        }
        
        internal static string WSBLauncher_LaunchError {
            get {
                return ResourceManager.GetString("WSBLauncher_LaunchError", resourceCulture);
            }
        }
        
        internal static string WSBLauncher_Title {
            get {
                return ResourceManager.GetString("WSBLauncher_Title", resourceCulture);
            }
        }
    }
}
