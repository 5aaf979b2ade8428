namespace Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://webservices.lanvivio.com/")]
    public partial class apiRolePartial : resourceData {
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://webservices.lanvivio.com/")]
    public partial class apiWorkspaceData : apiWorkspacePartial {
        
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
        
        private System.DateTime createdDateField;

        private bool createdDateFieldSpecified;
        
        private string creatorURIField;
        
        private string departmentOptionField;
        
        private string descriptionField;
        
        private bool disableAllParticipantsPermissioningField;
        
        private bool downloadPromptEnabledField;
        
        private bool drmPreventPrintScreenEnabledField;
        
        private bool effectiveDateEnabledField;
        
        private bool folderCollapseEnabledField;
        
        private bool fullTextSearchEnabledField;
        
        private bool hideAuthorsNameForReviewerEnabledField;
        
        private bool hideDatesForReviewerEnabledField;
        
        private bool indexingEnabledField;
        
        private apiIndustryCodeData industryCodeDataField;
        
        private string industryCodeValueField;
        
        private bool isIndustryFormsEnabledField;
        
        private bool isResponseBlockingEnabledField;
        
        private bool isStrongEncryptionEnabledField;
        
        private bool isSubCommentsEnabledField;
        
        private bool isTaskingEnabledField;
        
        private bool isWatermarkEnabledField;
        
        private string lastUpdatedByURIField;
        
        private System.DateTime lastUpdatedDateField;

        private bool lastUpdatedDateFieldSpecified;
        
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
        
        private apiWatermarkOptionData watermarkOptionDataField;
        
        private apiWorkspaceStatData workspaceStatDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool DRMEnabled {
            get {
                return this.dRMEnabledField;
            }
            set {
                this.dRMEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool DRMPPSEnabled {
            get {
                return this.dRMPPSEnabledField;
            }
            set {
                this.dRMPPSEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool adminSupportEnabled {
            get {
                return this.adminSupportEnabledField;
            }
            set {
                this.adminSupportEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool advancedReportingEnabled {
            get {
                return this.advancedReportingEnabledField;
            }
            set {
                this.advancedReportingEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alertInboxAddress", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] alertInboxAddress {
            get {
                return this.alertInboxAddressField;
            }
            set {
                this.alertInboxAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool attachmentEncryptionEnabled {
            get {
                return this.attachmentEncryptionEnabledField;
            }
            set {
                this.attachmentEncryptionEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool attachmentListingEnabled {
            get {
                return this.attachmentListingEnabledField;
            }
            set {
                this.attachmentListingEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool attachmentReportingEnabled {
            get {
                return this.attachmentReportingEnabledField;
            }
            set {
                this.attachmentReportingEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool bulkDeleteEnabled {
            get {
                return this.bulkDeleteEnabledField;
            }
            set {
                this.bulkDeleteEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool bulkDownloadEnabled {
            get {
                return this.bulkDownloadEnabledField;
            }
            set {
                this.bulkDownloadEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool bulkPermissionEnabled {
            get {
                return this.bulkPermissionEnabledField;
            }
            set {
                this.bulkPermissionEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string businessUnitURI {
            get {
                return this.businessUnitURIField;
            }
            set {
                this.businessUnitURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string collaborationTypeEnabled {
            get {
                return this.collaborationTypeEnabledField;
            }
            set {
                this.collaborationTypeEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contractURI {
            get {
                return this.contractURIField;
            }
            set {
                this.contractURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime createdDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createdDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string creatorURI {
            get {
                return this.creatorURIField;
            }
            set {
                this.creatorURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string departmentOption {
            get {
                return this.departmentOptionField;
            }
            set {
                this.departmentOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool disableAllParticipantsPermissioning {
            get {
                return this.disableAllParticipantsPermissioningField;
            }
            set {
                this.disableAllParticipantsPermissioningField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool downloadPromptEnabled {
            get {
                return this.downloadPromptEnabledField;
            }
            set {
                this.downloadPromptEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool drmPreventPrintScreenEnabled {
            get {
                return this.drmPreventPrintScreenEnabledField;
            }
            set {
                this.drmPreventPrintScreenEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool effectiveDateEnabled {
            get {
                return this.effectiveDateEnabledField;
            }
            set {
                this.effectiveDateEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool folderCollapseEnabled {
            get {
                return this.folderCollapseEnabledField;
            }
            set {
                this.folderCollapseEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool fullTextSearchEnabled {
            get {
                return this.fullTextSearchEnabledField;
            }
            set {
                this.fullTextSearchEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool hideAuthorsNameForReviewerEnabled {
            get {
                return this.hideAuthorsNameForReviewerEnabledField;
            }
            set {
                this.hideAuthorsNameForReviewerEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool hideDatesForReviewerEnabled {
            get {
                return this.hideDatesForReviewerEnabledField;
            }
            set {
                this.hideDatesForReviewerEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool indexingEnabled {
            get {
                return this.indexingEnabledField;
            }
            set {
                this.indexingEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public apiIndustryCodeData industryCodeData {
            get {
                return this.industryCodeDataField;
            }
            set {
                this.industryCodeDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string industryCodeValue {
            get {
                return this.industryCodeValueField;
            }
            set {
                this.industryCodeValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isIndustryFormsEnabled {
            get {
                return this.isIndustryFormsEnabledField;
            }
            set {
                this.isIndustryFormsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isResponseBlockingEnabled {
            get {
                return this.isResponseBlockingEnabledField;
            }
            set {
                this.isResponseBlockingEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isStrongEncryptionEnabled {
            get {
                return this.isStrongEncryptionEnabledField;
            }
            set {
                this.isStrongEncryptionEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isSubCommentsEnabled {
            get {
                return this.isSubCommentsEnabledField;
            }
            set {
                this.isSubCommentsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isTaskingEnabled {
            get {
                return this.isTaskingEnabledField;
            }
            set {
                this.isTaskingEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isWatermarkEnabled {
            get {
                return this.isWatermarkEnabledField;
            }
            set {
                this.isWatermarkEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lastUpdatedByURI {
            get {
                return this.lastUpdatedByURIField;
            }
            set {
                this.lastUpdatedByURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime lastUpdatedDate {
            get {
                return this.lastUpdatedDateField;
            }
            set {
                this.lastUpdatedDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastUpdatedDateSpecified {
            get {
                return this.lastUpdatedDateFieldSpecified;
            }
            set {
                this.lastUpdatedDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool newCommentLinkEnabled {
            get {
                return this.newCommentLinkEnabledField;
            }
            set {
                this.newCommentLinkEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool optionalResetFlagsEnabled {
            get {
                return this.optionalResetFlagsEnabledField;
            }
            set {
                this.optionalResetFlagsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string organizationURI {
            get {
                return this.organizationURIField;
            }
            set {
                this.organizationURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool organizerEnabled {
            get {
                return this.organizerEnabledField;
            }
            set {
                this.organizerEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string parentTemplateURI {
            get {
                return this.parentTemplateURIField;
            }
            set {
                this.parentTemplateURIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool passwordExtendedLifeEnabled {
            get {
                return this.passwordExtendedLifeEnabledField;
            }
            set {
                this.passwordExtendedLifeEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string phaseName {
            get {
                return this.phaseNameField;
            }
            set {
                this.phaseNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string privateLabelKey {
            get {
                return this.privateLabelKeyField;
            }
            set {
                this.privateLabelKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool prohibitMultiLogonEnabled {
            get {
                return this.prohibitMultiLogonEnabledField;
            }
            set {
                this.prohibitMultiLogonEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool pubVersioningEnabled {
            get {
                return this.pubVersioningEnabledField;
            }
            set {
                this.pubVersioningEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool publicPrivateEnabled {
            get {
                return this.publicPrivateEnabledField;
            }
            set {
                this.publicPrivateEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool purgeDeletedCommentsEnabled {
            get {
                return this.purgeDeletedCommentsEnabledField;
            }
            set {
                this.purgeDeletedCommentsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool purgeDeletedPubsEnabled {
            get {
                return this.purgeDeletedPubsEnabledField;
            }
            set {
                this.purgeDeletedPubsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool qnAEnabled {
            get {
                return this.qnAEnabledField;
            }
            set {
                this.qnAEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool responseAttachmentAnnotationsEnabled {
            get {
                return this.responseAttachmentAnnotationsEnabledField;
            }
            set {
                this.responseAttachmentAnnotationsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool restrictAddEnabled {
            get {
                return this.restrictAddEnabledField;
            }
            set {
                this.restrictAddEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool reviewersCanCreateCommentsEnabled {
            get {
                return this.reviewersCanCreateCommentsEnabledField;
            }
            set {
                this.reviewersCanCreateCommentsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool showWelcomeToWorkspaceAlertScreen {
            get {
                return this.showWelcomeToWorkspaceAlertScreenField;
            }
            set {
                this.showWelcomeToWorkspaceAlertScreenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool signatureEnabled {
            get {
                return this.signatureEnabledField;
            }
            set {
                this.signatureEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool suppressAlertPageForComments {
            get {
                return this.suppressAlertPageForCommentsField;
            }
            set {
                this.suppressAlertPageForCommentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool suppressAlertPageForDocuments {
            get {
                return this.suppressAlertPageForDocumentsField;
            }
            set {
                this.suppressAlertPageForDocumentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool suppressPermissionPageForComments {
            get {
                return this.suppressPermissionPageForCommentsField;
            }
            set {
                this.suppressPermissionPageForCommentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool suppressPermissionPageForDocuments {
            get {
                return this.suppressPermissionPageForDocumentsField;
            }
            set {
                this.suppressPermissionPageForDocumentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool taskAutoFlagEnabled {
            get {
                return this.taskAutoFlagEnabledField;
            }
            set {
                this.taskAutoFlagEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public apiWatermarkOptionData watermarkOptionData {
            get {
                return this.watermarkOptionDataField;
            }
            set {
                this.watermarkOptionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public apiWorkspaceStatData workspaceStatData {
            get {
                return this.workspaceStatDataField;
            }
            set {
                this.workspaceStatDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://webservices.lanvivio.com/")]
    public partial class apiTermsData {
        
        private string commentSectionTermField;
        
        private string commentTermField;
        
        private string workspaceURIField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string commentSectionTerm {
            get {
                return this.commentSectionTermField;
            }
            set {
                this.commentSectionTermField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string commentTerm {
            get {
                return this.commentTermField;
            }
            set {
                this.commentTermField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getDefaultAlerteesForCommentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getDefaultAlerteesForCommentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getDefaultAlerteesForPublicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getDefaultAlerteesForPublicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
}
