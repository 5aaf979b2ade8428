namespace Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService {
        [System.Serializable]
        [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponseData))]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
        [System.Diagnostics.DebuggerStepThroughAttribute]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
        public class APIResponsePartial : ResourceData {
            private string commentURIField;
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public string commentURI {get { return this.commentURIField; } set { this.commentURIField = value; }}
        }
        
        [System.Serializable]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
        [System.Diagnostics.DebuggerStepThroughAttribute]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
        public class APIResponseData : APIResponsePartial {
            private APIAttachmentPartial[] attachmentsField;
            private string bodyTextField;
            private APIFormPartial formField;
            private string postedByURIField;
            private System.Nullable<System.DateTime> postedDateField;
            private string responseMarkerField;
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public APIAttachmentPartial[] attachments {get { return this.attachmentsField; } set { this.attachmentsField = value; }}
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public string bodyText {get { return this.bodyTextField; } set { this.bodyTextField = value; }}
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public APIFormPartial form {get { return this.formField; } set { this.formField = value; }}
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public string postedByURI {get { return this.postedByURIField; } set { this.postedByURIField = value; }}
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public System.Nullable<System.DateTime> postedDate {get { return this.postedDateField; } set { this.postedDateField = value; }}
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public string responseMarker {get { return this.responseMarkerField; } set { this.responseMarkerField = value; }}
        }
        
        [System.Serializable]
        [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIAttachmentData))]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
        [System.Diagnostics.DebuggerStepThroughAttribute]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
        public class APIAttachmentPartial : ResourceData {
            private long fileSizeField;
            private string nameField;
            public long fileSize {get { return this.fileSizeField; } set { this.fileSizeField = value; }}
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public string name {get { return this.nameField; } set { this.nameField = value; }}
        }
        
        [System.Serializable]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
        [System.Diagnostics.DebuggerStepThroughAttribute]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
        public class APIAttachmentData : APIAttachmentPartial {
            private string createdByField;
            private System.Nullable<System.DateTime> createdDateField;
            private string mimeTypeField;
            private string signatureStatusField;
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public string createdBy {get { return this.createdByField; } set { this.createdByField = value; }}
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public System.Nullable<System.DateTime> createdDate {get { return this.createdDateField; } set { this.createdDateField = value; }}
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public string mimeType {get { return this.mimeTypeField; } set { this.mimeTypeField = value; }}
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public string signatureStatus {get { return this.signatureStatusField; } set { this.signatureStatusField = value; }}
        }
        
        [System.Serializable]
        [System.Xml.Serialization.SoapIncludeAttribute(typeof(SessionService.APIFormData))]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
        [System.Diagnostics.DebuggerStepThroughAttribute]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
        public class APIFormPartial : ResourceData {
            private string formTypeURIField;
            [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
            public string formTypeURI {get { return this.formTypeURIField; } set { this.formTypeURIField = value; }}
        }
}
