namespace Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponseData))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public class APIResponsePartial : ResourceData {
        
        private string commentURIField;
        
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
