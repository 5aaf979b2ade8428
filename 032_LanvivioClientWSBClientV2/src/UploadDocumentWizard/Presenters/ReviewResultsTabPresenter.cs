/*
 * Drives the review step of an upload wizard. On activation it reads the parent presenter's
 * imported data table and field mappings, builds one copy-document input per row, submits them as
 * a server job, polls the job until it completes and shows the returned review results in the
 * view. The parent presenter's ReviewResults list is shared state: the job output replaces it, and
 * the effective-date and custom-field handlers change its entries in place. The import and save
 * button states then read that list. View events wired in the constructor route user edits back to
 * those handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters
{
    /// <summary>
    /// The presenter that manages the Review results tab.
    /// </summary>
    public class ReviewResultsTabPresenter : ITabBasePresenter
    {
        #region private members

        /// <summary>
        /// The corresponding view for this presenter for Review results tab.
        /// </summary>
        private IReviewResultsTab m_view;

        /// <summary>
        /// Review result list.
        /// </summary>
        List<UIReviewResult> reviewResultList;
        #endregion

        #region constructor

        /// <summary>
        /// Initialize variables and attach events to all the Review results view (IReviewResultsTab) events.
        /// </summary>              
        /// <param name="view">The view to manage.</param>
        public ReviewResultsTabPresenter(IReviewResultsTab view)
        {
            // The view is kept so that handlers and button updates can reach the parent wizard and
            // its presenter through m_view.ParentView; the three view events are subscribed once,
            // here.
            m_view = view;
            m_view.EditDocumentCustomFields += new EventHandler<EventArgs>(OnEditDocumentCustomFields);
            m_view.OpenReviewReport += new EventHandler<EventArgs>(OnOpenReviewReport);
            m_view.EditEffectiveDate += new EventHandler<EventArgs>(OnEditEffectiveDate);
        }
        #endregion

        #region public
        /// <summary>
        /// Return whether or not the back button is active in the current state.
        /// </summary>
        public bool CanGoBack
        {
            get
            {
                // Going back from the review step is always allowed.
                return true;
            }
        }

        /// <summary>
        ///Return whether or not the next button is active in the current state.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                // Next stays disabled on this tab; moving on depends on the Import button, which
                // CanGoImport controls.
                return false;
            }
        }

        /// <summary>
        /// Return whether or not the import button is active in the current state.
        /// </summary>
        public bool CanGoImport
        {
            get
            {
                // Import is enabled only when a result list exists and at least one entry has
                // Result true. For example, three results with one passing enable it, while three
                // failing results keep it disabled. A missing parent presenter or result list also
                // disables it.
                UploadDocumentWizardPresenter parentPresenter = m_view.ParentView.Presenter;
                if (parentPresenter != null && parentPresenter.ReviewResults != null)
                {
                    List<CopyDocumentReviewResult> reviewResults = parentPresenter.ReviewResults.FindAll(x => x.Result == true);
                    if (reviewResults != null && reviewResults.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Return whether or not the save button is active in the current state.
        /// </summary>
        public bool CanSaveResult
        {
            get
            {
                // Saving needs only that a result list exists, even an empty one or one where
                // every entry failed, so the save button can be active when nothing is importable.
                UploadDocumentWizardPresenter parentPresenter = m_view.ParentView.Presenter;
                if (parentPresenter != null && parentPresenter.ReviewResults != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Called when this tab is made active.
        /// </summary>
        public void Activate()
        {
            // The view is reset before reloading. The user's PreCallCheck runs before the server
            // call in ProcessReviewResults and is skipped when User is null. Each activation
            // resubmits the rows, and on success the new results replace earlier ones, including
            // any edits made to them.
            m_view.InitializeView();
            IUser user = AbstractController.m_instance.User;
            if (user != null)
            {
                user.PreCallCheck();
            }
            ProcessReviewResults();
        }

        /// <summary>
        /// Called when the next button is clicked and CanGoNext is true.
        /// </summary>
        public bool GoNext()
        {
            // Returns true without doing any work; since CanGoNext is false, Next is disabled on
            // this tab.
            return true;
        }

        /// <summary>
        /// Called when the skip button is clicked.
        /// </summary>
        public bool Skip()
        {
            // Skipping is refused on this tab.
            return false;
        }
        #endregion

        #region private

        /// <summary>
        ///  Remove empty slashes on folder path if any.
        /// </summary>
        /// <param name="folderPath">Folder path</param>
        /// <returns>folder path without empty slashes</returns>
        private string RemoveEmptySlashes(string folderPath)
        {
            // Normalizes a folder path by splitting on both separator characters, dropping empty
            // segments and rejoining them with single backslashes, so the result has no leading or
            // trailing separator. For example, "/Docs//Legal\Q1/" becomes "Docs\Legal\Q1". Null or
            // empty input is returned unchanged, and so is a path made only of separators such as
            // "//", because the split yields no segments.
            string updatedFolderPath = folderPath;

            if (string.IsNullOrEmpty(folderPath) == false)
            {
                string[] folderPathSplit = folderPath.Split(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);

                if (folderPathSplit != null && folderPathSplit.Length > 0)
                {
                    updatedFolderPath = string.Empty;

                    foreach (string str in folderPathSplit)
                    {
                        updatedFolderPath += str + "\\";
                    }

                    // The loop appends a backslash after every segment, so the last one is trimmed
                    // here: "Docs" becomes "Docs\" and then "Docs" again.
                    if (updatedFolderPath.EndsWith("\\"))
                    {
                        updatedFolderPath = updatedFolderPath.Remove((updatedFolderPath.Length - 1));
                    }
                }
            }

            return updatedFolderPath;
        }

        /// <summary>
        /// Return dictionary containing custom field and its value.
        /// </summary>
        /// <param name="dataRow">Datarow</param>
        /// <param name="mappingFields">Mapping fields</param>
        /// <returns>Dictionary with customfield as key and value as corresponding custom field value.</returns>
        private Dictionary<string, string> GetCFDictionary(DataRow dataRow, UIMappingField[] mappingFields)
        {
            // Collects the values of mapped custom-field columns for one data row. A mapping
            // counts as a custom field when its ILField starts, ignoring case, with the localized
            // Custom_Fields_Initials resource string; its ImportField names the source column. An
            // empty dictionary is returned when the row or the mapping array is null or empty.
            Dictionary<string, string> dictCF = new Dictionary<string, string>();

            if (dataRow != null && mappingFields != null && mappingFields.Length > 0)
            {
                string customFieldStr = String.Empty;

                // The prefix is lower-cased once so that it can be compared with each lower-cased
                // ILField. An empty resource string makes StartsWith match every non-empty
                // ILField.
                customFieldStr = Lanvivio.Common.ILResources.ILResources.GetString("Custom_Fields_Initials");
                if (string.IsNullOrEmpty(customFieldStr) == false)
                {
                    customFieldStr = customFieldStr.ToLower();
                }

                List<string> cfHeaders = new List<string>();
                // A mapping contributes a column name only if the mapping is not null, its ILField
                // is non-empty and starts with the prefix, and its ImportField is non-empty.
                foreach (UIMappingField mappingField in mappingFields)
                {
                    if ((mappingField != null) && string.IsNullOrEmpty(mappingField.ILField) == false)
                    {
                        if (mappingField.ILField.ToLower().StartsWith(customFieldStr))
                        {
                            if ((string.IsNullOrEmpty(mappingField.ImportField) == false) &&
                                (cfHeaders.FindIndex(x => x.Equals(mappingField.ImportField, StringComparison.OrdinalIgnoreCase)) <= 0))
                            {
                                cfHeaders.Add(mappingField.ImportField);
                            }
                        }
                    }
                }

                if (cfHeaders.Count > 0)
                {
                    foreach (string cfImportField in cfHeaders)
                    {
                        // Columns missing from the row's table are skipped. So are cells whose
                        // text is empty, including DBNull, which converts to an empty string. The
                        // ContainsKey check means a column name listed twice adds one entry
                        // instead of making Add throw.
                        if (dataRow.Table != null && dataRow.Table.Columns != null && dataRow.Table.Columns.Contains(cfImportField))
                        {
                            object cfObj = dataRow[cfImportField];
                            if (cfObj != null && string.IsNullOrEmpty(cfObj.ToString()) == false &&
                                dictCF.ContainsKey(cfImportField) == false)
                            {
                                dictCF.Add(cfImportField, cfObj.ToString());
                            }
                        }
                    }
                }
            }

            return dictCF;
        }

        /// <summary>
        /// Process review results.
        /// </summary>
        private void ProcessReviewResults()
        {
            // The wait window covers the whole load, including the job polling in BindData, and is
            // hidden again near the end.
            m_view.ShowWaitWindow(true);
            UploadDocumentWizardPresenter parentPresenter = m_view.ParentView.Presenter;

            if (parentPresenter != null && parentPresenter.DataSource != null && parentPresenter.MatchFields != null)
            {
                DataTable dataSource = m_view.ParentView.Presenter.DataSource;
                string importFieldExchangeId = "";
                string importFieldFolderPath = "";
                string importFieldEffectiveDate = "";

                List<CopyDocumentInputData> inputDataList;

                // Finds the source columns mapped to the three fixed fields by matching ILField
                // without regard to case. If a field is mapped more than once, the last mapping
                // wins; an unmapped field stays as an empty string.
                foreach (UIMappingField uiMappingField in m_view.ParentView.Presenter.MatchFields)
                {
                    if (uiMappingField != null)
                    {
                        if (string.Compare(uiMappingField.ILField, "Exchange ID", true) == 0)
                        {
                            importFieldExchangeId = uiMappingField.ImportField;
                        }
                        if (string.Compare(uiMappingField.ILField, "Folder Path", true) == 0)
                        {
                            importFieldFolderPath = uiMappingField.ImportField;
                        }
                        if (string.Compare(uiMappingField.ILField, "Effective Date", true) == 0)
                        {
                            importFieldEffectiveDate = uiMappingField.ImportField;
                        }
                    }
                }

                inputDataList = new List<CopyDocumentInputData>();
                // Input rows are built only when both Exchange ID and Folder Path are mapped;
                // otherwise the empty list is still submitted to BindData. Effective Date is
                // optional and is read only when its mapped column exists in the table.
                if ((string.IsNullOrEmpty(importFieldExchangeId) == false) && (string.IsNullOrEmpty(importFieldFolderPath) == false))
                {
                    foreach (DataRow dr in dataSource.Rows)
                    {
                        if (dr != null)
                        {
                            CopyDocumentInputData inputData = new CopyDocumentInputData();
                            inputData.ExchangeId = dr[importFieldExchangeId].ToString();
                            // Each row's folder path is normalized so that doubled or stray
                            // separators in the source data don't produce empty path segments.
                            inputData.FolderPath = RemoveEmptySlashes(dr[importFieldFolderPath].ToString());

                            if ((string.IsNullOrEmpty(importFieldEffectiveDate) == false) && (dr.Table.Columns.Contains(importFieldEffectiveDate)))
                            {
                                inputData.EffectiveDate = dr[importFieldEffectiveDate].ToString();
                            }

                            inputData.CustomFields = GetCFDictionary(dr, m_view.ParentView.Presenter.MatchFields);
                            inputDataList.Add(inputData);
                        }
                    }
                }

                // The list is kept in a field. When the parent has no data source or no mappings,
                // this step is skipped and any list from an earlier activation is shown again
                // below.
                reviewResultList = BindData(parentPresenter, inputDataList);
            }

            if (reviewResultList != null)
            {
                m_view.ReviewResults = reviewResultList.ToArray();
            }

            m_view.ShowWaitWindow(false);

            // Button states are evaluated only after loading, because CanGoImport and
            // CanSaveResult read the parent's ReviewResults, which BindData may have replaced.
            ActivateButtonActions();
        }

        /// <summary>
        /// ActivateButtonActions 
        /// </summary>
        private void ActivateButtonActions()
        {
            // Pushes this tab's current button states into the parent view. It is called after
            // loading and after each custom-field edit, since both can change which results pass.
            m_view.ParentView.EnableNextBtn(CanGoNext);
            m_view.ParentView.EnableImportBtn(CanGoImport);
            m_view.ParentView.EnableSaveReviewResultBtn(this.CanSaveResult);
        }
        /// <summary>
        /// Bind data
        /// </summary>
        /// <param name="parentPresenter">Parent presenter</param>
        /// <param name="inputDataList">Input Data</param>
        private List<UIReviewResult> BindData(UploadDocumentWizardPresenter parentPresenter, List<CopyDocumentInputData> inputDataList)
        {
            // Submits the inputs as a server job and blocks, polling once per second and
            // forwarding each status message to the wait window until the job reports completion.
            // An empty list is returned when there is no user, no job or a non-success response;
            // in those cases the parent's ReviewResults keep their previous value.
            List<UIReviewResult> bindResult = new List<UIReviewResult>();
            IUser user = AbstractController.m_instance.User;
            if (user != null)
            {
                IJob job = user.GetCopyDocumentReviewResults(inputDataList);
                if (job != null)
                {
                    while (!job.IsJobCompleted())
                    {
                        JobProgress progress = job.GetProcessStatus();

                        if (progress != null)
                        {
                            m_view.UpdateWaitStatusMessage(progress.StatusMessage);
                        }
                        Thread.Sleep(1000);
                    }

                    if (job.JobResult.MainResponse == Response.Success)
                    {
                        // On success the job output replaces the parent's results and custom-field
                        // column headers. A null output leaves both as they were, and the UI list
                        // is then built from whatever the parent already holds.
                        BulkCopyDocumentReviewResults reviewResultOutput = (BulkCopyDocumentReviewResults)job.JobReturnValue;
                        if (reviewResultOutput != null)
                        {
                            parentPresenter.ReviewResults = reviewResultOutput.CopyDocumentReviewResults;
                            parentPresenter.CustomFieldColumnHeaders = reviewResultOutput.CustomFieldColumns;
                        }

                        if (parentPresenter.ReviewResults != null)
                        {
                            foreach (CopyDocumentReviewResult reviewResult in parentPresenter.ReviewResults)
                            {
                                if (reviewResult != null)
                                {                                
                                    // Each non-null result becomes one UI row carrying the same
                                    // Id, which the edit handlers later use to find the matching
                                    // parent entry.
                                    UIReviewResult uiReviewResult = new UIReviewResult
                                    {
                                        Id = reviewResult.Id,
                                        ExchangeId = reviewResult.ExchangeId,
                                        ExchangeName = reviewResult.ExchangeName,
                                        FolderId = reviewResult.FolderId,
                                        FolderName = reviewResult.FolderName,
                                        FolderPath = reviewResult.FolderPath,
                                        Result = reviewResult.Result,
                                        Comment = reviewResult.Comment,
                                        CustomFieldsApplicable = reviewResult.CustomFieldsApplicable,
                                        CanApplyEffectiveDate = reviewResult.CanApplyEffectiveDate,
                                        EffectiveDateStr = reviewResult.EffectiveDateStr
                                    };

                                    bindResult.Add(uiReviewResult);
                                }
                            }
                        }
                    }
                }
            }

            return bindResult;
        }

        /// <summary>
        /// Update and bind review result
        /// </summary>
        /// <param name="reviewResult">Review result</param>
        /// <param name="uiReviewResult">Wizard data</param>
        /// <param name="workspace">Workspace object</param>
        private void UpdateAndBindReviewResult(CopyDocumentReviewResult reviewResult, UIReviewResult uiReviewResult, IWorkspace workspace)
        {
            if (reviewResult != null && uiReviewResult != null && workspace != null)
            {
                // Re-fetches the result from the workspace after its custom fields were edited.
                // The fresh object replaces the parent's entry with the same Id; if no entry has
                // that Id, nothing is replaced, but its headers are still merged. Only Comment,
                // CustomFieldsApplicable and Result are copied to the UI row. If the workspace
                // returns null, nothing changes.
                reviewResult = workspace.GetCopyDocumentReviewResult(reviewResult);

                if (reviewResult != null)
                {
                    UploadDocumentWizardPresenter parentPresenter = m_view.ParentView.Presenter;
                    if (parentPresenter != null && parentPresenter.ReviewResults != null)
                    {
                        int indx = parentPresenter.ReviewResults.FindIndex(x => x.Id == reviewResult.Id);
                        if (indx >= 0)
                        {
                            parentPresenter.ReviewResults[indx] = reviewResult;
                        }

                        UpdateCustomFieldColumnHeaders(parentPresenter, reviewResult);
                    }

                    uiReviewResult.Comment = reviewResult.Comment;
                    uiReviewResult.CustomFieldsApplicable = reviewResult.CustomFieldsApplicable;
                    uiReviewResult.Result = reviewResult.Result;
                }
            }
        }

        /// <summary>
        /// Update review result custom fields
        /// </summary>
        /// <param name="parentPresenter">Parent presenter</param>
        /// <param name="reviewResult">CopyDocumentReviewResult object</param>
        private void UpdateCustomFieldColumnHeaders(UploadDocumentWizardPresenter parentPresenter, CopyDocumentReviewResult reviewResult)
        {
            if (parentPresenter != null && reviewResult != null)
            {
                // The header list is created when the parent has none. Each custom-field name is
                // added unless an entry equal to it, ignoring case, already exists, and each child
                // adds "Parent\Child". For example, parent "Region" with child "City" adds
                // "Region" and "Region\City". Find returns null when no entry matches, so
                // IsNullOrEmpty serves as the not-found test.
                if (parentPresenter.CustomFieldColumnHeaders == null)
                {
                    parentPresenter.CustomFieldColumnHeaders = new List<string>();
                }

                if (reviewResult.CustomFields != null && reviewResult.CustomFields.Count > 0)
                {
                    foreach (CopyDocumentReviewResultCF field in reviewResult.CustomFields)
                    {
                        if (field != null)
                        {
                            if (string.IsNullOrEmpty(parentPresenter.CustomFieldColumnHeaders.Find(x => string.Compare(field.CustomFieldName, x, true) == 0)))
                            {
                                parentPresenter.CustomFieldColumnHeaders.Add(field.CustomFieldName);
                            }

                            if (field.ChildCustomField != null && field.ChildCustomField.Count > 0)
                            {
                                foreach (CopyDocumentReviewResultCF itemChild in field.ChildCustomField)
                                {
                                    if (itemChild != null)
                                    {
                                        if (string.IsNullOrEmpty(parentPresenter.CustomFieldColumnHeaders.Find(x => string.Compare(field.CustomFieldName + "\\" + itemChild.CustomFieldName, x, true) == 0)))
                                            parentPresenter.CustomFieldColumnHeaders.Add(field.CustomFieldName + "\\" + itemChild.CustomFieldName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Open uploaded review report
        /// </summary>
        /// <param name="sender">An object where event is fired.</param>
        /// <param name="e">Event arguments.</param> 
        private void OnOpenReviewReport(object sender, EventArgs e)
        {
            string xlsxFilePath = "";
            try
            {
                System.Diagnostics.Process.Start(xlsxFilePath);
            }
            catch
            {
                // IGNORE
            }
        }

        /// <summary>
        /// Opens new GUI for editing effective date.
        /// </summary>
        /// <param name="sender">An object where event is fired.</param>
        /// <param name="e">Event arguments.</param>
        private void OnEditEffectiveDate(object sender, EventArgs e)
        {
            // Handles an effective-date edit that the view raises with the row as sender. The row
            // needs an ExchangeId and a FolderId, the user must have a workspace for that
            // exchange, and the parent must hold a result with the same Id.
            UIReviewResult uireview = sender as UIReviewResult;
            if (uireview != null && string.IsNullOrEmpty(uireview.ExchangeId) == false && string.IsNullOrEmpty(uireview.FolderId) == false)
            {
                UploadDocumentWizardPresenter parentPresenter = m_view.ParentView.Presenter;
                IUser user = AbstractController.m_instance.User;

                global::Lanvivio.Common.BusinessObject.Interface.IWorkspace workspace = user.GetWorkspaceById(uireview.ExchangeId);
                if (workspace != null && parentPresenter != null && parentPresenter.ReviewResults != null)
                {
                    global::Lanvivio.Common.BusinessObject.CopyDocumentReviewResult reviewResultProcessed = parentPresenter.ReviewResults.Find(x => x.Id == uireview.Id);
                    if (reviewResultProcessed != null)
                    {
                        // The row's pending date text is applied to the parent result. A parsable
                        // date other than DateTime.MinValue sets the date; unparsable text clears
                        // it; empty text, or a row whose CanApplyEffectiveDate is false, also
                        // clears it. Each time, the row's display string is copied back from the
                        // parent result's EffectiveDateStr.
                        string strDate = uireview.GetTempEffectiveDate();
                        if (uireview.CanApplyEffectiveDate == false)
                            strDate = "";

                        if (string.IsNullOrEmpty(strDate) == false)
                        {
                            DateTime dt = DateTime.MinValue;
                            if (DateTime.TryParse(strDate, out dt) == true && dt != DateTime.MinValue)
                            {
                                reviewResultProcessed.EffectiveDate = dt;
                                uireview.EffectiveDateStr = reviewResultProcessed.EffectiveDateStr;
                            }
                            else
                            {
                                reviewResultProcessed.EffectiveDate = null;
                                uireview.EffectiveDateStr = reviewResultProcessed.EffectiveDateStr;
                            }
                            // The pending text is reset only after non-empty text was processed.
                            uireview.SetTempEffectiveDate("");
                        }
                        else
                        {
                            reviewResultProcessed.EffectiveDate = null;
                            uireview.EffectiveDateStr = reviewResultProcessed.EffectiveDateStr;
                        }

                        // After any edit, the earlier effective-date error text is removed from
                        // Comment and DetailedComment, and then the message itself is cleared. For
                        // example, "Folder missing. Invalid date." minus "Invalid date." trims to
                        // "Folder missing." Only Comment is copied to the UI row.
                        if (string.IsNullOrEmpty(reviewResultProcessed.Comment) == false &&
                             string.IsNullOrEmpty(reviewResultProcessed.EffectiveDateErrorMessage) == false &&
                             reviewResultProcessed.Comment.Contains(reviewResultProcessed.EffectiveDateErrorMessage))
                        {
                            reviewResultProcessed.Comment = reviewResultProcessed.Comment.Replace(reviewResultProcessed.EffectiveDateErrorMessage, "");
                            reviewResultProcessed.Comment = reviewResultProcessed.Comment.Trim();
                            uireview.Comment = reviewResultProcessed.Comment;
                        }

                        if (string.IsNullOrEmpty(reviewResultProcessed.DetailedComment) == false &&
                            string.IsNullOrEmpty(reviewResultProcessed.EffectiveDateErrorMessage) == false &&
                            reviewResultProcessed.DetailedComment.Contains(reviewResultProcessed.EffectiveDateErrorMessage))
                        {
                            reviewResultProcessed.DetailedComment = reviewResultProcessed.DetailedComment.Replace(reviewResultProcessed.EffectiveDateErrorMessage, "");
                            reviewResultProcessed.DetailedComment = reviewResultProcessed.DetailedComment.Trim();
                        }

                        reviewResultProcessed.EffectiveDateErrorMessage = "";
                    }
                }
            }
        }

        /// <summary>
        /// Opens new GUI for documents custom field.
        /// </summary>
        /// <param name="sender">An object where event is fired.</param>
        /// <param name="e">Event arguments.</param> 
        private void OnEditDocumentCustomFields(object sender, EventArgs e)
        {
            // Handles a custom-field edit for one row, identified by its sender. The row needs an
            // ExchangeId, a workspace for that exchange and a parent result with the same Id.
            UIReviewResult uireview = sender as UIReviewResult;
            if (uireview != null && string.IsNullOrEmpty(uireview.ExchangeId) == false)
            {
                UploadDocumentWizardPresenter parentPresenter = m_view.ParentView.Presenter;
                IUser user = AbstractController.m_instance.User;

                IWorkspace ews = user.GetWorkspaceById(uireview.ExchangeId);
                if (ews != null && parentPresenter != null && parentPresenter.ReviewResults != null)
                {
                    global::Lanvivio.Common.BusinessObject.CopyDocumentReviewResult obj = parentPresenter.ReviewResults.Find(x => x.Id == uireview.Id);
                    if (obj != null)
                    {
                        CustomFieldCancelEventArgs customArgs = new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.BulkReviewResults, CustomFieldType.Document);
                        customArgs.ExchangeName = obj.ExchangeName;
                        customArgs.FolderPath = obj.FolderPath;

                        // Before the shared apply-custom-fields view opens in bulk-review mode,
                        // the workspace is given the result's stored custom fields and made the
                        // current selection.
                        ews.SetCopyDocumentReviewResultCF(obj.CustomFields);
                        CommonData.Instance().UpdateWSSelectionChange(ews);
                        CommonData.Instance().UpdateSelections(new List<IBusinessObject> { ews }, user, UserGesture.dropDownSelection);

                        CommonData.Instance().ShowApplyCustomFieldsView(this, customArgs);
                        // A cancelled dialog leaves the result and the button states untouched.
                        if (customArgs.Cancel)
                            return;

                        m_view.ShowWaitWindow(true);

                        // After a confirmed edit, the result is re-fetched and the button states
                        // refreshed while the wait window is shown.
                        UpdateAndBindReviewResult(obj, uireview, ews);
                        ActivateButtonActions();

                        m_view.ShowWaitWindow(false);
                    }
                }
            }
        }

        #endregion
    }
}
