namespace Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public class APIResponseData : APIResponsePartial {
        
        private APIAttachmentPartial[] attachmentsField;
        
        private string bodyTextField;
        
        private SessionService.APIFormPartial formField;
        
        private string postedByURIField;
        
        private System.Nullable<System.DateTime> postedDateField;
        
        private string responseMarkerField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public APIAttachmentPartial[] attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string bodyText {
            get {
                return this.bodyTextField;
            }
            set {
                this.bodyTextField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public SessionService.APIFormPartial form {
            get {
                return this.formField;
            }
            set {
                this.formField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string postedByURI {
            get {
                return this.postedByURIField;
            }
            set {
                this.postedByURIField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> postedDate {
            get {
                return this.postedDateField;
            }
            set {
                this.postedDateField = value;
            }
        }
        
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
}
