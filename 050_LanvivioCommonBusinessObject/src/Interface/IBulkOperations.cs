using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// A job that can be started and cancelled as a whole.
    /// </summary>
    public interface IBulkJob : IBusinessObject
    {
        /// <summary>
        /// Starts the job.
        /// </summary>
        void StartJob();
        
        /// <summary>
        /// Cancels the job.
        /// </summary>
        void CancelJob();
    }

    /// <summary>
	/// A single document entry in BulkJobEntry
	/// </summary>
	public interface IBulkJobDocumentEntry : IBusinessObject
	{
		/// <summary>
		/// Gets the document.
		/// </summary>
		/// <value>The document.</value>
		IDocument Document { get; }

		/// <summary>
		/// Gets the parent.
		/// </summary>
		/// <value>The parent.</value>
		IBulkJobEntry Parent { get; }

		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		BulkOperationStatus Status { get; set; }

		/// <summary>
		/// Gets the percentage complete.
		/// </summary>
		/// <value>The percentage complete.</value>
		int PercentageComplete { get; }

		/// <summary>
		/// Gets or sets the bytes downloaded.
		/// </summary>
		/// <value>The bytes downloaded.</value>
		long BytesDownloaded { get; set; }

		/// <summary>
		/// Gets the time remaining.
		/// </summary>
		/// <value>The time remaining.</value>
		long TimeRemaining { get; }

		/// <summary>
		/// Gets the start time.
		/// </summary>
		/// <value>The start time.</value>
		DateTime StartTime { get; }

		/// <summary>
		/// Gets the end time.
		/// </summary>
		/// <value>The end time.</value>
		DateTime EndTime { get; }

		/// <summary>
		/// Does the action for the thread.
		/// </summary>
		/// <param name="thisDoesNothing">This does nothing.</param>
		void Run( Object thisDoesNothing );

		/// <summary>
		/// Gets or sets the local file path.
		/// </summary>
		/// <value>The local file path.</value>
		String LocalFilePath { get; set; }

		/// <summary>
		/// Gets or sets the metadata file path.
		/// </summary>
		/// <value>The metadata file path.</value>
		String MetadataFilePath { get; set; }

		/// <summary>
		/// Gets or sets the comment.
		/// </summary>
		/// <value>The comment.</value>
		String Comment { get; set; }

		/// <summary>
		/// Gets or sets the error code.
		/// </summary>
		/// <value>The error code.</value>
		String ErrorCode { get; set; }

        /// <summary>
        /// Set when the overwrite option needs the user to decide before this entry continues.
        /// </summary>
        bool IsUserResponseRequired { get; set; }

        /// <summary>
        /// Overwrites the active file.
        /// </summary>
        bool OverwriteActiveFile
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether the document is IRM protected.
        /// </summary>
        /// <returns></returns>
        bool IsIRMProtectedDocument();
        
        /// <summary>
        /// Determines whether the document has a suspicious file type.
        /// </summary>
        /// <returns></returns>
        bool IsSuspiciousFileType();

        /// <summary>
        /// Gets or sets the is password protected document.
        /// </summary>
        /// <value>The is password protected document.</value>
        bool IsPasswordProtectedDocument { get; set; }

        /// <summary>
        /// Gets or sets the is file password protected document.
        /// </summary>
        /// <value>The is file password protected document.</value>
        bool IsFilePasswordProtectedDocument { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is filepath truncated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is filepath truncated; otherwise, <c>false</c>.
        /// </value>
        bool IsFilepathTruncated { get; set; }

        /// <summary>
        /// Gets or sets the path to the file that should be loaded in drmfilestream
        /// </summary>
        string LocalFilePathForView { get; set; }
    }

	/// <summary>
	/// A collection of bulk download job document entries.
	/// Each job entry is for a specific workspace
	/// </summary>
	public interface IBulkJobEntry : IBusinessObject
	{
		/// <summary>
		/// Gets the workspace.
		/// </summary>
		/// <value>The workspace.</value>
        IWorkspace Workspace { get; }

		/// <summary>
		/// Gets the documents.
		/// </summary>
		/// <value>The documents.</value>
		IBulkJobDocumentEntry[] Documents { get; }

        /// <summary>
        /// Deletes the document entry.
        /// </summary>
        /// <param name="documentEntry">The document entry.</param>
        void DeleteDocumentEntry(IBulkJobDocumentEntry documentEntry);

		/// <summary>
		/// Gets or sets the active document entry.
		/// </summary>
		/// <value>The active document entry.</value>
		IBulkJobDocumentEntry ActiveDocumentEntry { get; set; }

		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		BulkOperationStatus Status { get; set; }

		/// <summary>
        /// Gets the total number of items in this workspace
		/// </summary>
		/// <value>The total items.</value>
		long TotalItems { get; }

		/// <summary>
		/// Gets the total size of all the items in bytes
		/// </summary>
		/// <value>The total size.</value>
		long TotalSize { get; }

		/// <summary>
		/// Gets the percentage complete.
		/// </summary>
		/// <value>The percentage complete.</value>
		int PercentageComplete { get; }

		/// <summary>
		/// Gets or sets the total items completed.
		/// This is incremented each time an item is completed
		/// </summary>
		/// <value>The total items completed.</value>
		long TotalItemsCompleted { get; set; }

		/// <summary>
		/// Gets the parent.
		/// </summary>
		/// <value>The parent.</value>
		IBulkOperationJob Parent { get; }

		/// <summary>
		/// Gets the total number of items that were incompleted due to an error
		/// This is incremented each time an item fails
		/// </summary>
		/// <value>The total items failed.</value>
		long TotalItemsFailed { get; }

		/// <summary>
		/// Gets the failed download documents as a unique array.
		/// </summary>
		/// <returns></returns>
		IBulkJobDocumentEntry[] GetFailedDocumentEntries();

		/// <summary>
		/// Gets the publications.
		/// </summary>
		IFolder[] GetPublications();

        /// <summary>
        /// Gets the document entries by folder.
        /// </summary>
        /// <param name="folderObject">The folder object.</param>
        /// <returns></returns>
        IBulkJobDocumentEntry[] GetDocumentEntriesByFolder( IFolder folderObject );

        /// <summary>
        /// Gets the flag indicating if DOcumnet Entry has Suspicios FileType
        /// </summary>
        /// <returns></returns>
        bool IsAnySuspiciousFileType();
	}

	/// <summary>
	/// Base interface for all bulk operations (file operation and file print)
	/// </summary>
	public interface IBulkOperationJob : IBulkJob, IBusinessObject
	{
		/// <summary>
		/// Type of Bulk operation
		/// </summary>
		BulkOperationType OperationType { get; set; }
		
		/// <summary>
		/// Add the objects to the bulk download Queue
		/// </summary>
		/// <param name="selectedObjects">The selected objects.</param>
		void AddToQueue( IList<IBusinessObject> selectedObjects );

        /// <summary>
        /// Deletes the objects from the bulk download Queue
        /// </summary>
        /// <param name="selectedObjects">The selected objects.</param>
        void DeleteFromQueue(IList<IBusinessObject> selectedObjects);
        
		/// <summary>
		/// Clears the downlaod queue
		/// </summary>
		void ClearQueue();

		/// <summary>
		/// Gets the workspace job entries for this queue.
		/// </summary>
		/// <returns></returns>
        IBulkJobEntry[] GetBulkJobEntries();

        /// <summary>
        /// Reorders the document entries in each workspace entry by their size.
        /// </summary>
        void SortDocumentEntriesBySize();

		/// <summary>
		/// Skip current downlaod entry
		/// </summary>
		void SkipCurrent();

        /// <summary>
        /// Gets the size of the download Queue
        /// </summary>
        /// <value>The size of the queue.</value>
        long GetQueueSize();

		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <value>The status.</value>
		BulkOperationStatus Status { get; }

		/// <summary>
		/// Gets the percentage complete.
		/// </summary>
		/// <value>The percentage complete.</value>
		int PercentageComplete { get; }

		/// <summary>
		/// Gets the time remaining in seconds
		/// </summary>
		/// <value>The time remaining.</value>
		long TimeRemaining { get; }

		/// <summary>
		/// Gets the active entry.
		/// </summary>
		/// <value>The active entry.</value>
		IBulkJobEntry ActiveEntry { get; }

        /// <summary>
        /// Gets the bulk operation report.
        /// </summary>
        /// <returns></returns>
        String GetBulkOperationReport();

        /// <summary>
        /// Cleans up.
        /// </summary>
        void CleanUp();

        /// <summary>
        /// Cleans up the temp folder where files are placed when viwing (IRM) protected documents.
        /// </summary>
        void CleanUpTempFolder();
        
        /// <summary>
        /// Looks up the workspace that matches a given workspace, either by the object or by its id
        /// string.
        /// </summary>
        IWorkspace GetCorrespondingDWWorkspace(IWorkspace workspace);

        IWorkspace GetCorrespondingDWWorkspace(String workspaceId);

        /// <summary>
        /// Adds to the download queue the objects in the given workspace that match the selected
        /// objects.
        /// </summary>
        void AddCorrespondingObjectToDWQueue(IList<IBusinessObject> selectedObjects, IWorkspace workspace);

        /// <summary>
        /// Removes queued entries by matching their content with the selected objects.
        /// </summary>
        void DeleteByContentFromQueue(IList<IBusinessObject> selectedObjects);
        
        /// <summary>
        /// Queues a resource by type, subtype and id within a workspace.
        /// </summary>
        void AddObjectsToDWQueue(DWQueueResourceType resourceType, DWQueueResourceType resourceSubType, String resourceId, IWorkspace workspace);

        /// <summary>
        /// Queues every resource that belongs to a batch id.
        /// </summary>
        void AddObjectsToDWQueue(String batchId);

        /// <summary>
        /// Reports the queue objects that were only partly added or not added at all.
        /// </summary>
        void ThrowDownloadQueueDirtyObjects();

        /// <summary>
        /// Downloads one entry outside the queue run and returns a path string.
        /// </summary>
        String DownloadSingleDocument(IBulkJobDocumentEntry documentEntry);

        bool IsAnyDocumentIRMProtected();

        /// <summary>
        /// When set, IRM-protected documents are shown as PDF.
        /// </summary>
        bool ViewIRMDocumentsAsPDF { get; set; }

        bool IsIRMPluginInstalled();
        
        /// <summary>
        /// Retries the failed entries. FailedDownloadedDocs, ActiveRetryDocEntry and
        /// TotalRetryDocsCompleted follow the progress of this retry.
        /// </summary>
        bool RetryFailedDownloads();

        bool IsAnyDownloadFailed();

        IBulkJobDocumentEntry[] FailedDownloadedDocs { get; }
        
        /// <summary>
        /// Builds FailedDownloadedDocs, which RemoveFromFailedDownloadDocs then trims.
        /// </summary>
        void SetupFailedDownloadDocs();

        void RemoveFromFailedDownloadDocs(IBulkJobDocumentEntry[] documentEntries);
        
        IBulkJobDocumentEntry ActiveRetryDocEntry { get;}
        
        int TotalRetryDocsCompleted { get;}
        
        void CancelDownloadRetry();

        /// <summary>
        /// Resets the Status that is reported.
        /// </summary>
        void ResetBulkOperationStatus();
        
        /// <summary>
        /// Status of the separate run that downloads prior content versions.
        /// </summary>
        BulkOperationStatus ContentVersionDownloadStatus { get; }
        
        void DownloadPreviousVersionsOfContent();
        
        /// <summary>
        /// Puts the job back into its starting state.
        /// </summary>
        void ResetBulkOperationJob();

        /// <summary>
        /// Gets the flag indicating if Downloaded content files are suspicious for end users
        /// </summary>
        /// <returns></returns> 
        bool IsAnySuspiciousFileType();

        /// <summary>
        /// Gets the flag indicating if Downloaded content files are suspicious for end users
        /// </summary>
        /// <returns></returns> 
        bool IsAnySuspiciousFileType(BulkOperationStatus bulkOperationStatus);
    }
}
