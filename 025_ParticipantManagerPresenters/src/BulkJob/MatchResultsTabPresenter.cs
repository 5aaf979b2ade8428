/*
 * Drives the wizard step that lists the participants parsed from the import file and lets the user
 * correct them. Activate loads the workspace role names once, takes the import result from the
 * parent wizard presenter and shows each imported user with its error state. Edits and
 * dirty-object notifications both rebuild the list. Next is allowed only when there is at least
 * one imported user and none of them has an error code. GoNext commits the changes held by the
 * import result.
 */
using System.Collections.Generic;

namespace ParticipantManager.Presenters.BulkJob
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Client.ClientCommon;

    public class MatchResultsTabPresenter : IBulkBasePresenter
    {
        IMatchResultsTab m_view;
        IImportResult m_importData;
        bool m_hasErrors;
        /// <summary>
        /// Localized role names; null until first built, so the roles are loaded only once per
        /// presenter.
        /// </summary>
        List<string> m_roleTypes;

        public MatchResultsTabPresenter(IMatchResultsTab view)
        {
            m_view = view;
            m_view.ParticipantUpdated += new EventHandler<EventArgs>(OnParticipantUpdated);
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObjectHandler);
        }

        #region IBulkBasePresenter Members

        public bool CanGoBack => true;

        /// <summary>
        /// Same rule as the Next button in showImportedParticipants; for example, three users with
        /// one error code give false.
        /// </summary>
        public bool CanGoNext => !m_hasErrors
                                 && m_importData != null
                                 && m_importData.ImportedUsers != null
                                 && m_importData.ImportedUsers.Length > 0;

        public void Activate()
        {
            IWorkspace workspace = ((IWizardTab)m_view).ParentView.Presenter.Workspace;

            if (workspace != null && m_roleTypes == null)
            {
                m_roleTypes = new List<string>();
                foreach (string userRoleType in workspace.GetWorkspaceRoles())
                {
                    // Each workspace role is converted to a WorkspaceUserRoleType and shown by its
                    // localized enum string.
                    WorkspaceUserRoleType convRole = UserRoleConvert.ConvertWorkspaceRoleToRole(userRoleType);
                    m_roleTypes.Add(ILResources.GetEnumString(convRole));
                }
                m_view.SetRoleTypes(m_roleTypes);
            }

            // The result is read only once an import file exists; otherwise m_importData keeps its
            // earlier value.
            if (((IWizardTab)m_view).ParentView.Presenter.ImportFile != null)
            {
                m_importData = ((IWizardTab)m_view).ParentView.Presenter.ImportSource;
                showImportedParticipants(m_importData);
            }
        }

        public bool GoNext()
        {
            // Relies on CanGoNext having required a non-null import result.
            m_importData.CommitChanges();

            return true;
        }

        /// <summary>
        /// Determines whether the specified tab should be skipped
        /// </summary>
        /// <returns>Whether the tab should be skipped</returns>
        public bool Skip()
        {
            // do not skip from one view to another.
            return false;
        }
        #endregion

        void showImportedParticipants(IImportResult importData)
        {
            m_hasErrors = false;

            if (importData != null)
            {
                List<IUIImportParticipant> uiUsers = new List<IUIImportParticipant>();
                // The view's rows are replaced only when there are imported users; with none, the
                // old rows stay and Next is disabled.
                if (importData.ImportedUsers != null)
                {
                    foreach (IWorkspaceUser user in importData.ImportedUsers)
                    {
                        IUIImportParticipant uiUser = new IUIImportParticipant(user, importData);
                        if (!string.IsNullOrEmpty(uiUser.ErrorCode))
                        {
                            m_hasErrors = true;
                        }
                        uiUsers.Add(uiUser);
                    }
                    m_view.Participants = uiUsers.ToArray();
                }
            }
            m_view.EnableNextBtn(!m_hasErrors && 
                                    importData != null &&
                                    importData.ImportedUsers != null && 
                                    importData.ImportedUsers.Length > 0);
        }

        void OnDirtyObjectHandler(System.Collections.Generic.ICollection<IBusinessObject> bo)
        {
            foreach (IBusinessObject obj in bo)
            {
                IImportResult source = obj as IImportResult;
                // Repaints only for the tracked result and only while this tab is the current one.
                if (source != null && source == m_importData &&
                    ((IWizardTab)m_view).ParentView.CurrentTab == m_view)
                {
                    showImportedParticipants(m_importData);
                }
            }
        }

        void OnParticipantUpdated(object sender, EventArgs e)
        {
            IUIImportParticipant iuiUser = sender as IUIImportParticipant;
            if (iuiUser != null)
            {
                // The sender is the UI row: its edited details are applied to the underlying user,
                // then the whole list is rebuilt so the error flags and the Next state are worked
                // out again.
                iuiUser.User.Update(iuiUser.UserDetails);
                showImportedParticipants(m_importData);
            }
        }
    }
}
