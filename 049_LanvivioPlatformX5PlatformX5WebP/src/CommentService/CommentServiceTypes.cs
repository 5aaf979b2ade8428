namespace Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService {
    
    
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class ILContext {
        
        private string globalSessionIDField;
        
        private string sessionIDField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string globalSessionID {
            get {
                return this.globalSessionIDField;
            }
            set {
                this.globalSessionIDField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string sessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIRolePermission {
        
        private bool canReviewField;
        
        private bool canReviewAllField;
        
        private bool canUpdateField;
        
        private bool canUpdateAllField;
        
        private string roleURIField;
        
        public bool canReview {
            get {
                return this.canReviewField;
            }
            set {
                this.canReviewField = value;
            }
        }
        
        public bool canReviewAll {
            get {
                return this.canReviewAllField;
            }
            set {
                this.canReviewAllField = value;
            }
        }
        
        public bool canUpdate {
            get {
                return this.canUpdateField;
            }
            set {
                this.canUpdateField = value;
            }
        }
        
        public bool canUpdateAll {
            get {
                return this.canUpdateAllField;
            }
            set {
                this.canUpdateAllField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string roleURI {
            get {
                return this.roleURIField;
            }
            set {
                this.roleURIField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public partial class APIPermissionData {
        
        private int dRMPermissionsField;
        
        private string granteeNameField;
        
        private string granteeOrganizationField;
        
        private string granteeURIField;
        
        private APIRolePermission inheritedRolePermissionField;
        
        private int permissionsField;
        
        private int taskedField;
        
        private string workspaceURIField;
        
        public int DRMPermissions {
            get {
                return this.dRMPermissionsField;
            }
            set {
                this.dRMPermissionsField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string granteeName {
            get {
                return this.granteeNameField;
            }
            set {
                this.granteeNameField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string granteeOrganization {
            get {
                return this.granteeOrganizationField;
            }
            set {
                this.granteeOrganizationField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string granteeURI {
            get {
                return this.granteeURIField;
            }
            set {
                this.granteeURIField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public APIRolePermission inheritedRolePermission {
            get {
                return this.inheritedRolePermissionField;
            }
            set {
                this.inheritedRolePermissionField = value;
            }
        }
        
        public int permissions {
            get {
                return this.permissionsField;
            }
            set {
                this.permissionsField = value;
            }
        }
        
        public int tasked {
            get {
                return this.taskedField;
            }
            set {
                this.taskedField = value;
            }
        }
        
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
