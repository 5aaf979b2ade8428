/*
 * Wraps a bulk-job document entry so client code can hold an IBulkJobDocumentEntry while every
 * member reads from, or calls into, the wrapped core object passed to the constructor. Each member
 * goes through getCore, which recasts the inherited core field on every call. Nothing is cached
 * here, so values always reflect the core's current state. Only IsUserResponseRequired and
 * OverwriteActiveFile pass writes on; the other setters drop the value, so assigning through this
 * wrapper leaves the core unchanged.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class BulkJobDocumentEntrySurrogate
        : AbstractSurrogate, IBulkJobDocumentEntry
    {
        #region Constructor
        public BulkJobDocumentEntrySurrogate() { }

        public BulkJobDocumentEntrySurrogate(IBulkJobDocumentEntry core)
            : base(core) { }

        /// <summary>
        /// Uses an as-cast, so when core is null or not an IBulkJobDocumentEntry this returns null
        /// and the member that called it throws NullReferenceException; core must hold an
        /// IBulkJobDocumentEntry before any member is used.
        /// </summary>
        private IBulkJobDocumentEntry getCore()
        {
            return core as IBulkJobDocumentEntry;
        }
        #endregion
        public IDocument Document
        {
            get { return getCore().Document; }
        }
        public IBulkJobEntry Parent
        {
            get { return getCore().Parent; }
        }
        public BulkOperationStatus Status
        {
            get { return getCore().Status; }
            // Empty setter: an assigned status is discarded and the next read still returns the
            // core's Status.
            set { }
        }
        public int PercentageComplete
        {
            get { return getCore().PercentageComplete; }
        }
        public long BytesDownloaded
        {
            get { return getCore().BytesDownloaded; }
            set { }
        }
        public long TimeRemaining
        {
            get { return getCore().TimeRemaining; }
        }
        public DateTime StartTime
        {
            get { return getCore().StartTime; }
        }
        public DateTime EndTime
        {
            get { return getCore().EndTime; }
        }
        /// <summary>
        /// Forwards the argument unchanged to the core's Run; any work done and any exception
        /// raised come from the core.
        /// </summary>
        public void Run(object thisDoesNothing)
        {
            getCore().Run(thisDoesNothing);
        }
        public string LocalFilePath
        {
            get { return getCore().LocalFilePath; }
            set { }
        }
        public string LocalFilePathForView
        {
            get { return getCore().LocalFilePathForView; }
            set { }
        }
        public string MetadataFilePath
        {
            get { return getCore().MetadataFilePath; }
            set { }
        }
        public string Comment
        {
            get { return getCore().Comment; }
            set { }
        }
        public string ErrorCode
        {
            get { return getCore().ErrorCode; }
            set { }
        }
        public bool IsUserResponseRequired
        {
            get { return getCore().IsUserResponseRequired; }
            // Unlike most setters here, this one writes through to the core, so the new value is
            // what the next read from the core returns.
            set { getCore().IsUserResponseRequired = value; }
        }
        public bool OverwriteActiveFile
        {
            get { return getCore().OverwriteActiveFile; }
            set { getCore().OverwriteActiveFile = value; }
        }

        #region IBusinessObject Members
        public ObjectId Id
        {
            get { return getCore().Id; }
        }

        /// <summary>
        /// Passes cStatus as given; the core decides how the boxed status value is compared.
        /// </summary>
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

        public bool IsIRMProtectedDocument()
        {
            return getCore().IsIRMProtectedDocument();
        }

        public bool IsSuspiciousFileType()
        {
            return getCore().IsSuspiciousFileType();
        }

        public bool IsPasswordProtectedDocument
        {
            get { return getCore().IsPasswordProtectedDocument; }
            // Writes to this flag and the next two are ignored; only the core can change them.
            set { }
        }

        public bool IsFilePasswordProtectedDocument
        {
            get { return getCore().IsFilePasswordProtectedDocument; }
            set { }
        }

        public bool IsFilepathTruncated
        {
            get { return getCore().IsFilepathTruncated; }
            set { }
        }
    }
}
