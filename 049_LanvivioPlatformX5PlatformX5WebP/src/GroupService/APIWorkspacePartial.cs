namespace Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService {
    using System.Diagnostics;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspacePublicData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspaceData))]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIWorkspacePartial : ResourceData {
        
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
}
