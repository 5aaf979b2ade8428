namespace Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://webservices.lanvivio.com/")]
    public partial class ilContext {
        
        private string authTokenField;
        
        private string connectSidField;
        
        private string globalSessionIDField;
        
        private string gwSessionIdField;
        
        private string serviceTokenField;
        
        private string sessionIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string authToken {
            get {
                return this.authTokenField;
            }
            set {
                this.authTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string connectSid {
            get {
                return this.connectSidField;
            }
            set {
                this.connectSidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string globalSessionID {
            get {
                return this.globalSessionIDField;
            }
            set {
                this.globalSessionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gwSessionId {
            get {
                return this.gwSessionIdField;
            }
            set {
                this.gwSessionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceToken {
            get {
                return this.serviceTokenField;
            }
            set {
                this.serviceTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://webservices.lanvivio.com/")]
    public partial class apiWorkspaceAlertTextData {
        
        private string alertBodyField;
        
        private string alertFooterField;
        
        private string alertHeaderField;
        
        private long alertMaskTypeIDField;
        
        private string alertSubjectField;
        
        private string alertTypeDescriptionField;
        
        private long alertTypeIDField;
        
        private string alertTypeNameField;
        
        private long workspaceIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string alertBody {
            get {
                return this.alertBodyField;
            }
            set {
                this.alertBodyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string alertFooter {
            get {
                return this.alertFooterField;
            }
            set {
                this.alertFooterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string alertHeader {
            get {
                return this.alertHeaderField;
            }
            set {
                this.alertHeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long alertMaskTypeID {
            get {
                return this.alertMaskTypeIDField;
            }
            set {
                this.alertMaskTypeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string alertSubject {
            get {
                return this.alertSubjectField;
            }
            set {
                this.alertSubjectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string alertTypeDescription {
            get {
                return this.alertTypeDescriptionField;
            }
            set {
                this.alertTypeDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long alertTypeID {
            get {
                return this.alertTypeIDField;
            }
            set {
                this.alertTypeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string alertTypeName {
            get {
                return this.alertTypeNameField;
            }
            set {
                this.alertTypeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long workspaceID {
            get {
                return this.workspaceIDField;
            }
            set {
                this.workspaceIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://webservices.lanvivio.com/")]
    public partial class apiWorkspaceFilterCriteria {
        
        private string descriptionField;
        
        private string hostNameField;
        
        private string industryCodeField;
        
        private string phaseField;
        
        private string viewTypeField;
        
        private string workspaceNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string industryCode {
            get {
                return this.industryCodeField;
            }
            set {
                this.industryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string phase {
            get {
                return this.phaseField;
            }
            set {
                this.phaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string viewType {
            get {
                return this.viewTypeField;
            }
            set {
                this.viewTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workspaceName {
            get {
                return this.workspaceNameField;
            }
            set {
                this.workspaceNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://webservices.lanvivio.com/")]
    public partial class apiWorkspaceStatData {
        
        private float currentAttachmentSizeMBField;
        
        private long currentParticipantsSizeField;
        
        private System.DateTime currentStatsDateField;
        
        private bool currentStatsDateFieldSpecified;
        
        private System.DateTime highestAttachmentSizeDateField;
        
        private bool highestAttachmentSizeDateFieldSpecified;
        
        private float highestAttachmentSizeMBField;
        
        private long highestParticipantSizeField;
        
        private System.DateTime highestParticipantSizeDateField;
        
        private bool highestParticipantSizeDateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float currentAttachmentSizeMB {
            get {
                return this.currentAttachmentSizeMBField;
            }
            set {
                this.currentAttachmentSizeMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long currentParticipantsSize {
            get {
                return this.currentParticipantsSizeField;
            }
            set {
                this.currentParticipantsSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime currentStatsDate {
            get {
                return this.currentStatsDateField;
            }
            set {
                this.currentStatsDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currentStatsDateSpecified {
            get {
                return this.currentStatsDateFieldSpecified;
            }
            set {
                this.currentStatsDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime highestAttachmentSizeDate {
            get {
                return this.highestAttachmentSizeDateField;
            }
            set {
                this.highestAttachmentSizeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool highestAttachmentSizeDateSpecified {
            get {
                return this.highestAttachmentSizeDateFieldSpecified;
            }
            set {
                this.highestAttachmentSizeDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float highestAttachmentSizeMB {
            get {
                return this.highestAttachmentSizeMBField;
            }
            set {
                this.highestAttachmentSizeMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long highestParticipantSize {
            get {
                return this.highestParticipantSizeField;
            }
            set {
                this.highestParticipantSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime highestParticipantSizeDate {
            get {
                return this.highestParticipantSizeDateField;
            }
            set {
                this.highestParticipantSizeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool highestParticipantSizeDateSpecified {
            get {
                return this.highestParticipantSizeDateFieldSpecified;
            }
            set {
                this.highestParticipantSizeDateFieldSpecified = value;
            }
        }
    }
}
