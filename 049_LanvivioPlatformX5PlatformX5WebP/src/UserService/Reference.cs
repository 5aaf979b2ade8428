namespace Lanvivio.Platform.X5.PlatformX5WebProxies.UserService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIWorkspaceData : SessionService.APIWorkspacePartial {
        
        private bool dRMEnabledField;
        
        private bool dRMPPSEnabledField;
        
        private bool adminSupportEnabledField;
        
        private bool advancedReportingEnabledField;
        
        private string[] alertInboxAddressField;
        
        private bool attachmentEncryptionEnabledField;
        
        private bool attachmentListingEnabledField;
        
        private bool attachmentReportingEnabledField;
        
        private bool bulkDeleteEnabledField;
        
        private bool bulkDownloadEnabledField;
        
        private bool bulkPermissionEnabledField;
        
        private string businessUnitURIField;
        
        private string collaborationTypeEnabledField;
        
        private string contractURIField;
        
        private System.Nullable<System.DateTime> createdDateField;
        
        private string creatorURIField;
        
        private string departmentOptionField;
        
        private string descriptionField;
        
        private bool disableAllParticipantsPermissioningField;
        
        private bool downloadPromptEnabledField;
        
        private bool drmPreventPrintScreenEnabledField;
        
        private bool effectiveDateEnabledField;
        
        private bool faxInEnabledField;
        
        private bool folderCollapseEnabledField;
        
        private bool fullTextSearchEnabledField;
        
        private bool hideAuthorsNameForReviewerEnabledField;
        
        private bool hideDatesForReviewerEnabledField;
        
        private bool hostnameOnCoversheetEnabledField;
        
        private bool indexingEnabledField;
        
        private SessionService.APIIndustryCodeData industryCodeDataField;
        
        private string industryCodeValueField;
        
        private bool isIndustryFormsEnabledField;
        
        private bool isResponseBlockingEnabledField;
        
        private bool isStrongEncryptionEnabledField;
        
        private bool isSubCommentsEnabledField;
        
        private bool isTaskingEnabledField;
        
        private bool isWatermarkEnabledField;
        
        private string lastUpdatedByURIField;
        
        private System.Nullable<System.DateTime> lastUpdatedDateField;
        
        private bool newCommentLinkEnabledField;
        
        private bool optionalResetFlagsEnabledField;
        
        private string organizationURIField;
        
        private bool organizerEnabledField;
        
        private string parentTemplateURIField;
        
        private bool passwordExtendedLifeEnabledField;
        
        private string phaseNameField;
        
        private string privateLabelKeyField;
        
        private bool prohibitMultiLogonEnabledField;
        
        private bool pubVersioningEnabledField;
        
        private bool publicPrivateEnabledField;
        
        private bool purgeDeletedCommentsEnabledField;
        
        private bool purgeDeletedPubsEnabledField;
        
        private bool qnAEnabledField;
        
        private bool responseAttachmentAnnotationsEnabledField;
        
        private bool restrictAddEnabledField;
        
        private bool reviewersCanCreateCommentsEnabledField;
        
        private bool showWelcomeToWorkspaceAlertScreenField;
        
        private bool signatureEnabledField;
        
        private bool suppressAlertPageForCommentsField;
        
        private bool suppressAlertPageForDocumentsField;
        
        private bool suppressPermissionPageForCommentsField;
        
        private bool suppressPermissionPageForDocumentsField;
        
        private bool taskAutoFlagEnabledField;
        
        private SessionService.APIWatermarkOptionData watermarkOptionDataField;
        
        private SessionService.APIWorkspaceStatData workspaceStatDataField;
        
        /// <remarks/>
        public bool DRMEnabled {
            get {
                return this.dRMEnabledField;
            }
            set {
                this.dRMEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool DRMPPSEnabled {
            get {
                return this.dRMPPSEnabledField;
            }
            set {
                this.dRMPPSEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool adminSupportEnabled {
            get {
                return this.adminSupportEnabledField;
            }
            set {
                this.adminSupportEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool advancedReportingEnabled {
            get {
                return this.advancedReportingEnabledField;
            }
            set {
                this.advancedReportingEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] alertInboxAddress {
            get {
                return this.alertInboxAddressField;
            }
            set {
                this.alertInboxAddressField = value;
            }
        }
        
        /// <remarks/>
        public bool attachmentEncryptionEnabled {
            get {
                return this.attachmentEncryptionEnabledField;
            }
            set {
                this.attachmentEncryptionEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool attachmentListingEnabled {
            get {
                return this.attachmentListingEnabledField;
            }
            set {
                this.attachmentListingEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool attachmentReportingEnabled {
            get {
                return this.attachmentReportingEnabledField;
            }
            set {
                this.attachmentReportingEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool bulkDeleteEnabled {
            get {
                return this.bulkDeleteEnabledField;
            }
            set {
                this.bulkDeleteEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool bulkDownloadEnabled {
            get {
                return this.bulkDownloadEnabledField;
            }
            set {
                this.bulkDownloadEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool bulkPermissionEnabled {
            get {
                return this.bulkPermissionEnabledField;
            }
            set {
                this.bulkPermissionEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string businessUnitURI {
            get {
                return this.businessUnitURIField;
            }
            set {
                this.businessUnitURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string collaborationTypeEnabled {
            get {
                return this.collaborationTypeEnabledField;
            }
            set {
                this.collaborationTypeEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string contractURI {
            get {
                return this.contractURIField;
            }
            set {
                this.contractURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> createdDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string creatorURI {
            get {
                return this.creatorURIField;
            }
            set {
                this.creatorURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string departmentOption {
            get {
                return this.departmentOptionField;
            }
            set {
                this.departmentOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public bool disableAllParticipantsPermissioning {
            get {
                return this.disableAllParticipantsPermissioningField;
            }
            set {
                this.disableAllParticipantsPermissioningField = value;
            }
        }
        
        /// <remarks/>
        public bool downloadPromptEnabled {
            get {
                return this.downloadPromptEnabledField;
            }
            set {
                this.downloadPromptEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool drmPreventPrintScreenEnabled {
            get {
                return this.drmPreventPrintScreenEnabledField;
            }
            set {
                this.drmPreventPrintScreenEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool effectiveDateEnabled {
            get {
                return this.effectiveDateEnabledField;
            }
            set {
                this.effectiveDateEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool faxInEnabled {
            get {
                return this.faxInEnabledField;
            }
            set {
                this.faxInEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool folderCollapseEnabled {
            get {
                return this.folderCollapseEnabledField;
            }
            set {
                this.folderCollapseEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool fullTextSearchEnabled {
            get {
                return this.fullTextSearchEnabledField;
            }
            set {
                this.fullTextSearchEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool hideAuthorsNameForReviewerEnabled {
            get {
                return this.hideAuthorsNameForReviewerEnabledField;
            }
            set {
                this.hideAuthorsNameForReviewerEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool hideDatesForReviewerEnabled {
            get {
                return this.hideDatesForReviewerEnabledField;
            }
            set {
                this.hideDatesForReviewerEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool hostnameOnCoversheetEnabled {
            get {
                return this.hostnameOnCoversheetEnabledField;
            }
            set {
                this.hostnameOnCoversheetEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool indexingEnabled {
            get {
                return this.indexingEnabledField;
            }
            set {
                this.indexingEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public SessionService.APIIndustryCodeData industryCodeData {
            get {
                return this.industryCodeDataField;
            }
            set {
                this.industryCodeDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string industryCodeValue {
            get {
                return this.industryCodeValueField;
            }
            set {
                this.industryCodeValueField = value;
            }
        }
        
        /// <remarks/>
        public bool isIndustryFormsEnabled {
            get {
                return this.isIndustryFormsEnabledField;
            }
            set {
                this.isIndustryFormsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool isResponseBlockingEnabled {
            get {
                return this.isResponseBlockingEnabledField;
            }
            set {
                this.isResponseBlockingEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool isStrongEncryptionEnabled {
            get {
                return this.isStrongEncryptionEnabledField;
            }
            set {
                this.isStrongEncryptionEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool isSubCommentsEnabled {
            get {
                return this.isSubCommentsEnabledField;
            }
            set {
                this.isSubCommentsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool isTaskingEnabled {
            get {
                return this.isTaskingEnabledField;
            }
            set {
                this.isTaskingEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool isWatermarkEnabled {
            get {
                return this.isWatermarkEnabledField;
            }
            set {
                this.isWatermarkEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string lastUpdatedByURI {
            get {
                return this.lastUpdatedByURIField;
            }
            set {
                this.lastUpdatedByURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> lastUpdatedDate {
            get {
                return this.lastUpdatedDateField;
            }
            set {
                this.lastUpdatedDateField = value;
            }
        }
        
        /// <remarks/>
        public bool newCommentLinkEnabled {
            get {
                return this.newCommentLinkEnabledField;
            }
            set {
                this.newCommentLinkEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool optionalResetFlagsEnabled {
            get {
                return this.optionalResetFlagsEnabledField;
            }
            set {
                this.optionalResetFlagsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string organizationURI {
            get {
                return this.organizationURIField;
            }
            set {
                this.organizationURIField = value;
            }
        }
        
        /// <remarks/>
        public bool organizerEnabled {
            get {
                return this.organizerEnabledField;
            }
            set {
                this.organizerEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string parentTemplateURI {
            get {
                return this.parentTemplateURIField;
            }
            set {
                this.parentTemplateURIField = value;
            }
        }
        
        /// <remarks/>
        public bool passwordExtendedLifeEnabled {
            get {
                return this.passwordExtendedLifeEnabledField;
            }
            set {
                this.passwordExtendedLifeEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string phaseName {
            get {
                return this.phaseNameField;
            }
            set {
                this.phaseNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string privateLabelKey {
            get {
                return this.privateLabelKeyField;
            }
            set {
                this.privateLabelKeyField = value;
            }
        }
        
        /// <remarks/>
        public bool prohibitMultiLogonEnabled {
            get {
                return this.prohibitMultiLogonEnabledField;
            }
            set {
                this.prohibitMultiLogonEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool pubVersioningEnabled {
            get {
                return this.pubVersioningEnabledField;
            }
            set {
                this.pubVersioningEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool publicPrivateEnabled {
            get {
                return this.publicPrivateEnabledField;
            }
            set {
                this.publicPrivateEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool purgeDeletedCommentsEnabled {
            get {
                return this.purgeDeletedCommentsEnabledField;
            }
            set {
                this.purgeDeletedCommentsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool purgeDeletedPubsEnabled {
            get {
                return this.purgeDeletedPubsEnabledField;
            }
            set {
                this.purgeDeletedPubsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool qnAEnabled {
            get {
                return this.qnAEnabledField;
            }
            set {
                this.qnAEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool responseAttachmentAnnotationsEnabled {
            get {
                return this.responseAttachmentAnnotationsEnabledField;
            }
            set {
                this.responseAttachmentAnnotationsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool restrictAddEnabled {
            get {
                return this.restrictAddEnabledField;
            }
            set {
                this.restrictAddEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool reviewersCanCreateCommentsEnabled {
            get {
                return this.reviewersCanCreateCommentsEnabledField;
            }
            set {
                this.reviewersCanCreateCommentsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool showWelcomeToWorkspaceAlertScreen {
            get {
                return this.showWelcomeToWorkspaceAlertScreenField;
            }
            set {
                this.showWelcomeToWorkspaceAlertScreenField = value;
            }
        }
        
        /// <remarks/>
        public bool signatureEnabled {
            get {
                return this.signatureEnabledField;
            }
            set {
                this.signatureEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool suppressAlertPageForComments {
            get {
                return this.suppressAlertPageForCommentsField;
            }
            set {
                this.suppressAlertPageForCommentsField = value;
            }
        }
        
        /// <remarks/>
        public bool suppressAlertPageForDocuments {
            get {
                return this.suppressAlertPageForDocumentsField;
            }
            set {
                this.suppressAlertPageForDocumentsField = value;
            }
        }
        
        /// <remarks/>
        public bool suppressPermissionPageForComments {
            get {
                return this.suppressPermissionPageForCommentsField;
            }
            set {
                this.suppressPermissionPageForCommentsField = value;
            }
        }
        
        /// <remarks/>
        public bool suppressPermissionPageForDocuments {
            get {
                return this.suppressPermissionPageForDocumentsField;
            }
            set {
                this.suppressPermissionPageForDocumentsField = value;
            }
        }
        
        /// <remarks/>
        public bool taskAutoFlagEnabled {
            get {
                return this.taskAutoFlagEnabledField;
            }
            set {
                this.taskAutoFlagEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public SessionService.APIWatermarkOptionData watermarkOptionData {
            get {
                return this.watermarkOptionDataField;
            }
            set {
                this.watermarkOptionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public SessionService.APIWorkspaceStatData workspaceStatData {
            get {
                return this.workspaceStatDataField;
            }
            set {
                this.workspaceStatDataField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIRolePartial : SessionService.ResourceData {
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponseData))]
    public partial class APIResponsePartial : SessionService.ResourceData {
        
        private string commentURIField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string commentURI {
            get {
                return this.commentURIField;
            }
            set {
                this.commentURIField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIResponseData : APIResponsePartial {
        
        private APIAttachmentPartial[] attachmentsField;
        
        private string bodyTextField;
        
        private APIFormPartial formField;
        
        private string postedByURIField;
        
        private System.Nullable<System.DateTime> postedDateField;
        
        private string responseMarkerField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public APIAttachmentPartial[] attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string bodyText {
            get {
                return this.bodyTextField;
            }
            set {
                this.bodyTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public APIFormPartial form {
            get {
                return this.formField;
            }
            set {
                this.formField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string postedByURI {
            get {
                return this.postedByURIField;
            }
            set {
                this.postedByURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> postedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string responseMarker {
            get {
                return this.responseMarkerField;
            }
            set {
                this.responseMarkerField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIAttachmentData))]
    public partial class APIAttachmentPartial : SessionService.ResourceData {
        
        private long fileSizeField;
        
        private string nameField;
        
        /// <remarks/>
        public long fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIAttachmentData : APIAttachmentPartial {
        
        private string createdByField;
        
        private System.Nullable<System.DateTime> createdDateField;
        
        private string mimeTypeField;
        
        private string signatureStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string createdBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> createdDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string mimeType {
            get {
                return this.mimeTypeField;
            }
            set {
                this.mimeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string signatureStatus {
            get {
                return this.signatureStatusField;
            }
            set {
                this.signatureStatusField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFormData))]
    public partial class APIFormPartial : SessionService.ResourceData {
        
        private string formTypeURIField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string formTypeURI {
            get {
                return this.formTypeURIField;
            }
            set {
                this.formTypeURIField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIFormData : APIFormPartial {
        
        private string formDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string formData {
            get {
                return this.formDataField;
            }
            set {
                this.formDataField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIResourceSearchResultPartial : SessionService.ResourceData {
        
        private string nameField;
        
        private string parentWorkspaceURIField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string parentWorkspaceURI {
            get {
                return this.parentWorkspaceURIField;
            }
            set {
                this.parentWorkspaceURIField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIPublicationData))]
    public partial class APIPublicationPartial : SessionService.ResourceData {
        
        private long dRMProfileIdField;
        
        private string folderURIField;
        
        private bool newPublicationField;
        
        private bool privateContentField;
        
        private string titleField;
        
        private string workspaceURIField;
        
        /// <remarks/>
        public long DRMProfileId {
            get {
                return this.dRMProfileIdField;
            }
            set {
                this.dRMProfileIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string folderURI {
            get {
                return this.folderURIField;
            }
            set {
                this.folderURIField = value;
            }
        }
        
        /// <remarks/>
        public bool newPublication {
            get {
                return this.newPublicationField;
            }
            set {
                this.newPublicationField = value;
            }
        }
        
        /// <remarks/>
        public bool privateContent {
            get {
                return this.privateContentField;
            }
            set {
                this.privateContentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string workspaceURI {
            get {
                return this.workspaceURIField;
            }
            set {
                this.workspaceURIField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIPublicationData : APIPublicationPartial {
        
        private APIAttachmentPartial[] attachmentsField;
        
        private string authorURIField;
        
        private string bodyTextField;
        
        private System.Nullable<System.DateTime> createdDateField;
        
        private System.Nullable<System.DateTime> effectiveDateField;
        
        private string lastModifiedByURIField;
        
        private System.Nullable<System.DateTime> lastModifiedDateField;
        
        private long permissionsField;
        
        private long sortOrderField;
        
        private string statusField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public APIAttachmentPartial[] attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string authorURI {
            get {
                return this.authorURIField;
            }
            set {
                this.authorURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string bodyText {
            get {
                return this.bodyTextField;
            }
            set {
                this.bodyTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> createdDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> effectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string lastModifiedByURI {
            get {
                return this.lastModifiedByURIField;
            }
            set {
                this.lastModifiedByURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> lastModifiedDate {
            get {
                return this.lastModifiedDateField;
            }
            set {
                this.lastModifiedDateField = value;
            }
        }
        
        /// <remarks/>
        public long permissions {
            get {
                return this.permissionsField;
            }
            set {
                this.permissionsField = value;
            }
        }
        
        /// <remarks/>
        public long sortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}
