/*
 * Runs the download of one document inside a bulk download job and reports its progress. Run binds
 * the context, stamps start and end times and the status, and hands off to DownloadDocument.
 * DownloadDocument refreshes folder details, applies the comment and PDF protection checks, and
 * then either writes placeholder metadata or downloads the file content. Any failure becomes a
 * Failed status with an error code and a comment, and the context is unbound and its event set
 * whatever the outcome. PercentageComplete and TimeRemaining are computed on each read from
 * BytesDownloaded, the document's Size and StartTime.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class DownloadJobDocumentEntry : BulkJobDocumentEntry
    {
        /// <summary>
        /// Gets the percentage of the document downloaded so far.
        /// </summary>
        public override int PercentageComplete
        {
            get
            {
                try
                {
                    // A size below 1 would divide by zero, so empty or unsized documents report 0;
                    // any other error while reading the values also yields 0.
                    if (((IContent)Document).Size < 1)
                        return 0;

                    // Example: 50 of 200 bytes gives 0.25 × 100 = 25; Convert.ToInt32 rounds the
                    // double to the nearest whole number.
                    return Convert.ToInt32(((Convert.ToDouble(BytesDownloaded) / Convert.ToDouble(((IContent)Document).Size)) * 100));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gets the TimeRemaining to complete the download operation, in seconds.
        /// </summary>
        public override long TimeRemaining
        {
            get
            {
                long retVal;
                try
                {
                    if (((IContent)Document).Size < 1)
                    {
                        retVal = 0;
                    }
                    else
                    {
                        // Elapsed time since Run set StartTime; Math.Abs keeps it non-negative if
                        // the clock reads earlier than StartTime.
                        TimeSpan ts = DateTime.Now - this.StartTime;
                        long totalSeconds = Math.Abs(Convert.ToInt64(ts.TotalSeconds));

                        // With nothing downloaded yet there is no rate to extrapolate from, so 0
                        // is returned instead of dividing by zero. Example: 40 seconds for 100 of
                        // 500 bytes gives 0.4 seconds per byte, and the 400 remaining bytes × 0.4
                        // = 160 seconds.
                        if (((IContent)Document).Size < 1 || this.BytesDownloaded < 1)
                        {
                            retVal = 0;
                        }
                        else
                        {
                            /* Calcuate average time to download per byte */
                            double averageTimePerByte = Convert.ToDouble(totalSeconds) / Convert.ToDouble(this.BytesDownloaded);

                            /* Calculate Time Remaining*/
                            retVal = Convert.ToInt64((((IContent)Document).Size - this.BytesDownloaded) * averageTimePerByte);
                        }
                    }
                }
                catch (Exception)
                {
                    retVal = 0;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Runs the Download Operation.
        /// </summary>
        /// <param name="thisDoesNothing"></param>
        public override void Run(object thisDoesNothing)
        {
            try
            {
                // Context is bound before any work is done and is unbound in the finally block,
                // whichever way the run ends.
                Context.bind();
                Context.User.SetCurrentCulture();
                this.StartTime = DateTime.Now;
                // Clears any earlier comment, so a successful run leaves Comment empty.
                this.Comment = "";
                this.Status = BulkOperationStatus.InProgress;
                this.DownloadDocument();
                // EndTime is stamped after DownloadDocument returns, which also overwrites the
                // time the placeholder path already set.
                this.EndTime = System.DateTime.Now;
            }
            catch (System.Exception ex)
            {
                this.EndTime = System.DateTime.Now;
                this.Status = BulkOperationStatus.Failed;
                // Setting BytesDownloaded to the full size makes a failed entry report 100 percent
                // complete and 0 seconds remaining.
                this.BytesDownloaded = ((IContent)Document).Size;
                // An application exception with an error code gets the resource text for that code
                // as its Comment; one without a code gets its message. Other exceptions keep their
                // message, and only DownloadWizardException supplies an ErrorCode; for the rest it
                // is set to empty.
                if (ex is ILCBaseApplicationException)
                {
                    ILCBaseApplicationException utilException = (ILCBaseApplicationException)ex;
                    if (!string.IsNullOrEmpty(utilException.ErrorCode))
                    {
                        this.ErrorCode = utilException.ErrorCode;
                        this.Comment = ILResources.GetString(utilException.ErrorCode);
                    }
                    else
                    {
                        this.Comment = utilException.Message;
                    }
                }
                else
                {
                    this.Comment = ex.Message;
                    this.ErrorCode = ex is DownloadWizardException ? ((DownloadWizardException)ex).ErrorCode : "";
                }
                // The exception is passed to HandleException and not rethrown, so callers of Run
                // see the failure only through Status, ErrorCode and Comment.
                ILCException.HandleException(ex);
            }
            finally
            {
                // Runs on success and on failure alike: the context is unbound first and
                // Context.Evt is set after.
                Context.unbind();
                Context.Evt.Set();
            }
        }

        /// <summary>
        /// Each failed check throws a DownloadWizardException with ErrorCode set both on the
        /// exception and on this entry; Run turns that into the Failed state.
        /// </summary>
        private void DownloadDocument()
        {
            bool shouldDownloadContent = true;

            // For workspaces without Arc, folder details are fetched once for each parent folder.
            // The folder is then recorded in ViewPublicationsForDownload, so later documents of
            // the same folder skip the call. Context.currentContext is switched to the job's
            // context before the fetch.
            if (this.Parent.Workspace != null && !this.Parent.Workspace.ArcEnabled && this.Document != null && this.Document.Parent != null
                && ((this.Parent as BulkJobEntry).ViewPublicationsForDownload != null) && !(this.Parent as BulkJobEntry).ViewPublicationsForDownload.Contains(this.Document.Parent))
            {
                Lanvivio.Platform.Context.currentContext = ((this.Parent.Parent as BulkOperationJob).CurrentContext);
                SynchronizationManager.Instance.GetFolderDetails(this.Document.Parent);
                (this.Parent as BulkJobEntry).ViewPublicationsForDownload.Add(this.Document.Parent);
            }
            // A comment that was added implicitly is rejected when the job's download options
            // exclude comments.
            if (this.ImplicitlyAddedComment && !((this.Parent.Parent as DownloadJob).GetFileDownloadOptions().DownloadComments))
            {
                DownloadWizardException downloadInterrupted = new DownloadWizardException(ILResources.GetString("DW_DownloadCommentsException"));
                ErrorCode = "DW_DownloadCommentsException";
                downloadInterrupted.ErrorCode = ("DW_DownloadCommentsException");
                throw downloadInterrupted;
            }
            DownloadJob downloadfile = this.Parent.Parent as DownloadJob;
            if (downloadfile != null)
            {
                // Print downloads reject only NOSAVENOPRINT; other downloads reject both
                // NOSAVENOPRINT and NOSAVE. Both comparisons ignore case.
                if (downloadfile.IsDownloadForPrint() == true)
                {
                    if (string.Compare(this.Document.PDFProtection, "NOSAVENOPRINT", true) == 0)
                    {
                        DownloadWizardException downloadInterrupted = new DownloadWizardException(ILResources.GetString("DW_DRMPrintError"));
                        ErrorCode = "DW_DRMPrintError";
                        downloadInterrupted.ErrorCode = ("DW_DRMPrintError");
                        throw downloadInterrupted;
                    }
                }
                else
                {

                    if (string.Compare(this.Document.PDFProtection, "NOSAVENOPRINT", true) == 0)
                    {
                        DownloadWizardException downloadInterrupted = new DownloadWizardException(ILResources.GetString("DW_DRMPrintError"));
                        ErrorCode = "DW_DRMPrintError";
                        downloadInterrupted.ErrorCode = ("DW_DRMPrintError");
                        throw downloadInterrupted;
                    }
                    if (string.Compare(this.Document.PDFProtection, "NOSAVE", true) == 0)
                    {
                        DownloadWizardException downloadInterrupted = new DownloadWizardException(ILResources.GetString("DW_DRMDownloadError"));
                        ErrorCode = "DW_DRMDownloadError";
                        downloadInterrupted.ErrorCode = ("DW_DRMDownloadError");
                        throw downloadInterrupted;
                    }
                }
            }

            // On Arc-enabled workspaces the document note is downloaded first. A placeholder whose
            // options ask for placeholder metadata is then completed here: its metadata is written
            // to the local file path and no content is downloaded.
            if (downloadfile != null && this.Parent.Workspace != null && this.Parent.Workspace.ArcEnabled)
            {
                SynchronizationManager.Instance.DownloadDocumentNote(this);
                if (((IContent)this.Document).DisplayType == Lanvivio.Common.TypeCollection.PLACEHOLDER_TYPE)
                {
                    FileDownloadOptions options = downloadfile.GetFileDownloadOptions();
                    if (options != null && options.DownloadPlaceholderMetadata)
                    {
                        DownloadFileManager downloadFileManager = new DownloadFileManager();
                        this.Status = BulkOperationStatus.Completed;
                        this.BytesDownloaded = ((IContent)Document).Size;
                        this.EndTime = System.DateTime.Now;
                        this.LocalFilePath = downloadFileManager.GetFilePath(this);
                        MetadataUtility.WriteMetadata(this);
                        shouldDownloadContent = false;
                    }
                }
            }
            if (shouldDownloadContent)
            {
                try
                {
                    SynchronizationManager.Instance.DownloadFile(this);
                }
                catch (DownloadWizardException ex)
                {
                    // A DownloadWizardException already carries a specific error code, so it
                    // passes through unchanged.
                    throw ex;
                }
                catch (System.Exception ex)
                {
                    // Any other failure is handed to HandleException and replaced by the generic
                    // DW_DownloadError, so Run receives only that resource-backed code.
                    ILCException.HandleException(ex);
                    DownloadWizardException downloadInterrupted = new DownloadWizardException(ILResources.GetString("DW_DownloadError"));
                    ErrorCode = "DW_DownloadError";
                    downloadInterrupted.ErrorCode = ("DW_DownloadError");
                    throw downloadInterrupted;
                }
            }
        }

    }
}
