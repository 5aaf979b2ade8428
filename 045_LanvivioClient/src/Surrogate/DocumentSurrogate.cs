/*
 * Presents a document to the client on top of AbstractContentSurrogate by forwarding each
 * IDocument property and method to a wrapped core. Read-only facts such as type, authorship, page
 * count and ownership come from the core on each access. The update calls for attachment,
 * ownership and private declaration return the core's response objects unchanged, while SetNote
 * returns nothing. The two settable properties, SysFilePath and PDFProtection, discard assigned
 * values, so their values change only inside the core. The core must be an IDocument for any
 * member to work.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class DocumentSurrogate : AbstractContentSurrogate, IDocument 
	{
        public DocumentSurrogate()
    	{    
    	}

    	public DocumentSurrogate( IDocument core ) : base(core)
    	{
    	}
    	
        /// <summary>
        /// The cast uses as, so a null or non-IDocument core makes every member below throw
        /// NullReferenceException.
        /// </summary>
        private  IDocument getCore() 
        {
        	return core as IDocument;
        }

        public IFolder Parent
        {
            get { return getCore().Parent; }
        }

        public string getMimeType()
        {
            // This is the method form of the MimeType property; each forwards to its own core
            // member.
            return getCore().getMimeType();
        }

        public string getExtension()
        {
            return getCore().getExtension();
        }

        public string SysFilePath {
        	// The setter accepts a value but stores nothing, so reading back after an assignment
        	// still returns the core's path.
        	get {return getCore().SysFilePath;} set { }
        }

        public string Note
        {
            get { return getCore().Note; }
        }

        public string MimeType
        {
            get { return getCore().MimeType; }
        }

        public string Extension
        {
            get { return getCore().Extension; }
        }

        public Indexer Indexer
        {
            get { return getCore().Indexer; }
        }

        public string WorkspacePath
        {
            get { return getCore().WorkspacePath; }
        }

        public string PDFProtection
        {
            get { return getCore().PDFProtection; }
            // As with SysFilePath, assignments are dropped, and the protection string is always
            // read from the core.
            set { return; }
        }

        public Dictionary<string, string> CustomFieldsList
        {
            // The dictionary is whatever the core's property returns; no copy is made in this
            // class.
            get { return getCore().CustomFieldsList; }
        }

        public string SubmittedBy
        {
            get { return getCore().SubmittedBy; }
        }

        public string SubmittedOn
        {
            // Dates arrive as strings in the core's own format; nothing is parsed here.
            get { return getCore().SubmittedOn; }
        }

        public string CreatedBy
        {
            get { return getCore().CreatedBy; }
        }

        public string CreatedById
        {
            get { return getCore().CreatedById; }
        }

        public string CreatedOn
        {
            get { return getCore().CreatedOn; }
        }

        public string PageCount
        {
            // PageCount is a string as supplied by the core, so callers must convert it themselves
            // before doing arithmetic.
            get { return getCore().PageCount; }
        }

        public Response UpdateAttachment(string localSystemPath)
        {
            // The local path is forwarded without any check here, so existence and access are left
            // to the core.
            return getCore().UpdateAttachment(localSystemPath);
        }

        public void SetNote(string note, bool noteRequired)
        {
            // Unlike the other update members this returns void, so no response object reaches the
            // caller; both arguments pass through as given.
            getCore().SetNote(note, noteRequired);
        }

        public DocumentOwnership GetDocumentOwnership()
        {
            return getCore().GetDocumentOwnership();
        }

        public WSBResponse SetOwnershipType(DocumentOwnershipType ownershipType)
        {
            // Ownership type, owning group and owning user are set by separate core calls, each
            // returning its own response. This wrapper neither combines them nor enforces an
            // order.
            return getCore().SetOwnershipType(ownershipType);
        }

        public WSBResponse SetOwningGroup(IWorkspaceUserGroup owningGroup)
        {
            return getCore().SetOwningGroup(owningGroup);
        }

        public WSBResponse SetOwningUser(IWorkspaceUser owningUser)
        {
            return getCore().SetOwningUser(owningUser);
        }

        public IWorkspaceUser OwningUser
        {
            get { return getCore().OwningUser; }
        }

        public IWorkspaceUserGroup OwningGroup
        {
            get { return getCore().OwningGroup; }
        }

        public DocumentOwnershipType OwnershipType
        {
            get { return getCore().OwnershipType;}
        }
            
        public bool IsProtectionNotSupported()
        {
            return getCore().IsProtectionNotSupported();
        }
        
        public bool IsPrivate
        {
            get { return getCore().IsPrivate; }
        }

        public WSBResponse SetContentDeclaration(bool isPrivate)
        {
            // The flag is forwarded as given, and IsPrivate reads the result back from the core.
            return getCore().SetContentDeclaration(isPrivate);
        }

        public string VersionNumber
        {
            get { return getCore().VersionNumber; }
        }
    }
}
