namespace Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFormData))]
    public partial class APIFormPartial : SessionService.ResourceData {
        
        private string formTypeURIField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string formTypeURI {
            get {
                return this.formTypeURIField;
            }
            set {
                this.formTypeURIField = value;
            }
        }
    }
}
