namespace Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIUserProfileData : APIUserData {
        
        private string challengeQuestionIDField;
        
        private long countryIDField;
        
        private int jobTitleIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string challengeQuestionID {
            get {
                return this.challengeQuestionIDField;
            }
            set {
                this.challengeQuestionIDField = value;
            }
        }
        
        /// <remarks/>
        public long countryID {
            get {
                return this.countryIDField;
            }
            set {
                this.countryIDField = value;
            }
        }
        
        /// <remarks/>
        public int jobTitleID {
            get {
                return this.jobTitleIDField;
            }
            set {
                this.jobTitleIDField = value;
            }
        }
    }
}
