/*
 * Presents the validation result of a participant import as one wizard tab. Activate loads the
 * workspace's localized role names once. On each activation it then runs the task's user
 * validation and fills the view with valid and invalid rows, setting the error flag when
 * validation fails or any invalid row exists. GoNext reads that flag: with errors it asks the
 * parent to start over and blocks the move. Without errors and with no workspace set, it starts
 * the bulk import through the controller's user and turns failures into view messages. The view
 * can also request the source file with the errors appended.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;

using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

using Lanvivio.Common.Protocol.Remoting;

using Lanvivio.Client.ClientCommon;

namespace ParticipantManager.Presenters.BulkJob
{
    public class MatchBulkResultsTabPresenter : IBulkBasePresenter
    {
        private IMatchBulkResultsTab m_view;
        private IImportResult m_importData;
        private bool m_hasErrors;

        /// <summary>
        /// Localized names of the workspace's roles. It stays null until the first Activate that
        /// has a workspace fills it, and later activations reuse it.
        /// </summary>
        List<string> m_roleTypes;

        public MatchBulkResultsTabPresenter(IMatchBulkResultsTab view)
        {
            this.m_view = view;
            this.m_view.DownloadErrorsWithInputFile += OnDownloadErrorsWithInputFile;
        }

        void OnDownloadErrorsWithInputFile(object sender, EventArgs e)
        {
            IImportTask impTask = this.m_view.ParentView.Presenter.ImportFile;
            if (impTask != null)
            {
                // A null or empty file name counts as failure and shows the download error; any
                // other value is passed to the view.
                string fileName = impTask.AppendErrorsToSourceFile();
                if (string.IsNullOrEmpty(fileName))
                {
                    m_view.ShowErrorMessage(ILResources.GetString("BulkImport_UnabletoDownloadErrors"));
                }
                else
                {
                    m_view.ShowDownloadExcelFileMessage(fileName);
                }
            }
        }

        public bool CanGoBack
        {
            get { return true; }
        }

        public bool CanGoNext
        {
            get { return true; }
        }

        public void Activate()
        {
            IWorkspace currWSpace = this.m_view.ParentView.Presenter.Workspace;
            if (currWSpace != null && m_roleTypes == null)
            {
                
                this.m_roleTypes = new List<string>();
                // Each raw role string is mapped with ConvertWorkspaceRoleToRole and then
                // localized; a string it does not recognise becomes None before localization.
                string[] rolestrings = currWSpace.GetWorkspaceRoles();
                foreach(string roleString in rolestrings)
                {
                    WorkspaceUserRoleType role = UserRoleConvert.ConvertWorkspaceRoleToRole(roleString);
                    m_roleTypes.Add(ILResources.GetEnumString(role));
                }

                this.m_view.SetRoleTypes(m_roleTypes);
            }

            IImportTask impTask = this.m_view.ParentView.Presenter.ImportFile;
            if (impTask != null)
            {
                // Validation runs again every time the tab is activated. On an error response, the
                // row lists are not updated and GoNext is blocked.
                WSBResponse response = impTask.ValidateUserDetails();
                if (response.MainResponse == Response.Failure)
                {
                    m_hasErrors = true;
                    m_view.HasErrors = m_hasErrors;
                    string strError = ILResources.GetString(response.ErrorCode);
                    if (!string.IsNullOrEmpty(strError))
                    {
                        m_view.ShowError(strError);
                    }
                }
                else
                {
                    m_view.ValidParticipants = impTask.GetValidRows();
                    DataTable invalidRows = impTask.GetInvalidRows();
                    m_view.InValidParticipants = invalidRows;
                    // Only a non-empty invalid-row table sets the flag. For example, 3 invalid
                    // rows set it, and GoNext then requests a start over.
                    m_hasErrors = invalidRows != null && invalidRows.Rows != null && invalidRows.Rows.Count > 0;
                    m_view.HasErrors = m_hasErrors;
                }
            }
        }


        public bool GoNext()
        {
            // With errors, the wizard is asked to restart, and returning false keeps the current
            // step.
            if (m_hasErrors && this.m_view.ParentView != null)
            {
                this.m_view.ParentView.RequestStartOver();
                return false;
            }
            else
            {
                // The bulk import starts here only when the wizard has no workspace. When a
                // workspace is set, GoNext just returns true.
                if (this.m_view.ParentView.Presenter.Workspace == null)
                {
                    try
                    {
                        // Any response other than Success shows the no-changes message and blocks
                        // the move.
                        if (AbstractController.m_instance.User.StartBulkImport().MainResponse != Response.Success)
                        {
                            m_view.ShowNoChangesMessage();
                            return false;
                        }
                    }
                    catch (WSBCommunicationException ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.ERROR);
                        // The first code shows an error and blocks the move. The second asks the
                        // view and, if it answers true, raises a workspace update. That branch and
                        // any other code, which is shown as an error, then fall through and return
                        // true.
                        if (ex.ErrorCode == "IL_PM_Batch_Import_001")
                        {
                            m_view.ShowError(ex.ErrorCode);
                            return false;
                        }
                        else if (ex.ErrorCode == "IL_PM_Batch_Import_002")
                        {
                            if (m_view.ShowWrkspcInQueError(ex.ErrorCode))
                                CommonData.Instance().RaiseUpdateWorkspace(this, null);
                        }
                        else
                        {
                            m_view.ShowError(ex.ErrorCode);
                        }
                    }
                    catch (UserCancelledException ex)
                    {
                        // A user cancellation is only logged, and the move is blocked.
                        ILCLogging.HandleLogging(ex.Message, LogMessageType.ERROR);

                        return false;
                    }
                }
                return true;

            }
        }

        public bool Skip()
        {
            // This tab is never skipped.
            return false;
        }
    }
}
