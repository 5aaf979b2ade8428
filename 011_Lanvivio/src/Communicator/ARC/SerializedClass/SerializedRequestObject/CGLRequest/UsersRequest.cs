using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGLRequest
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class removeUsersRequest
    {

        private long workspaceIdField;

        private UserPartialData[] userField;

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
        public UserPartialData[] user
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

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class updateUsersRequest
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
