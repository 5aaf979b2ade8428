using Lanvivio.Common.Utilities;
using System;
using System.Collections;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.AlertText;

namespace Lanvivio.Common.BusinessObject.Action
{
	/*************************/
	/* Abstract Base Class   */
	/*************************/

	#region abstract class AbstractAction
    /// <summary>
    /// Anything that derives from AbstractAction can be queued for processing into the command queue. Although you 
    /// can write your own class, it is recommended that you inherit from CommandAction.
    /// </summary>
    [Serializable]
    public abstract class AbstractAction
	{
		/// <summary>
		/// The target object is passed to the constructor, and the setter lets it be replaced
		/// later.
		/// </summary>
		private ObjectId id;

        #region public ObjectId Id 
		/// <summary>
		/// The ObjectId of the object associated with this action.
		/// </summary>
		public ObjectId Id 
		{
			get 
			{
				return id;
			}
			set 
			{
				id = value;
			}
		}
		#endregion

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="id">The ObjectId of the object associated with this action.</param>
        public AbstractAction(ObjectId id)
		{ 
			// Assigns the ObjectId to the Action.
			this.id = id;
		}

	}
	#endregion
}

namespace Lanvivio.Common.BusinessObject.Action
{
	/*************************/
	/* Specific Action Types */
	/*************************/

	#region Implementation of IAttachment Actions

	#region public class AttachmentActionGetName : AbstractAction,IUndoIgnoreAction
    /// <summary>
    /// Used by Agility to get the name of an Attachment.
    /// </summary>
    [Serializable]
    public class AttachmentActionGetName : AbstractAction, IUndoIgnoreAction
    {
        #region AttachmentActionGetName

        public AttachmentActionGetName(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region Implementation of IBulkJob Actions

    #region public class BulkJobActionAddToQueue : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to add objects to the Bulk Job queue block.
    /// </summary>
    [Serializable]
    public class BulkJobActionAddToQueue : AbstractAction
    {
        /// <summary>
        /// Null until assigned; the class never creates a list, so callers must set it before
        /// queueing.
        /// </summary>
        private System.Collections.Generic.IList<IBusinessObject> selectedObjects;

        #region BulkJobActionAddToQueue

        public BulkJobActionAddToQueue(ObjectId id)
            : base(id)
        {
        }
        #endregion

        public System.Collections.Generic.IList<IBusinessObject> SelectedObjects
        {
            get { return selectedObjects; }
            set { selectedObjects = value; }
        }
    }
    #endregion

    #region public class BulkJobActionCancelJob : AbstractAction
    /// <summary>
    /// Used by Agility to cancel the current bulk job session.
    /// </summary>
    [Serializable]
    public class BulkJobActionCancelJob : AbstractAction
    {
        #region BulkJobActionCancelJob

        public BulkJobActionCancelJob(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobActionDeleteFromQueue : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to delete selected objects from the Bulk Job queue block.
    /// </summary>
    [Serializable]
    public class BulkJobActionDeleteFromQueue : AbstractAction
    {
        /// <summary>
        /// Null until assigned, just as in BulkJobActionAddToQueue.
        /// </summary>
        private System.Collections.Generic.IList<IBusinessObject> selectedObjects;

        #region BulkJobActionDeleteFromQueue

        public BulkJobActionDeleteFromQueue(ObjectId id)
            : base(id)
        {
        }
        #endregion

        public System.Collections.Generic.IList<IBusinessObject> SelectedObjects
        {
            get { return selectedObjects; }
            set { selectedObjects = value; }
        }
    }
    #endregion

    #region public class BulkJobActionGetStatus : AbstractAction
    /// <summary>
    /// Used by Agility to get the status of the current bulk job session.  The current step is indicated, or, if no 
    /// bulk jobs are in the queue, it returns a value of &quot;Nothing scheduled.&quot;
    /// </summary>
    [Serializable]
    public class BulkJobActionGetStatus : AbstractAction
    {
        #region BulkJobActionGetStatus

        public BulkJobActionGetStatus(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobActionSkipCurrent : AbstractAction
    /// <summary>
    /// Used by Agility to skip the object currently being processed.
    /// </summary>
    [Serializable]
    public class BulkJobActionSkipCurrent : AbstractAction
    {
        #region BulkJobActionSkipCurrent

        public BulkJobActionSkipCurrent(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobActionSortDocumentEntries : AbstractAction
    /// <summary>
    /// Used by the implementation to sort the document entries stored in the BulkJob object so that folders are
    /// processed before their contents.
    /// </summary>
    [Serializable]
    public class BulkJobActionSortDocumentEntries : AbstractAction
    {
        #region BulkJobActionSortDocumentEntries

        public BulkJobActionSortDocumentEntries(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobActionStartJob : AbstractAction
    /// <summary>
    /// Used by the implementation begin to begin the Bulk Job process.
    /// </summary>
    [Serializable]
    public class BulkJobActionStartJob : AbstractAction
    {
        #region BulkJobActionStartJob

        public BulkJobActionStartJob(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region Implementation of IBulkJobDocumentEntry Actions


    #region public class BulkJobDocumentEntryActionRun : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to run a single document entry during the Bulk Job process.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryActionRun : AbstractAction
    {
        #region public BulkJobDocumentEntryActionRun()

        public BulkJobDocumentEntryActionRun(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetBytesDownloaded : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the number of bytes downloaded so far in the document entry 
    /// currently in progress, during a download.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetBytesDownloaded : AbstractAction
    {
        #region public BulkJobDocumentEntryGetBytesDownloaded()

        public BulkJobDocumentEntryGetBytesDownloaded(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetComment : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the comment associated with the document entry currently active.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetComment : AbstractAction
    {
        #region public BulkJobDocumentEntryGetComment()

        public BulkJobDocumentEntryGetComment(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetDocument : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the active document in the BulkJobDocumentEntry.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetDocument : AbstractAction
    {
        #region public BulkJobDocumentEntryGetDocument()

        public BulkJobDocumentEntryGetDocument(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetEndTime : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the system time that the current document entry process 
    /// completed at.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetEndTime : AbstractAction
    {
        #region public BulkJobDocumentEntryGetEndTime()

        public BulkJobDocumentEntryGetEndTime(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetLocalPath : AbstractAction
    /// <summary>
    /// Used by Agility to get the local path of the document or folder represented by the current document entry.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetLocalPath : AbstractAction
    {
        #region public BulkJobDocumentEntryGetLocalPath()

        public BulkJobDocumentEntryGetLocalPath(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetMetadataFilePath : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the path to the local CSV file on the disk to which the metadata 
    /// is downloaded.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetMetadataFilePath : AbstractAction
    {
        #region public BulkJobDocumentEntryGetMetadataFilePath()

        public BulkJobDocumentEntryGetMetadataFilePath(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetOverwriteActiveFile : AbstractAction
    /// <summary>
    /// Used by the framework to determine whether the user wants to overwrite the active file currently being 
    /// processed.  If TRUE, the active file will be overwritten, if FALSE, the active file will not be overwritten.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetOverwriteActiveFile : AbstractAction
    {
        #region public BulkJobDocumentEntryGetOverwriteActiveFile()

        public BulkJobDocumentEntryGetOverwriteActiveFile(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetParent : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get a reference to the BulkJobEntry object in which this object is
    /// contained.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetParent : AbstractAction
    {
        #region public BulkJobDocumentEntryGetParent()

        public BulkJobDocumentEntryGetParent(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetStartTime : AbstractAction
    /// <summary>
    /// Used by the implementation to get the system time that the current document entry process started.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetStartTime : AbstractAction
    {
        #region public BulkJobDocumentEntryGetStartTime()

        public BulkJobDocumentEntryGetStartTime(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetStatus : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get a status message to display on the Bulk Jobs UI Block.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetStatus : AbstractAction
    {
        #region public BulkJobDocumentEntryGetStatus()

        public BulkJobDocumentEntryGetStatus(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetTimeRemaining : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the amount of time remaining for the document entry currently in
    /// progress.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetTimeRemaining : AbstractAction
    {
        #region public BulkJobDocumentEntryGetTimeRemaining()

        public BulkJobDocumentEntryGetTimeRemaining(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntryGetUserResponseRequired : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to determine whether user confirmation is required before beginning an 
    /// upload.  Default is TRUE.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetUserResponseRequired : AbstractAction
    {
        #region public BulkJobDocumentEntryGetUserResponseRequired()

        public BulkJobDocumentEntryGetUserResponseRequired(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobDocumentEntrySetOverwriteActiveFile : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to set the value of the OverwriteActiveFile property to true or false.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntrySetOverwriteActiveFile : AbstractAction
    {
        /// <summary>
        /// Defaults to false, so an action sent without setting this value requests no overwrite.
        /// </summary>
        private bool overwriteActiveFile;

        #region public BulkJobDocumentEntrySetOverwriteActiveFile()

        public BulkJobDocumentEntrySetOverwriteActiveFile(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// The value that determines whether the active file will be overwritten when saved to disk.
        /// </summary>
        public bool OverwriteActiveFile
        {
            get 
            { 
                return overwriteActiveFile; 
            }
            set 
            { 
                overwriteActiveFile = value; 
            }
        }
    }
    #endregion

    #region public class BulkJobDocumentEntrySetUserResponseRequired : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to determine whether the user has confirmed the upload and the upload
    /// process may proceed.  The flag is used as a blocker that will not allow the upload to proceed until this flag
    /// is set.  Once the flag has been set, the upload will proceed when the BulkJobDocumentEntry.Run() method is 
    /// called.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntrySetUserResponseRequired : AbstractAction
    {
        /// <summary>
        /// Defaults to false when the caller does not set it.
        /// </summary>
        private bool isUserResponseRequired;

        #region public BulkJobDocumentEntrySetUserResponseRequired()

        public BulkJobDocumentEntrySetUserResponseRequired(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Flag to either permit or disable the Bulk Job Entry process.
        /// </summary>
        public bool IsUserResponseRequired
        {
            get 
            { 
                return isUserResponseRequired; 
            }
            set 
            { 
                isUserResponseRequired = value; 
            }
        }
    }
    #endregion
    #endregion

    #region Implementation of IBulkJobEntry Actions

    #region public class BulkJobEntryActionDeleteDocumentEntry : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to delete a BulkJobDocumentEntry in this Job.
    /// </summary>
    [Serializable]
    public class BulkJobEntryActionDeleteDocumentEntry : AbstractAction
    {
        // Used to delete the specified BulkJobDocumentEntry.
        private IBulkJobDocumentEntry documentEntry;

        #region  public BulkJobEntryActionDeleteDocumentEntry()

        public BulkJobEntryActionDeleteDocumentEntry(ObjectId id)
            : base(id)
        {
        }
        #endregion

        public IBulkJobDocumentEntry DocumentEntry
        {
            get 
            { 
                return documentEntry; 
            }
            set 
            {
                documentEntry = value;
            }
        }
    }
    #endregion

    #region public class BulkJobEntryActionGetActiveDocumentEntry : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the active BulkJobDocumentEntry in this Job.
    /// </summary>
    [Serializable]
    public class BulkJobEntryActionGetActiveDocumentEntry : AbstractAction
    {
        #region public BulkJobEntryActionGetActiveDocumentEntry()

        public BulkJobEntryActionGetActiveDocumentEntry(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobEntryActionGetStatus : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the status message for the job to display on the Bulk Job UI Block 
    /// page.
    /// </summary>
    [Serializable]
    public class BulkJobEntryActionGetStatus : AbstractAction
    {
        #region public BulkJobEntryActionGetStatus()

        public BulkJobEntryActionGetStatus(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobEntryActionGetWorkspace : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get a reference to the Workspace that overrides the user Workspace.
    /// <strong><i>Note:</i></strong> The override Workspace is set when the Workspace is selected prior to executing 
    /// the user action.
    /// </summary>
    [Serializable]
    public class BulkJobEntryActionGetWorkspace : AbstractAction
    {
        #region public BulkJobEntryActionGetWorkspace()

        public BulkJobEntryActionGetWorkspace(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobEntryGetDocuments : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the BulkJob document entry collection of documents and folders for
    /// this job.
    /// </summary>
    [Serializable]
    public class BulkJobEntryGetDocuments : AbstractAction
    {
        #region public BulkJobEntryGetDocuments()

        public BulkJobEntryGetDocuments(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobEntryGetParent : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get a reference to the IBulkJob that contains this entry.
    /// </summary>
    [Serializable]
    public class BulkJobEntryGetParent : AbstractAction
    {
        #region public BulkJobEntryGetParent()

        public BulkJobEntryGetParent(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobEntryGetPercentageComplete : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get a percentage complete value.
    /// </summary>
    [Serializable]
    public class BulkJobEntryGetPercentageComplete : AbstractAction
    {
        #region public BulkJobEntryGetPercentageComplete()

        public BulkJobEntryGetPercentageComplete(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobActionSetDummyBatchId : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to set the DummyBatchId.
    /// </summary>
    [Serializable]
    public class BulkJobActionSetDummyBatchId : AbstractAction
    {
        #region public BulkJobActionSetDummyBatchId()

        public BulkJobActionSetDummyBatchId(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Free-text value with no check here; it is null until set.
        /// </summary>
        public string DummyBatchId { get; set; }
    }
    #endregion

    #region public class BulkJobEntryGetSize : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the size in bytes of the files in this job 
    /// </summary>
    [Serializable]
    public class BulkJobEntryGetSize : AbstractAction
    {
        #region public BulkJobEntryGetSize()

        public BulkJobEntryGetSize(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobEntryGetTotalItems : AbstractAction
    /// <summary>
    /// Used by Agility to get the total number of items in this job.
    /// </summary>
    [Serializable]
    public class BulkJobEntryGetTotalItems : AbstractAction
    {
        #region public BulkJobEntryGetTotalItems()

        public BulkJobEntryGetTotalItems(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobEntryGetTotalItemsCompleted : AbstractAction
    /// <summary>
    /// Used by Agility to get the total number of items processed in this job.
    /// </summary>
    [Serializable]
    public class BulkJobEntryGetTotalItemsCompleted : AbstractAction
    {
        #region public BulkJobEntryGetTotalItemsCompleted()

        public BulkJobEntryGetTotalItemsCompleted(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region Implementation of IBulkJob Actions


    #region public class BulkJobGetActiveEntry : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get a reference to the Job Entry that is currently active.
    /// </summary>
    [Serializable]
    public class BulkJobGetActiveEntry : AbstractAction
    {
        #region public BulkJobGetActiveEntry()

        public BulkJobGetActiveEntry(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobGetBulkJobEntries : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get a collection of BulkJobEntry objects to display on the Bulk Job UI
    /// Block.
    /// </summary>
    [Serializable]
    public class BulkJobGetBulkJobEntries : AbstractAction
    {
        #region public BulkJobGetBulkJobEntries()

        public BulkJobGetBulkJobEntries(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobGetBulkOperationReport : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the Bulk Operation Report object from the Job.
    /// </summary>
    [Serializable]
    public class BulkJobGetBulkOperationReport : AbstractAction
    {
        #region public BulkJobGetBulkOperationReport()

        public BulkJobGetBulkOperationReport(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobGetPercentageComplete : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the percent complete for the Bulk Job.
    /// </summary>
    [Serializable]
    public class BulkJobGetPercentageComplete : AbstractAction
    {
        #region public BulkJobGetPercentageComplete()

        public BulkJobGetPercentageComplete(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobGetQueueSize : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the size of the BulkJob queue to display in the Bulk Jobs UI Block.
    /// </summary>
    [Serializable]
    public class BulkJobGetQueueSize : AbstractAction
    {
        #region public BulkJobGetQueueSize()

        public BulkJobGetQueueSize(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class BulkJobGetTimeRemaining : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the approximate time remaining on the Bulk Job (combined time of
    /// remaining jobs).
    /// </summary>
    [Serializable]
    public class BulkJobGetTimeRemaining : AbstractAction
    {
        #region public BulkJobGetTimeRemaining()

        public BulkJobGetTimeRemaining(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region Implementation of FileDownloadResponse/IFileDownloadResponse Actions

    #region public class DownloadDocResponseActionDownloadPath : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the local path where the file represented by the
    /// IFileDownloadResponse was downloaded to.
    /// </summary>
    [Serializable]
    public class DownloadDocResponseActionDownloadPath : AbstractAction
    {
        #region  public DownloadDocResponseActionDownloadPath()

        public DownloadDocResponseActionDownloadPath(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class DownloadDocResponseActionErrorCode : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the error code associated with the error message that may have been 
    /// returned for the file that was downloaded.
    /// </summary>
    [Serializable]
    public class DownloadDocResponseActionErrorCode : AbstractAction
    {
        #region public DownloadDocResponseActionErrorCode()

        public DownloadDocResponseActionErrorCode(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class DownloadDocResponseActionErrorMessage : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the error message that may has been returned for the file that was
    /// downloaded.
    /// </summary>
    [Serializable]
    public class DownloadDocResponseActionErrorMessage : AbstractAction
    {
        #region public DownloadDocResponseActionErrorMessage()

        public DownloadDocResponseActionErrorMessage(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class DownloadDocResponseActionPercentage : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the percent complete value of a file download currently in 
    /// progress.
    /// </summary>
    [Serializable]
    public class DownloadDocResponseActionPercentage : AbstractAction
    {
        #region public DownloadDocResponseActionPercentage()

        public DownloadDocResponseActionPercentage(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class DownloadDocResponseActionStatus : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the download status of the file represented by the DownloadDocument
    /// associated with this DownloadDocResponse.
    /// </summary>
    [Serializable]
    public class DownloadDocResponseActionStatus : AbstractAction
    {
        #region public DownloadDocResponseActionStatus()

        public DownloadDocResponseActionStatus(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region Implementation of IDownloadJob Actions

    #region public class DownloadJobActionGetOptions : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the FileDownloadOptions object associated with this DownloadJob.
    /// </summary>
    [Serializable]
    public class DownloadJobActionGetOptions : AbstractAction
    {
        #region public DownloadJobActionGetOptions()

        public DownloadJobActionGetOptions(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class DownloadJobActionSetOptions : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to set the FileDownloadOptions object associated with this DownloadJob.
    /// </summary>
    [Serializable]
    public class DownloadJobActionSetOptions : AbstractAction
    {
        /// <summary>
        /// Null until assigned; the action carries whatever options object the caller supplies.
        /// </summary>
        private FileDownloadOptions fileDownloadOptions;

        #region public DownloadJobActionSetOptions()

        public DownloadJobActionSetOptions(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// The FileDownloadOptions object to be associated with this DownloadJob.
        /// </summary>
        public FileDownloadOptions FileDownloadOptions 
        { 
            get
            {
                return fileDownloadOptions;
            }
            set
            {
                fileDownloadOptions = value;
            }
        }
    }
    #endregion
    #endregion
        
    #region Implementation of IDownloadDocument Actions



    #region public class BulkJobDocumentEntryGetPercentageComplete : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the percentage value of the file that has been downloaded.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryGetPercentageComplete : AbstractAction
    {
        #region public BulkJobDocumentEntryGetPercentageComplete()

        public BulkJobDocumentEntryGetPercentageComplete(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region Implementation of IDownloadQueueDirtyObject Actions

    #region public class DownloadQueueDirtyObjectGetBO : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the BusinessObject associated with this DownloadQueueDirtyObject.
    /// </summary>
    [Serializable]
    public class DownloadQueueDirtyObjectGetBO : AbstractAction
    {
        #region public DownloadQueueDirtyObjectGetBO()

        public DownloadQueueDirtyObjectGetBO(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region Implementation of User Actions


    #region public class UserActionGetDownloadJob : AbstractAction
    /// <summary>
    /// Used by the Agility to get the current DownloadJob for the user session.
    /// </summary>
    [Serializable]
    public class UserActionGetDownloadJob : AbstractAction
    {
        #region UserActionGetDownloadJob

        public UserActionGetDownloadJob(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class UserActionGetPrintJob : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the DownloadPrintJob for the user session.
    /// </summary>
    [Serializable]
    public class UserActionGetPrintJob : AbstractAction
    {
        /// <summary>
        /// The constructor does not set this; it stays null unless a caller assigns it.
        /// </summary>
        private IDownloadJob downloadJob;

        #region public UserActionGetPrintJob()

        public UserActionGetPrintJob(ObjectId id)
            : base(id)
        {
        }
        #endregion

        public IDownloadJob DownloadJob
        {
            get { return downloadJob; }
            set { downloadJob = value; }
        }
    }
    #endregion
    #endregion

    #region Implementation of IFolder Actions

    #region public class CanCreateFolderAction : AbstractAction,IUndoIgnoreAction
    /// <summary>
    /// Used by the framework in the implementation to determine whether the current user can create a folder in the 
    /// selected location.
    /// </summary>
    [Serializable]
    public class CanCreateFolderAction : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// The Id in the base class names the acting object, and DestinationObject names the target
        /// location. Both are ObjectIds.
        /// </summary>
        private ObjectId destinationObject;

        #region public CanCreateFolderAction()

        public CanCreateFolderAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        public ObjectId DestinationObject
        {
            get
            {
                return destinationObject;
            }
            set
            {
                destinationObject = value;
            }
        }
    }
    #endregion

    #region public class CanCreatePlaceholderAction : AbstractAction,IUndoIgnoreAction
    /// <summary>
    /// Used by the framework to determine whether a placeholder can be created in the current location.
    /// </summary>
    [Serializable]
    public class CanCreatePlaceholderAction : AbstractAction, IUndoIgnoreAction
    {
        private ObjectId destinationObject;

        #region public CanCreatePlaceholderAction()

        public CanCreatePlaceholderAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        public ObjectId DestinationObject
        {
            get
            {
                return destinationObject;
            }
            set
            {
                destinationObject = value;
            }
        }
    }
    #endregion

    #region public class CanCreatePublicationAction : AbstractAction,IUndoIgnoreAction
    /// <summary>
    /// Used by the framework to determine whether a publication can be created in the current location.
    /// </summary>
    [Serializable]
    public class CanCreatePublicationAction : AbstractAction, IUndoIgnoreAction
    {
        private ObjectId destinationObject;

        #region public CanCreatePublicationAction()

        public CanCreatePublicationAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        public ObjectId DestinationObject
        {
            get
            {
                return destinationObject;
            }
            set
            {
                destinationObject = value;
            }
        }
    }
    #endregion

    #region public class FolderActionAddIndex : AbstractAction
    /// <summary>
    /// Used by the framework to index a folder location.
    /// </summary>
    [Serializable]
    public class FolderActionAddIndex : AbstractAction
    {
        #region public FolderActionAddIndex()

        public FolderActionAddIndex(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region Implementation of IContent Actions

    #region public class ContentActionGetAvailActions : AbstractAction,IUndoIgnoreAction
    /// <summary>
    /// Used by Agility to get the available actions for a content item, so that they
    /// can be displayed on the Action bar.
    /// </summary>
    [Serializable]
    public class ContentActionGetAvailActions : AbstractAction, IUndoIgnoreAction
    {
        private string newName;

        /// <summary>
        /// Readonly and set only in the constructor. The array reference itself is kept, so later
        /// changes to the caller's array show up here.
        /// </summary>
        private readonly IBusinessObject[] contentIds;

        /// <summary>
        /// An array of content id(s) to check for the available action.
        /// </summary>
        public IBusinessObject[] ContentIds
        {
            get
            {
                return contentIds;
            }
        }

        public string NewName
        {
            get
            {
                return (newName);
            }
            set
            {
                this.newName = value;
            }
        }

        #region public ContentActionGetAvailActions()

        public ContentActionGetAvailActions(ObjectId id, IBusinessObject[] contentIds)
            : base(id)
        {
            this.contentIds = contentIds;
        }
        #endregion
    }
    #endregion

    #region public class ContentActionGetPermission : AbstractAction,IUndoIgnoreAction
    /// <summary>
    /// Used by Agility to get permission for the item with the specified Id.
    /// </summary>
    [Serializable]
    public class ContentActionGetPermission : AbstractAction, IUndoIgnoreAction
    {
        #region public ContentActionGetPermission()

        public ContentActionGetPermission(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class ContentActionHasStatus : AbstractAction,IUndoIgnoreAction
    /// <summary>
    /// Used by Agility to determine if the content referenced by the Id has been
    /// performed locally.
    /// </summary>
    [Serializable]
    public class ContentActionHasStatus : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Typed as System.ValueType, so whatever value type is assigned is boxed; readers must
        /// cast it back to the expected type.
        /// </summary>
        private System.ValueType localChangeStatus;

        public System.ValueType LocalChangeStatus
        {
            get
            {
                return (localChangeStatus);
            }
            set
            {
                this.localChangeStatus = value;
            }
        }

        #region public ContentActionHasStatus()

        public ContentActionHasStatus(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class ContentActionUnIndex : AbstractAction
    /// <summary>
    /// Used by Agility to mark the content referenced by the Id as not being indexed.
    /// </summary>
    [Serializable]
    public class ContentActionUnIndex : AbstractAction
    {
        #region public ContentActionUnIndex()

        public ContentActionUnIndex(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion

    #region public class ContentActionValidateIndexing : AbstractAction
    /// <summary>
    /// Used by Agility to validate the name to be applied when indexing occurs.
    /// </summary>
    [Serializable]
    public class ContentActionValidateIndexing : AbstractAction
    {
        private string newIndex;

        public string NewIndex
        {
            get
            {
                return (newIndex);
            }
            set
            {
                this.newIndex = value;
            }
        }


        #region public ContentActionValidateIndexing()

        public ContentActionValidateIndexing(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region Implementation of ICopyDocument Actions

    #region public class CopyDocumentActionGetReviewResults : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to get the preview of the import.
    /// </summary>
    [Serializable]
    public class CopyDocumentActionGetReviewResults : AbstractAction
    {
        #region public List InputData


        /// <summary>
        /// Null until assigned, since the constructor does not create the list.
        /// </summary>
        public System.Collections.Generic.List<CopyDocumentInputData> InputData { get; set; }


        #endregion

        #region public CopyDocumentActionGetReviewResults()

        public CopyDocumentActionGetReviewResults(ObjectId id)
            : base(id)
        {

        }

        #endregion


    }
    #endregion

    #region public class CopyDocumentActionImportResults : AbstractAction
    /// <summary>
    /// Used by Agility in the implementation to import the results of the duplicatecheck.
    /// </summary>
    [Serializable]
    public class CopyDocumentActionImportResults : AbstractAction
    {
        #region public string DocumentPath


        /// <summary>
        /// The review results, document path and custom columns are all null until set; the
        /// constructor leaves them unset.
        /// </summary>
        public System.Collections.Generic.List<CopyDocumentReviewResult> ReviewResults { get; set; }

        public string DocumentPath { get; set; }


        public System.Collections.Generic.List<string> CustomFieldColumns { get; set; }



        #endregion

        #region public CopyDocumentActionImportResults()

        public CopyDocumentActionImportResults(ObjectId id)
            : base(id)
        {

        }

        #endregion
    }
    #endregion
    #endregion




    #region Implementation of IWorkspace Actions

    #region public class FolderActionWorkspace : AbstractAction
    /// <summary>
    /// Used by agility to display the documents contained in the specified workspace.
    /// </summary>
    [Serializable]
    public class FolderActionWorkspace : AbstractAction
    {
        #region public FolderActionWorkspace()

        public FolderActionWorkspace(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
    #endregion
    #endregion


    #region Implementation for MasterUser upload

    #region public class GetImportMasterUserListAction : AbstractAction
    /// <summary>
    /// Get the detail of the imported import user file
    /// </summary>
    [Serializable]
    public class GetImportMasterUserListAction : AbstractAction
    {
        public GetImportMasterUserListAction(ObjectId id)
            : base(id)
        {

        }
    }
    #endregion
    #endregion


    #region Implementation of SyncJob Actions
    /// <summary>
    /// The sync job actions carry no extra data apart from the set action's flag.
    /// </summary>
    [Serializable]
    public class SyncJobActionGetId : AbstractAction
    {
        public SyncJobActionGetId(ObjectId id)
            : base(id)
        {
        }
    }

    [Serializable]
    public class SyncJobActionGetIsSentAnalyticsData : AbstractAction
    {
        public SyncJobActionGetIsSentAnalyticsData(ObjectId id)
            : base(id)
        {
        }
    }
    [Serializable]
    public class SyncJobActionSetIsSentAnalyticsData : AbstractAction
    {
        public SyncJobActionSetIsSentAnalyticsData(ObjectId id)
            : base(id)
        {
        }

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool IsSentAnalyticsData { get; set; }
    }
    #endregion

    #region User - BulkActions

    [Serializable]
    public class UserActionAcceptCurrentWSAgreement : AbstractAction
    {
         /// <summary>
         /// Held as a string id, not an ObjectId; the base Id still names the acting object.
         /// </summary>
         private string workspaceId;
        public UserActionAcceptCurrentWSAgreement(ObjectId id)
            : base(id)
        {
        }
        public string WorkspaceId
        {
            get
            {
                return workspaceId;
            }
            set
            {
                workspaceId = value;
            }
        }

    }
    #endregion

    /// <summary>
    /// Implementation for UserActionBulkUpdateWorkspaces
    /// </summary>
    [Serializable]
    public class UserActionBulkUpdateWorkspaces : AbstractAction
    {
        #region "BulkUpdateWorkspaces"

        /// <summary>
        /// To add selected workspaces 
        /// </summary>
        public IWorkspace[] workspaceList { get; set; }

        public UserActionBulkUpdateWorkspaces(ObjectId id)
            : base(id)
        { 
        }

        #endregion "Initialize"
    }

    /// <summary>
    /// Implementation for UserActionCheckFileExccedsMaxLimit
    /// </summary>
    [Serializable]
    public class UserActionCheckFileExccedsMaxLimit : AbstractAction
    {
        #region "No File size error"

        private string file;
        /// <summary>
        /// Defaults to false, so a file is treated as non-DCN unless the caller sets it.
        /// </summary>
        private Boolean isDCN;

        public UserActionCheckFileExccedsMaxLimit(ObjectId id)
            : base(id)
        { 
        }
        /// <summary>
        /// file with full path to be checked
        /// </summary>
        public string File
        {
            get
            {
                return file;
            }
            set
            {
                file = value;
            }
        }
        /// <summary>
        /// whether it is a DCN file to be checked
        /// </summary>
        public Boolean IsDCN
        {
            get
            {
                return isDCN;
            }
            set
            {
                isDCN = value;
            }
        }
        #endregion "No File size error"
    }

    /// <summary>
    /// Implementation for UserActionCheckFilesExceedsMaxLimit
    /// </summary>
    [Serializable]
    public class UserActionCheckFilesExceedsMaxLimit : AbstractAction
    {
        #region "No files size error"
        /// <summary>
        /// Null until assigned; the array reference is stored as given.
        /// </summary>
        private string[] files;

        private Boolean isDCN;
        public UserActionCheckFilesExceedsMaxLimit(ObjectId id)
            : base(id)
        { 
        }
        public string[] Files
        {
            get
            {
                return files;
            }
            set
            {
                files = value;
            }
        }
        /// <summary>
        /// Whether DCN file is processed
        /// </summary>
        public Boolean IsDCN
        {
            get
            {
                return isDCN;
            }
            set
            {
                isDCN = value;
            }
        }
        #endregion "No files size error"
    }

    /// <summary>
    /// Implementation for UserActionClearAllWorkspacesFromCache
    /// </summary>
    [Serializable]
    public class UserActionClearAllWorkspacesFromCache : AbstractAction
    {
        #region "ClearAllWorkspacesFromCache"
        public UserActionClearAllWorkspacesFromCache(ObjectId id)
            : base(id)
        { 
        }
        #endregion "ClearAllWorkspacesFromCache"
    }
}
