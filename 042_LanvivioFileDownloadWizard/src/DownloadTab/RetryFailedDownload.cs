/*
 * Shows a modal dialog that lists documents which failed to download, lets the user drop rows,
 * start a retry and follow its progress. The form itself raises events (InitForm on load,
 * RetryDownload, CancelDownloadRetry, RemoveItems) and exposes setters; the
 * RetryFailedDownloadPresenter it creates subscribes to those events and calls the setters back.
 * Each button handler passes a mutable StatusEventArgs or a selection, and the form reads Status
 * after the handler returns to decide whether to close. Button states follow three phases: list
 * shown (SetTargetList), retry running (SetButtonsOnJobStart) and retry finished
 * (SetButtonsOnJobComplete).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.Properties;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
    public class RetryFailedDownload : Form, IWizView, IRetryFailedDownload
    {
        private RetryFailedDownloadPresenter m_presenter;

        public event EventHandler<StatusEventArgs> RetryDownload;
        public event EventHandler<StatusEventArgs> CancelDownloadRetry;
        public event EventHandler<SelectObjectArg> RemoveItems;
        public event EventHandler<EventArgs> InitForm;

        private IContainer components;
        private Button btnCancel;
        private Button btnDownload;
        private Button btnRemove;
        private DownloadTargetList ilPrintListView;
        private ProgressBar RetryProgressBar;
        private Label lblRetryProgressValue;
        private Label lblCurrentFileName;

        public RetryFailedDownload()
        {
            InitializeComponent();

            Text = Resources.RFD_Title;
            btnRemove.Text = Resources.RFD_RemoveSelectedButton;
            btnCancel.Text = Resources.RFD_Cancel;
            btnDownload.Text = Resources.RFD_Download;
            // The presenter must be created after InitializeComponent and before the form is
            // shown, because it subscribes to this form's events in its constructor and Load
            // raises InitForm, which needs that subscription.
            m_presenter = new RetryFailedDownloadPresenter(this);

        }

        public BaseWizPresenter Presenter
        {
            // Returns the presenter built in the constructor; the field is never reassigned.
            get { return m_presenter; }
        }

        public void SetRetryProgress(IBulkJobDocumentEntry activeDocEntry, int totalRetryDocs, int totalCompletedDocs)
        {
            // A null entry leaves the previous progress display as it was.
            if (activeDocEntry == null)
                return;

            RetryProgressBar.Visible = true;
            lblCurrentFileName.Text = string.Format(Resources.RFD_DownloadingFile, activeDocEntry.Document.DisplayName);
            lblRetryProgressValue.Text = string.Format(Resources.RFD_RetryProgress, totalCompletedDocs, totalRetryDocs);
            // Percentage of completed retries, truncated by the int cast: 3 of 8 done gives 0.375
            // * 100 = 37.5, shown as 37.
            RetryProgressBar.Value = (int)(((double)totalCompletedDocs / (double)totalRetryDocs) * 100);
        }

        public bool PromptToOverwrite(IBulkJobDocumentEntry activeJobDoc)
        {
            // Returns true only for Yes; the box is owned by this form and names the document
            // entry currently being retried.
            return ILWinMessageBox.Show(this,
                                        string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                        Resources.DOT_Overwrite,
                                        activeJobDoc.Document.DisplayName),
                                        Resources.DW_ILDownloadWizard,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void SetButtonsOnJobStart()
        {
            // While the retry runs only Cancel stays usable, so the list cannot be trimmed and a
            // second retry cannot be started.
            btnDownload.Enabled = false;
            btnCancel.Enabled = true;
            btnRemove.Enabled = false;
        }

        public void SetButtonsOnJobComplete()
        {
            lblCurrentFileName.Text = string.Empty;
            // Download is re-enabled with completion text; clicking it reaches the presenter,
            // which finds the job complete and leaves Status true, so btnDownload_Click closes the
            // form.
            btnDownload.Text = Resources.RFD_DownloadComplete;
            btnDownload.Enabled = true;
            btnCancel.Enabled = false;
            btnRemove.Enabled = false;
        }

        /// <summary>
        /// Initial form setup of object listview. It is called again when the view needs to update the list after deleting items.
        /// </summary>
        public void SetTargetList(IList<IBulkJobEntry> items, IList<IBulkJobDocumentEntry> failedDocList)
        {
            btnCancel.Enabled = true;
            btnRemove.Enabled = false;
            // Download starts disabled and is re-enabled at the end only if at least one row was
            // added.
            btnDownload.Enabled = false;
            ilPrintListView.Enabled = true;

            List<ListViewItem> itemList = new List<ListViewItem>();

            ilPrintListView.BeginUpdate();
            ilPrintListView.Items.Clear();

            // If either list is null the view is just cleared and left empty.
            if (items != null && failedDocList != null)
            {
                string workspaceType = string.Empty;

                foreach (IBulkJobEntry entry in items)
                {
                    IBulkJobDocumentEntry[] fdocs = entry.GetFailedDocumentEntries();

                    // Only entries that report failed documents contribute rows, and the workspace
                    // type is computed once for each such entry.
                    if (fdocs != null && fdocs.Length > 0)
                    {
                        workspaceType = GetWorkspaceType(entry.Workspace);

                        foreach (IBulkJobDocumentEntry f in fdocs)
                        {
                            IDocument doc = f.Document;

                            // A document must be failed in its entry and still present in
                            // failedDocList; rows removed through RemoveItems drop out here
                            // because the presenter has taken them off that list before calling
                            // back.
                            if (doc != null && failedDocList.Contains(f))
                            {
                                string iconPath = "";
                                bool drmProtectedDoc = false;

                                if (!string.IsNullOrEmpty(doc.PDFProtection))
                                {
                                    // Matching is case-insensitive through ToLower; an unknown
                                    // value or "none" gets no icon and is not marked protected.
                                    switch (doc.PDFProtection.ToLower())
                                    {
                                        case "nosavenoprint":
                                            drmProtectedDoc = true;
                                            iconPath = "doc_print_protect";
                                            break;

                                        case "nosave":
                                            drmProtectedDoc = true;
                                            iconPath = "doc_protected";
                                            break;

                                        case "none":
                                        default:
                                            iconPath = "";
                                            break;
                                    }
                                }

                                string size = CommonUtilities.BytesToString(doc.Size);

                                // The subitem order defines the columns: 0 is the workspace name
                                // used for grouping, and 3 is always empty and is held at zero
                                // width by the Load and ColumnWidthChanged handlers.
                                ListViewItem item = new ListViewItem(new string[]
                                    { entry.Workspace.DisplayName,
                                      CommonWizData.GetImgResource(doc.DisplayType),
                                      iconPath,
                                      "",
                                      doc.Indexer.Index,
                                      doc.getName(),
                                      doc.WorkspacePath,
                                      size,
                                      workspaceType
                                    }, -1);
                                        
                                // The tag holds the document entry itself; btnRemove_Click reads
                                // it back to tell the presenter which entries to remove.
                                item.Tag = f;

                                if (drmProtectedDoc)
                                {
                                    item.ToolTipText = Resources.SIT_DRMProtected;
                                    // Protected rows are grayed in subitems 0 to 6 only; the size
                                    // and workspace type columns keep their normal color.
                                    item.SubItems[0].ForeColor = Color.Gray;
                                    item.SubItems[1].ForeColor = Color.Gray;
                                    item.SubItems[2].ForeColor = Color.Gray;
                                    item.SubItems[3].ForeColor = Color.Gray;
                                    item.SubItems[4].ForeColor = Color.Gray;
                                    item.SubItems[5].ForeColor = Color.Gray;
                                    item.SubItems[6].ForeColor = Color.Gray;
                                }

                                itemList.Add(item);
                            }
                        }
                    }
                }

                ilPrintListView.Items.AddRange(itemList.ToArray());
            }

            // Groups rows by column 0, so documents appear under their workspace display name.
            ilPrintListView.GroupBy(0);
            ilPrintListView.EndUpdate();
            btnDownload.Enabled = ilPrintListView.Items.Count > 0;
        }

        private string GetWorkspaceType(IWorkspace workspace)
        {
            // Checks run from most to least specific and the first match wins: an Arc workspace
            // with HTML view that is also HTML-secured gets the secured label, one with HTML view
            // but not HTML-secured gets the HTML label even when IsSecuredWorkspace is true, and
            // any workspace without ArcEnabled falls through to work_5x whatever its other flags.
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
                return Resources.HtmlEnabledSecuredArcWorkspace.ToString();
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
                return Resources.HtmlEnabledWorkspace.ToString();
            if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
                return Resources.securedarcworkspace.ToString();
            if (workspace.ArcEnabled)
                return Resources.work_arc.ToString();

            return Resources.work_5x.ToString();
        }

        public bool ShowCancelDownload()
        {
            DialogResult result = ILWinMessageBox.Show(Resources.RFD_CancelDownload,
                                                        Resources.DW_ILDownloadWizard,
                                                        MessageBoxButtons.OKCancel,
                                                        MessageBoxIcon.Question);
            // Only OK counts as confirmation; Cancel returns false.
            return result == DialogResult.OK;
        }

        #region WinForm events 

        private void RetryFailedDownload_Load(object sender, EventArgs e)
        {
            // InitForm runs first so the presenter fills the list before the column sizing below.
            if (InitForm != null)
                InitForm(sender, e);

            // Column 3 is collapsed to zero width, with auto-resize turned off so nothing widens
            // it again.
            ilPrintListView.Columns[3].AutoResize(ColumnHeaderAutoResizeStyle.None);
            ilPrintListView.Columns[3].Width = 0;

            // Subscribed only after the initial sizing; from then on any attempt to resize column
            // 3 snaps it back to zero.
            ilPrintListView.ColumnWidthChanged += new ColumnWidthChangedEventHandler(ilPrintListView_ColumnWidthChanged);
        }

        void ilPrintListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (e.ColumnIndex == 3)
                ilPrintListView.Columns[3].Width = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CancelDownloadRetry != null)
            {
                StatusEventArgs args = new StatusEventArgs(true);
                CancelDownloadRetry(sender, args);
                // Status starts true; the presenter turns it false only when the user declines to
                // stop a running retry, and DialogResult.None then keeps the dialog open even
                // though the button's designer DialogResult is Cancel.
                DialogResult = args.Status ? DialogResult.Cancel : DialogResult.None;
            }
        }

        private void ilPrintListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Remove follows the selection only before a retry starts; afterwards it stays
            // disabled as SetButtonsOnJobStart left it.
            if (!m_presenter.IsJobStarted())
                btnRemove.Enabled = ilPrintListView.SelectedItems.Count > 0;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (RemoveItems != null)
            {
                List<IBusinessObject> items = new List<IBusinessObject>();

                // Each selected row's tag is its document entry; the presenter removes these and
                // rebuilds the list through SetTargetList.
                foreach (ListViewItem selectedItem in ilPrintListView.SelectedItems)
                    items.Add(selectedItem.Tag as IBusinessObject);

                RemoveItems(sender, new SelectObjectArg(items));
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (RetryDownload != null)
            {
                StatusEventArgs args = new StatusEventArgs(true);
                RetryDownload(sender, args);

                // The presenter sets Status false after starting the retry so the dialog stays
                // open; it leaves Status true when there is no job or the job is already complete,
                // which lets the same button close the form after completion.
                if (args.Status)
                    Close();
            }
        }

        private void RetryFailedDownload_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user, such as the title-bar button, goes through the same cancel
            // handling, so a running retry is offered for cancellation; other close reasons skip
            // it.
            if (e.CloseReason == CloseReason.UserClosing)
                btnCancel_Click(sender, e);
        }
        #endregion

        #region Windows Form Designer generated code 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanvivio.FileDownloadWizard.DownloadTab.RetryFailedDownload));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.RetryProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblRetryProgressValue = new System.Windows.Forms.Label();
            this.lblCurrentFileName = new System.Windows.Forms.Label();
            this.ilPrintListView = new Lanvivio.FileDownloadWizard.Common.DownloadTargetList();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(602, 271);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Location = new System.Drawing.Point(683, 271);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.TabIndex = 7;
            this.btnDownload.Text = "&Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.AutoSize = true;
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(12, 271);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(106, 23);
            this.btnRemove.TabIndex = 9;
            this.btnRemove.Text = "&Remove Selected";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // RetryProgressBar
            // 
            this.RetryProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RetryProgressBar.Location = new System.Drawing.Point(140, 271);
            this.RetryProgressBar.Name = "RetryProgressBar";
            this.RetryProgressBar.Size = new System.Drawing.Size(214, 23);
            this.RetryProgressBar.TabIndex = 11;
            this.RetryProgressBar.Visible = false;
            // 
            // lblRetryProgressValue
            // 
            this.lblRetryProgressValue.AutoSize = true;
            this.lblRetryProgressValue.Location = new System.Drawing.Point(360, 276);
            this.lblRetryProgressValue.Name = "lblRetryProgressValue";
            this.lblRetryProgressValue.Size = new System.Drawing.Size(0, 13);
            this.lblRetryProgressValue.TabIndex = 12;
            // 
            // lblCurrentFileName
            // 
            this.lblCurrentFileName.AutoSize = true;
            this.lblCurrentFileName.Location = new System.Drawing.Point(140, 252);
            this.lblCurrentFileName.Name = "lblCurrentFileName";
            this.lblCurrentFileName.Size = new System.Drawing.Size(0, 13);
            this.lblCurrentFileName.TabIndex = 13;
            // 
            // ilPrintListView
            // 
            this.ilPrintListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ilPrintListView.Enabled = false;
            this.ilPrintListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ilPrintListView.FullRowSelect = true;
            this.ilPrintListView.Location = new System.Drawing.Point(1, 0);
            this.ilPrintListView.Name = "ilPrintListView";
            this.ilPrintListView.OwnerDraw = true;
            this.ilPrintListView.Size = new System.Drawing.Size(769, 245);
            this.ilPrintListView.TabIndex = 10;
            this.ilPrintListView.UseCompatibleStateImageBehavior = false;
            this.ilPrintListView.View = System.Windows.Forms.View.Details;
            this.ilPrintListView.SelectedIndexChanged += new System.EventHandler(this.ilPrintListView_SelectedIndexChanged);
            // 
            // RetryFailedDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 306);
            this.Controls.Add(this.lblCurrentFileName);
            this.Controls.Add(this.lblRetryProgressValue);
            this.Controls.Add(this.RetryProgressBar);
            this.Controls.Add(this.ilPrintListView);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDownload);
            this.Icon = Lanvivio.FileDownloadWizard.Properties.Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RetryFailedDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Retry Failed Downloads";
            this.Load += new System.EventHandler(this.RetryFailedDownload_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RetryFailedDownload_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
