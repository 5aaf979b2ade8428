namespace Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspacePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspacePublicData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspaceData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIRolePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponsePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponseData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SessionService.APIResourceSearchResultPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SessionService.APIPublicationPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SessionService.APIPublicationData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WorkspaceService.APIUserPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WorkspaceService.APIUserData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WorkspaceService.APIUserProfileData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIGroupPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIGroupData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIDepartmentPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIDepartmentData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIFormTypePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIFolderPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIFolderData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SessionService.APIFormPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SessionService.APIFormData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APICommentPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APICommentData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIBusinessGroupPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIBusinessGroupData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIAttachmentPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SessionService.APIAttachmentData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIArchivedPublicationPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserService.APIAnnotationData))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="java:com.lanvivio.webservices.data")]
    public class ResourceData {
        
        private string uRIField;
        
        private NameValueNode[] infoField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string URI {
            get {
                return this.uRIField;
            }
            set {
                this.uRIField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public NameValueNode[] info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
}
