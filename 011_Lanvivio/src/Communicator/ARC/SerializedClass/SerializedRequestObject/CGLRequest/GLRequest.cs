using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGLRequest
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class userManagementRequest
    {

        private addUsersRequest[] addUsersRequestField;

        private removeUsersRequest[] removeUsersRequestField;

        private updateUsersRequest[] updateUsersRequestField;

        [System.Xml.Serialization.XmlElementAttribute("addUsersRequest", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public addUsersRequest[] addUsersRequest
        {
            get
            {
                return this.addUsersRequestField;
            }
            set
            {
                this.addUsersRequestField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("removeUsersRequest", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public removeUsersRequest[] removeUsersRequest
        {
            get
            {
                return this.removeUsersRequestField;
            }
            set
            {
                this.removeUsersRequestField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("updateUsersRequest", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public updateUsersRequest[] updateUsersRequest
        {
            get
            {
                return this.updateUsersRequestField;
            }
            set
            {
                this.updateUsersRequestField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class addUsersRequest
    {

        private long workspaceIdField;

        private userData[] userField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long workspaceId
        {
            get
            {
                return this.workspaceIdField;
            }
            set
            {
                this.workspaceIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("user", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userData[] user
        {
            get
            {
                return this.userField;
            }
            set
            {
                this.userField = value;
            }
        }
    }
}
