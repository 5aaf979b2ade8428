namespace Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService {
    using System.Xml.Serialization;
    
    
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
}
