using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace Lanvivio.Platform.X5.PlatformX5WebProxies.UserService {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class APIWorkspacePublicData : SessionService.APIWorkspacePartial {
        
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
        public bool advancedReportingEnabled {
            get {
                return this.advancedReportingEnabledField;
            }
            set {
                this.advancedReportingEnabledField = value;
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
        public bool bulkDownloadEnabled {
            get {
                return this.bulkDownloadEnabledField;
            }
            set {
                this.bulkDownloadEnabledField = value;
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
        public bool newCommentLinkEnabled {
            get {
                return this.newCommentLinkEnabledField;
            }
            set {
                this.newCommentLinkEnabledField = value;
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
    }
}
