/*
 * Copies downloaded document streams to local files and works out where each file goes: temporary
 * files for conversion or viewing, final files under a download folder, per-version files, and
 * hidden numbered chunk files for byte-range transfers. The Arc download methods first turn any
 * error code passed in into a DownloadWizardException with a localized message. They then ask a
 * path builder for a target, open it through CreateFileStream and copy the stream in 16 KB blocks.
 * The path builders share one pipeline: complete the extension, switch IRM documents viewed as PDF
 * to .pdf, replace characters Windows forbids in names, pick the temp, flat or folder-structure
 * layout from the job's FileDownloadOptions, shorten long names, then apply the overwrite policy.
 * Bulk downloads report progress and outcome by changing the IBulkJobDocumentEntry and poll the
 * owning job's cancel, retry-cancel and stop flags between blocks; concurrent chunk writers
 * serialize those changes through one static lock.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

using PDFNet = pdftron.PDF;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Configuration;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using Directory = Lanvivio.Common.Utilities.LongPaths.Directory;
using static Lanvivio.Common.Utilities.IOHelper;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable()]
    public class DownloadFileManager
    {
        /// <summary>
        /// Static, so it is shared by every DownloadFileManager instance; DownloadArcFileByteRange
        /// takes it around each write to the entry's Status, Comment, ErrorCode and
        /// BytesDownloaded, so chunk threads working on the same entry cannot interleave those
        /// updates.
        /// </summary>
        private static readonly object byteRangeLockObject = new object();
        private int nEndOfLineChars;

        private enum MimeParseState
        {
            MimeUnknown = 0,
            MimePartStarted = 1,
            MimeDataStarted = 2
        }

        /// <summary>
        /// Download file for conversion
        /// </summary>
        /// <returns>string</returns>
        public string DownloadContentToConvert(Stream downloadStream, 
                                               string mimeType, 
                                               string contentId,
                                               string errorCode, 
                                               string errorSubCode)
        {
            // Starts empty so that any failure hands the caller an empty string rather than a path
            // to an incomplete file.
            string tempFilePath = string.Empty;
            Stream fs = null;
            try
            {
                string filePath = string.Empty;
                // A null stream skips file creation entirely; filePath stays empty, and that empty
                // string is what the method returns.
                if (downloadStream != null)
                {
                    // The target lies in the conversion service's input folder and is named from
                    // contentId plus an extension derived from mimeType;
                    // GetTempFilePathForConversion decides what happens when that name is already
                    // taken.
                    filePath = GetTempFilePathForConversion(mimeType, contentId);
                    fs = CreateFileStream(filePath);

                    // copy the stream to the local file
                    byte[] buffer = new byte[16384];
                    // count starts at 1 only so the loop is entered; Read returns 0 at end of
                    // stream, and the final Write of zero bytes adds nothing, so each block read
                    // is written exactly once.
                    int count = 1;
                    while (count > 0)
                    {
                        count = downloadStream.Read(buffer, 0, buffer.Length);
                        fs.Write(buffer, 0, count);
                    }
                }
                tempFilePath = filePath;
            }
            catch (Exception ex)
            {
                // The error is logged by the shared handler and then swallowed, so the caller
                // learns of the failure only through the empty return value.
                ILCException.HandleException(ex);
                tempFilePath = string.Empty;
            }
            finally
            {
                // Closing in finally releases the file handle whether the copy succeeded or threw.
                if (fs != null)
                    fs.Close();
            }

            return tempFilePath;
        }

        /// <summary>
        /// Download file from Workspace to create temporary file for viewing
        /// </summary>
        /// <param name="documentEntry">BulkJobDocumentEntry</param>
        /// <param name="downloadStream">Download file response</param>
        /// <param name="errorCode">Error code, if any</param>
        /// <param name="errorSubCode">Error subcode, if any</param>
        /// <returns>true/false</returns>
        public bool DownloadArcFileForView(IBulkJobDocumentEntry documentEntry, 
                                           Stream downloadStream, 
                                           string errorCode, 
                                           string errorSubCode, 
                                           string errorMessage = "")
        {
            // This method never sets Status. Success is reported through the return value and
            // LocalFilePathForView, and failure through ErrorCode and Comment.
            bool isDownloaded = false;
            Stream fs = null;
            try
            {
                // Placeholder documents have no content to fetch, so they fail before any error
                // mapping; the exception carries its resource key, but this method's catch records
                // only the message.
                if (documentEntry.Document.DisplayType == TypeCollection.PLACEHOLDER_TYPE)
                {
                    DownloadWizardException placeholderException = new DownloadWizardException(ILResources.GetString("DW_CannotDownloadPlaceholder"));
                    placeholderException.ErrorCode = "DW_CannotDownloadPlaceholder";
                    throw placeholderException;
                }

                // A non-empty errorCode means the server already reported a failure, so this block
                // always ends by throwing and the stream is never read.
                if (!string.IsNullOrEmpty(errorCode) && errorCode.Length > 0)
                {
                    // map ARC error codes
                    //
                    if (!errorCode.StartsWith("DW_") && errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode))
                    {
                        switch (errorSubCode.Trim())
                        {
                            case "3-1":
                                errorCode = "IL_ARC_400_0_0_0";
                                break;
                            case "31-1":
                                errorCode = "IL_ARC_400_31_1";
                                break;
                            case "31-2":
                                errorCode = "IL_ARC_400_31_2";
                                break;
                            case "31-3":
                                errorCode = "IL_ARC_400_31_3";
                                break;
                            case "31-4":
                                errorCode = "IL_ARC_400_31_4";
                                break;
                            case "31-5":
                                errorCode = "IL_ARC_400_31_5";
                                break;
                            case "31-6":
                                errorCode = "IL_ARC_400_31_6";
                                break;
                            case "31-7":
                                errorCode = "IL_ARC_400_31_7";
                                break;
                            case "31-9":
                                errorCode = "IL_ARC_400_31_9";
                                break;
                        }
                    }

                    // ErrorCode is recorded before the lookup so the entry keeps the code even
                    // when no message text is found for it; errorCode is then used directly as a
                    // resource key.
                    documentEntry.ErrorCode = errorCode;
                    string errorText = ILResources.GetString(errorCode);
                    // When the key has no localized text, code and subcode are converted to
                    // another code; if that conversion succeeds its code replaces ErrorCode and
                    // its text is used, and the caller's errorMessage is the last fallback.
                    if (string.IsNullOrEmpty(errorText))
                    {
                        if (!string.IsNullOrEmpty(errorCode) && !string.IsNullOrEmpty(errorSubCode))
                        {
                            string convertedCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.ARCCode);
                            if (!string.IsNullOrEmpty(convertedCode))
                            {
                                documentEntry.ErrorCode = convertedCode;
                                errorText = ILResources.GetString(convertedCode);
                            }
                        }
                        if (string.IsNullOrEmpty(errorText) && !string.IsNullOrEmpty(errorMessage))
                            errorText = errorMessage;
                    }
                    // This exception carries no ErrorCode of its own; the catch below copies its
                    // message into the entry's Comment and the method returns false.
                    throw new DownloadWizardException(errorText);
                }

                // A null stream with no reported error is reported with the same resource key that
                // subcode "3-1" maps to.
                if (downloadStream == null)
                {
                    errorCode = "IL_ARC_400_0_0_0";
                    throw new DownloadWizardException(ILResources.GetString(errorCode));
                }

                // GetTempFilePath deletes any earlier copy with the target name, or picks a
                // numbered name when the old copy cannot be removed; CreateFileStream then creates
                // the folder if needed.
                string filePath = GetTempFilePath(documentEntry);
                fs = CreateFileStream(filePath);

                byte[] buffer = new byte[16384];
                int count = 1;
                while (count > 0)
                {
                    count = downloadStream.Read(buffer, 0, buffer.Length);
                    fs.Write(buffer, 0, count);
                }

                // The password flags only relabel ErrorCode after a successful copy, and the
                // method still returns true. If both flags are set, the second assignment wins.
                if (documentEntry.IsPasswordProtectedDocument)
                    documentEntry.ErrorCode = "Password_Protected_File_View";
                if (documentEntry.IsFilePasswordProtectedDocument)
                    documentEntry.ErrorCode = "Password_Protected_Microsoft_File_View";

                // LocalFilePathForView is assigned only after the whole stream has been copied, so
                // a failed or partial download never sets it.
                documentEntry.LocalFilePathForView = filePath;
                isDownloaded = true;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                isDownloaded = false;
                // For the error-code path the message is the localized text resolved above, or the
                // caller's errorMessage when no resource matched.
                documentEntry.Comment = ex.Message;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return isDownloaded;
        }

        /// <summary>
        /// Downloads one numbered chunk of a bulk-job document into its own hidden temporary file,
        /// the byte-range counterpart of DownloadArcFile. Several calls for the same entry may run
        /// at once, so every update to the entry goes through byteRangeLockObject. Progress from
        /// all chunks adds up in BytesDownloaded. A finished chunk leaves the entry InProgress;
        /// this method never sets LocalFilePath or writes metadata.
        /// </summary>
        public bool DownloadArcFileByteRange(IBulkJobDocumentEntry documentEntry, 
                                 Stream downloadStream, 
                                 int chunkNumber,
                                 string errorCode, 
                                 string errorSubCode,
                                 string errorMessage = "")
        {
            // Starts true and is cleared only in the catch blocks, so a chunk stopped by cancel or
            // stop still returns true; callers tell these cases apart by the entry's Status.
            bool isDownloaded = true;
            Stream fs = null;
            try
            {
                if (documentEntry.Document.DisplayType == TypeCollection.PLACEHOLDER_TYPE)
                {
                    DownloadWizardException placeholderException = new DownloadWizardException(ILResources.GetString("DW_CannotDownloadPlaceholder"));
                    placeholderException.ErrorCode = "DW_CannotDownloadPlaceholder";
                    throw placeholderException;
                }

                if (!string.IsNullOrEmpty(errorCode) && errorCode.Length > 0)
                {
                    // Only subcode "3-1" is rewritten here, unlike the full table in
                    // DownloadArcFileForView; any other 400 subcode is left to the conversion
                    // fallback below.
                    if (!errorCode.StartsWith("DW_") && errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "3-1")
                        errorCode = "IL_ARC_400_0_0_0";

                    // The whole lookup runs under the lock because ErrorCode may be written twice,
                    // first raw and then converted, and a concurrent chunk must not interleave
                    // between the two writes. The thrown exception carries the final ErrorCode so
                    // the catch can copy it back onto the entry.
                    lock (byteRangeLockObject)
                    {
                        documentEntry.ErrorCode = errorCode;
                        string errorText = ILResources.GetString(errorCode);
                        if (string.IsNullOrEmpty(errorText))
                        {
                            if (!string.IsNullOrEmpty(errorCode) && !string.IsNullOrEmpty(errorSubCode))
                            {
                                string convertedCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.ARCCode);
                                if (!string.IsNullOrEmpty(convertedCode))
                                {
                                    documentEntry.ErrorCode = convertedCode;
                                    errorText = ILResources.GetString(convertedCode);
                                }
                            }
                            if (string.IsNullOrEmpty(errorText) && !string.IsNullOrEmpty(errorMessage))
                                errorText = errorMessage;
                        }
                        DownloadWizardException downloadException = new DownloadWizardException(errorText);
                        downloadException.ErrorCode = documentEntry.ErrorCode;
                        throw downloadException;
                    }
                }

                if (downloadStream == null)
                {
                    errorCode = "IL_ARC_400_0_0_0";
                    throw new DownloadWizardException(ILResources.GetString(errorCode));
                }

                // Chunk paths follow only from the entry and chunkNumber, with no renaming or
                // overwrite step, so a retried chunk targets the same file again.
                string filePath = GetFilePathForByteRangeChunk(documentEntry, chunkNumber);
                ILCLogging.HandleLogging("DownloadArcFileByteRange started - " + filePath, LogMessageType.Information, LogMessagePriority.Low);
                // CreateFileStream deletes any earlier chunk at this path before creating it, so
                // bytes from a previous attempt never remain in the new file.
                fs = CreateFileStream(filePath);

                // chunk file stays hidden until the chunks are joined
                if (File.Exists(filePath))
                    File.SetAttributes(filePath, File.GetAttributes(filePath) | FileAttributes.Hidden);

                // The entry's grandparent supplies the cancel, retry-cancel and stop flags polled
                // below; if the cast yields null, the first flag read throws and the catch marks
                // the chunk Failed.
                BulkOperationJob bulkJob = documentEntry.Parent.Parent as BulkOperationJob;
                byte[] buffer = new byte[16384];
                int count = 1;
                // All job flags and the entry's status are checked again before each 16 KB read,
                // so a cancel, retry-cancel or stop request, or a Cancelled or Failed status
                // written by another chunk's catch, ends this chunk after at most one more block.
                while (!bulkJob.IsCancelRequested && !bulkJob.IsRetryCancelRequested && !bulkJob.IsStopRequested && count > 0 &&
                       documentEntry.Status != BulkOperationStatus.Cancelled && documentEntry.Status != BulkOperationStatus.Failed)
                {
                    count = downloadStream.Read(buffer, 0, buffer.Length);
                    fs.Write(buffer, 0, count);
                    lock (byteRangeLockObject)
                    {
                        // BytesDownloaded is shared by every chunk of the entry, so the += runs
                        // under the lock; two chunks each adding 16384 at the same time always
                        // total 32768.
                        documentEntry.BytesDownloaded += count;
                    }

                    // Cancel marks the entry Cancelled, while stop, which the Stop error option
                    // can raise, marks it Failed; both use the same cancellation comment. A break
                    // inside the lock leaves the loop and releases the lock.
                    if (bulkJob.IsCancelRequested)
                    {
                        lock (byteRangeLockObject)
                        {
                            documentEntry.Status = BulkOperationStatus.Cancelled;
                            documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                            break;
                        }
                    }
                    if (bulkJob.IsStopRequested)
                    {
                        lock (byteRangeLockObject)
                        {
                            documentEntry.Status = BulkOperationStatus.Failed;
                            documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                            break;
                        }
                    }
                }

                // The same conditions as the loop, evaluated once more: only a copy that nothing
                // interrupted counts as a good chunk. A retry-cancel request reaches the else
                // branch without this method changing the status.
                if (!bulkJob.IsCancelRequested && !bulkJob.IsRetryCancelRequested && !bulkJob.IsStopRequested &&
                    documentEntry.Status != BulkOperationStatus.Cancelled && documentEntry.Status != BulkOperationStatus.Failed)
                {
                    lock (byteRangeLockObject)
                    {
                        // InProgress rather than Completed, because one chunk does not finish the
                        // document and this method never marks the entry complete.
                        documentEntry.Status = BulkOperationStatus.InProgress;
                    }
                }
                else
                {
                    // remove the partial chunk
                    if (fs != null)
                        fs.Close();
                    // The stream was closed just above so that this method's own open handle does
                    // not block the deletion of the partial chunk.
                    if (File.Exists(filePath))
                        File.Delete(filePath);
                }

                ILCLogging.HandleLogging("DownloadArcFileByteRange completed - " + filePath, LogMessageType.Information, LogMessagePriority.Low);
            }
            catch (DirectoryNotFoundException ex)
            {
                // A missing folder gets its own localized message naming the directory; that
                // directory comes from GetFilePath(documentEntry), the final-file path, not from
                // the chunk path.
                isDownloaded = false;
                lock (byteRangeLockObject)
                {
                    documentEntry.Status = BulkOperationStatus.Failed;
                }
                string directoryName = Path.GetDirectoryName(GetFilePath(documentEntry));
                string comment = string.Format(ILResources.GetString("DW_DirectoryNotFound"), directoryName);
                lock (byteRangeLockObject)
                {
                    documentEntry.Comment = comment;
                }
                // CheckErrorOptions may raise the job's stop flag, which the copy loops of the
                // other downloads in the job poll, so with the Stop option one failed chunk halts
                // the rest of the job.
                CheckErrorOptions(documentEntry);
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                isDownloaded = false;
                lock (byteRangeLockObject)
                {
                    documentEntry.Status = BulkOperationStatus.Failed;
                    documentEntry.Comment = ex.Message;
                }
                // Only a DownloadWizardException carries an ErrorCode; other exceptions leave
                // whatever ErrorCode the entry already had.
                if (ex is DownloadWizardException)
                {
                    DownloadWizardException downloadException = ex as DownloadWizardException;
                    lock (byteRangeLockObject)
                    {
                        documentEntry.ErrorCode = downloadException.ErrorCode;
                    }
                }
                CheckErrorOptions(documentEntry);
                ILCException.HandleException(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return isDownloaded;
        }

        /// <summary>
        /// Download file from Workspace
        /// </summary>
        /// <param name="documentEntry">BulkJobDocumentEntry</param>
        /// <param name="downloadStream">Download file response</param>
        /// <param name="errorCode">Error code, if any</param>
        /// <param name="errorSubCode">Error subcode, if any</param>
        /// <returns>true/false</returns>
        public bool DownloadArcFile(IBulkJobDocumentEntry documentEntry,
                                    Stream downloadStream,
                                    string errorCode,
                                    string errorSubCode,
                                    string errorMessage = "")
        {
            // Becomes false only in the catch blocks; a cancelled or stopped download still
            // returns true, with Status Cancelled or Failed.
            bool isDownloaded = true;
            Stream fs = null;
            try
            {
                // Placeholders fail first; here the resource key passes into the entry's ErrorCode
                // through the catch below, unlike in the view method.
                if (documentEntry.Document.DisplayType == TypeCollection.PLACEHOLDER_TYPE)
                {
                    DownloadWizardException placeholderException = new DownloadWizardException(ILResources.GetString("DW_CannotDownloadPlaceholder"));
                    placeholderException.ErrorCode = "DW_CannotDownloadPlaceholder";
                    throw placeholderException;
                }

                if (!string.IsNullOrEmpty(errorCode) && errorCode.Length > 0)
                {
                    // As in the chunk method, only "400" with subcode "3-1" is rewritten before
                    // the lookup; when the converted code is used, it is also the code stored on
                    // the thrown exception.
                    if (!errorCode.StartsWith("DW_") && errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "3-1")
                        errorCode = "IL_ARC_400_0_0_0";

                    documentEntry.ErrorCode = errorCode;
                    string errorText = ILResources.GetString(errorCode);
                    if (string.IsNullOrEmpty(errorText))
                    {
                        if (!string.IsNullOrEmpty(errorCode) && !string.IsNullOrEmpty(errorSubCode))
                        {
                            string convertedCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.ARCCode);
                            if (!string.IsNullOrEmpty(convertedCode))
                            {
                                documentEntry.ErrorCode = convertedCode;
                                errorText = ILResources.GetString(convertedCode);
                            }
                        }
                        if (string.IsNullOrEmpty(errorText) && !string.IsNullOrEmpty(errorMessage))
                            errorText = errorMessage;
                    }
                    DownloadWizardException downloadException = new DownloadWizardException(errorText);
                    downloadException.ErrorCode = documentEntry.ErrorCode;
                    throw downloadException;
                }

                if (downloadStream == null)
                {
                    errorCode = "IL_ARC_400_0_0_0";
                    throw new DownloadWizardException(ILResources.GetString(errorCode));
                }

                // GetFilePath applies the job's layout, truncation and overwrite options. With
                // OverwriteSameVersionOnly it can block here waiting for a user's answer, or throw
                // DW_FileExistsError, before any file is created.
                string filePath = GetFilePath(documentEntry);
                ILCLogging.HandleLogging("DownloadArcFile started - " + filePath, LogMessageType.Information, LogMessagePriority.Low);
                fs = CreateFileStream(filePath);

                // The copy loop mirrors the chunk version, but here the entry is updated without
                // taking the lock.
                BulkOperationJob bulkJob = documentEntry.Parent.Parent as BulkOperationJob;
                byte[] buffer = new byte[16384];
                int count = 1;
                while (!bulkJob.IsCancelRequested && !bulkJob.IsRetryCancelRequested && !bulkJob.IsStopRequested && count > 0 &&
                       documentEntry.Status != BulkOperationStatus.Cancelled && documentEntry.Status != BulkOperationStatus.Failed)
                {
                    count = downloadStream.Read(buffer, 0, buffer.Length);
                    fs.Write(buffer, 0, count);
                    documentEntry.BytesDownloaded += count;

                    if (bulkJob.IsCancelRequested)
                    {
                        documentEntry.Status = BulkOperationStatus.Cancelled;
                        documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                        break;
                    }
                    if (bulkJob.IsStopRequested)
                    {
                        documentEntry.Status = BulkOperationStatus.Failed;
                        documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                        break;
                    }
                }

                if (!bulkJob.IsCancelRequested && !bulkJob.IsRetryCancelRequested && !bulkJob.IsStopRequested &&
                    documentEntry.Status != BulkOperationStatus.Cancelled && documentEntry.Status != BulkOperationStatus.Failed)
                {
                    // LocalFilePath is set only after a full copy, so the duplicate check in
                    // GetUniqueFileNameToDownload only ever matches finished files.
                    documentEntry.Status = BulkOperationStatus.Completed;
                    documentEntry.LocalFilePath = filePath;
                    MetadataUtility.WriteMetadata(documentEntry);
                }
                else
                {
                    // remove the partially downloaded file
                    if (fs != null)
                        fs.Close();
                    // An interrupted download leaves nothing behind: the handle is closed above,
                    // the partial file is deleted, and LocalFilePath stays unset.
                    if (File.Exists(filePath))
                        File.Delete(filePath);
                }

                ILCLogging.HandleLogging("DownloadArcFile completed - " + filePath, LogMessageType.Information, LogMessagePriority.Low);
            }
            catch (DirectoryNotFoundException ex)
            {
                isDownloaded = false;
                documentEntry.Status = BulkOperationStatus.Failed;
                string directoryName = Path.GetDirectoryName(GetFilePath(documentEntry));
                documentEntry.Comment = string.Format(ILResources.GetString("DW_DirectoryNotFound"), directoryName);
                CheckErrorOptions(documentEntry);
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                isDownloaded = false;
                documentEntry.Status = BulkOperationStatus.Failed;
                documentEntry.Comment = ex.Message;
                if (ex is DownloadWizardException)
                {
                    DownloadWizardException downloadException = ex as DownloadWizardException;
                    documentEntry.ErrorCode = downloadException.ErrorCode;
                }
                CheckErrorOptions(documentEntry);
                ILCException.HandleException(ex);
            }
            finally
            {
                (documentEntry as BulkJobDocumentEntry).EndTime = DateTime.Now;
                // Runs after success, cancel and failure alike, so in every case the entry's
                // BytesDownloaded ends equal to the document's full Size.
                documentEntry.BytesDownloaded = documentEntry.Document.Size;
                if (fs != null)
                    fs.Close();
            }

            return isDownloaded;
        }

        /// <summary>
        /// Download file version from Workspace
        /// </summary>
        /// <param name="documentVersion">DocumentVersion</param>
        /// <param name="documentEntry">BulkJobDocumentEntry</param>
        /// <param name="downloadStream">Download file response</param>
        /// <param name="errorCode">Error code, if any</param>
        /// <param name="errorSubCode">Error subcode, if any</param>
        /// <returns>true/false</returns>
        public bool DownloadArcDocumentVersion(DocumentVersion documentVersion, 
                                               IBulkJobDocumentEntry documentEntry, 
                                               Stream downloadStream, 
                                               string errorCode, 
                                               string errorSubCode)
        {
            // The outcome is recorded on the DocumentVersion, and the entry is used only to build
            // the path. There is no placeholder check, and any error code is thrown, after the
            // "3-1" rewrite, with its resource text and no conversion fallback.
            bool isDownloaded = true;
            Stream fs = null;
            try
            {
                if (!string.IsNullOrEmpty(errorCode) && errorCode.Length > 0)
                {
                    if (!errorCode.StartsWith("DW_") && errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "3-1")
                        errorCode = "IL_ARC_400_0_0_0";
                    throw new DownloadWizardException(ILResources.GetString(errorCode));
                }

                if (downloadStream == null)
                {
                    errorCode = "IL_ARC_400_0_0_0";
                    throw new DownloadWizardException(ILResources.GetString(errorCode));
                }

                // Versions go under a previous-versions folder per document and a subfolder per
                // version number, apart from where the current file is placed.
                string filePath = GetFilePathForVersionedArcDocument(documentVersion, documentEntry);
                fs = CreateFileStream(filePath);

                byte[] buffer = new byte[16384];
                int count = 1;
                while (count > 0)
                {
                    count = downloadStream.Read(buffer, 0, buffer.Length);
                    fs.Write(buffer, 0, count);
                }

                // Completed and LocalFilePath are set only after the copy finishes; on any
                // exception DownloadStatus becomes Failed and Comment takes the message.
                documentVersion.DownloadStatus = BulkOperationStatus.Completed;
                documentVersion.LocalFilePath = filePath;
            }
            catch (Exception ex)
            {
                isDownloaded = false;
                documentVersion.DownloadStatus = BulkOperationStatus.Failed;
                documentVersion.Comment = ex.Message;
                ILCException.HandleException(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return isDownloaded;
        }

        #region Private Methods

        /// <summary>
        /// Reads the faultcode from a SOAP envelope given as XML text and maps it to an IL error
        /// key. Invalid-session and session-not-found share one key, and the two permission faults
        /// each get their own. Any other code goes through ConvertWSBErrorCode with the fault code
        /// as both code and subcode. The generic result IL_FX_GENERAL, malformed XML or a missing
        /// faultcode all yield an empty string.
        /// </summary>
        private string GetILErrorCode(string exception)
        {
            string errorCode = string.Empty;
            try
            {
                // cater for IL3 errors
                //
                XmlDocument exceptionDoc = new XmlDocument();
                // A null resolver stops LoadXml from fetching external DTDs or entities referenced
                // by the incoming text.
                exceptionDoc.XmlResolver = null;
                exceptionDoc.LoadXml(exception);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(exceptionDoc.NameTable);
                nsmgr.AddNamespace("env", "http://schemas.xmlsoap.org/soap/envelope/");
                // Envelope, Body and Fault must be in the SOAP 1.1 envelope namespace, while
                // faultcode itself is matched without a namespace.
                XmlNode faultCodeNode = exceptionDoc.SelectSingleNode("//env:Envelope/env:Body/env:Fault/faultcode", nsmgr);
                if (faultCodeNode != null)
                {
                    string faultCode = faultCodeNode.InnerText;

                    // Both prefixes are removed wherever they occur, so "ns0:X" or "fault:X"
                    // compares equal to the bare constant X.
                    if (!string.IsNullOrEmpty(faultCode))
                    {
                        // handle IL fault code
                        //
                        faultCode = faultCode.Replace("fault:", string.Empty);
                        faultCode = faultCode.Replace("ns0:", string.Empty);

                        // special exception chages
                        //
                        if (faultCode.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                            faultCode.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                            errorCode = "IL_3_002_001";
                        else if (faultCode.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                            errorCode = "IL_3_003_003";
                        else if (faultCode.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                            errorCode = "IL_3_003_005";
                        else
                        {
                            errorCode = CommonUtilities.ConvertWSBErrorCode(faultCode, faultCode, ErrorCodeDestination.ILCode);
                            // The general fallback code counts as no specific match, so callers
                            // get an empty string instead.
                            if (errorCode == "IL_FX_GENERAL")
                                errorCode = string.Empty;
                        }
                    }
                }
            }
            catch { errorCode = string.Empty; }

            return errorCode;
        }

        /// <summary>
        /// Builds DownloadPath, then the workspace name, the previous-versions folder, the document
        /// name, the version folder suffix plus the version number, and finally content name plus
        /// extension, sanitizing the names along the way. CheckAdjustFilename then adjusts the
        /// whole path relative to DownloadPath. No overwrite policy is applied, and
        /// CreateFileStream later replaces any existing file.
        /// </summary>
        private string GetFilePathForVersionedArcDocument(DocumentVersion documentVersion, IBulkJobDocumentEntry documentEntry)
        {
            string path = string.Empty;
            FileDownloadOptions downloadOptions = (documentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions();
            string workspaceName = GetWorkspaceName(documentEntry, downloadOptions);
            string documentName = documentVersion.ContentName + documentVersion.ContentExtension;

            workspaceName = ReplaceSpecialCharacters(workspaceName, true);
            documentName = ReplaceSpecialCharacters(documentName, true);

            path = Path.Combine(downloadOptions.DownloadPath, workspaceName); //workspace folder
            path = Path.Combine(path, ILResources.GetString("DW_PreviousVersions")); //previous versions folder
            path = Path.Combine(path, ReplaceSpecialCharacters(documentEntry.Document.getName(), true)); //document name folder
            path = Path.Combine(path, ILResources.GetString("DW_VersionFolder_Suffix") + documentVersion.VersionNumber.ToString()); //version number
            path = Path.Combine(path, documentName);

            return FileNameUtility.CheckAdjustFilename(path, downloadOptions.DownloadPath, false);
        }

        /// <summary>
        /// With the Stop error option, one failed document raises the job's IsStopRequested, which
        /// the copy loops of the job's other running downloads check before each block; with other
        /// options the job keeps running.
        /// </summary>
        private void CheckErrorOptions(IBulkJobDocumentEntry documentEntry)
        {
            if ((documentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions().FileErrorOptions == DownloadFileErrorOptions.Stop)
                (documentEntry.Parent.Parent as BulkOperationJob).IsStopRequested = true;
        }

        #endregion

        #region GenericFile Download

        /// <summary>
        /// Places conversion input in the temp storage path, under the folder named by the
        /// PDF_SERVICE_NAME setting, then input, then contentId plus an extension chosen from
        /// mimeType by DownloadQueueHelper. If that file already exists, a name built from
        /// contentId by ReplaceNTruncateInvalidChars is used instead; if building it throws, the
        /// error is logged and an empty string is returned.
        /// </summary>
        private string GetTempFilePathForConversion(string mimeType, string contentId)
        {
            string tempFileName = string.Empty;
            string directoryPath = String.Empty;
            directoryPath = Path.Combine(BusinessConfiguration.GetTempDataStoragePath(), ConfigurationSettings.AppSettings["PDF_SERVICE_NAME"] +  @"\input\");
            DownloadQueueHelper downloadQueueHelper = new DownloadQueueHelper();
            string extension = downloadQueueHelper.GetDocumentFileExtension(mimeType);
            string contentIdWithExtension = contentId+extension;
            tempFileName = Path.Combine(directoryPath, contentIdWithExtension);

            if (File.Exists(tempFileName))
            {
                try
                {
                    string truncateFileName = CommonUtilities.ReplaceNTruncateInvalidChars(contentId, directoryPath, extension);
                    tempFileName = Path.Combine(directoryPath, truncateFileName) + extension;
                }
                catch(Exception ex1)
                {
                    ILCException.HandleException(ex1);
                    tempFileName = string.Empty;
                }
            }

            return tempFileName;
        }

        /// <summary>
        /// Builds a viewing path in the temp storage's DW_TempDirName folder. An existing file of
        /// that name is deleted. If deletion fails and the file is still there,
        /// GetFileNameToDownload supplies a numbered name, so "Report.docx" becomes
        /// "Report(1).docx".
        /// </summary>
        private string GetTempFilePath(IBulkJobDocumentEntry documentEntry)
        {
            string tempFileName = "";
            // get document name with extension
            //
            string serverFileName = documentEntry.Document.getName();

            // An empty Extension takes the extension mapped from MimeType; a known Extension is
            // appended only when the name does not already end with it, so "Plan" with ".pdf"
            // becomes "Plan.pdf" while "Plan.pdf" stays unchanged.
            if (string.IsNullOrEmpty(documentEntry.Document.Extension) && !string.IsNullOrEmpty(documentEntry.Document.MimeType))
                serverFileName += (documentEntry.Parent.Parent as DownloadJob).GetExtensionFromMimeType(documentEntry.Document.MimeType);
            // if extension is not added in document name
            //
            else if (!string.IsNullOrEmpty(documentEntry.Document.Extension) && !serverFileName.EndsWith(documentEntry.Document.Extension))
                serverFileName += documentEntry.Document.Extension;

            // IRM documents viewed as PDF keep their base name with a new extension: "Memo.docx"
            // becomes "Memo.pdf".
            if ((documentEntry.IsIRMProtectedDocument()) && (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF))
                serverFileName = Path.GetFileNameWithoutExtension(serverFileName) + ".pdf";

            serverFileName = ReplaceSpecialCharacters(serverFileName, true);

            // get directory path from config file
            //
            string fileDownloadDirectoryPath = BusinessConfiguration.GetTempDataStoragePath();
            // This intermediate path only feeds the truncation helper; the final path is rebuilt
            // from the shortened base name plus the extension of serverFileName.
            string fileDirectoryPath = Path.Combine(fileDownloadDirectoryPath, ILResources.GetString("DW_TempDirName") + @"\" + serverFileName);

            string truncatedTempFileName = FileNameUtility.GetTruncatedPrintViewFileName(fileDirectoryPath, Path.GetFileNameWithoutExtension(fileDirectoryPath));
            tempFileName = Path.Combine(fileDownloadDirectoryPath, ILResources.GetString("DW_TempDirName") + @"\" + truncatedTempFileName + Path.GetExtension(serverFileName));

            // Deleting first means repeated views of a document reuse one name; the numbered
            // fallback is used only when the old copy cannot be removed.
            if (File.Exists(tempFileName))
            {
                try
                {
                    File.Delete(tempFileName);
                }
                catch
                {
                    if (File.Exists(tempFileName))
                    {
                        string fileName = GetFileNameToDownload(Path.GetFileName(tempFileName), Path.GetDirectoryName(tempFileName), 0);
                        tempFileName = Path.Combine(Path.GetDirectoryName(tempFileName), fileName);
                    }
                }
            }
            return tempFileName;
        }


        #endregion

        #region GenericFile Download

        /// <summary>
        /// Returns the new file path to download as per the configuration and overwrite options.
        /// </summary>
        /// <param name="folderPath">Download folder path.</param>
        /// <param name="documentName">Name of the file to be downloaded.</param>
        /// <returns>Complete file path to download.</returns>
        public string GetFilePath(string folderPath, string documentName)
        {
            // Returns empty when folder or name is empty; otherwise it returns a path that did not
            // exist when checked: the sanitized name first, then "name (2).ext", "name (3).ext"
            // and so on. With "a.pdf" and "a (2).pdf" already present the result is "a (3).pdf".
            string filePath = string.Empty;

            if (string.IsNullOrEmpty(folderPath) == false && string.IsNullOrEmpty(documentName) == false)
            {
                // replace the special char in filename with "_" 
                documentName = ReplaceSpecialCharacters(documentName, true);

                filePath = Path_Combine(folderPath, documentName);
                // fileExtn is taken from the combined path, so it is the extension of the
                // sanitized name; the EndsWith test below keeps it from being added twice.
                string fileExtn = Path_GetExtension(filePath);

                // check if file already exist in specified folder
                if (File_Exists(filePath) == true)
                {
                    // if file exist append counter to the file name
                    int counter = 2;
                    while (true)
                    {
                        string tmpFileName = Path_GetFileNameWithoutExtension(documentName);
                        tmpFileName = tmpFileName + " (" + counter + ")";
                        if (string.IsNullOrEmpty(fileExtn) == false && tmpFileName.EndsWith(fileExtn) == false)
                            tmpFileName += fileExtn;
                        filePath = Path_Combine(folderPath, tmpFileName);

                        if (File_Exists(filePath) == true)
                            counter = counter + 1;
                        else
                            break;
                    }
                }
            }
            return filePath;
        }

        /// <summary>
        /// Numbers names the same way as the string overload, but the name comes from the document.
        /// A missing extension is appended, and an indexed document gets its index and a space in
        /// front, as in "&lt;index&gt; Plan.pdf", before sanitizing.
        /// </summary>
        public string GetFilePath(string folderPath, IDocument document)
        {
            string filePath = string.Empty;

            if (string.IsNullOrEmpty(folderPath) == false && document != null)
            {
                string documentName = document.getName();
                // if extension is not added in document name
                //
                if (string.IsNullOrEmpty(document.Extension) == false && documentName.EndsWith(document.Extension) == false)
                    documentName = documentName + document.Extension;

                // indexer
                //
                if (document.Indexer.IsIndexed && !string.IsNullOrEmpty(document.Indexer.Index) && document.Indexer.Index.Length > 0)
                    documentName = document.Indexer.Index + " " + documentName;

                // replace the special char in filename with "_" 
                documentName = ReplaceSpecialCharacters(documentName, true);

                filePath = Path_Combine(folderPath, documentName);

                // check if file already exist in specified folder
                if (File_Exists(filePath) == true)
                {
                    // if file exist append counter to the file name
                    int counter = 2;
                    while (true)
                    {
                        // Each attempt rebuilds the name from documentName, so counters never
                        // stack: the sequence is "x (2).ext", "x (3).ext", never "x (2) (3).ext".
                        string tmpFileName = Path_GetFileNameWithoutExtension(documentName);
                        tmpFileName = tmpFileName + " (" + counter + ")";
                        // if extension is not added in document name
                        //
                        if (string.IsNullOrEmpty(document.Extension) == false && tmpFileName.EndsWith(document.Extension) == false)
                            tmpFileName = tmpFileName + document.Extension;
                        filePath = Path_Combine(folderPath, tmpFileName);

                        if (File_Exists(filePath) == true)
                            counter = counter + 1;
                        else
                            break;
                    }
                }
            }

            return filePath;
        }

        #endregion

        #region ARC Download

        /// <summary>
        /// Returns the new file path to download as per the configuration and overwrite options.
        /// </summary>
        private string GetFilePathForByteRangeChunk(IDownloadDocumentResponse downloadDocumentResponse, string folderPath, int chunkNumber)
        {
            // For table-operation chunks the sanitized document name is wrapped in the chunk
            // pattern and joined directly to folderPath, with no numbering or truncation; chunk 3
            // of "report.pdf" becomes "~xxxreport.pdf_3.tmp".
            string filePath = string.Empty;
            string serverFileName = downloadDocumentResponse.DocumentName;

            string DOCUMENT_BYTE_RANGE_FORMAT_STRING = "~xxx{0}_{1}.tmp";

            // replace the special char in filename with "_" 
            serverFileName = ReplaceSpecialCharacters(serverFileName, true);

            // set tmp filename
            serverFileName = string.Format(DOCUMENT_BYTE_RANGE_FORMAT_STRING, serverFileName, chunkNumber);

            return Path_Combine(folderPath, serverFileName);
        }

        /// <summary>
        /// Resolves the final destination of a byte-range download with the same steps as
        /// GetFilePath(IBulkJobDocumentEntry), including truncation and the overwrite policy. In
        /// folder-structure mode it also creates the target directory, so that directory exists
        /// before any file is written to it.
        /// </summary>
        public string GetPathForByteRangeDownload(IBulkJobDocumentEntry documentEntry)
        {
            string path = "";

            // get document name
            //
            string serverFileName = documentEntry.Document.getName();

            // get global configurable parameters
            //
            FileDownloadOptions downloadOptions = (documentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions();
            string workspaceName = GetWorkspaceName(documentEntry, downloadOptions);

            // if extension is not added in document name
            //
            if (string.IsNullOrEmpty(documentEntry.Document.Extension) && !string.IsNullOrEmpty(documentEntry.Document.MimeType))
                serverFileName += (documentEntry.Parent.Parent as DownloadJob).GetExtensionFromMimeType(documentEntry.Document.MimeType);
            // if extension is not added in document name
            //
            else if (!string.IsNullOrEmpty(documentEntry.Document.Extension) && !serverFileName.EndsWith(documentEntry.Document.Extension))
                serverFileName += documentEntry.Document.Extension;

            if ((documentEntry.IsIRMProtectedDocument()) && (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF))
                serverFileName = Path_GetFileNameWithoutExtension(serverFileName) + ".pdf";

            workspaceName = ReplaceSpecialCharacters(workspaceName, true);
            serverFileName = ReplaceSpecialCharacters(serverFileName, true);

            // Download path for external download operations
            //
            if ((documentEntry.Parent.Parent as DownloadJob).IsDownloadForPrint())
            {
                // get directory path from config file
                //
                string fileDownloadDirectoryPath = BusinessConfiguration.GetTempDataStoragePath();
                string fileDirectoryPath = Path_Combine(fileDownloadDirectoryPath, ILResources.GetString("DW_TempDirName") + @"\" + serverFileName);

                string truncatedTempFileName = FileNameUtility.GetTruncatedPrintViewFileName(fileDirectoryPath, Path_GetFileNameWithoutExtension(fileDirectoryPath));
                path = Path_Combine(fileDownloadDirectoryPath, ILResources.GetString("DW_TempDirName") + @"\" + truncatedTempFileName + Path.GetExtension(serverFileName));
            }
            // Flat Download
            //
            else if (downloadOptions.FileOrganizationOptions == DownloadFileOrganizationOptions.Flat)
            {
                string tempPath = Path_Combine(downloadOptions.DownloadPath, workspaceName); //workspace folder

                path = GeneratePathToDownload(serverFileName, tempPath, documentEntry, downloadOptions); // generate "truncated" path to download
            }
            // Folder Structure Download
            //
            else if (downloadOptions.FileOrganizationOptions == DownloadFileOrganizationOptions.FolderStructure)
            {
                string workspacePath = GetWorkspacePath(serverFileName, documentEntry, downloadOptions);
                workspacePath = ReplaceSpecialCharacters(workspacePath, false);

                // truncate "workspace path" 
                // includes truncating each folder name in the path to 255 char
                //
                workspacePath = TruncateFolderPath(workspacePath);
                workspacePath = workspaceName + @"\" + workspacePath;

                // concatenate it to the download directory
                //
                workspacePath = Path_Combine(downloadOptions.DownloadPath, workspacePath);

                if (!Directory.Exists(workspacePath))
                {
                    Directory.CreateDirectory(workspacePath);
                }

                path = GeneratePathToDownload(serverFileName, workspacePath, documentEntry, downloadOptions); // generate "truncated" path to download
            }

            return path;
        }

        /// <summary>
        /// Computes where chunk chunkNumber of the entry is written. The index prefix is added
        /// before the extension step, and the name is wrapped in the chunk pattern after
        /// sanitizing. No truncation or overwrite handling runs, so the same entry and number
        /// always give the same path. Print jobs use the temp view folder; other jobs use the
        /// workspace folder or the mirrored workspace folders.
        /// </summary>
        private string GetFilePathForByteRangeChunk(IBulkJobDocumentEntry documentEntry, int chunkNumber)
        {
            string filePath = string.Empty;
            // download options
            //
            FileDownloadOptions downloadOptions = (documentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions();
            string serverFileName = GetFilenameWithIndex(documentEntry.Document.getName(), documentEntry, downloadOptions);

            // generate unique filepath w.r.t. download options
            //
            string workspaceName = GetWorkspaceName(documentEntry, downloadOptions);
            string DOCUMENT_BYTE_RANGE_FORMAT_STRING = "~xxx{0}_{1}.tmp";

            // if extension is not added in document name
            //
            if (string.IsNullOrEmpty(documentEntry.Document.Extension) && !string.IsNullOrEmpty(documentEntry.Document.MimeType))
                serverFileName += (documentEntry.Parent.Parent as DownloadJob).GetExtensionFromMimeType(documentEntry.Document.MimeType);
            // if extension is not added in document name
            //
            else if (!string.IsNullOrEmpty(documentEntry.Document.Extension) && !serverFileName.EndsWith(documentEntry.Document.Extension))
                serverFileName += documentEntry.Document.Extension;

            if ((documentEntry.IsIRMProtectedDocument()) && (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF))
                serverFileName = Path_GetFileNameWithoutExtension(serverFileName) + ".pdf";

            workspaceName = ReplaceSpecialCharacters(workspaceName, true);
            serverFileName = ReplaceSpecialCharacters(serverFileName, true);

            // set tmp filename
            serverFileName = string.Format(DOCUMENT_BYTE_RANGE_FORMAT_STRING, serverFileName, chunkNumber);

            // Download path for external download operations
            //
            if ((documentEntry.Parent.Parent as DownloadJob).IsDownloadForPrint())
            {
                // get directory path from config file
                //
                string fileDownloadDirectoryPath = BusinessConfiguration.GetTempDataStoragePath();
                string fileDirectoryPath = Path_Combine(fileDownloadDirectoryPath, ILResources.GetString("DW_TempDirName") + @"\" + serverFileName);

                string truncatedTempFileName = FileNameUtility.GetTruncatedPrintViewFileName(fileDirectoryPath, Path_GetFileNameWithoutExtension(fileDirectoryPath));
                filePath = Path_Combine(fileDownloadDirectoryPath, ILResources.GetString("DW_TempDirName") + @"\" + truncatedTempFileName + Path.GetExtension(serverFileName));
            }
            // Flat Download or for Viewing
            //
            else if (downloadOptions.FileOrganizationOptions == DownloadFileOrganizationOptions.Flat)
            {
                // Flat chunks sit directly in the workspace folder under DownloadPath, for example
                // ...\Sales_12\~xxxPlan.pdf_0.tmp when SubFolderPerWorkspace adds workspace id 12.
                filePath = Path_Combine(Path_Combine(downloadOptions.DownloadPath, workspaceName), serverFileName);
            }
            // Folder Structure Download
            //
            else if (downloadOptions.FileOrganizationOptions == DownloadFileOrganizationOptions.FolderStructure)
            {
                // Folder-structure chunks get the same folder sanitizing and per-segment
                // truncation as final files, but the directory is not created here;
                // CreateFileStream creates it when the chunk is opened.
                string workspacePath = GetWorkspacePath(serverFileName, documentEntry, downloadOptions);
                workspacePath = ReplaceSpecialCharacters(workspacePath, false);

                // truncate "workspace path" 
                // includes truncating each folder name in the path to 255 char
                //
                workspacePath = TruncateFolderPath(workspacePath);
                workspacePath = workspaceName + @"\" + workspacePath;

                // concatenate it to the download directory
                workspacePath = Path_Combine(downloadOptions.DownloadPath, workspacePath);

                filePath = Path_Combine(workspacePath, serverFileName);
            }

            return filePath;
        }

        /// <summary>
        /// Returns the new file path to download as per the configuration and overwrite options.
        /// </summary>
        /// <param name="documentEntry">BulkJobDocumentEntry</param>
        /// <returns>Complete file path to download</returns>
        public string GetFilePath(IBulkJobDocumentEntry documentEntry)
        {
            // Resolves the final destination of a bulk-job document. Print jobs go to the temp
            // view folder, Flat puts every file straight in the workspace folder under
            // DownloadPath, and FolderStructure mirrors the document's workspace folders beneath
            // that folder. The last two go through GeneratePathToDownload, which can throw
            // DW_FileExistsError or wait for a user. If neither layout matches and the job is not
            // a print job, the result is empty.
            string path = "";

            // get document name
            //
            string serverFileName = documentEntry.Document.getName();

            // get global configurable parameters
            //
            FileDownloadOptions downloadOptions = (documentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions();
            string workspaceName = GetWorkspaceName(documentEntry, downloadOptions);

            // if extension is not added in document name
            //
            if (string.IsNullOrEmpty(documentEntry.Document.Extension) && !string.IsNullOrEmpty(documentEntry.Document.MimeType))
                serverFileName += (documentEntry.Parent.Parent as DownloadJob).GetExtensionFromMimeType(documentEntry.Document.MimeType);
            // if extension is not added in document name
            //
            else if (!string.IsNullOrEmpty(documentEntry.Document.Extension) && !serverFileName.EndsWith(documentEntry.Document.Extension))
                serverFileName += documentEntry.Document.Extension;

            if ((documentEntry.IsIRMProtectedDocument()) && (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF))
                serverFileName = Path_GetFileNameWithoutExtension(serverFileName) + ".pdf";

            workspaceName = ReplaceSpecialCharacters(workspaceName, true);
            serverFileName = ReplaceSpecialCharacters(serverFileName, true);

            // Download path for external download operations
            //
            if ((documentEntry.Parent.Parent as DownloadJob).IsDownloadForPrint())
            {
                // get directory path from config file
                //
                string fileDownloadDirectoryPath = BusinessConfiguration.GetTempDataStoragePath();
                // Print downloads skip the organization and overwrite options entirely; the name
                // is only shortened by GetTruncatedPrintViewFileName, and the extension is added
                // back afterwards.
                string fileDirectoryPath = Path_Combine(fileDownloadDirectoryPath, ILResources.GetString("DW_TempDirName") + @"\" + serverFileName);

                string truncatedTempFileName = FileNameUtility.GetTruncatedPrintViewFileName(fileDirectoryPath, Path_GetFileNameWithoutExtension(fileDirectoryPath));
                path = Path_Combine(fileDownloadDirectoryPath, ILResources.GetString("DW_TempDirName") + @"\" + truncatedTempFileName + Path.GetExtension(serverFileName));
            }
            // Flat Download
            //
            else if (downloadOptions.FileOrganizationOptions == DownloadFileOrganizationOptions.Flat)
            {
                string tempPath = Path_Combine(downloadOptions.DownloadPath, workspaceName); //workspace folder

                path = GeneratePathToDownload(serverFileName, tempPath, documentEntry, downloadOptions); // generate "truncated" path to download
            }
            // Folder Structure Download
            //
            else if (downloadOptions.FileOrganizationOptions == DownloadFileOrganizationOptions.FolderStructure)
            {
                string workspacePath = GetWorkspacePath(serverFileName, documentEntry, downloadOptions);
                // Passing false keeps backslashes as separators and sanitizes each folder name on
                // its own.
                workspacePath = ReplaceSpecialCharacters(workspacePath, false);

                // truncate "workspace path" 
                // includes truncating each folder name in the path to 255 char
                //
                workspacePath = TruncateFolderPath(workspacePath);
                // The workspace name becomes the first folder, so "Docs\Specs" in workspace
                // "Sales" lands in DownloadPath\Sales\Docs\Specs.
                workspacePath = workspaceName + @"\" + workspacePath;

                // concatenate it to the download directory
                workspacePath = Path_Combine(downloadOptions.DownloadPath, workspacePath);

                path = GeneratePathToDownload(serverFileName, workspacePath, documentEntry, downloadOptions); // generate "truncated" path to download
            }

            return path;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Splits on backslashes, dropping empty segments, and shortens each folder name over 255
        /// characters by cutting from the middle and inserting "...", leaving exactly 255. Segments
        /// are trimmed and rejoined with single backslashes, so leading, trailing or doubled
        /// separators disappear. On any exception the input is returned unchanged.
        /// </summary>
        private string TruncateFolderPath(string workspacePath)
        {
            string truncatedFolderPath = workspacePath;
            if (!string.IsNullOrEmpty(workspacePath))
            {
                try
                {
                    // hard-coded truncate value as 255 = length of a folder/filename
                    int maxLength = 255;
                    string[] folderArray = workspacePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries); 

                    if (folderArray != null && folderArray.Length > 0)
                    {
                        List<string> truncateFolderNameList = new List<string>();
                        foreach (string folderName in folderArray)
                        {
                            if (folderName != null)
                            {
                                // truncate length of each folder name
                                //
                                if (folderName.Length > maxLength)
                                {
                                    int excessLength = folderName.Length - maxLength;
                                    // Three extra characters are removed to make room for the
                                    // "..." inserted next; a 300-character name loses 45 + 3 = 48
                                    // characters and ends at 255.
                                    excessLength = excessLength + 3;
                                    // halfVal is 127, since 255 / 2 is truncated, so the cut
                                    // always starts at index 127 and the first 127 characters are
                                    // kept.
                                    int halfVal = (int)((double)maxLength / 2); //replace early > late
                                    string replaceString = folderName.Remove(halfVal, excessLength);
                                    replaceString = replaceString.Insert(halfVal, "...");

                                    truncateFolderNameList.Add(replaceString);
                                }
                                else
                                    truncateFolderNameList.Add(folderName);

                            }
                        }
                        if (truncateFolderNameList.Count > 0)
                        {
                            string truncateFolderPath = string.Empty;
                            // concat the folder name back into its path as earlier
                            foreach (string folderName in truncateFolderNameList)
                                truncateFolderPath +=  folderName.ToString().Trim() + "\\";
                            if (truncateFolderPath.EndsWith("\\"))
                                truncateFolderPath = truncateFolderPath.Remove(truncateFolderPath.Length - 1, 1);

                            truncatedFolderPath = truncateFolderPath;
                        }
                    }
                }
                catch { }
            }

            return truncatedFolderPath;
        }

        #region Special characters in file name

        /// <summary>
        /// Replaces each of \ / * ? &lt; &gt; | : and the double quote with an underscore. With
        /// isSingleValue true the whole string is one name, so backslashes are replaced too, and
        /// "a\b:c" gives "a_b_c". With false the string is a path: each backslash-separated segment
        /// is sanitized on its own, and "a\b:c" gives "a\b_c". documentPath must not be null.
        /// </summary>
        internal string ReplaceSpecialCharacters(string documentPath, bool isSingleValue)
        {
            string documentNameWithNoSpecialCharacters = string.Empty;
            if (isSingleValue == true)
            {
                // IndexOfAny is a quick pre-check, so the regex runs only when something needs
                // replacing; the regex character class lists the same nine characters.
                if (documentPath.IndexOfAny(new char[] { '\\', '/', '*', '?', '<', '>', '|', ':', '"' }) >= 0)
                    documentNameWithNoSpecialCharacters = Regex.Replace(documentPath, "[\\\\/*?<>|:\"]", "_");
                else
                    documentNameWithNoSpecialCharacters = documentPath;
            }
            else
            {
                // split folderpath into substrings
                //
                string[] docPathWithNoSpecialCharacters = documentPath.Split(new char[] { '\\' });

                if (docPathWithNoSpecialCharacters != null && docPathWithNoSpecialCharacters.Length > 0)
                {
                    for (int counter = 0; counter < docPathWithNoSpecialCharacters.Length; counter++)
                    {
                        // replace special char with "_"
                        //
                        if (docPathWithNoSpecialCharacters[counter].IndexOfAny(new char[] { '\\', '/', '*', '?', '<', '>', '|', ':', '"' }) >= 0)
                            docPathWithNoSpecialCharacters[counter] = Regex.Replace(docPathWithNoSpecialCharacters[counter], "[\\\\/*?<>|:\"]", "_");
                    }
                }

                // Appending a backslash after every segment and then removing one restores the
                // original separators, including empty segments, so only the replaced characters
                // change.
                foreach (string folderName in docPathWithNoSpecialCharacters)
                    documentNameWithNoSpecialCharacters = documentNameWithNoSpecialCharacters + folderName + "\\";

                // remove trailing "\" from filepath
                if (documentNameWithNoSpecialCharacters.EndsWith("\\"))
                    documentNameWithNoSpecialCharacters = documentNameWithNoSpecialCharacters.Substring(0, documentNameWithNoSpecialCharacters.Length - 1);
            }

            return documentNameWithNoSpecialCharacters;
        }

        #endregion Special characters in file name

        #region Workspace/Virtual folder name

        /// <summary>
        /// Builds the top-level folder name for a workspace from its trimmed display name.
        /// SubFolderPerWorkspace adds "_" and the workspace id; UseTimeStampAsExtension then adds
        /// "_" and a timestamp. The timestamp is created once and stored on the parent
        /// BulkJobEntry, so every document of that entry lands in the same folder while the clock
        /// moves on.
        /// </summary>
        internal string GetWorkspaceName(IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            // With the timestamp option on, the parent must be a BulkJobEntry; otherwise
            // bulkDocEntry is null and reading DateTimeStamp throws.
            BulkJobEntry bulkDocEntry = documentEntry.Parent as BulkJobEntry;
            string workspaceName = documentEntry.Parent.Workspace.DisplayName.ToString();
            workspaceName = workspaceName.Trim();

            #region Add workspace id to the name would eliminate the possibility of workspace name conflict

            if (downloadOptions.SubFolderPerWorkspace)
                workspaceName = workspaceName + "_" + documentEntry.Parent.Workspace.getWorkSpaceID();
            #endregion
            //time appear as postfix
            if (downloadOptions.UseTimeStampAsExtension)
            {
                if (String.IsNullOrEmpty(bulkDocEntry.DateTimeStamp))
                {
                    DateTime dt = System.DateTime.Now;
                    // Hour, minute and second are appended without zero padding, so 09:05:07
                    // contributes "957" after the yyyyMMdd digits.
                    bulkDocEntry.DateTimeStamp = dt.ToString("yyyyMMdd") + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString();
                }
                workspaceName = workspaceName + "_" + bulkDocEntry.DateTimeStamp;
            }

            return workspaceName;
        }

        /// <summary>
        /// Returns the document's workspace path, or its indexed form when file names carry
        /// indexes. For workspaces without ARC, the last backslash-separated segment is dropped
        /// when the parent is a comment folder and comments go into the main folder, or a
        /// publication with X5 output in the main folder. With SingleFileWithoutFolders it is
        /// dropped when the parent has one child named like the parent, with or without extension,
        /// ignoring case: parent "Spec" holding only "Spec.docx".
        /// </summary>
        private string GetWorkspacePath(string serverFileName, IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            string workspacePath = documentEntry.Document.WorkspacePath;
            // With index naming, the document must be an AbstractDocument, because the indexed
            // path is read through that cast.
            if (downloadOptions.FileIndexOptions == DownloadFileIndexOptions.Name)
                workspacePath = (documentEntry.Document as AbstractDocument).WorkspacePathWithIndex;

            //if workspace ARC is disabled
            if (!(documentEntry.Parent as BulkJobEntry).Workspace.ArcEnabled)
            {
                AbstractFolder docParent = documentEntry.Document.Parent as AbstractFolder;

                if (docParent.getDisplayType() == TypeCollection.COMMENT_TYPE)
                {
                    if (downloadOptions.CommentsOptions == DownloadCommentsOptions.DoNotCreateSubfolder)
                    {
                        // if comments are downloaded in the main folder then do not append parent folder to the path
                        workspacePath = workspacePath.Substring(0, workspacePath.LastIndexOf('\\')); //remove document name
                    }
                }
                else if (docParent.getDisplayType() == TypeCollection.PUBLICATION_TYPE)
                {
                    if (downloadOptions.X5FileOrganizationOptions == X5FileOrganizationOptions.OutputInMainFolder)
                    {
                        // if X5 files are downloaded in the main folder then do not append the parent folder to the path
                        workspacePath = workspacePath.Substring(0, workspacePath.LastIndexOf('\\')); //remove document name
                    }
                    else if (downloadOptions.X5FileOrganizationOptions == X5FileOrganizationOptions.SingleFileWithoutFolders)
                    {
                        IFolder docParentFolder = documentEntry.Document.Parent;
                        // Children.Length counts every child of the parent, so a folder holding
                        // any second item keeps its own subfolder.
                        int childrenCount = docParentFolder.Children.Length;

                        if (childrenCount == 1)
                        {
                            string parentName = docParentFolder.getName();
                            string serverFileNameWithoutExtension = Path.GetFileNameWithoutExtension(serverFileName);

                            if (parentName.ToLower() == serverFileName.ToLower())
                            {
                                // if document is single x5 file, do not create a subolder for the file
                                // remove the file name so that it gets downloaded in the main folder
                                workspacePath = workspacePath.Substring(0, workspacePath.LastIndexOf('\\')); //remove document name
                            }
                            else if (parentName.ToLower() == serverFileNameWithoutExtension.ToLower())
                            {
                                // if document is single x5 file, do not create a subolder for the file
                                // remove the file name so that it gets downloaded in the main folder
                                workspacePath = workspacePath.Substring(0, workspacePath.LastIndexOf('\\')); //remove document name
                            }
                        }
                    }
                }
            }

            return workspacePath;
        }


        #endregion

        #region Truncate file path
        /// <summary>
        /// Turns a sanitized file name and target folder into the final path in a fixed order: add
        /// the index prefix, let CheckAdjustFilename shorten the path relative to DownloadPath,
        /// flag the entry if that changed it, then apply the overwrite policy. The overwrite check
        /// comes last because it must test the exact path that will be written.
        /// </summary>
        private string GeneratePathToDownload(string serverFileName, string localDirectoryPath, IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            string path = localDirectoryPath;
            serverFileName = GetFilenameWithIndex(serverFileName, documentEntry, downloadOptions);
            path = Path_Combine(localDirectoryPath, serverFileName);

            // truncate the path
            bool IsFileDownload = false;
            if (downloadOptions.FileIndexOptions == DownloadFileIndexOptions.Name)
                IsFileDownload = true;
            string newFilepath = FileNameUtility.CheckAdjustFilename(path, downloadOptions.DownloadPath, IsFileDownload);
            // The comparison ignores case, so a change only in letter case is not flagged as
            // truncation.
            if (newFilepath.ToLower() != path.ToLower())
                documentEntry.IsFilepathTruncated = true;
            path = newFilepath;

            string directoryName = Path_GetDirectoryName(path);
            string fileName = Path_GetFileName(path);
            // GetOverwriteFilename may throw DW_FileExistsError, which passes up through
            // GetFilePath to the Arc download methods, whose catch marks the entry Failed.
            string overwriteFileName = GetOverwriteFilename(fileName, directoryName, documentEntry, downloadOptions);
            path = Path_Combine(directoryName, overwriteFileName);

            return path;
        }

        #endregion

        #region Overwrite

        /// <summary>
        /// Puts the document's index and a space in front of the name, as in "&lt;index&gt;
        /// Plan.pdf", only when the options ask for index names and the document is indexed with a
        /// non-empty index. Any exception while reading the indexer is logged, and the name is
        /// returned unchanged.
        /// </summary>
        internal string GetFilenameWithIndex(string serverFileName, IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            string filename = serverFileName;
            try
            {
                if (downloadOptions.FileIndexOptions == DownloadFileIndexOptions.Name &&
                    documentEntry.Document.Indexer.IsIndexed && !string.IsNullOrEmpty(documentEntry.Document.Indexer.Index) && documentEntry.Document.Indexer.Index.Length > 0)
                    filename = documentEntry.Document.Indexer.Index + " " + serverFileName;
            }
            catch (Exception e)
            { ILCException.HandleException(e); }
            return filename;
        }

        /// <summary>
        /// Applies the job's overwrite option to a name in localFilePath. Stop throws
        /// DW_FileExistsError when the file exists. RenameSameVersionOnly uses the entry's
        /// NewDocumentNameWithSuffix or the next free numbered name. RenameAll, and
        /// OverwriteSameVersionOnly when allowed, go through GetUniqueFileNameToDownload, which
        /// renames only when another entry of the job already claimed this path. Any other option
        /// returns the name unchanged.
        /// </summary>
        private string GetOverwriteFilename(string serverFilename, string localFilePath, IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            string updatedFilename = serverFilename;
            switch (downloadOptions.FileOverwriteOptions)
            {
                case DownloadFileOverwriteOptions.Stop:
                    if (File_Exists(Path_Combine(localFilePath, serverFilename)))
                        throw new DownloadWizardException(ILResources.GetString("DW_FileExistsError"));
                    break;
                case DownloadFileOverwriteOptions.RenameSameVersionOnly:
                    // When neither the file nor its metadata companion exists,
                    // GetFileNameToDownload returns the name unchanged, so renaming only happens
                    // on a real clash.
                    if (documentEntry is BulkJobDocumentEntry && !string.IsNullOrEmpty((documentEntry as BulkJobDocumentEntry).NewDocumentNameWithSuffix))
                        updatedFilename = (documentEntry as BulkJobDocumentEntry).NewDocumentNameWithSuffix;
                    else
                        updatedFilename = GetFileNameToDownload(serverFilename, localFilePath);
                    break;
                case DownloadFileOverwriteOptions.RenameAll:
                    updatedFilename = GetUniqueFileNameToDownload(documentEntry, serverFilename, localFilePath);
                    break;
                case DownloadFileOverwriteOptions.OverwriteSameVersionOnly:
                    // When the file exists and downloads are not concurrent, the entry is flagged
                    // so that a user can decide; with concurrent downloads enabled, the answer
                    // defaults to Skip without prompting.
                    if (File.Exists(Path.Combine(localFilePath, serverFilename)))
                    {
                        if (downloadOptions.IsEnableConcurrentDownload == false)
                        {
                            documentEntry.IsUserResponseRequired = true;
                        }
                        else
                        {
                            documentEntry.OverwriteActiveFile = false; //default to Skip action
                        }
                        //Scenario A: User is prompted to overwrite: User may select 'Skip' or 'Allow'
                        //Scenario B: Bulk download is enabled, concurrent download is enabled and file already exists.
                        while (documentEntry.IsUserResponseRequired)
                        {
                            // Polls every 500 ms until another thread clears
                            // IsUserResponseRequired; the worker thread stays here until that
                            // happens.
                            System.Threading.Thread.Sleep(500); //wait for the user's response
                        }

                        // A Skip answer aborts this document with DW_FileExistsError; Allow keeps
                        // the existing name unless another entry in the job already uses that
                        // path.
                        if (documentEntry.OverwriteActiveFile == false)
                        {
                            throw new DownloadWizardException(ILResources.GetString("DW_FileExistsError"));
                        }
                        else
                        {
                            updatedFilename = GetUniqueFileNameToDownload(documentEntry, serverFilename, localFilePath);
                        }
                    }
                    else
                    {
                        updatedFilename = GetUniqueFileNameToDownload(documentEntry, serverFilename, localFilePath);
                    }
                    break;
            }

            return updatedFilename;
        }

        /// <summary>
        /// Scans every document entry of every BulkJobEntry in the job for a LocalFilePath equal to
        /// folder plus name. On a match the name becomes the entry's NewDocumentNameWithSuffix if
        /// set, else the next free numbered name. With no match the name is returned as is, and
        /// CreateFileStream then replaces any file already on disk.
        /// </summary>
        private string GetUniqueFileNameToDownload(IBulkJobDocumentEntry documentEntry, string fileName, string filePath)
        {
            string filePathOfFileToDownload = Path.Combine(filePath, fileName);
            string strFinalFilename = string.Empty;

            try
            {
                bool found = false;
                // look for CONTENT-ID file in all the downloaded files
                //
                foreach (BulkJobEntry bulkJobEntry in (documentEntry.Parent.Parent as BulkOperationJob).GetBulkJobEntriesList())
                {
                    foreach (BulkJobDocumentEntry bulkJobDocEntry in bulkJobEntry.Documents)
                    {
                        // Both sides are lowercased and compared with ignoreCase, so the match
                        // ignores case; entries without a LocalFilePath, which are those not yet
                        // completed, never match.
                        if (!string.IsNullOrEmpty(bulkJobDocEntry.LocalFilePath) && string.Compare(bulkJobDocEntry.LocalFilePath.ToLower(), filePathOfFileToDownload.ToLower(), true) == 0)
                        {
                            if (documentEntry is BulkJobDocumentEntry && !string.IsNullOrEmpty((documentEntry as BulkJobDocumentEntry).NewDocumentNameWithSuffix))
                                fileName = (documentEntry as BulkJobDocumentEntry).NewDocumentNameWithSuffix;
                            else
                                fileName = GetFileNameToDownload(fileName, filePath);
                            //found CONTENT-ID file in download request
                            break;
                        }
                        else
                        {
                            if (found)
                                break;
                        }
                    }
                    if (found)
                        break;
                }
            }
            finally
            {
                // Assigning in finally makes the result whatever fileName held when the scan
                // ended; an exception during the scan still propagates to the caller.
                strFinalFilename = fileName;
            }
            return strFinalFilename;
        }

        /// <summary>
        /// Returns the new file name to download. Appends the counter to the filename.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="localFilePath">Download path</param>
        /// <param name="startCounter"></param>
        /// <returns>New file name.</returns>
        internal string GetFileNameToDownload(string fileName, string localFilePath, int startCounter = 0)
        {
            // Finds the first free name by inserting "(n)" before the extension, starting at
            // startCounter + 1, which is 1 by default. A name is taken if the file or its metadata
            // companion, the name plus DW_MetadataFileExtension, exists. When "a.pdf" exists the
            // result is "a(1).pdf", or "a(2).pdf" if that is taken too. Each candidate is built
            // from the original name, and any exception returns the original name.
            bool fileExist = true;
            int counter = 0;
            if (startCounter > 0)
                counter = startCounter;
            string strFinalFilename = fileName;
            try
            {
                while (fileExist == true)
                {
                    fileExist = true;
                    // will not download if a file with the same name already exists.
                    if (File.Exists(Path.Combine(localFilePath, fileName)) == false &&
                        File.Exists(Path.Combine(localFilePath, fileName + ILResources.GetString("DW_MetadataFileExtension"))) == false)
                        fileExist = false;

                    if (fileExist)
                    {
                        counter += 1;
                        // append counter number to file name while for retry as previous files existence leads to its non-processing
                        fileName = Path.GetFileNameWithoutExtension(strFinalFilename) + "(" + counter.ToString() + ")" + Path.GetExtension(strFinalFilename);
                    }
                }
            }
            catch
            {
                fileName = strFinalFilename;
            }

            return fileName;
        }

        #endregion

        /// <summary>
        /// Creates a FileStream at the given location. If the directory is not already present then
        /// it is created.
        /// </summary>
        /// <param name="filepath">Path of the file that needs to be opened.</param>
        /// <returns>Filestream object.</returns>
        private FileStream CreateFileStream(string filepath)
        {
            // Creates the parent folder if it is missing and deletes an existing file before
            // File_Create opens a new one. A failed folder creation or delete is logged and
            // ignored, so File_Create decides the outcome; its exception reaches the caller, where
            // the download methods' catch blocks record it.
            FileStream fs = null;

            try
            {
                string directory = Path.GetDirectoryName(filepath);

                if (string.IsNullOrEmpty(directory) == false)
                {
                    // if directory structure does not exist create it
                    if (Directory.Exists(directory) == false)
                    {
                        try
                        {
                            Directory.CreateDirectory(directory);
                        }
                        catch (Exception ex)
                        {
                            // folder already exists
                            ILCException.HandleException(ex);
                        }
                    }
                }

                // The existing file is deleted rather than overwritten in place, so each call
                // starts from a newly created file.
                IOHelper.FileInfo file = new IOHelper.FileInfo(filepath);
                if (file.Exists)
                {
                    // delete the file
                    try
                    {
                        File.Delete(filepath);
                    }
                    catch (Exception ex)
                    {
                        // file does not exist
                        ILCException.HandleException(ex);
                    }
                }
                fs = File_Create(filepath);
            }
            catch (Exception e)
            {
                throw e;
            }
            return fs;
        }

        #endregion GenericFile download

        #region Table operations functionality

        /// <summary>
        /// Downloads file from the stream to the hard-disk
        /// </summary>
        /// <param name="downloadDocumentResponse">Download file response</param>
        /// <param name="downloadStream">Stream from which the file will be downloaded</param>
        /// <param name="folderPath">Folder path where the file will be downloaded</param>
        /// <returns>Complete path of the downloaded file</returns>
        public string DownloadFile(DownloadDocumentResponse downloadDocumentResponse, Stream downloadStream, string folderPath)
        {
            // Copies a table-operation download to a new numbered file in folderPath and reports
            // progress on the response. Status is set to Processing and Percentage to 0 before
            // copying, and this method never marks completion. It returns the written path, or
            // empty when the response, stream, folder or name is missing, or on any error.
            string filePath = string.Empty;

            Stream fs = null;
            try
            {
                if (downloadDocumentResponse != null && downloadStream != null)
                {
                    // update the download status as in progress
                    downloadDocumentResponse.Status = ProcessingStatus.Processing;
                    downloadDocumentResponse.Percentage = 0;
                    // get the file download path
                    filePath = GetFilePath(folderPath, downloadDocumentResponse.DocumentName);

                    // GetFilePath returns empty for an empty folder or document name; then nothing
                    // is written and the empty path is returned.
                    if (string.IsNullOrEmpty(filePath) == false)
                    {
                        // create a filestream to save the download to. If the directory does not already
                        // exist then the CreateFileStream create the required directory.
                        fs = CreateFileStream(filePath);
                        // download the file from stream and save it to a local file
                        int count = 1;
                        byte[] buffer = new byte[16384];
                        long totalReadBytes = 0;

                        while (count > 0)
                        {
                            count = downloadStream.Read(buffer, 0, buffer.Length);
                            fs.Write(buffer, 0, count);
                            totalReadBytes = totalReadBytes + count;
                            // update the download percentage
                            if (downloadDocumentResponse.DocumentSize > 0)
                            {
                                try
                                {
                                    // Percentage is based on the bytes read so far: 16384 of 65536
                                    // bytes gives 25. It is capped at 100 when the stream turns
                                    // out longer than DocumentSize, and is not computed when
                                    // DocumentSize is 0 or less.
                                    int downloadPercent = Convert.ToInt32((Convert.ToDouble(totalReadBytes) / Convert.ToDouble(downloadDocumentResponse.DocumentSize)) * 100);
                                    if (downloadPercent > 100)
                                    {
                                        downloadPercent = 100;
                                    }
                                    downloadDocumentResponse.Percentage = downloadPercent;
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                filePath = string.Empty;
                ILCException.HandleException(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return filePath;
        }

        public string DownloadFileByteRange(DownloadDocumentResponse downloadDocumentResponse, Stream downloadStream, string folderPath, int chunkNumber)
        {
            // Table-operation counterpart of DownloadArcFileByteRange: writes chunk chunkNumber to
            // a hidden temp file in folderPath and adds its bytes to the response's shared
            // BytesDownloaded counter, so Percentage reflects all chunks together. Returns the
            // chunk path, or empty on missing input or any error.
            string filePath = string.Empty;

            Stream fs = null;
            try
            {
                if (downloadDocumentResponse != null && downloadStream != null)
                {
                    // update the download status as in progress
                    downloadDocumentResponse.Status = ProcessingStatus.Processing;

                    // get the file download path
                    filePath = GetFilePathForByteRangeChunk(downloadDocumentResponse, folderPath, chunkNumber);

                    if (string.IsNullOrEmpty(filePath) == false)
                    {
                        // Deleting here means a stale chunk that cannot be removed throws, ending
                        // this chunk with an empty result; a failed delete inside CreateFileStream
                        // would only be logged.
                        if (File.Exists(filePath))
                            File.Delete(filePath);

                        // create a filestream to save the download to. If the directory does not already
                        // exist then the CreateFileStream create the required directory.
                        fs = CreateFileStream(filePath);

                        // Tmp file will be marked as hidden for runtime safety
                        // this should be recreated once chunks are being accumulated after download...
                        if (File.Exists(filePath))
                        {
                            File.SetAttributes(filePath, File.GetAttributes(filePath) | FileAttributes.Hidden);
                        }

                        // download the file from stream and save it to a local file
                        int count = 1;
                        byte[] buffer = new byte[16384];

                        // start dwnloading chunk
                        while (count > 0)
                        {
                            count = downloadStream.Read(buffer, 0, buffer.Length);
                            fs.Write(buffer, 0, count);
                            // Interlocked.Add updates the shared counter atomically across chunk
                            // threads and returns the new total; two 16384-byte blocks from
                            // different chunks of a 131072-byte document give 25.
                            long totalReadBytes = Interlocked.Add(ref downloadDocumentResponse.BytesDownloaded, count); //thread safe

                            // update the download percentage
                            if (downloadDocumentResponse.DocumentSize > 0)
                            {
                                try
                                {
                                    int downloadPercent = Convert.ToInt32((Convert.ToDouble(totalReadBytes) / Convert.ToDouble(downloadDocumentResponse.DocumentSize)) * 100);
                                    if (downloadPercent > 100)
                                    {
                                        downloadPercent = 100;
                                    }
                                    // Each chunk thread reports the total it has just computed, so
                                    // successive calls may arrive in any order.
                                    downloadDocumentResponse.UpdatePercentage(downloadPercent);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                filePath = string.Empty;
                ILCException.HandleException(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return filePath;
        }
        #endregion
    }
}
