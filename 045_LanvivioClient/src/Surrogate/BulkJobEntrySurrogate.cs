/*
 * Wraps a bulk-job entry behind IBulkJobEntry and forwards each read and call to the wrapped core,
 * including the document arrays and per-folder lookups. Results are whatever the core returns at
 * the moment of the call. getCore recasts the inherited core field each time; if it is absent or
 * of another type, every member fails with NullReferenceException. Setters on ActiveDocumentEntry,
 * Status and TotalItemsCompleted discard the value, so these can only be changed inside the core.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class BulkJobEntrySurrogate
        : AbstractSurrogate, IBulkJobEntry
    {
        #region Constructor
        public BulkJobEntrySurrogate() { }

        public BulkJobEntrySurrogate(IBulkJobEntry core)
            : base(core) { }

        /// <summary>
        /// Returns null rather than throwing when the cast fails; every caller dereferences the
        /// result directly.
        /// </summary>
        private IBulkJobEntry getCore()
        {
            return core as IBulkJobEntry;
        }
        #endregion
        public IWorkspace Workspace
        {
            get { return getCore().Workspace; }
        }
        /// <summary>
        /// Returns the core's array reference as is; no copy is made here, so what a caller may
        /// safely do with it depends on the core.
        /// </summary>
        public IBulkJobDocumentEntry[] Documents 
        {
            get { return getCore().Documents; } 
        }
        /// <summary>
        /// Removal happens entirely in the core; Documents and the counters read afterwards reflect
        /// it only if the core updates them.
        /// </summary>
        public void DeleteDocumentEntry(IBulkJobDocumentEntry documentEntry)
        { 
            getCore().DeleteDocumentEntry(documentEntry);
        }
        public IBulkJobDocumentEntry ActiveDocumentEntry
        {
            get { return getCore().ActiveDocumentEntry; }
            set { }
        }
        public BulkOperationStatus Status
        {
            get { return getCore().Status; }
            set { } 
        }
        public long TotalItems
        {
            get { return getCore().TotalItems; } 
        }
        public long TotalSize
        {
            get { return getCore().TotalSize; }
        }
        public int PercentageComplete
        {
            get { return getCore().PercentageComplete; }
        }
        public long TotalItemsCompleted
        {
            get { return getCore().TotalItemsCompleted; }
            set { }
        }
        public IBulkOperationJob Parent
        {
            get {return getCore().Parent;}
        }

        public long TotalItemsFailed
        {
            get { return getCore().TotalItemsFailed; }
        }

        public IBulkJobDocumentEntry[] GetFailedDocumentEntries()
        {
            return getCore().GetFailedDocumentEntries();
        }
        public IFolder[] GetPublications()
        {
            return getCore().GetPublications();
        }
        /// <summary>
        /// The folder is passed straight through; matching entries to the folder is done by the
        /// core.
        /// </summary>
        public IBulkJobDocumentEntry[] GetDocumentEntriesByFolder(IFolder folderObject)
        {
            return getCore().GetDocumentEntriesByFolder(folderObject);
        }

        #region IBusinessObject Members
        public ObjectId Id
        {
            get { return getCore().Id; }
        }

        public bool hasStatus(System.ValueType cStatus)
        {
            return getCore().hasStatus(cStatus);
        }

        public System.ValueType DisplayStatus
        {
            get { return getCore().DisplayStatus; }
        }

        public string DisplayName
        {
            get { return getCore().DisplayName; }
        }
      
        public List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            return getCore().getAvailableActions(cont);
        }
        #endregion

        public bool IsAnySuspiciousFileType()
        {
            return getCore().IsAnySuspiciousFileType();
        }
    }
}
