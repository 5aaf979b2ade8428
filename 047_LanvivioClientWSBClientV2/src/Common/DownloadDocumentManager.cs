/*
 * Queues document download requests in one process-wide instance and downloads them one at a time,
 * reporting progress through DocumentProgressEvent. AddDocumentToQueue drops requests without ids
 * and duplicates of the current or queued document. When nothing is running, it calls
 * ProcessDownload on the caller's own thread, so that thread stays busy until the queue drains.
 * ProcessDownload has CurrentUser start each download, polls the response's Status every second
 * and finally raises a success event with the path or a failure event with error details.
 * isProcessing and the current workspace and document ids are plain fields that both methods read
 * and write.
 */
using System.Threading;
using System;
using System.Collections.Concurrent;
using System.Linq;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.Common
{
    public sealed class DownloadDocumentManager
    {
        /// <summary>
        /// Handlers receive one args object per notification: a start event, one event per poll and
        /// one final event for each document.
        /// </summary>
        public delegate void DocumentProgressHandler(DownloadManagerEventArgs args);
        /// <summary>
        /// Assigned once in the static constructor, which runs before the first use of Instance.
        /// </summary>
        private static readonly DownloadDocumentManager instance;
        /// <summary>
        /// Each entry holds three items. Item1 is the download response, which is also polled for
        /// status. Item2 is the target folder passed to the download call. Item3 is whether to open
        /// the document when done.
        /// </summary>
        private ConcurrentQueue<Tuple<IDownloadDocumentResponse, string, bool>> downloadQueue = 
            new ConcurrentQueue<Tuple<IDownloadDocumentResponse, string, bool>>();
        /// <summary>
        /// Set true for the whole drain loop. AddDocumentToQueue uses it to decide whether to start
        /// processing, and IsDownloadInProgress reports it.
        /// </summary>
        private bool isProcessing = false;
        /// <summary>
        /// This and currentWorkspaceId identify the document being downloaded. Both are empty
        /// between items, which lets duplicate checks and IsDownloadInProgressFor tell an active
        /// download apart from a queued one.
        /// </summary>
        string currentDocumentId = string.Empty;
        string currentWorkspaceId = string.Empty;
        
        static DownloadDocumentManager()
        {
            instance = new DownloadDocumentManager();
        }

        private DownloadDocumentManager()
        {
        }

        public static DownloadDocumentManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Must be set, and its network status must be Online, before processing can run. Otherwise
        /// the loop exits at once and queued items wait until a later add of a different document
        /// starts processing again.
        /// </summary>
        public IUser CurrentUser { get; set; }

        /// <summary>
        /// Ignores a null response or one with an empty workspace or document id. The empty catch
        /// swallows any exception, including those raised during the synchronous processing call
        /// below, so failures never reach the caller.
        /// </summary>
        public void AddDocumentToQueue(IDownloadDocumentResponse downloadDocumentResponse, string folderPath, bool openDoc)
        {
            try
            {
                if (downloadDocumentResponse != null && !string.IsNullOrEmpty(downloadDocumentResponse.WorkspaceId) &&
                    !string.IsNullOrEmpty(downloadDocumentResponse.DocumentId))
                {
                    // Comparisons ignore case, so a request for the document currently downloading
                    // is dropped even if the ids differ only in letter case.
                    if (string.Compare(downloadDocumentResponse.WorkspaceId, currentWorkspaceId, true) != 0 ||
                        string.Compare(downloadDocumentResponse.DocumentId, currentDocumentId, true) != 0)
                    {
                        // Any enumerates a snapshot of the concurrent queue. A matching workspace
                        // and document pair already waiting means the request is dropped, along
                        // with its folder path and openDoc flag.
                        if (!downloadQueue.Any(x => string.Compare(x.Item1.WorkspaceId, downloadDocumentResponse.WorkspaceId, true) == 0 &&
                            string.Compare(x.Item1.DocumentId, downloadDocumentResponse.DocumentId, true) == 0))
                        {
                            downloadQueue.Enqueue(new Tuple<IDownloadDocumentResponse, string, bool>(downloadDocumentResponse, folderPath, openDoc));
                            if (!isProcessing)
                            {
                                // Runs on this thread and returns only when the queue is empty,
                                // the user is null or the user goes offline. Adds made from other
                                // threads meanwhile only enqueue, because isProcessing is already
                                // true.
                                ProcessDownload();
                            }
                        }
                    }
                }
            }
            catch { }
        }

        
        public event DocumentProgressHandler DocumentProgressEvent;

        public bool IsDownloadInProgress
        {
            get
            {
                return isProcessing;
            }
        }

        /// <summary>
        /// True while a document of the given workspace is being downloaded.
        /// </summary>
        public bool IsDownloadInProgressFor(string workspaceId)
        {
            // Example: while a document from workspace "WS1" is downloading,
            // IsDownloadInProgressFor("ws1") returns true. Between items the current id is empty,
            // so the result is false.
            return isProcessing && string.Compare(currentWorkspaceId, workspaceId, true) == 0;
        }

        private void ProcessDownload()
        {
            // Guards against a second drain loop starting while one is already running.
            if (isProcessing)
            {
                return;
            }
            isProcessing = true;
            // The condition is checked again before each item. If the user goes offline, the loop
            // stops after the current document and the rest stay queued.
            while (downloadQueue != null && downloadQueue.Count > 0 && CurrentUser != null && CurrentUser.NetWorkStatus == NetWorkStatus.Online)
            {
                Tuple<IDownloadDocumentResponse, string, bool> docToBeDownloaded = null;
                // If TryDequeue fails, docToBeDownloaded stays null and the loop simply retries
                // the condition.
                downloadQueue.TryDequeue(out docToBeDownloaded);
                if (docToBeDownloaded != null)
                {
                    try
                    {
                        // The ids are set before any event is raised, so handlers that call
                        // IsDownloadInProgressFor see this document as active.
                        currentWorkspaceId = docToBeDownloaded.Item1.WorkspaceId;
                        currentDocumentId = docToBeDownloaded.Item1.DocumentId;
                        DownloadManagerEventArgs initialNotification = new DownloadManagerEventArgs();
                        initialNotification.CurrentDocument = docToBeDownloaded.Item1.DocumentName;
                        initialNotification.PendingDocuments = downloadQueue.Count;
                        initialNotification.Percentage = 0;
                        // The event is invoked without a null check, so a handler must be
                        // subscribed before documents are added. With none subscribed, this line
                        // throws, the catch skips the item and its download never starts.
                        DocumentProgressEvent(initialNotification);
                        // Starts the download into the folder in Item2. A false return ends this
                        // item with no further events, not even a failure notification.
                        if (CurrentUser.DownloadSingleDocument(docToBeDownloaded.Item1, docToBeDownloaded.Item2))
                        {
                            // Polls until Status becomes Completed or Partially. Any other status,
                            // a stalled one included, keeps this loop and the calling thread
                            // running.
                            while (true)
                            {
                                if (docToBeDownloaded.Item1.Status == ProcessingStatus.Completed || docToBeDownloaded.Item1.Status == ProcessingStatus.Partially)
                                {
                                    break;
                                }
                                DownloadManagerEventArgs progressNotification = new DownloadManagerEventArgs();
                                progressNotification.CurrentDocument = docToBeDownloaded.Item1.DocumentName;
                                progressNotification.PendingDocuments = downloadQueue.Count;
                                progressNotification.Percentage = docToBeDownloaded.Item1.Percentage;
                                DocumentProgressEvent(progressNotification);
                                // The one-second sleep sets how often progress events are raised
                                // and blocks the thread that called AddDocumentToQueue.
                                Thread.Sleep(1000);
                            }
                            // A non-empty DownloadPath counts as success, even when Status is
                            // Partially.
                            if (!string.IsNullOrEmpty(docToBeDownloaded.Item1.DownloadPath))
                            {
                                DownloadManagerEventArgs endNotificationSuccess = new DownloadManagerEventArgs();
                                endNotificationSuccess.CurrentDocument = docToBeDownloaded.Item1.DocumentName;
                                endNotificationSuccess.Percentage = 100;
                                // Copies Item3 from the queued request, so the handler can open
                                // the file at DocumentDownloadPath.
                                endNotificationSuccess.OpenDocument = docToBeDownloaded.Item3;
                                endNotificationSuccess.ShowOpenLink = true;
                                endNotificationSuccess.DocumentDownloadPath = docToBeDownloaded.Item1.DownloadPath;
                                endNotificationSuccess.PendingDocuments = downloadQueue.Count;
                                DocumentProgressEvent(endNotificationSuccess);
                            }
                            else
                            {
                                // The failure event carries the response's ErrorCode and
                                // ErrorMessage, and has no path and no open link.
                                DownloadManagerEventArgs endNotificationError = new DownloadManagerEventArgs();
                                endNotificationError.CurrentDocument = docToBeDownloaded.Item1.DocumentName;
                                endNotificationError.Percentage = 100;
                                endNotificationError.OpenDocument = false;
                                endNotificationError.ShowOpenLink = false;
                                endNotificationError.DocumentDownloadPath = string.Empty;
                                endNotificationError.ErrorCode = docToBeDownloaded.Item1.ErrorCode;
                                endNotificationError.ErrorMessage = docToBeDownloaded.Item1.ErrorMessage;
                                endNotificationError.PendingDocuments = downloadQueue.Count;
                                DocumentProgressEvent(endNotificationError);
                            }
                        }
                    }
                    catch { continue; }
                    finally
                    {
                        // The finally block clears both ids after every item, including items
                        // skipped by the catch, so stale ids never block later requests for the
                        // same document.
                        currentDocumentId = string.Empty;
                        currentWorkspaceId = string.Empty;
                    }
                }
            }
            // Cleared only after the loop ends, so the next AddDocumentToQueue call can start a
            // new drain.
            isProcessing = false;

        }
    }
}
