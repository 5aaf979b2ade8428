using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.ObjectImpl;
using System;

namespace Lanvivio.Platform.PDFLinkRemapping
{
    /// <summary>
    /// Produces rewritten copies in a temp folder and the report. It keeps both paths for the
    /// report lookup and for cleanup.
    /// </summary>
    [Serializable()]
    public class SecondPassController
    {
        /// <summary>
        /// Both fields stay null until UpdateAllURLs runs with staged contents.
        /// </summary>
        private string reportPath;
        private string LinkRemappingProcessTempFolderPath; 
        
        public WSBResponse CreateContents(String[] contentInfos, AbstractWorkspace workspace)
        {
            WSBResponse wsbResponse = new WSBResponse();
            // The method either returns SUCCESS or throws. The FAILURE values set below never
            // reach the caller.
            wsbResponse.MainResponse = Response.Success;

            try
            {
                UpdateAllURLs(workspace); // Second pass 
            }
            catch (NotSupportedException notSupEx)
            {
                wsbResponse.MainResponse = Response.Failure;
                ILCException.HandleException(notSupEx);                
                PDFLinkRemappingException pdfExcep = new PDFLinkRemappingException(notSupEx.Message, notSupEx);
                // A NotSupportedException is reported under its own error code. Any other
                // exception gets the generic code.
                pdfExcep.ErrorCode = "LinkRemapping_TildeProblemMsg";                
                throw pdfExcep;
           }
            catch (Exception exception)
            {
                wsbResponse.MainResponse = Response.Failure;
                ILCException.HandleException(exception);
                PDFLinkRemappingException pdfExcep = new PDFLinkRemappingException("Unexpected error occured.", exception);
                pdfExcep.ErrorCode = "IL_3_46_001";
                throw pdfExcep;
            }

            return wsbResponse;
        }

        /// <summary>
        /// It takes a clean copy of the actual files top level contents and modifies the links and references.
        /// to the corresponding higher versions with version string appended with it. 
        /// For all files it follows this procedure, and doest modify the actual file itself.
        /// 
        /// Second Pass will happen only if the workspace has staged link remapping contents.
        /// </summary>
        /// <param name="workspace"> The workspace holding the staged contents chosen by user </param>
        private void UpdateAllURLs(AbstractWorkspace workspace)
        {
            try
            {
                string[] stagedContents = workspace.stagedPDFLinkRemappingContentInfo;
                
                // With no staged contents, nothing is copied and no report is written, but
                // CreateContents still returns SUCCESS.
                if (null != stagedContents)
                {
                    LinkRemappingHelper linkRemappingHelper = new LinkRemappingHelper(workspace);
                    LinkRemappingProcessTempFolderPath = linkRemappingHelper.LinkRemappingProcessTempFolderPath;
                    // Every staged folder is copied into the same temp folder.
                    foreach (String stagedContent in stagedContents)
                    {
                        linkRemappingHelper.CopyAllFiles(stagedContent , LinkRemappingProcessTempFolderPath, true);
                    }
                    linkRemappingHelper.GenerateReportSummary();
                    // The writer is closed before the path is stored, so the report file is
                    // complete when it is handed out.
                    linkRemappingHelper.reportWriter.Close();

                    //local copy of report file path
                    reportPath = linkRemappingHelper.reportFilePath;
                }
            }
            catch (NotSupportedException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Other errors are logged and passed on, so CreateContents reports them under the
                // generic error code.
                ILCException.HandleException(ex);
                throw;
            }
        }

        internal string GetGeneratedReportFilePath()
        {
            return reportPath;
        }

        /// <summary>
        /// Deletes the temporary folder holding the copied content
        /// </summary>
        public void DeleteCopiedContent()
        {
            // Does nothing if no temp folder was recorded or it is already gone. Delete errors are
            // logged, not thrown, so this can be called more than once.
            if (!String.IsNullOrEmpty(LinkRemappingProcessTempFolderPath) && Directory.Exists(LinkRemappingProcessTempFolderPath))
            {
                try
                {
                    Directory.Delete(LinkRemappingProcessTempFolderPath, true);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                }
            }
        }
    }
}
