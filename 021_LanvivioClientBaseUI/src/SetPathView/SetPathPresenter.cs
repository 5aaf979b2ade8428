/*
 * Tracks the workspace currently open in a static field shared by all instances, and decides what
 * happens to it when another workspace replaces it or it is removed. SaveWorkspace asks whether to
 * save unsaved changes, then either saves through FileSaveWorkspace or drops the old workspace
 * from the cache. It then switches to the new workspace, or sets Cancel on the event args.
 * FileSaveWorkspace retries a local save, letting the user supply a new path after each failure
 * until they give up. ResetLogPath shows that error dialog for the report file path on its own.
 */
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using System;
using System.Windows.Forms;

namespace Lanvivio.Client.BaseUI.SetPathView
{
    public class SetPathPresenter : BasePresenter
    {
        private static IWorkspace m_curWorkspace;	
        public SetPathPresenter(ISetPathView view)
			: base(view)
        {
        }

        public static void SaveWorkspace(object sender, WorkspaceEventArgs e)
        {
            ISetPathView viewInstance = new SetPathView();
            IWorkspace newWorkSpace = e.CurrentWorkSpace;
            DialogResult result;
            if (m_curWorkspace != null && m_curWorkspace.IsContainChanged)
            {
                // A non-null BusinessObject on the event args is passed to the prompt as the
                // closing flag.
                bool isClosing = e.BusinessObject != null;
                result = viewInstance.PromptSaveWorkspace(m_curWorkspace, isClosing);
            }
            else
            {
                // With no unsaved changes, a null new workspace maps to No, so the old workspace
                // is removed from the cache below. A real new workspace maps to None, which
                // neither saves nor removes anything and just switches. Example: with
                // CurrentWorkSpace null and no changes, the old workspace leaves the cache and
                // m_curWorkspace becomes null.
                result = newWorkSpace == null ? DialogResult.No : DialogResult.None;
            }
            if (result == DialogResult.Yes)
            {
                WorkspaceEventArgs args = new WorkspaceEventArgs();
                FileSaveWorkspace(sender, args);
                // If the user abandons the save, the result becomes Cancel, which keeps the old
                // workspace current and cancels the caller's event.
                result = args.Cancel ? DialogResult.Cancel : DialogResult.Yes;
            }
            else if (result == DialogResult.No)
            {
                if (m_curWorkspace != null)
                {
                    m_curWorkspace.RemoveWorkspaceFromCache();
                }
            }
            if (result != DialogResult.Cancel)
            {
                // Yes, No and None all switch to the new workspace, which may be null.
                m_curWorkspace = newWorkSpace;
            }
            e.Cancel = result == DialogResult.Cancel;
        }

        public static void FileSaveWorkspace(object sender, WorkspaceEventArgs e)
        {
            // With no current workspace nothing is saved and e.Cancel is left untouched.
            if (m_curWorkspace == null) return;
            DialogResult isSave = DialogResult.Yes;
            string resetPath = "";
            bool creatDailyFolder = false;//Used for reset the log file path		
            // Loops until a save succeeds or the user declines the error dialog. The first attempt
            // uses an empty path and no daily folder; each retry uses the path and flag the dialog
            // returned. Only ILCBaseApplicationException is caught, so any other exception leaves
            // the method without setting e.Cancel.
            while (isSave != DialogResult.Cancel)
            {
                try
                {
                    m_curWorkspace.SaveWorkspaceToLocally(resetPath, creatDailyFolder);
                    break;
                }
                catch (ILCBaseApplicationException ex)
                {
                    if (!((ISetPathView)new SetPathView()).ShowHandleError(ex.ErrorCode, out resetPath, out creatDailyFolder))
                    {
                        isSave = DialogResult.Cancel;
                    }
                }
            }
            // Cancel is true only when the user gave up after a failed save.
            e.Cancel = isSave == DialogResult.Cancel;
        }

        /// <summary>
        /// Unlike ClearCurrentWorkspace, this also removes the workspace from the cache before
        /// forgetting it.
        /// </summary>
        public static void RemoveCurrentWorkspace(object sender, EventArgs e)
        {
            if (m_curWorkspace != null)
            {
                m_curWorkspace.RemoveWorkspaceFromCache();
            }
            m_curWorkspace = null;
        }
		
        public static void ClearCurrentWorkspace()
        {
            m_curWorkspace = null;
        }
        
        /// <summary>
        /// Handle the log file path local issue
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static bool ResetLogPath(string errorCode)
        {
            // The path and daily-folder choice the dialog returns are discarded; only whether the
            // user accepted is returned.
            string resetPath = "";
            bool creatDailyFolder = false;
            ISetPathView pathSetView = new SetPathView();
            pathSetView.FormType = SetPathView.PathType.ReportFilePath;
            return pathSetView.ShowHandleError(errorCode, out resetPath, out creatDailyFolder);
        }
    }
}
