/*
 * Downloads documents from the ARC service, either as one stream or as byte ranges fetched in
 * parallel and merged into a single file. DownloadSingleDocumentByteRange runs the same pre-check
 * as DownloadSingleDocument and splits the document size into ranges. It queues one
 * DownloadDocByteRangeImpl call per range on Parallel.Invoke, while AggregateFileChunks runs on
 * its own thread and appends the numbered temp chunk files, in order, to a uniquely named target
 * file. All these threads share one response object: a Failed status stops the remaining chunks
 * and the merge, and the final Percentage and Status decide success. Workspace helpers check
 * agreements and build a workspace object from its metadata.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using Lanvivio.Common.Utilities.BusinessObject.Storage;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.FileTransfer;
using Lanvivio.Common;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.BusinessObject.Interface;
using System.Threading.Tasks;
using System.Threading;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : Arc.CommunicationManager.ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Byte Range Parallel Download
        /// <summary>
        /// Unlike DownloadSingleDocument, this needs a positive DocumentSize, because the chunk
        /// count is derived from it. It blocks until every chunk task and the merge thread have
        /// finished. The outcome is written into downloadDocumentResponse's Status, Percentage,
        /// ErrorCode and DownloadPath.
        /// </summary>
        public bool DownloadSingleDocumentByteRange(IDownloadDocumentResponse downloadDocumentResponse, string folderPath, Context context)
        {
            bool success = false;
            // The context is bound for the calling thread only; each chunk task binds it again on
            // its own worker thread.
            if (context != null)
                context.bind();

            if (downloadDocumentResponse != null && !string.IsNullOrEmpty(folderPath))
            {
                // A missing workspace id, document id or name, or a size of zero or less, skips
                // the whole download and leaves the response untouched.
                if (!(string.IsNullOrEmpty(downloadDocumentResponse.WorkspaceId) || string.IsNullOrEmpty(downloadDocumentResponse.DocumentId) ||
                    string.IsNullOrEmpty(downloadDocumentResponse.DocumentName) || downloadDocumentResponse.DocumentSize <= 0))
                {
                    // Initial pre-check (ILViewer enabled check etc. - same as DownloadSingleDocument)
                    bool isPreCheckPassed = false;
                    string errorCode = string.Empty;
                    try
                    {
                        bool isProtectedDownload = false;
                        if (context.User != null)
                        {
                            // An IRM-protected document counts as a protected download for the
                            // pre-check only when its workspace converts IRM documents to PDF.
                            Lanvivio.Common.BusinessObject.Interface.IWorkspace wspace = context.User.GetWorkspaceById(downloadDocumentResponse.WorkspaceId);
                            if (wspace != null && wspace.ConvertIRMDocsToPDF && downloadDocumentResponse.IsIRMProtected)
                                isProtectedDownload = true;
                        }

                        // The flag is cleared before the pre-check so a value left by an earlier
                        // call cannot refuse this download; if it is true afterwards, the download
                        // is refused with the ILViewer error code.
                        isILViewerEnabled = false;
                        isPreCheckPassed = DownloadDocumentPreCheck(downloadDocumentResponse.WorkspaceId, downloadDocumentResponse.DocumentId, downloadDocumentResponse.VersionNumber, isProtectedDownload, "native");

                        if (isILViewerEnabled)
                            throw new WebServiceCommunicationException { ErrorCode = "ILViewer_Download_Faiure" };
                    }
                    catch (SessionExpiredException expiredException)
                    {
                        ILCException.HandleException(expiredException);
                        // Session expiry is the only pre-check error that is rethrown; every other
                        // exception is turned into a failed response below.
                        throw expiredException;
                    }
                    catch (WebServiceCommunicationException webServiceException)
                    {
                        isPreCheckPassed = false;
                        // The service's own error code is kept so it reaches the response; other
                        // exceptions leave errorCode empty and get the generic code below.
                        errorCode = webServiceException.ErrorCode;
                        ILCException.HandleException(webServiceException);
                    }
                    catch (Exception ex)
                    {
                        isPreCheckPassed = false;
                        ILCException.HandleException(ex);
                    }

                    if (!isPreCheckPassed)
                    {
                        // The generic code covers a pre-check that returned false or threw
                        // something other than a service exception.
                        if (string.IsNullOrEmpty(errorCode))
                            errorCode = "IL_ARC_400_0_0_0";

                        ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                        ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Failed;
                        ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = errorCode;
                        ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = string.Empty;
                        // Returns before any configuration is read or any request is sent, with
                        // the response already final: Percentage 100, Failed and no path.
                        return false;
                    }

                    // Read configuration values for temp session token and chunk size
                    bool useTempSessionToken = false;
                    // A missing or unparsable value leaves useTempSessionToken false, so each
                    // chunk request uses the normal session token.
                    string useTempSessionTokenString = BusinessConfiguration.GetConfigurationValue("UseTempSessionTokenForDL");
                    if (!string.IsNullOrEmpty(useTempSessionTokenString))
                        bool.TryParse(useTempSessionTokenString, out useTempSessionToken);

                    long byteRangeChunkSize = 0;
                    string chunkSizeConfigValue = BusinessConfiguration.GetConfigurationValue("ByteRangeChunkSize");
                    if (!string.IsNullOrEmpty(chunkSizeConfigValue))
                        long.TryParse(chunkSizeConfigValue, out byteRangeChunkSize);
                    // TryParse sets the out value to 0 when parsing fails, so a missing,
                    // unparsable, zero or negative setting falls back to 100 MB chunks.
                    if (byteRangeChunkSize <= 0)
                        byteRangeChunkSize = 104857600; // 100 MB

                    int parallelThreads = 0;
                    string parallelThreadsConfigValue = BusinessConfiguration.GetConfigurationValue("ByteRangeParallelThreads");
                    if (!string.IsNullOrEmpty(parallelThreadsConfigValue))
                        int.TryParse(parallelThreadsConfigValue, out parallelThreads);
                    // The same fallback applies to the thread cap: any value that is not positive
                    // becomes 5 concurrent chunk downloads.
                    if (parallelThreads <= 0)
                        parallelThreads = 5;

                    // Start byte-range parallel download
                    ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Downloading;

                    // Floating-point division lets a partial last chunk round up. Example: a
                    // 262144000-byte document with 104857600-byte chunks gives 2.5, which becomes
                    // 3 chunks.
                    int chunkCount = (int)(Math.Ceiling((double)(downloadDocumentResponse.DocumentSize / (double)byteRangeChunkSize)));

                    // DocumentSize was checked to be positive above, so this always holds here.
                    if (chunkCount > 0)
                    {
                        var byteRangeTasks = new List<Action>();

                        for (int chunkIndex = 1; chunkIndex <= chunkCount; chunkIndex++)
                        {
                            // The copy is needed because a for loop shares one chunkIndex variable
                            // across iterations; a lambda that captured it directly would see its
                            // value after the loop ends.
                            int chunkNumber = chunkIndex;
                            long startRange = 0, endRange = 0;
                            // Ranges are inclusive and 0-based. For the 3-chunk example: chunk 1
                            // is 0..104857599, chunk 2 is 104857600..209715199, and chunk 3 starts
                            // at 209715200.
                            startRange = (chunkIndex - 1) * byteRangeChunkSize;
                            endRange = (chunkIndex * byteRangeChunkSize) - 1;
                            // Only the last chunk is clamped. In the example, 314572799 becomes
                            // 262143999, so no range asks for bytes past the end of the document.
                            if (endRange >= downloadDocumentResponse.DocumentSize)
                                endRange = downloadDocumentResponse.DocumentSize - 1; // 0-based indexing
                            byteRangeTasks.Add(() =>
                            {
                                DownloadDocByteRangeImpl(context, downloadDocumentResponse, folderPath, useTempSessionToken, startRange, endRange, chunkNumber);
                            });
                        }

                        Action[] chunkDownloadTasks = null;
                        if (byteRangeTasks.Count > 0)
                            chunkDownloadTasks = byteRangeTasks.ToArray();

                        // Starting aggregation thread
                        Thread aggregationThread = new Thread(() =>
                        {
                            AggregateFileChunks(folderPath, downloadDocumentResponse.DocumentName, chunkCount, downloadDocumentResponse);
                        });
                        // The merge thread starts before the downloads so that earlier chunks can
                        // be appended while later ones are still being fetched.
                        aggregationThread.Start();

                        // Calling the parallel methods in the library. 
                        if (chunkDownloadTasks != null && chunkDownloadTasks.Length > 0)
                        {
                            // Parallel.Invoke blocks until every chunk action has returned,
                            // running at most parallelThreads of them at once.
                            Parallel.Invoke(
                                new ParallelOptions() { MaxDegreeOfParallelism = parallelThreads }
                             , chunkDownloadTasks);
                        }

                        // Calling aggregation thread join to wait till all the chunk download tasks are completed.
                        aggregationThread.Join();
                        // Success is set only when the response has reached 100 percent and no
                        // chunk task has switched it to Failed. Otherwise the failure state
                        // written by a chunk task stays as it is.
                        if (downloadDocumentResponse.Percentage == 100 && downloadDocumentResponse.Status == ProcessingStatus.Downloading)
                        {
                            ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                            ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Success;
                            ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = string.Empty;
                            ((DownloadDocumentResponse)downloadDocumentResponse).ErrorMessage = string.Empty;
                        }
                    }
                }
            }

            if (context != null)
                context.unbind();

            return success;
        }

        /// <summary>
        /// Downloads a single byte-range of a document.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="downloadDocumentResponse">IDownloadDocumentResponse</param>
        /// <param name="folderPath">DownloadDirectory</param>
        /// <param name="useTempSessionToken">useTempSessionToken</param>
        /// <param name="byteRangeStart"></param>
        /// <param name="byteRangeEnd"></param>
        /// <param name="chunkNumber"></param>
        private void DownloadDocByteRangeImpl(Context context, IDownloadDocumentResponse downloadDocumentResponse
            , string folderPath, bool useTempSessionToken, long byteRangeStart, long byteRangeEnd, int chunkNumber)
        {
            // This runs on a thread-pool worker, so the caller's context is bound here and unbound
            // at the end, for this thread.
            if (context != null)
                context.bind();

            // Once any chunk has set the response to Failed, chunks that start later do nothing.
            // The merge loop also stops on that status.
            if (downloadDocumentResponse.Status == ProcessingStatus.Downloading)
            {
                // Each chunk gets its own DownloadFileManager, so no manager instance is shared
                // between parallel tasks.
                var downloadManager = new DownloadFileManager();

                string tempSessionToken = string.Empty;
                if (useTempSessionToken)
                {
                    try
                    {
                        tempSessionToken = GetTempSessionToken();
                    }
                    catch
                    {
                        // Ignore failure on getting temp session token. Use the session token instead.
                    }
                }

                System.IO.Stream dataStream = null;
                ARCResponse res = null;

                // One request is built per range; only the range bounds differ between chunks of
                // the same document.
                var request = new DownloadDocumentByteRangeRequest();

                // Set the information required for the document download request.
                request.WorkspaceId = downloadDocumentResponse.WorkspaceId;
                request.DocumentId = downloadDocumentResponse.DocumentId;
                request.DocumentName = downloadDocumentResponse.DocumentName;
                request.IsDownloadForView = false;
                if (!string.IsNullOrEmpty(tempSessionToken))
                    request.TempSessionToken = tempSessionToken;
                // The range bounds are inclusive, matching how DownloadSingleDocumentByteRange
                // computed them.
                request.UseByteRangeHeader = true;
                request.ByteRangeStart = byteRangeStart;
                request.ByteRangeEnd = byteRangeEnd;
                request.VersionNumber = downloadDocumentResponse.VersionNumber;
                request.ViewAsPDF = false;
                request.UseByteRangeHeader = true;
                request.ByteRangeStart = byteRangeStart;
                request.ByteRangeEnd = byteRangeEnd;

                try
                {
                    request.downloadDocumentRequest();
                    string errorCode = string.Empty;
                    string errorDescription = string.Empty;
                    string responseHeaders = string.Empty;

                    // Invoke the API and get the response.
                    res = m_communicator.Invoke(request);
                    // A failure response carries error codes and no stream is used. Otherwise the
                    // stream is taken from the response.
                    if (res.failureResponse != null)
                    {
                        // check if the request was a failure and if it was then please return empty stream.
                        if (res.failureResponse.errors != null && res.failureResponse.errors.Length > 0)
                        {
                            // Only the first error is used. A failure response with no errors
                            // leaves both strings empty, and they are still passed to the
                            // converter below.
                            errorCode = res.failureResponse.errors[0].code;
                            errorDescription = res.failureResponse.errors[0].subcode;
                        }
                    }
                    else
                    {
                        dataStream = res.DataStream;
                    }

                    if (dataStream != null)
                    {
                        // The chunk number is passed so this range's data can be tied to its chunk
                        // index; the merge thread reads chunk files in order by that number.
                        downloadManager.DownloadFileByteRange(downloadDocumentResponse as DownloadDocumentResponse, dataStream, folderPath, chunkNumber);
                    }
                    else
                    {
                        // Other chunk tasks may write this shared response at the same moment, so
                        // failure updates are made under byteRangeLockObject.
                        lock (byteRangeLockObject)
                        {
                            // Update the response with the failure for the given document.
                            ((DownloadDocumentResponse)downloadDocumentResponse).UpdatePercentage(100);
                            ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Failed;
                            ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = string.Empty;
                            ((DownloadDocumentResponse)downloadDocumentResponse).ErrorMessage = string.Empty;
                            ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorDescription, ErrorCodeDestination.Arc);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception here, including one from the file manager, is logged and marks
                    // the whole document failed with a fixed code. Remaining chunks then skip
                    // their work.
                    ILCException.HandleException(ex);
                    //Update the response with the failure for the given document.
                    lock (byteRangeLockObject)
                    {
                        ((DownloadDocumentResponse)downloadDocumentResponse).UpdatePercentage(100);
                        ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Failed;
                        ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = string.Empty;
                        ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = "DW_DownloadError";
                    }
                }
                finally
                {
                    // Close the stream and dispose
                    if (res != null && res.DataStream != null)
                    {
                        // The finally block closes the stream and disposes the response on
                        // success, on a failure response and on exceptions alike.
                        res.DataStream.Close();
                    }

                    if (res != null)
                        res.Dispose();
                }
            }

            if (context != null)
                context.unbind();
        }

        /// <summary>
        /// clean up temporary files
        /// </summary>
        /// <param name="documentName"></param>
        /// <param name="downloadLocation"></param>
        private void CleanupByteRangeTempFiles(string documentName, string downloadLocation)
        {
            // A missing or empty location means there is nothing to clean up.
            if (!string.IsNullOrEmpty(downloadLocation) && LongPaths.Directory.Exists(downloadLocation))
            {
                // The wildcard matches every chunk number for this document, for example
                // "~xxxreport.pdf_*.tmp".
                string searchPattern = string.Format("~xxx{0}_{1}.tmp", documentName, "*");

                LongPaths.FileInfo[] tempFiles = new LongPaths.DirectoryInfo(downloadLocation)
                    .GetFiles(searchPattern, SearchOption.TopDirectoryOnly);

                if (tempFiles != null && tempFiles.Length > 0)
                {
                    // The names are collected before any file is deleted, so no deletion happens
                    // while the directory listing is being read.
                    List<string> filesTodelete = new List<string>();
                    foreach (var tempfile in tempFiles)
                    {
                        filesTodelete.Add(tempfile.FullName);
                    }
                    if (filesTodelete != null && filesTodelete.Count > 0)
                    {
                        foreach (var tempFileFullName in filesTodelete)
                        {
                            try
                            {
                                // A file that cannot be deleted, for example because it is still
                                // open, is skipped so the rest are still removed.
                                LongPaths.File.Delete(tempFileFullName);
                            }
                            catch
                            {
                                // Skip this failure and continue cleaning up other files.
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// merges chunk files of byte-range file
        /// </summary>
        /// <param name="downloadLocation"></param>
        /// <param name="chunkCount"></param>
        /// <param name="documentEntry"></param>
        private void AggregateFileChunks(string downloadLocation, int chunkCount, IBulkJobDocumentEntry documentEntry)
        {
            // Exceptions are logged and swallowed, so on any error LocalFilePath is simply left
            // unset.
            try
            {
                if (!string.IsNullOrEmpty(downloadLocation) && chunkCount > 0 && documentEntry != null)
                {
                    int chunkNumber = 1;
                    var namingTemplate = "~xxx{0}_{1}.tmp";
                    string sourceFilePath = downloadLocation;
                    // In this overload, downloadLocation is the full path of the target file. The
                    // chunk file names and their directory are derived from it.
                    var fileName = LongPaths.Path.GetFileName(downloadLocation);
                    var directoryName = LongPaths.Path.GetDirectoryName(downloadLocation);

                    if (!LongPaths.Directory.Exists(directoryName))
                    {
                        LongPaths.Directory.CreateDirectory(directoryName);
                    }

                    // remove the destination file if it already exists.
                    if (LongPaths.File.Exists(sourceFilePath))
                    {
                        // An existing file at the target path is deleted first, so the merge
                        // always starts from an empty file.
                        LongPaths.File.Delete(sourceFilePath);
                    }

                    using (var targetMasterStream = LongPaths.File.Create(sourceFilePath))
                    {
                        do
                        {
                            // Chunk files sit next to the target, named from the target's file
                            // name and the chunk number, for example "~xxxreport.pdf_2.tmp".
                            var tempFilePath = LongPaths.Path.Combine(directoryName, string.Format(namingTemplate, fileName, chunkNumber));
                            // If the chunk file is absent or locked, the loop repeats without
                            // advancing. It keeps polling until that chunk can be read, so chunks
                            // are appended strictly in the order 1..chunkCount.
                            if (LongPaths.File.Exists(tempFilePath))
                            {
                                if (!CommonUtilities.IsFileLocked(tempFilePath))
                                {
                                    using (var chunkStream = LongPaths.File.OpenRead(tempFilePath))
                                    {
                                        chunkStream.CopyTo(targetMasterStream);
                                    }
                                    LongPaths.File.Delete(tempFilePath);
                                    // The chunk number advances only after that chunk has been
                                    // copied and deleted.
                                    chunkNumber++;
                                }
                            }
                        }
                        while (chunkNumber <= chunkCount && documentEntry.Status != Lanvivio.Common.BusinessObject.BulkOperationStatus.Failure);
                    }

                    // The path is published only while the entry is still InProgress; an entry
                    // marked Failure during the merge gets no LocalFilePath.
                    if (documentEntry.Status == Lanvivio.Common.BusinessObject.BulkOperationStatus.InProgress)
                    {
                        documentEntry.LocalFilePath = sourceFilePath;
                    }

                    // clean up the temp files.
                    CleanupByteRangeTempFiles(fileName, downloadLocation);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// to deal with download file name conflict
        /// </summary>
        /// <param name="downloadLocation"></param>
        /// <param name="documentName"></param>
        /// <returns></returns>
        private string GetUniqueFilenameForDownload(string downloadLocation, string documentName)
        {
            // GetFileName drops any directory part of documentName, so the result always lies
            // directly inside downloadLocation.
            string uniqueFileName = LongPaths.Path.Combine(downloadLocation, LongPaths.Path.GetFileName(documentName));
            if (LongPaths.File.Exists(uniqueFileName))
            {
                // Split the filepath first
                string fileDrive = LongPaths.Path.GetFileNameWithoutExtension(uniqueFileName);
                string fileExtension = LongPaths.Path.GetExtension(uniqueFileName);
                int runningNumber = 2; // start with "Eg. document (2).pdf" as the expected unique filename

                // The loop has no upper bound; it ends at the first numbered name that does not
                // exist.
                while (true)
                {
                    // Example: if "report.pdf" and "report (2).pdf" both exist, this tries "report
                    // (3).pdf" next.
                    string newFilename = fileDrive + " (" + runningNumber + ")" + fileExtension;
                    string newPath = LongPaths.Path.Combine(downloadLocation, newFilename);
                    if (!LongPaths.File.Exists(newPath))
                    {
                        uniqueFileName = newPath;

                        // Break out of loop when the unique filename can be found
                        break;
                    }
                    runningNumber++;
                }
            }

            return uniqueFileName;
        }

        /// <summary>
        /// merges chunk files of byte-range file
        /// </summary>
        /// <param name="downloadLocation"></param>
        /// <param name="documentName"></param>
        /// <param name="chunkCount"></param>
        /// <param name="downloadDocumentResponse"></param>
        private void AggregateFileChunks(string downloadLocation, string documentName, int chunkCount, IDownloadDocumentResponse downloadDocumentResponse)
        {
            // Exceptions are logged and swallowed, so a merge error leaves DownloadPath unset and
            // is not reported to the caller by this method.
            try
            {
                if (!string.IsNullOrEmpty(downloadLocation) && !string.IsNullOrEmpty(documentName) && chunkCount > 0 && downloadDocumentResponse != null)
                {
                    int chunkNumber = 1;
                    var namingTemplate = "~xxx{0}_{1}.tmp";
                    // The target name is picked when the merge starts, so DownloadPath can differ
                    // from DocumentName, for example "report (2).pdf".
                    var sourceFilePath = GetUniqueFilenameForDownload(downloadLocation, documentName);

                    using (var targetMasterStream = LongPaths.File.Create(sourceFilePath))
                    {
                        do
                        {
                            // Chunk files are looked up in downloadLocation, named from
                            // documentName and the chunk number, for example
                            // "~xxxreport.pdf_1.tmp" for chunk 1.
                            var tempFilePath = LongPaths.Path.Combine(downloadLocation, string.Format(namingTemplate, documentName, chunkNumber));
                            if (LongPaths.File.Exists(tempFilePath))
                            {
                                // A locked chunk file is skipped on this pass and tried again. The
                                // loop does not advance until the file can be opened for reading.
                                if (!CommonUtilities.IsFileLocked(tempFilePath))
                                {
                                    using (var chunkStream = LongPaths.File.OpenRead(tempFilePath))
                                    {
                                        chunkStream.CopyTo(targetMasterStream);
                                    }
                                    LongPaths.File.Delete(tempFilePath);
                                    chunkNumber++;
                                }
                            }
                        }
                        while (chunkNumber <= chunkCount && downloadDocumentResponse.Status != ProcessingStatus.Failed);
                    }

                    // After a complete merge, chunkNumber is chunkCount + 1. The status check
                    // keeps a document that failed during the merge from getting a path.
                    if (downloadDocumentResponse.Status == ProcessingStatus.Downloading && chunkNumber >= chunkCount)
                    {
                        ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = sourceFilePath;
                    }

                    // clean up the temp files.
                    CleanupByteRangeTempFiles(documentName, downloadLocation);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }
        #endregion
        /// <summary>
        /// Fetches the whole document in one request and stream. Unlike the byte-range method,
        /// DocumentSize is not required, and the result is written into downloadDocumentResponse.
        /// </summary>
        public bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath, Context context)
        {
            bool success = false;
            if (context != null)
                context.bind();

            if (downloadDocumentResponse != null && !string.IsNullOrEmpty(folderPath))
            {
                if (!(string.IsNullOrEmpty(downloadDocumentResponse.WorkspaceId) || string.IsNullOrEmpty(downloadDocumentResponse.DocumentId) || string.IsNullOrEmpty(downloadDocumentResponse.DocumentName)))
                {
                    // Initial pre-check begin...
                    bool isPreCheckPassed = false;
                    string errorCode = string.Empty;
                    try
                    {
                        bool isProtectedDownload = false;
                        if (context.User != null)
                        {
                            Lanvivio.Common.BusinessObject.Interface.IWorkspace wspace = context.User.GetWorkspaceById(downloadDocumentResponse.WorkspaceId);
                            if (wspace != null && wspace.ConvertIRMDocsToPDF && downloadDocumentResponse.IsIRMProtected)
                                isProtectedDownload = true;
                        }

                        isILViewerEnabled = false;
                        isPreCheckPassed = DownloadDocumentPreCheck(downloadDocumentResponse.WorkspaceId, downloadDocumentResponse.DocumentId, downloadDocumentResponse.VersionNumber, isProtectedDownload, "native");

                        if (isILViewerEnabled)
                            throw new WebServiceCommunicationException { ErrorCode = "ILViewer_Download_Faiure" };
                    }
                    catch (SessionExpiredException expiredException)
                    {
                        ILCException.HandleException(expiredException);
                        throw expiredException;
                    }
                    catch (WebServiceCommunicationException webServiceException)
                    {
                        isPreCheckPassed = false;
                        errorCode = webServiceException.ErrorCode;
                        ILCException.HandleException(webServiceException);
                    }
                    catch (Exception ex)
                    {
                        isPreCheckPassed = false;
                        ILCException.HandleException(ex);
                    }

                    if (!isPreCheckPassed)
                    {
                        if (string.IsNullOrEmpty(errorCode))
                            errorCode = "IL_ARC_400_0_0_0";

                        ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                        ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Failed;
                        ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = errorCode;
                        ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = string.Empty;
                        return false;
                    }
                    //Initial pre-check end...
                    bool useTempSessionToken = false;   // By Default Use the session token.
                    // The same temp-token setting as the byte-range path; a missing or unparsable
                    // value keeps the normal session token.
                    string useTempSessionTokenString = BusinessConfiguration.GetConfigurationValue("UseTempSessionTokenForDL");
                    if (!string.IsNullOrEmpty(useTempSessionTokenString))
                        bool.TryParse(useTempSessionTokenString, out useTempSessionToken);

                    string tempSessionToken = "";
                    if (useTempSessionToken)
                    {
                        try
                        {
                            tempSessionToken = GetTempSessionToken();
                        }
                        catch
                        {
                            // Ignore failure on getting temp session token. Use the session token instead.
                        }
                    }
                    // Set the information required for the document download request.
                    var request = new DownloadDocumentRequest();
                    request.WorkspaceId = downloadDocumentResponse.WorkspaceId;
                    request.DocumentId = downloadDocumentResponse.DocumentId;
                    request.DocumentName = downloadDocumentResponse.DocumentName;

                    request.IsDownloadForView = false;

                    if (!string.IsNullOrEmpty(tempSessionToken))
                        request.TempSessionToken = tempSessionToken;

                    request.VersionNumber = downloadDocumentResponse.VersionNumber;

                    request.ViewAsPDF = false;

                    request.downloadDocumentRequest();
                    string responseErrorCode = string.Empty;
                    string errorDescription = string.Empty;
                    string responseHeaders = string.Empty;

                    // A session refresh is started before the possibly long transfer, and the same
                    // id is used to stop it in the finally block.
                    var refreshSessionId = Context.currentContext.User.StartRefreshSession();

                    #region Code for reading response
                    // Invoke the API and get the response.
                    ARCResponse res = null;
                    System.IO.Stream dataStream = null;
                    try
                    {
                        res = m_communicator.Invoke(request);
                        // A failure response supplies error codes; only a non-failure response
                        // supplies the data stream.
                        if (res.failureResponse != null)
                        {
                            // check if the request was a failure and if it was then please return empty stream.
                            if (res.failureResponse.errors != null && res.failureResponse.errors.Length > 0)
                            {
                                responseErrorCode = res.failureResponse.errors[0].code;
                                errorDescription = res.failureResponse.errors[0].subcode;
                            }
                        }
                        else
                        {
                            dataStream = res.DataStream;
                        }

                        if (dataStream != null)
                        {
                            // DownloadFile returns the local path it wrote. An empty path leaves
                            // the response fields unchanged here.
                            string localPath = new DownloadFileManager().DownloadFile(downloadDocumentResponse as DownloadDocumentResponse, dataStream, folderPath);
                            if (!string.IsNullOrEmpty(localPath))
                            {
                                ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                                ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Success;
                                ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = localPath;
                                ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = string.Empty;
                                ((DownloadDocumentResponse)downloadDocumentResponse).ErrorMessage = string.Empty;
                            }
                        }
                        else
                        {
                            // Update the response with the failure for the given document.
                            ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                            ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Failed;
                            ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = string.Empty;
                            ((DownloadDocumentResponse)downloadDocumentResponse).ErrorMessage = string.Empty;

                            ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = CommonUtilities.ConvertWSBErrorCode(responseErrorCode, errorDescription, ErrorCodeDestination.Arc);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any exception during the invoke or the file write is logged and becomes
                        // a failed response with a fixed code instead of propagating.
                        ILCException.HandleException(ex);
                        //Update the response with the failure for the given document.
                        ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                        ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Failed;
                        ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = string.Empty;
                        ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = "DW_DownloadError";
                    }
                    finally
                    {
                        // Close the stream and dispose
                        if (res != null && res.DataStream != null)
                        {
                            res.DataStream.Close();
                        }

                        if (res != null)
                            res.Dispose();

                        // The refresh session is stopped in finally, so it ends whether the
                        // download succeeded, failed or threw.
                        Context.currentContext.User.StopRefreshSession(refreshSessionId);
                    }
                    #endregion
                }
            }
            if (context != null)
                context.unbind();
            return success;
        }

        #region Changes done for ARC SWIFT DOWNLOAD
        /// <summary>
        /// ServicePointManager.DefaultConnectionLimit is process-wide and caps concurrent HTTP
        /// connections per host for the ServicePoint-based stack. A zero or negative limit is
        /// ignored and the current value kept.
        /// </summary>
        public void SetConnectionLimit(int limit)
        {
            if (limit > 0)
            {
                ServicePointManager.DefaultConnectionLimit = limit;
            }
        }

        /// <summary>
        /// Both public entry points share CoreDownloadDocument and differ only in the view flag
        /// passed to it.
        /// </summary>
        public bool DownloadDocumentForView(IBulkJobDocumentEntry documentEntry)
        {
            return CoreDownloadDocument(documentEntry, true);
        }

        public bool DownloadDocument(IBulkJobDocumentEntry documentEntry)
        {
            return CoreDownloadDocument(documentEntry, false);
        }

        #endregion

        /// <summary>
        /// All checks run only while the workspace agreement is not yet accepted; an accepted
        /// workspace returns at once.
        /// </summary>
        public void OpenWorkspaceChecks(AbstractWorkspace workspace)
        { 
            if (!workspace.AgreementAccepted)
            {
                // When the service says the agreement must still be accepted, the check stops with
                // a DownloadWizardException carrying error code IL_1_50_4. Nothing below runs in
                // that case.
                if (NeedToAcceptWorkspaceAgreement(workspace.getWorkSpaceID()))
                {
                    var wsbException = new Lanvivio.Common.Utilities.WSBException.CustomException.DownloadWizardException("Please accept agreement for this Workspace.") { ErrorCode = "IL_1_50_4" };
                    throw wsbException;
                }

                if (workspace.WorkspaceSettings.IsPublicPrivateEnable)
                {
                    Lanvivio.Common.BusinessObject.ContentDeclarationDetails contDeclarationDetails = workspace.GetContentDeclaration();
                    // The content declaration is sent only when one is required and a value other
                    // than None is already chosen.
                    if (contDeclarationDetails != null && contDeclarationDetails.ContentDeclarationRequired
                        && contDeclarationDetails.ContentDeclaration != UserPvPDeclaration.None)
                    {
                        UpdateContentDeclaration(workspace, contDeclarationDetails.ContentDeclaration);
                    }

                }

                // isAgreementCallDone makes acceptWorkspaceAgreement run at most once per
                // workspace object, even if this method is called again.
                if (!workspace.isAgreementCallDone)
                {
                    acceptWorkspaceAgreement(workspace.ILuri);
                }
                workspace.isAgreementCallDone = true;
            }
        }

        /// <summary>
        /// Returns null for an empty id, or when the metadata response is missing or has no
        /// workspace metadata.
        /// </summary>
        public AbstractWorkspace GetWorkspaceById(string workspaceId)
        { 
            AbstractWorkspace wspace = null; 
            
            if (!string.IsNullOrEmpty(workspaceId))
            {
                // Both a full workspace URN and a bare numeric id are accepted; the prefix is
                // stripped so only the number is parsed.
                if (workspaceId.Contains("urn:Lanvivio:WORKSPACE."))
                {
                    workspaceId = workspaceId.Replace("urn:Lanvivio:WORKSPACE.", "");
                }
                var requestOb = new RequestProperty();
                // Int64.Parse throws a FormatException or OverflowException for ids that are not
                // numeric or do not fit in a long; nothing here catches it.
                requestOb.WorkspaceId = Int64.Parse(workspaceId);
                var request = new GetWorkspaceMetaDataRequest();
                request.getWorkspaceMetaData(requestOb);
                // The as cast gives null when the reply is of another response type, which leads
                // to the null return.
                WorkspaceMetaDataResponse response = m_communicator.Invoke(request) as WorkspaceMetaDataResponse;
                if (response != null && response.getWorkspaceMetaDataResponse != null && response.getWorkspaceMetaDataResponse.WorkspaceMetadata != null)
                {
                    wspace = factory.createWorkspace();
                    wspace.FreezeIndex(true);
                    // A workspace type of "IL5" turns both flags off; any other type, including a
                    // missing one, turns them on.
                    wspace.ILArcEnabled = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Type == "IL5" ? false : true;
                    wspace.ArcEnabled = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Type == "IL5" ? false : true;
                    wspace.ILname = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.WorkspaceName;
                    // The URN is rebuilt from the stripped id, so it has the same form whichever
                    // kind of id was passed in.
                    wspace.ILuri = "urn:Lanvivio:WORKSPACE." + workspaceId; // Eg. urn:Lanvivio:WORKSPACE.1359310099340
                    wspace.ILhost = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Host;
                    wspace.OrganizationName = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName;
                    // IsSecuredWorkspace is set only when a security level is present; otherwise
                    // it keeps the value the factory gave it.
                    if (!string.IsNullOrEmpty(response.getWorkspaceMetaDataResponse.WorkspaceMetadata.SecurityLevel))
                    {
                        wspace.IsSecuredWorkspace = IsWorkspaceSecured(response.getWorkspaceMetaDataResponse.WorkspaceMetadata.SecurityLevel);
                    }

                    // Both date fields are set only when the metadata carries a non-empty
                    // last-modified value.
                    if (response.getWorkspaceMetaDataResponse.WorkspaceMetadata.LastModifiedOn != null &&!string.IsNullOrEmpty(response.getWorkspaceMetaDataResponse.WorkspaceMetadata.LastModifiedOn.GetDateTime()))
                    {
                        wspace.ILLastUpdatedDate = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.LastModifiedOn.GetAsDateTime();
                        wspace.setLastUpdatedDate(response.getWorkspaceMetaDataResponse.WorkspaceMetadata.LastModifiedOn.GetAsDateTime());
                    }
                   
                }
                }
            // The workspace is built fresh from metadata on every call; nothing here caches it.
            return wspace;
            }
    }
}
