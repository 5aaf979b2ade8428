/*
 * Prints one downloaded document as a worker-thread entry. Run binds the document's context, sets
 * the user's culture, records start and end times and moves Status from InProgress to Completed or
 * Failed, storing the exception message as Comment on failure. PrintDocument rejects documents by
 * PDF protection, workspace Arc setting and file type, then prints a generated coversheet followed
 * by the file itself. The finally block always unbinds the context and sets Context.Evt, so a
 * waiter is released whether printing succeeds or fails.
 */
using System;
using System.IO;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.ILResources;
using System.Security.Permissions;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// This class represents a specialization of a BulkJobDocumentEntry which
    /// performs the print operation on its pointed to file.
    /// </summary>
    [Serializable]
    public class PrintJobDocumentEntry : BulkJobDocumentEntry
    {

        /// <summary>
        /// Sends files to the printer; used for both the coversheet and the document.
        /// </summary>
        PrintUtility printUtility;
        /// <summary>
        /// Builds the coversheet file that is printed ahead of each document.
        /// </summary>
        PrintCoversheet printCoversheet;

        public PrintJobDocumentEntry()
            : base()
        {
            printUtility = new PrintUtility();
            printCoversheet = new PrintCoversheet();
        }

        /// <summary>
        /// Executes the thread.
        /// </summary>
        /// <param name="thisDoesNothing">Required, but not used.</param>
        public override void Run(object thisDoesNothing)
        {
            try
            {
                // Bind to the document's context, otherwise the call to
                // SetCurrentCulture (below) will fail.
                Context.bind();
                // Runs after bind, as the comment above requires.
                Context.User.SetCurrentCulture();
                StartTime = DateTime.Now;
                // InProgress is set only after the start time is recorded, and Completed only when
                // PrintDocument returns without throwing.
                Status = BulkOperationStatus.InProgress;
                PrintDocument();
                Status = BulkOperationStatus.Completed;
                EndTime = DateTime.Now;
            }
            catch (Exception exc)
            {
                // Every failure records an end time, a Failed status and the message as Comment
                // before the shared exception handler runs.
                EndTime = DateTime.Now;
                Status = BulkOperationStatus.Failed;
                Comment = exc.Message;
                ILCException.HandleException(exc);
            }
            finally
            {
                // Unbind from thread's context so we're not holding any references to it.
                Context.unbind();
                // Set in finally so anything waiting on this entry is released on success and on
                // failure alike.
                Context.Evt.Set();
            }
        }

        private void PrintDocument()
        {
            ILCLogging.HandleLogging("PrintDocument - Start", LogMessageType.Info, LogMessagePriority.LevelFour);
            // NOSAVENOPRINT documents are never printed. Only the message differs, chosen by the
            // document's own workspace Arc setting.
            if (Document.PDFProtection == "NOSAVENOPRINT")
            {
                if ((Document as AbstractDocument).Workspace.ArcEnabled)
                    throw new DownloadWizardException(ILResources.GetString("DW_DRMPrintError"));
                else
                    throw new DownloadWizardException(ILResources.GetString("DW_BulkPrintDRMError"));

            }
            else if (!string.IsNullOrEmpty(LocalFilePath))
            {
                // This check uses the parent job's workspace, not the document's. Outside Arc,
                // NOSAVE documents are refused as well.
                if (!Parent.Workspace.ArcEnabled)
                {
                    if (Document.PDFProtection == "NOSAVENOPRINT" || Document.PDFProtection == "NOSAVE")
                    {
                        throw new DownloadWizardException(ILResources.GetString("DW_BulkPrintDRMError"));

                    }
                }

                // Runs after the protection checks and before anything is sent to the printer.
                if (IsSuspiciousFileType())
                {
                    throw new InvalidOperationException(ILResources.GetString("DW_FileTypeNotSupported"));
                }
                // The coversheet is printed first, so it comes out ahead of the document.
                string coversheetFilePath = printCoversheet.CreateCoverSheet(LocalFilePath, this);
                printUtility.PrintFile(coversheetFilePath);
                printUtility.PrintFile(LocalFilePath);
            }
            else if (!string.IsNullOrEmpty(ErrorCode))
            {
                // With no local file, a stored ErrorCode is used as the resource key for the
                // message; if there is none, a file-not-found error is raised.
                throw new DownloadWizardException(ILResources.GetString(ErrorCode));
            }
            else
                throw new FileNotFoundException(ILResources.GetString("DW_FileNotFound"));
        }
    }
}
