using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBUpdater.UpdateDetails;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.AlertText;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBUpdater.UpdatePermission
{
    /// <summary>
    /// Used to view the Permission page
    /// </summary>
    public class UpdatePermissionPresenter : BasePresenter
    {
        #region Private Variables
        /// <summary>
        /// BaseView object
        /// </summary>
        private readonly IUpdatePermissionView m_view;

        private readonly UpdateDetailsPresenter m_updateDetailsPresenter;

        private ISyncJob m_curSyncJob;

        #endregion Private Variables

        /// <summary>
        /// The constructor for <see cref="UpdatePermissionPresenter"/> which will create
        /// a new instance 
        /// </summary>
        /// <param name="view">
        /// The <see cref="IUpdatePermissionView"/> for which the data needs to be translated.
        /// </param>
        public UpdatePermissionPresenter(IUpdatePermissionView view)
            : base(view)
        {
            // Every flag starts cleared, so nothing is shown or editable until a job is selected.
            m_view = (view); 
            m_view.HidePanel = false;
            m_view.EnablePanel = false;
            m_view.SecureArcWorkspace= false;
            m_view.HtmlEnabledArcWorkspace = false;
            m_view.HtmlEnabledSecureArcWorkspace = false;
            m_view.ConvertToPdf += OnConvertToPdfChanged;
        }

        /// <summary>
        /// Saves the current job and shows the data of the selected job
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="args">JobSelectArgs object</param>
        public void OnWorkspaceSelected(object sender, JobSelectArgs args)
        {
            // The outgoing job is saved before m_curSyncJob is replaced; reversing these steps
            // would write the view's edits onto the newly selected job.
            SaveDocumentDetails();

            m_curSyncJob = args == null ? null : args.SelectedJob;

            if (m_curSyncJob != null)
            {
                m_view.EnablePanel = (SyncJobStatus)m_curSyncJob.DisplayStatus == SyncJobStatus.Staged;
                // Drop clients and jobs with no document command hide the panel and disable the
                // options tab. Other jobs show the panel.
                if (m_curSyncJob.ClientType == ClientType.Drop || !m_curSyncJob.HasAnyDocumentCommand)
                {
                    m_view.HidePanel = true;
                    m_view.UpdateDetailsPresenter.EnableOptionsTab(false, 0,
                        m_curSyncJob.ArcEnabled);
                }
                else
                {
                    m_view.HidePanel = false;
                }

                // IsUpdating brackets the bulk assignment of view fields below so the view can
                // tell programmatic changes from user edits; it is cleared before SendAlertEnabled
                // and the PDF prompt flag are set.
                m_view.IsUpdating = true;

                m_view.SecureArcWorkspace = false;
                m_view.HtmlEnabledArcWorkspace = false;
                m_view.HtmlEnabledSecureArcWorkspace = false;
               
                if (m_curSyncJob.ArcEnabled)
                {
                    // At most one of the three ARC flags is raised here. An HTML-enabled secured
                    // workspace takes precedence over a plain secured one, and the HTML-enabled
                    // workspace flag is checked last.
                    if (m_curSyncJob.IsSecuredWorkspace && !m_curSyncJob.IsHTMLViewEnabledSecuredWorkspace)
                    {
                        m_view.SecureArcWorkspace = true;
                    }
                    else if (m_curSyncJob.IsHTMLViewEnabledSecuredWorkspace)
                    {
                        m_view.HtmlEnabledSecureArcWorkspace= true;

                    }
                    else if (m_curSyncJob.IsHTMLViewEnabledWorkspace)
                    {
                        m_view.HtmlEnabledArcWorkspace = true;
                    }                   
                }
               

                 m_view.ArcWorkspace = m_curSyncJob.ArcEnabled;

                //set Permission Page properties
                m_view.WorkspaceName = m_curSyncJob.WorkspaceName;
                m_view.PermissionGroup = m_curSyncJob.SelectedWorkspaceGroup;

                //set Job Permission
                m_view.JobPermissions = m_curSyncJob.Permissions;

                // Without a current user or a matching workspace, the alert fields keep the
                // previous job's values; the remaining fields are still loaded.
                IWorkspace ws = CurrentUser == null ? null : CurrentUser.GetWorkspaceById(m_curSyncJob.WorkspaceID);

                WorkspaceDocumentAlertWrapper alertwrapper = ws == null ? null : ws.DocumentAlertWrapper;

                if (alertwrapper != null)
                {
                    m_view.SendAlert = alertwrapper.SendAlert;
                    m_view.OverrideAlertPreference = alertwrapper.SendImmediateAlert;
                    m_view.UseDefaultAlertSubject = alertwrapper.IsDefaultSubject;
                    m_view.UseDefaultAlertNote = alertwrapper.IsDefaultMessage;
                    m_view.AlertSubject = alertwrapper.AlertSubject;
                    m_view.AlertNote = alertwrapper.AlertMessage;
                    m_view.AlertNoteError = string.IsNullOrEmpty(alertwrapper.MessageErrorCode) ? null : ILResources.GetString(alertwrapper.MessageErrorCode);
                    m_view.AlertSubjectError = string.IsNullOrEmpty(alertwrapper.SubjectErrorCode) ? null : ILResources.GetString(alertwrapper.SubjectErrorCode);
                }
               
                
                m_view.DRMEnabled = m_curSyncJob.IsDRMEnabled;
                m_view.OfcPDFConversion = m_curSyncJob.ConvertOfficeDocsToPDF;
                m_view.ImagePDFConversion = m_curSyncJob.ConvertImagesToPDF;
                m_view.ShowPDFConversionOptions = m_curSyncJob.IsPDFConversionAvailable;
                m_view.IsUpdating = false;

                // SendAlertEnabled is an integer flag on the job, and only the value 1 enables it.
                m_view.SendAlertEnabled = m_curSyncJob.SendAlertEnabled == 1 ? true : false;

                UserPreferences userPreferences = GetUserPreferences();

                if (userPreferences != null)
                {
                    // The view's "do not show" box is loaded straight from ShowConvertToPDFPrompt
                    // with no negation. OnConvertToPdfChanged writes it back the same way.
                    m_view.DonotShowConversionMessage = userPreferences.ShowConvertToPDFPrompt;
                }
            }
            else
            {
                // With no job selected, the panel is shown but disabled with a blank name. The
                // other fields keep whatever was last loaded.
                m_view.WorkspaceName = "";
                m_view.HidePanel = false;
                m_view.EnablePanel = false;
            }
        }

        /// <summary>
        /// Save the document Alert details
        /// </summary>
        public void SaveDocumentDetails()
        {
            // Only pending jobs are written back, matching the panel being enabled only for
            // pending jobs.
            if (m_curSyncJob != null && (SyncJobStatus)m_curSyncJob.DisplayStatus == SyncJobStatus.Staged)
            {
                IWorkspace ws = GetWorkspaceById(m_curSyncJob.WorkspaceID);
                if (ws != null)
                {
                    // The alert details are saved only when the workspace has a wrapper, as in
                    // OnWorkspaceSelected.
                    WorkspaceDocumentAlertWrapper alertwrapper = ws.DocumentAlertWrapper;

                    if (alertwrapper != null)
                    {
                        alertwrapper.AlertMessage = m_view.AlertNote;
                        alertwrapper.AlertSubject = m_view.AlertSubject;
                        alertwrapper.IsDefaultMessage = m_view.UseDefaultAlertNote;
                        alertwrapper.IsDefaultSubject = m_view.UseDefaultAlertSubject;
                        alertwrapper.SendAlert = m_view.SendAlert;
                        alertwrapper.SendImmediateAlert = m_view.OverrideAlertPreference;

                        // The group alerts are given an empty dictionary only when none exist, so
                        // existing per-group custom alert bodies are kept.
                        if (alertwrapper.WSGroupAlerts == null)
                        {
                            alertwrapper.WSGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                        }
                        ws.SaveDocumentAlertDetails(alertwrapper);
                    }

                    // SaveSyncJobDetails returns the job that is kept from here on. If
                    // JobPermissions is not a List<Permissions>, the "as" cast passes null.
                    m_curSyncJob = m_curSyncJob.SaveSyncJobDetails(m_view.JobPermissions as List<Permissions>, m_view.PermissionGroup, m_view.OfcPDFConversion, m_view.ImagePDFConversion);
                }
            }
        }

        /// <summary>
        /// Enable Custom Alert Controls
        /// </summary>
        /// <param name="enableCustomAlertControls"></param>
        public void EnableCustomAlertControls(bool enableCustomAlertControls)
        {
            m_view.EnableCustomFieldControls(enableCustomAlertControls);
        }

        /// <summary>
        /// The convert to PDF prompt option has been changed, save it in the user preferences
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void OnConvertToPdfChanged(object sender, EventArgs args)
        {
            UserPreferences userPreferences = GetUserPreferences();

            if (userPreferences != null)
            {
                // Preferences are saved only when a current user exists, while the in-memory
                // preference object is updated either way.
                userPreferences.ShowConvertToPDFPrompt = m_view.DonotShowConversionMessage;

                if (CurrentUser != null)
                {
                    CurrentUser.SaveUserOption(userPreferences);
                }
            }
        }

        /// <summary>
        /// Get the Default Subject Message for Send Alert Document
        /// </summary>
        /// <returns></returns>
        public DocumentAlertSubjectMessage GetDefaultAlertSubjectBody()
        {
            // Returns null while no job is selected.
            if (m_curSyncJob != null)
            {
                return m_curSyncJob.GetDocumentAlertSubjectMessage();
            }

            return null;
        }

        /// <summary>
        ///  Get a workspace corresponding to the "Workspace ID"
        /// </summary>
        /// <param name="workspaceID">Workspace ID</param>
        /// <returns>IWorkspace object</returns>
        protected IWorkspace GetWorkspaceById(string workspaceID)
        {
            if (CurrentUser == null)
            {
                return null;
            }

            // This is a linear scan that matches the workspace ID with ordinal string equality.
            // Null entries are skipped, and the first match wins if IDs repeat.
            IWorkspace[] userWorkSpaces = CurrentUser.getWorkspaceList();

            if (userWorkSpaces == null || userWorkSpaces.Length < 1)
            {
                return null;
            }


            foreach (IWorkspace ws in userWorkSpaces)
            {
                if (ws != null && ws.WorkSpaceID == workspaceID)
                {
                    return ws;
                }
            }

            return null;
        }
       
    }
}
