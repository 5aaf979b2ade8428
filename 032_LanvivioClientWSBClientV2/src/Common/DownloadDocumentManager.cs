/*
 * Runs document downloads one at a time from a process-wide queue and reports progress through an
 * event. AddDocumentToQueue filters out duplicates and enqueues the request. When no run is
 * active, it starts ProcessDownload on the caller's own thread, which then drains the queue and
 * polls each download once a second. The two methods share the in-flight document ids and the
 * isProcessing flag. CurrentUser must be set and online before anything is downloaded.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

namespace Lanvivio.Client.WSBClientV2.Common
{
    public sealed class DownloadDocumentManager
    {
        public delegate void DocumentProgressHandler(DownloadManagerEventArgs args);

        private static readonly DownloadDocumentManager instance = new DownloadDocumentManager();

        /// <summary>
        /// Ids of the document being downloaded, reset to empty after each item; while they are
        /// set, a request for that same document is refused.
        /// </summary>
        string currentDocumentId = string.Empty;
        string currentWorkspaceId = string.Empty;
        /// <summary>
        /// Each entry holds the download response, the target folder passed to
        /// DownloadSingleDocument, and whether to open the file when it is done.
        /// </summary>
        ConcurrentQueue<Tuple<IDownloadDocumentResponse, string,bool>> downloadQueue = new ConcurrentQueue<Tuple<IDownloadDocumentResponse, string, bool>>();

        private bool isProcessing = false;

        public IUser CurrentUser { get; set; }

        public event DocumentProgressHandler DocumentProgressEvent;

        private DownloadDocumentManager()
        {
        }

        public static DownloadDocumentManager Instance
        {
            get
            {
                return instance;
            }
        }
        
        public void AddDocumentToQueue(IDownloadDocumentResponse downloadDocumentResponse, string folderPath, bool openDoc)
        {
            try
            {
                // A request is accepted only when it has both ids, is not the document currently
                // downloading, and is not already queued. Ids are compared ignoring case, so "ABC"
                // and "abc" count as the same document. Rejected requests and any exception here
                // are dropped silently.
                if (downloadDocumentResponse != null && !string.IsNullOrEmpty(downloadDocumentResponse.WorkspaceId) && !string.IsNullOrEmpty(downloadDocumentResponse.DocumentId) &&
                        (string.Compare(downloadDocumentResponse.WorkspaceId, currentWorkspaceId, true) != 0 || string.Compare(downloadDocumentResponse.DocumentId, currentDocumentId, true) != 0) && !downloadQueue.Any(x => string.Compare(x.Item1.WorkspaceId, downloadDocumentResponse.WorkspaceId, true) == 0 && string.Compare(x.Item1.DocumentId, downloadDocumentResponse.DocumentId, true) == 0))
                {
                    downloadQueue.Enqueue(new Tuple<IDownloadDocumentResponse, string, bool>(downloadDocumentResponse, folderPath, openDoc));
                    // ProcessDownload runs synchronously, so this call returns only after the
                    // queue is drained or the user goes offline.
                    if (!isProcessing)
                        ProcessDownload();
                }
            }
            catch
            {
            }
        }

        public bool IsDownloadInProgress
        {
            get
            {
                return isProcessing;
            }

        }

        private void ProcessDownload()
        {
            if (isProcessing)
                return;

            isProcessing = true;
            // The loop stops when the queue is empty, CurrentUser is null or the user is not
            // Online. Items left behind wait until the next AddDocumentToQueue starts another run.
            while ((downloadQueue != null) && downloadQueue.Count > 0 && CurrentUser != null && CurrentUser.NetWorkStatus == NetWorkStatus.Online)
            {
                Tuple<IDownloadDocumentResponse, string, bool> downloadDocumentRequest = null;

                downloadQueue.TryDequeue(out downloadDocumentRequest);

                if (downloadDocumentRequest != null)
                {
                    try
                    {
                        currentWorkspaceId = downloadDocumentRequest.Item1.WorkspaceId;
                        currentDocumentId = downloadDocumentRequest.Item1.DocumentId;
                        //Notify start of document download
                        DownloadManagerEventArgs downloadEventArgs = new DownloadManagerEventArgs() { CurrentDocument = downloadDocumentRequest.Item1.DocumentName, PendingDocuments = downloadQueue.Count, Percentage = 0 };
                        // PendingDocuments counts what remains after the dequeue: with three
                        // requests queued, the first one reports 2.
                        DocumentProgressEvent(downloadEventArgs);
                        //Download doc
                        if (CurrentUser.DownloadSingleDocument(downloadDocumentRequest.Item1, downloadDocumentRequest.Item2))
                        {
                            // Polls Status once a second, raising a progress event with the
                            // current Percentage each time, until Status becomes COMPLETED or
                            // ERROR. If DownloadSingleDocument returns false, only the start event
                            // is raised for that item.
                            while ((downloadDocumentRequest.Item1.Status != ProcessingStatus.COMPLETED) && (downloadDocumentRequest.Item1.Status != ProcessingStatus.ERROR))
                            {
                                DownloadManagerEventArgs downloadIntervalEventArgs = new DownloadManagerEventArgs() { CurrentDocument = downloadDocumentRequest.Item1.DocumentName, PendingDocuments = downloadQueue.Count, Percentage = downloadDocumentRequest.Item1.Percentage };
                                DocumentProgressEvent(downloadIntervalEventArgs);

                                Thread.Sleep(1000);
                            }

                            // A non-empty DownloadPath counts as success and turns on the open
                            // link; otherwise the event carries the ErrorCode and an empty path.
                            if (!string.IsNullOrEmpty(downloadDocumentRequest.Item1.DownloadPath))
                            {
                                DownloadManagerEventArgs downloadCompletedEventArgs = new DownloadManagerEventArgs() { CurrentDocument = downloadDocumentRequest.Item1.DocumentName, Percentage = 100, OpenDocument = downloadDocumentRequest.Item3, ShowOpenLink = true, DocumentDownloadPath = downloadDocumentRequest.Item1.DownloadPath, PendingDocuments = downloadQueue.Count };
                                DocumentProgressEvent(downloadCompletedEventArgs);
                            }
                            else
                            {
                                DownloadManagerEventArgs downloadErrorEventArgs = new DownloadManagerEventArgs() { CurrentDocument = downloadDocumentRequest.Item1.DocumentName, Percentage = 100, OpenDocument = false, ShowOpenLink = false, DocumentDownloadPath = string.Empty, ErrorCode = downloadDocumentRequest.Item1.ErrorCode, PendingDocuments = downloadQueue.Count };
                                DocumentProgressEvent(downloadErrorEventArgs);
                            }                                
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Cleared in finally, so a download that fails or throws does not keep
                        // blocking a new request for the same document.
                        currentDocumentId = string.Empty;
                        currentWorkspaceId = string.Empty;
                    }
                }
            }
            isProcessing = false;
        }
    }
}
