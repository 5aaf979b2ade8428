using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Proxy for a folder: unlike DocumentProxy, it caches Parent and Children after the first
    /// fetch.
    /// </summary>
    [Serializable()]
    public class FolderProxy : ContentProxy, IFolder
    {
         #region Attributes related to the FormBuilder
        private PubsDeclaration? declaration;
        private Indexer indexer;        

       
        public PubsDeclaration? Declaration
        {
            get
            {
                return declaration;
            }
            set
            {
                declaration = value;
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
     #endregion FormBuilder related attributes
        private IFolder parent;
        private IContent[] children;
        /// <summary>
        /// New folders start out allowing creation until a caller sets this otherwise.
        /// </summary>
        private bool createAllowed = true;

        public FolderProxy(ObjectId id) : base(id)
        {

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
        /// The parent folder of this folder.
        /// </summary>
        public virtual IFolder Parent
        {
            get
            {
                // The result is cached only when non-null, so a null reply causes a refetch on the
                // next read.
                if (parent == null)
                {
                    FolderActionGetParent a = new FolderActionGetParent(Id);
                    // Once a parent is cached it is never refreshed; assign null through the
                    // setter to force a new fetch.
                    parent = send(a) as IFolder;
                }
                return parent;
            }
            set
            {
                this.parent = value;
            }
        }

        /// <summary>
        /// The list of children under this folder. Including the subfolders as well.
        /// </summary>
        public IContent[] Children
        {
            get
            {
                // As with Parent, a null reply leaves the cache empty and the next read asks
                // again.
                if (children == null)
                {
                    FolderActionGetChildren a = new FolderActionGetChildren(Id);
                    // The cached array is returned by reference, so changes made by a caller
                    // affect later reads.
                    children = send(a) as IContent[];
                }
                return children;
            }
            set
            {
                this.children = value;
            }
        }
        /// <summary>
        /// Use this action to set Effective Date time of a content.
        /// </summary>
        /// <param name="newEffectiveDate">Parameter that indicates new Effective DateTime on content.</param>
        public void setEffectiveDate(DateTime? newEffectiveDate)
        {
            // A null date is passed through unchanged to the server.
            FolderActionEffectiveDate a = new FolderActionEffectiveDate(Id);
            a.EffectiveDateTime = newEffectiveDate;
            send(a);
        }
        public bool CreateAllowed
        {
            get
            {
                return createAllowed;
            }
            set
            {
                this.createAllowed = value;
            }
        }
        public WSBResponse SetNote(string note)
        {
            FolderActionSetNote a = new FolderActionSetNote(Id);
            a.Note = note;
            return (WSBResponse)send(a);
        }
        public IDocument FindDocument(String docID, String docName)
        {
            FolderActionFindDocument a = new FolderActionFindDocument(Id);
            a.DocID = docID;
            a.DocName = docName;
            return send(a) as IDocument;
        }
        public IContent[] GetFolderContents()
        {
            FolderActionGetFolderContents a = new FolderActionGetFolderContents(Id);
            // The direct cast throws on a reply of the wrong type, unlike Children, which yields
            // null; nothing is cached here.
            return (IContent[])send(a);
        }
        public bool HasFolders
        {
            get
            {
                FolderActionHasFolders action = new FolderActionHasFolders(Id);
                // Each read costs a request, and unboxing a null reply throws.
                return (bool)send(action);
            }
        }
        public bool IsLoaded
        {
            get
            {
                FolderActionIsLoaded action = new FolderActionIsLoaded(Id);
                return (bool)send(action);
            }
        }
        public IWorkspace GetWorkspace()
        {
            FolderActionWorkspace action = new FolderActionWorkspace(Id);
            return (IWorkspace)send(action);
        }

        /// <summary>
        /// Any folder creation permission with respect to the user, retrieved by a separate web service call.
        /// </summary>
        public bool FolderCreateAllowed { get; set; }

        /// <summary>
        /// Custom field update permission with respect to the user, retrieved by a separate web service call.
        /// </summary>
        public bool FolderCFUpdateAllowed { get; set; }

        /// <summary>
        /// Custom fields associated with this folder..
        /// </summary>
        public override ICustomFieldValue[] CustomFields
        {
            // Custom fields are always fetched fresh, with no cache.
            get
            {
                FolderActionGetCustomFields a = new FolderActionGetCustomFields(Id);
                return send(a) as ICustomFieldValue[];
            }
        }
    }
}
