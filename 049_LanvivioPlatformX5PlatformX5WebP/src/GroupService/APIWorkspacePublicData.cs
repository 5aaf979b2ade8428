namespace Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService {
    using System.Diagnostics;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public class APIWorkspacePublicData : APIWorkspacePartial {
        
        private bool dRMEnabledField;
        
        private bool advancedReportingEnabledField;
        
        private bool attachmentListingEnabledField;
        
        private bool downloadPromptEnabledField;
        
        private bool effectiveDateEnabledField;
        
        private bool faxInEnabledField;
        
        private bool folderCollapseEnabledField;
        
        private bool fullTextSearchEnabledField;
        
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
