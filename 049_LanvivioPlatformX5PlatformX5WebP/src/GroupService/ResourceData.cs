namespace Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService {
    using System;
    using System.Diagnostics;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspacePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspacePublicData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIWorkspaceData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIUserPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIUserData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIRolePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponsePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResponseData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIResourceSearchResultPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIPublicationPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIPublicationData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIGroupPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIGroupData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIDepartmentPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIDepartmentData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFormTypePartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFolderPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFolderData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFormPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIFormData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APICommentPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APICommentData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIBusinessGroupPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIBusinessGroupData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIAttachmentPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIAttachmentData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIArchivedPublicationPartial))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(APIAnnotationData))]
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
