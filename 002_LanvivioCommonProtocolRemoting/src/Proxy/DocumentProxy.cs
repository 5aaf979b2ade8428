/*
 * Proxy for a document in the content tree. Two kinds of members sit side by side. Fields such as
 * Extension, MimeType, PDFProtection, SubmittedBy, VersionNumber and IsPrivate only hold values
 * set on this object. Parent, Children, Note, CreatedBy and the ownership members build a Document
 * action keyed by the inherited Id and return whatever the inherited send yields. The
 * remote-backed getters keep nothing, so each read issues a new send. Setter-style methods such as
 * SetNote or SetOwningUser update no local field, so a later read goes back through send.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class DocumentProxy : ContentProxy, IDocument
    {
        #region Attributes related to the FormBuilder
        /// <summary>
        /// Extension and MimeType are plain stored values filled by whoever sets them; they are not
        /// read through send.
        /// </summary>
        private string extension;
        private string mimeType;
        private Indexer indexer;
        
        public string Extension
        {
            get
            {
                return extension;
            }
            set
            {
                extension = value;
            }
        }
       
        public string MimeType
        {
            get
            {
                return mimeType;
            }
            set
            {
                mimeType = value;
            }
        }
       

        public Indexer Indexer
        {
            get
            {
                return indexer;
            }
            set
            {
                indexer = value;
            }
        }
        #endregion
        /// <summary>
        /// Plain local value; nothing in this class sends it.
        /// </summary>
        private string pdfProtection;
        public DocumentProxy(ObjectId id) : base(id)
        {

        }
        public string PDFProtection
        {
            get
            {
                return pdfProtection;
            }
            set
            {
                pdfProtection = value;
            }
        }
        #region FormBuilder related code.. Start

        /// <summary>
        /// This is to hold the dictionary object containing the converted column name as key and it's associated field's list item Id as value. This is to reduce the number of web calls to PM Server. 
        /// </summary>
        private Dictionary<string, string> customFieldsList;

        /// <summary>
        /// Contains the custom fields as list items. The key will be the converted column name for each field. The value will be the PM filed's list item id. This is 
        /// to reduce the number of web calls to PM Server.
        /// </summary>
        public Dictionary<string, string> CustomFieldsList
        {
            get
            {
                return customFieldsList;
            }
            set
            {
                customFieldsList = value;
            }
        }        

        #endregion FormBuilder related code.. end

        /// <summary>
        /// The parent folder of this document.
        /// </summary>
        public virtual IFolder Parent
        {
            get
            {
                // No caching: every access to Parent sends a fresh DocumentActionGetParent, so
                // reading it in a loop costs one send per read.
                DocumentActionGetParent a = new DocumentActionGetParent(Id);
                return send(a) as IFolder;
            }
        }

        /// <summary>
        /// The list of children under this document. Including the pages.
        /// </summary>
        public virtual IContent[] Children
        {
            get
            {
                DocumentActionGetChildren a = new DocumentActionGetChildren(Id);
                // Cast with as, so a result that is not an IContent array comes back as null;
                // check for null before iterating.
                return send(a) as IContent[];
            }
        }
        public string getMimeType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string getExtension()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Backing field for SysFilePath; it is not linked to UpdateAttachment, which takes its own
        /// path argument.
        /// </summary>
        private string path;
        public string SysFilePath
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        public string WorkspacePath
        {
            get
            {
                DocumentActionGetWorkspacePath a =
                   new DocumentActionGetWorkspacePath(Id);

                // Direct string cast: a null result passes through as null, but any non-string
                // result throws InvalidCastException.
                return (string)send(a);
            }
        }

        public string Note
        {
            get
            {
                DocumentActionGetNote a =
                   new DocumentActionGetNote(Id);

                return (string)send(a);
            }
        }

        /// <summary>
        /// Overrides the base CustomFields with a document-specific action; the CustomFieldsList
        /// dictionary above is separate and is not filled by this getter.
        /// </summary>
        public override ICustomFieldValue[] CustomFields
        {
            get
            {
                DocumentActionGetCustomFields a = new DocumentActionGetCustomFields(Id);
                return send(a) as ICustomFieldValue[];
            }
        }

        private string submittedBy;

        public string SubmittedBy
        {
            get
            {
                return submittedBy;
            }
            set
            {
                submittedBy = value;
            }
        }

        private string submittedOn;

        public string SubmittedOn
        {
            get
            {
                return submittedOn;
            }
            set
            {
                submittedOn = value;
            }
        }
        
        /// <summary>
        /// CreatedBy, CreatedById and CreatedOn each send their own action, so reading all three
        /// costs three sends.
        /// </summary>
        public string CreatedBy
        {
            get
            {
                DocumentActionGetCreatedBy a =
                   new DocumentActionGetCreatedBy(Id);

                return (string)send(a);
            }
        }
        
        public string CreatedById
        {
            get
            {
                DocumentActionGetCreatedById a =
                   new DocumentActionGetCreatedById(Id);

                return (string)send(a);
            }
        }
        
        public string CreatedOn
        {
            get
            {
                DocumentActionGetCreatedOn a =
                   new DocumentActionGetCreatedOn(Id);

                return (string)send(a);
            }
        }
        
        /// <summary>
        /// PageCount arrives as a string from send, so callers needing a number must parse it.
        /// </summary>
        public string PageCount
        {
            get
            {
                DocumentActionGetPageCount a =
                   new DocumentActionGetPageCount(Id);

                return (string)send(a);
            }            
        }

        public Response UpdateAttachment(string localSystemPath)
        {
            DocumentActionUpdateContent a = new DocumentActionUpdateContent(Id);
            // The local path is placed on the action as given; the proxy does not check that the
            // file exists.
            a.LocalSystemPath = localSystemPath;
            return (Response)send(a);
        }

        public void SetNote(string note, bool noteRequired)
        {
            DocumentActionSetNote a = new DocumentActionSetNote(Id);
            a.Note = note;
            a.NoteRequired = noteRequired;
            // The result of send is discarded, so the caller gets no response object to check;
            // noteRequired travels alongside the note text.
            send(a);
        }

        public DocumentOwnership GetDocumentOwnership()
        {
            DocumentActionGetOwnership a = new DocumentActionGetOwnership(Id);
            // Direct cast: a result that is not a DocumentOwnership throws instead of returning
            // null.
            return (DocumentOwnership)send(a);
        }

        /// <summary>
        /// Each of the three ownership setters below sends one change; setting the type here does
        /// not by itself assign an owning user or group.
        /// </summary>
        public WSBResponse SetOwnershipType(DocumentOwnershipType ownershipType)
        {
            DocumentActionSetOwnershipType a = new DocumentActionSetOwnershipType(Id);
            a.OwnershipType = ownershipType;
            return (WSBResponse)send(a);
        }
        
        public WSBResponse SetOwningGroup(IWorkspaceUserGroup owningGroup)
        {
            DocumentActionSetOwningGroup a = new DocumentActionSetOwningGroup(Id);
            a.OwningGroup = owningGroup;
            return (WSBResponse)send(a);
        }
        
        public WSBResponse SetOwningUser(IWorkspaceUser owningUser)
        {
            DocumentActionSetOwningUser a = new DocumentActionSetOwningUser(Id);
            a.OwningUser = owningUser;
            return (WSBResponse)send(a);
        }
        
        public IWorkspaceUser OwningUser
        {
            get
            {
                DocumentActionGetOwningUser action = new DocumentActionGetOwningUser(Id);
                // OwningUser and OwningGroup re-query on every read and yield null through as when
                // no matching user or group object is returned.
                return send(action) as IWorkspaceUser;
            }
        }

        public IWorkspaceUserGroup OwningGroup
        {
            get
            {
                DocumentActionGetOwningGroup action = new DocumentActionGetOwningGroup(Id);
                return send(action) as IWorkspaceUserGroup;
            }
        }
        
        public DocumentOwnershipType OwnershipType
        {
            get
            {
                DocumentActionGetOwningType action = new DocumentActionGetOwningType(Id);
                // Direct cast: send must return a DocumentOwnershipType, otherwise the cast
                // throws.
                return (DocumentOwnershipType)send(action);
            }
        }

        public Boolean IsProtectionNotSupported()
        {
            DocumentActionIsProtectionNotSupported action = new DocumentActionIsProtectionNotSupported(Id);
            // Unboxing to Boolean: a null result from send throws NullReferenceException rather
            // than reading as false.
            return (Boolean)send(action);
        }

        /// <summary>
        /// Specify the flag to determine whether the declaration bit will be set
        /// on the document or not.
        /// </summary>
        private bool isPrivate = false;

        /// <summary>
        /// Setter/Getter for the <code>IsPrivate</code> flag.
        /// </summary>
        public bool IsPrivate
        {
            get
            {
                return this.isPrivate;
            }
            set
            {
                this.isPrivate = value;
            }
        }

        public WSBResponse SetContentDeclaration(Boolean isPrivate)
        {
            DocumentActionSetContentDeclaration action = new DocumentActionSetContentDeclaration(Id);
            // action.IsPrivate takes the parameter, which shadows the isPrivate field; the field
            // and the IsPrivate property are left unchanged, so they can differ from what was
            // sent.
            action.IsPrivate = isPrivate;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Kept only on this object; no call here fetches or sends the version.
        /// </summary>
        private string versionNumber;
        /// <summary>
        /// To set and get the current version of a document
        /// </summary>
        public string VersionNumber
        {
            get
            {
                return versionNumber;
            }
            set
            {
                versionNumber = value;
            }
        }
    } // end class DocumentProxy
} // end namespace Lanvivio.Common.Protocol.Remoting.Proxy
