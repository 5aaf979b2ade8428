/*
 * Keeps the state of one entry in a bulk operation job: its workspace, parent job, status,
 * counters and a set of document entries keyed by each document's CurrentID. Derived values such
 * as item count, failed entries, percentage complete and publication folders are computed from
 * that set whenever they are read. Remote callers reach the same data through actions: addHandlers
 * maps each action type to a private handler, and each handler reads a property or calls a public
 * method. The constructor registers the instance in ObjectRegistry, and createProxy builds proxies
 * from the Id that registration returned.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using System.Xml.Serialization;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public abstract class BulkJobEntry : AbstractBusinessObject, IBulkJobEntry
    {
        /// <summary>
        /// Nothing in this class reads the workspace when it is assigned, but GetPublications,
        /// GetDocumentEntriesByFolder and IsAnySuspiciousFileType dereference it, so it must be set
        /// before they are called.
        /// </summary>
        private IWorkspace workspace;
        /// <summary>
        /// Keyed by the document's CurrentID, so one document can have at most one entry here;
        /// every derived count and list starts from this dictionary.
        /// </summary>
        private Dictionary<string, BulkJobDocumentEntry> documents;
        private IBulkJobDocumentEntry activeDocumentEntry;       
        private BulkOperationStatus status;
        private long totalSize;
        /// <summary>
        /// Set from outside; PercentageComplete divides this by TotalItems.
        /// </summary>
        private long totalItemsCompleted;
        private IBulkOperationJob parent;

        /// <summary>
        /// Each action type is tied to exactly one handler; a handler whose type check fails
        /// returns its default value rather than throwing.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(BulkJobEntryActionGetWorkspace), new ActionHandler(handleGetWorkspace));
            addHandler(typeof(BulkJobEntryGetDocuments), new ActionHandler(handleGetDocuments));
            addHandler(typeof(BulkJobEntryActionDeleteDocumentEntry), new ActionHandler(handleActionDeleteDocumentEntry));
            addHandler(typeof(BulkJobEntryActionGetActiveDocumentEntry), new ActionHandler(handleGetActiveDocumentEntry));
            addHandler(typeof(BulkJobEntryActionGetStatus), new ActionHandler(handleGetStatus));
            addHandler(typeof(BulkJobEntryGetTotalItems), new ActionHandler(handleGetTotalItems));            
            addHandler(typeof(BulkJobEntryGetSize), new ActionHandler(handleGetSize));
            addHandler(typeof(BulkJobEntryGetPercentageComplete), new ActionHandler(handleGetPercentageComplete));
            addHandler(typeof(BulkJobEntryGetTotalItemsCompleted), new ActionHandler(handleGetTotalItemsCompleted));
            addHandler(typeof(BulkJobEntryGetParent), new ActionHandler(handleGetParent));
            addHandler(typeof(BulkJobEntryTotalItemsFailed), new ActionHandler(handleTotalItemsFailed));
            addHandler(typeof(BulkJobEntryGetFailedDocuments), new ActionHandler(handleGetFailedDocuments));
            addHandler(typeof(BulkJobEntryGetPublications), new ActionHandler(handleGetPublications));
            addHandler(typeof(BulkJobEntryGetDocEntriesByFolder), new ActionHandler(handleGetDocEntriesByFolder));
            addHandler(typeof(BulkJobEntryIsAnySuspiciousFileType), new ActionHandler(handleIsAnySuspiciousFileType));
        }

        private Object handleIsAnySuspiciousFileType(AbstractAction baseAction)
        {
            Object returnObject = false;
            return returnObject;
        }

        private Object handleGetPublications(AbstractAction baseAction)
        {
            IFolder[] returnObject = null;
            if (baseAction != null)
            {
                returnObject = GetPublications();
            }
            return returnObject;
        }

        /// <summary>
        /// The folder is looked up again in ObjectRegistry by the Id the action carries, so
        /// matching runs against the registered instance rather than the object that arrived with
        /// the action.
        /// </summary>
        private Object handleGetDocEntriesByFolder(AbstractAction baseAction)
        {
            IBulkJobDocumentEntry[] returnObject = null;
            BulkJobEntryGetDocEntriesByFolder action = baseAction as BulkJobEntryGetDocEntriesByFolder;
            if (action != null)
            {
                IFolder folderObject = ObjectRegistry.getInstance().find(action.FolderObject.Id) as IFolder;
                returnObject = GetDocumentEntriesByFolder(folderObject);
            }
            return returnObject;
        }

        private Object handleTotalItemsFailed(AbstractAction baseAction)
        {
            long returnObject = 0;
            if (baseAction != null)
            {
                returnObject = this.TotalItemsFailed;
            }
            return returnObject;
        }

        private Object handleGetFailedDocuments(AbstractAction baseAction)
        {
            IBulkJobDocumentEntry[] returnObject = null;
            if (baseAction != null)
            {
                returnObject = this.GetFailedDocumentEntries();
            }
            return returnObject;
        }

        private Object handleGetWorkspace(AbstractAction baseAction)
        {
            IWorkspace returnObject = null;
            if (baseAction is BulkJobEntryActionGetWorkspace)
            {
                returnObject = this.Workspace;
            }
            return returnObject;
        }

        /// <summary>
        /// The array returned by Documents is stored as an IList because arrays implement
        /// IList&lt;T&gt;. When the entry holds no documents, the caller gets null.
        /// </summary>
        private Object handleGetDocuments(AbstractAction baseAction)
        {
            IList<IBulkJobDocumentEntry> returnObject = null;
            if (baseAction is BulkJobEntryGetDocuments)
            {
                returnObject = this.Documents;
            }
            return returnObject;
        }

        /// <summary>
        /// Reports true as soon as the action has the right type, whether or not the entry was
        /// actually present to remove.
        /// </summary>
        private Object handleActionDeleteDocumentEntry(AbstractAction baseAction)
        {
            bool returnObject = false;
            BulkJobEntryActionDeleteDocumentEntry action = baseAction as BulkJobEntryActionDeleteDocumentEntry;
            if (action != null)
            {
                returnObject = true;
                this.DeleteDocumentEntry(action.DocumentEntry);
            }
            return returnObject;
        }

        private Object handleGetActiveDocumentEntry(AbstractAction baseAction)
        {
            IBulkJobDocumentEntry returnObject = null;
            if (baseAction is BulkJobEntryActionGetActiveDocumentEntry)
            {
                returnObject = this.ActiveDocumentEntry;
            }
            return returnObject;
        }

        /// <summary>
        /// Pending is what the caller gets when the action is not a status request.
        /// </summary>
        private Object handleGetStatus(AbstractAction baseAction)
        {
            BulkOperationStatus returnObject = BulkOperationStatus.Pending;
            if (baseAction is BulkJobEntryActionGetStatus)
            {
                returnObject = this.Status;
            }
            return returnObject;
        }

        private Object handleGetTotalItems(AbstractAction baseAction)
        {
            long returnObject = 0;
            if (baseAction is BulkJobEntryGetTotalItems)
            {
                returnObject = this.TotalItems;
            }
            return returnObject;
        }       

        private Object handleGetSize(AbstractAction baseAction)
        {
            long returnObject = 0;
            if (baseAction is BulkJobEntryGetSize)
            {
                returnObject = this.TotalSize;
            }
            return returnObject;
        }

        private Object handleGetPercentageComplete(AbstractAction baseAction)
        {
            int returnObject = 0;
            if (baseAction is BulkJobEntryGetPercentageComplete)
            {
                returnObject = this.PercentageComplete;
            }
            return returnObject;
        }

        private Object handleGetTotalItemsCompleted(AbstractAction baseAction)
        {
            long returnObject = 0;
            if (baseAction is BulkJobEntryGetTotalItemsCompleted)
            {
                returnObject = this.TotalItemsCompleted;
            }
            return returnObject;
        }

        private Object handleGetParent(AbstractAction baseAction)
        {
            IBulkOperationJob returnObject = null;
            if (baseAction is BulkJobEntryGetParent)
            {
                returnObject = this.Parent;
            }
            return returnObject;
        }

        private List<IFolder> viewPublicationsForDownload = new List<IFolder>();

        private string dateTimeStamp = string.Empty;

        /// <summary>
        /// Registration assigns Id before anything else runs, and createProxy later depends on that
        /// Id. The document dictionary is created last, so it exists before any caller can add
        /// entries.
        /// </summary>
        public BulkJobEntry() : base()
        {
            Id = ObjectRegistry.getInstance().register(ObjectRegistry.getInstance().NextRegionId, this);
            this.online();
            documents = new Dictionary<String, BulkJobDocumentEntry>();
        }

        public IWorkspace Workspace
        {
            get
            {
                return this.workspace;
            }
            set
            {
                this.workspace = value;
            }
        }

        public List<IFolder> ViewPublicationsForDownload
        {
            get { return viewPublicationsForDownload; }
            set { viewPublicationsForDownload = value; }
        }

        /// <summary>
        /// Builds a new array on every read, so callers get a snapshot that later adds or deletes
        /// do not change. The order follows the dictionary's enumeration, and an empty set yields
        /// null, not an empty array.
        /// </summary>
        public IBulkJobDocumentEntry[] Documents
        {
            get
            {
                if (documents.Count > 0)
                {
                    BulkJobDocumentEntry[] arrDocuments = new BulkJobDocumentEntry[documents.Count];
                    documents.Values.CopyTo(arrDocuments, 0);
                    return arrDocuments;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// When the CurrentID is already present, the call is silently ignored, so the first entry
        /// added for a document wins. The cast to AbstractDocument throws if the entry's document
        /// is of another type.
        /// </summary>
        public void AddDocuments(BulkJobDocumentEntry documentEntry)
        {
            if (!documents.ContainsKey(((AbstractDocument)documentEntry.Document).CurrentID))
            {
                documents.Add(((AbstractDocument)documentEntry.Document).CurrentID, documentEntry);
            }
        }

        /// <summary>
        /// Replaces the dictionary with an empty one, which drops every entry and resets TotalItems
        /// to zero.
        /// </summary>
        public void SetDocuments()
        {
            this.documents = new Dictionary<String, BulkJobDocumentEntry>();
        }

        /// <summary>
        /// Entries are matched by the document's CurrentID and not by reference, so any entry for
        /// the same document removes the stored one.
        /// </summary>
        public void DeleteDocumentEntry(IBulkJobDocumentEntry documentEntry)
        {
            if (documents != null && documents.Count > 0)
            {
                if (documents.ContainsKey(((AbstractDocument)documentEntry.Document).CurrentID))
                    documents.Remove(((AbstractDocument)documentEntry.Document).CurrentID);
            }
        }

        public IBulkJobDocumentEntry ActiveDocumentEntry
        {
            get { return this.activeDocumentEntry; }
            set { this.activeDocumentEntry = value; }
        }

        public string DateTimeStamp
        {
            get { return this.dateTimeStamp; }
            set { this.dateTimeStamp = value; }
        }

        public BulkOperationStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// Each read of Documents copies the whole dictionary, so this getter can build the array
        /// up to three times.
        /// </summary>
        public long TotalItems
        {
            get
            {
                if (Documents != null && Documents.Length > 0)
                    return Documents.Length;
                else
                    return 0;
            }
        }

        public long TotalSize
        {
            get { return this.totalSize; }
            set { this.totalSize = value; }
        }

        /// <summary>
        /// Example: 3 completed of 8 items gives 37.5, and Convert.ToInt32 rounds that half to
        /// even, giving 38. If items are completed while TotalItems is 0, the result is infinity;
        /// Convert.ToInt32 throws OverflowException, and the catch returns 0.
        /// </summary>
        public int PercentageComplete
        {
            get
            {
                try
                {
                    // Fewer than one completed item short-circuits to 0, which also keeps a 0/0
                    // division from being evaluated.
                    if (TotalItemsCompleted < 1)
                        return 0;
                    else
                        return Convert.ToInt32((Convert.ToDouble(TotalItemsCompleted) / Convert.ToDouble(TotalItems) * 100.0));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public long TotalItemsCompleted
        {
            get { return this.totalItemsCompleted; }
            set { this.totalItemsCompleted = value; }
        }

        public IBulkOperationJob Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        protected override Lanvivio.Common.Protocol.Remoting.Proxy.AbstractProxy createProxy()
        {
            return new BulkJobEntryProxy(this.Id);
        }

        /// <summary>
        /// Always reports NotChanged, whatever the entry's state.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return ChangeStatus.NotChanged; }
        }

        /// <summary>
        /// Counts only the filtered failures from GetFailedDocumentEntries, so it can be lower than
        /// GetFailedDocumentCount, which counts every entry with Failed status.
        /// </summary>
        public long TotalItemsFailed
        {
            get
            {
                long returnValue = 0;
                IBulkJobDocumentEntry[] arrDocEntries = GetFailedDocumentEntries();
                if (arrDocEntries != null && arrDocEntries.Length > 0)
                    returnValue = arrDocEntries.Length;

                return returnValue;
            }
        }

        /// <summary>
        /// An entry is reported only if it has Failed status, its document's PDFProtection is
        /// neither NOSAVENOPRINT nor NOSAVE (compared case-insensitively), and the document is not
        /// a placeholder. A null PDFProtection compares unequal to both values, so it does not
        /// exclude an entry.
        /// </summary>
        public IBulkJobDocumentEntry[] GetFailedDocumentEntries()
        {
            List<IBulkJobDocumentEntry> returnObject = new List<IBulkJobDocumentEntry>();
            try
            {
                if (Documents != null && Documents.Length > 0)
                {
                    foreach (IBulkJobDocumentEntry documentEntry in Documents)
                    {
                        if (documentEntry.Status == BulkOperationStatus.Failed
                             && string.Compare(documentEntry.Document.PDFProtection, "NOSAVENOPRINT", true) != 0
                             && string.Compare(documentEntry.Document.PDFProtection, "NOSAVE", true) != 0
                             && ((IContent)documentEntry.Document).DisplayType != TypeCollection.PLACEHOLDER_TYPE)
                        {
                            returnObject.Add(documentEntry);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // When any entry throws, the exception is handed to ILCException and the entries
                // collected so far are still returned.
                ILCException.HandleException(ex);
            }
            // The target array's element type is the concrete BulkJobDocumentEntry. The copy
            // succeeds because every entry comes from the dictionary, which only holds that type.
            BulkJobDocumentEntry[] arrFailedEntries = new BulkJobDocumentEntry[returnObject.Count];
            returnObject.CopyTo(arrFailedEntries, 0);
            return arrFailedEntries;
        }

        /// <summary>
        /// Counts every entry with Failed status, with none of the protection or placeholder
        /// filters.
        /// </summary>
        public int GetFailedDocumentCount()
        {
            int returnObject = 0;
            try
            {
                if (Documents != null && Documents.Length > 0)
                {
                    foreach (IBulkJobDocumentEntry documentEntry in Documents)
                    {
                        if (documentEntry.Status == BulkOperationStatus.Failed)
                        {
                            returnObject++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return returnObject;
        }

        /// <summary>
        /// Only runs when the workspace is not ArcEnabled; otherwise it returns an empty array.
        /// Parent folders are collected once each, as judged by List.Contains, in the order their
        /// documents are first enumerated.
        /// </summary>
        public IFolder[] GetPublications()
        {
            var publications = new List<IFolder>();
            if (!Workspace.ArcEnabled)
            {
                if (this.documents != null && this.documents.Count > 0)
                {
                    foreach (var docEntry in this.documents)
                    {
                        if (!publications.Contains(docEntry.Value.Document.Parent))
                        {
                            publications.Add(docEntry.Value.Document.Parent);
                        }
                    }
                }
            }
            return publications.ToArray();
        }

        /// <summary>
        /// Folders are compared by CurrentID instead of by reference, so a different object for the
        /// same folder still matches. An ArcEnabled workspace yields an empty array.
        /// </summary>
        public IBulkJobDocumentEntry[] GetDocumentEntriesByFolder(IFolder folderObject)
        {
            var docEntries = new List<IBulkJobDocumentEntry>();
            if (!Workspace.ArcEnabled)
            {
                if (this.documents != null && this.documents.Count > 0)
                {
                    foreach (var docEntry in this.documents)
                    {
                        if (((IContent)docEntry.Value.Document.Parent).CurrentID == ((IContent)folderObject).CurrentID)
                        {
                            docEntries.Add(docEntry.Value);
                        }
                    }
                }
            }
            return docEntries.ToArray();
        }

        /// <summary>
        /// Unlike the publication methods, this check runs only for an ArcEnabled workspace that
        /// has documents.
        /// </summary>
        public bool IsAnySuspiciousFileType()
        {
            var returnValue = false;
            if (Workspace.ArcEnabled && Documents != null && Documents.Length > 0)
            {
                try
                {
                    // With no invalid types configured for the current user, the result stays
                    // false.
                    if (Context.currentContext.User.InvalidMimeTypes != null && Context.currentContext.User.InvalidMimeTypes.Length > 0)
                    {
                        bool found = false;
                        foreach (IBulkJobDocumentEntry docEntry in Documents)
                        {
                            // Array.Find returns the first configured entry equal to the
                            // extension, ignoring case, or null if there is none, so a non-empty
                            // result means a match. Documents with an empty or null extension are
                            // skipped.
                            if (!string.IsNullOrEmpty(((AbstractDocument)docEntry.Document).Extension) &&
                                !string.IsNullOrEmpty(Array.Find(Context.currentContext.User.InvalidMimeTypes, fileExt => string.Compare(fileExt, ((AbstractDocument)docEntry.Document).Extension, true) == 0)))
                            {
                                found = true;
                                // One match is enough, so the scan stops here.
                                break;
                            }
                        }
                        returnValue = found;
                    }
                }
                catch (Exception ex)
                {
                    // A failure during the scan is passed to ILCException, and false is returned
                    // even if a match might have been found later.
                    ILCException.HandleException(ex);
                }
            }
            return returnValue;
        }
    }
}
