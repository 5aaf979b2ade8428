using System;
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.UserService {

    [System.Serializable]
    [System.Xml.Serialization.SoapInclude(typeof(APIGroupData))]
    [System.Xml.Serialization.SoapInclude(typeof(APIDepartmentPartial))]
    [System.Xml.Serialization.SoapInclude(typeof(APIDepartmentData))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIGroupPartial : SessionService.ResourceData {
        #region Fields
        private string fTSField;
        private string groupTypeField;
        private bool isBuyerGroupField;
        private string nameField;
        private string workspaceURIField;
        #endregion
                
        #region Properties
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string FTS
        {
            get { return this.fTSField; }
            set { this.fTSField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string groupType
        {
            get { return this.groupTypeField; }
            set { this.groupTypeField = value; }
        }
        
        public bool isBuyerGroup
        {
            get { return this.isBuyerGroupField; }
            set { this.isBuyerGroupField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string workspaceURI
        {
            get { return this.workspaceURIField; }
            set { this.workspaceURIField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIGroupData : APIGroupPartial {
        #region Fields
        private string createdByURIField;
        private WorkspaceService.APIUserPartial createdByUserDataField;
        private System.Nullable<System.DateTime> createdDateField;
        private string descriptionField;
        private string modifiedByURIField;
        private WorkspaceService.APIUserPartial modifiedByUserDataField;
        private System.Nullable<System.DateTime> modifiedDateField;
        private string statusField;
        #endregion
                
        #region Properties
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string createdByURI
        {
            get { return this.createdByURIField; }
            set { this.createdByURIField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public WorkspaceService.APIUserPartial createdByUserData
        {
            get { return this.createdByUserDataField; }
            set { this.createdByUserDataField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public System.Nullable<System.DateTime> createdDate
        {
            get { return this.createdDateField; }
            set { this.createdDateField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string description
        {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string modifiedByURI
        {
            get { return this.modifiedByURIField; }
            set { this.modifiedByURIField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public WorkspaceService.APIUserPartial modifiedByUserData
        {
            get { return this.modifiedByUserDataField; }
            set { this.modifiedByUserDataField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public System.Nullable<System.DateTime> modifiedDate
        {
            get { return this.modifiedDateField; }
            set { this.modifiedDateField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string status
        {
            get { return this.statusField; }
            set { this.statusField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.Xml.Serialization.SoapInclude(typeof(APIDepartmentData))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIDepartmentPartial : APIGroupPartial {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIDepartmentData : APIDepartmentPartial {
        #region Fields
        private string descriptionField;
        private string[] labelsField;
        private string requestorNameField;
        #endregion
                
        #region Properties
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string description
        {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string[] labels
        {
            get { return this.labelsField; }
            set { this.labelsField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string requestorName
        {
            get { return this.requestorNameField; }
            set { this.requestorNameField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIFormTypePartial : SessionService.ResourceData {
        #region Fields
        private string typeNameField;
        #endregion
                
        #region Properties
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string typeName
        {
            get { return this.typeNameField; }
            set { this.typeNameField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.Xml.Serialization.SoapInclude(typeof(APIFolderData))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIFolderPartial : SessionService.ResourceData {
        #region Fields
        private string createdUserURIField;
        private string folderAbsoluteNameField;
        private bool hasCommentsField;
        private bool hasPublicationsField;
        private bool isEmptyField;
        private string nameField;
        private string parentFolderURIField;
        private long sortOrderField;
        private string statusField;
        private string workspaceURIField;
        #endregion
                
        #region Properties
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string createdUserURI
        {
            get { return this.createdUserURIField; }
            set { this.createdUserURIField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string folderAbsoluteName
        {
            get { return this.folderAbsoluteNameField; }
            set { this.folderAbsoluteNameField = value; }
        }
        
        public bool hasComments
        {
            get { return this.hasCommentsField; }
            set { this.hasCommentsField = value; }
        }
        
        public bool hasPublications
        {
            get { return this.hasPublicationsField; }
            set { this.hasPublicationsField = value; }
        }
        
        public bool isEmpty
        {
            get { return this.isEmptyField; }
            set { this.isEmptyField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string parentFolderURI
        {
            get { return this.parentFolderURIField; }
            set { this.parentFolderURIField = value; }
        }
        
        public long sortOrder
        {
            get { return this.sortOrderField; }
            set { this.sortOrderField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string status
        {
            get { return this.statusField; }
            set { this.statusField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string workspaceURI
        {
            get { return this.workspaceURIField; }
            set { this.workspaceURIField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIFolderData : APIFolderPartial {
        #region Fields
        private bool isRestrictedField;
        private string lastModifiedByField;
        #endregion
                
        #region Properties
        public bool isRestricted
        {
            get { return this.isRestrictedField; }
            set { this.isRestrictedField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string lastModifiedBy
        {
            get { return this.lastModifiedByField; }
            set { this.lastModifiedByField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.Xml.Serialization.SoapInclude(typeof(APICommentData))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APICommentPartial : SessionService.ResourceData {
        #region Fields
        private string folderURIField;
        private bool privateContentField;
        private string taskingFlagField;
        private string titleField;
        private string workspaceURIField;
        #endregion
                
        #region Properties
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string folderURI
        {
            get { return this.folderURIField; }
            set { this.folderURIField = value; }
        }
        
        public bool privateContent
        {
            get { return this.privateContentField; }
            set { this.privateContentField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string taskingFlag
        {
            get { return this.taskingFlagField; }
            set { this.taskingFlagField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string title
        {
            get { return this.titleField; }
            set { this.titleField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string workspaceURI
        {
            get { return this.workspaceURIField; }
            set { this.workspaceURIField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APICommentData : APICommentPartial {
        #region Fields
        private bool allowFormResponsesField;
        private bool allowResponsesField;
        private APIAttachmentPartial[] attachmentsField;
        private string bodyTextField;
        private System.Nullable<System.DateTime> dueDateField;
        private string folderNameField;
        private APIFormPartial formField;
        private string postedByURIField;
        private System.Nullable<System.DateTime> postedDateField;
        private bool signaturesRequestedField;
        private string statusField;
        private string taskingRoleField;
        private string updatedByURIField;
        private System.Nullable<System.DateTime> updatedDateField;
        #endregion
                
        #region Properties
        public bool allowFormResponses
        {
            get { return this.allowFormResponsesField; }
            set { this.allowFormResponsesField = value; }
        }
        
        public bool allowResponses
        {
            get { return this.allowResponsesField; }
            set { this.allowResponsesField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public APIAttachmentPartial[] attachments
        {
            get { return this.attachmentsField; }
            set { this.attachmentsField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string bodyText
        {
            get { return this.bodyTextField; }
            set { this.bodyTextField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public System.Nullable<System.DateTime> dueDate
        {
            get { return this.dueDateField; }
            set { this.dueDateField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string folderName
        {
            get { return this.folderNameField; }
            set { this.folderNameField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public APIFormPartial form
        {
            get { return this.formField; }
            set { this.formField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string postedByURI
        {
            get { return this.postedByURIField; }
            set { this.postedByURIField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public System.Nullable<System.DateTime> postedDate
        {
            get { return this.postedDateField; }
            set { this.postedDateField = value; }
        }
        
        public bool signaturesRequested
        {
            get { return this.signaturesRequestedField; }
            set { this.signaturesRequestedField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string status
        {
            get { return this.statusField; }
            set { this.statusField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string taskingRole
        {
            get { return this.taskingRoleField; }
            set { this.taskingRoleField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string updatedByURI
        {
            get { return this.updatedByURIField; }
            set { this.updatedByURIField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public System.Nullable<System.DateTime> updatedDate
        {
            get { return this.updatedDateField; }
            set { this.updatedDateField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.Xml.Serialization.SoapInclude(typeof(APIBusinessGroupData))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIBusinessGroupPartial : SessionService.ResourceData {
        #region Fields
        private string nameField;
        #endregion
                
        #region Properties
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIBusinessGroupData : APIBusinessGroupPartial {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIArchivedPublicationPartial : SessionService.ResourceData {
        #region Fields
        private APIAttachmentPartial[] attachmentsField;
        private string changedByField;
        private System.Nullable<System.DateTime> changedDateField;
        private bool privateContentField;
        private string updateReasonField;
        #endregion
                
        #region Properties
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public APIAttachmentPartial[] attachments
        {
            get { return this.attachmentsField; }
            set { this.attachmentsField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string changedBy
        {
            get { return this.changedByField; }
            set { this.changedByField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public System.Nullable<System.DateTime> changedDate
        {
            get { return this.changedDateField; }
            set { this.changedDateField = value; }
        }
        
        public bool privateContent
        {
            get { return this.privateContentField; }
            set { this.privateContentField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string updateReason
        {
            get { return this.updateReasonField; }
            set { this.updateReasonField = value; }
        }
        #endregion
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.SoapType(Namespace = "java:com.lanvivio.webservices.data")]
    public class APIAnnotationData : SessionService.ResourceData {
        #region Fields
        private string annotationTypeField;
        private string createdByURIField;
        private System.Nullable<System.DateTime> createdDateField;
        private string lastModifiedByURIField;
        private System.Nullable<System.DateTime> lastModifiedDateField;
        private string resourceURIField;
        private string valueField;
        #endregion
                
        #region Properties
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string annotationType
        {
            get { return this.annotationTypeField; }
            set { this.annotationTypeField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string createdByURI
        {
            get { return this.createdByURIField; }
            set { this.createdByURIField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public System.Nullable<System.DateTime> createdDate
        {
            get { return this.createdDateField; }
            set { this.createdDateField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string lastModifiedByURI
        {
            get { return this.lastModifiedByURIField; }
            set { this.lastModifiedByURIField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public System.Nullable<System.DateTime> lastModifiedDate
        {
            get { return this.lastModifiedDateField; }
            set { this.lastModifiedDateField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string resourceURI
        {
            get { return this.resourceURIField; }
            set { this.resourceURIField = value; }
        }
        
        [System.Xml.Serialization.SoapElement(IsNullable = true)]
        public string value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
        #endregion
    }
}
