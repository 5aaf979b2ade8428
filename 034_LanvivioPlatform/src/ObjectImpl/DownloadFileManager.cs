using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;

using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using BOInterface = Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Text.RegularExpressions;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Handle Downloading Of documents to local system for Download Wizard. 
    /// </summary>
    [Serializable()]
    public class DownloadFileManager
    {
        #region Download_Private_Members
        /// <summary>
        /// Three parse states ordered by their numeric values, with MimeUnknown as the zero
        /// default.
        /// </summary>
        private enum MimeParseState
        {
            MimeUnknown = 0,
            MimePartStarted,
            MimeDataStarted
        }
        /// <summary>
        /// Number of line-end bytes the last ReadLine call trimmed: 1 for a lone "\n", 2 for
        /// "\r\n". ReadLine sets it back to 0 at end of stream in line mode. As an instance field
        /// it is shared by every call made on the same DownloadFileManager object.
        /// </summary>
        private int nEndOfLineChars = 0;
        #endregion

        #region Public_Methods

        /// <summary>
        /// Method to just download Stream to the conversion service input location and create file. This file is not disposed.
        /// Caller needs to handle the disposing of the file. 
        /// The file is named after the content id and the extension obtained from the mime type.
        /// This method returns the filepath of the stored file. In case of any exception, returns string.empty.
        /// </summary>
        /// <param name="downloadStream"></param>
        /// <param name="mimeType"></param>
        /// <param name="contentId"></param>
        /// <param name="errorCode"></param>
        /// <param name="errorSubCode"></param>
        /// <returns></returns>
        /// 
        public String DownloadContentToConvert(Stream downloadStream, String mimeType, String contentId, string errorCode, string errorSubCode)
        {
            // Stays empty on any failure, so callers detect a failure by an empty return value and
            // not by an exception.
            string downloadedFile = string.Empty;
            Stream fileStream = null;
            try
            {
                string localFilePath = string.Empty;

                // With a null stream no file is created and localFilePath stays empty, so the
                // method returns an empty string without passing anything to the exception
                // handler.
                if (downloadStream != null)
                {
                    // Target is in the conversion service input folder, named from contentId plus
                    // the extension for mimeType. The helper returns an empty path when its clash
                    // renaming throws.
                    localFilePath = GetTempFilePathForConversion(mimeType, contentId);
                    fileStream = CreateFileStream(localFilePath);
                    // Copy buffer of 4096 * 4 = 16384 bytes.
                    byte[] buffer = new byte[4096 * 4]; //16k
                    // Seeded with 1 so the body runs at least once. The loop ends after Read
                    // returns 0 at end of stream.
                    int nread = 1;
                    while (nread > 0)
                    {
                        nread = downloadStream.Read(buffer, 0, buffer.Length);
                        // Writes only the nread bytes that were actually filled, so the last pass
                        // at end of stream writes zero bytes.
                        fileStream.Write(buffer, 0, nread);
                    }
                }

                // Reached after a complete copy, or with the empty path when there was no stream.
                downloadedFile = localFilePath;
            }
            catch (Exception ex)
            {
                // The exception goes to the shared handler instead of being rethrown, and the
                // empty return value tells the caller the copy failed.
                ILCException.HandleException(ex);
                downloadedFile = string.Empty;
            }
            finally
            {
                if (fileStream != null)
                {
                    // Closing in finally releases the file handle on success and on failure. The
                    // input stream is left open for the caller, and the file is kept on disk.
                    fileStream.Close();
                }
            }

            return downloadedFile;
        }

        /// <summary>
        /// Method to just download Stream and create file. This file is not disposed.
        /// Caller needs to handle the disposing of the file.
        /// Downloaded file is saved in temp location, and documentEntry.LocalFilePathForView is populated with its path.
        /// Will return true in case of success else return false.
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <param name="downloadStream"></param>
        /// <param name="errorCode"></param>
        /// <param name="errorSubCode"></param>
        /// <returns></returns>
        /// 
        public bool DownloadArcFileForView(
            BOInterface.IBulkJobDocumentEntry documentEntry
            , Stream downloadStream
            , string errorCode
            , string errorSubCode
            )
        {
            // Starts false and becomes true only after the whole stream has been copied and the
            // view path has been set.
            bool downloaded = false;
            Stream fileStream = null;

            try
            {
                // Placeholder documents have no content to fetch, so they fail before the error
                // code or the stream is looked at.
                if (documentEntry.Document.DisplayType == TypeCollection.PLACEHOLDER_TYPE)
                {
                    DownloadWizardException dwe = new DownloadWizardException(ILResources.GetString("DW_CannotDownloadPlaceholder"));
                    dwe.ErrorCode = "DW_CannotDownloadPlaceholder";
                    throw (dwe);
                }

                // Any non-empty error code from the service aborts the view download. Codes
                // starting with "DW_" are already resource keys and pass through unchanged. A raw
                // "400" with a known sub code is mapped to an IL_ARC key after trimming, e.g.
                // "400" with sub code " 31-2 " becomes "IL_ARC_400_31_2". Any other code is used
                // as the resource key as it stands.
                if (!string.IsNullOrEmpty(errorCode) && errorCode.Length > 0)
                {
                    if (!errorCode.StartsWith("DW_"))
                    {
                        if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "3-1")
                        {
                            // Sub code 3-1 maps to the same general key that is used below when
                            // the stream is missing.
                            errorCode = "IL_ARC_400_0_0_0";
                        }
                        else if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "31-1")
                        {
                            errorCode = "IL_ARC_400_31_1";
                        }
                        else if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "31-2")
                        {
                            errorCode = "IL_ARC_400_31_2";
                        }
                        else if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "31-3")
                        {
                            errorCode = "IL_ARC_400_31_3";
                        }
                        else if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "31-4")
                        {
                            errorCode = "IL_ARC_400_31_4";
                        }
                        else if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "31-5")
                        {
                            errorCode = "IL_ARC_400_31_5";
                        }
                        else if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "31-6")
                        {
                            errorCode = "IL_ARC_400_31_6";
                        }
                        else if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "31-7")
                        {
                            errorCode = "IL_ARC_400_31_7";
                        }
                        else if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "31-9")
                        {
                            errorCode = "IL_ARC_400_31_9";
                        }
                    }
                    // The mapped code is stored on the entry itself, whereas DownloadArcFile
                    // carries it on the exception and copies it in its catch.
                    documentEntry.ErrorCode = errorCode;

                    // The exception message is the localized text for the key, and the catch below
                    // copies that text into the entry comment.
                    DownloadWizardException dwe = new DownloadWizardException(ILResources.GetString(errorCode));
                    throw (dwe);
                }


                // A null stream without an error code is reported with the general
                // IL_ARC_400_0_0_0 message.
                if (downloadStream == null)
                {
                    errorCode = "IL_ARC_400_0_0_0";
                    DownloadWizardException dwe = new DownloadWizardException(ILResources.GetString(errorCode));
                    throw (dwe);
                }

                // Temp view location. GetTempFilePath deletes an older file with the same name, or
                // picks a numbered name when that file cannot be deleted.
                string pathToDownload = GetTempFilePath(documentEntry);
                fileStream = CreateFileStream(pathToDownload);
                byte[] buffer = new byte[4096 * 4]; //16k
                int nread = 1;
                // Plain copy with no cancel or stop checks. Once started, a view download always
                // runs to the end of the stream.
                while (nread > 0)
                {
                    nread = downloadStream.Read(buffer, 0, buffer.Length);
                    fileStream.Write(buffer, 0, nread);
                }

                // Both password checks run, so a document flagged both ways ends with the
                // Microsoft-file code because that assignment comes later. These codes are set
                // only after a successful copy and do not change the true return value.
                if (documentEntry.IsPasswordProtectedDocument == true)
                {
                    documentEntry.ErrorCode = "Password_Protected_File_View";
                }
                if (documentEntry.IsFilePasswordProtectedDocument == true)
                {
                    documentEntry.ErrorCode = "Password_Protected_Microsoft_File_View";
                }
                // Set only after the copy has finished, so a failed copy leaves
                // LocalFilePathForView untouched.
                documentEntry.LocalFilePathForView = pathToDownload;
                downloaded = true;
            }
            catch (Exception ex)
            {
                downloaded = false;
                // For the placeholder and error-code cases, ex.Message is the localized resource
                // text chosen above.
                documentEntry.Comment = ex.Message;
                ILCException.HandleException(ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    // Closed in finally on every path. The downloaded file stays in place for the
                    // viewer.
                    fileStream.Close();
                }
            }

            return downloaded;
        }

        /// <summary>
        /// Method to just download Stream and create file. This file is not disposed.
        /// Caller needs to handle the disposing of the file.
        /// It will return true in case of success else returns false.
        /// Errors are reported by populating comment and status in DocumentEntry object. 
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <param name="downloadStream"></param>
        /// <param name="errorCode"></param>
        /// <param name="errorSubCode"></param>
        /// <returns></returns>
        public bool DownloadArcFile(
            BOInterface.IBulkJobDocumentEntry documentEntry
            , Stream downloadStream
            , string errorCode
            , string errorSubCode
            )
        {
            // Starts true and only the catch blocks set it to false. A copy ended by cancel or
            // stop therefore still returns true, and the entry status shows Cancelled or Failed.
            bool downloaded = true;
            Stream fileStream = null;

            try
            {
                if (documentEntry.Document.DisplayType == TypeCollection.PLACEHOLDER_TYPE)
                {
                    DownloadWizardException dwe = new DownloadWizardException(ILResources.GetString("DW_CannotDownloadPlaceholder"));
                    // The key is set on the exception so that the generic catch below can copy it
                    // into documentEntry.ErrorCode.
                    dwe.ErrorCode = "DW_CannotDownloadPlaceholder";
                    throw (dwe);
                }

                // Only sub code 3-1 is mapped here. The 31-x sub codes that DownloadArcFileForView
                // maps reach ILResources here as the raw code.
                if (!string.IsNullOrEmpty(errorCode) && errorCode.Length > 0)
                {
                    if (!errorCode.StartsWith("DW_"))
                    {
                        if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "3-1")
                        {
                            errorCode = "IL_ARC_400_0_0_0";
                        }
                    }

                    DownloadWizardException dwe = new DownloadWizardException(ILResources.GetString(errorCode));
                    // The key travels on the exception, and the generic catch copies it to the
                    // entry.
                    dwe.ErrorCode = errorCode;
                    throw (dwe);
                }

                if (downloadStream == null)
                {
                    // This exception gets no ErrorCode assignment here, so the catch copies
                    // whatever ErrorCode the exception already holds.
                    errorCode = "IL_ARC_400_0_0_0";
                    DownloadWizardException dwe = new DownloadWizardException(ILResources.GetString(errorCode));
                    throw (dwe);
                }

                // GetFilePath applies the print, per-workspace or retain-folder layout and the
                // overwrite option. It can throw DW_FileExistsError, or wait for a prompt answer,
                // before any file is created.
                string pathToDownload = GetFilePath(documentEntry);
                ILCLogging.HandleLogging("DownloadArcFile started" + " - " + pathToDownload, LogMessageType.INFO, LogMessagePriority.LOW);
                // Creates missing folders first. A missing drive or share surfaces as
                // DirectoryNotFoundException and is handled by the first catch.
                fileStream = CreateFileStream(pathToDownload);
                byte[] buffer = new byte[4096 * 4]; //16k
                int nread = 1;
                while (nread > 0)
                {
                    // This check runs before each read, so a cancel, retry-cancel or stop set by
                    // another thread, or a status already set to CANCELLED or FAILED,
                    // ends the copy without reading more data.
                    if (((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsCancelRequested
                        || ((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsRetryCancelRequested
                        || ((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsStopRequested
                        || nread <= 0 || (documentEntry.Status == BulkOperationStatus.Cancelled || documentEntry.Status == BulkOperationStatus.Failed))
                    {
                        break;
                    }

                    nread = downloadStream.Read(buffer, 0, buffer.Length);
                    fileStream.Write(buffer, 0, nread);
                    // Progress counter kept on the entry while the copy runs. The finally block
                    // replaces it with Document.Size whatever the outcome.
                    documentEntry.BytesDownloaded += nread;

                    // These checks run after each chunk is written. Cancel marks the entry
                    // CANCELLED, while stop marks it FAILED, and both show the same
                    // cancel message. A retry-cancel only ends the loop, through the check at the
                    // top.
                    if (((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsCancelRequested)
                    {
                        documentEntry.Status = BulkOperationStatus.Cancelled;
                        documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                        break;
                    }

                    if (((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsStopRequested)
                    {
                        documentEntry.Status = BulkOperationStatus.Failed;
                        documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                        break;
                    }
                }

                // The file is accepted only when no job flag is set and no Cancelled or Failed
                // status was set during the copy. On success the entry is marked Completed, its
                // path is recorded and MetadataUtility.WriteMetadata is called for it.
                if (!((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsCancelRequested
                    && !((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsRetryCancelRequested
                    && !((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsStopRequested
                    && documentEntry.Status != BulkOperationStatus.Cancelled
                    && documentEntry.Status != BulkOperationStatus.Failed)
                {
                    documentEntry.Status = BulkOperationStatus.Completed;
                    documentEntry.LocalFilePath = pathToDownload;
                    MetadataUtility.WriteMetadata(documentEntry);
                }
                else
                {

                    // The handle is closed first so that the partial file can be deleted. The
                    // close in finally runs again afterwards, and closing an already closed stream
                    // does nothing.
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }

                    if (File.Exists(pathToDownload)) //Added to delete the file which was initialized even if download failed at 1st attempt
                    {
                        File.Delete(pathToDownload); //Added to delete the file which was initialized even if download failed at 1st attempt
                    }
                }
                // Logged for both outcomes of the flag check, but not when an exception was
                // thrown.
                ILCLogging.HandleLogging("DownloadArcFile completed" + " - " + pathToDownload, LogMessageType.INFO, LogMessagePriority.LOW);
            }
            catch (System.IO.DirectoryNotFoundException ex)
            {
                // Failures of any kind mark the entry Failed, and the method returns false.
                downloaded = false;
                documentEntry.Status = BulkOperationStatus.Failed;
                // GetFilePath runs again only to recover the target folder for the message, and
                // DW_DirectoryNotFound is formatted with that folder as its argument.
                string dir = Path.GetDirectoryName(GetFilePath(documentEntry));
                string strComment = string.Format(ILResources.GetString("DW_DirectoryNotFound"), dir);
                documentEntry.Comment = strComment;
                // If the job's error option is StopProcess, this sets the job's stop flag. The
                // copy loops of the other documents in the job poll that flag.
                CheckErrorOptions(documentEntry);
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                downloaded = false;
                documentEntry.Status = BulkOperationStatus.Failed;
                documentEntry.Comment = ex.Message;
                // A download wizard exception carries a resource key, which is copied so the entry
                // records which message it shows. Other exceptions leave ErrorCode as it was.
                if (ex is Lanvivio.Common.Utilities.WSBException.CustomException.DownloadWizardException)
                {
                    Lanvivio.Common.Utilities.WSBException.CustomException.DownloadWizardException tempException = ex as Lanvivio.Common.Utilities.WSBException.CustomException.DownloadWizardException;
                    documentEntry.ErrorCode = tempException.ErrorCode;
                }
                CheckErrorOptions(documentEntry);
                ILCException.HandleException(ex);
            }
            finally
            {
                ((BulkJobDocumentEntry)documentEntry).EndTime = DateTime.Now;
                // Whatever happened, the byte counter is set to the full document size, so
                // progress reaches the total even for failed or cancelled entries.
                documentEntry.BytesDownloaded = documentEntry.Document.Size;
                if (fileStream != null)
                {
                    // The response stream is not closed here. Only the 5X methods close their
                    // input stream.
                    fileStream.Close();
                }
            }

            return downloaded;
        }

        /// <summary>
        /// Method to download versioned Arc document.
        /// </summary>
        /// <param name="documentVersion"></param>
        /// <param name="documentEntry"></param>
        /// <param name="downloadStream"></param>
        /// <param name="errorCode"></param>
        /// <param name="errorSubCode"></param>
        /// <returns></returns>
        public bool DownloadArcDocumentVersion(
            DocumentVersion documentVersion
            , BOInterface.IBulkJobDocumentEntry documentEntry
            , Stream downloadStream
            , string errorCode
            , string errorSubCode
            )
        {
            // Starts true and is cleared only in the catch. The outcome is recorded on
            // documentVersion, not on documentEntry.
            bool downloaded = true;
            Stream fileStream = null;
            try
            {
                // Same error-code mapping as DownloadArcFile, but without the placeholder check
                // and without setting ErrorCode on either object.
                if (!string.IsNullOrEmpty(errorCode) && errorCode.Length > 0)
                {
                    if (!errorCode.StartsWith("DW_"))
                    {
                        if (errorCode.Trim() == "400" && !string.IsNullOrEmpty(errorSubCode) && errorSubCode.Trim() == "3-1")
                        {
                            errorCode = "IL_ARC_400_0_0_0";
                        }
                    }
                    DownloadWizardException dwe = new DownloadWizardException(ILResources.GetString(errorCode));
                    throw (dwe);
                }

                if (downloadStream == null)
                {
                    errorCode = "IL_ARC_400_0_0_0";
                    DownloadWizardException dwe = new DownloadWizardException(ILResources.GetString(errorCode));
                    throw (dwe);
                }

                // Target is DownloadPath\workspace folder\DW_PreviousVersions\document
                // name\version suffix plus number\version file name, adjusted by FileNameUtility.
                string pathToDownload = GetFilePathForVersionedArcDocument(documentVersion, documentEntry);
                fileStream = CreateFileStream(pathToDownload);
                byte[] buffer = new byte[4096 * 4]; //16k
                int nread = 1;
                // No cancel or stop checks here, so a version copies to the end once started, even
                // if the job is stopped.
                while (nread > 0)
                {
                    nread = downloadStream.Read(buffer, 0, buffer.Length);
                    fileStream.Write(buffer, 0, nread);
                }
                // Only the version object is updated. The entry's Status, BytesDownloaded and
                // EndTime are left unchanged.
                documentVersion.DownloadStatus = BulkOperationStatus.Completed;
                documentVersion.LocalFilePath = pathToDownload;
            }
            catch (Exception ex)
            {
                downloaded = false;
                // The version object receives the failure and the message. CheckErrorOptions is
                // not called, so a failed version never stops the job.
                documentVersion.DownloadStatus = BulkOperationStatus.Failed;
                documentVersion.Comment = ex.Message;
                ILCException.HandleException(ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return downloaded;
        }

        /// <summary>
        /// Method to Write the stream received from WSB to local system with pre-defined file name. This method reads the XML response from Download service and decodes
        /// the base64 content of the result element into the file. It also checks the status of the job after every chunk read to check for cancel download event. If the job
        /// was stopped, thread is not stopped forcibly instead a comment is set along with status in the DocumentEntry Object. 
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <param name="downloadStream"></param>
        /// <param name="boundary"></param>
        /// <param name="errorCode"></param>
        /// <returns>Boolean, true if download was completed .</returns>
        /// 
        public bool Download5XFile(BOInterface.IBulkJobDocumentEntry documentEntry, Stream downloadStream, string boundary, string errorCode)
        {
            // Starts true and is cleared only in the catch. Cancel, stop and a fault response
            // still return true, and the entry status carries the outcome.
            bool downloaded = true;
            Stream fileStream = null;

            try
            {
                // Any error code, or a missing stream, aborts. The code is first tried as a
                // resource key, and if that lookup gives null or an empty string the generic
                // DW_DownloadError text is used.
                if (downloadStream == null || !string.IsNullOrEmpty(errorCode))
                {
                    string strErrorCode = ILResources.GetString(errorCode);
                    if (string.IsNullOrEmpty(strErrorCode))
                    {
                        strErrorCode = ILResources.GetString("DW_DownloadError");
                    }
                    throw (new DownloadWizardException(strErrorCode));
                }

                if (downloadStream == null)
                {
                    throw (new DownloadWizardException(ILResources.GetString("DW_DownloadError")));
                }
                string localFilePath = string.Empty;
                long totalSize = 0;
                long estimatedSize = ((AbstractDocument)documentEntry.Document).Size;
                // Set once a "result" element is found. Without one, the response body is treated
                // as a SOAP fault and parsed for an error code.
                bool bResponseReceived = false;

                // With default settings the XmlReader does not close downloadStream when it is
                // disposed, so the fault handling below can still rewind and re-read the stream.
                using (XmlReader reader = XmlReader.Create(downloadStream))
                {
                    while (reader.Read())
                    {
                        // Only start elements are inspected. The element whose qualified name is
                        // exactly "result", with no prefix, holds the base64 file content.
                        if (reader.IsStartElement())
                        {
                            string sTag = reader.Name;
                            if (sTag == "result")
                            {
                                // get local file path
                                localFilePath = GetFilePath(documentEntry);
                                // The file is created only when content arrives, so a fault
                                // response creates no file.
                                fileStream = CreateFileStream(localFilePath);
                                bResponseReceived = true;
                                int bytesRead = 0;
                                // Decode buffer of 1024 bytes. ReadElementContentAsBase64 fills it
                                // with decoded bytes and returns 0 when the element content is
                                // used up.
                                byte[] buffer = new byte[1024 * 1];
                                // Disposing the BinaryWriter also closes fileStream, so the later
                                // Close calls on fileStream act on a stream that is already
                                // closed.
                                using (BinaryWriter bw = new BinaryWriter(fileStream))
                                {
                                    while ((bytesRead = reader.ReadElementContentAsBase64(buffer, 0, 1024)) > 0)
                                    {
                                        // Same pre-check as in the Arc copy. A job flag, or a
                                        // Cancelled or Failed status set elsewhere, ends decoding
                                        // before the chunk just decoded is written.
                                        if (((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsCancelRequested
                                            || ((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsRetryCancelRequested
                                            || ((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsStopRequested
                                            || bytesRead <= 0 || (documentEntry.Status == BulkOperationStatus.Cancelled || documentEntry.Status == BulkOperationStatus.Failed))
                                        {
                                            break;
                                        }

                                        bw.Write(buffer, 0, bytesRead);
                                        totalSize += bytesRead;
                                        documentEntry.BytesDownloaded += bytesRead;

                                        // After each written chunk, cancel marks the entry
                                        // Cancelled and stop marks it Failed, both with the same
                                        // message. These breaks leave only the inner decode loop.
                                        if (((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsCancelRequested)
                                        {
                                            documentEntry.Status = BulkOperationStatus.Cancelled;
                                            documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                                            break;
                                        }

                                        if (((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsStopRequested)
                                        {
                                            documentEntry.Status = BulkOperationStatus.Failed;
                                            documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                                            break;
                                        }
                                    }
                                }
                            }

                            // Checked after every start element, so a cancel or stop that arrives
                            // while other elements are read, or that ended the inner loop, also
                            // ends the outer XML read loop.
                            if (((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsCancelRequested)
                            {
                                documentEntry.Status = BulkOperationStatus.Cancelled;
                                documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                                break;
                            }

                            if (((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsStopRequested)
                            {
                                documentEntry.Status = BulkOperationStatus.Failed;
                                documentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                                break;
                            }
                        }

                    }
                }

                // Handle is result node is not present
                if (!bResponseReceived)
                {
                    // No "result" element means the body is treated as a SOAP fault. The stream is
                    // rewound and read whole, decoded with the system default encoding, and its
                    // faultcode is mapped to a resource key for the comment. Setting Position on a
                    // stream that cannot seek throws, and the catch then reports that exception's
                    // message instead.
                    documentEntry.Status = BulkOperationStatus.Failed;
                    downloadStream.Position = 0;
                    // A single Read call into a buffer the size of the whole stream.
                    Byte[] exceptionDataInByte = new Byte[downloadStream.Length];
                    downloadStream.Read(exceptionDataInByte, 0, System.Convert.ToInt32(downloadStream.Length));
                    string exceptionDataInString = System.Text.Encoding.Default.GetString(exceptionDataInByte);
                    // GetILErrorCode returns a key, or an empty string when the fault cannot be
                    // parsed or mapped.
                    string ilErrorCode = this.GetILErrorCode(exceptionDataInString);
                    documentEntry.Comment = ILResources.GetString(ilErrorCode);

                    if (File.Exists(localFilePath))
                        File.Delete(localFilePath);
                }

                // The same acceptance rule as in DownloadArcFile. Unlike that method, a successful
                // 5X download writes no metadata.
                if (!((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsCancelRequested
                    && !((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsRetryCancelRequested
                    && !((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsStopRequested
                    && documentEntry.Status != BulkOperationStatus.Cancelled
                    && documentEntry.Status != BulkOperationStatus.Failed)
                {
                    documentEntry.Status = BulkOperationStatus.Completed;
                    // LocalFilePath is set only on success, so a cancelled or failed entry keeps
                    // its previous path.
                    documentEntry.LocalFilePath = localFilePath;
                }
                else
                {
                    // Cleanup errors are swallowed. Otherwise a failed delete would reach the
                    // outer catch and turn a cancelled entry into a Failed one with a new comment,
                    // and might stop the job.
                    try
                    {
                        if (fileStream != null)
                        {
                            fileStream.Close();
                        }

                            if (File.Exists(localFilePath)) //Added to delete the file which was initialized even if download failed at 1st attempt
                            {
                                File.Delete(localFilePath); //Added to delete the file which was initialized even if download failed at 1st attempt
                            }

                    }
                    catch
                    {

                    }

                }

            }
            catch (Exception ex)
            {
                // Any exception marks the entry Failed with the exception text, and can stop the
                // whole job through CheckErrorOptions.
                downloaded = false;
                documentEntry.Status = BulkOperationStatus.Failed;
                documentEntry.Comment = ex.Message;
                CheckErrorOptions(documentEntry);
                ILCException.HandleException(ex);
            }
            finally
            {
                ((BulkJobDocumentEntry)documentEntry).EndTime = DateTime.Now;
                // Same final progress value as DownloadArcFile: the full document size, whatever
                // the outcome.
                documentEntry.BytesDownloaded = documentEntry.Document.Size;
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                // Unlike the Arc methods, this method closes the response stream itself, so
                // callers must not use it afterwards.
                if (downloadStream != null)
                {
                    downloadStream.Close();
                }
            }

            return downloaded;
        }

        /// <summary>
        /// Maps a SOAP 1.1 fault body to a resource key. Session errors map to IL_3_002_001,
        /// permission errors to IL_3_003_003 and private-content permission errors to IL_3_003_005.
        /// Other names go through CommonUtilities.ConvertWSBErrorCode. Text that is not valid XML,
        /// a missing or empty faultcode, and the converter's IL_FX_GENERAL result all give an empty
        /// string.
        /// </summary>
        private string GetILErrorCode(string exception)
        {
            string errorCode = string.Empty;
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(exception);

                System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(doc.NameTable);
                // The envelope, body and fault elements need the env prefix bound to the SOAP 1.1
                // envelope namespace, while faultcode is matched without a namespace, as SOAP 1.1
                // leaves it unqualified.
                nsmgr.AddNamespace("env", "http://schemas.xmlsoap.org/soap/envelope/");
                XmlNode exceptionNode = doc.SelectSingleNode("//env:Envelope/env:Body/env:Fault/faultcode", nsmgr);

                if (exceptionNode != null)
                {
                    string exceptionName = exceptionNode.InnerText;

                    if (!string.IsNullOrEmpty(exceptionName))
                    {
                        // Replace removes these prefixes wherever they occur in the text, e.g.
                        // "ns0:SomeFault" becomes "SomeFault", before the names are compared.
                        exceptionName = exceptionName.Replace("fault:", "");
                        exceptionName = exceptionName.Replace("ns0:", "");

                        if (exceptionName.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                        exceptionName.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                        {
                            errorCode = "IL_3_002_001";
                        }
                        else if (exceptionName.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                        {
                            errorCode = "IL_3_003_003";
                        }
                        else if (exceptionName.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                        {
                            errorCode = "IL_3_003_005";
                        }
                        else
                        {
                            // The same name is passed as both arguments. The converter's general
                            // fallback is turned into an empty string so that callers see no
                            // specific code.
                            errorCode = CommonUtilities.ConvertWSBErrorCode(exceptionName, exceptionName, ErrorCodeDestination.CLIENT);
                            if (errorCode == "IL_FX_GENERAL")
                            {
                                errorCode = string.Empty;
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
                // Any parse or lookup error falls back to an empty key and is not reported.
                errorCode = string.Empty;
            }

            return errorCode;
        }

        /// <summary>
        /// Method to Write the attachment stream received from WSB to local system with pre-defined file name. This method reads the XML response from Download service and decodes
        /// the base64 content of the result element into the file. Status and comment are set in the AttachmentInfo object.
        /// </summary>
        /// <param name="attachmentInfo"></param>
        /// <param name="downloadStream"></param>
        /// <param name="boundary"></param>
        /// <param name="errorCode"></param>
        /// <returns>Boolean, true if download was completed .</returns>
        /// 
        public bool Download5XAttachmentVersion(
            AttachmentInfo attachmentInfo
            , Stream downloadStream
            , string boundary
            , string errorCode
            )
        {
            // Starts true and is cleared only in the catch. A fault response still returns true,
            // and attachmentInfo.DownloadStatus shows the failure.
            bool downloaded = true;
            Stream fileStream = null;

            try
            {
                if (downloadStream == null || !string.IsNullOrEmpty(errorCode))
                {
                    string strErrorCode = ILResources.GetString(errorCode);
                    if (string.IsNullOrEmpty(strErrorCode))
                    {
                        strErrorCode = ILResources.GetString("DW_DownloadError");
                    }
                    throw (new DownloadWizardException(strErrorCode));
                }

                if (downloadStream == null)
                {
                    throw (new DownloadWizardException(ILResources.GetString("DW_DownloadError")));
                }
                string localFilePath = string.Empty;
                long totalSize = 0;
                long estimatedSize = attachmentInfo.Size;
                bool bResponseReceived = false;

                // Same base64 decoding as Download5XFile, but with no cancel or stop checks and no
                // progress counter. The outcome is stored on attachmentInfo.
                using (XmlReader reader = XmlReader.Create(downloadStream))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            string sTag = reader.Name;
                            if (sTag == "result")
                            {
                                // get local file path
                                localFilePath = GetFilePathForVersioned5XAttachment(attachmentInfo);
                                fileStream = CreateFileStream(localFilePath);
                                bResponseReceived = true;
                                int bytesRead = 0;
                                byte[] buffer = new byte[1024 * 1];
                                using (BinaryWriter bw = new BinaryWriter(fileStream))
                                {
                                    while ((bytesRead = reader.ReadElementContentAsBase64(buffer, 0, 1024)) > 0)
                                    {
                                        bw.Write(buffer, 0, bytesRead);
                                        totalSize += bytesRead;
                                    }
                                }
                            }
                        }

                    }
                }

                // Handle is result node is not present
                if (!bResponseReceived)
                {
                    // A response without a "result" element fails the attachment, with the comment
                    // taken from the fault as in Download5XFile.
                    attachmentInfo.DownloadStatus = BulkOperationStatus.Failed;
                    downloadStream.Position = 0;
                    Byte[] exceptionDataInByte = new Byte[downloadStream.Length];
                    downloadStream.Read(exceptionDataInByte, 0, System.Convert.ToInt32(downloadStream.Length));
                    string exceptionDataInString = System.Text.Encoding.Default.GetString(exceptionDataInByte);
                    string ilErrorCode = this.GetILErrorCode(exceptionDataInString);
                    attachmentInfo.Comment = ILResources.GetString(ilErrorCode);

                    if (File.Exists(localFilePath))
                        File.Delete(localFilePath);
                }
                else
                {
                    // A response that had a "result" element counts as completed even when its
                    // content was empty, which leaves an empty file.
                    attachmentInfo.DownloadStatus = BulkOperationStatus.Completed;
                    attachmentInfo.LocalSystemPath = localFilePath;
                }

            }
            catch (Exception ex)
            {
                downloaded = false;
                // Only the attachment object records the failure. The job is not stopped, because
                // CheckErrorOptions is not called here.
                attachmentInfo.DownloadStatus = BulkOperationStatus.Failed;
                attachmentInfo.Comment = ex.Message;
                ILCException.HandleException(ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                if (downloadStream != null)
                {
                    // The response stream is closed here, as in Download5XFile.
                    downloadStream.Close();
                }
            }

            return downloaded;
        }


        /// <summary>
        /// Method to Write the stream received from WSB to a temp file for viewing. This method reads the XML response from Download service and decodes
        /// the base64 content of the result element into the file, then populates documentEntry.LocalFilePathForView.
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <param name="downloadStream"></param>
        /// <param name="boundary"></param>
        /// <param name="errorCode"></param>
        /// <returns>Boolean, true if download was completed .</returns>
        /// 
        public bool Download5XFileForView(BOInterface.IBulkJobDocumentEntry documentEntry, Stream downloadStream, string boundary, string errorCode)
        {
            // Starts false and becomes true only when a "result" element was decoded into the temp
            // file.
            bool downloaded = false;
            Stream fileStream = null;

            try
            {
                if (downloadStream == null || !string.IsNullOrEmpty(errorCode))
                {
                    string strErrorCode = ILResources.GetString(errorCode);
                    if (string.IsNullOrEmpty(strErrorCode))
                    {
                        strErrorCode = ILResources.GetString("DW_DownloadError");
                    }
                    throw (new DownloadWizardException(strErrorCode));
                }

                if (downloadStream == null)
                {
                    throw (new DownloadWizardException(ILResources.GetString("DW_DownloadError")));
                }
                string localFilePath = string.Empty;
                long totalSize = 0;
                long estimatedSize = ((AbstractDocument)documentEntry.Document).Size;
                bool bResponseReceived = false;

                // Same decoding loop as Download5XFile, without cancel checks or progress, and the
                // target is a temp view path.
                using (XmlReader reader = XmlReader.Create(downloadStream))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            string sTag = reader.Name;
                            if (sTag == "result")
                            {
                                // get local file path
                                localFilePath = GetTempFilePath(documentEntry);
                                fileStream = CreateFileStream(localFilePath);
                                bResponseReceived = true;
                                int bytesRead = 0;
                                byte[] buffer = new byte[1024 * 1];
                                using (BinaryWriter bw = new BinaryWriter(fileStream))
                                {
                                    while ((bytesRead = reader.ReadElementContentAsBase64(buffer, 0, 1024)) > 0)
                                    {
                                        bw.Write(buffer, 0, bytesRead);
                                        totalSize += bytesRead;
                                    }
                                }
                            }
                        }
                    }
                }

                // Handle is result node is not present
                if (!bResponseReceived)
                {
                    // Without a "result" element the method only returns false. No comment, status
                    // or error code is set on the entry.
                    downloaded = false;
                    downloadStream.Position = 0;
                    Byte[] exceptionDataInByte = new Byte[downloadStream.Length];
                    downloadStream.Read(exceptionDataInByte, 0, System.Convert.ToInt32(downloadStream.Length));
                    string exceptionDataInString = System.Text.Encoding.Default.GetString(exceptionDataInByte);

                    if (File.Exists(localFilePath))
                        File.Delete(localFilePath);
                }
                else
                {
                    downloaded = true;
                    // The view path is set only on success.
                    documentEntry.LocalFilePathForView = localFilePath;
                }

            }
            catch (Exception ex)
            {
                // Failures are only passed to the handler. The entry's status and comment are left
                // unchanged, unlike in Download5XFile.
                downloaded = false;
                ILCException.HandleException(ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                if (downloadStream != null)
                {
                    downloadStream.Close();
                }
            }

            return downloaded;
        }

        private string GetFilePathForVersioned5XAttachment(AttachmentInfo attachmentInfo)
        {
            // Builds the path for an older attachment version from the current job held by
            // SynchronizationManager. It returns an empty string when there is no job or no
            // matching entry.
            string strFilePath = string.Empty;
            if (SynchronizationManager.Instance.BulkOperationJob != null)
            {
                DownloadJob downloadJob = SynchronizationManager.Instance.BulkOperationJob as DownloadJob;
                FileDownloadOptions fileDownloadOptions = downloadJob.GetFileDownloadOptions();

                // Get the bulk job entry corresponding to this attachment
                bool blnFoundJobEntry = false;
                BOInterface.IBulkJobDocumentEntry parentDocEntry = null;
                BOInterface.IBulkJobEntry[] arBulkJobEntries = downloadJob.GetBulkJobEntries();
                if (arBulkJobEntries != null)
                {
                    if (arBulkJobEntries.Length > 0)
                    {
                        // Looks for the first job entry whose workspace ID matches the
                        // attachment's parent content and that has a document entry for that
                        // content as a folder. A match without such an entry keeps searching the
                        // later job entries.
                        for (int i = 0; i < arBulkJobEntries.Length; i++)
                        {
                            BOInterface.IBulkJobEntry jobEnry = arBulkJobEntries[i];
                            if (jobEnry.Workspace.getWorkSpaceID() == ((AbstractContent)attachmentInfo.ParentPublicationVersion.ParentContent).Workspace.getWorkSpaceID())
                            {
                                blnFoundJobEntry = true;
                                BOInterface.IBulkJobDocumentEntry[] matchingDocumentEntries = jobEnry.GetDocumentEntriesByFolder(attachmentInfo.ParentPublicationVersion.ParentContent as BOInterface.IFolder);
                                if (matchingDocumentEntries != null)
                                {
                                    if (matchingDocumentEntries.Length > 0)
                                    {
                                        parentDocEntry = matchingDocumentEntries[0];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (blnFoundJobEntry && parentDocEntry != null)
                {
                    string workspaceFolder = GetWorkspaceName(parentDocEntry, fileDownloadOptions);
                    string attachmentName = attachmentInfo.AttachmentName;


                    workspaceFolder = this.ReplaceSpecialCharacters(workspaceFolder, true);
                    attachmentName = this.ReplaceSpecialCharacters(attachmentName, true);

                    // Layout is DownloadPath\workspace folder\DW_PreviousVersions\content
                    // name\version suffix plus version number\attachment name. The content name is
                    // used as returned by getName().
                    string previousVersionPath = Path.Combine(Path.Combine(Path.Combine(fileDownloadOptions.DownloadPath, workspaceFolder),
                        ILResources.GetString("DW_PreviousVersions")), attachmentInfo.ParentPublicationVersion.ParentContent.getName());
                    string versionFolderSuffix = ILResources.GetString("DW_VersionFolder_Suffix");

                    strFilePath = Path.Combine(Path.Combine(previousVersionPath,
                        versionFolderSuffix + attachmentInfo.ParentPublicationVersion.VersionNumber.ToString()), attachmentName);

                    // FileNameUtility may adjust the final path relative to DownloadPath. The
                    // false argument is the same flag GeneratePathToDownload sets only for index
                    // prefixes.
                    strFilePath = FileNameUtility.CheckAdjustFilename(strFilePath, fileDownloadOptions.DownloadPath, false);
                }
            }

            return strFilePath;
        }

        private string GetFilePathForVersionedArcDocument(DocumentVersion documentVersion, BOInterface.IBulkJobDocumentEntry documentEntry)
        {
            string strFilePath = string.Empty;
            // The entry's grandparent must be a DownloadJob, because its options supply the
            // download root.
            FileDownloadOptions fileDownloadOptions = (documentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions();
            string workspaceFolder = GetWorkspaceName(documentEntry, fileDownloadOptions);
            // The file name is the version's content name plus its extension, cleaned as a single
            // value on the next lines.
            string documentVersionName = documentVersion.ContentName + documentVersion.ContentExtension;

            workspaceFolder = this.ReplaceSpecialCharacters(workspaceFolder, true);
            documentVersionName = this.ReplaceSpecialCharacters(documentVersionName, true);

            // Worked example: document "Plan", version 2, version file "Plan.docx" in workspace
            // folder W gives DownloadPath\W\<previous versions text>\Plan\<suffix
            // text>2\Plan.docx.
            string previousVersionPath = Path.Combine(documentEntry.Document.getName(),
                                ILResources.GetString("DW_VersionFolder_Suffix")
                                + documentVersion.VersionNumber.ToString());

            strFilePath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(fileDownloadOptions.DownloadPath, workspaceFolder),
                ILResources.GetString("DW_PreviousVersions")), previousVersionPath), documentVersionName);
            
            strFilePath = FileNameUtility.CheckAdjustFilename(strFilePath, fileDownloadOptions.DownloadPath, false);
            return strFilePath;
        }

        /// <summary>
        /// Stops the job when the user selected to stop downloading on error.
        /// </summary>
        /// <param name="documentEntry"></param>
        private void CheckErrorOptions(BOInterface.IBulkJobDocumentEntry documentEntry)
        {
            // With the StopProcess option, setting IsStopRequested on the owning job makes every
            // copy loop that polls the flag end its copy and discard its partial file.
            if ((documentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions().FileErrorOptions == DownloadFileErrorOptions.StopProcess)
            {
                ((BulkOperationJob)((BulkJobEntry)((BulkJobDocumentEntry)documentEntry).Parent).Parent).IsStopRequested = true;
            }
        }

        /// <summary>
        /// Method to get the file path in the input folder of the conversion service where the content to convert is downloaded.
        /// </summary>
        /// <param name="mimeType"></param>
        /// <param name="contentId"></param>
        /// <returns></returns>
        private String GetTempFilePathForConversion(String mimeType, String contentId)
        {
            string filePathToDownload = string.Empty;
            string tempDownloadPath = string.Empty;

            // The folder is <temp data storage>\<PDF_SERVICE_NAME app setting>\input\, and the
            // file name is added to it below.
            filePathToDownload = Path.Combine(Lanvivio.Common.Utilities.BusinessConfiguration.GetTempDataStoragePath(), System.Configuration.ConfigurationSettings.AppSettings["PDF_SERVICE_NAME"] + "\\" + "input" + "\\");
            DownloadQueueHelper downloadQueueHelper = new DownloadQueueHelper();
            // The extension comes from the MIME type through DownloadQueueHelper.
            var extension = downloadQueueHelper.GetDocumentFileExtension(mimeType);


            string fileName = contentId + extension;

            tempDownloadPath = filePathToDownload;

            filePathToDownload = Path.Combine(filePathToDownload, fileName);

            // An existing file is not replaced. The name is rebuilt through
            // ReplaceNTruncateInvalidChars with the folder and extension, and the extension is
            // appended. If that throws, an empty path is returned.
            if (File.Exists(filePathToDownload))
            {
                try
                {
                    filePathToDownload = Path.Combine(tempDownloadPath, CommonUtilities.ReplaceNTruncateInvalidChars(contentId, tempDownloadPath, extension)) + extension;
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                    filePathToDownload = string.Empty;
                }
            }
            return filePathToDownload;
        }

        /// <summary>
        /// Method to get the path of a file in temp location with truncated name, used for view and print.
        /// An existing file at that path is deleted, or a new name is chosen if it cannot be deleted.
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <returns></returns>
        private String GetTempFilePath(BOInterface.IBulkJobDocumentEntry documentEntry)
        {
            String filePathToDownload = "";
            string fileName = documentEntry.Document.getName();

            DownloadJob downloadJob = ((documentEntry.Parent as BulkJobEntry).Parent as DownloadJob);
            // Extension rule: a name with no extension but with a MIME type gets one derived from
            // the MIME type, and an extension the name lacks is appended. For example, "Minutes"
            // with ".pdf" becomes "Minutes.pdf", while "Minutes.pdf" stays as it is.
            if (string.IsNullOrEmpty(documentEntry.Document.Extension) && !string.IsNullOrEmpty(documentEntry.Document.MimeType))
            {
                fileName += downloadJob.GetExtensionFromMimeType(documentEntry.Document.MimeType);
            }
            else if (!string.IsNullOrEmpty(documentEntry.Document.Extension) && !fileName.EndsWith(documentEntry.Document.Extension))
            {
                fileName += documentEntry.Document.Extension;
            }
            // IRM-protected documents viewed as PDF get ".pdf" in place of their own extension,
            // e.g. "Plan.docx" becomes "Plan.pdf".
            if (documentEntry.IsIRMProtectedDocument() && documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF)
            {
                fileName = Path.GetFileNameWithoutExtension(fileName) + ".pdf";
            }


            //Replace invalid chars.
            fileName = ReplaceSpecialCharacters(fileName, true);

            string tempDownloadPath = Lanvivio.Common.Utilities.BusinessConfiguration.GetTempDataStoragePath();

            // The full untruncated path under the DW_TempDirName folder is given to
            // FileNameUtility, which returns the base name to use. The original extension is then
            // added back.
            string unTruncateFilePath = Path.Combine(tempDownloadPath, ILResources.GetString("DW_TempDirName") + "\\" + fileName);
            string truncatedFileName = FileNameUtility.GetTruncatedPrintViewFileName(unTruncateFilePath, Path.GetFileNameWithoutExtension(unTruncateFilePath));


            filePathToDownload = Path.Combine(tempDownloadPath, ILResources.GetString("DW_TempDirName") + "\\" + truncatedFileName + Path.GetExtension(fileName));

            // An existing file with the same name is deleted first. If deletion throws and the
            // file is still there, GetFileNameToDownload picks a numbered name in the same folder.
            if (Lanvivio.Common.Utilities.LongPaths.File.Exists(filePathToDownload))
            {
                try
                {
                    Lanvivio.Common.Utilities.LongPaths.File.Delete(filePathToDownload);
                }
                catch
                {
                    if (Lanvivio.Common.Utilities.LongPaths.File.Exists(filePathToDownload))
                    {
                        string fileNameToDownload = GetFileNameToDownload(Path.GetFileName(filePathToDownload), Path.GetDirectoryName(filePathToDownload));
                        filePathToDownload = Path.Combine(Path.GetDirectoryName(filePathToDownload), fileNameToDownload);
                    }
                }
            }
            return filePathToDownload;
        }

        /// <summary>
        /// This method concats the file name and the path and appends a number to the name if the file already exists.
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="documentName"></param>
        /// <returns></returns>
        public string GetFilePath(string folderPath, string documentName)
        {
            string filePathToDownload = string.Empty;
            string fileNameToDownload = documentName;

            // An empty folder or an empty name gives an empty path.
            if (!string.IsNullOrEmpty(folderPath) && !string.IsNullOrEmpty(documentName))
            {
                fileNameToDownload = ReplaceSpecialCharacters(fileNameToDownload, true);
                filePathToDownload = IOHelper.Path_Combine(folderPath, fileNameToDownload);

                string fileExtension = IOHelper.Path_GetExtension(filePathToDownload);

                // Clashes are settled with " (n)" starting at 2: if "a.txt" is taken the result is
                // "a (2).txt", then "a (3).txt" and so on until a free name is found. This differs
                // from GetFileNameToDownload, which uses "(1)" with no space.
                if (IOHelper.File_Exists(filePathToDownload))
                {
                    int iIndexFromZero = 2;
                    while (true)
                    {
                        string newFileName = IOHelper.Path_GetFileNameWithoutExtension(fileNameToDownload);
                        newFileName += " (" + iIndexFromZero + ")";
                        // The extension is taken from the first combined path and added back only
                        // if the numbered name does not already end with it.
                        if (!string.IsNullOrEmpty(fileExtension) && !newFileName.EndsWith(fileExtension))
                        {
                            newFileName += fileExtension;
                        }

                        filePathToDownload = IOHelper.Path_Combine(folderPath, newFileName);
                        if (!IOHelper.File_Exists(filePathToDownload))
                        {
                            break;
                        }
                        iIndexFromZero++;
                    }
                }
            }

            return filePathToDownload;
        }

        /// <summary>
        /// Genereate the file name, including the index, and combine it with the folder; a number is appended to the name if the file already exists.
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="document"></param>
        /// <returns></returns>
        public string GetFilePath(string folderPath, BOInterface.IDocument document)
        {
            string filePathToDownload = string.Empty;

            // An empty folder or a null document gives an empty path.
            if (!string.IsNullOrEmpty(folderPath) && document != null)
            {
                string documentName = document.getName();
                // The extension is appended only when the name does not already end with it, which
                // is a case-sensitive check.
                if (!string.IsNullOrEmpty(document.Extension) && !documentName.EndsWith(document.Extension))
                {
                    documentName += document.Extension;
                }

                // The index prefix is added before cleaning, so characters such as ':' in the
                // index are replaced too. For example, index "1.2" and "Spec.doc" give "1.2
                // Spec.doc".
                if (document.Indexer.IsIndexed
                    && !string.IsNullOrEmpty(document.Indexer.Index)
                    && document.Indexer.Index.Length > 0)
                {
                    documentName = document.Indexer.Index + " " + documentName;
                }

                documentName = ReplaceSpecialCharacters(documentName, true);
                filePathToDownload = IOHelper.Path_Combine(folderPath, documentName);

                // Numbering keeps the index prefix in the base name, so a clash gives "1.2 Spec
                // (2).doc", then "(3)", and so on.
                if (IOHelper.File_Exists(filePathToDownload))
                {
                    int iIndexFromZero = 2;
                    while (true)
                    {
                        string newFileName = IOHelper.Path_GetFileNameWithoutExtension(documentName);
                        newFileName += " (" + iIndexFromZero + ")";
                        if (!string.IsNullOrEmpty(document.Extension) && !newFileName.EndsWith(document.Extension))
                        {
                            newFileName += document.Extension;
                        }

                        filePathToDownload = IOHelper.Path_Combine(folderPath, newFileName);
                        if (!IOHelper.File_Exists(filePathToDownload))
                        {
                            break;
                        }
                        iIndexFromZero++;
                    }
                }
            }

            return filePathToDownload;
        }



        /// <summary>
        /// Genereate the file name and then get the area where the file will be saved( if same area is defined, the files with same name are handled based on download preference) and return the path to download.
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <returns></returns>
        public string GetFilePath(BOInterface.IBulkJobDocumentEntry documentEntry)
        {
            String filePathToDownload = "";
            string workspaceFolder = "";

            string fileNameToDownload = documentEntry.Document.getName();
            // The entry's grandparent must be a DownloadJob, and its options choose the layout and
            // the overwrite behaviour.
            FileDownloadOptions fileDownloadOptions = (documentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions();
            // GetWorkspaceName may store a timestamp on the job entry the first time it is called,
            // so every document of that entry gets the same folder suffix.
            workspaceFolder = GetWorkspaceName(documentEntry, fileDownloadOptions);

            DownloadJob downloadJob = ((documentEntry.Parent as BulkJobEntry).Parent as DownloadJob);
            if (string.IsNullOrEmpty(documentEntry.Document.Extension) && !string.IsNullOrEmpty(documentEntry.Document.MimeType))
            {
                fileNameToDownload += downloadJob.GetExtensionFromMimeType(documentEntry.Document.MimeType);
            }
            else if (!string.IsNullOrEmpty(documentEntry.Document.Extension) && !fileNameToDownload.EndsWith(documentEntry.Document.Extension))
            {
                fileNameToDownload += documentEntry.Document.Extension;
            }
            if (documentEntry.IsIRMProtectedDocument() && documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF)
            {
                fileNameToDownload = IOHelper.Path_GetFileNameWithoutExtension(fileNameToDownload) + ".pdf";
            }

            //Replace invalid chars.
            workspaceFolder = ReplaceSpecialCharacters(workspaceFolder, true);
            fileNameToDownload = ReplaceSpecialCharacters(fileNameToDownload, true);
            // Print downloads go to the temp folder with a shortened name, as in GetTempFilePath,
            // but no existing file is deleted and no clash check is made here.
            if ((documentEntry.Parent.Parent as DownloadJob).IsDownloadForPrint())
            {
                string tempDownloadPath = Lanvivio.Common.Utilities.BusinessConfiguration.GetTempDataStoragePath();

                string unTruncateFilePath = IOHelper.Path_Combine(tempDownloadPath,
                    ILResources.GetString("DW_TempDirName") + "\\" + fileNameToDownload);
                string truncatedFileName = FileNameUtility.GetTruncatedPrintViewFileName(unTruncateFilePath,
                    IOHelper.Path_GetFileNameWithoutExtension(unTruncateFilePath));

                filePathToDownload = IOHelper.Path_Combine(tempDownloadPath, ILResources.GetString("DW_TempDirName") + "\\"
                    + truncatedFileName + Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(fileNameToDownload));
            }
            else if (fileDownloadOptions.FileOrganizationOptions == DownloadFileOrganizationOptions.SUBFOLDER_PER_WORKSPACE)
            {
                // Per-workspace layout: DownloadPath\workspace folder\file name. Index, path
                // adjustment and overwrite handling follow in GeneratePathToDownload.
                string strDownload = IOHelper.Path_Combine(fileDownloadOptions.DownloadPath, workspaceFolder);
                filePathToDownload = GeneratePathToDownload(fileNameToDownload, strDownload, documentEntry, fileDownloadOptions);

            }
            else if (fileDownloadOptions.FileOrganizationOptions == DownloadFileOrganizationOptions.RetainFolderStructure)
            {
                // Retain-structure layout: the document's workspace path, possibly with index and
                // possibly shortened for comments or single-file publications, is cleaned per
                // segment, limited to 255 characters per segment and placed under the workspace
                // folder.
                string workSpacePath = GetWorkspacePath(fileNameToDownload, documentEntry, fileDownloadOptions);

                // Replace invalid characters in both workspace names and folder names, and truncate long folder names
                workSpacePath = ReplaceSpecialCharacters(workSpacePath, false);
                // Cleaning runs before truncation, so the 255 limit applies to the cleaned segment
                // text.
                workSpacePath = TruncateFolderPath(workSpacePath);
                workSpacePath = workspaceFolder + "\\" + workSpacePath;

                string strDownload = IOHelper.Path_Combine(fileDownloadOptions.DownloadPath, workSpacePath);
                filePathToDownload = GeneratePathToDownload(fileNameToDownload, strDownload, documentEntry, fileDownloadOptions);
            }

            // Any other organization option leaves the result as an empty string.
            return filePathToDownload;
        }

        private string TruncateFolderPath(string workspacePath)
        {
            string localWorkspacePath = workspacePath;

            if (!string.IsNullOrEmpty(workspacePath))
            {
                try
                {
                    // Segments longer than MaxLen are cut in the middle. removeLen = length - 255
                    // + 3 characters are removed from index 127 and "..." is inserted there, so a
                    // 300-character segment loses 48 characters and ends up 255 long.
                    int MaxLen = 255;
                    // Empty segments from leading, trailing or doubled backslashes are dropped, so
                    // a doubled separator in "a\\b" collapses to a single one.
                    string[] strWorkspacePath = workspacePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

                    if (strWorkspacePath != null && strWorkspacePath.Length > 0)
                    {
                        List<string> tempWSPath = new List<string>();

                        for (int i = 0; i < strWorkspacePath.Length; i++)
                        {
                            if (strWorkspacePath[i] != null)
                            {
                                if (strWorkspacePath[i].Length > MaxLen)
                                {
                                    int removeLen = strWorkspacePath[i].Length - MaxLen;
                                    removeLen = removeLen + 3;
                                    int middle = (MaxLen / 2);

                                    string tempal = strWorkspacePath[i].Remove(middle, removeLen);
                                    tempal = tempal.Insert(middle, "...");
                                    tempWSPath.Add(tempal);
                                }
                                else
                                {
                                    tempWSPath.Add(strWorkspacePath[i]);
                                }
                            }
                        }

                        if (tempWSPath.Count > 0)
                        {
                            string newWSPath = "";
                            foreach (string strTemp in tempWSPath)
                            {
                                // Each segment is also trimmed of surrounding spaces before being
                                // joined.
                                newWSPath = newWSPath + strTemp.ToString().Trim() + "\\";
                            }

                            if (newWSPath.EndsWith("\\"))
                            {
                                // Drops the trailing separator added by the loop, so "a\b" comes
                                // back as "a\b".
                                newWSPath = newWSPath.Remove(newWSPath.Length - 1, 1);
                            }

                            localWorkspacePath = newWSPath;
                        }
                    }
                }
                catch
                {

                }
            }
            // The input comes back unchanged if it is null or empty, or if any step threw.
            return localWorkspacePath;
        }

        private string ReplaceSpecialCharacters(string documentPath, bool isSingleValue)
        {
            string filePathToDownload = string.Empty;
            // When isSingleValue is true the whole string is one name, so backslashes are replaced
            // too. When it is false the string is split on backslashes and each segment is
            // cleaned, so the separators survive. Each of \ / * ? < > | : " becomes "_", e.g. "Q1:
            // plan?" becomes "Q1_ plan_".
            if (isSingleValue)
            {
                if (documentPath.IndexOfAny(new char[] { '\\', '/', '*', '?', '<', '>', '|', ':', '"' }) >= 0)
                {
                    filePathToDownload = Regex.Replace(documentPath, "[\\\\/*?<>|:\"]", "_");
                }
                else
                {
                    filePathToDownload = documentPath;
                }
                // A name made only of dots and spaces is also replaced, through ReplaceDotSegment.
                filePathToDownload = ReplaceDotSegment(filePathToDownload);
            }
            else
            {
                // Unlike TruncateFolderPath, empty segments are kept here, so the number of
                // separators is preserved.
                string[] strPaths = documentPath.Split(new char[] { '\\' });
                if (strPaths != null && strPaths.Length > 0)
                {
                    for (int i = 0; i < strPaths.Length; i++)
                    {
                        if (strPaths[i].IndexOfAny(new char[] { '\\', '/', '*', '?', '<', '>', '|', ':', '"' }) >= 0)
                        {
                            strPaths[i] = Regex.Replace(strPaths[i], "[\\\\/*?<>|:\"]", "_");
                        }
                        strPaths[i] = ReplaceDotSegment(strPaths[i]);
                    }
                }

                string newStr = "";
                foreach (string str in strPaths)
                {
                    newStr += str + "\\";
                }


                // Removes the trailing separator added by the join loop.
                if (newStr.EndsWith("\\"))
                {
                    newStr = newStr.Substring(0, newStr.Length - 1);
                }

                filePathToDownload = newStr;
            }

            return filePathToDownload;
        }

        private static string ReplaceDotSegment(string name)
        {
            // A name made only of dots and spaces that contains at least one dot, such as ".",
            // ".." or ". .", becomes "_", so it cannot act as a current or parent folder
            // reference. Names like ".git" or "a." are kept, and so is a name of spaces only.
            if (!string.IsNullOrEmpty(name) && name.IndexOf('.') >= 0 && name.Trim(' ', '.').Length == 0)
            {
                return "_";
            }
            return name;
        }

        /// <summary>
        /// Method to get the workspace name to create the sub folders in the output directory.
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <param name="downloadOptions"></param>
        /// <returns></returns>
        private string GetWorkspaceName(BOInterface.IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            BulkJobEntry jobEntry = documentEntry.Parent as BulkJobEntry;
            // The display name of the entry's workspace, trimmed, is the base of the folder name.
            string strWorkspaceDisplayName = ((BOInterface.IBusinessObject)documentEntry.Parent.Workspace).DisplayName.ToString();
            strWorkspaceDisplayName = strWorkspaceDisplayName.Trim();
            // With SubFolderPerWorkspace the workspace ID is appended, e.g. "Sales" with ID 42
            // becomes "Sales_42".
            if (downloadOptions.SubFolderPerWorkspace)
                strWorkspaceDisplayName = strWorkspaceDisplayName + "_" + documentEntry.Parent.Workspace.getWorkSpaceID();
            if (downloadOptions.UseTimeStampAsExtension)
            {
                // The stamp is made once per job entry and stored on it. It is the date as
                // yyyyMMdd followed by hour, minute and second without zero padding, so 9:05:07
                // adds "957" and 10:30:00 adds "10300".
                if (string.IsNullOrEmpty(jobEntry.DateTimeStamp))
                {
                    DateTime dateNow = System.DateTime.Now;
                    jobEntry.DateTimeStamp = dateNow.ToString("yyyyMMdd") + dateNow.Hour.ToString() + dateNow.Minute.ToString() + dateNow.Second.ToString();
                }

                strWorkspaceDisplayName = strWorkspaceDisplayName + "_" + jobEntry.DateTimeStamp;
            }
            return strWorkspaceDisplayName;
        }

        /// <summary>
        /// Method to get the workspace path to create the sub folders in the output directory.
        /// </summary>
        /// <param name="serverFileName"></param>
        /// <param name="documentEntry"></param>
        /// <param name="downloadOptions"></param>
        /// <returns></returns>
        private string GetWorkspacePath(string serverFileName, BOInterface.IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            // Starts from the document's workspace path, which is swapped for the indexed variant
            // when index prefixes are on.
            string workspacePath = documentEntry.Document.WorkspacePath;

            // Get Workspace path including Index
            if (downloadOptions.FileIndexOptions == DownloadFileIndexOptions.IndexAsFileNamePrefix)
            {
                workspacePath = (documentEntry.Document as AbstractDocument).WorkspacePathWithIndex;
            }

            // Sync/Converted Folder
            if (!((BulkJobEntry)documentEntry.Parent).Workspace.ArcEnabled)
            {
                AbstractFolder parentFolder = documentEntry.Document.Parent as AbstractFolder;
                if (parentFolder.getDisplayType() == TypeCollection.COMMENT_TYPE)
                {
                    if (downloadOptions.CommentsOptions == DownloadCommentsOptions.SAVE_COMMENTS_TO_ROOT)
                    {
                        // Drops the last backslash segment, e.g. "Proj\Docs\Comments" becomes
                        // "Proj\Docs". A path with no backslash makes LastIndexOf return -1 and
                        // Substring throw, and that exception propagates to the download method's
                        // catch.
                        workspacePath = workspacePath.Substring(0, workspacePath.LastIndexOf('\\'));
                    }
                }
                else if (parentFolder.getDisplayType() == TypeCollection.PUBLICATION_TYPE)
                {
                    // Single-file publication option: the publication folder is dropped for every
                    // document under it, with no check on the number of children.
                    if (downloadOptions.X5FileOrganizationOptions == X5FileOrganizationOptions.SAVE_SINGLE_FILE_PUBLICATION_TO_ROOT)
                    {
                        workspacePath = workspacePath.Substring(0, workspacePath.LastIndexOf('\\'));
                    }
                    else if (downloadOptions.X5FileOrganizationOptions == X5FileOrganizationOptions.SAVE_SIGNLE_FILE_TO_ROOT_USING_FILE_NAME)
                    {
                        // The file-name variant drops the folder only when the publication has
                        // exactly one child and the publication name equals the file name with or
                        // without extension, ignoring case. For example, "Budget" holding
                        // "Budget.xlsx" is flattened.
                        BOInterface.IFolder publication = documentEntry.Document.Parent;
                        int childrenCount = publication.Children.Length;
                        if (childrenCount == 1)
                        {
                            string childName = ((BOInterface.IContent)publication).getName();
                            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(serverFileName);
                            if (childName.ToLower() == serverFileName.ToLower() || childName.ToLower() == fileNameWithoutExtension.ToLower())
                            {
                                workspacePath = workspacePath.Substring(0, workspacePath.LastIndexOf('\\'));
                            }
                        }
                    }
                }
            }

            return workspacePath;
        }

        /// <summary>
        /// Method to generate the path for the file to be downloaded.
        /// </summary>
        /// <param name="serverFileName"></param>
        /// <param name="localDirectoryPath"></param>
        /// <param name="documentEntry"></param>
        /// <param name="downloadOptions"></param>
        /// <returns></returns>
        private string GeneratePathToDownload(string serverFileName, string localDirectoryPath,
            BOInterface.IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            string filePathToDownload = localDirectoryPath;
            // The index prefix is added first, so the length adjustment and clash checks work on
            // the final name.
            serverFileName = GetFilenameWithIndex(serverFileName, documentEntry, downloadOptions);
            filePathToDownload = IOHelper.Path_Combine(localDirectoryPath, serverFileName);

            bool isIndexOption = false;

            if (downloadOptions.FileIndexOptions == DownloadFileIndexOptions.IndexAsFileNamePrefix)
            {
                isIndexOption = true;
            }

            // FileNameUtility may change the path relative to DownloadPath. Any change, compared
            // without regard to case, sets IsFilepathTruncated on the entry.
            string checkedPath = FileNameUtility.CheckAdjustFilename(filePathToDownload, downloadOptions.DownloadPath, isIndexOption);
            if (checkedPath.ToLower() != filePathToDownload.ToLower())
            {
                documentEntry.IsFilepathTruncated = true;
            }
            filePathToDownload = checkedPath;

            string directoryPath = IOHelper.Path_GetDirectoryName(filePathToDownload);
            string filename = IOHelper.Path_GetFileName(filePathToDownload);

            // The overwrite option is applied last, to the adjusted folder and name.
            string fileNameToDownload = GetOverwriteFilename(filename, directoryPath, documentEntry, downloadOptions);
            filePathToDownload = IOHelper.Path_Combine(directoryPath, fileNameToDownload);

            return filePathToDownload;
        }

        private string GetFilenameWithIndex(string serverFileName, BOInterface.IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            string fileNameToDownload = serverFileName;

            // If reading the indexer throws, the error is passed to the handler and the name is
            // returned without a prefix.
            try
            {
                // Add Indexer value
                if (downloadOptions.FileIndexOptions == DownloadFileIndexOptions.IndexAsFileNamePrefix
                    && documentEntry.Document.Indexer.IsIndexed
                    && !string.IsNullOrEmpty(documentEntry.Document.Indexer.Index)
                    && documentEntry.Document.Indexer.Index.Length > 0)
                {
                    fileNameToDownload = documentEntry.Document.Indexer.Index + " " + serverFileName;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return fileNameToDownload;
        }

        private string GetOverwriteFilename(string serverFilename, string localFilePath,
            BOInterface.IBulkJobDocumentEntry documentEntry, FileDownloadOptions downloadOptions)
        {
            string resultFileName = serverFilename;

            // Any option value not listed returns the name unchanged.
            switch (downloadOptions.FileOverwriteOptions)
            {
                // DoNotDownload turns an existing file into a DW_FileExistsError failure of this
                // document.
                case DownloadFileOverwriteOptions.DoNotDownload:
                    if (IOHelper.File_Exists(IOHelper.Path_Combine(localFilePath, serverFilename)))
                    {
                        throw new DownloadWizardException(ILResources.GetString("DW_FileExistsError"));
                    }
                    break;
                case DownloadFileOverwriteOptions.DownloadAndAppendSuffix:
                    // Picks "name(n).ext" so that neither the file nor its metadata file exists
                    // yet.
                    resultFileName = GetFileNameToDownload(serverFilename, localFilePath);
                    break;
                // Overwrite keeps the name, so the existing file is replaced. The exception is
                // when another entry of the same job already recorded that exact path, in which
                // case a numbered name is chosen.
                case DownloadFileOverwriteOptions.Overwrite:
                    resultFileName = GetUniqueFileNameToDownload(documentEntry, serverFilename, localFilePath);
                    break;
                case DownloadFileOverwriteOptions.PromptForResponse:
                    // When the file exists and concurrent download is off, the entry is flagged
                    // for a user answer. In concurrent mode no flag is raised here and
                    // OverwriteActiveFile is set to false.
                    if (File.Exists(Path.Combine(localFilePath, serverFilename)))
                    {
                        if (!downloadOptions.IsEnableConcurrentDownload)
                        {
                            documentEntry.IsUserResponseRequired = true;
                        }
                        else
                        {
                            documentEntry.OverwriteActiveFile = false;
                        }


                        // Blocks the downloading thread, checking every 500 ms. There is no
                        // timeout, so the wait ends only when IsUserResponseRequired becomes
                        // false.
                        while (documentEntry.IsUserResponseRequired)
                        {
                            System.Threading.Thread.Sleep(500);
                        }

                        // A "no" from the user is reported as a failure of this document, not a
                        // skip. The caller's catch then marks it FAILED.
                        if (!documentEntry.OverwriteActiveFile)
                        {
                            throw new DownloadWizardException(ILResources.GetString("DW_FileExistsError"));
                        }
                        else
                        {
                            resultFileName = GetUniqueFileNameToDownload(documentEntry, serverFilename, localFilePath);
                        }
                    }
                    else
                    {
                        // A new file gets the same check against paths already recorded by other
                        // entries of the job.
                        resultFileName = GetUniqueFileNameToDownload(documentEntry, serverFilename, localFilePath);
                    }
                    break;

            }
            return resultFileName;
        }

        private string GetUniqueFileNameToDownload(BOInterface.IBulkJobDocumentEntry documentEntry, string fileName, string filePath)
        {
            string filePathToCheck = Path.Combine(filePath, fileName);
            string resultFileName = string.Empty;

            try
            {
                bool isBreak = false;
                // Compares the candidate path, ignoring case, with the LocalFilePath of every
                // document entry in the job. On the first match in an entry's document list, the
                // name becomes GetFileNameToDownload's numbered name and the loop over that list
                // stops.
                foreach (BulkJobEntry bulkJobEntry in (documentEntry.Parent.Parent as BulkOperationJob).GetBulkJobEntriesList())
                {
                    foreach (BulkJobDocumentEntry bulkJobDocEntry in bulkJobEntry.Documents)
                    {
                        if (!string.IsNullOrEmpty(bulkJobDocEntry.LocalFilePath)
                            && string.Compare(bulkJobDocEntry.LocalFilePath.ToLower(), filePathToCheck.ToLower(), true) == 0)
                        {
                            fileName = GetFileNameToDownload(fileName, filePath);
                            break;
                        }

                        if (isBreak) break;
                    }

                    if (isBreak) break;
                }
            }
            finally
            {
                // Assigned in finally, yet an exception from the loops still propagates to the
                // caller, and the return is not reached.
                resultFileName = fileName;
            }
            return resultFileName;
        }

        /// <summary>
        /// If a file or its metadata file already exists with same name, a number is appended to the file name until the name is free.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="localFilePath"></param>
        /// <returns></returns>
        private string GetFileNameToDownload(string fileName, string localFilePath)
        {
            // The loop runs until neither the name nor the name plus DW_MetadataFileExtension
            // exists in the folder. Each candidate is built from the original name with numbers
            // starting at 1 and no space: "a.txt", then "a(1).txt", then "a(2).txt".
            bool isChanged = true;
            int count = 0;
            string originalFileName = fileName;

            try
            {

                while (isChanged)
                {
                    isChanged = true;

                    if (!File.Exists(Path.Combine(localFilePath, fileName))
                        && !File.Exists(Path.Combine(localFilePath, fileName + ILResources.GetString("DW_MetadataFileExtension"))))
                    {
                        isChanged = false;
                    }

                    if (isChanged)
                    {
                        count++;

                        fileName = Path.GetFileNameWithoutExtension(originalFileName)
                                    + "(" + count.ToString() + ")" + Path.GetExtension(originalFileName);
                    }
                }
            }
            catch
            {
                // Any IO error returns the original name, which may still match an existing file.
                fileName = originalFileName;
            }

            return fileName;
        }

        private FileStream CreateFileStream(string filepath)
        {
            // Missing folders along the path are created before the file. The caller owns the
            // returned stream and must close it.
            IOHelper.FileInfo info = new IOHelper.FileInfo(filepath);
            if (!info.Directory.Exists)
                info.Directory.Create();

            return IOHelper.File_Create(filepath);
        }

        /// <summary>
        /// Reads a line from the stream into the buffer. Line end characters are not counted unless reading an attachment.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="buff"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="isAttachment"></param>
        /// <returns></returns>
        private int ReadLine(Stream stream, byte[] buff, int start, int end, bool isAttachment)
        {
            try
            {
                int nread = 0;
                // Reads one byte at a time from start to end inclusive, so at most end - start + 1
                // bytes.
                for (int i = start; i <= end; i++)
                {
                    int nextbyte = stream.ReadByte();

                    // At end of stream, line mode returns -1 and resets nEndOfLineChars, while
                    // attachment mode returns the count read so far, which may be 0.
                    if (nextbyte < 0) //EOF
                    {
                        if (!isAttachment)
                        {
                            nEndOfLineChars = 0;
                            return -1;
                        }
                        else
                        {
                            return nread;
                        }
                    }

                    nread++;
                    buff[i] = (byte)nextbyte;

                    // In line mode a "\n" ends the line, and a "\r" in the buffer byte just before
                    // it makes the pair count as 2. Reading "ab\r\n" gives 2 with nEndOfLineChars
                    // 2, and "ab\n" gives 2 with 1. The line-end bytes stay in the buffer.
                    // Attachment mode never stops at a newline.
                    if (!isAttachment && buff[i] == '\n')
                    {
                        nEndOfLineChars = 1;

                        if (i > 0 && buff[i - 1] == '\r')
                        {
                            nEndOfLineChars = 2;
                        }

                        nread -= nEndOfLineChars; //remove newline and carriage return
                        break;
                    }
                }
                return nread;
            }
            catch
            {
                // Any exception, such as writing past the end of the buffer, returns 0.
                return 0;
            }
        }

        public string DownloadFile(
            DownloadDocumentResponse downloadDocumentResponse
            , Stream downloadStream
            , string folderPath
            )
        {
            String filePathToDownload = string.Empty;
            Stream fileStream = null;

            try
            {
                // With a null response or a null stream nothing is written and an empty path is
                // returned.
                if (downloadDocumentResponse != null
                    && downloadStream != null)
                {
                    // Progress starts at 0 and is updated after every chunk below.
                    downloadDocumentResponse.Status = ProcessingStatus.InProgress;
                    downloadDocumentResponse.Percentage = 0;

                    // The name comes from DocumentName through the folder-and-name GetFilePath
                    // overload, which numbers it on a clash. An empty folder or name gives an
                    // empty path and no file.
                    filePathToDownload = GetFilePath(
                        folderPath
                        , downloadDocumentResponse.DocumentName
                        );
                    if (!string.IsNullOrEmpty(filePathToDownload))
                    {
                        fileStream = CreateFileStream(filePathToDownload);
                        byte[] buffer = new byte[4096 * 4]; //16k
                        int nread = 1;
                        long totalBytesRead = 0;
                        while (nread > 0)
                        {
                            nread = downloadStream.Read(buffer, 0, buffer.Length);
                            fileStream.Write(buffer, 0
                                , nread
                                );
                            totalBytesRead += nread;

                            // Percentage is bytes read / DocumentSize * 100, rounded by
                            // Convert.ToInt32 and capped at 100, e.g. 8192 of 32768 bytes gives
                            // 25. A size of zero or less skips the update and leaves 0.
                            if (downloadDocumentResponse.DocumentSize > 0)
                            {
                                try
                                {
                                    int percentage = Convert.ToInt32(Convert.ToDouble(totalBytesRead) / Convert.ToDouble(downloadDocumentResponse.DocumentSize) * 100);
                                    if (percentage > 100) percentage = 100;
                                    downloadDocumentResponse.Percentage = percentage;
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure an empty path is returned. A partly written file is left where it
                // was.
                filePathToDownload = string.Empty;
                ILCException.HandleException(ex);
            }
            finally
            {
                // Only the file stream is closed, and the response stream stays open for the
                // caller.
                if (fileStream != null)
                    fileStream.Close();
            }

            return filePathToDownload;
        }

        #endregion
    }
}
