/*
 * Presents the groups found in an import as one wizard tab. Skip takes the import result from the
 * parent wizard's task, stores it back on the wizard presenter, and warns about emails tied to
 * master users. It returns true when the result holds no group list. Activate wraps each imported
 * group in an IUIImportGroup, marks the tab as having errors if any group has an error code, and
 * enables Next only for a list that is error-free and not empty. Group edits and dirty-object
 * notifications run that rebuild again, and GoNext commits the changes when the context is a group
 * import.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Client.ClientCommon;

using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

namespace ParticipantManager.Presenters.BulkJob
{
    public class GroupResultsTabPresenter : IBulkBasePresenter
    {
        private IGroupResultsTab m_view;
        private IImportResult m_importData;
        private bool m_hasErrors;
        /// <summary>
        /// Only the Groups value turns on the commit in GoNext and the skipped-groups and
        /// no-changes messages in Skip.
        /// </summary>
        private ImportObjectTypes importObjectContext;

        public GroupResultsTabPresenter(IGroupResultsTab view, ImportObjectTypes importObjectContext)
        {
            this.m_view = view;
            this.importObjectContext = importObjectContext;
            this.m_view.GroupUpdated += OnGroupUpdated;
            this.m_view.EditGroupCustomFields += OnEditGroupCustomFields;

            // Subscribes to a static event. The handler acts only on this presenter's own import
            // result, and only while its tab is current.
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObjectHandler);

            List<WorkspaceUserGroupType> grpTypes = new List<WorkspaceUserGroupType>();

            // The group types always start with PUBLIC; BUYER and COLLABORATION are added only
            // when the workspace enables them. With no current workspace, the view's GroupTypes
            // are not set.
            IWorkspace currWSpace = CommonData.Instance().CurrentWorkspace;
            if (currWSpace != null)
            {
                grpTypes.Add(WorkspaceUserGroupType.PUBLIC);

                if (currWSpace.BuyerGroupEnabled)
                {
                    grpTypes.Add(WorkspaceUserGroupType.BUYER);
                }

                if (currWSpace.CollaborationGroupEnabled)
                {
                    grpTypes.Add(WorkspaceUserGroupType.COLLABORATION);
                }

                this.m_view.GroupTypes = grpTypes;
            }
            else
            {
                grpTypes.Add(WorkspaceUserGroupType.PUBLIC);
            }
        }

        public bool CanGoBack
        {
            get { return true; }
        }

        public bool CanGoNext
        {
            // Uses the same test that showImportedGroups applies to the Next button: no error
            // codes and at least one imported group.
            get { return !m_hasErrors && this.m_importData != null && this.m_importData.ImportedGroups != null && this.m_importData.ImportedGroups.Length > 0; }
        }

        public void Activate()
        {
            // Rebuilds from the result that Skip stored. m_importData is set only in Skip, so
            // until Skip has run the list stays empty and Next stays disabled.
            showImportedGroups(this.m_importData);
        }

        public bool GoNext()
        {
            if (this.m_importData != null)
            {
                if (this.importObjectContext == ImportObjectTypes.Groups)
                {
                    // A failed commit shows the localized error code. A successful commit that
                    // skipped groups reports how many were skipped.
                    WSBResponse response = this.m_importData.CommitChanges();

                    if (response.MainResponse == Response.Failure)
                    {
                        this.m_view.ShowMessage(ILResources.GetString(response.ErrorCode));
                    }
                    else if (response.MainResponse == Response.Success && this.m_importData.NoOfSkippedGroups > 0)
                    {
                        this.m_view.ShowMessage(string.Format(ILResources.GetString("GroupImport_SkippedGroups"), this.m_importData.NoOfSkippedGroups));
                    }
                }
            }
            // Returns true whatever the commit response was, so the wizard advances even after a
            // failure message.
            return true;
        }

        public bool Skip()
        {
            IImportTask impTask = this.m_view.ParentView.Presenter.ImportFile;
            if (impTask != null)
            {
                // Reads the result from the task again on every call and hands it back to the
                // wizard presenter, where later tabs and OnCancel find it.
                this.m_importData = impTask.ImportResult() as IImportResult;
                this.m_view.ParentView.Presenter.ImportSource = m_importData;

                if (m_importData != null)
                {
                    //Show Warning Message for Mediated Master User
                    Tuple<string, string>[] invalidData = m_importData.GetEmailsWithMasterUsers();
                    // Adds one line per entry, each starting with "- " and ending in a newline,
                    // built from both tuple items. All entries go into a single message, so two
                    // entries give two lines.
                    if (invalidData != null && invalidData.Length > 0)
                    {
                        string emailsInfo = string.Empty;
                        foreach (Tuple<string, string> item in invalidData)
                        {
                            emailsInfo = emailsInfo + "- " + string.Format(ILResources.GetString("PM_EmailsForMasterUserMsg_Desc"), item.Item1, item.Item2) + Environment.NewLine;
                        }

                        m_view.ShowMessage(string.Format(ILResources.GetString("PM_EmailsForMasterUserMsg"), emailsInfo));
                    }
                }

                //when file has no valid data
                if (this.m_importData != null && this.m_importData.ImportedGroups == null)
                {
                    // For a group import with no group list, the skipped count is shown first if
                    // it is above zero, followed by the no-changes message.
                    if (this.importObjectContext == ImportObjectTypes.Groups)
                    {
                        if (this.m_importData.NoOfSkippedGroups > 0)
                        {
                            this.m_view.ShowMessage(String.Format(ILResources.GetString("GroupImport_SkippedGroups"), this.m_importData.NoOfSkippedGroups));
                        }
                        //No Changes were recognized for upload
                        this.m_view.ShowMessage(ILResources.GetString("MFT_NoUpdateChanges"));
                    }
                    // A null group list leaves the tab nothing to show, so Skip reports true;
                    // contexts other than Groups skip without any message.
                    return true;
                }
            }
            // A null task, a null result, or a result that has a group list all return false, so
            // the tab is shown.
            return false;
        }

        private void showImportedGroups(IImportResult importData)
        {
            // The error flag is cleared on every rebuild and set again if any group still has an
            // error code.
            this.m_hasErrors = false;
            // Custom-field editing is offered only when the workspace has custom fields enabled
            // and at least one active, published group field.
            this.m_view.GroupsCustomFieldsEnabled = ShowGroupCustomFields(CommonData.Instance().CurrentWorkspace);
            if (importData != null)
            {
                List<IUIImportGroup> grpMgrs = new List<IUIImportGroup>();
                if (importData.ImportedGroups != null)
                {
                    foreach (IWorkspaceUserGroup grp in importData.ImportedGroups)
                    {
                        // ErrorCode is computed from the import result on every access, so this
                        // check sees the result's current error codes.
                        IUIImportGroup uiGrp = new IUIImportGroup(grp, importData);
                        if (!string.IsNullOrEmpty(uiGrp.ErrorCode))
                        {
                            this.m_hasErrors = true;
                        }
                        grpMgrs.Add(uiGrp);
                    }
                    // The view's group list is replaced only when the result has groups; otherwise
                    // the list already shown stays.
                    this.m_view.Groups = grpMgrs.ToArray();
                }
            }
            this.m_view.EnableNextBtn(!this.m_hasErrors && importData != null && importData.ImportedGroups != null && importData.ImportedGroups.Length > 0);
        }

        private void OnDirtyObjectHandler(ICollection<IBusinessObject> bo)
        {
            foreach (IBusinessObject iBo in bo)
            {
                IImportResult result = iBo as IImportResult;
                if (result != null)
                {
                    // Compares by reference, so only notifications about this tab's own result
                    // trigger a rebuild, and only while this tab is current.
                    if (result == this.m_importData)
                    {
                        if (this.m_view.ParentView.CurrentTab == m_view)
                        {
                            showImportedGroups(this.m_importData);
                        }
                    }
                }
            }

        }

        private void OnGroupUpdated(object sender, EventArgs e)
        {
            IUIImportGroup uiGroup = sender as IUIImportGroup;
            // After the backend group is updated, the whole list is rebuilt, which also recomputes
            // the error flag and the Next button.
            if (uiGroup != null && uiGroup.Group != null)
            {
                //call backend object update method with the new values
                uiGroup.Group.Update(uiGroup.GroupDetails);
                //refresh the UI group now that the backend object has been updated
                showImportedGroups(m_importData);
            }
        }

        private void OnEditGroupCustomFields(object sender, EventArgs e)
        {
            IUIImportGroup wuGroup = sender as IUIImportGroup;

            if (wuGroup != null && wuGroup.Group != null)
            {
                // Makes the group the current selection before the custom-field view opens in
                // PostItemCreation mode for Group fields.
                List<IBusinessObject> sel = new List<IBusinessObject>();

                sel.Add(wuGroup.Group);
                CommonData.Instance().UpdateSelections(sel, null, UserGesture.Load);

                CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.PostItemCreation, CustomFieldType.Group));
            }
        }

        protected static bool ShowGroupCustomFields(IWorkspace workspace)
        {
            // A null workspace, disabled custom fields, or a null or empty list of fields all give
            // false.
            if (workspace == null || !workspace.IsCustomFieldEnabled)
            {
                return false;
            }
            ICustomField[] fields = workspace.GetActivePublishedCustomFields(CustomFieldType.Group);
            if (fields == null || fields.Length < 1)
            {
                return false;
            }
            return true;
        }
    }
}
