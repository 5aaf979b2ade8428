/*
 * Builds a backslash-separated path for a folder by recursing up its Parent chain and prepending
 * each ancestor's name.
 */
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.FileSplit
{
    public class FileSplitHelper
    {
        /// <summary>
        /// This method is used to get the full path of the selected folder.
        /// </summary>
        /// <param name="selectedFolder"></param>
        /// <returns></returns>
        public static string GetFullPath(IBusinessObject selectedFolder)
        {

            string selectedPath = string.Empty;
            // Anything that is not an IFolder yields an empty string, which also ends the
            // recursion.
            if (selectedFolder is IFolder)
            {
                IFolder childFolder = (IFolder)selectedFolder;
                if (selectedPath != string.Empty)
                {
                    selectedPath = childFolder.getName() + "\\" + selectedPath;
                }
                else
                {
                    selectedPath = childFolder.getName();
                }
                // Example: folder B whose parent A has no parent returns A\B. If the top parent is
                // not an IFolder, its empty result leaves a leading backslash, giving \B.
                if (childFolder.Parent != null)
                {
                    selectedPath = GetFullPath(childFolder.Parent) + "\\" + selectedPath;
                }
                else
                {
                    return selectedPath;
                }
            }
            return selectedPath;
        }
    }
}
