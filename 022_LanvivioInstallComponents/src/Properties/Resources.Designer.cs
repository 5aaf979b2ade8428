namespace Lanvivio.InstallComponents.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanvivio.InstallComponents.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ABV_OK {
            get {
                return ResourceManager.GetString("ABV_OK", resourceCulture);
            }
        }
        
        internal static string ABV_PDfTran {
            get {
                return ResourceManager.GetString("ABV_PDfTran", resourceCulture);
            }
        }
        
        internal static string ABV_PDfTran2 {
            get {
                return ResourceManager.GetString("ABV_PDfTran2", resourceCulture);
            }
        }
        
        internal static string ABV_pdfTranDistrib {
            get {
                return ResourceManager.GetString("ABV_pdfTranDistrib", resourceCulture);
            }
        }
        
        internal static string ABV_Title {
            get {
                return ResourceManager.GetString("ABV_Title", resourceCulture);
            }
        }
        
        internal static string ACV_Cancel {
            get {
                return ResourceManager.GetString("ACV_Cancel", resourceCulture);
            }
        }
        
        internal static string ACV_Documents {
            get {
                return ResourceManager.GetString("ACV_Documents", resourceCulture);
            }
        }
        
        internal static string ACV_DontShowMessage {
            get {
                return ResourceManager.GetString("ACV_DontShowMessage", resourceCulture);
            }
        }
        
        internal static string ACV_DontShowMessageFolder {
            get {
                return ResourceManager.GetString("ACV_DontShowMessageFolder", resourceCulture);
            }
        }
        
        internal static string ACV_EditMessage {
            get {
                return ResourceManager.GetString("ACV_EditMessage", resourceCulture);
            }
        }
        
        internal static string ACV_EnterMessage {
            get {
                return ResourceManager.GetString("ACV_EnterMessage", resourceCulture);
            }
        }
        
        internal static string ACV_Exchange {
            get {
                return ResourceManager.GetString("ACV_Exchange", resourceCulture);
            }
        }
        
        internal static string ACV_Folders {
            get {
                return ResourceManager.GetString("ACV_Folders", resourceCulture);
            }
        }
        
        internal static string ACV_Groups {
            get {
                return ResourceManager.GetString("ACV_Groups", resourceCulture);
            }
        }
        
        internal static string ACV_Required {
            get {
                return ResourceManager.GetString("ACV_Required", resourceCulture);
            }
        }
        
        internal static string ACV_Save {
            get {
                return ResourceManager.GetString("ACV_Save", resourceCulture);
            }
        }
        
        internal static string ACV_Title {
            get {
                return ResourceManager.GetString("ACV_Title", resourceCulture);
            }
        }
        
        internal static string ACV_Title1 {
            get {
                return ResourceManager.GetString("ACV_Title1", resourceCulture);
            }
        }
        
        internal static string ACV_UpdateMessage {
            get {
                return ResourceManager.GetString("ACV_UpdateMessage", resourceCulture);
            }
        }
        
        internal static string ASP_SelectedItems {
            get {
                return ResourceManager.GetString("ASP_SelectedItems", resourceCulture);
            }
        }
        
        internal static string AUF_AppCloseText {
            get {
                return ResourceManager.GetString("AUF_AppCloseText", resourceCulture);
            }
        }
        
        internal static string AUF_AppCloseTitle {
            get {
                return ResourceManager.GetString("AUF_AppCloseTitle", resourceCulture);
            }
        }
        
        internal static string AUF_AutoUpdateTitle {
            get {
                return ResourceManager.GetString("AUF_AutoUpdateTitle", resourceCulture);
            }
        }
        
        internal static string AUF_Cancel {
            get {
                return ResourceManager.GetString("AUF_Cancel", resourceCulture);
            }
        }
        
        internal static string AUF_Continue {
            get {
                return ResourceManager.GetString("AUF_Continue", resourceCulture);
            }
        }
        
        internal static string AUF_DontRemind {
            get {
                return ResourceManager.GetString("AUF_DontRemind", resourceCulture);
            }
        }
        
        internal static string AUF_NewUpdate {
            get {
                return ResourceManager.GetString("AUF_NewUpdate", resourceCulture);
            }
        }
        
        internal static string AUF_No {
            get {
                return ResourceManager.GetString("AUF_No", resourceCulture);
            }
        }
        
        internal static string AUF_WhatsNew {
            get {
                return ResourceManager.GetString("AUF_WhatsNew", resourceCulture);
            }
        }
        
        internal static string AUF_Yes {
            get {
                return ResourceManager.GetString("AUF_Yes", resourceCulture);
            }
        }
        
        internal static string AutoUpdateMsgBx_Title {
            get {
                return ResourceManager.GetString("AutoUpdateMsgBx_Title", resourceCulture);
            }
        }
        
        internal static string BWV_Cancel {
            get {
                return ResourceManager.GetString("BWV_Cancel", resourceCulture);
            }
        }
        
        internal static string BWV_Select {
            get {
                return ResourceManager.GetString("BWV_Select", resourceCulture);
            }
        }
        
        internal static string BWV_Title {
            get {
                return ResourceManager.GetString("BWV_Title", resourceCulture);
            }
        }
        
        internal static string Bytes {
            get {
                return ResourceManager.GetString("Bytes", resourceCulture);
            }
        }
        
        internal static string CEV_ActivityHistory {
            get {
                return ResourceManager.GetString("CEV_ActivityHistory", resourceCulture);
            }
        }
        
        internal static string CEV_Cancel {
            get {
                return ResourceManager.GetString("CEV_Cancel", resourceCulture);
            }
        }
        
        internal static string CEV_Create {
            get {
                return ResourceManager.GetString("CEV_Create", resourceCulture);
            }
        }
        
        internal static string CEV_Edit {
            get {
                return ResourceManager.GetString("CEV_Edit", resourceCulture);
            }
        }
        
        internal static string CEV_ExchangeOptionsMessage {
            get {
                return ResourceManager.GetString("CEV_ExchangeOptionsMessage", resourceCulture);
            }
        }
        
        internal static string CEV_ExchangeSettingsDetails {
            get {
                return ResourceManager.GetString("CEV_ExchangeSettingsDetails", resourceCulture);
            }
        }
        
        internal static string CEV_ExchangeSettingsMessage {
            get {
                return ResourceManager.GetString("CEV_ExchangeSettingsMessage", resourceCulture);
            }
        }
        
        internal static string CEV_Select {
            get {
                return ResourceManager.GetString("CEV_Select", resourceCulture);
            }
        }
        
        internal static string CEV_SelectExchange {
            get {
                return ResourceManager.GetString("CEV_SelectExchange", resourceCulture);
            }
        }
        
        internal static string CEV_SelectItemsLabel {
            get {
                return ResourceManager.GetString("CEV_SelectItemsLabel", resourceCulture);
            }
        }
        
        internal static string CEV_Title {
            get {
                return ResourceManager.GetString("CEV_Title", resourceCulture);
            }
        }
        
        internal static string CFDV_Access {
            get {
                return ResourceManager.GetString("CFDV_Access", resourceCulture);
            }
        }
        
        internal static string CFDV_AddOption {
            get {
                return ResourceManager.GetString("CFDV_AddOption", resourceCulture);
            }
        }
        
        internal static string CFDV_Back {
            get {
                return ResourceManager.GetString("CFDV_Back", resourceCulture);
            }
        }
        
        internal static string CFDV_Cancel {
            get {
                return ResourceManager.GetString("CFDV_Cancel", resourceCulture);
            }
        }
        
        internal static string CFDV_Control {
            get {
                return ResourceManager.GetString("CFDV_Control", resourceCulture);
            }
        }
        
        internal static string CFDV_DefaultDate {
            get {
                return ResourceManager.GetString("CFDV_DefaultDate", resourceCulture);
            }
        }
        
        internal static string CFDV_DefaultDateFormat {
            get {
                return ResourceManager.GetString("CFDV_DefaultDateFormat", resourceCulture);
            }
        }
        
        internal static string CFDV_DefaultValue {
            get {
                return ResourceManager.GetString("CFDV_DefaultValue", resourceCulture);
            }
        }
        
        internal static string CFDV_ExchangeRole {
            get {
                return ResourceManager.GetString("CFDV_ExchangeRole", resourceCulture);
            }
        }
        
        internal static string CFDV_ImportOptions {
            get {
                return ResourceManager.GetString("CFDV_ImportOptions", resourceCulture);
            }
        }
        
        internal static string CFDV_InfoMessage {
            get {
                return ResourceManager.GetString("CFDV_InfoMessage", resourceCulture);
            }
        }
        
        internal static string CFDV_Label {
            get {
                return ResourceManager.GetString("CFDV_Label", resourceCulture);
            }
        }
        
        internal static string CFDV_LabelNote1 {
            get {
                return ResourceManager.GetString("CFDV_LabelNote1", resourceCulture);
            }
        }
        
        internal static string CFDV_LabelNote2 {
            get {
                return ResourceManager.GetString("CFDV_LabelNote2", resourceCulture);
            }
        }
        
        internal static string CFDV_Next {
            get {
                return ResourceManager.GetString("CFDV_Next", resourceCulture);
            }
        }
        
        internal static string CFDV_No {
            get {
                return ResourceManager.GetString("CFDV_No", resourceCulture);
            }
        }
        
        internal static string CFDV_OK {
            get {
                return ResourceManager.GetString("CFDV_OK", resourceCulture);
            }
        }
        
        internal static string CFDV_Order {
            get {
                return ResourceManager.GetString("CFDV_Order", resourceCulture);
            }
        }
        
        internal static string CFDV_PermissionsError1 {
            get {
                return ResourceManager.GetString("CFDV_PermissionsError1", resourceCulture);
            }
        }
        
        internal static string CFDV_PermissionsError2 {
            get {
                return ResourceManager.GetString("CFDV_PermissionsError2", resourceCulture);
            }
        }
        
        internal static string CFDV_PermissionsInfoMessage {
            get {
                return ResourceManager.GetString("CFDV_PermissionsInfoMessage", resourceCulture);
            }
        }
        
        internal static string CFDV_PermissionsStepName {
            get {
                return ResourceManager.GetString("CFDV_PermissionsStepName", resourceCulture);
            }
        }
        
        internal static string CFDV_PermissionsStepNo {
            get {
                return ResourceManager.GetString("CFDV_PermissionsStepNo", resourceCulture);
            }
        }
        
        internal static string CFDV_PropertiesStepName {
            get {
                return ResourceManager.GetString("CFDV_PropertiesStepName", resourceCulture);
            }
        }
        
        internal static string CFDV_PropertiesStepNo {
            get {
                return ResourceManager.GetString("CFDV_PropertiesStepNo", resourceCulture);
            }
        }
        
        internal static string CFDV_RemoveOption {
            get {
                return ResourceManager.GetString("CFDV_RemoveOption", resourceCulture);
            }
        }
        
        internal static string CFDV_Required {
            get {
                return ResourceManager.GetString("CFDV_Required", resourceCulture);
            }
        }
        
        internal static string CFDV_RequiredLabel {
            get {
                return ResourceManager.GetString("CFDV_RequiredLabel", resourceCulture);
            }
        }
        
        internal static string CFDV_Save {
            get {
                return ResourceManager.GetString("CFDV_Save", resourceCulture);
            }
        }
        
        internal static string CFDV_See {
            get {
                return ResourceManager.GetString("CFDV_See", resourceCulture);
            }
        }
        
        internal static string CFDV_SetFieldPermissions {
            get {
                return ResourceManager.GetString("CFDV_SetFieldPermissions", resourceCulture);
            }
        }
        
        internal static string CFDV_StepTitle {
            get {
                return ResourceManager.GetString("CFDV_StepTitle", resourceCulture);
            }
        }
        
        internal static string CFDV_Title {
            get {
                return ResourceManager.GetString("CFDV_Title", resourceCulture);
            }
        }
        
        internal static string CFDV_Type {
            get {
                return ResourceManager.GetString("CFDV_Type", resourceCulture);
            }
        }
        
        internal static string CFDV_ValuesInfoMessage {
            get {
                return ResourceManager.GetString("CFDV_ValuesInfoMessage", resourceCulture);
            }
        }
        
        internal static string CFDV_ValuesStepName {
            get {
                return ResourceManager.GetString("CFDV_ValuesStepName", resourceCulture);
            }
        }
        
        internal static string CFDV_ValuesStepNo {
            get {
                return ResourceManager.GetString("CFDV_ValuesStepNo", resourceCulture);
            }
        }
        
        internal static string CFDV_Yes {
            get {
                return ResourceManager.GetString("CFDV_Yes", resourceCulture);
            }
        }
        
        internal static string CFV_Actions {
            get {
                return ResourceManager.GetString("CFV_Actions", resourceCulture);
            }
        }
        
        internal static string CFV_Active {
            get {
                return ResourceManager.GetString("CFV_Active", resourceCulture);
            }
        }
        
        internal static string CFV_AddNew {
            get {
                return ResourceManager.GetString("CFV_AddNew", resourceCulture);
            }
        }
        
        internal static string CFV_ApplyFilters {
            get {
                return ResourceManager.GetString("CFV_ApplyFilters", resourceCulture);
            }
        }
        
        internal static string CFV_Cancel {
            get {
                return ResourceManager.GetString("CFV_Cancel", resourceCulture);
            }
        }
        
        internal static string CFV_CollectionStatus {
            get {
                return ResourceManager.GetString("CFV_CollectionStatus", resourceCulture);
            }
        }
        
        internal static string CFV_DataType {
            get {
                return ResourceManager.GetString("CFV_DataType", resourceCulture);
            }
        }
        
        internal static string CFV_DateFilter {
            get {
                return ResourceManager.GetString("CFV_DateFilter", resourceCulture);
            }
        }
        
        internal static string CFV_DefaultValue {
            get {
                return ResourceManager.GetString("CFV_DefaultValue", resourceCulture);
            }
        }
        
        internal static string CFV_Disable {
            get {
                return ResourceManager.GetString("CFV_Disable", resourceCulture);
            }
        }
        
        internal static string CFV_DisableAll {
            get {
                return ResourceManager.GetString("CFV_DisableAll", resourceCulture);
            }
        }
        
        internal static string CFV_DisplayOrderNote {
            get {
                return ResourceManager.GetString("CFV_DisplayOrderNote", resourceCulture);
            }
        }
        
        internal static string CFV_DocumentCustomFields {
            get {
                return ResourceManager.GetString("CFV_DocumentCustomFields", resourceCulture);
            }
        }
        
        internal static string CFV_Draft {
            get {
                return ResourceManager.GetString("CFV_Draft", resourceCulture);
            }
        }
        
        internal static string CFV_EditPermissions {
            get {
                return ResourceManager.GetString("CFV_EditPermissions", resourceCulture);
            }
        }
        
        internal static string CFV_EditProperties {
            get {
                return ResourceManager.GetString("CFV_EditProperties", resourceCulture);
            }
        }
        
        internal static string CFV_EditValues {
            get {
                return ResourceManager.GetString("CFV_EditValues", resourceCulture);
            }
        }
        
        internal static string CFV_Enable {
            get {
                return ResourceManager.GetString("CFV_Enable", resourceCulture);
            }
        }
        
        internal static string CFV_EnableAll {
            get {
                return ResourceManager.GetString("CFV_EnableAll", resourceCulture);
            }
        }
        
        internal static string CFV_EnableCustomFields {
            get {
                return ResourceManager.GetString("CFV_EnableCustomFields", resourceCulture);
            }
        }
        
        internal static string CFV_EnabledFilter {
            get {
                return ResourceManager.GetString("CFV_EnabledFilter", resourceCulture);
            }
        }
        
        internal static string CFV_ExchangeCustomFields {
            get {
                return ResourceManager.GetString("CFV_ExchangeCustomFields", resourceCulture);
            }
        }
        
        internal static string CFV_FieldName {
            get {
                return ResourceManager.GetString("CFV_FieldName", resourceCulture);
            }
        }
        
        internal static string CFV_FieldType {
            get {
                return ResourceManager.GetString("CFV_FieldType", resourceCulture);
            }
        }
        
        internal static string CFV_FolderCustomFields {
            get {
                return ResourceManager.GetString("CFV_FolderCustomFields", resourceCulture);
            }
        }
        
        internal static string CFV_GroupCustomFields {
            get {
                return ResourceManager.GetString("CFV_GroupCustomFields", resourceCulture);
            }
        }
        
        internal static string CFV_HideFilters {
            get {
                return ResourceManager.GetString("CFV_HideFilters", resourceCulture);
            }
        }
        
        internal static string CFV_Import {
            get {
                return ResourceManager.GetString("CFV_Import", resourceCulture);
            }
        }
        
        internal static string CFV_ListFilter {
            get {
                return ResourceManager.GetString("CFV_ListFilter", resourceCulture);
            }
        }
        
        internal static string CFV_MakeReadOnly {
            get {
                return ResourceManager.GetString("CFV_MakeReadOnly", resourceCulture);
            }
        }
        
        internal static string CFV_MakeRequired {
            get {
                return ResourceManager.GetString("CFV_MakeRequired", resourceCulture);
            }
        }
        
        internal static string CFV_MarkAllNotReadOnly {
            get {
                return ResourceManager.GetString("CFV_MarkAllNotReadOnly", resourceCulture);
            }
        }
        
        internal static string CFV_MarkAllNotRequired {
            get {
                return ResourceManager.GetString("CFV_MarkAllNotRequired", resourceCulture);
            }
        }
        
        internal static string CFV_MarkAllReadOnly {
            get {
                return ResourceManager.GetString("CFV_MarkAllReadOnly", resourceCulture);
            }
        }
        
        internal static string CFV_MarkAllRequired {
            get {
                return ResourceManager.GetString("CFV_MarkAllRequired", resourceCulture);
            }
        }
        
        internal static string CFV_MarkNotReadOnly {
            get {
                return ResourceManager.GetString("CFV_MarkNotReadOnly", resourceCulture);
            }
        }
        
        internal static string CFV_MarkNotRequired {
            get {
                return ResourceManager.GetString("CFV_MarkNotRequired", resourceCulture);
            }
        }
        
        internal static string CFV_MarkReadOnly {
            get {
                return ResourceManager.GetString("CFV_MarkReadOnly", resourceCulture);
            }
        }
        
        internal static string CFV_MarkRequired {
            get {
                return ResourceManager.GetString("CFV_MarkRequired", resourceCulture);
            }
        }
        
        internal static string CFV_MoreActions {
            get {
                return ResourceManager.GetString("CFV_MoreActions", resourceCulture);
            }
        }
        
        internal static string CFV_NumberFilter {
            get {
                return ResourceManager.GetString("CFV_NumberFilter", resourceCulture);
            }
        }
        
        internal static string CFV_Options {
            get {
                return ResourceManager.GetString("CFV_Options", resourceCulture);
            }
        }
        
        internal static string CFV_Order {
            get {
                return ResourceManager.GetString("CFV_Order", resourceCulture);
            }
        }
        
        internal static string CFV_Published {
            get {
                return ResourceManager.GetString("CFV_Published", resourceCulture);
            }
        }
        
        internal static string CFV_ReadOnlyFilter {
            get {
                return ResourceManager.GetString("CFV_ReadOnlyFilter", resourceCulture);
            }
        }
        
        internal static string CFV_Remove {
            get {
                return ResourceManager.GetString("CFV_Remove", resourceCulture);
            }
        }
        
        internal static string CFV_RequiredFilter {
            get {
                return ResourceManager.GetString("CFV_RequiredFilter", resourceCulture);
            }
        }
        
        internal static string CFV_RequiredItems {
            get {
                return ResourceManager.GetString("CFV_RequiredItems", resourceCulture);
            }
        }
        
        internal static string CFV_ResetFilters {
            get {
                return ResourceManager.GetString("CFV_ResetFilters", resourceCulture);
            }
        }
        
        internal static string CFV_Save {
            get {
                return ResourceManager.GetString("CFV_Save", resourceCulture);
            }
        }
        
        internal static string CFV_ShowFilters {
            get {
                return ResourceManager.GetString("CFV_ShowFilters", resourceCulture);
            }
        }
        
        internal static string CFV_ShowOnly {
            get {
                return ResourceManager.GetString("CFV_ShowOnly", resourceCulture);
            }
        }
        
        internal static string CFV_StringFilter {
            get {
                return ResourceManager.GetString("CFV_StringFilter", resourceCulture);
            }
        }
        
        internal static string CFV_Title {
            get {
                return ResourceManager.GetString("CFV_Title", resourceCulture);
            }
        }
        
        internal static string CIV_Cancel {
            get {
                return ResourceManager.GetString("CIV_Cancel", resourceCulture);
            }
        }
        
        internal static string CIV_Create {
            get {
                return ResourceManager.GetString("CIV_Create", resourceCulture);
            }
        }
        
        internal static string CIV_CreateItemView {
            get {
                return ResourceManager.GetString("CIV_CreateItemView", resourceCulture);
            }
        }
        
        internal static string CIV_Folder {
            get {
                return ResourceManager.GetString("CIV_Folder", resourceCulture);
            }
        }
        
        internal static string CIV_Indexed {
            get {
                return ResourceManager.GetString("CIV_Indexed", resourceCulture);
            }
        }
        
        internal static string CIV_IndexType {
            get {
                return ResourceManager.GetString("CIV_IndexType", resourceCulture);
            }
        }
        
        internal static string CIV_NewItemName {
            get {
                return ResourceManager.GetString("CIV_NewItemName", resourceCulture);
            }
        }
        
        internal static string CIV_NotIndexed {
            get {
                return ResourceManager.GetString("CIV_NotIndexed", resourceCulture);
            }
        }
        
        internal static string CIV_Publication {
            get {
                return ResourceManager.GetString("CIV_Publication", resourceCulture);
            }
        }
        
        internal static string CIV_UnIndexed {
            get {
                return ResourceManager.GetString("CIV_UnIndexed", resourceCulture);
            }
        }
        
        internal static string CMU_Copy {
            get {
                return ResourceManager.GetString("CMU_Copy", resourceCulture);
            }
        }
        
        internal static string CMU_Cut {
            get {
                return ResourceManager.GetString("CMU_Cut", resourceCulture);
            }
        }
        
        internal static string CMU_Delete {
            get {
                return ResourceManager.GetString("CMU_Delete", resourceCulture);
            }
        }
        
        internal static string CMU_Paste {
            get {
                return ResourceManager.GetString("CMU_Paste", resourceCulture);
            }
        }
        
        internal static string CMU_SelectAll {
            get {
                return ResourceManager.GetString("CMU_SelectAll", resourceCulture);
            }
        }
        
        internal static string CMU_Undo {
            get {
                return ResourceManager.GetString("CMU_Undo", resourceCulture);
            }
        }
        
        internal static string CommError {
            get {
                return ResourceManager.GetString("CommError", resourceCulture);
            }
        }
        
        internal static string CommErrorLogout {
            get {
                return ResourceManager.GetString("CommErrorLogout", resourceCulture);
            }
        }
        
        internal static string CommErrorRetry {
            get {
                return ResourceManager.GetString("CommErrorRetry", resourceCulture);
            }
        }
        
        internal static string ConfirmationForDotnetInstallation {
            get {
                return ResourceManager.GetString("ConfirmationForDotnetInstallation", resourceCulture);
            }
        }
        
        internal static string ConfirmationForRevertingToOlderVersion {
            get {
                return ResourceManager.GetString("ConfirmationForRevertingToOlderVersion", resourceCulture);
            }
        }
        
        internal static string CWV_BusinessGroup {
            get {
                return ResourceManager.GetString("CWV_BusinessGroup", resourceCulture);
            }
        }
        
        internal static string CWV_BusinessGroupName {
            get {
                return ResourceManager.GetString("CWV_BusinessGroupName", resourceCulture);
            }
        }
        
        internal static string CWV_Cancel {
            get {
                return ResourceManager.GetString("CWV_Cancel", resourceCulture);
            }
        }
        
        internal static string CWV_Create {
            get {
                return ResourceManager.GetString("CWV_Create", resourceCulture);
            }
        }
        
        internal static string CWV_CUSIP {
            get {
                return ResourceManager.GetString("CWV_CUSIP", resourceCulture);
            }
        }
        
        internal static string CWV_Description {
            get {
                return ResourceManager.GetString("CWV_Description", resourceCulture);
            }
        }
        
        internal static string CWV_ExchDesc {
            get {
                return ResourceManager.GetString("CWV_ExchDesc", resourceCulture);
            }
        }
        
        internal static string CWV_Host {
            get {
                return ResourceManager.GetString("CWV_Host", resourceCulture);
            }
        }
        
        internal static string CWV_OrganizationName {
            get {
                return ResourceManager.GetString("CWV_OrganizationName", resourceCulture);
            }
        }
        
        internal static string CWV_SelectTemplate {
            get {
                return ResourceManager.GetString("CWV_SelectTemplate", resourceCulture);
            }
        }
        
        internal static string CWV_TemplateName {
            get {
                return ResourceManager.GetString("CWV_TemplateName", resourceCulture);
            }
        }
        
        internal static string CWV_TemplateSelect {
            get {
                return ResourceManager.GetString("CWV_TemplateSelect", resourceCulture);
            }
        }
        
        internal static string CWV_Title {
            get {
                return ResourceManager.GetString("CWV_Title", resourceCulture);
            }
        }
        
        internal static string CWV_WorkspaceName {
            get {
                return ResourceManager.GetString("CWV_WorkspaceName", resourceCulture);
            }
        }
        
        internal static string CWV_WSDescrCharError {
            get {
                return ResourceManager.GetString("CWV_WSDescrCharError", resourceCulture);
            }
        }
        
        internal static string CWV_WSNameCharError {
            get {
                return ResourceManager.GetString("CWV_WSNameCharError", resourceCulture);
            }
        }
        
        internal static string DCM_CANCEL {
            get {
                return ResourceManager.GetString("DCM_CANCEL", resourceCulture);
            }
        }
        
        internal static string DCM_ChooseOwner {
            get {
                return ResourceManager.GetString("DCM_ChooseOwner", resourceCulture);
            }
        }
        
        internal static string DCM_Declaration {
            get {
                return ResourceManager.GetString("DCM_Declaration", resourceCulture);
            }
        }
        
        internal static string DCM_DeclationLabel {
            get {
                return ResourceManager.GetString("DCM_DeclationLabel", resourceCulture);
            }
        }
        
        internal static string DCM_DocTitle {
            get {
                return ResourceManager.GetString("DCM_DocTitle", resourceCulture);
            }
        }
        
        internal static string DCM_EffectiveDate {
            get {
                return ResourceManager.GetString("DCM_EffectiveDate", resourceCulture);
            }
        }
        
        internal static string DCM_Format {
            get {
                return ResourceManager.GetString("DCM_Format", resourceCulture);
            }
        }
        
        internal static string DCM_GroupOwnerGroupTitle {
            get {
                return ResourceManager.GetString("DCM_GroupOwnerGroupTitle", resourceCulture);
            }
        }
        
        internal static string DCM_GroupOwnerUserTitle {
            get {
                return ResourceManager.GetString("DCM_GroupOwnerUserTitle", resourceCulture);
            }
        }
        
        internal static string DCM_IndexTitle {
            get {
                return ResourceManager.GetString("DCM_IndexTitle", resourceCulture);
            }
        }
        
        internal static string DCM_OK {
            get {
                return ResourceManager.GetString("DCM_OK", resourceCulture);
            }
        }
        
        internal static string DCM_Ownership {
            get {
                return ResourceManager.GetString("DCM_Ownership", resourceCulture);
            }
        }
        
        internal static string DCM_Private {
            get {
                return ResourceManager.GetString("DCM_Private", resourceCulture);
            }
        }
        
        internal static string DCM_PrivateSide {
            get {
                return ResourceManager.GetString("DCM_PrivateSide", resourceCulture);
            }
        }
        
        internal static string DCM_Public {
            get {
                return ResourceManager.GetString("DCM_Public", resourceCulture);
            }
        }
        
        internal static string DCM_PublicSide {
            get {
                return ResourceManager.GetString("DCM_PublicSide", resourceCulture);
            }
        }
        
        internal static string DCM_Replace {
            get {
                return ResourceManager.GetString("DCM_Replace", resourceCulture);
            }
        }
        
        internal static string DCM_Size {
            get {
                return ResourceManager.GetString("DCM_Size", resourceCulture);
            }
        }
        
        internal static string DCM_Title {
            get {
                return ResourceManager.GetString("DCM_Title", resourceCulture);
            }
        }
        
        internal static string DCM_Undeclared {
            get {
                return ResourceManager.GetString("DCM_Undeclared", resourceCulture);
            }
        }
        
        internal static string DCM_UserOwnerGroupTitle {
            get {
                return ResourceManager.GetString("DCM_UserOwnerGroupTitle", resourceCulture);
            }
        }
        
        internal static string DCM_UserOwnerUserTitle {
            get {
                return ResourceManager.GetString("DCM_UserOwnerUserTitle", resourceCulture);
            }
        }

        internal static string DotNet_Install_Restart_Msg {
            get {
                return ResourceManager.GetString("DotNet_Install_Restart_Msg", resourceCulture);
            }
        }

        internal static string DotNetUpgrade_Fallback_Dropped {
            get {
                return ResourceManager.GetString("DotNetUpgrade_Fallback_Dropped", resourceCulture);
            }
        }

        internal static string E3_001_006 {
            get {
                return ResourceManager.GetString("E3_001_006", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_ConfigureCustomFields {
            get {
                return ResourceManager.GetString("ExchangeMenu_ConfigureCustomFields", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_CopyThisExchange {
            get {
                return ResourceManager.GetString("ExchangeMenu_CopyThisExchange", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_DownloadAllFiles {
            get {
                return ResourceManager.GetString("ExchangeMenu_DownloadAllFiles", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_EditCustomFieldValues {
            get {
                return ResourceManager.GetString("ExchangeMenu_EditCustomFieldValues", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_FreezeExchangeItems {
            get {
                return ResourceManager.GetString("ExchangeMenu_FreezeExchangeItems", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_NewFolder {
            get {
                return ResourceManager.GetString("ExchangeMenu_NewFolder", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_NewGroup {
            get {
                return ResourceManager.GetString("ExchangeMenu_NewGroup", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_NewLinkedFolder {
            get {
                return ResourceManager.GetString("ExchangeMenu_NewLinkedFolder", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_NewUser {
            get {
                return ResourceManager.GetString("ExchangeMenu_NewUser", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_Open {
            get {
                return ResourceManager.GetString("ExchangeMenu_Open", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_Permissions {
            get {
                return ResourceManager.GetString("ExchangeMenu_Permissions", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_PrintAllFiles {
            get {
                return ResourceManager.GetString("ExchangeMenu_PrintAllFiles", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_RemoveUsers {
            get {
                return ResourceManager.GetString("ExchangeMenu_RemoveUsers", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_SyncUsers {
            get {
                return ResourceManager.GetString("ExchangeMenu_SyncUsers", resourceCulture);
            }
        }
        
        internal static string ExchangeMenu_ViewUpdateSettings {
            get {
                return ResourceManager.GetString("ExchangeMenu_ViewUpdateSettings", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialog2FieldCheck {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialog2FieldCheck", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogCancelButton {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogCancelButton", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogCaption {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogCaption", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogClearFilter {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogClearFilter", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionBlanks {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionBlanks", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionEQU {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionEQU", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionGT {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionGT", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionGTE {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionGTE", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionLike {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionLike", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionLT {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionLT", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionLTE {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionLTE", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionNEQ {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionNEQ", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionNonBlanks {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionNonBlanks", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogConditionNotLike {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogConditionNotLike", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogFormCaption {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogFormCaption", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogOkButton {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogOkButton", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogRadioAnd {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogRadioAnd", resourceCulture);
            }
        }
        
        internal static string FBD_CustomFilterDialogRadioOr {
            get {
                return ResourceManager.GetString("FBD_CustomFilterDialogRadioOr", resourceCulture);
            }
        }
        
        internal static string FBD_DateEditClear {
            get {
                return ResourceManager.GetString("FBD_DateEditClear", resourceCulture);
            }
        }
        
        internal static string FBD_DateEditToday {
            get {
                return ResourceManager.GetString("FBD_DateEditToday", resourceCulture);
            }
        }
        
        internal static string FBD_FilterBuilderApplyButton {
            get {
                return ResourceManager.GetString("FBD_FilterBuilderApplyButton", resourceCulture);
            }
        }
        
        internal static string FBD_FilterBuilderCancelButton {
            get {
                return ResourceManager.GetString("FBD_FilterBuilderCancelButton", resourceCulture);
            }
        }
        
        internal static string FBD_FilterBuilderCaption {
            get {
                return ResourceManager.GetString("FBD_FilterBuilderCaption", resourceCulture);
            }
        }
        
        internal static string FBD_FilterBuilderOkButton {
            get {
                return ResourceManager.GetString("FBD_FilterBuilderOkButton", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseAnyOf {
            get {
                return ResourceManager.GetString("FBD_FilterClauseAnyOf", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseBeginsWith {
            get {
                return ResourceManager.GetString("FBD_FilterClauseBeginsWith", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseBetween {
            get {
                return ResourceManager.GetString("FBD_FilterClauseBetween", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseBetweenAnd {
            get {
                return ResourceManager.GetString("FBD_FilterClauseBetweenAnd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseContains {
            get {
                return ResourceManager.GetString("FBD_FilterClauseContains", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseDoesNotContain {
            get {
                return ResourceManager.GetString("FBD_FilterClauseDoesNotContain", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseDoesNotEqual {
            get {
                return ResourceManager.GetString("FBD_FilterClauseDoesNotEqual", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseEndsWith {
            get {
                return ResourceManager.GetString("FBD_FilterClauseEndsWith", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseEquals {
            get {
                return ResourceManager.GetString("FBD_FilterClauseEquals", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseGreater {
            get {
                return ResourceManager.GetString("FBD_FilterClauseGreater", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseGreaterOrEqual {
            get {
                return ResourceManager.GetString("FBD_FilterClauseGreaterOrEqual", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseIsNotNull {
            get {
                return ResourceManager.GetString("FBD_FilterClauseIsNotNull", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseIsNull {
            get {
                return ResourceManager.GetString("FBD_FilterClauseIsNull", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseLess {
            get {
                return ResourceManager.GetString("FBD_FilterClauseLess", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseLessOrEqual {
            get {
                return ResourceManager.GetString("FBD_FilterClauseLessOrEqual", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseLike {
            get {
                return ResourceManager.GetString("FBD_FilterClauseLike", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseNoneOf {
            get {
                return ResourceManager.GetString("FBD_FilterClauseNoneOf", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseNotBetween {
            get {
                return ResourceManager.GetString("FBD_FilterClauseNotBetween", resourceCulture);
            }
        }
        
        internal static string FBD_FilterClauseNotLike {
            get {
                return ResourceManager.GetString("FBD_FilterClauseNotLike", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBetween {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBetween", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorBitwiseAnd {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorBitwiseAnd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorBitwiseOr {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorBitwiseOr", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorBitwiseXor {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorBitwiseXor", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorDivide {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorDivide", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorEqual {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorEqual", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorGreater {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorGreater", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorGreaterOrEqual {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorGreaterOrEqual", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorLess {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorLess", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorLessOrEqual {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorLessOrEqual", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorLike {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorLike", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorMinus {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorMinus", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorModulo {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorModulo", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorMultiply {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorMultiply", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorNotEqual {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorNotEqual", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringBinaryOperatorPlus {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringBinaryOperatorPlus", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringFunctionCustom {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringFunctionCustom", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringFunctionIif {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringFunctionIif", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringFunctionIsNull {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringFunctionIsNull", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringFunctionLen {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringFunctionLen", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringFunctionLower {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringFunctionLower", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringFunctionNone {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringFunctionNone", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringFunctionSubstring {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringFunctionSubstring", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringFunctionTrim {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringFunctionTrim", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringFunctionUpper {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringFunctionUpper", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringGroupOperatorAnd {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringGroupOperatorAnd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringGroupOperatorOr {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringGroupOperatorOr", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringIn {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringIn", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringIsNotNull {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringIsNotNull", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringNotLike {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringNotLike", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringUnaryOperatorBitwiseNot {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringUnaryOperatorBitwiseNot", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringUnaryOperatorIsNull {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringUnaryOperatorIsNull", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringUnaryOperatorMinus {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringUnaryOperatorMinus", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringUnaryOperatorNot {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringUnaryOperatorNot", resourceCulture);
            }
        }
        
        internal static string FBD_FilterCriteriaToStringUnaryOperatorPlus {
            get {
                return ResourceManager.GetString("FBD_FilterCriteriaToStringUnaryOperatorPlus", resourceCulture);
            }
        }
        
        internal static string FBD_FilterEmptyEnter {
            get {
                return ResourceManager.GetString("FBD_FilterEmptyEnter", resourceCulture);
            }
        }
        
        internal static string FBD_FilterEmptyValue {
            get {
                return ResourceManager.GetString("FBD_FilterEmptyValue", resourceCulture);
            }
        }
        
        internal static string FBD_FilterGroupAnd {
            get {
                return ResourceManager.GetString("FBD_FilterGroupAnd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterGroupNotAnd {
            get {
                return ResourceManager.GetString("FBD_FilterGroupNotAnd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterGroupNotOr {
            get {
                return ResourceManager.GetString("FBD_FilterGroupNotOr", resourceCulture);
            }
        }
        
        internal static string FBD_FilterGroupOr {
            get {
                return ResourceManager.GetString("FBD_FilterGroupOr", resourceCulture);
            }
        }
        
        internal static string FBD_FilterMenuClearAll {
            get {
                return ResourceManager.GetString("FBD_FilterMenuClearAll", resourceCulture);
            }
        }
        
        internal static string FBD_FilterMenuConditionAdd {
            get {
                return ResourceManager.GetString("FBD_FilterMenuConditionAdd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterMenuGroupAdd {
            get {
                return ResourceManager.GetString("FBD_FilterMenuGroupAdd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterMenuRowRemove {
            get {
                return ResourceManager.GetString("FBD_FilterMenuRowRemove", resourceCulture);
            }
        }
        
        internal static string FBD_FilterPanelCustomizeButton {
            get {
                return ResourceManager.GetString("FBD_FilterPanelCustomizeButton", resourceCulture);
            }
        }
        
        internal static string FBD_FilterShowAll {
            get {
                return ResourceManager.GetString("FBD_FilterShowAll", resourceCulture);
            }
        }
        
        internal static string FBD_FilterToolTipElementAdd {
            get {
                return ResourceManager.GetString("FBD_FilterToolTipElementAdd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterToolTipKeysAdd {
            get {
                return ResourceManager.GetString("FBD_FilterToolTipKeysAdd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterToolTipKeysRemove {
            get {
                return ResourceManager.GetString("FBD_FilterToolTipKeysRemove", resourceCulture);
            }
        }
        
        internal static string FBD_FilterToolTipNodeAction {
            get {
                return ResourceManager.GetString("FBD_FilterToolTipNodeAction", resourceCulture);
            }
        }
        
        internal static string FBD_FilterToolTipNodeAdd {
            get {
                return ResourceManager.GetString("FBD_FilterToolTipNodeAdd", resourceCulture);
            }
        }
        
        internal static string FBD_FilterToolTipNodeRemove {
            get {
                return ResourceManager.GetString("FBD_FilterToolTipNodeRemove", resourceCulture);
            }
        }
        
        internal static string FBD_FilterToolTipValueType {
            get {
                return ResourceManager.GetString("FBD_FilterToolTipValueType", resourceCulture);
            }
        }
        
        internal static string FBD_PopupFilterAll {
            get {
                return ResourceManager.GetString("FBD_PopupFilterAll", resourceCulture);
            }
        }
        
        internal static string FBD_PopupFilterBlanks {
            get {
                return ResourceManager.GetString("FBD_PopupFilterBlanks", resourceCulture);
            }
        }
        
        internal static string FBD_PopupFilterCustom {
            get {
                return ResourceManager.GetString("FBD_PopupFilterCustom", resourceCulture);
            }
        }
        
        internal static string FBD_PopupFilterNonBlanks {
            get {
                return ResourceManager.GetString("FBD_PopupFilterNonBlanks", resourceCulture);
            }
        }
        
        internal static string FDV_INVALIDCHARACTER {
            get {
                return ResourceManager.GetString("FDV_INVALIDCHARACTER", resourceCulture);
            }
        }
        
        internal static string FIC_AddURL {
            get {
                return ResourceManager.GetString("FIC_AddURL", resourceCulture);
            }
        }
        
        internal static string FIC_Browse {
            get {
                return ResourceManager.GetString("FIC_Browse", resourceCulture);
            }
        }
        
        internal static string FIC_ChooseImage {
            get {
                return ResourceManager.GetString("FIC_ChooseImage", resourceCulture);
            }
        }
        
        internal static string FIC_Image {
            get {
                return ResourceManager.GetString("FIC_Image", resourceCulture);
            }
        }
        
        internal static string FIC_ImageFilter {
            get {
                return ResourceManager.GetString("FIC_ImageFilter", resourceCulture);
            }
        }
        
        internal static string FIC_ImageUrl {
            get {
                return ResourceManager.GetString("FIC_ImageUrl", resourceCulture);
            }
        }
        
        internal static string FIC_ImageUrlWithNo {
            get {
                return ResourceManager.GetString("FIC_ImageUrlWithNo", resourceCulture);
            }
        }
        
        internal static string FIC_ImageWithNo {
            get {
                return ResourceManager.GetString("FIC_ImageWithNo", resourceCulture);
            }
        }
        
        internal static string FIC_InvalidURLMessage {
            get {
                return ResourceManager.GetString("FIC_InvalidURLMessage", resourceCulture);
            }
        }
        
        internal static string FIC_Replace {
            get {
                return ResourceManager.GetString("FIC_Replace", resourceCulture);
            }
        }
        
        internal static string FIC_TestURL {
            get {
                return ResourceManager.GetString("FIC_TestURL", resourceCulture);
            }
        }
        
        internal static string FP_AlertAddContent {
            get {
                return ResourceManager.GetString("FP_AlertAddContent", resourceCulture);
            }
        }
        
        internal static string FP_AlertCopyFolder {
            get {
                return ResourceManager.GetString("FP_AlertCopyFolder", resourceCulture);
            }
        }
        
        internal static string FP_AlertCopyingDocuments {
            get {
                return ResourceManager.GetString("FP_AlertCopyingDocuments", resourceCulture);
            }
        }
        
        internal static string FP_AlertCreateFolder {
            get {
                return ResourceManager.GetString("FP_AlertCreateFolder", resourceCulture);
            }
        }
        
        internal static string FP_AlertMoveContent {
            get {
                return ResourceManager.GetString("FP_AlertMoveContent", resourceCulture);
            }
        }
        
        internal static string FP_AlertMoveFolder {
            get {
                return ResourceManager.GetString("FP_AlertMoveFolder", resourceCulture);
            }
        }
        
        internal static string FP_AlertMovingDocuments {
            get {
                return ResourceManager.GetString("FP_AlertMovingDocuments", resourceCulture);
            }
        }
        
        internal static string FP_AlertPasteFolders {
            get {
                return ResourceManager.GetString("FP_AlertPasteFolders", resourceCulture);
            }
        }
        
        internal static string FP_AlertPermissionMultipleDocuments {
            get {
                return ResourceManager.GetString("FP_AlertPermissionMultipleDocuments", resourceCulture);
            }
        }
        
        internal static string FP_Cancel {
            get {
                return ResourceManager.GetString("FP_Cancel", resourceCulture);
            }
        }
        
        internal static string FP_ConfirmationMessage {
            get {
                return ResourceManager.GetString("FP_ConfirmationMessage", resourceCulture);
            }
        }
        
        internal static string FP_Continue {
            get {
                return ResourceManager.GetString("FP_Continue", resourceCulture);
            }
        }
        
        internal static string FP_CopyDocuments {
            get {
                return ResourceManager.GetString("FP_CopyDocuments", resourceCulture);
            }
        }
        
        internal static string FP_CopyFolder {
            get {
                return ResourceManager.GetString("FP_CopyFolder", resourceCulture);
            }
        }
        
        internal static string FP_CreateContent {
            get {
                return ResourceManager.GetString("FP_CreateContent", resourceCulture);
            }
        }
        
        internal static string FP_CreateFolder {
            get {
                return ResourceManager.GetString("FP_CreateFolder", resourceCulture);
            }
        }
        
        internal static string FP_DonotShowAgain {
            get {
                return ResourceManager.GetString("FP_DonotShowAgain", resourceCulture);
            }
        }
        
        internal static string FP_folder {
            get {
                return ResourceManager.GetString("FP_folder", resourceCulture);
            }
        }
        
        internal static string FP_Info {
            get {
                return ResourceManager.GetString("FP_Info", resourceCulture);
            }
        }
        
        internal static string FP_InfoMessage {
            get {
                return ResourceManager.GetString("FP_InfoMessage", resourceCulture);
            }
        }
        
        internal static string FP_MoveContent {
            get {
                return ResourceManager.GetString("FP_MoveContent", resourceCulture);
            }
        }
        
        internal static string FP_MoveDocs {
            get {
                return ResourceManager.GetString("FP_MoveDocs", resourceCulture);
            }
        }
        
        internal static string FP_MoveDocuments {
            get {
                return ResourceManager.GetString("FP_MoveDocuments", resourceCulture);
            }
        }
        
        internal static string FP_MoveFiles {
            get {
                return ResourceManager.GetString("FP_MoveFiles", resourceCulture);
            }
        }
        
        internal static string FP_MoveFolder {
            get {
                return ResourceManager.GetString("FP_MoveFolder", resourceCulture);
            }
        }
        
        internal static string FP_MoveFolders {
            get {
                return ResourceManager.GetString("FP_MoveFolders", resourceCulture);
            }
        }
        
        internal static string FP_MoveItems {
            get {
                return ResourceManager.GetString("FP_MoveItems", resourceCulture);
            }
        }
        
        internal static string FP_OK {
            get {
                return ResourceManager.GetString("FP_OK", resourceCulture);
            }
        }
        
        internal static string FP_Override {
            get {
                return ResourceManager.GetString("FP_Override", resourceCulture);
            }
        }
        
        internal static string FP_OverrideInfoMessage {
            get {
                return ResourceManager.GetString("FP_OverrideInfoMessage", resourceCulture);
            }
        }
        
        internal static string FP_PasteFolders {
            get {
                return ResourceManager.GetString("FP_PasteFolders", resourceCulture);
            }
        }
        
        internal static string FP_PasteFoldersMessage {
            get {
                return ResourceManager.GetString("FP_PasteFoldersMessage", resourceCulture);
            }
        }
        
        internal static string FP_PermisionSelectedDocuments {
            get {
                return ResourceManager.GetString("FP_PermisionSelectedDocuments", resourceCulture);
            }
        }
        
        internal static string FP_Title {
            get {
                return ResourceManager.GetString("FP_Title", resourceCulture);
            }
        }
        
        internal static string FP_UserAlertSettings {
            get {
                return ResourceManager.GetString("FP_UserAlertSettings", resourceCulture);
            }
        }
        
        internal static string FSD_ConfirmDel {
            get {
                return ResourceManager.GetString("FSD_ConfirmDel", resourceCulture);
            }
        }
        
        internal static string FSD_DelAllItems {
            get {
                return ResourceManager.GetString("FSD_DelAllItems", resourceCulture);
            }
        }
        
        internal static string FSD_DeleteFile {
            get {
                return ResourceManager.GetString("FSD_DeleteFile", resourceCulture);
            }
        }
        
        internal static string FSD_DelReadOnly {
            get {
                return ResourceManager.GetString("FSD_DelReadOnly", resourceCulture);
            }
        }
        
        internal static string FSD_EnterFilename {
            get {
                return ResourceManager.GetString("FSD_EnterFilename", resourceCulture);
            }
        }
        
        internal static string FSD_FileDeleteErr {
            get {
                return ResourceManager.GetString("FSD_FileDeleteErr", resourceCulture);
            }
        }
        
        internal static string FSD_FileFolder {
            get {
                return ResourceManager.GetString("FSD_FileFolder", resourceCulture);
            }
        }
        
        internal static string FSD_FileInfoTT {
            get {
                return ResourceManager.GetString("FSD_FileInfoTT", resourceCulture);
            }
        }
        
        internal static string FSD_FileRenameErr {
            get {
                return ResourceManager.GetString("FSD_FileRenameErr", resourceCulture);
            }
        }
        
        internal static string FSD_FileSizeInKB {
            get {
                return ResourceManager.GetString("FSD_FileSizeInKB", resourceCulture);
            }
        }
        
        internal static string FSD_FileSizeKB {
            get {
                return ResourceManager.GetString("FSD_FileSizeKB", resourceCulture);
            }
        }
        
        internal static string FST_Desktop {
            get {
                return ResourceManager.GetString("FST_Desktop", resourceCulture);
            }
        }
        
        internal static string FST_EntireNetwork {
            get {
                return ResourceManager.GetString("FST_EntireNetwork", resourceCulture);
            }
        }
        
        internal static string FST_MyComputer {
            get {
                return ResourceManager.GetString("FST_MyComputer", resourceCulture);
            }
        }
        
        internal static string FST_MyDocuments {
            get {
                return ResourceManager.GetString("FST_MyDocuments", resourceCulture);
            }
        }
        
        internal static string FST_MyNetworkPlaces {
            get {
                return ResourceManager.GetString("FST_MyNetworkPlaces", resourceCulture);
            }
        }
        
        internal static string FST_MySharePoint {
            get {
                return ResourceManager.GetString("FST_MySharePoint", resourceCulture);
            }
        }
        
        internal static string FST_NetworkNode {
            get {
                return ResourceManager.GetString("FST_NetworkNode", resourceCulture);
            }
        }
        
        internal static string FSV_5XText {
            get {
                return ResourceManager.GetString("FSV_5XText", resourceCulture);
            }
        }
        
        internal static string FSV_AddAnotherImage {
            get {
                return ResourceManager.GetString("FSV_AddAnotherImage", resourceCulture);
            }
        }
        
        internal static string FSV_AddAnotherText {
            get {
                return ResourceManager.GetString("FSV_AddAnotherText", resourceCulture);
            }
        }
        
        internal static string FSV_ArcText {
            get {
                return ResourceManager.GetString("FSV_ArcText", resourceCulture);
            }
        }
        
        internal static string FSV_CannotDelete {
            get {
                return ResourceManager.GetString("FSV_CannotDelete", resourceCulture);
            }
        }
        
        internal static string FSV_DateCol {
            get {
                return ResourceManager.GetString("FSV_DateCol", resourceCulture);
            }
        }
        
        internal static string FSV_FooterPreview {
            get {
                return ResourceManager.GetString("FSV_FooterPreview", resourceCulture);
            }
        }
        
        internal static string FSV_FooterTitle {
            get {
                return ResourceManager.GetString("FSV_FooterTitle", resourceCulture);
            }
        }
        
        internal static string FSV_HyperLink {
            get {
                return ResourceManager.GetString("FSV_HyperLink", resourceCulture);
            }
        }
        
        internal static string FSV_ImageLimitNote {
            get {
                return ResourceManager.GetString("FSV_ImageLimitNote", resourceCulture);
            }
        }
        
        internal static string FSV_ImageSizeNote {
            get {
                return ResourceManager.GetString("FSV_ImageSizeNote", resourceCulture);
            }
        }
        
        internal static string FSV_NameCol {
            get {
                return ResourceManager.GetString("FSV_NameCol", resourceCulture);
            }
        }
        
        internal static string FSV_PreviewFooter {
            get {
                return ResourceManager.GetString("FSV_PreviewFooter", resourceCulture);
            }
        }
        
        internal static string FSV_SizeCol {
            get {
                return ResourceManager.GetString("FSV_SizeCol", resourceCulture);
            }
        }
        
        internal static string FSV_TextLimitNote {
            get {
                return ResourceManager.GetString("FSV_TextLimitNote", resourceCulture);
            }
        }
        
        internal static string FSV_TypeCol {
            get {
                return ResourceManager.GetString("FSV_TypeCol", resourceCulture);
            }
        }
        
        internal static string FTC_AddURL {
            get {
                return ResourceManager.GetString("FTC_AddURL", resourceCulture);
            }
        }
        
        internal static string FTC_Browse {
            get {
                return ResourceManager.GetString("FTC_Browse", resourceCulture);
            }
        }
        
        internal static string FTC_Replace {
            get {
                return ResourceManager.GetString("FTC_Replace", resourceCulture);
            }
        }
        
        internal static string FTC_TestURL {
            get {
                return ResourceManager.GetString("FTC_TestURL", resourceCulture);
            }
        }
        
        internal static string FTC_TextUrlWithNo {
            get {
                return ResourceManager.GetString("FTC_TextUrlWithNo", resourceCulture);
            }
        }
        
        internal static string FTC_TextWithNo {
            get {
                return ResourceManager.GetString("FTC_TextWithNo", resourceCulture);
            }
        }
        
        internal static string FTP_ErrorCreateDir {
            get {
                return ResourceManager.GetString("FTP_ErrorCreateDir", resourceCulture);
            }
        }
        
        internal static string FTP_ErrorDeletingDir {
            get {
                return ResourceManager.GetString("FTP_ErrorDeletingDir", resourceCulture);
            }
        }
        
        internal static string FTP_ErrorRenameDir {
            get {
                return ResourceManager.GetString("FTP_ErrorRenameDir", resourceCulture);
            }
        }
        
        internal static string FTV_NewFolder {
            get {
                return ResourceManager.GetString("FTV_NewFolder", resourceCulture);
            }
        }
        
        internal static string GPV_AllowCreate {
            get {
                return ResourceManager.GetString("GPV_AllowCreate", resourceCulture);
            }
        }
        
        internal static string GPV_Apply {
            get {
                return ResourceManager.GetString("GPV_Apply", resourceCulture);
            }
        }
        
        internal static string GPV_BlockPrint {
            get {
                return ResourceManager.GetString("GPV_BlockPrint", resourceCulture);
            }
        }
        
        internal static string GPV_Cancel {
            get {
                return ResourceManager.GetString("GPV_Cancel", resourceCulture);
            }
        }
        
        internal static string GPV_ContentTitle {
            get {
                return ResourceManager.GetString("GPV_ContentTitle", resourceCulture);
            }
        }
        
        internal static string GPV_Control {
            get {
                return ResourceManager.GetString("GPV_Control", resourceCulture);
            }
        }
        
        internal static string GPV_Loading {
            get {
                return ResourceManager.GetString("GPV_Loading", resourceCulture);
            }
        }
        
        internal static string GPV_Protect {
            get {
                return ResourceManager.GetString("GPV_Protect", resourceCulture);
            }
        }
        
        internal static string GPV_See {
            get {
                return ResourceManager.GetString("GPV_See", resourceCulture);
            }
        }
        
        internal static string GPV_SelectGroup {
            get {
                return ResourceManager.GetString("GPV_SelectGroup", resourceCulture);
            }
        }
        
        internal static string GPV_SelectGroupMessage {
            get {
                return ResourceManager.GetString("GPV_SelectGroupMessage", resourceCulture);
            }
        }
        
        internal static string GPV_Title {
            get {
                return ResourceManager.GetString("GPV_Title", resourceCulture);
            }
        }
        
        internal static string GPV_WaitText {
            get {
                return ResourceManager.GetString("GPV_WaitText", resourceCulture);
            }
        }
        
        internal static string ICFC_Attach {
            get {
                return ResourceManager.GetString("ICFC_Attach", resourceCulture);
            }
        }
        
        internal static string ICFC_Cancel {
            get {
                return ResourceManager.GetString("ICFC_Cancel", resourceCulture);
            }
        }
        
        internal static string ICFC_ChangeFile {
            get {
                return ResourceManager.GetString("ICFC_ChangeFile", resourceCulture);
            }
        }
        
        internal static string ICFC_DefaultExt {
            get {
                return ResourceManager.GetString("ICFC_DefaultExt", resourceCulture);
            }
        }
        
        internal static string ICFC_DownloadErrors {
            get {
                return ResourceManager.GetString("ICFC_DownloadErrors", resourceCulture);
            }
        }
        
        internal static string ICFC_DownloadSample {
            get {
                return ResourceManager.GetString("ICFC_DownloadSample", resourceCulture);
            }
        }
        
        internal static string ICFC_ErrorFileMessage {
            get {
                return ResourceManager.GetString("ICFC_ErrorFileMessage", resourceCulture);
            }
        }
        
        internal static string ICFC_ErrorsHint1 {
            get {
                return ResourceManager.GetString("ICFC_ErrorsHint1", resourceCulture);
            }
        }
        
        internal static string ICFC_ErrorsHint2 {
            get {
                return ResourceManager.GetString("ICFC_ErrorsHint2", resourceCulture);
            }
        }
        
        internal static string ICFC_ExcelFilter {
            get {
                return ResourceManager.GetString("ICFC_ExcelFilter", resourceCulture);
            }
        }
        
        internal static string ICFC_ExcelHeader {
            get {
                return ResourceManager.GetString("ICFC_ExcelHeader", resourceCulture);
            }
        }
        
        internal static string ICFC_Finish {
            get {
                return ResourceManager.GetString("ICFC_Finish", resourceCulture);
            }
        }
        
        internal static string ICFC_ImportBeginMessage {
            get {
                return ResourceManager.GetString("ICFC_ImportBeginMessage", resourceCulture);
            }
        }
        
        internal static string ICFC_ImportErrorLookup {
            get {
                return ResourceManager.GetString("ICFC_ImportErrorLookup", resourceCulture);
            }
        }
        
        internal static string ICFC_ImportErrors {
            get {
                return ResourceManager.GetString("ICFC_ImportErrors", resourceCulture);
            }
        }
        
        internal static string ICFC_ImportHint1 {
            get {
                return ResourceManager.GetString("ICFC_ImportHint1", resourceCulture);
            }
        }
        
        internal static string ICFC_ImportHint2 {
            get {
                return ResourceManager.GetString("ICFC_ImportHint2", resourceCulture);
            }
        }
        
        internal static string ICFC_ImportLinkHere {
            get {
                return ResourceManager.GetString("ICFC_ImportLinkHere", resourceCulture);
            }
        }
        
        internal static string ICFC_ImportOK {
            get {
                return ResourceManager.GetString("ICFC_ImportOK", resourceCulture);
            }
        }
        
        internal static string ICFC_ImportSampleMessage {
            get {
                return ResourceManager.GetString("ICFC_ImportSampleMessage", resourceCulture);
            }
        }
        
        internal static string ICFC_ImportSuccess {
            get {
                return ResourceManager.GetString("ICFC_ImportSuccess", resourceCulture);
            }
        }
        
        internal static string ICFC_SampleLabel {
            get {
                return ResourceManager.GetString("ICFC_SampleLabel", resourceCulture);
            }
        }
        
        internal static string ICFC_SaveChanges {
            get {
                return ResourceManager.GetString("ICFC_SaveChanges", resourceCulture);
            }
        }
        
        internal static string ICFC_SaveFail {
            get {
                return ResourceManager.GetString("ICFC_SaveFail", resourceCulture);
            }
        }
        
        internal static string ICFC_SelectFileLocation {
            get {
                return ResourceManager.GetString("ICFC_SelectFileLocation", resourceCulture);
            }
        }
        
        internal static string ICFC_SelectSourceFile {
            get {
                return ResourceManager.GetString("ICFC_SelectSourceFile", resourceCulture);
            }
        }
        
        internal static string ICFC_Title {
            get {
                return ResourceManager.GetString("ICFC_Title", resourceCulture);
            }
        }
        
        internal static string ICM_AnswerNolabel {
            get {
                return ResourceManager.GetString("ICM_AnswerNolabel", resourceCulture);
            }
        }
        
        internal static string ICM_AnswerYeslabel {
            get {
                return ResourceManager.GetString("ICM_AnswerYeslabel", resourceCulture);
            }
        }
        
        internal static string ICM_AppliedChangesSuccess {
            get {
                return ResourceManager.GetString("ICM_AppliedChangesSuccess", resourceCulture);
            }
        }
        
        internal static string ICM_AttachLink {
            get {
                return ResourceManager.GetString("ICM_AttachLink", resourceCulture);
            }
        }
        
        internal static string ICM_BeginImport {
            get {
                return ResourceManager.GetString("ICM_BeginImport", resourceCulture);
            }
        }
        
        internal static string ICM_Cancel {
            get {
                return ResourceManager.GetString("ICM_Cancel", resourceCulture);
            }
        }
        
        internal static string ICM_ChangeFile {
            get {
                return ResourceManager.GetString("ICM_ChangeFile", resourceCulture);
            }
        }
        
        internal static string ICM_DownloadLinkLabel {
            get {
                return ResourceManager.GetString("ICM_DownloadLinkLabel", resourceCulture);
            }
        }
        
        internal static string ICM_ErrorBlock1 {
            get {
                return ResourceManager.GetString("ICM_ErrorBlock1", resourceCulture);
            }
        }
        
        internal static string ICM_ErrorBlock2 {
            get {
                return ResourceManager.GetString("ICM_ErrorBlock2", resourceCulture);
            }
        }
        
        internal static string ICM_ErrorBlock3 {
            get {
                return ResourceManager.GetString("ICM_ErrorBlock3", resourceCulture);
            }
        }
        
        internal static string ICM_ExampleFormat {
            get {
                return ResourceManager.GetString("ICM_ExampleFormat", resourceCulture);
            }
        }
        
        internal static string ICM_ExportExchangeView {
            get {
                return ResourceManager.GetString("ICM_ExportExchangeView", resourceCulture);
            }
        }
        
        internal static string ICM_FinishImport {
            get {
                return ResourceManager.GetString("ICM_FinishImport", resourceCulture);
            }
        }
        
        internal static string ICM_ImportTitle {
            get {
                return ResourceManager.GetString("ICM_ImportTitle", resourceCulture);
            }
        }
        
        internal static string ICM_InvalidFile {
            get {
                return ResourceManager.GetString("ICM_InvalidFile", resourceCulture);
            }
        }
        
        internal static string ICM_SampleExcelDoc {
            get {
                return ResourceManager.GetString("ICM_SampleExcelDoc", resourceCulture);
            }
        }
        
        internal static string ICM_SelectFile {
            get {
                return ResourceManager.GetString("ICM_SelectFile", resourceCulture);
            }
        }
        
        internal static string ICM_SelectSourceFile {
            get {
                return ResourceManager.GetString("ICM_SelectSourceFile", resourceCulture);
            }
        }
        
        internal static string ICM_Subtitle1 {
            get {
                return ResourceManager.GetString("ICM_Subtitle1", resourceCulture);
            }
        }
        
        internal static string ICM_Subtitle2 {
            get {
                return ResourceManager.GetString("ICM_Subtitle2", resourceCulture);
            }
        }
        
        internal static string ICM_Title {
            get {
                return ResourceManager.GetString("ICM_Title", resourceCulture);
            }
        }
        
        internal static string IER_AcceptChanges {
            get {
                return ResourceManager.GetString("IER_AcceptChanges", resourceCulture);
            }
        }
        
        internal static string IER_Attachments {
            get {
                return ResourceManager.GetString("IER_Attachments", resourceCulture);
            }
        }
        
        internal static string IER_Cancel {
            get {
                return ResourceManager.GetString("IER_Cancel", resourceCulture);
            }
        }
        
        internal static string IER_ClickAcceptChanges {
            get {
                return ResourceManager.GetString("IER_ClickAcceptChanges", resourceCulture);
            }
        }
        
        internal static string IER_ColItem {
            get {
                return ResourceManager.GetString("IER_ColItem", resourceCulture);
            }
        }
        
        internal static string IER_ColReason {
            get {
                return ResourceManager.GetString("IER_ColReason", resourceCulture);
            }
        }
        
        internal static string IER_ColRenamed {
            get {
                return ResourceManager.GetString("IER_ColRenamed", resourceCulture);
            }
        }
        
        internal static string IER_FileName {
            get {
                return ResourceManager.GetString("IER_FileName", resourceCulture);
            }
        }
        
        internal static string IER_Folders {
            get {
                return ResourceManager.GetString("IER_Folders", resourceCulture);
            }
        }
        
        internal static string IER_InsufficientMemmory {
            get {
                return ResourceManager.GetString("IER_InsufficientMemmory", resourceCulture);
            }
        }
        
        internal static string IER_LanviVioWorkspaceBuilder {
            get {
                return ResourceManager.GetString("IER_LanviVioWorkspaceBuilder", resourceCulture);
            }
        }
        
        internal static string IER_Items {
            get {
                return ResourceManager.GetString("IER_Items", resourceCulture);
            }
        }
        
        internal static string IER_Publications {
            get {
                return ResourceManager.GetString("IER_Publications", resourceCulture);
            }
        }
        
        internal static string IER_ReasonForRenaming {
            get {
                return ResourceManager.GetString("IER_ReasonForRenaming", resourceCulture);
            }
        }
        
        internal static string IER_RenameComplyIndexingRule {
            get {
                return ResourceManager.GetString("IER_RenameComplyIndexingRule", resourceCulture);
            }
        }
        
        internal static string IER_SaveLog {
            get {
                return ResourceManager.GetString("IER_SaveLog", resourceCulture);
            }
        }
        
        internal static string IER_UnableToSaveReport {
            get {
                return ResourceManager.GetString("IER_UnableToSaveReport", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Icon IL {
            get {
                object obj = ResourceManager.GetObject("IL", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static string IL_PlatformErr {
            get {
                return ResourceManager.GetString("IL_PlatformErr", resourceCulture);
            }
        }
        
        internal static string DALVIRIA {
            get {
                return ResourceManager.GetString("DALVIRIA", resourceCulture);
            }
        }
        
        internal static string IncompatiblePlatformMessage {
            get {
                return ResourceManager.GetString("IncompatiblePlatformMessage", resourceCulture);
            }
        }
        
        internal static string InstallComponents_Error {
            get {
                return ResourceManager.GetString("InstallComponents_Error", resourceCulture);
            }
        }
        
        internal static string Installer_DotNetFW_461_URL {
            get {
                return ResourceManager.GetString("Installer_DotNetFW_461_URL", resourceCulture);
            }
        }
        
        internal static string Installer_DotNetFW_Message {
            get {
                return ResourceManager.GetString("Installer_DotNetFW_Message", resourceCulture);
            }
        }
        
        internal static string KB {
            get {
                return ResourceManager.GetString("KB", resourceCulture);
            }
        }
        
        internal static string LFV_Cancel {
            get {
                return ResourceManager.GetString("LFV_Cancel", resourceCulture);
            }
        }
        
        internal static string LFV_CancelLinkedFolder {
            get {
                return ResourceManager.GetString("LFV_CancelLinkedFolder", resourceCulture);
            }
        }
        
        internal static string LFV_CancelLinkedFolderMessage {
            get {
                return ResourceManager.GetString("LFV_CancelLinkedFolderMessage", resourceCulture);
            }
        }
        
        internal static string LFV_CancelUpload {
            get {
                return ResourceManager.GetString("LFV_CancelUpload", resourceCulture);
            }
        }
        
        internal static string LFV_Close {
            get {
                return ResourceManager.GetString("LFV_Close", resourceCulture);
            }
        }
        
        internal static string LFV_Completed {
            get {
                return ResourceManager.GetString("LFV_Completed", resourceCulture);
            }
        }
        
        internal static string LFV_ContinueUpload {
            get {
                return ResourceManager.GetString("LFV_ContinueUpload", resourceCulture);
            }
        }
        
        internal static string LFV_Create {
            get {
                return ResourceManager.GetString("LFV_Create", resourceCulture);
            }
        }
        
        internal static string LFV_LinkReport {
            get {
                return ResourceManager.GetString("LFV_LinkReport", resourceCulture);
            }
        }
        
        internal static string LFV_OpenReportError {
            get {
                return ResourceManager.GetString("LFV_OpenReportError", resourceCulture);
            }
        }
        
        internal static string LFV_PreviewMenu {
            get {
                return ResourceManager.GetString("LFV_PreviewMenu", resourceCulture);
            }
        }
        
        internal static string LFV_Select {
            get {
                return ResourceManager.GetString("LFV_Select", resourceCulture);
            }
        }
        
        internal static string LFV_SelectDialogMessage {
            get {
                return ResourceManager.GetString("LFV_SelectDialogMessage", resourceCulture);
            }
        }
        
        internal static string LFV_Title {
            get {
                return ResourceManager.GetString("LFV_Title", resourceCulture);
            }
        }
        
        internal static string LFV_UploadLog {
            get {
                return ResourceManager.GetString("LFV_UploadLog", resourceCulture);
            }
        }
        
        internal static string LP_Info {
            get {
                return ResourceManager.GetString("LP_Info", resourceCulture);
            }
        }
        
        internal static string LP_InfoMessage {
            get {
                return ResourceManager.GetString("LP_InfoMessage", resourceCulture);
            }
        }
        
        internal static string LP_Title {
            get {
                return ResourceManager.GetString("LP_Title", resourceCulture);
            }
        }
        
        internal static string LVOV_Cancel {
            get {
                return ResourceManager.GetString("LVOV_Cancel", resourceCulture);
            }
        }
        
        internal static string LVOV_InfoMessage {
            get {
                return ResourceManager.GetString("LVOV_InfoMessage", resourceCulture);
            }
        }
        
        internal static string LVOV_InfoMessageFolder {
            get {
                return ResourceManager.GetString("LVOV_InfoMessageFolder", resourceCulture);
            }
        }
        
        internal static string LVOV_MoveDown {
            get {
                return ResourceManager.GetString("LVOV_MoveDown", resourceCulture);
            }
        }
        
        internal static string LVOV_MoveUp {
            get {
                return ResourceManager.GetString("LVOV_MoveUp", resourceCulture);
            }
        }
        
        internal static string LVOV_RequiredMessage {
            get {
                return ResourceManager.GetString("LVOV_RequiredMessage", resourceCulture);
            }
        }
        
        internal static string LVOV_Save {
            get {
                return ResourceManager.GetString("LVOV_Save", resourceCulture);
            }
        }
        
        internal static string LVOV_SelectAll {
            get {
                return ResourceManager.GetString("LVOV_SelectAll", resourceCulture);
            }
        }
        
        internal static string LVOV_Title {
            get {
                return ResourceManager.GetString("LVOV_Title", resourceCulture);
            }
        }
        
        internal static string LVOV_UnselectAll {
            get {
                return ResourceManager.GetString("LVOV_UnselectAll", resourceCulture);
            }
        }
        
        internal static string LVOV_WidthMessage {
            get {
                return ResourceManager.GetString("LVOV_WidthMessage", resourceCulture);
            }
        }
        
        internal static string MailLog {
            get {
                return ResourceManager.GetString("MailLog", resourceCulture);
            }
        }
        
        internal static string MB {
            get {
                return ResourceManager.GetString("MB", resourceCulture);
            }
        }
        
        internal static string MNV_AddGroup {
            get {
                return ResourceManager.GetString("MNV_AddGroup", resourceCulture);
            }
        }
        
        internal static string MNV_AddGroups {
            get {
                return ResourceManager.GetString("MNV_AddGroups", resourceCulture);
            }
        }
        
        internal static string MNV_AddParticipant {
            get {
                return ResourceManager.GetString("MNV_AddParticipant", resourceCulture);
            }
        }
        
        internal static string MNV_AddParticipants {
            get {
                return ResourceManager.GetString("MNV_AddParticipants", resourceCulture);
            }
        }
        
        internal static string MNV_bar1 {
            get {
                return ResourceManager.GetString("MNV_bar1", resourceCulture);
            }
        }
        
        internal static string MNV_bar2 {
            get {
                return ResourceManager.GetString("MNV_bar2", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_AboutWorkspaceBuilder {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_AboutWorkspaceBuilder", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_AddToQueue {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_AddToQueue", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_AllowAdd {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_AllowAdd", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_BacktoWorkspaceList {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_BacktoWorkspaceList", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_ContactLanviVioSupport {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_ContactLanviVioSupport", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_Copy {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_Copy", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_CopyFolderStructure {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_CopyFolderStructure", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_CopyPermissions {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_CopyPermissions", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_Cut {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_Cut", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_Delete {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_Delete", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_DoNotDelete {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_DoNotDelete", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_DoNotIndexFolderandContents {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_DoNotIndexFolderandContents", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_EditDocumentSettings {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_EditDocumentSettings", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_EditPublicationSettings {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_EditPublicationSettings", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_ExchangeSettings {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_ExchangeSettings", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_ExitWorkspaceBuilder {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_ExitWorkspaceBuilder", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_FreezeWorkspaceItems {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_FreezeWorkspaceItems", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_GettingStarted {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_GettingStarted", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_GettingStarted5X {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_GettingStarted5X", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_GettingStartedArc {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_GettingStartedArc", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_IndexFolderandContents {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_IndexFolderandContents", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_LogOut {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_LogOut", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_MangeDistributions {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_MangeDistributions", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_NewFolder {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_NewFolder", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_NewPlaceHolder {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_NewPlaceHolder", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_NewPublication {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_NewPublication", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_Options {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_Options", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_Paste {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_Paste", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_PastePermissions {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_PastePermissions", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_Permission {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_Permission", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_PermissionForNew {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_PermissionForNew", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_Rename {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_Rename", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_Revert {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_Revert", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_ShowComputerView {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_ShowComputerView", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_ShowItemsToBeDeleted {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_ShowItemsToBeDeleted", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_TableofContents {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_TableofContents", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_UpdateWorkspace {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_UpdateWorkspace", resourceCulture);
            }
        }
        
        internal static string MNV_barButtonItem_WorkspaceBuilderHelp {
            get {
                return ResourceManager.GetString("MNV_barButtonItem_WorkspaceBuilderHelp", resourceCulture);
            }
        }
        
        internal static string MNV_barSubItem_Action {
            get {
                return ResourceManager.GetString("MNV_barSubItem_Action", resourceCulture);
            }
        }
        
        internal static string MNV_barSubItem_Help {
            get {
                return ResourceManager.GetString("MNV_barSubItem_Help", resourceCulture);
            }
        }
        
        internal static string MNV_barSubItem_Options {
            get {
                return ResourceManager.GetString("MNV_barSubItem_Options", resourceCulture);
            }
        }
        
        internal static string MNV_CheckForUpdates {
            get {
                return ResourceManager.GetString("MNV_CheckForUpdates", resourceCulture);
            }
        }
        
        internal static string MNV_ConfigureCustomFields {
            get {
                return ResourceManager.GetString("MNV_ConfigureCustomFields", resourceCulture);
            }
        }
        
        internal static string MNV_CreateNewExchangeFromTemplate {
            get {
                return ResourceManager.GetString("MNV_CreateNewExchangeFromTemplate", resourceCulture);
            }
        }
        
        internal static string MNV_CustomFields {
            get {
                return ResourceManager.GetString("MNV_CustomFields", resourceCulture);
            }
        }
        
        internal static string MNV_CustomFieldValues {
            get {
                return ResourceManager.GetString("MNV_CustomFieldValues", resourceCulture);
            }
        }
        
        internal static string MNV_Delete {
            get {
                return ResourceManager.GetString("MNV_Delete", resourceCulture);
            }
        }
        
        internal static string MNV_DocumentViewOptions {
            get {
                return ResourceManager.GetString("MNV_DocumentViewOptions", resourceCulture);
            }
        }
        
        internal static string MNV_Download {
            get {
                return ResourceManager.GetString("MNV_Download", resourceCulture);
            }
        }
        
        internal static string MNV_Edit {
            get {
                return ResourceManager.GetString("MNV_Edit", resourceCulture);
            }
        }
        
        internal static string MNV_EditGroupCustomFieldValues {
            get {
                return ResourceManager.GetString("MNV_EditGroupCustomFieldValues", resourceCulture);
            }
        }
        
        internal static string MNV_EditMenu {
            get {
                return ResourceManager.GetString("MNV_EditMenu", resourceCulture);
            }
        }
        
        internal static string MNV_Export {
            get {
                return ResourceManager.GetString("MNV_Export", resourceCulture);
            }
        }
        
        internal static string MNV_ExportDocMetadata {
            get {
                return ResourceManager.GetString("MNV_ExportDocMetadata", resourceCulture);
            }
        }
        
        internal static string MNV_ExportUsers {
            get {
                return ResourceManager.GetString("MNV_ExportUsers", resourceCulture);
            }
        }
        
        internal static string MNV_FileSplit {
            get {
                return ResourceManager.GetString("MNV_FileSplit", resourceCulture);
            }
        }
        
        internal static string MNV_FolderViewOptions {
            get {
                return ResourceManager.GetString("MNV_FolderViewOptions", resourceCulture);
            }
        }
        
        internal static string MNV_GroupPermissionManager {
            get {
                return ResourceManager.GetString("MNV_GroupPermissionManager", resourceCulture);
            }
        }
        
        internal static string MNV_ImportDocUpdates {
            get {
                return ResourceManager.GetString("MNV_ImportDocUpdates", resourceCulture);
            }
        }
        
        internal static string MNV_ImportGroups {
            get {
                return ResourceManager.GetString("MNV_ImportGroups", resourceCulture);
            }
        }
        
        internal static string MNV_ImportUsers {
            get {
                return ResourceManager.GetString("MNV_ImportUsers", resourceCulture);
            }
        }
        
        internal static string MNV_ManageParticipants {
            get {
                return ResourceManager.GetString("MNV_ManageParticipants", resourceCulture);
            }
        }
        
        internal static string MNV_ManagePostings {
            get {
                return ResourceManager.GetString("MNV_ManagePostings", resourceCulture);
            }
        }
        
        internal static string MNV_MyComputer {
            get {
                return ResourceManager.GetString("MNV_MyComputer", resourceCulture);
            }
        }
        
        internal static string MNV_NewExchange {
            get {
                return ResourceManager.GetString("MNV_NewExchange", resourceCulture);
            }
        }
        
        internal static string MNV_NewExchangeFromExisting {
            get {
                return ResourceManager.GetString("MNV_NewExchangeFromExisting", resourceCulture);
            }
        }
        
        internal static string MNV_NewExchangeFromTemplate {
            get {
                return ResourceManager.GetString("MNV_NewExchangeFromTemplate", resourceCulture);
            }
        }
        
        internal static string MNV_NoUpdates {
            get {
                return ResourceManager.GetString("MNV_NoUpdates", resourceCulture);
            }
        }
        
        internal static string MNV_Open {
            get {
                return ResourceManager.GetString("MNV_Open", resourceCulture);
            }
        }
        
        internal static string MNV_ParticpantManager {
            get {
                return ResourceManager.GetString("MNV_ParticpantManager", resourceCulture);
            }
        }
        
        internal static string MNV_Permissions {
            get {
                return ResourceManager.GetString("MNV_Permissions", resourceCulture);
            }
        }
        
        internal static string MNV_PreProcessingOff {
            get {
                return ResourceManager.GetString("MNV_PreProcessingOff", resourceCulture);
            }
        }
        
        internal static string MNV_PreProcessingOn {
            get {
                return ResourceManager.GetString("MNV_PreProcessingOn", resourceCulture);
            }
        }
        
        internal static string MNV_Print {
            get {
                return ResourceManager.GetString("MNV_Print", resourceCulture);
            }
        }
        
        internal static string MNV_RefreshWorkspaceList {
            get {
                return ResourceManager.GetString("MNV_RefreshWorkspaceList", resourceCulture);
            }
        }
        
        internal static string MNV_RemParticipants {
            get {
                return ResourceManager.GetString("MNV_RemParticipants", resourceCulture);
            }
        }
        
        internal static string MNV_ReplaceDocument {
            get {
                return ResourceManager.GetString("MNV_ReplaceDocument", resourceCulture);
            }
        }
        
        internal static string MNV_RunUploadCompareTool {
            get {
                return ResourceManager.GetString("MNV_RunUploadCompareTool", resourceCulture);
            }
        }
        
        internal static string MNV_Save {
            get {
                return ResourceManager.GetString("MNV_Save", resourceCulture);
            }
        }
        
        internal static string MNV_Settings {
            get {
                return ResourceManager.GetString("MNV_Settings", resourceCulture);
            }
        }
        
        internal static string MNV_ShowPDFViewer {
            get {
                return ResourceManager.GetString("MNV_ShowPDFViewer", resourceCulture);
            }
        }
        
        internal static string MNV_ShowSettings {
            get {
                return ResourceManager.GetString("MNV_ShowSettings", resourceCulture);
            }
        }
        
        internal static string MNV_SKIN_AsphaltWorld {
            get {
                return ResourceManager.GetString("MNV_SKIN_AsphaltWorld", resourceCulture);
            }
        }
        
        internal static string MNV_SKIN_Black {
            get {
                return ResourceManager.GetString("MNV_SKIN_Black", resourceCulture);
            }
        }
        
        internal static string MNV_SKIN_Blue {
            get {
                return ResourceManager.GetString("MNV_SKIN_Blue", resourceCulture);
            }
        }
        
        internal static string MNV_SKIN_Caramel {
            get {
                return ResourceManager.GetString("MNV_SKIN_Caramel", resourceCulture);
            }
        }
        
        internal static string MNV_SKIN_Imaginary {
            get {
                return ResourceManager.GetString("MNV_SKIN_Imaginary", resourceCulture);
            }
        }
        
        internal static string MNV_SKIN_Lilian {
            get {
                return ResourceManager.GetString("MNV_SKIN_Lilian", resourceCulture);
            }
        }
        
        internal static string MNV_SKIN_MoneyTwins {
            get {
                return ResourceManager.GetString("MNV_SKIN_MoneyTwins", resourceCulture);
            }
        }
        
        internal static string MNV_SKINS {
            get {
                return ResourceManager.GetString("MNV_SKINS", resourceCulture);
            }
        }
        
        internal static string MNV_SyncParticipants {
            get {
                return ResourceManager.GetString("MNV_SyncParticipants", resourceCulture);
            }
        }
        
        internal static string MNV_Tools {
            get {
                return ResourceManager.GetString("MNV_Tools", resourceCulture);
            }
        }
        
        internal static string MNV_UndoDelete {
            get {
                return ResourceManager.GetString("MNV_UndoDelete", resourceCulture);
            }
        }
        
        internal static string MNV_UploadCompareTool {
            get {
                return ResourceManager.GetString("MNV_UploadCompareTool", resourceCulture);
            }
        }
        
        internal static string MNV_UsersSubMenu {
            get {
                return ResourceManager.GetString("MNV_UsersSubMenu", resourceCulture);
            }
        }
        
        internal static string MNV_ViewOptions {
            get {
                return ResourceManager.GetString("MNV_ViewOptions", resourceCulture);
            }
        }
        
        internal static string MNV_Workspaces {
            get {
                return ResourceManager.GetString("MNV_Workspaces", resourceCulture);
            }
        }
        
        internal static string MovingInto {
            get {
                return ResourceManager.GetString("MovingInto", resourceCulture);
            }
        }
        
        internal static string MsgBxNo {
            get {
                return ResourceManager.GetString("MsgBxNo", resourceCulture);
            }
        }
        
        internal static string MsgBxYes {
            get {
                return ResourceManager.GetString("MsgBxYes", resourceCulture);
            }
        }
        
        internal static string MV_LogFileSendError {
            get {
                return ResourceManager.GetString("MV_LogFileSendError", resourceCulture);
            }
        }
        
        internal static string MV_SupportInfo {
            get {
                return ResourceManager.GetString("MV_SupportInfo", resourceCulture);
            }
        }
        
        internal static string MVP_LoginOfflineMsg {
            get {
                return ResourceManager.GetString("MVP_LoginOfflineMsg", resourceCulture);
            }
        }
        
        internal static string MVP_LoginOnlineMsg {
            get {
                return ResourceManager.GetString("MVP_LoginOnlineMsg", resourceCulture);
            }
        }
        
        internal static string MVP_WorkspaceInQueue {
            get {
                return ResourceManager.GetString("MVP_WorkspaceInQueue", resourceCulture);
            }
        }
        
        internal static string MyComputer {
            get {
                return ResourceManager.GetString("MyComputer", resourceCulture);
            }
        }
        
        internal static string OMV_ContentsReordered {
            get {
                return ResourceManager.GetString("OMV_ContentsReordered", resourceCulture);
            }
        }
        
        internal static string OMV_DotNetVersionMode {
            get {
                return ResourceManager.GetString("OMV_DotNetVersionMode", resourceCulture);
            }
        }
        
        internal static string OMV_Offline_ILServices {
            get {
                return ResourceManager.GetString("OMV_Offline_ILServices", resourceCulture);
            }
        }
        
        internal static string OMV_OfflineWorkspaces {
            get {
                return ResourceManager.GetString("OMV_OfflineWorkspaces", resourceCulture);
            }
        }
        
        internal static string OWV_Cancel {
            get {
                return ResourceManager.GetString("OWV_Cancel", resourceCulture);
            }
        }
        
        internal static string OWV_LocalCopyInfo {
            get {
                return ResourceManager.GetString("OWV_LocalCopyInfo", resourceCulture);
            }
        }
        
        internal static string OWV_OpenCurrent {
            get {
                return ResourceManager.GetString("OWV_OpenCurrent", resourceCulture);
            }
        }
        
        internal static string OWV_OpenSaved {
            get {
                return ResourceManager.GetString("OWV_OpenSaved", resourceCulture);
            }
        }
        
        internal static string OWV_OpenSavedCopy {
            get {
                return ResourceManager.GetString("OWV_OpenSavedCopy", resourceCulture);
            }
        }
        
        internal static string OWV_OpenWorkspaceOptions {
            get {
                return ResourceManager.GetString("OWV_OpenWorkspaceOptions", resourceCulture);
            }
        }
        
        internal static string PPV_Next {
            get {
                return ResourceManager.GetString("PPV_Next", resourceCulture);
            }
        }
        
        internal static string PPV_PgCount {
            get {
                return ResourceManager.GetString("PPV_PgCount", resourceCulture);
            }
        }
        
        internal static string PPV_Prev {
            get {
                return ResourceManager.GetString("PPV_Prev", resourceCulture);
            }
        }
        
        internal static string PPV_Print {
            get {
                return ResourceManager.GetString("PPV_Print", resourceCulture);
            }
        }
        
        internal static string PPV_Save {
            get {
                return ResourceManager.GetString("PPV_Save", resourceCulture);
            }
        }
        
        internal static string PPV_SavePDFError {
            get {
                return ResourceManager.GetString("PPV_SavePDFError", resourceCulture);
            }
        }
        
        internal static string PPV_ViewPDFError {
            get {
                return ResourceManager.GetString("PPV_ViewPDFError", resourceCulture);
            }
        }
        
        internal static string PreviewType_Private {
            get {
                return ResourceManager.GetString("PreviewType_Private", resourceCulture);
            }
        }
        
        internal static string PreviewType_Public {
            get {
                return ResourceManager.GetString("PreviewType_Public", resourceCulture);
            }
        }
        
        internal static string Prog_ExceptionMsg {
            get {
                return ResourceManager.GetString("Prog_ExceptionMsg", resourceCulture);
            }
        }
        
        internal static string PV_Add {
            get {
                return ResourceManager.GetString("PV_Add", resourceCulture);
            }
        }
        
        internal static string PV_AddAll {
            get {
                return ResourceManager.GetString("PV_AddAll", resourceCulture);
            }
        }
        
        internal static string PV_AllowCreate {
            get {
                return ResourceManager.GetString("PV_AllowCreate", resourceCulture);
            }
        }
        
        internal static string PV_AllowOverride {
            get {
                return ResourceManager.GetString("PV_AllowOverride", resourceCulture);
            }
        }
        
        internal static string PV_Apply {
            get {
                return ResourceManager.GetString("PV_Apply", resourceCulture);
            }
        }
        
        internal static string PV_Cancel {
            get {
                return ResourceManager.GetString("PV_Cancel", resourceCulture);
            }
        }
        
        internal static string PV_ChangeStatus {
            get {
                return ResourceManager.GetString("PV_ChangeStatus", resourceCulture);
            }
        }
        
        internal static string PV_ClarifyTitle {
            get {
                return ResourceManager.GetString("PV_ClarifyTitle", resourceCulture);
            }
        }
        
        internal static string PV_Control {
            get {
                return ResourceManager.GetString("PV_Control", resourceCulture);
            }
        }
        
        internal static string PV_Do_Not_Protect {
            get {
                return ResourceManager.GetString("PV_Do_Not_Protect", resourceCulture);
            }
        }
        
        internal static string PV_Documents {
            get {
                return ResourceManager.GetString("PV_Documents", resourceCulture);
            }
        }
        
        internal static string PV_DonotShowAgain {
            get {
                return ResourceManager.GetString("PV_DonotShowAgain", resourceCulture);
            }
        }
        
        internal static string PV_Group {
            get {
                return ResourceManager.GetString("PV_Group", resourceCulture);
            }
        }
        
        internal static string PV_GroupType {
            get {
                return ResourceManager.GetString("PV_GroupType", resourceCulture);
            }
        }
        
        internal static string PV_ItemTitle {
            get {
                return ResourceManager.GetString("PV_ItemTitle", resourceCulture);
            }
        }
        
        internal static string PV_NotPermissionedGroups {
            get {
                return ResourceManager.GetString("PV_NotPermissionedGroups", resourceCulture);
            }
        }
        
        internal static string PV_Permission {
            get {
                return ResourceManager.GetString("PV_Permission", resourceCulture);
            }
        }
        
        internal static string PV_PermissionedGroups {
            get {
                return ResourceManager.GetString("PV_PermissionedGroups", resourceCulture);
            }
        }
        
        internal static string PV_Prevent_Print {
            get {
                return ResourceManager.GetString("PV_Prevent_Print", resourceCulture);
            }
        }
        
        internal static string PV_Protect {
            get {
                return ResourceManager.GetString("PV_Protect", resourceCulture);
            }
        }
        
        internal static string PV_Protection {
            get {
                return ResourceManager.GetString("PV_Protection", resourceCulture);
            }
        }
        
        internal static string PV_Remove {
            get {
                return ResourceManager.GetString("PV_Remove", resourceCulture);
            }
        }
        
        internal static string PV_RemoveAll {
            get {
                return ResourceManager.GetString("PV_RemoveAll", resourceCulture);
            }
        }
        
        internal static string PV_See {
            get {
                return ResourceManager.GetString("PV_See", resourceCulture);
            }
        }
        
        internal static string PV_SelectedItems {
            get {
                return ResourceManager.GetString("PV_SelectedItems", resourceCulture);
            }
        }
        
        internal static string PV_SelectProtection {
            get {
                return ResourceManager.GetString("PV_SelectProtection", resourceCulture);
            }
        }
        
        internal static string PV_Title {
            get {
                return ResourceManager.GetString("PV_Title", resourceCulture);
            }
        }
        
        internal static string RequiredDotnetInstallationCancelled {
            get {
                return ResourceManager.GetString("RequiredDotnetInstallationCancelled", resourceCulture);
            }
        }
        
        internal static string SEIV_AssignInBatchLink {
            get {
                return ResourceManager.GetString("SEIV_AssignInBatchLink", resourceCulture);
            }
        }
        
        internal static string SEIV_AssignInfo {
            get {
                return ResourceManager.GetString("SEIV_AssignInfo", resourceCulture);
            }
        }
        
        internal static string SEIV_Cancel {
            get {
                return ResourceManager.GetString("SEIV_Cancel", resourceCulture);
            }
        }
        
        internal static string SEIV_Close {
            get {
                return ResourceManager.GetString("SEIV_Close", resourceCulture);
            }
        }
        
        internal static string SEIV_CopySettingsInfo {
            get {
                return ResourceManager.GetString("SEIV_CopySettingsInfo", resourceCulture);
            }
        }
        
        internal static string SEIV_CopyStatus {
            get {
                return ResourceManager.GetString("SEIV_CopyStatus", resourceCulture);
            }
        }
        
        internal static string SEIV_ExchangeSettingsDetails {
            get {
                return ResourceManager.GetString("SEIV_ExchangeSettingsDetails", resourceCulture);
            }
        }
        
        internal static string SEIV_GroupMissingType {
            get {
                return ResourceManager.GetString("SEIV_GroupMissingType", resourceCulture);
            }
        }
        
        internal static string SEIV_GroupMissingTypeMessage {
            get {
                return ResourceManager.GetString("SEIV_GroupMissingTypeMessage", resourceCulture);
            }
        }
        
        internal static string SEIV_GroupName {
            get {
                return ResourceManager.GetString("SEIV_GroupName", resourceCulture);
            }
        }
        
        internal static string SEIV_GroupsCount {
            get {
                return ResourceManager.GetString("SEIV_GroupsCount", resourceCulture);
            }
        }
        
        internal static string SEIV_GroupsErrorMessage {
            get {
                return ResourceManager.GetString("SEIV_GroupsErrorMessage", resourceCulture);
            }
        }
        
        internal static string SEIV_GroupsFilter {
            get {
                return ResourceManager.GetString("SEIV_GroupsFilter", resourceCulture);
            }
        }
        
        internal static string SEIV_GroupType {
            get {
                return ResourceManager.GetString("SEIV_GroupType", resourceCulture);
            }
        }
        
        internal static string SEIV_InfoRequired {
            get {
                return ResourceManager.GetString("SEIV_InfoRequired", resourceCulture);
            }
        }
        
        internal static string SEIV_NotAssigned {
            get {
                return ResourceManager.GetString("SEIV_NotAssigned", resourceCulture);
            }
        }
        
        internal static string SEIV_NotCopiedReason {
            get {
                return ResourceManager.GetString("SEIV_NotCopiedReason", resourceCulture);
            }
        }
        
        internal static string SEIV_ProcessName {
            get {
                return ResourceManager.GetString("SEIV_ProcessName", resourceCulture);
            }
        }
        
        internal static string SEIV_Save {
            get {
                return ResourceManager.GetString("SEIV_Save", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectFolders {
            get {
                return ResourceManager.GetString("SEIV_SelectFolders", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectFoldersDocs {
            get {
                return ResourceManager.GetString("SEIV_SelectFoldersDocs", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectFoldersDocsHint {
            get {
                return ResourceManager.GetString("SEIV_SelectFoldersDocsHint", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectFoldersHint {
            get {
                return ResourceManager.GetString("SEIV_SelectFoldersHint", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectGroups {
            get {
                return ResourceManager.GetString("SEIV_SelectGroups", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectGroupsHint {
            get {
                return ResourceManager.GetString("SEIV_SelectGroupsHint", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectGroupsTitle {
            get {
                return ResourceManager.GetString("SEIV_SelectGroupsTitle", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectGroupType {
            get {
                return ResourceManager.GetString("SEIV_SelectGroupType", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectGroupTypeInfo {
            get {
                return ResourceManager.GetString("SEIV_SelectGroupTypeInfo", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectProcConfigs {
            get {
                return ResourceManager.GetString("SEIV_SelectProcConfigs", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectProcConfigsHint {
            get {
                return ResourceManager.GetString("SEIV_SelectProcConfigsHint", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectUserRole {
            get {
                return ResourceManager.GetString("SEIV_SelectUserRole", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectUserRoleInfo {
            get {
                return ResourceManager.GetString("SEIV_SelectUserRoleInfo", resourceCulture);
            }
        }
        
        internal static string SEIV_SelectUsersTitle {
            get {
                return ResourceManager.GetString("SEIV_SelectUsersTitle", resourceCulture);
            }
        }
        
        internal static string SEIV_SettingName {
            get {
                return ResourceManager.GetString("SEIV_SettingName", resourceCulture);
            }
        }
        
        internal static string SEIV_ShowMe {
            get {
                return ResourceManager.GetString("SEIV_ShowMe", resourceCulture);
            }
        }
        
        internal static string SEIV_Status {
            get {
                return ResourceManager.GetString("SEIV_Status", resourceCulture);
            }
        }
        
        internal static string SEIV_Title {
            get {
                return ResourceManager.GetString("SEIV_Title", resourceCulture);
            }
        }
        
        internal static string SEIV_UserProfileMissingRole {
            get {
                return ResourceManager.GetString("SEIV_UserProfileMissingRole", resourceCulture);
            }
        }
        
        internal static string SEIV_UserProfileMissingRoleMessage {
            get {
                return ResourceManager.GetString("SEIV_UserProfileMissingRoleMessage", resourceCulture);
            }
        }
        
        internal static string SEIV_UsersCount {
            get {
                return ResourceManager.GetString("SEIV_UsersCount", resourceCulture);
            }
        }
        
        internal static string SEIV_UsersErrorMessage {
            get {
                return ResourceManager.GetString("SEIV_UsersErrorMessage", resourceCulture);
            }
        }
        
        internal static string SEIV_UsersFilter {
            get {
                return ResourceManager.GetString("SEIV_UsersFilter", resourceCulture);
            }
        }
        
        internal static string Shutdown {
            get {
                return ResourceManager.GetString("Shutdown", resourceCulture);
            }
        }
        
        internal static string SPSV_Cancel {
            get {
                return ResourceManager.GetString("SPSV_Cancel", resourceCulture);
            }
        }
        
        internal static string SPSV_ChangeServer {
            get {
                return ResourceManager.GetString("SPSV_ChangeServer", resourceCulture);
            }
        }
        
        internal static string SPSV_Connect {
            get {
                return ResourceManager.GetString("SPSV_Connect", resourceCulture);
            }
        }
        
        internal static string SPSV_ConnTestFail {
            get {
                return ResourceManager.GetString("SPSV_ConnTestFail", resourceCulture);
            }
        }
        
        internal static string SPSV_ConnTestSuccess {
            get {
                return ResourceManager.GetString("SPSV_ConnTestSuccess", resourceCulture);
            }
        }
        
        internal static string SPSV_TestConnection {
            get {
                return ResourceManager.GetString("SPSV_TestConnection", resourceCulture);
            }
        }
        
        internal static string SSV_ButtonLabel {
            get {
                return ResourceManager.GetString("SSV_ButtonLabel", resourceCulture);
            }
        }
        
        internal static string SSV_InvalidURLMessage {
            get {
                return ResourceManager.GetString("SSV_InvalidURLMessage", resourceCulture);
            }
        }
        
        internal static string SSV_LoadingWorkspaces {
            get {
                return ResourceManager.GetString("SSV_LoadingWorkspaces", resourceCulture);
            }
        }
        
        internal static string SSV_Note {
            get {
                return ResourceManager.GetString("SSV_Note", resourceCulture);
            }
        }
        
        internal static string SSV_Options {
            get {
                return ResourceManager.GetString("SSV_Options", resourceCulture);
            }
        }
        
        internal static string SSV_Preview {
            get {
                return ResourceManager.GetString("SSV_Preview", resourceCulture);
            }
        }
        
        internal static string SSV_PreviewLabel {
            get {
                return ResourceManager.GetString("SSV_PreviewLabel", resourceCulture);
            }
        }
        
        internal static string SSV_PrivateNote {
            get {
                return ResourceManager.GetString("SSV_PrivateNote", resourceCulture);
            }
        }
        
        internal static string SSV_PrivateNoteLimit {
            get {
                return ResourceManager.GetString("SSV_PrivateNoteLimit", resourceCulture);
            }
        }
        
        internal static string SSV_PublicNote {
            get {
                return ResourceManager.GetString("SSV_PublicNote", resourceCulture);
            }
        }
        
        internal static string SSV_PublicNoteLimit {
            get {
                return ResourceManager.GetString("SSV_PublicNoteLimit", resourceCulture);
            }
        }
        
        internal static string TITLE_BLANK {
            get {
                return ResourceManager.GetString("TITLE_BLANK", resourceCulture);
            }
        }
        
        internal static string TITLE_DUPLICATENAME {
            get {
                return ResourceManager.GetString("TITLE_DUPLICATENAME", resourceCulture);
            }
        }
        
        internal static string TITLE_INVALIDCHARACTERS {
            get {
                return ResourceManager.GetString("TITLE_INVALIDCHARACTERS", resourceCulture);
            }
        }
        
        internal static string TITLE_INVALIDFIRSTCHARACTER {
            get {
                return ResourceManager.GetString("TITLE_INVALIDFIRSTCHARACTER", resourceCulture);
            }
        }
        
        internal static string TITLE_INVALIDNAME {
            get {
                return ResourceManager.GetString("TITLE_INVALIDNAME", resourceCulture);
            }
        }
        
        internal static string TITLE_RENAMEERROR {
            get {
                return ResourceManager.GetString("TITLE_RENAMEERROR", resourceCulture);
            }
        }
        
        internal static string TITLE_TOOLONG {
            get {
                return ResourceManager.GetString("TITLE_TOOLONG", resourceCulture);
            }
        }
        
        internal static string TITLE_UNKNOWNERROR {
            get {
                return ResourceManager.GetString("TITLE_UNKNOWNERROR", resourceCulture);
            }
        }
        
        internal static string TOC_Action {
            get {
                return ResourceManager.GetString("TOC_Action", resourceCulture);
            }
        }
        
        internal static string TOC_DateUpdated {
            get {
                return ResourceManager.GetString("TOC_DateUpdated", resourceCulture);
            }
        }
        
        internal static string TOC_Declaration {
            get {
                return ResourceManager.GetString("TOC_Declaration", resourceCulture);
            }
        }
        
        internal static string TOC_EffectiveDate {
            get {
                return ResourceManager.GetString("TOC_EffectiveDate", resourceCulture);
            }
        }
        
        internal static string TOC_Export {
            get {
                return ResourceManager.GetString("TOC_Export", resourceCulture);
            }
        }
        
        internal static string TOC_ExportMessage {
            get {
                return ResourceManager.GetString("TOC_ExportMessage", resourceCulture);
            }
        }
        
        internal static string TOC_FileName {
            get {
                return ResourceManager.GetString("TOC_FileName", resourceCulture);
            }
        }
        
        internal static string TOC_Filter {
            get {
                return ResourceManager.GetString("TOC_Filter", resourceCulture);
            }
        }
        
        internal static string TOC_FooterSumm {
            get {
                return ResourceManager.GetString("TOC_FooterSumm", resourceCulture);
            }
        }
        
        internal static string TOC_IndexNumber {
            get {
                return ResourceManager.GetString("TOC_IndexNumber", resourceCulture);
            }
        }
        
        internal static string TOC_InvalidPrinter {
            get {
                return ResourceManager.GetString("TOC_InvalidPrinter", resourceCulture);
            }
        }
        
        internal static string TOC_Print {
            get {
                return ResourceManager.GetString("TOC_Print", resourceCulture);
            }
        }
        
        internal static string TOC_PrintFailed {
            get {
                return ResourceManager.GetString("TOC_PrintFailed", resourceCulture);
            }
        }
        
        internal static string TOC_SizeKB {
            get {
                return ResourceManager.GetString("TOC_SizeKB", resourceCulture);
            }
        }
        
        internal static string TOC_Title {
            get {
                return ResourceManager.GetString("TOC_Title", resourceCulture);
            }
        }
        
        internal static string TOC_Type {
            get {
                return ResourceManager.GetString("TOC_Type", resourceCulture);
            }
        }
        
        internal static string TOC_UnableToExport {
            get {
                return ResourceManager.GetString("TOC_UnableToExport", resourceCulture);
            }
        }
        
        internal static string TOC_WindowTitle {
            get {
                return ResourceManager.GetString("TOC_WindowTitle", resourceCulture);
            }
        }
        
        internal static string UCV_Browse {
            get {
                return ResourceManager.GetString("UCV_Browse", resourceCulture);
            }
        }
        
        internal static string UCV_Cancel {
            get {
                return ResourceManager.GetString("UCV_Cancel", resourceCulture);
            }
        }
        
        internal static string UCV_ComparisionHelp {
            get {
                return ResourceManager.GetString("UCV_ComparisionHelp", resourceCulture);
            }
        }
        
        internal static string UCV_ComparisonLabel {
            get {
                return ResourceManager.GetString("UCV_ComparisonLabel", resourceCulture);
            }
        }
        
        internal static string UCV_CompleteComparison {
            get {
                return ResourceManager.GetString("UCV_CompleteComparison", resourceCulture);
            }
        }
        
        internal static string UCV_ErrorsOnlyComparison {
            get {
                return ResourceManager.GetString("UCV_ErrorsOnlyComparison", resourceCulture);
            }
        }
        
        internal static string UCV_OK {
            get {
                return ResourceManager.GetString("UCV_OK", resourceCulture);
            }
        }
        
        internal static string UCV_SelectExchangeFolder {
            get {
                return ResourceManager.GetString("UCV_SelectExchangeFolder", resourceCulture);
            }
        }
        
        internal static string UCV_SelectLocalFolder {
            get {
                return ResourceManager.GetString("UCV_SelectLocalFolder", resourceCulture);
            }
        }
        
        internal static string UCV_Title {
            get {
                return ResourceManager.GetString("UCV_Title", resourceCulture);
            }
        }
        
        internal static string UPCV_Cancel {
            get {
                return ResourceManager.GetString("UPCV_Cancel", resourceCulture);
            }
        }
        
        internal static string UPCV_Info {
            get {
                return ResourceManager.GetString("UPCV_Info", resourceCulture);
            }
        }
        
        internal static string UPCV_OK {
            get {
                return ResourceManager.GetString("UPCV_OK", resourceCulture);
            }
        }
        
        internal static string UPCV_Title {
            get {
                return ResourceManager.GetString("UPCV_Title", resourceCulture);
            }
        }
        
        internal static string UPV_APPLY {
            get {
                return ResourceManager.GetString("UPV_APPLY", resourceCulture);
            }
        }
        
        internal static string UPV_Arc_Title {
            get {
                return ResourceManager.GetString("UPV_Arc_Title", resourceCulture);
            }
        }
        
        internal static string UPV_AutoPermission {
            get {
                return ResourceManager.GetString("UPV_AutoPermission", resourceCulture);
            }
        }
        
        internal static string UPV_Browse {
            get {
                return ResourceManager.GetString("UPV_Browse", resourceCulture);
            }
        }
        
        internal static string UPV_CANCEL {
            get {
                return ResourceManager.GetString("UPV_CANCEL", resourceCulture);
            }
        }
        
        internal static string UPV_ClassicLookNFeel {
            get {
                return ResourceManager.GetString("UPV_ClassicLookNFeel", resourceCulture);
            }
        }
        
        internal static string UPV_DefaultIndexOption {
            get {
                return ResourceManager.GetString("UPV_DefaultIndexOption", resourceCulture);
            }
        }
        
        internal static string UPV_DonotShowCustomFieldsDialog {
            get {
                return ResourceManager.GetString("UPV_DonotShowCustomFieldsDialog", resourceCulture);
            }
        }
        
        internal static string UPV_DontSave {
            get {
                return ResourceManager.GetString("UPV_DontSave", resourceCulture);
            }
        }
        
        internal static string UPV_EnableAutoPermissions {
            get {
                return ResourceManager.GetString("UPV_EnableAutoPermissions", resourceCulture);
            }
        }
        
        internal static string UPV_ExchangeChange {
            get {
                return ResourceManager.GetString("UPV_ExchangeChange", resourceCulture);
            }
        }
        
        internal static string UPV_FilesandFolders {
            get {
                return ResourceManager.GetString("UPV_FilesandFolders", resourceCulture);
            }
        }
        
        internal static string UPV_FilesOnly {
            get {
                return ResourceManager.GetString("UPV_FilesOnly", resourceCulture);
            }
        }
        
        internal static string UPV_FileSplitModeTitle {
            get {
                return ResourceManager.GetString("UPV_FileSplitModeTitle", resourceCulture);
            }
        }
        
        internal static string UPV_FileSplitSharedMode {
            get {
                return ResourceManager.GetString("UPV_FileSplitSharedMode", resourceCulture);
            }
        }
        
        internal static string UPV_FileSplitSharedModePath {
            get {
                return ResourceManager.GetString("UPV_FileSplitSharedModePath", resourceCulture);
            }
        }
        
        internal static string UPV_General {
            get {
                return ResourceManager.GetString("UPV_General", resourceCulture);
            }
        }
        
        internal static string UPV_GroupIntoSinglePub {
            get {
                return ResourceManager.GetString("UPV_GroupIntoSinglePub", resourceCulture);
            }
        }
        
        internal static string UPV_Indexed {
            get {
                return ResourceManager.GetString("UPV_Indexed", resourceCulture);
            }
        }
        
        internal static string UPV_IndividualFiles {
            get {
                return ResourceManager.GetString("UPV_IndividualFiles", resourceCulture);
            }
        }
        
        internal static string UPV_IndividualMode {
            get {
                return ResourceManager.GetString("UPV_IndividualMode", resourceCulture);
            }
        }
        
        internal static string UPV_LinkRemappingTempFilesPath {
            get {
                return ResourceManager.GetString("UPV_LinkRemappingTempFilesPath", resourceCulture);
            }
        }
        
        internal static string UPV_MaintainAsILfolder {
            get {
                return ResourceManager.GetString("UPV_MaintainAsILfolder", resourceCulture);
            }
        }
        
        internal static string UPV_MakeFolderPublication {
            get {
                return ResourceManager.GetString("UPV_MakeFolderPublication", resourceCulture);
            }
        }
        
        internal static string UPV_ModernLookNFeel {
            get {
                return ResourceManager.GetString("UPV_ModernLookNFeel", resourceCulture);
            }
        }
        
        internal static string UPV_NotPermissionedGroups {
            get {
                return ResourceManager.GetString("UPV_NotPermissionedGroups", resourceCulture);
            }
        }
        
        internal static string UPV_OfficeSkins {
            get {
                return ResourceManager.GetString("UPV_OfficeSkins", resourceCulture);
            }
        }
        
        internal static string UPV_OK {
            get {
                return ResourceManager.GetString("UPV_OK", resourceCulture);
            }
        }
        
        internal static string UPV_OnePublication {
            get {
                return ResourceManager.GetString("UPV_OnePublication", resourceCulture);
            }
        }
        
        internal static string UPV_OptionsNotShareInfo {
            get {
                return ResourceManager.GetString("UPV_OptionsNotShareInfo", resourceCulture);
            }
        }
        
        internal static string UPV_Pre_Replacement {
            get {
                return ResourceManager.GetString("UPV_Pre_Replacement", resourceCulture);
            }
        }
        
        internal static string UPV_Pre_UseLocalFolderName {
            get {
                return ResourceManager.GetString("UPV_Pre_UseLocalFolderName", resourceCulture);
            }
        }
        
        internal static string UPV_Preprocessing {
            get {
                return ResourceManager.GetString("UPV_Preprocessing", resourceCulture);
            }
        }
        
        internal static string UPV_PubwithParentFolderName {
            get {
                return ResourceManager.GetString("UPV_PubwithParentFolderName", resourceCulture);
            }
        }
        
        internal static string UPV_RememberSelection {
            get {
                return ResourceManager.GetString("UPV_RememberSelection", resourceCulture);
            }
        }
        
        internal static string UPV_ResetToDefault {
            get {
                return ResourceManager.GetString("UPV_ResetToDefault", resourceCulture);
            }
        }
        
        internal static string UPV_SaveChanges {
            get {
                return ResourceManager.GetString("UPV_SaveChanges", resourceCulture);
            }
        }
        
        internal static string UPV_SaveStagedTitle {
            get {
                return ResourceManager.GetString("UPV_SaveStagedTitle", resourceCulture);
            }
        }
        
        internal static string UPV_SeparatePublication {
            get {
                return ResourceManager.GetString("UPV_SeparatePublication", resourceCulture);
            }
        }
        
        internal static string UPV_SharedModePathTitle {
            get {
                return ResourceManager.GetString("UPV_SharedModePathTitle", resourceCulture);
            }
        }
        
        internal static string UPV_ShowPermissionWarning {
            get {
                return ResourceManager.GetString("UPV_ShowPermissionWarning", resourceCulture);
            }
        }
        
        internal static string UPV_SkinHeader {
            get {
                return ResourceManager.GetString("UPV_SkinHeader", resourceCulture);
            }
        }
        
        internal static string UPV_Skins {
            get {
                return ResourceManager.GetString("UPV_Skins", resourceCulture);
            }
        }
        
        internal static string UPV_SpecificWorkspace {
            get {
                return ResourceManager.GetString("UPV_SpecificWorkspace", resourceCulture);
            }
        }
        
        internal static string UPV_StagedWorkspaceSavePath {
            get {
                return ResourceManager.GetString("UPV_StagedWorkspaceSavePath", resourceCulture);
            }
        }
        
        internal static string UPV_StartupWorkspace {
            get {
                return ResourceManager.GetString("UPV_StartupWorkspace", resourceCulture);
            }
        }
        
        internal static string UPV_StartWithWindows {
            get {
                return ResourceManager.GetString("UPV_StartWithWindows", resourceCulture);
            }
        }
        
        internal static string UPV_SynchReportPath {
            get {
                return ResourceManager.GetString("UPV_SynchReportPath", resourceCulture);
            }
        }
        
        internal static string UPV_SyncPathTitle {
            get {
                return ResourceManager.GetString("UPV_SyncPathTitle", resourceCulture);
            }
        }
        
        internal static string UPV_Title {
            get {
                return ResourceManager.GetString("UPV_Title", resourceCulture);
            }
        }
        
        internal static string UPV_UnIndexed {
            get {
                return ResourceManager.GetString("UPV_UnIndexed", resourceCulture);
            }
        }
        
        internal static string UPV_Visual {
            get {
                return ResourceManager.GetString("UPV_Visual", resourceCulture);
            }
        }
        
        internal static string UPV_WorkSpace {
            get {
                return ResourceManager.GetString("UPV_WorkSpace", resourceCulture);
            }
        }
        
        internal static string UPV_WorkspaceListOnStart {
            get {
                return ResourceManager.GetString("UPV_WorkspaceListOnStart", resourceCulture);
            }
        }
        
        internal static string UPV_WorkspaceNameLookup {
            get {
                return ResourceManager.GetString("UPV_WorkspaceNameLookup", resourceCulture);
            }
        }
        
        internal static string UPV_WorkspaceSettingsFor {
            get {
                return ResourceManager.GetString("UPV_WorkspaceSettingsFor", resourceCulture);
            }
        }
        
        internal static string WDV_Action {
            get {
                return ResourceManager.GetString("WDV_Action", resourceCulture);
            }
        }
        
        internal static string WDV_Add {
            get {
                return ResourceManager.GetString("WDV_Add", resourceCulture);
            }
        }
        
        internal static string WDV_ChildMovedAdded {
            get {
                return ResourceManager.GetString("WDV_ChildMovedAdded", resourceCulture);
            }
        }
        
        internal static string WDV_ChildMovedDeleted {
            get {
                return ResourceManager.GetString("WDV_ChildMovedDeleted", resourceCulture);
            }
        }
        
        internal static string WDV_ChildrenAdded {
            get {
                return ResourceManager.GetString("WDV_ChildrenAdded", resourceCulture);
            }
        }
        
        internal static string WDV_ChildrenToBeDeleted {
            get {
                return ResourceManager.GetString("WDV_ChildrenToBeDeleted", resourceCulture);
            }
        }
        
        internal static string WDV_Copy {
            get {
                return ResourceManager.GetString("WDV_Copy", resourceCulture);
            }
        }
        
        internal static string WDV_CopyPermissions {
            get {
                return ResourceManager.GetString("WDV_CopyPermissions", resourceCulture);
            }
        }
        
        internal static string WDV_Created {
            get {
                return ResourceManager.GetString("WDV_Created", resourceCulture);
            }
        }
        
        internal static string WDV_CreateFolder {
            get {
                return ResourceManager.GetString("WDV_CreateFolder", resourceCulture);
            }
        }
        
        internal static string WDV_CreatePublication {
            get {
                return ResourceManager.GetString("WDV_CreatePublication", resourceCulture);
            }
        }
        
        internal static string WDV_Cut {
            get {
                return ResourceManager.GetString("WDV_Cut", resourceCulture);
            }
        }
        
        internal static string WDV_DCMChanged {
            get {
                return ResourceManager.GetString("WDV_DCMChanged", resourceCulture);
            }
        }
        
        internal static string WDV_Declaration {
            get {
                return ResourceManager.GetString("WDV_Declaration", resourceCulture);
            }
        }
        
        internal static string WDV_Delete {
            get {
                return ResourceManager.GetString("WDV_Delete", resourceCulture);
            }
        }
        
        internal static string WDV_Deleted {
            get {
                return ResourceManager.GetString("WDV_Deleted", resourceCulture);
            }
        }
        
        internal static string WDV_Download {
            get {
                return ResourceManager.GetString("WDV_Download", resourceCulture);
            }
        }
        
        internal static string WDV_EditCustomFields {
            get {
                return ResourceManager.GetString("WDV_EditCustomFields", resourceCulture);
            }
        }
        
        internal static string WDV_EffectiveDate {
            get {
                return ResourceManager.GetString("WDV_EffectiveDate", resourceCulture);
            }
        }
        
        internal static string WDV_EffectiveDateTime {
            get {
                return ResourceManager.GetString("WDV_EffectiveDateTime", resourceCulture);
            }
        }
        
        internal static string WDV_Index {
            get {
                return ResourceManager.GetString("WDV_Index", resourceCulture);
            }
        }
        
        internal static string WDV_Indexed {
            get {
                return ResourceManager.GetString("WDV_Indexed", resourceCulture);
            }
        }
        
        internal static string WDV_IndexRemoved {
            get {
                return ResourceManager.GetString("WDV_IndexRemoved", resourceCulture);
            }
        }
        
        internal static string WDV_LastModified {
            get {
                return ResourceManager.GetString("WDV_LastModified", resourceCulture);
            }
        }
        
        internal static string WDV_Move {
            get {
                return ResourceManager.GetString("WDV_Move", resourceCulture);
            }
        }
        
        internal static string WDV_Moved {
            get {
                return ResourceManager.GetString("WDV_Moved", resourceCulture);
            }
        }
        
        internal static string WDV_MovedDeleted {
            get {
                return ResourceManager.GetString("WDV_MovedDeleted", resourceCulture);
            }
        }
        
        internal static string WDV_NewFolderButton {
            get {
                return ResourceManager.GetString("WDV_NewFolderButton", resourceCulture);
            }
        }
        
        internal static string WDV_NewFolderLabel {
            get {
                return ResourceManager.GetString("WDV_NewFolderLabel", resourceCulture);
            }
        }
        
        internal static string WDV_NotChanged {
            get {
                return ResourceManager.GetString("WDV_NotChanged", resourceCulture);
            }
        }
        
        internal static string WDV_Paste {
            get {
                return ResourceManager.GetString("WDV_Paste", resourceCulture);
            }
        }
        
        internal static string WDV_PastePermissions {
            get {
                return ResourceManager.GetString("WDV_PastePermissions", resourceCulture);
            }
        }
        
        internal static string WDV_Permission {
            get {
                return ResourceManager.GetString("WDV_Permission", resourceCulture);
            }
        }
        
        internal static string WDV_PermissionChanged {
            get {
                return ResourceManager.GetString("WDV_PermissionChanged", resourceCulture);
            }
        }
        
        internal static string WDV_Print_Document_List {
            get {
                return ResourceManager.GetString("WDV_Print_Document_List", resourceCulture);
            }
        }
        
        internal static string WDV_Print_Documents_In_View {
            get {
                return ResourceManager.GetString("WDV_Print_Documents_In_View", resourceCulture);
            }
        }
        
        internal static string WDV_PrintDocument {
            get {
                return ResourceManager.GetString("WDV_PrintDocument", resourceCulture);
            }
        }
        
        internal static string WDV_PrintDocuments {
            get {
                return ResourceManager.GetString("WDV_PrintDocuments", resourceCulture);
            }
        }
        
        internal static string WDV_PrintExchange {
            get {
                return ResourceManager.GetString("WDV_PrintExchange", resourceCulture);
            }
        }
        
        internal static string WDV_PrintFolder {
            get {
                return ResourceManager.GetString("WDV_PrintFolder", resourceCulture);
            }
        }
        
        internal static string WDV_PrintFolders {
            get {
                return ResourceManager.GetString("WDV_PrintFolders", resourceCulture);
            }
        }
        
        internal static string WDV_PrintItems {
            get {
                return ResourceManager.GetString("WDV_PrintItems", resourceCulture);
            }
        }
        
        internal static string WDV_Private {
            get {
                return ResourceManager.GetString("WDV_Private", resourceCulture);
            }
        }
        
        internal static string WDV_PrivateColumnToolTip {
            get {
                return ResourceManager.GetString("WDV_PrivateColumnToolTip", resourceCulture);
            }
        }
        
        internal static string WDV_PrivateItemToolTip {
            get {
                return ResourceManager.GetString("WDV_PrivateItemToolTip", resourceCulture);
            }
        }
        
        internal static string WDV_Public {
            get {
                return ResourceManager.GetString("WDV_Public", resourceCulture);
            }
        }
        
        internal static string WDV_Reindex {
            get {
                return ResourceManager.GetString("WDV_Reindex", resourceCulture);
            }
        }
        
        internal static string WDV_Reindexed {
            get {
                return ResourceManager.GetString("WDV_Reindexed", resourceCulture);
            }
        }
        
        internal static string WDV_Removed {
            get {
                return ResourceManager.GetString("WDV_Removed", resourceCulture);
            }
        }
        
        internal static string WDV_Rename {
            get {
                return ResourceManager.GetString("WDV_Rename", resourceCulture);
            }
        }
        
        internal static string WDV_Renamed {
            get {
                return ResourceManager.GetString("WDV_Renamed", resourceCulture);
            }
        }
        
        internal static string WDV_Reordered {
            get {
                return ResourceManager.GetString("WDV_Reordered", resourceCulture);
            }
        }
        
        internal static string WDV_Replaced {
            get {
                return ResourceManager.GetString("WDV_Replaced", resourceCulture);
            }
        }
        
        internal static string WDV_Size {
            get {
                return ResourceManager.GetString("WDV_Size", resourceCulture);
            }
        }
        
        internal static string WDV_SortOrderRemoved {
            get {
                return ResourceManager.GetString("WDV_SortOrderRemoved", resourceCulture);
            }
        }
        
        internal static string WDV_SyncFailed {
            get {
                return ResourceManager.GetString("WDV_SyncFailed", resourceCulture);
            }
        }
        
        internal static string WDV_Title {
            get {
                return ResourceManager.GetString("WDV_Title", resourceCulture);
            }
        }
        
        internal static string WDV_Type {
            get {
                return ResourceManager.GetString("WDV_Type", resourceCulture);
            }
        }
        
        internal static string WDV_Undeclared {
            get {
                return ResourceManager.GetString("WDV_Undeclared", resourceCulture);
            }
        }
        
        internal static string WDV_Undelete {
            get {
                return ResourceManager.GetString("WDV_Undelete", resourceCulture);
            }
        }
        
        internal static string WDV_Update {
            get {
                return ResourceManager.GetString("WDV_Update", resourceCulture);
            }
        }
        
        internal static string WDV_UpdatedCustomField {
            get {
                return ResourceManager.GetString("WDV_UpdatedCustomField", resourceCulture);
            }
        }
        
        internal static string WDV_UpdateDocOwnership {
            get {
                return ResourceManager.GetString("WDV_UpdateDocOwnership", resourceCulture);
            }
        }
        
        internal static string WLV_CUSIP {
            get {
                return ResourceManager.GetString("WLV_CUSIP", resourceCulture);
            }
        }
        
        internal static string WLV_gridColumn_Host {
            get {
                return ResourceManager.GetString("WLV_gridColumn_Host", resourceCulture);
            }
        }
        
        internal static string WLV_gridColumn_ID {
            get {
                return ResourceManager.GetString("WLV_gridColumn_ID", resourceCulture);
            }
        }
        
        internal static string WLV_gridColumn_lastAccess {
            get {
                return ResourceManager.GetString("WLV_gridColumn_lastAccess", resourceCulture);
            }
        }
        
        internal static string WLV_gridColumn_Workspaces {
            get {
                return ResourceManager.GetString("WLV_gridColumn_Workspaces", resourceCulture);
            }
        }
        
        internal static string WLV_Show {
            get {
                return ResourceManager.GetString("WLV_Show", resourceCulture);
            }
        }
        
        internal static string WSV_AdvancedSettings {
            get {
                return ResourceManager.GetString("WSV_AdvancedSettings", resourceCulture);
            }
        }
        
        internal static string WSV_Cancel {
            get {
                return ResourceManager.GetString("WSV_Cancel", resourceCulture);
            }
        }
        
        internal static string WSV_CustomFields {
            get {
                return ResourceManager.GetString("WSV_CustomFields", resourceCulture);
            }
        }
        
        internal static string WSV_DocumentSettings {
            get {
                return ResourceManager.GetString("WSV_DocumentSettings", resourceCulture);
            }
        }
        
        internal static string WSV_Footer {
            get {
                return ResourceManager.GetString("WSV_Footer", resourceCulture);
            }
        }
        
        internal static string WSV_GeneralSettings {
            get {
                return ResourceManager.GetString("WSV_GeneralSettings", resourceCulture);
            }
        }
        
        internal static string WSV_HelpTopic {
            get {
                return ResourceManager.GetString("WSV_HelpTopic", resourceCulture);
            }
        }
        
        internal static string WSV_HelpTopicLink {
            get {
                return ResourceManager.GetString("WSV_HelpTopicLink", resourceCulture);
            }
        }
        
        internal static string WSV_Save {
            get {
                return ResourceManager.GetString("WSV_Save", resourceCulture);
            }
        }
        
        internal static string WSV_SplashTitle {
            get {
                return ResourceManager.GetString("WSV_SplashTitle", resourceCulture);
            }
        }
        
        internal static string WSV_Title {
            get {
                return ResourceManager.GetString("WSV_Title", resourceCulture);
            }
        }
        
        internal static string WSV_UserGroupSettings {
            get {
                return ResourceManager.GetString("WSV_UserGroupSettings", resourceCulture);
            }
        }
        
        internal static string WTLV_DUPLICATENAME {
            get {
                return ResourceManager.GetString("WTLV_DUPLICATENAME", resourceCulture);
            }
        }
        
        internal static string WTLV_EditDocSettings {
            get {
                return ResourceManager.GetString("WTLV_EditDocSettings", resourceCulture);
            }
        }
        
        internal static string WTLV_EditPubSettings {
            get {
                return ResourceManager.GetString("WTLV_EditPubSettings", resourceCulture);
            }
        }
        
        internal static string WTLV_GTZero {
            get {
                return ResourceManager.GetString("WTLV_GTZero", resourceCulture);
            }
        }
        
        internal static string WTLV_IC {
            get {
                return ResourceManager.GetString("WTLV_IC", resourceCulture);
            }
        }
        
        internal static string WTLV_MakeIndex {
            get {
                return ResourceManager.GetString("WTLV_MakeIndex", resourceCulture);
            }
        }
        
        internal static string WTLV_NewPlaceHolder {
            get {
                return ResourceManager.GetString("WTLV_NewPlaceHolder", resourceCulture);
            }
        }
        
        internal static string WTLV_RenameErrorTitle {
            get {
                return ResourceManager.GetString("WTLV_RenameErrorTitle", resourceCulture);
            }
        }
        
        internal static string WTLV_RenameFooter {
            get {
                return ResourceManager.GetString("WTLV_RenameFooter", resourceCulture);
            }
        }
        
        internal static string WTLV_TOOLONG {
            get {
                return ResourceManager.GetString("WTLV_TOOLONG", resourceCulture);
            }
        }
        
        internal static string WTLV_UnIndex {
            get {
                return ResourceManager.GetString("WTLV_UnIndex", resourceCulture);
            }
        }
        
        internal static string WTLV_UNKNOWN {
            get {
                return ResourceManager.GetString("WTLV_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string WTP_ErrorAddToQueue {
            get {
                return ResourceManager.GetString("WTP_ErrorAddToQueue", resourceCulture);
            }
        }
        
        internal static string WTP_UpdateWSError {
            get {
                return ResourceManager.GetString("WTP_UpdateWSError", resourceCulture);
            }
        }
        
        internal static string WTP_WorkspaceInQueue {
            get {
                return ResourceManager.GetString("WTP_WorkspaceInQueue", resourceCulture);
            }
        }
        
        internal static string WTV_barButtonItem_AddToQueue {
            get {
                return ResourceManager.GetString("WTV_barButtonItem_AddToQueue", resourceCulture);
            }
        }
        
        internal static string WTV_barButtonItem_Delete {
            get {
                return ResourceManager.GetString("WTV_barButtonItem_Delete", resourceCulture);
            }
        }
        
        internal static string WTV_barButtonItem_NewFolder {
            get {
                return ResourceManager.GetString("WTV_barButtonItem_NewFolder", resourceCulture);
            }
        }
        
        internal static string WTV_barButtonItem_NewPlaceholder {
            get {
                return ResourceManager.GetString("WTV_barButtonItem_NewPlaceholder", resourceCulture);
            }
        }
        
        internal static string WTV_barButtonItem_ProcessingOff {
            get {
                return ResourceManager.GetString("WTV_barButtonItem_ProcessingOff", resourceCulture);
            }
        }
        
        internal static string WTV_barButtonItem_ProcessingOn {
            get {
                return ResourceManager.GetString("WTV_barButtonItem_ProcessingOn", resourceCulture);
            }
        }
        
        internal static string WTV_barButtonItem_Undo {
            get {
                return ResourceManager.GetString("WTV_barButtonItem_Undo", resourceCulture);
            }
        }
        
        internal static string WTV_barButtonItem_Update {
            get {
                return ResourceManager.GetString("WTV_barButtonItem_Update", resourceCulture);
            }
        }
        
        internal static string WTV_Documents {
            get {
                return ResourceManager.GetString("WTV_Documents", resourceCulture);
            }
        }
        
        internal static string WTV_Download {
            get {
                return ResourceManager.GetString("WTV_Download", resourceCulture);
            }
        }
        
        internal static string WTV_Exchange {
            get {
                return ResourceManager.GetString("WTV_Exchange", resourceCulture);
            }
        }
        
        internal static string WTV_Export {
            get {
                return ResourceManager.GetString("WTV_Export", resourceCulture);
            }
        }
        
        internal static string WTV_Filter {
            get {
                return ResourceManager.GetString("WTV_Filter", resourceCulture);
            }
        }
        
        internal static string WTV_Import {
            get {
                return ResourceManager.GetString("WTV_Import", resourceCulture);
            }
        }
        
        internal static string WTV_NewGroup {
            get {
                return ResourceManager.GetString("WTV_NewGroup", resourceCulture);
            }
        }
        
        internal static string WTV_NewLinkedFolder {
            get {
                return ResourceManager.GetString("WTV_NewLinkedFolder", resourceCulture);
            }
        }
        
        internal static string WTV_NewParticipant {
            get {
                return ResourceManager.GetString("WTV_NewParticipant", resourceCulture);
            }
        }
        
        internal static string WTV_NewPublication {
            get {
                return ResourceManager.GetString("WTV_NewPublication", resourceCulture);
            }
        }
        
        internal static string WTV_Participants {
            get {
                return ResourceManager.GetString("WTV_Participants", resourceCulture);
            }
        }
        
        internal static string WTV_PermissionNewContent {
            get {
                return ResourceManager.GetString("WTV_PermissionNewContent", resourceCulture);
            }
        }
        
        internal static string WTV_Print {
            get {
                return ResourceManager.GetString("WTV_Print", resourceCulture);
            }
        }
        
        internal static string WTV_Print_Document_List {
            get {
                return ResourceManager.GetString("WTV_Print_Document_List", resourceCulture);
            }
        }
        
        internal static string WTV_Print_Documents_In_View {
            get {
                return ResourceManager.GetString("WTV_Print_Documents_In_View", resourceCulture);
            }
        }
        
        internal static string WTV_PrintFolder {
            get {
                return ResourceManager.GetString("WTV_PrintFolder", resourceCulture);
            }
        }
        
        internal static string WTV_Redo {
            get {
                return ResourceManager.GetString("WTV_Redo", resourceCulture);
            }
        }
        
        internal static string WTV_RemapOff {
            get {
                return ResourceManager.GetString("WTV_RemapOff", resourceCulture);
            }
        }
        
        internal static string WTV_RemapOn {
            get {
                return ResourceManager.GetString("WTV_RemapOn", resourceCulture);
            }
        }
        
        internal static string WTV_Remove {
            get {
                return ResourceManager.GetString("WTV_Remove", resourceCulture);
            }
        }
        
        internal static string WTV_SecondPassOff {
            get {
                return ResourceManager.GetString("WTV_SecondPassOff", resourceCulture);
            }
        }
        
        internal static string WTV_SecondPassOn {
            get {
                return ResourceManager.GetString("WTV_SecondPassOn", resourceCulture);
            }
        }
        
        internal static string WTV_SelectWorkspace {
            get {
                return ResourceManager.GetString("WTV_SelectWorkspace", resourceCulture);
            }
        }
        
        internal static string WTV_UnableSetPreProcessFlag {
            get {
                return ResourceManager.GetString("WTV_UnableSetPreProcessFlag", resourceCulture);
            }
        }
        
        internal static string WTV_Undo {
            get {
                return ResourceManager.GetString("WTV_Undo", resourceCulture);
            }
        }
        
        internal static string WTV_View {
            get {
                return ResourceManager.GetString("WTV_View", resourceCulture);
            }
        }
        
        internal static string WUF_Cancel {
            get {
                return ResourceManager.GetString("WUF_Cancel", resourceCulture);
            }
        }
        
        internal static string WUF_Downloaded {
            get {
                return ResourceManager.GetString("WUF_Downloaded", resourceCulture);
            }
        }
        
        internal static string WUF_DownloadFail {
            get {
                return ResourceManager.GetString("WUF_DownloadFail", resourceCulture);
            }
        }
        
        internal static string WUF_DownloadingLabel {
            get {
                return ResourceManager.GetString("WUF_DownloadingLabel", resourceCulture);
            }
        }
        
        internal static string WUF_DownloadMsg {
            get {
                return ResourceManager.GetString("WUF_DownloadMsg", resourceCulture);
            }
        }
        
        internal static string WUF_DownloadName {
            get {
                return ResourceManager.GetString("WUF_DownloadName", resourceCulture);
            }
        }
        
        internal static string WUF_ExitPrompt {
            get {
                return ResourceManager.GetString("WUF_ExitPrompt", resourceCulture);
            }
        }
        
        internal static string WUF_FromLabel {
            get {
                return ResourceManager.GetString("WUF_FromLabel", resourceCulture);
            }
        }
        
        internal static string WUF_Name {
            get {
                return ResourceManager.GetString("WUF_Name", resourceCulture);
            }
        }
        
        internal static string WUF_NameLabel {
            get {
                return ResourceManager.GetString("WUF_NameLabel", resourceCulture);
            }
        }
        
        internal static string WUF_Title {
            get {
                return ResourceManager.GetString("WUF_Title", resourceCulture);
            }
        }
    }
}
