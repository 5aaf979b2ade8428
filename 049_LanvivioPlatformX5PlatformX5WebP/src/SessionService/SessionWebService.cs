namespace Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class ILContext {
        
        private string globalSessionIDField;
        
        private string sessionIDField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string globalSessionID {
            get {
                return this.globalSessionIDField;
            }
            set {
                this.globalSessionIDField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string sessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspacePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspacePublicData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspaceData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIRolePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponsePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponseData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResourceSearchResultPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIPublicationPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIPublicationData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WorkspaceService.APIUserPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WorkspaceService.APIUserData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WorkspaceService.APIUserProfileData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIGroupPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIGroupData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIDepartmentPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIDepartmentData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIFormTypePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIFolderPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIFolderData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFormPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFormData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APICommentPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APICommentData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIBusinessGroupPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIBusinessGroupData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIAttachmentPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIAttachmentData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIArchivedPublicationPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIAnnotationData))]
    public partial class ResourceData {
        
        private string uRIField;
        
        private NameValueNode[] infoField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string URI {
            get {
                return this.uRIField;
            }
            set {
                this.uRIField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public NameValueNode[] info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class NameValueNode {
        
        private NameValueNode[] childrenField;
        
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public NameValueNode[] children {
            get {
                return this.childrenField;
            }
            set {
                this.childrenField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspacePublicData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspaceData))]
    public partial class APIWorkspacePartial : ResourceData {
        
        private bool arcEnabledField;
        
        private string hostField;
        
        private string nameField;
        
        private long workspaceTypeField;
        
        public bool arcEnabled {
            get {
                return this.arcEnabledField;
            }
            set {
                this.arcEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public long workspaceType {
            get {
                return this.workspaceTypeField;
            }
            set {
                this.workspaceTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIWorkspacePublicData : APIWorkspacePartial {
        
        private bool dRMEnabledField;
        
        private bool advancedReportingEnabledField;
        
        private bool attachmentListingEnabledField;
        
        private bool bulkDownloadEnabledField;
        
        private bool disableAllParticipantsPermissioningField;
        
        private bool downloadPromptEnabledField;
        
        private bool effectiveDateEnabledField;
        
        private bool faxInEnabledField;
        
        private bool folderCollapseEnabledField;
        
        private bool fullTextSearchEnabledField;
        
        private bool hideAuthorsNameForReviewerEnabledField;
        
        private bool hideDatesForReviewerEnabledField;
        
        private bool newCommentLinkEnabledField;
        
        private string phaseNameField;
        
        private bool pubVersioningEnabledField;
        
        private bool publicPrivateEnabledField;
        
        private bool reviewersCanCreateCommentsEnabledField;
        
        private bool showWelcomeToWorkspaceAlertScreenField;
        
        private bool signatureEnabledField;
        
        public bool DRMEnabled {
            get {
                return this.dRMEnabledField;
            }
            set {
                this.dRMEnabledField = value;
            }
        }
        
        public bool advancedReportingEnabled {
            get {
                return this.advancedReportingEnabledField;
            }
            set {
                this.advancedReportingEnabledField = value;
            }
        }
        
        public bool attachmentListingEnabled {
            get {
                return this.attachmentListingEnabledField;
            }
            set {
                this.attachmentListingEnabledField = value;
            }
        }
        
        public bool bulkDownloadEnabled {
            get {
                return this.bulkDownloadEnabledField;
            }
            set {
                this.bulkDownloadEnabledField = value;
            }
        }
        
        public bool disableAllParticipantsPermissioning {
            get {
                return this.disableAllParticipantsPermissioningField;
            }
            set {
                this.disableAllParticipantsPermissioningField = value;
            }
        }
        
        public bool downloadPromptEnabled {
            get {
                return this.downloadPromptEnabledField;
            }
            set {
                this.downloadPromptEnabledField = value;
            }
        }
        
        public bool effectiveDateEnabled {
            get {
                return this.effectiveDateEnabledField;
            }
            set {
                this.effectiveDateEnabledField = value;
            }
        }
        
        public bool faxInEnabled {
            get {
                return this.faxInEnabledField;
            }
            set {
                this.faxInEnabledField = value;
            }
        }
        
        public bool folderCollapseEnabled {
            get {
                return this.folderCollapseEnabledField;
            }
            set {
                this.folderCollapseEnabledField = value;
            }
        }
        
        public bool fullTextSearchEnabled {
            get {
                return this.fullTextSearchEnabledField;
            }
            set {
                this.fullTextSearchEnabledField = value;
            }
        }
        
        public bool hideAuthorsNameForReviewerEnabled {
            get {
                return this.hideAuthorsNameForReviewerEnabledField;
            }
            set {
                this.hideAuthorsNameForReviewerEnabledField = value;
            }
        }
        
        public bool hideDatesForReviewerEnabled {
            get {
                return this.hideDatesForReviewerEnabledField;
            }
            set {
                this.hideDatesForReviewerEnabledField = value;
            }
        }
        
        public bool newCommentLinkEnabled {
            get {
                return this.newCommentLinkEnabledField;
            }
            set {
                this.newCommentLinkEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string phaseName {
            get {
                return this.phaseNameField;
            }
            set {
                this.phaseNameField = value;
            }
        }
        
        public bool pubVersioningEnabled {
            get {
                return this.pubVersioningEnabledField;
            }
            set {
                this.pubVersioningEnabledField = value;
            }
        }
        
        public bool publicPrivateEnabled {
            get {
                return this.publicPrivateEnabledField;
            }
            set {
                this.publicPrivateEnabledField = value;
            }
        }
        
        public bool reviewersCanCreateCommentsEnabled {
            get {
                return this.reviewersCanCreateCommentsEnabledField;
            }
            set {
                this.reviewersCanCreateCommentsEnabledField = value;
            }
        }
        
        public bool showWelcomeToWorkspaceAlertScreen {
            get {
                return this.showWelcomeToWorkspaceAlertScreenField;
            }
            set {
                this.showWelcomeToWorkspaceAlertScreenField = value;
            }
        }
        
        public bool signatureEnabled {
            get {
                return this.signatureEnabledField;
            }
            set {
                this.signatureEnabledField = value;
            }
        }
    }
}
