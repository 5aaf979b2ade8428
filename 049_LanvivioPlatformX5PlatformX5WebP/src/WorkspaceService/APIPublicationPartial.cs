namespace Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService {
    using System.Xml.Serialization;
    
    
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
}
