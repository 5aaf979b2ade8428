namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class qnaAttributesData {
        
        private string qnaCoordinatorField;
        
        private string questionSubmitterField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string qnaCoordinator {
            get {
                return this.qnaCoordinatorField;
            }
            set {
                this.qnaCoordinatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string questionSubmitter {
            get {
                return this.questionSubmitterField;
            }
            set {
                this.questionSubmitterField = value;
            }
        }
    }
}
