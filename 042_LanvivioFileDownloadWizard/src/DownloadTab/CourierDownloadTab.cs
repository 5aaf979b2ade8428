/*
 * Shows a bulk file download as a wizard tab and passes the user's actions on to a presenter. The
 * constructor builds the controls, replaces their text with resource strings and then creates a
 * DownloadTabPresenter with this view. That presenter, through the public methods, pushes in the
 * job list, each job's documents, overall and per-file progress, and which of the three status
 * panels is visible. Button clicks and workspace selection are raised as events for the presenter
 * to handle. The document rows are tracked in m_docViews, so SetJobDocs must load a job's rows
 * before UpdateDocListStatus can update them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.ClientCommon;
using Lanvivio.FileDownloadWizard.Properties;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject;
using System.Globalization;
using Lanvivio.Client.BaseUI.Messaging;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
    /// <summary>
    /// Class to handle displaying the view to the user and collecting the user's input
    /// </summary>
    public partial class CourierDownloadTab : UserControl, IWizardTab, ICourierDownloadTab
    {
        /// <summary>
        /// Created at the end of the constructor and handed out through Presenter; ShowStatusPanel
        /// also queries it for failed downloads.
        /// </summary>
        private DownloadTabPresenter m_presenter;
        /// <summary>
        /// Constructor
        /// </summary>
        public CourierDownloadTab()
        {
            // Builds the designer controls first; every statement below writes to them.
            InitializeComponent();
            

            // Resource strings replace the designer's hard-coded captions so that the UI text
            // comes from Resources.
            btnStart.Text = Resources.DOT_Start;
            labelDownloadTime.Text = Resources.DOT_DownTimeLabel;
            colWorkspace.Text = Resources.DOT_Workspaces;
            colTotalItems.Text = Resources.DOT_TotalItems;
            colTotalSize.Text = Resources.DOT_TotalSize;
            colStatus.Text = Resources.DOT_Status;

            colItem.Text = Resources.DOT_Item;
            colFile.Text = Resources.DOT_File;
            colSize.Text = Resources.DOT_Size;
            colStatus2.Text = Resources.DOT_Status;
            btnRetryFailedDownloads.Text = Resources.RFD_Title;

            labelStartLabel.Text = Resources.DOT_StartLabel;
            

            labelCurWorkspace.Text = "";
            // Formatted from the fixed numbers 1, 3 and 33. SetActiveDownload overwrites it with
            // the active job's counts.
            labelCurComplete.Text= string.Format(CultureInfo.CurrentCulture, Resources.DOT_CurComplete, 1, 3, 33);

            labelDownloading.Text = Resources.DOT_Downloading;
            labelCurItem.Text = "";
            labelCurItemProgress.Text = string.Format(CultureInfo.CurrentCulture, Resources.DOT_CurItemProg, 90, 150);
            // The three zeros fill the hours, minutes and seconds slots that SetActiveDownload
            // fills later from a TimeSpan.
            labelCurItemTime.Text = string.Format(CultureInfo.CurrentCulture, Resources.DOT_CurUItemRem, 0, 0, 0);

            btnSkip.Text = Resources.DOT_Skip;

            labelDownComplete.Text = Resources.DOT_DownComplete;

            labelBulkPrint.Text = Resources.DOT_BulkPrint;
            labelBulkDownLog.Text = Resources.DOT_BulkDownLog;
            labelViewDownload.Text = Resources.DOT_ViewFileDownload;
            btnPrint.Text = Resources.DOT_PrintDoc;
            btnOpenLog.Text = Resources.DOT_OpenLog;
            btnViewDownload.Text = Resources.DOT_ViewDownload;


            labelLegend.Text = Resources.DOT_Legend;
            labelPending.Text = Resources.DOT_Pending;
            labelInProg.Text = Resources.DOT_InProg;
            labelComplete.Text = Resources.DOT_Complete;
            labelError.Text = Resources.DOT_Error;

            // Sizes the Status column of the workspace list to fit its localized header text.
            colStatus.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            lblRetrievingFile.Text = Resources.DOT_RetrievingFileFromServer;

            labelSaveDownload.Text = Resources.SET_SaveFilesTo;
            btnBrowse.Text = Resources.SET_BrowseBtn;

            // The three status panels share panelStatus, and each is docked to fill it. Visibility
            // alone then decides which one shows, and ShowStatusPanel is what switches it later.
            panelStart.Visible = true;
            panelStart.Dock = DockStyle.Fill;

            panelDownloading.Visible = false;
            panelDownloading.Dock = DockStyle.Fill;

            panelComplete.Visible = false;
            panelComplete.Dock = DockStyle.Fill;

            // The order of these adds fixes the image indices used elsewhere: 0 is the archive
            // workspace, 1 the plain workspace, 2 the empty document, 3 the lock, and 4 the
            // secured workspace. SetJobs and the two header icons below depend on these positions.
            imageList.Images.Add(Resources.work_arc);
            imageList.Images.Add(Resources.work_5x);
            imageList.Images.Add(Resources.doc_empty);
            imageList.Images.Add(Resources.lock_titlebar);
            imageList.Images.Add(Resources.securedarcworkspace);

            // Header icons for the unlabeled document-type and protection columns of listDetails,
            // taken from indices 2 and 3 of the list above.
            colItemImg.ImageIndex = 2;
            colLocked.ImageIndex = 3;

            //Exchanges Cloud version changes
            if (String.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
            {
                // we should display Exchanges instead of Workspaces
                colWorkspace.Text = Resources.DOT_Exchanges;

                //save default path to C drive
                textSaveDownload.Text = @"C:\";

                // start label is hidden
                labelStartLabel.Visible = false;
            }

            // Created last, so the presenter receives a view whose controls and texts are already
            // set up.
            m_presenter = new DownloadTabPresenter(this);
        }

        #region IWizardTab members
        /// <summary>
        /// Tab title the wizard shows, from resources.
        /// </summary>
        public string TabName
        {
            get { return Resources.DOT_Name; }
        }

        public string Description
        {
            get { return Resources.DOT_Desc; }
        }

        /// <summary>
        /// Exposes the presenter created in the constructor, typed as the wizard's base presenter.
        /// </summary>
        public BaseWizPresenter Presenter
        {
            get { return m_presenter; }
        }
        #endregion

        /// <summary>
        /// Switches panelStatus to the panel for the given status. Pending shows the start panel
        /// and InProgress shows the downloading panel. Every other status shows the completion
        /// panel with a heading chosen by status.
        /// </summary>
        public void ShowStatusPanel(BulkOperationStatus status)
        {
            switch (status)
            {
                // Only the target panel is made visible; the other two are hidden explicitly
                // because all three overlap in the same space.
                case BulkOperationStatus.Pending:
                    panelStart.Visible = true;
                    panelDownloading.Visible = false;
                    panelComplete.Visible = false;
                    break;
                case BulkOperationStatus.InProgress:
                    panelStart.Visible = false;
                    panelDownloading.Visible = true;
                    panelComplete.Visible = false;
                    break;
                // Any status that is not Pending or InProgress lands here. Cancelled, Failed and
                // PartiallyCompleted get their own headings, and all remaining statuses get the
                // normal completion text.
                default:
                    // Progress bar should show complete when job is done but not all are successful
                    progressTotal.Value = 100;
                    panelStart.Visible = false;
                    panelDownloading.Visible = false;
                    panelComplete.Visible = true;


                    if (status == BulkOperationStatus.Cancelled)
                    {
                        labelDownComplete.Text = Resources.DOT_DownCanceled;
                    }
                    else if (status == BulkOperationStatus.Failed)
                    {
                        labelDownComplete.Text = Resources.DOT_DownFailed;
                    }
                    else if (status == BulkOperationStatus.PartiallyCompleted)
                    {
                        labelDownComplete.Text = Resources.DOT_DownPartial;
                    }
                    else
                    {
                        labelDownComplete.Text = Resources.DOT_DownComplete;
                    }

                    // The retry button is enabled only when the presenter reports at least one
                    // failed download; otherwise it stays disabled.
                    btnRetryFailedDownloads.Enabled = m_presenter.IsAnyDownloadFailed();

                    break;
            }
        }

        /// <summary>
        /// set the text of the start button
        /// </summary>
        /// <param name="text"></param>
        public void SetStartBtn(string text)
        {
            btnStart.Text = text;            
        }
        
        /// <summary>
        /// Enable or disable Start button
        /// </summary>
        /// <param name="enable"></param>
        public void EnableStartBtn(bool enable)
        {
            btnStart.Enabled = enable;
        }

        /// <summary>
        /// Enable or disable Print button
        /// </summary>
        /// <param name="enable"></param>
        public void EnablePrintBtn(bool enable)
        {
            btnPrint.Enabled = enable;
        }

        /// <summary>
        /// Rebuilds the workspace list from the given jobs and keeps the previous selection where
        /// it can. It then loads the selected job's documents into the detail list. A null list
        /// leaves the current rows untouched.
        /// </summary>
        public void SetJobs(IList<IBulkJobEntry> jobs)
        {
            if (jobs == null) { return; }
            // Captured before Clear, because clearing discards the focused item.
            ListViewItem focusedItem = listWorkspaces.FocusedItem;
            
            listWorkspaces.Items.Clear();
            foreach (IBulkJobEntry job in jobs) 
            {
                string jobSize = CommonUtilities.BytesToString(job.TotalSize);
                // The row image comes from the image list order set in the constructor. An
                // archive-enabled secured workspace gets 4, other archive-enabled ones get 0, and
                // all others get 1.
                ListViewItem li = new ListViewItem(new string[] { job.Workspace.DisplayName, job.TotalItems.ToString(), jobSize, ILResources.GetEnumString(job.Status) }, job.Workspace.ArcEnabled ? (job.Workspace.IsSecuredWorkspace ? 4 : 0) : 1);
                li.Tag = job;

                if (focusedItem != null)
                {
                    // The selection is restored by reference equality between the old row's Tag
                    // and the new job. It only carries over if the caller passes the same job
                    // objects again.
                    li.Selected = focusedItem.Tag == job;
                }

                listWorkspaces.Items.Add(li);
            }
            // When there are rows and none was restored, the first row is selected.
            if (listWorkspaces.Items.Count > 0 && listWorkspaces.SelectedItems.Count == 0)
            {
                listWorkspaces.Items[0].Selected = true;
            }
            // Selection is limited to one row at a time since MultiSelect is off. After the
            // fallback above, any non-empty list has exactly one selected row, and its documents
            // fill listDetails.
            if (listWorkspaces != null && listWorkspaces.SelectedItems != null
                && listWorkspaces.SelectedItems.Count == 1)
            {
                ListViewItem li = listWorkspaces.SelectedItems[0];
                SetJobDocs(li.Tag as IBulkJobEntry);
            }
        }

        /// <summary>
        /// set the value of the total progress bar
        /// </summary>
        /// <param name="progress"></param>
        public void SetTotalProgress(int progress)
        {
            // Goes straight to ProgressBar.Value. The designer leaves the bar at its default range
            // of 0 to 100, so the caller passes a percentage.
            progressTotal.Value = progress;
        }

        /// <summary>
        /// Set the user text that indicates how much time until the download will complete
        /// </summary>
        /// <param name="secs"></param>
        public void SetTimeRemaining(long secs)
        {
            // A value of -1 marks the download as finished and shows the completion text in place
            // of a time.
            if (secs == -1)
            {
                labelDownloadTime.Text = Resources.DOT_DownCompLabel;
            }
            else
            {
                // The seconds are split into hours, minutes and seconds for the format string. For
                // example, 3725 seconds becomes 1, 2 and 5.
                TimeSpan ts = TimeSpan.FromSeconds(secs);
                labelDownloadTime.Text = string.Format(CultureInfo.CurrentCulture, Resources.DOT_DownTimeLabel, ts.Hours, ts.Minutes, ts.Seconds);
            }
        }

        /// <summary>
        /// Maps each document entry of the shown job to its row wrapper. This lets
        /// UpdateDocListStatus find a row directly without scanning listDetails. It is cleared and
        /// refilled by SetJobDocs.
        /// </summary>
        private Dictionary<IBulkJobDocumentEntry, LVIStatus> m_docViews = new Dictionary<IBulkJobDocumentEntry, LVIStatus>();

        /// <summary>
        /// set the list of bulk documents
        /// </summary>
        /// <param name="jobEntry"></param>
        public void SetJobDocs(IBulkJobEntry jobEntry)
        {
            // If the job or its document array is null, the method returns before clearing
            // anything, so the previously shown rows stay.
            if (jobEntry == null) { return; }

            IBulkJobDocumentEntry[] bulkList = jobEntry.Documents;
            if (bulkList == null) { return; }

            // BeginUpdate and EndUpdate suppress repainting while the rows are replaced, and the
            // rows are added in one AddRange call.
            listDetails.BeginUpdate();
            listDetails.Items.Clear();

            // Each entry must appear only once in Documents, because Dictionary.Add below throws
            // on a repeated key.
            m_docViews.Clear();
            List<ListViewItem> items = new List<ListViewItem>();
            for (int i = 0; i < bulkList.Length; i++)
            {
                IBulkJobDocumentEntry bulkDoc = bulkList[i];

                IDocument doc = bulkDoc.Document;
                // Entries without a document get no row. The item number still comes from the
                // array position, so numbering skips those entries.
                if (doc == null) { continue; }

                // Status text is the localized status name plus a time. Pending adds nothing,
                // InProgress adds the start time and any other status adds the end time, all in
                // the general "G" date format.
                string status = string.Format(CultureInfo.CurrentCulture, @"{0} {1}", 
                    ILResources.GetEnumString(bulkDoc.Status),
                    bulkDoc.Status == BulkOperationStatus.Pending ? "" : (bulkDoc.Status == BulkOperationStatus.InProgress ? bulkDoc.StartTime.ToString("G") : bulkDoc.EndTime.ToString("G")));
                string docSize = CommonUtilities.BytesToString(doc.Size);
                // The seven sub-items line up with the seven listDetails columns. Columns 1 and 2
                // are left empty because the draw handler paints icons there, and column 6 is the
                // status text that UpdateDocListStatus rewrites. The image index of -1 means no
                // row image.
                ListViewItem li = new ListViewItem(new string[] {
                    (i + 1).ToString(),
                    "",
                    "",
                    doc.Indexer.Index,
                    doc.DisplayName,
                    docSize,
                    status
                }, -1);
                li.Tag = bulkDoc;
                items.Add(li);

                LVIStatus statusView = new LVIStatus(li, bulkDoc.Status);
                m_docViews.Add(bulkDoc, statusView);
            }
            listDetails.Items.AddRange(items.ToArray());

            listDetails.EndUpdate();            
        }

        /// <summary>
        /// Fills the downloading panel from the active job and document; either argument may be
        /// null, and then that part keeps its last values.
        /// </summary>
        public void SetActiveDownload(IBulkJobEntry activeJob, IBulkJobDocumentEntry activeJobDoc)
        {
            if (activeJob != null)
            {
                // Picks the same icon as the workspace list row: secured archive, archive or plain
                // workspace.
                picWorkspace.Image = (activeJob.Workspace.ArcEnabled ? (activeJob.Workspace.IsSecuredWorkspace ? Resources.securedarcworkspace : (Resources.work_arc)) : Resources.work_5x);
                labelCurWorkspace.Text = activeJob.Workspace.DisplayName;
                // The workspace label truncates with an ellipsis, so the tooltip carries the full
                // name.
                downloadTabToolTip.SetToolTip(labelCurWorkspace, activeJob.Workspace.DisplayName);
                labelCurComplete.Text = string.Format(CultureInfo.CurrentCulture, Resources.DOT_CurComplete, activeJob.TotalItemsCompleted, activeJob.TotalItems, activeJob.PercentageComplete);                
            }

            if (activeJobDoc != null)
            {
                labelCurItem.Text = activeJobDoc.Document.DisplayName;

                // Until the first byte arrives, the marquee bar and the "retrieving" label show in
                // place of byte counts. Once bytes arrive, progress text replaces them.
                if (activeJobDoc.BytesDownloaded > 0)
                {
                    labelCurItemProgress.Text = string.Format(CultureInfo.CurrentCulture, Resources.DOT_CurItemProg,
                        CommonUtilities.BytesToString(activeJobDoc.BytesDownloaded),
                        CommonUtilities.BytesToString(activeJobDoc.Document.Size));

                    // A negative remaining time is shown as zero seconds.
                    TimeSpan ts = TimeSpan.FromSeconds(activeJobDoc.TimeRemaining >= 0 ? activeJobDoc.TimeRemaining : 0);
                    labelCurItemTime.Text = string.Format(CultureInfo.CurrentCulture, Resources.DOT_CurUItemRem, ts.Hours, ts.Minutes, ts.Seconds);

                    if (progressRetrievingFile.Visible)
                    {
                        progressRetrievingFile.Visible = false;
                        lblRetrievingFile.Visible = false;
                    }
                }
                else if (!progressRetrievingFile.Visible)
                {
                    progressRetrievingFile.Visible = true;
                    progressRetrievingFile.Value = 0;
                    lblRetrievingFile.Visible = true;
                }
            }
        }

        /// <summary>
        /// Refreshes the status of rows already loaded by SetJobDocs. Entries from a job that is
        /// not currently shown are not in m_docViews and are skipped.
        /// </summary>
        public void UpdateDocListStatus(List<IBulkJobDocumentEntry> changedDocs)
        {
            if (changedDocs == null) { return; }

            foreach (IBulkJobDocumentEntry bulkDoc in changedDocs)
            {
                if (m_docViews.ContainsKey(bulkDoc) == false) { continue; }

                LVIStatus statusView = m_docViews[bulkDoc];
                // The stored status is updated as well as the text. The status icon is drawn from
                // the row's Tag entry when the row repaints.
                statusView.Status = bulkDoc.Status;

                string status = string.Format(CultureInfo.CurrentCulture, @"{0} {1}", 
                    ILResources.GetEnumString(statusView.Status),
                    bulkDoc.Status == BulkOperationStatus.Pending ? "" : (bulkDoc.Status == BulkOperationStatus.InProgress ? bulkDoc.StartTime.ToString("G", CultureInfo.CurrentCulture) : bulkDoc.EndTime.ToString("G", CultureInfo.CurrentCulture)));
                // Sub-item 6 is the Status column; the text is built in the same "status time"
                // form as in SetJobDocs.
                statusView.LVI.SubItems[6].Text = status;
            }
        }

        /// <summary>
        /// Prompt the user to overwrite the file because it already exists
        /// </summary>
        /// <param name="activeJobDoc">The job document (which contains the name of the file)</param>
        /// <returns>true if user wants to overwrite file; false otherwise</returns>
        public bool PromptToOverwrite(IBulkJobDocumentEntry activeJobDoc)
        {
            // Returns true only when the user answers Yes; any other result means the file is not
            // overwritten.
            return ILWinMessageBox.Show(this,
                string.Format(CultureInfo.CurrentCulture, Resources.DOT_Overwrite, activeJobDoc.Document.DisplayName),
                Resources.DW_ILDownloadWizard,
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// event raised when start button is clicked
        /// </summary>
        public event EventHandler<StatusEventArgs> StartDownload;
        /// <summary>
        /// event raised when the skip button is clicked
        /// </summary>
        public event EventHandler<SelectObjectArg> SkipItem;
        /// <summary>
        /// event raised when the open log button is clicked
        /// </summary>
        public event EventHandler<EventArgs> OpenLog;
        /// <summary>
        /// event raised when the print now button is clicked
        /// </summary>
        public event EventHandler<EventArgs> StartPrint;
        /// <summary>
        /// event raised when the a job is clicked on the left side
        /// </summary>
        public event EventHandler<SelectObjectArg> SelectWorkspace;
        /// <summary>
        /// event raised when the View File Download button is clicked
        /// </summary>
        public event EventHandler<EventArgs> ViewDownload;

        /// <summary>
        /// event raised when the RetryFailedDownloads button is clicked
        /// </summary>
        public event EventHandler<EventArgs> RetryFailedDownloads;

        /// <summary>
        /// Event raised when the select path button is clicked
        /// </summary>
        public event EventHandler<EventArgs> UpdateDownloadLocation;

        /// <summary>
        /// The click handlers below raise the matching event only when a handler is attached;
        /// otherwise the click does nothing.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (StartDownload != null)
            {
                StartDownload(sender, new StatusEventArgs(true));
            }
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            if (SkipItem != null)
            {
                // Passes no object, so which item gets skipped is left to the handler.
                SkipItem(sender, new SelectObjectArg(null));
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (StartPrint != null)
            {
                StartPrint(sender, e);
            }
        }

        private void btnOpenLog_Click(object sender, EventArgs e)
        {
            if (OpenLog != null)
            {
                OpenLog(sender, e);
            }
        }

        /// <summary>
        /// listDetails is owner-drawn, so without this the column headers would not be drawn.
        /// </summary>
        private void listDetails_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            return;
        }

        /// <summary>
        /// Paints the icon columns and the status column of a document row; other columns use
        /// default drawing. Rows whose Tag is not a document entry, or whose entry has no document,
        /// are not drawn by this handler.
        /// </summary>
        private void listDetails_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Image img = null;

            IBulkJobDocumentEntry docEntry = e.Item.Tag as IBulkJobDocumentEntry;
            if (docEntry == null) { return; }
            IDocument doc = docEntry.Document;
            if (doc == null) { return; }

            switch (e.ColumnIndex)
            {
                case 1:
                    string resource = CommonWizData.GetImgResource(doc.DisplayType);
                    img = Resources.ResourceManager.GetObject(resource) as Image;
                    // The icon is centered in the cell. For a 35-pixel column and a 16-pixel
                    // image, it sits (35 − 16) / 2 = 9 pixels from the left.
                    e.Graphics.DrawImage(img,
                        (e.Bounds.Width - img.Width) / 2 + e.Bounds.Left,
                        (e.Bounds.Height - img.Height) / 2 + e.Bounds.Top,
                        img.Width,
                        img.Height);
                    break;
                case 2:
                    string protectionInd = "";
                    if (string.IsNullOrEmpty(doc.PDFProtection) == false)
                    {
                        // Protection values are matched case-insensitively. "nosaveprint" draws
                        // the print-protect icon, "nosave" draws the protected icon, and "none" or
                        // any other value draws nothing.
                        switch (doc.PDFProtection.ToLower())
                        {
                            case "nosavenoprint":
                                protectionInd = "doc_print_protect";
                                break;
                            case "nosave":
                                protectionInd = "doc_protected";
                                break;
                            case "none":
                            default:
                                protectionInd = "";
                                break;
                        }
                    }

                    if (string.IsNullOrEmpty(protectionInd) == false)
                    {
                        img = Resources.ResourceManager.GetObject(protectionInd) as Image;
                        e.Graphics.DrawImage(img,
                            (e.Bounds.Width - img.Width) / 2 + e.Bounds.Left,
                            (e.Bounds.Height - img.Height) / 2 + e.Bounds.Top,
                            img.Width,
                            img.Height);
                    }
                    break;
                case 6:
                    string resourceStatus = "";
                    // Failed, Cancelled and CANCEL_PENDING share the error icon, and Pending or
                    // any status not listed gets the pending icon. These match the legend images
                    // in the designer.
                    switch (docEntry.Status)
                    {
                        case BulkOperationStatus.Completed:
                            resourceStatus = "complete_16";
                            break;
                        case BulkOperationStatus.Failed:
                        case BulkOperationStatus.Cancelled:
                        case BulkOperationStatus.CANCEL_PENDING:
                            resourceStatus = "error_16";
                            break;
                        case BulkOperationStatus.InProgress:
                            resourceStatus = "inprogress_16";
                            break;
                        case BulkOperationStatus.Pending:
                        default:
                            resourceStatus = "pending_16";
                            break;
                    }
                    img = Resources.ResourceManager.GetObject(resourceStatus) as Image;
                    e.Graphics.DrawImage(img,
                        e.Bounds.Left + 4,
                        e.Bounds.Top,
                        img.Width,
                        img.Height);
                    System.Drawing.SolidBrush brush;
                    brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                    // The text starts 8 pixels after the icon's width. With a 16-pixel icon drawn
                    // at 4, the icon spans 4 to 20 and the text begins at 24.
                    e.Graphics.DrawString(e.Item.SubItems[e.ColumnIndex].Text, this.Font, brush, e.Bounds.Left + img.Width + 8, e.Bounds.Top);
                    break;
                default:
                    e.DrawDefault = true;
                    break;
            }
        }

        /// <summary>
        /// Raised only when someone listens and a row is selected. A change that leaves nothing
        /// selected raises nothing.
        /// </summary>
        private void listWorkspaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectWorkspace != null && listWorkspaces.SelectedItems.Count > 0)
            {
                ListViewItem li = listWorkspaces.SelectedItems[0];
                List<IBusinessObject> jobList = new List<IBusinessObject>();
                // The selected job is wrapped in a one-item list because SelectObjectArg takes a
                // list of business objects.
                jobList.Add(li.Tag as IBulkJobEntry);
                SelectWorkspace(sender, new SelectObjectArg(jobList));
            }
        }

        private void listDetails_DoubleClick(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected item is the row that was double-clicked.
            IBulkJobDocumentEntry bulkDoc = listDetails.SelectedItems[0].Tag as IBulkJobDocumentEntry;

            DocDetailsForm multidocdetails = new DocDetailsForm(1, bulkDoc);
            // Modal, so the details form must be closed before the tab can be used again.
            multidocdetails.ShowDialog(this);

        }

        /// <summary>
        /// property that gets or sets the Download Location of the Download tab download location textbox
        /// </summary>
        public string DownloadLocation
        {
            get
            {
                // The text box is read-only, so the value changes only through this setter or the
                // Browse button.
                return textSaveDownload.Text;
            }
            set
            {
                textSaveDownload.Text = value;
            }
        }

        /// <summary>
        /// the View File Download button was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewDownload_Click(object sender, EventArgs e)
        {
            if (ViewDownload != null)
            {
                ViewDownload(sender, e);
            }
        }

        /// <summary>
        /// Retry Failed Downloads button was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRetryFailedDownloads_Click(object sender, EventArgs e)
        {
            if (RetryFailedDownloads != null)
            {
                RetryFailedDownloads(sender, e);
            }
        }

        /// <summary>
        /// Browse button was clicked, so open folder searching window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // On any result other than OK, the location stays unchanged and no event is raised.
            DialogResult result = folderBrowserDialog.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                // The chosen folder is normalized to a full path before it is shown. Listeners are
                // then told through UpdateDownloadLocation, which they can read back via
                // DownloadLocation.
                string downloadLocationPath = CommonUtilities.GetFullPathIO(folderBrowserDialog.SelectedPath);
                textSaveDownload.Text = downloadLocationPath;

                if (UpdateDownloadLocation != null)
                {
                    UpdateDownloadLocation(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Show suspicious warning message
        /// </summary>
        /// <returns>true to proceed with download, false to cancel download</returns>
        public bool ShowSuspiciousWarningMessage()
        {
             // The OK and Cancel buttons get custom captions from resources, and only OK returns
             // true so the download goes ahead.
             return ILWinMessageBox.Show(Resources.SIT_SuspiciousFiles_Message, 
                                    Resources.SIT_SuspiciousFiles_Caption, 
                                    MessageBoxButtons.OKCancel, 
                                    MessageBoxIcon.Warning, 
                                    new string[] { Resources.SIT_SuspiciousFiles_ContinueButton, Resources.SIT_SuspiciousFiles_CancelButton }) == DialogResult.OK;
        }
    }
}
