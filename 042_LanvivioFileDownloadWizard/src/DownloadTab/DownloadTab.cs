/*
 * Implements the download step of the wizard as a view: button clicks and list selection are
 * turned into events, and public setters push job and document state onto the screen. The upper
 * list shows one row per bulk job with a workspace icon. Selecting a row raises SelectWorkspace,
 * and SetJobs or SetJobDocs fill the lower list with that job's documents. m_docViews links each
 * document entry to its row so UpdateDocListStatus can rewrite status cells in place, while the
 * owner-drawn lower list paints icons from each row's tagged entry. ShowStatusPanel switches
 * between the start, downloading and completion panels, and SetActiveDownload, SetTotalProgress
 * and SetTimeRemaining update the progress display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.Properties;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
    public partial class DownloadTab : UserControl, IWizardTab, IDownloadTab, IWizView
    {
        private DownloadTabPresenter m_presenter;
        public event EventHandler<StatusEventArgs> StartDownload;
        public event EventHandler<SelectObjectArg> SkipItem;
        public event EventHandler<EventArgs> OpenLog;
        public event EventHandler<EventArgs> StartPrint;
        public event EventHandler<SelectObjectArg> SelectWorkspace;
        public event EventHandler<EventArgs> ViewDownload;
        public event EventHandler<EventArgs> RetryFailedDownloads;

        /// <summary>
        /// Maps each document entry shown in listDetails to its row and last known status.
        /// SetJobDocs rebuilds it and UpdateDocListStatus reads it, so entries from a job that is
        /// no longer displayed are not found and are ignored.
        /// </summary>
        private Dictionary<IBulkJobDocumentEntry, LVIStatus> m_docViews = new Dictionary<IBulkJobDocumentEntry, LVIStatus>();

        /// <summary>
        /// Replaces the designer text with localized resource strings and stacks the three status
        /// panels over the same area with only the start panel visible. It then loads the shared
        /// image list and creates the presenter last.
        /// </summary>
        public DownloadTab()
        {
            InitializeComponent();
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
            // The progress labels get initial text from their format resources here;
            // SetActiveDownload replaces it once an active job or document is passed in.
            labelCurComplete.Text = string.Format(CultureInfo.CurrentCulture, Resources.DOT_CurComplete, 1, 3, 33);
            labelDownloading.Text = Resources.DOT_Downloading;
            labelCurItem.Text = "";
            labelCurItemProgress.Text = string.Format(CultureInfo.CurrentCulture, Resources.DOT_CurItemProg, 90, 150);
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

            // Sizes the Status column to its header, which has just been replaced by the localized
            // string.
            colStatus.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            lblRetrievingFile.Text = Resources.DOT_RetrievingFileFromServer;

            // All three panels dock Fill inside panelStatus, so they overlap; each branch of
            // ShowStatusPanel makes exactly one of them visible.
            panelStart.Visible = true;
            panelStart.Dock = DockStyle.Fill;
            panelDownloading.Visible = false;
            panelDownloading.Dock = DockStyle.Fill;
            panelComplete.Visible = false;
            panelComplete.Dock = DockStyle.Fill;

            // The order of these images fixes their indices: 0 work_arc, 1 work_5x, 2 doc_empty, 3
            // lock_titlebar, 4 securedarcworkspace, 5 HtmlEnabledWorkspace, 6
            // HtmlEnabledSecuredArcWorkspace. GetImageIndex and the two column header indices
            // below rely on this order, so inserting an image shifts all of them.
            imageList.Images.Add(Resources.work_arc);
            imageList.Images.Add(Resources.work_5x);
            imageList.Images.Add(Resources.doc_empty);
            imageList.Images.Add(Resources.lock_titlebar);
            imageList.Images.Add(Resources.securedarcworkspace);
            imageList.Images.Add(Resources.HtmlEnabledWorkspace);
            imageList.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace);
            colItemImg.ImageIndex = 2;
            colLocked.ImageIndex = 3;
            // When the connection's client id matches this value, compared case-insensitively, the
            // workspace column heading is replaced with the DOT_Exchanges resource; nothing else
            // changes.
            if(String.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
               {
                colWorkspace.Text = Resources.DOT_Exchanges; 
               }

            // Created after every control is configured, so the view is complete when it is handed
            // to the presenter.
            m_presenter = new DownloadTabPresenter(this);
        }

        /// <summary>
        /// Gets the tab name.
        /// </summary>
        public string TabName
        {
            get { return Resources.DOT_Name; }
        }

        /// <summary>
        /// Gets the tab description.
        /// </summary>
        public string Description
        {
            get { return Resources.DOT_Desc; }
        }

        /// <summary>
        /// Gets the underlying wizard tab presenter.
        /// </summary>
        public BaseWizPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// Pending shows the start panel and InProgress shows the downloading panel. Every other
        /// status falls to the default branch, which fills the total bar and shows the completion
        /// panel with a heading chosen by status. Completed, and any status not tested there, gets
        /// the success text. The retry button is enabled only when the presenter reports a failed
        /// download.
        /// </summary>
        public void ShowStatusPanel(BulkOperationStatus status)
        {
            switch (status)
            {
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
                default:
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

                    btnRetryFailedDownloads.Enabled = m_presenter.IsAnyDownloadFailed();

                    break;
            }

        }

        public void SetStartBtn(String text)
        {
            btnStart.Text = text;
        }

        public void EnableStartBtn(Boolean enable)
        {
            btnStart.Enabled = enable;
        }

        public void EnablePrintBtn(Boolean enable)
        {
            btnPrint.Enabled = enable;
        }

        /// <summary>
        /// Rebuilds the job list while trying to keep the user's row. The focused item's Tag is
        /// compared by reference with each new job, so the selection carries over only when the
        /// same job objects are passed again. A null list leaves the current rows untouched.
        /// </summary>
        public void SetJobs(IList<IBulkJobEntry> jobs)
        {
            if (jobs == null) return;

            ListViewItem selectedItem = listWorkspaces.FocusedItem;

            listWorkspaces.Items.Clear();
            foreach (IBulkJobEntry item in jobs)
            {
                String size = CommonUtilities.BytesToString(item.TotalSize);
                ListViewItem lvi = new ListViewItem(new String[] { item.Workspace.DisplayName, item.TotalItems.ToString(), size, ILResources.GetEnumString(item.Status) }, GetImageIndex(item));
                lvi.Tag = item;

                if (selectedItem != null)
                {
                    lvi.Selected = (selectedItem.Tag == item);
                }

                listWorkspaces.Items.Add(lvi);
            }

            // When no row matched, as on a first call, the first job is selected so the detail
            // list is filled whenever there is at least one job. Changing Selected can raise
            // SelectedIndexChanged and therefore SelectWorkspace.
            if (listWorkspaces.Items.Count > 0 && listWorkspaces.SelectedItems.Count == 0)
            {
                listWorkspaces.Items[0].Selected = true;
            }

            // Documents are loaded here directly for the selected job instead of waiting for the
            // selection event; with MultiSelect off the count is 0 or 1.
            if (listWorkspaces != null &&
               listWorkspaces.SelectedItems != null &&
               listWorkspaces.SelectedItems.Count == 1)
            {
                ListViewItem selItem = listWorkspaces.SelectedItems[0];
                IBulkJobEntry jobEntry = selItem.Tag as IBulkJobEntry;
                SetJobDocs(jobEntry);
            }
        }

        /// <summary>
        /// Returns an imageList index for the job's workspace. Only arc-enabled workspaces can get
        /// the secured or HTML icons, tested in this priority: HTML-secured (6), HTML (5), secured
        /// (4), plain arc (0); every other workspace gets 1. Example: an arc workspace that is
        /// secured and HTML-enabled but not HTML-secured yields 5.
        /// </summary>
        int GetImageIndex(IBulkJobEntry job)
        {
            if (job.Workspace.ArcEnabled)
            {
                if (job.Workspace.IsHTMLViewEnabledSecuredWorkspace)
                {
                    return 6; //HTMLEnabledSecure
                }
                else if (job.Workspace.IsHTMLViewEnabledWorkspace)
                {
                    return 5; //HTMLEnabled
                }
                else if (job.Workspace.IsSecuredWorkspace)
                {
                    return 4;  //secure_arc
                }
                return 0; //arc workspace
            }
            return 1;  // File Exchange
        }

        /// <summary>
        /// ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum to Maximum, which
        /// stay at their 0 to 100 defaults here, so progress is a percentage.
        /// </summary>
        public void SetTotalProgress(int progress)
        {
            progressTotal.Value = progress;
        }

        /// <summary>
        /// A value of -1 shows the completion label instead of a time. Otherwise the seconds are
        /// split into hour, minute and second components; 3725 becomes 1, 2 and 5. TimeSpan.Hours
        /// excludes whole days, so 90000 seconds formats as 1, 0 and 0.
        /// </summary>
        public void SetTimeRemaining(long secs)
        {
            if (secs == -1)
            {
                labelDownloadTime.Text = Resources.DOT_DownCompLabel;
                return;
            }

            TimeSpan ts = TimeSpan.FromSeconds(secs);
            labelDownloadTime.Text = String.Format(CultureInfo.CurrentCulture, Resources.DOT_DownTimeLabel, ts.Hours, ts.Minutes, ts.Seconds);
        }

        /// <summary>
        /// Fills the lower list with one row per document of the job. Both the rows and m_docViews
        /// are cleared first, so the map holds only entries that are on screen. A null job or null
        /// document array returns early and leaves the previous rows in place.
        /// </summary>
        public void SetJobDocs(IBulkJobEntry jobEntry)
        {
            if (jobEntry == null) return;
            IBulkJobDocumentEntry[] jobDocs = jobEntry.Documents;

            if (jobDocs == null) return;

            // BeginUpdate together with the single AddRange keeps the list from repainting once
            // per row.
            listDetails.BeginUpdate();
            listDetails.Items.Clear();
            m_docViews.Clear();

            List<ListViewItem> items = new List<ListViewItem>();
            for (int i = 0; i < jobDocs.Length; i++)
            {
                IBulkJobDocumentEntry jobDoc = jobDocs[i];
                IDocument doc = jobDoc.Document;
                // Entries without a document get no row and no map entry, but i still advances, so
                // row numbers keep the entry's position in the array and may skip values.
                if (doc != null)
                {
                    // The localized status name is followed by the start time while in progress,
                    // by the end time for any other non-pending status, and by nothing when
                    // pending, which leaves a trailing space.
                    String status = String.Format(CultureInfo.CurrentCulture, "{0} {1}",
                        ILResources.GetEnumString(jobDoc.Status),
                        jobDoc.Status == BulkOperationStatus.Pending ? "" :
                        (jobDoc.Status == BulkOperationStatus.InProgress ? jobDoc.StartTime.ToString("G") : jobDoc.EndTime.ToString("G")));

                    String size = CommonUtilities.BytesToString(doc.Size);
                    // This cell order is relied on elsewhere: cells 1 and 2 stay empty because
                    // listDetails_DrawSubItem paints icons there, and cell 6 holds the status text
                    // that UpdateDocListStatus rewrites by index.
                    ListViewItem lvi = new ListViewItem(new String[] { (i + 1).ToString(), "", "", doc.Indexer.Index, doc.DisplayName, size, status });
                    lvi.Tag = jobDoc;

                    items.Add(lvi);

                    LVIStatus view = new LVIStatus(lvi, jobDoc.Status);
                    // Dictionary.Add throws ArgumentException if the same entry appears twice in
                    // the array.
                    m_docViews.Add(jobDoc, view);
                }
            }

            listDetails.Items.AddRange(items.ToArray());
            listDetails.EndUpdate();
        }

        /// <summary>
        /// Either argument may be null; that half of the downloading panel is then left as it was.
        /// </summary>
        public void SetActiveDownload(IBulkJobEntry activeJob, IBulkJobDocumentEntry activeJobDoc)
        {

            if (activeJob != null)
            {
                picWorkspace.Image = GetWorkspaceType(activeJob.Workspace);
                labelCurWorkspace.Text = activeJob.Workspace.DisplayName;
                downloadTabToolTip.SetToolTip(labelCurWorkspace, activeJob.Workspace.DisplayName);
                labelCurComplete.Text = String.Format(CultureInfo.CurrentCulture, Resources.DOT_CurComplete, activeJob.TotalItemsCompleted,
                        activeJob.TotalItems, activeJob.PercentageComplete);
            }

            if (activeJobDoc != null)
            {
                labelCurItem.Text = activeJobDoc.Document.DisplayName;
                // While no bytes have arrived, the marquee bar and the retrieving label are shown.
                // Once BytesDownloaded is positive, the copied and remaining-time labels get real
                // values and the marquee and label are hidden.
                if (activeJobDoc.BytesDownloaded > 0)
                {
                    labelCurItemProgress.Text = String.Format(CultureInfo.CurrentCulture, Resources.DOT_CurItemProg,
                          CommonUtilities.BytesToString(activeJobDoc.BytesDownloaded),
                          CommonUtilities.BytesToString(activeJobDoc.Document.Size));

                    //populate the remainining time
                    long timeRemainingSeconds = activeJobDoc.TimeRemaining < 0 ? 0 : activeJobDoc.TimeRemaining;
                    // Negative remaining times are clamped to zero first, so the label never shows
                    // negative components.
                    TimeSpan ts = TimeSpan.FromSeconds(timeRemainingSeconds);
                    labelCurItemTime.Text = String.Format(CultureInfo.CurrentCulture, Resources.DOT_CurUItemRem,
                    ts.Hours, ts.Minutes, ts.Seconds);

                    //ensures that the marquee element of progressRetrievingFile is stopped as soon as the
                    //first instance of the progress element is detected, this ensures that when the
                    //marquee element is stopped it is hidden
                    if (progressRetrievingFile.Visible)
                    {
                        progressRetrievingFile.Visible = false;
                        lblRetrievingFile.Visible = false;
                    }
                }
                else
                {
                    // The Visible check means the bar is shown and reset only once per wait, so
                    // repeated calls with zero bytes leave it running.
                    if (!progressRetrievingFile.Visible)
                    {
                        progressRetrievingFile.Visible = true;
                        progressRetrievingFile.Value = 0;                       
                        lblRetrievingFile.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the larger workspace picture for the downloading panel. Unlike GetImageIndex,
        /// the secured HTML picture needs both HTML flags set, so an arc workspace flagged
        /// HTML-secured but not HTML-enabled falls through to the secured or plain arc picture.
        /// </summary>
        private Image GetWorkspaceType(IWorkspace workspace)
        {
            //if arc enabled secured HTML workspace
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
            {
                return Resources.HtmlEnabledSecuredArcWorkspace;
            }
            //if arc enabled non secured HTMLWorkspace
            else if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
            {
                return Resources.HtmlEnabledWorkspace;
            }
            //if arc enabled secured workspace
            else if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
            {
                return Resources.securedarcworkspace;
            }
            else if (workspace.ArcEnabled)
            {
                return Resources.work_arc;
            }

            return Resources.work_5x;
        }

        /// <summary>
        /// Rewrites the status text of changed documents in their existing rows, found through
        /// m_docViews, and stores the new status in the matching LVIStatus. Entries not in the map
        /// are skipped, and a null list does nothing.
        /// </summary>
        public void UpdateDocListStatus(List<IBulkJobDocumentEntry> changedDocs)
        {
            if (changedDocs == null) return;

            foreach (IBulkJobDocumentEntry jobDoc in changedDocs)
            {
                if (m_docViews.ContainsKey(jobDoc))
                {
                    LVIStatus view = m_docViews[jobDoc];
                    view.Status = jobDoc.Status;

                    String status = String.Format(CultureInfo.CurrentCulture, "{0} {1}",
                        ILResources.GetEnumString(view.Status),
                        jobDoc.Status == BulkOperationStatus.Pending ? "" :
                        (jobDoc.Status == BulkOperationStatus.InProgress ? jobDoc.StartTime.ToString("G", CultureInfo.CurrentCulture) : jobDoc.EndTime.ToString("G", CultureInfo.CurrentCulture)));

                    // Index 6 is the status cell built in SetJobDocs.
                    view.LVI.SubItems[6].Text = status;
                }
            }
        }

        /// <summary>
        /// Returns true only when the user picks Yes; the message names the document that would be
        /// overwritten.
        /// </summary>
        public bool PromptToOverwrite(IBulkJobDocumentEntry activeJobDoc)
        {
            return ILWinMessageBox.Show(this, String.Format(CultureInfo.CurrentCulture, Resources.DOT_Overwrite, activeJobDoc.Document.DisplayName), Resources.DW_ILDownloadWizard, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #region event handles

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Each handler raises its event only when a listener is attached. Start passes a
            // StatusEventArgs built with true.
            if (StartDownload != null) StartDownload(sender, new StatusEventArgs(true));
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            // Skip carries a SelectObjectArg built with null, so it names no particular document.
            if (SkipItem != null) SkipItem(sender, new SelectObjectArg(null));
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (StartPrint != null) StartPrint(sender, e);
        }

        private void btnOpenLog_Click(object sender, EventArgs e)
        {
            if (OpenLog != null) OpenLog(sender, e);
        }

        private void listDetails_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // With OwnerDraw set, headers also go through this event; here they keep the default
            // drawing.
            e.DrawDefault = true;
        }

        /// <summary>
        /// Paints the icons in columns 1, 2 and 6 and leaves other columns to default drawing.
        /// Cells in rows whose Tag is not a job document entry, or whose entry has no document,
        /// return before DrawDefault is set, so this handler paints nothing in them.
        /// </summary>
        private void listDetails_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Image img = null;
            IBulkJobDocumentEntry jobDoc = e.Item.Tag as IBulkJobDocumentEntry;
            if (jobDoc == null) return;
            IDocument doc = jobDoc.Document;
            if (doc == null) return;

            switch (e.ColumnIndex)
            {
                case 1:
                    String imgName = CommonWizData.GetImgResource(doc.DisplayType);
                    img = Resources.ResourceManager.GetObject(imgName) as Image;
                    // Centres the icon in the cell: for a 35-pixel cell and a 16-pixel image the
                    // left offset is (35 - 16) / 2 = 9.
                    e.Graphics.DrawImage(img, (e.Bounds.Width - img.Width) / 2 + e.Bounds.Left, (e.Bounds.Height - img.Height) / 2 + e.Bounds.Top,
                        img.Width, img.Height);
                    break;
                case 2:
                    String imgId = "";
                    // The protection value is matched after lowercasing. "nosavenoprint" and
                    // "nosave" each select an icon, while "none" or any other value leaves imgId
                    // empty and draws nothing.
                    if (!String.IsNullOrEmpty(doc.PDFProtection))	
                    {
                        switch (doc.PDFProtection.ToLower())
                        {
                            case "nosavenoprint": imgId = "doc_print_protect"; break;
                            case "nosave": imgId = "doc_protected"; break;
                            case "none": break;
                        }
                    }
                    if (!String.IsNullOrEmpty(imgId))
                    {
                        img = Resources.ResourceManager.GetObject(imgId) as Image;
                        e.Graphics.DrawImage(img, (e.Bounds.Width - img.Width) / 2 + e.Bounds.Left, (e.Bounds.Height - img.Height) / 2 + e.Bounds.Top,
                            img.Width, img.Height);
                    }
                    break;
                case 6:
                    String imgId1 = "";
                    // Failed, Cancelled and CANCEL_PENDING share the error icon, and any status
                    // not listed gets the pending icon.
                    switch (jobDoc.Status)
                    {
                        case BulkOperationStatus.Completed: imgId1 = "complete_16"; break;
                        case BulkOperationStatus.Failed:
                        case BulkOperationStatus.Cancelled:
                        case BulkOperationStatus.CANCEL_PENDING:
                            imgId1 = "error_16"; break;
                        case BulkOperationStatus.InProgress: imgId1 = "inprogress_16"; break;
                        case BulkOperationStatus.Pending:
                        default: imgId1 = "pending_16"; break;
                    }
                    img = Resources.ResourceManager.GetObject(imgId1) as Image;
                    // The icon sits 4 pixels in from the left edge at the top of the cell, and the
                    // status text starts 8 pixels past the icon's width, drawn in this control's
                    // font.
                    e.Graphics.DrawImage(img, e.Bounds.Left + 4, e.Bounds.Top,
                        img.Width, img.Height);

                    SolidBrush b = new SolidBrush(Color.Black);
                    e.Graphics.DrawString(e.Item.SubItems[e.ColumnIndex].Text, this.Font,
                        b, e.Bounds.Left + img.Width + 8, e.Bounds.Top);
                    break;
                default:
                    e.DrawDefault = true;
                    break;
            }
        }

        private void listWorkspaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItems is empty while a selection is being cleared, so the event is raised
            // only for the newly selected row, with its job wrapped in a single-item list.
            if (SelectWorkspace != null && listWorkspaces.SelectedItems.Count > 0)
            {
                ListViewItem item = listWorkspaces.SelectedItems[0];
                List<IBusinessObject> objs = new List<IBusinessObject>();
                objs.Add(item.Tag as IBulkJobEntry);

                SelectWorkspace(sender, new SelectObjectArg(objs));
            }
        }

        private void listDetails_DoubleClick(object sender, EventArgs e)
        {
            // Opens the detail dialog modally for the document entry stored in the selected row's
            // Tag.
            IBulkJobDocumentEntry jobDoc = listDetails.SelectedItems[0].Tag as IBulkJobDocumentEntry;
            DocDetailsForm dlg = new DocDetailsForm(DocSource.JOB, jobDoc);
            dlg.ShowDialog(this);
        }

        private void btnViewDownload_Click(object sender, EventArgs e)
        {
            if (ViewDownload != null) ViewDownload(sender, e);
        }

        private void btnRetryFailedDownloads_Click(object sender, EventArgs e)
        {
            if (RetryFailedDownloads != null) RetryFailedDownloads(sender, e);
        }

        public bool ShowSuspiciousWarningMessage()
        {
            // Returns true only when the box returns OK; the two strings passed are the continue
            // and cancel captions taken from resources.
            DialogResult msgResult = ILWinMessageBox.Show(Resources.SIT_SuspiciousFiles_Message, Resources.SIT_SuspiciousFiles_Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                new String[] { Resources.SIT_SuspiciousFiles_ContinueButton, Resources.SIT_SuspiciousFiles_CancelButton });

            return msgResult == DialogResult.OK;
        }
        #endregion
    }
}
