/*
 * Defines the types that a generated web service proxy exchanges with a group-management service.
 * Two of them are plain data holders that XmlSerializer maps to and from XML elements. The third
 * is the event arguments handed to callers when an asynchronous group synchronization finishes.
 * The data classes hold no logic: each property just reads or writes its backing field, so values
 * pass unchanged between caller and wire. The event-args type keeps the raw result array of the
 * asynchronous call and exposes its first item only after checking for an error or cancellation.
 */
namespace Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService {
    using _System = global::System;
    using _System_Collections_Generic = global::System.Collections.Generic;
    using _System_ComponentModel = global::System.ComponentModel;
    using _System_Data_SqlTypes = global::System.Data.SqlTypes;
    using _System_Diagnostics = global::System.Diagnostics;
    using _System_Threading = global::System.Threading;
    using _System_Web_Services = global::System.Web.Services;
    using _System_Xml_Serialization = global::System.Xml.Serialization;

    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [_System.SerializableAttribute()]
    [_System.Diagnostics.DebuggerStepThroughAttribute()]
    [_System.ComponentModel.DesignerCategoryAttribute("code")]
    [_System.Xml.Serialization.XmlTypeAttribute(Namespace="http://data.cgl.lanvivio.com")]
    public class buyerGroupDetailsData {
        
        /// <summary>
        /// A long cannot be null, so a missing limit cannot be shown by this field alone; the
        /// companion flag below carries that.
        /// </summary>
        private long questionLimitField;
        
        private bool questionLimitFieldSpecified;
        
        /// <summary>
        /// These flags travel as free text rather than bools, so their content is passed through
        /// unchecked. A null string leaves its element out of the serialized XML.
        /// </summary>
        private string discussionAllowedField;
        
        private string buyerAttachFilesAllowedField;
        
        private string submitterAttachFilesAllowedField;
        
        /// <summary>
        /// Unqualified form writes the child element without the type's XML namespace, so the
        /// element name alone must match the service's schema.
        /// </summary>
        [_System.Xml.Serialization.XmlElementAttribute(Form=_System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long questionLimit {
            get {
                return this.questionLimitField;
            }
            set {
                this.questionLimitField = value;
            }
        }
        
        /// <summary>
        /// XmlSerializer follows the "Specified" convention here. When this is false, questionLimit
        /// is left out of the XML even if it holds a value. When an incoming message contains the
        /// element, this is set to true. Callers must set it to true themselves, or the limit is
        /// never sent.
        /// </summary>
        [_System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool questionLimitSpecified {
            get {
                return this.questionLimitFieldSpecified;
            }
            set {
                this.questionLimitFieldSpecified = value;
            }
        }
        
        [_System.Xml.Serialization.XmlElementAttribute(Form=_System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string discussionAllowed {
            get {
                return this.discussionAllowedField;
            }
            set {
                this.discussionAllowedField = value;
            }
        }
        
        [_System.Xml.Serialization.XmlElementAttribute(Form=_System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string buyerAttachFilesAllowed {
            get {
                return this.buyerAttachFilesAllowedField;
            }
            set {
                this.buyerAttachFilesAllowedField = value;
            }
        }
        
        [_System.Xml.Serialization.XmlElementAttribute(Form=_System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string submitterAttachFilesAllowed {
            get {
                return this.submitterAttachFilesAllowedField;
            }
            set {
                this.submitterAttachFilesAllowedField = value;
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [_System.SerializableAttribute()]
    [_System.Diagnostics.DebuggerStepThroughAttribute()]
    [_System.ComponentModel.DesignerCategoryAttribute("code")]
    [_System.Xml.Serialization.XmlTypeAttribute(Namespace="http://data.cgl.lanvivio.com")]
    public class welcomeAlertDetailsData {
        
        /// <summary>
        /// Each field here is optional on the wire in the same way: a null reference means the
        /// element is omitted, not sent empty.
        /// </summary>
        private string customSubjectField;
        
        private string customNoteField;
        
        private string saveAlertSettingsField;
        
        [_System.Xml.Serialization.XmlElementAttribute(Form=_System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customSubject {
            get {
                return this.customSubjectField;
            }
            set {
                this.customSubjectField = value;
            }
        }
        
        [_System.Xml.Serialization.XmlElementAttribute(Form=_System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customNote {
            get {
                return this.customNoteField;
            }
            set {
                this.customNoteField = value;
            }
        }
        
        [_System.Xml.Serialization.XmlElementAttribute(Form=_System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string saveAlertSettings {
            get {
                return this.saveAlertSettingsField;
            }
            set {
                this.saveAlertSettingsField = value;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [_System.Diagnostics.DebuggerStepThroughAttribute()]
    [_System.ComponentModel.DesignerCategoryAttribute("code")]
    public class syncGroupsCompletedEventArgs : _System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Holds the proxy's raw output array. Only index 0 is ever read, by Result below.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the proxy's completion callback, can
        /// build these arguments.
        /// </summary>
        internal syncGroupsCompletedEventArgs(object[] results, _System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GroupManagementResponse Result {
            get {
                // Throws if the call was cancelled, or if it failed with the stored exception
                // wrapped, so a failed call never reaches the cast below.
                this.RaiseExceptionIfNecessary();
                // Assumes the proxy placed a GroupManagementResponse in the first slot; any other
                // type there makes the cast throw InvalidCastException.
                return ((GroupManagementResponse)(this.results[0]));
            }
        }
    }
}
