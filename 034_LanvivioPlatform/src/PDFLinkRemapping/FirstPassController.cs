/*
 * Creates content in a workspace for link remapping, but only when no given path names a folder
 * already at the workspace's top level. CreateContents records the paths on the workspace and asks
 * IsFolderAlreadyExists for a name clash. It then either calls the workspace's CreateContent or
 * returns a failure response with an error code; any exception also becomes a failure.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.ObjectImpl;
using System;

namespace Lanvivio.Platform.PDFLinkRemapping
{
    [Serializable]
    public class FirstPassController
    {
        public WSBResponse CreateContents(string[] contentInfos, AbstractWorkspace workspace)
        {
            // The response starts as Success and is changed to Failure only by a name clash or an
            // exception.
            WSBResponse retWSBResponse = new WSBResponse();
            retWSBResponse.MainResponse = Response.Success;
            try
            {
                // The paths are staged on the workspace before the clash check, so they stay
                // recorded even when the call fails.
                workspace.stagedPDFLinkRemappingContentInfo = contentInfos;
                if(!this.IsFolderAlreadyExists(contentInfos, workspace))
                workspace.CreateContent(contentInfos, workspace, ContentLocation.Into, false, false, false);
                else
                {
                    retWSBResponse.MainResponse = Response.Failure;
                    retWSBResponse.ErrorCode = "LinkRemapping_LinkedFolderAlreadyExist";

                }
            }
            catch (Exception ex)
            {
                retWSBResponse.MainResponse = Response.Failure;
                // Exceptions leave ErrorCode unset and go to the shared handler; this includes an
                // InvalidCastException from the AbstractFolder cast in IsFolderAlreadyExists.
                ILCException.HandleException(ex);
            }

            return retWSBResponse;
        }

        /// <summary>
        /// Validates if folders with same name present in the workspace
        /// </summary>
        private bool IsFolderAlreadyExists(string[] contentInfo, AbstractWorkspace workspace)
        {
            // A null workspace or a null or empty array gives false, so CreateContents goes on to
            // create the content.
            if (contentInfo != null && workspace != null && contentInfo.Length > 0)
            {
                //Get the content name 
                foreach (string item in contentInfo)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(item);

                        //Get the top level folders in the workspace
                        IFolder[] topLevelFolders = workspace.getTopLevelFolders();
                        if (topLevelFolders != null)
                        {
                            foreach (IFolder eachFolder in topLevelFolders)
                            {
                                // The check is exact and case-sensitive: for the path
                                // C:\Docs\Reports the name is Reports, which matches a top-level
                                // folder shown as Reports but not one shown as reports.
                                if (((AbstractFolder)eachFolder).DisplayName == dirInfo.Name)
                                {
                                    //Folder already present
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
