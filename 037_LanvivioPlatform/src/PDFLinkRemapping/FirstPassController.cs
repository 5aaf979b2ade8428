/*
 * Checks content paths against a workspace before creating link-remapping content in it.
 * CreateContents records the paths on the workspace, then asks IsFolderAlreadyExists whether any
 * path's final folder name already matches a top-level folder's display name. Only when nothing
 * matches does it call the workspace's CreateContent for local files; otherwise it returns a
 * failure carrying an error code.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;


namespace Lanvivio.Platform.PDFLinkRemapping
{
    [Serializable]
    public class FirstPassController
    {
        public WSBResponse CreateContents(string[] contentInfos, AbstractWorkspace workspace)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;

            try
            {
                // Set before the check, so the workspace keeps these paths even when the request
                // is refused or throws.
                workspace.stagedPDFLinkRemappingContentInfo = contentInfos;
                if (!IsFolderAlreadyExists(contentInfos, workspace))
                    workspace.CreateContent(contentInfos, workspace, ContentLocation.LocalFile, false, false, false);
                else
                {
                    wsbResponse.MainResponse = Response.Faliure;
                    wsbResponse.ErrorCode = "LinkRemapping_LinkedFolderAlreadyExist";
                }
            }
            catch (Exception exception)
            {
                // No ErrorCode is set on this path, so callers see a failure without the
                // folder-exists code.
                wsbResponse.MainResponse = Response.Faliure;
                ILCException.HandleException(exception);
            }

            return wsbResponse;
        }

        /// <summary>
        /// Compares only the last path segment with exact, case-sensitive equality; for example,
        /// C:\docs\Case gives Case. Null or empty input returns false, and a folder that is not an
        /// AbstractFolder makes the cast throw, which CreateContents turns into a failure.
        /// </summary>
        private bool IsFolderAlreadyExists(string[] contentInfo, AbstractWorkspace workspace)
        {
            if (contentInfo != null && workspace != null && contentInfo.Length > 0)
            {
                foreach (string filePath in contentInfo)
                {
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        DirectoryInfo fileInfo = new DirectoryInfo(filePath);
                        IFolder[] workspcaeFolders = workspace.getTopLevelFolders();
                        if (workspcaeFolders != null)
                        {
                            foreach (IFolder folder in workspcaeFolders)
                            {
                                if (((AbstractFolder)folder).DisplayName == fileInfo.Name)
                                    return true;
                            }
                        }
                    }
                }
            }

            return false;
        }
    }
}
