namespace Lanvivio.Platform.X5.PlatformX5WebProxies.AttachmentService
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    public partial class APIWorkspaceData : SessionService.APIWorkspacePartial
    {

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

        public bool DRMEnabled
        {
            get
            {
                return this.dRMEnabledField;
            }
            set
            {
                this.dRMEnabledField = value;
            }
        }

        public bool DRMPPSEnabled
        {
            get
            {
                return this.dRMPPSEnabledField;
            }
            set
            {
                this.dRMPPSEnabledField = value;
            }
        }

        public bool adminSupportEnabled
        {
            get
            {
                return this.adminSupportEnabledField;
            }
            set
            {
                this.adminSupportEnabledField = value;
            }
        }

        public bool advancedReportingEnabled
        {
            get
            {
                return this.advancedReportingEnabledField;
            }
            set
            {
                this.advancedReportingEnabledField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string[] alertInboxAddress
        {
            get
            {
                return this.alertInboxAddressField;
            }
            set
            {
                this.alertInboxAddressField = value;
            }
        }

        public bool attachmentEncryptionEnabled
        {
            get
            {
                return this.attachmentEncryptionEnabledField;
            }
            set
            {
                this.attachmentEncryptionEnabledField = value;
            }
        }

        public bool attachmentListingEnabled
        {
            get
            {
                return this.attachmentListingEnabledField;
            }
            set
            {
                this.attachmentListingEnabledField = value;
            }
        }

        public bool attachmentReportingEnabled
        {
            get
            {
                return this.attachmentReportingEnabledField;
            }
            set
            {
                this.attachmentReportingEnabledField = value;
            }
        }

        public bool bulkDeleteEnabled
        {
            get
            {
                return this.bulkDeleteEnabledField;
            }
            set
            {
                this.bulkDeleteEnabledField = value;
            }
        }

        public bool bulkDownloadEnabled
        {
            get
            {
                return this.bulkDownloadEnabledField;
            }
            set
            {
                this.bulkDownloadEnabledField = value;
            }
        }

        public bool bulkPermissionEnabled
        {
            get
            {
                return this.bulkPermissionEnabledField;
            }
            set
            {
                this.bulkPermissionEnabledField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string businessUnitURI
        {
            get
            {
                return this.businessUnitURIField;
            }
            set
            {
                this.businessUnitURIField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string collaborationTypeEnabled
        {
            get
            {
                return this.collaborationTypeEnabledField;
            }
            set
            {
                this.collaborationTypeEnabledField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string contractURI
        {
            get
            {
                return this.contractURIField;
            }
            set
            {
                this.contractURIField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> createdDate
        {
            get
            {
                return this.createdDateField;
            }
            set
            {
                this.createdDateField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string creatorURI
        {
            get
            {
                return this.creatorURIField;
            }
            set
            {
                this.creatorURIField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string departmentOption
        {
            get
            {
                return this.departmentOptionField;
            }
            set
            {
                this.departmentOptionField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        public bool disableAllParticipantsPermissioning
        {
            get
            {
                return this.disableAllParticipantsPermissioningField;
            }
            set
            {
                this.disableAllParticipantsPermissioningField = value;
            }
        }

        public bool downloadPromptEnabled
        {
            get
            {
                return this.downloadPromptEnabledField;
            }
            set
            {
                this.downloadPromptEnabledField = value;
            }
        }

        public bool drmPreventPrintScreenEnabled
        {
            get
            {
                return this.drmPreventPrintScreenEnabledField;
            }
            set
            {
                this.drmPreventPrintScreenEnabledField = value;
            }
        }

        public bool effectiveDateEnabled
        {
            get
            {
                return this.effectiveDateEnabledField;
            }
            set
            {
                this.effectiveDateEnabledField = value;
            }
        }

        public bool faxInEnabled
        {
            get
            {
                return this.faxInEnabledField;
            }
            set
            {
                this.faxInEnabledField = value;
            }
        }

        public bool folderCollapseEnabled
        {
            get
            {
                return this.folderCollapseEnabledField;
            }
            set
            {
                this.folderCollapseEnabledField = value;
            }
        }

        public bool fullTextSearchEnabled
        {
            get
            {
                return this.fullTextSearchEnabledField;
            }
            set
            {
                this.fullTextSearchEnabledField = value;
            }
        }

        public bool hideAuthorsNameForReviewerEnabled
        {
            get
            {
                return this.hideAuthorsNameForReviewerEnabledField;
            }
            set
            {
                this.hideAuthorsNameForReviewerEnabledField = value;
            }
        }

        public bool hideDatesForReviewerEnabled
        {
            get
            {
                return this.hideDatesForReviewerEnabledField;
            }
            set
            {
                this.hideDatesForReviewerEnabledField = value;
            }
        }

        public bool hostnameOnCoversheetEnabled
        {
            get
            {
                return this.hostnameOnCoversheetEnabledField;
            }
            set
            {
                this.hostnameOnCoversheetEnabledField = value;
            }
        }

        public bool indexingEnabled
        {
            get
            {
                return this.indexingEnabledField;
            }
            set
            {
                this.indexingEnabledField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public SessionService.APIIndustryCodeData industryCodeData
        {
            get
            {
                return this.industryCodeDataField;
            }
            set
            {
                this.industryCodeDataField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string industryCodeValue
        {
            get
            {
                return this.industryCodeValueField;
            }
            set
            {
                this.industryCodeValueField = value;
            }
        }

        public bool isIndustryFormsEnabled
        {
            get
            {
                return this.isIndustryFormsEnabledField;
            }
            set
            {
                this.isIndustryFormsEnabledField = value;
            }
        }

        public bool isResponseBlockingEnabled
        {
            get
            {
                return this.isResponseBlockingEnabledField;
            }
            set
            {
                this.isResponseBlockingEnabledField = value;
            }
        }

        public bool isStrongEncryptionEnabled
        {
            get
            {
                return this.isStrongEncryptionEnabledField;
            }
            set
            {
                this.isStrongEncryptionEnabledField = value;
            }
        }

        public bool isSubCommentsEnabled
        {
            get
            {
                return this.isSubCommentsEnabledField;
            }
            set
            {
                this.isSubCommentsEnabledField = value;
            }
        }

        public bool isTaskingEnabled
        {
            get
            {
                return this.isTaskingEnabledField;
            }
            set
            {
                this.isTaskingEnabledField = value;
            }
        }

        public bool isWatermarkEnabled
        {
            get
            {
                return this.isWatermarkEnabledField;
            }
            set
            {
                this.isWatermarkEnabledField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string lastUpdatedByURI
        {
            get
            {
                return this.lastUpdatedByURIField;
            }
            set
            {
                this.lastUpdatedByURIField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> lastUpdatedDate
        {
            get
            {
                return this.lastUpdatedDateField;
            }
            set
            {
                this.lastUpdatedDateField = value;
            }
        }

        public bool newCommentLinkEnabled
        {
            get
            {
                return this.newCommentLinkEnabledField;
            }
            set
            {
                this.newCommentLinkEnabledField = value;
            }
        }

        public bool optionalResetFlagsEnabled
        {
            get
            {
                return this.optionalResetFlagsEnabledField;
            }
            set
            {
                this.optionalResetFlagsEnabledField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string organizationURI
        {
            get
            {
                return this.organizationURIField;
            }
            set
            {
                this.organizationURIField = value;
            }
        }

        public bool organizerEnabled
        {
            get
            {
                return this.organizerEnabledField;
            }
            set
            {
                this.organizerEnabledField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string parentTemplateURI
        {
            get
            {
                return this.parentTemplateURIField;
            }
            set
            {
                this.parentTemplateURIField = value;
            }
        }

        public bool passwordExtendedLifeEnabled
        {
            get
            {
                return this.passwordExtendedLifeEnabledField;
            }
            set
            {
                this.passwordExtendedLifeEnabledField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string phaseName
        {
            get
            {
                return this.phaseNameField;
            }
            set
            {
                this.phaseNameField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string privateLabelKey
        {
            get
            {
                return this.privateLabelKeyField;
            }
            set
            {
                this.privateLabelKeyField = value;
            }
        }

        public bool prohibitMultiLogonEnabled
        {
            get
            {
                return this.prohibitMultiLogonEnabledField;
            }
            set
            {
                this.prohibitMultiLogonEnabledField = value;
            }
        }

        public bool pubVersioningEnabled
        {
            get
            {
                return this.pubVersioningEnabledField;
            }
            set
            {
                this.pubVersioningEnabledField = value;
            }
        }

        public bool publicPrivateEnabled
        {
            get
            {
                return this.publicPrivateEnabledField;
            }
            set
            {
                this.publicPrivateEnabledField = value;
            }
        }

        public bool purgeDeletedCommentsEnabled
        {
            get
            {
                return this.purgeDeletedCommentsEnabledField;
            }
            set
            {
                this.purgeDeletedCommentsEnabledField = value;
            }
        }

        public bool purgeDeletedPubsEnabled
        {
            get
            {
                return this.purgeDeletedPubsEnabledField;
            }
            set
            {
                this.purgeDeletedPubsEnabledField = value;
            }
        }

        public bool qnAEnabled
        {
            get
            {
                return this.qnAEnabledField;
            }
            set
            {
                this.qnAEnabledField = value;
            }
        }

        public bool responseAttachmentAnnotationsEnabled
        {
            get
            {
                return this.responseAttachmentAnnotationsEnabledField;
            }
            set
            {
                this.responseAttachmentAnnotationsEnabledField = value;
            }
        }

        public bool restrictAddEnabled
        {
            get
            {
                return this.restrictAddEnabledField;
            }
            set
            {
                this.restrictAddEnabledField = value;
            }
        }

        public bool reviewersCanCreateCommentsEnabled
        {
            get
            {
                return this.reviewersCanCreateCommentsEnabledField;
            }
            set
            {
                this.reviewersCanCreateCommentsEnabledField = value;
            }
        }

        public bool showWelcomeToWorkspaceAlertScreen
        {
            get
            {
                return this.showWelcomeToWorkspaceAlertScreenField;
            }
            set
            {
                this.showWelcomeToWorkspaceAlertScreenField = value;
            }
        }

        public bool signatureEnabled
        {
            get
            {
                return this.signatureEnabledField;
            }
            set
            {
                this.signatureEnabledField = value;
            }
        }

        public bool suppressAlertPageForComments
        {
            get
            {
                return this.suppressAlertPageForCommentsField;
            }
            set
            {
                this.suppressAlertPageForCommentsField = value;
            }
        }

        public bool suppressAlertPageForDocuments
        {
            get
            {
                return this.suppressAlertPageForDocumentsField;
            }
            set
            {
                this.suppressAlertPageForDocumentsField = value;
            }
        }

        public bool suppressPermissionPageForComments
        {
            get
            {
                return this.suppressPermissionPageForCommentsField;
            }
            set
            {
                this.suppressPermissionPageForCommentsField = value;
            }
        }

        public bool suppressPermissionPageForDocuments
        {
            get
            {
                return this.suppressPermissionPageForDocumentsField;
            }
            set
            {
                this.suppressPermissionPageForDocumentsField = value;
            }
        }

        public bool taskAutoFlagEnabled
        {
            get
            {
                return this.taskAutoFlagEnabledField;
            }
            set
            {
                this.taskAutoFlagEnabledField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public SessionService.APIWatermarkOptionData watermarkOptionData
        {
            get
            {
                return this.watermarkOptionDataField;
            }
            set
            {
                this.watermarkOptionDataField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public SessionService.APIWorkspaceStatData workspaceStatData
        {
            get
            {
                return this.workspaceStatDataField;
            }
            set
            {
                this.workspaceStatDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIUserData))]
    public partial class APIUserPartial : SessionService.ResourceData
    {

        private string emailField;

        private string firstNameField;

        private string lastNameField;

        private string orgField;

        private string phoneField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string firstName
        {
            get
            {
                return this.firstNameField;
            }
            set
            {
                this.firstNameField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string lastName
        {
            get
            {
                return this.lastNameField;
            }
            set
            {
                this.lastNameField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string org
        {
            get
            {
                return this.orgField;
            }
            set
            {
                this.orgField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string phone
        {
            get
            {
                return this.phoneField;
            }
            set
            {
                this.phoneField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    public partial class APIUserData : APIUserPartial
    {

        private PublicationService.APIAddressData addressField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public PublicationService.APIAddressData address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    public partial class APIRolePartial : SessionService.ResourceData
    {

        private string nameField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponseData))]
    public partial class APIResponsePartial : SessionService.ResourceData
    {

        private string commentURIField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string commentURI
        {
            get
            {
                return this.commentURIField;
            }
            set
            {
                this.commentURIField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    public partial class APIResponseData : APIResponsePartial
    {

        private APIAttachmentPartial[] attachmentsField;

        private string bodyTextField;

        private APIFormPartial formField;

        private string postedByURIField;

        private System.Nullable<System.DateTime> postedDateField;

        private string responseMarkerField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public APIAttachmentPartial[] attachments
        {
            get
            {
                return this.attachmentsField;
            }
            set
            {
                this.attachmentsField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string bodyText
        {
            get
            {
                return this.bodyTextField;
            }
            set
            {
                this.bodyTextField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public APIFormPartial form
        {
            get
            {
                return this.formField;
            }
            set
            {
                this.formField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string postedByURI
        {
            get
            {
                return this.postedByURIField;
            }
            set
            {
                this.postedByURIField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> postedDate
        {
            get
            {
                return this.postedDateField;
            }
            set
            {
                this.postedDateField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string responseMarker
        {
            get
            {
                return this.responseMarkerField;
            }
            set
            {
                this.responseMarkerField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIAttachmentData))]
    public partial class APIAttachmentPartial : SessionService.ResourceData
    {

        private long fileSizeField;

        private string nameField;

        public long fileSize
        {
            get
            {
                return this.fileSizeField;
            }
            set
            {
                this.fileSizeField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    public partial class APIAttachmentData : APIAttachmentPartial
    {

        private string createdByField;

        private System.Nullable<System.DateTime> createdDateField;

        private string mimeTypeField;

        private string signatureStatusField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string createdBy
        {
            get
            {
                return this.createdByField;
            }
            set
            {
                this.createdByField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> createdDate
        {
            get
            {
                return this.createdDateField;
            }
            set
            {
                this.createdDateField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string mimeType
        {
            get
            {
                return this.mimeTypeField;
            }
            set
            {
                this.mimeTypeField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string signatureStatus
        {
            get
            {
                return this.signatureStatusField;
            }
            set
            {
                this.signatureStatusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFormData))]
    public partial class APIFormPartial : SessionService.ResourceData
    {

        private string formTypeURIField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string formTypeURI
        {
            get
            {
                return this.formTypeURIField;
            }
            set
            {
                this.formTypeURIField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    public partial class APIFormData : APIFormPartial
    {

        private string formDataField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string formData
        {
            get
            {
                return this.formDataField;
            }
            set
            {
                this.formDataField = value;
            }
        }
    }
}
