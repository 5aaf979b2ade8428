/*
 * Shows the documents of a bulk print job as list rows grouped by workspace, and lets the user
 * remove rows, open one, or start printing. It does none of this work itself: it raises events
 * that carry the rows' job entries, and the presenter built in the constructor receives this form
 * as its view. Load hooks the controller's progress events and raises InitForm, then SetTargetList
 * fills the list. While progress runs for this window the form is disabled and a marquee bar
 * shows; closing unhooks those handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.FileDownloadWizard.Common;

namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
    /// <summary>
    /// FileList Form
    /// </summary> 
    public partial class BulkPrintForm : Form, IWizView, IBulkPrintForm
    {
        #region Events
        /// <summary>
        /// Handlers get a StatusEventArgs built with true and can set Status to false, which keeps
        /// the form open in btnPrint_Click.
        /// </summary>
        public event EventHandler<StatusEventArgs> StartPrint;
        /// <summary>
        /// Carries the Tag of every selected row, which SetTargetList sets to an
        /// IBulkJobDocumentEntry.
        /// </summary>
        public event EventHandler<SelectObjectArg> RemoveItems;
        /// <summary>
        /// Raised at the end of Load, after the progress handlers are attached.
        /// </summary>
        public event EventHandler<EventArgs> InitForm;
        /// <summary>
        /// Raised with null event args when the window receives WM_SHOWDW.
        /// </summary>
        public event EventHandler<EventArgs> NewPrint;
        /// <summary>
        /// Carries a single-entry list holding the job entry of the row being viewed.
        /// </summary>
        public event EventHandler<SelectObjectArg> OpenDocument;
        /// <summary>
        /// Raised only after a successful StartPrint and after Close().
        /// </summary>
        public event EventHandler<StatusEventArgs> ClosePrintWizard;
        #endregion

        #region delegates
        /// <summary>
        /// Matches the progress handlers' signature, so they can re-invoke themselves on the UI
        /// thread through Invoke.
        /// </summary>
        delegate void UpdateProgress(object sender, EventArgs e);
        #endregion

        #region workspace types
        /// <summary>
        /// GetWorkspaceType picks one of these five strings for the ninth column of each row.
        /// </summary>
        private const string HTMLENABLED_SECURED_ARC_WORKSPACE = "HtmlEnabledSecuredArcWorkspace";
        private const string HTMLENABLED_WORKSPACE = "HtmlEnabledWorkspace";
        private const string SECURED_ARC_WORKSPACE = "securedarcworkspace";
        private const string WORK_ARC = "work_arc";
        private const string WORK_5X = "work_5x";
        #endregion

        private BulkPrintFormPresenter m_presenter = null;
        /// <summary>
        /// Read by SetTargetList, so set it through IsBulkPrint before the list is filled. When
        /// true, rows show the workspace path instead of the local file path, and "nosave"
        /// documents are not grayed.
        /// </summary>
        private bool m_bulkPrint = false;

        /// <summary>
        /// constructor
        /// </summary>
        public BulkPrintForm()
        {
            // Resources for new CurrentCulture 
            Properties.Resources.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            InitializeComponent();

            // set version number into the titile bar of form
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            String version = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}.{1}.{2}.{3}",
                ver.Major, ver.Minor, ver.Build, ver.Revision);
            this.Text = String.Format(Properties.Resources.BPF_Title, version);

            // Replaces the designer's fixed captions with localized text. SetTargetList overwrites
            // this heading later with a row count.
            labelBulkPrint.Text = Properties.Resources.BPF_InitList;
            btnRemove.Text = Properties.Resources.BPF_RemoveItems;
            btnCancel.Text = Properties.Resources.BFP_Cancel;
            btnPrint.Text = Properties.Resources.BFP_Print;
            labelTotalSize.Text = Properties.Resources.BPF_TotalSize;

            // Created last, so the presenter gets a form whose controls already exist.
            m_presenter = new BulkPrintFormPresenter(this);
        }

        /// <summary>
        /// Property Presenter : public BaseWizPresenter Presenter
        /// </summary>
        public BaseWizPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// Property IsBulkPrint: public bool IsBulkPrint
        /// </summary>
        public bool IsBulkPrint
        {
            // Write-only; only this class reads the backing field.
            set { m_bulkPrint = value; }
        }

        //! //////////////////////////////////////////////////////////////
        //! METHODS
        //! //////////////////////////////////////////////////////////////

        /// <summary>
        /// void SetTargetList
        /// this method will be called from Presenter when source items will be initialize 
        /// target item is a list of docuemnt to print for bulk print
        /// items is a list of IBulkJobEntry
        /// </summary>
        /// <param name="items"></param>
        public void SetTargetList(IList<IBulkJobEntry> items)
        {
            // Cancel and the list become usable. Remove waits for a selection, and Print waits
            // until at least one row has been added.
            btnCancel.Enabled = true;
            btnRemove.Enabled = false;
            btnPrint.Enabled = false;
            ilPrintListView.Enabled = true;

            // Rows are gathered here and added in one AddRange between BeginUpdate and EndUpdate.
            List<ListViewItem> ltemItems = new List<ListViewItem>();

            ilPrintListView.BeginUpdate();
            ilPrintListView.Items.Clear();
            long totalSize = 0;
            // With null items the list stays empty, the total shows the formatted value of 0 bytes
            // and Print stays disabled.
            if (items != null)
            {
                string workspaceType = string.Empty;

                foreach (IBulkJobEntry item in items)
                {
                    // Job entries without a document list are skipped before their workspace is
                    // touched.
                    if (item.Documents == null)
                        continue;

                    // Computed once per job entry and shared by all of its rows.
                    workspaceType = GetWorkspaceType(item.Workspace);
                    item.Workspace.SetAssetLocation();

                    IDocument document;
                    foreach (IBulkJobDocumentEntry _jobEntry in item.Documents)
                    {
                        document = _jobEntry.Document;
                        if (document != null)
                        {
                            string encrTxt = "";
                            bool isDRMProtected = false;
                            // The value is lower-cased before matching. "nosavenoprint" always
                            // grays the row; "nosave" grays it only outside bulk print mode.
                            // "none", any other value, or an empty value leaves the row normal
                            // with an empty third column.
                            if (!string.IsNullOrEmpty(document.PDFProtection))
                                switch (document.PDFProtection.ToLower())
                                {
                                    case "nosavenoprint":
                                        encrTxt = "doc_print_protect";
                                        isDRMProtected = true;
                                        break;
                                    case "nosave":
                                        encrTxt = "doc_protected";
                                        isDRMProtected = !m_bulkPrint;
                                        break;
                                    case "none":
                                    default:
                                        encrTxt = "";
                                        break;
                                }

                            string size = CommonUtilities.BytesToString(document.Size);
                            // Every document with a non-null Document is added to the total,
                            // including grayed ones.
                            totalSize += document.Size;
                            string view = string.Empty;
                            // The view column stays empty for the "Placeholder" display type,
                            // matched case-insensitively.
                            if (string.Compare(document.DisplayType, "Placeholder", true) != 0)
                                view = Properties.Resources.DTL_View;

                            // Column order matters: ListViewItemComparer reads column 4 as a
                            // dotted index and column 7 as a size whose text before a space is a
                            // number. Column 0, the workspace name, is the one passed to GroupBy.
                            ListViewItem lvitem = new ListViewItem(
                                new string[]
                            {
                                item.Workspace.DisplayName,
                                CommonWizData.GetImgResource(document.DisplayType),
                                encrTxt,
                                view,
                                document.Indexer.Index,
                                document.getName(),
                                m_bulkPrint ? document.WorkspacePath : _jobEntry.LocalFilePath,
                                size,
                                workspaceType
                            }, -1);
                            // btnRemove_Click and ilPrintListView_ViewDocument read the entry back
                            // from the Tag.
                            lvitem.Tag = _jobEntry;

                            // Only the first seven columns turn gray; the size and workspace type
                            // columns keep their color.
                            if (isDRMProtected)
                            {
                                lvitem.ToolTipText = Properties.Resources.SIT_DRMProtected;
                                lvitem.SubItems[0].ForeColor = Color.Gray;
                                lvitem.SubItems[1].ForeColor = Color.Gray;
                                lvitem.SubItems[2].ForeColor = Color.Gray;
                                lvitem.SubItems[3].ForeColor = Color.Gray;
                                lvitem.SubItems[4].ForeColor = Color.Gray;
                                lvitem.SubItems[5].ForeColor = Color.Gray;
                                lvitem.SubItems[6].ForeColor = Color.Gray;
                            }

                            ltemItems.Add(lvitem);
                        }
                    }
                }

                ilPrintListView.Items.AddRange(ltemItems.ToArray());
            }

            textTotalSize.Text = CommonUtilities.BytesToString(totalSize);
            // Called with column 0, the workspace display name.
            ilPrintListView.GroupBy(0);
            ilPrintListView.EndUpdate();
            // Print is enabled only when at least one row was added.
            btnPrint.Enabled = (ilPrintListView.Items.Count > 0);

            // Shows the number of rows added, not the number of job entries.
            labelBulkPrint.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.BPF_TitleNote,
                ilPrintListView.Items.Count);
        }

        /// <summary>
        /// Checks run from most to least specific, and a workspace without ArcEnabled always gets
        /// WORK_5X. For example, ArcEnabled with HTML view but without the secured HTML flag gives
        /// HTMLENABLED_WORKSPACE, even when IsSecuredWorkspace is true, because that check comes
        /// first.
        /// </summary>
        private string GetWorkspaceType(IWorkspace workspace)
        {
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace
                && workspace.IsHTMLViewEnabledSecuredWorkspace)
            {
                return HTMLENABLED_SECURED_ARC_WORKSPACE;
            }
            else if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
            {
                return HTMLENABLED_WORKSPACE;
            }
            else if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
            {
                return SECURED_ARC_WORKSPACE;
            }
            else if (workspace.ArcEnabled)
            {
                return WORK_ARC;
            }
            else
            {
                return WORK_5X;
            }
        }

        /// <summary>
        /// void WndProc()
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {

            // Restores the window and brings it to the front before raising NewPrint. base.WndProc
            // still runs for this message as for every other one.
            if (m.Msg == Win32NativeMethods.WM_SHOWDW)
            {

                Win32NativeMethods.ShowWindow(Handle, Win32NativeMethods.WindowShowStyle.ShowNormal);
                Win32NativeMethods.SetForegroundWindow(Handle);
                if (NewPrint != null)
                    NewPrint(this, null);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// void btnPrint_Click()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {

            //start print
            StatusEventArgs stat = new StatusEventArgs(true);
            if (StartPrint != null)
                StartPrint(sender, stat);

            // On failure the form stays open and ClosePrintWizard is not raised.
            if (!stat.Status) return; // if error occured

            // close form
            // you must to CLOSE form AFTER to call StartPrint event 
            Close();

            // post closing event
            // it needs to remove all items from Bulk Print Form and close it
            if (ClosePrintWizard != null)
                ClosePrintWizard(sender, stat);
        }

        /// <summary>
        /// void btnRemove_Click()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e)
        {

            // Without a subscriber the selection is not collected at all.
            if (RemoveItems != null)
            {

                List<IBusinessObject> selItems = new List<IBusinessObject>();
                // Each Tag is cast with "as", so a Tag that is not an IBusinessObject goes in as
                // null.
                foreach (ListViewItem _item in ilPrintListView.SelectedItems)
                    selItems.Add(_item.Tag as IBusinessObject);

                RemoveItems(sender, new SelectObjectArg(selItems));
            }
        }

        /// <summary>
        /// void ilPrintListView_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ilPrintListView_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Keeps Remove enabled only while at least one row is selected.
            btnRemove.Enabled = (ilPrintListView.SelectedItems.Count > 0);
        }

        /// <summary>
        /// void BulkPrintForm_Load()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BulkPrintForm_Load(object sender, System.EventArgs e)
        {

            // a Download Dialog reference
            if (AbstractController.getInstance() != null)
            {

                // Register Start/Finish Progress Events
                AbstractController.m_instance.StartProgress += new EventHandler<EventArgs>(OnStartProgress);
                // getInstance() is only used as a null check; the subscription goes through the
                // m_instance field. OnFormClosed removes these same two handlers.
                AbstractController.m_instance.FinishProgress += new EventHandler<EventArgs>(OnFinishProgress);

            }

            // Raised after subscribing, so progress events raised while the form initializes
            // already reach it.
            if (InitForm != null)
                InitForm(sender, e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The form runs inside the client, whose controller outlives it.
            if (AbstractController.getInstance() != null)
            {
                // Pairs with the subscriptions in Load, so the controller no longer calls into the
                // closed form.
                AbstractController.m_instance.StartProgress -= OnStartProgress;
                AbstractController.m_instance.FinishProgress -= OnFinishProgress;
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// void btnCancel_Click()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without raising StartPrint or ClosePrintWizard.
            Close();
        }

        /// <summary>
        /// void ilPrintListView_ViewDocument()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ilPrintListView_ViewDocument(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            IBulkJobDocumentEntry bulkEntry = e.Item.Tag as IBulkJobDocumentEntry;
            if (OpenDocument != null)
            {
                // The entry is wrapped in a one-item list, because SelectObjectArg only holds
                // lists.
                SelectObjectArg arg = new SelectObjectArg(new List<IBusinessObject>() { bulkEntry });

                // The wait cursor stays on while the OpenDocument handlers run synchronously.
                this.Cursor = Cursors.WaitCursor;
                OpenDocument(sender, arg);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// void OnStartProgress()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartProgress(object sender, EventArgs e)
        {

            // The controller may raise this on another thread. Invoke runs the handler again on
            // the UI thread and blocks until it finishes; the early return keeps the original call
            // from touching controls.
            if (InvokeRequired)
            {

                Invoke(new UpdateProgress(OnStartProgress), sender, e);
                return;
            }

            // Progress raised by another window is ignored; a null sender or this form as sender
            // counts as this window.
            if (sender != null && sender != this) return;  // only for this window

            // The whole form is disabled while the marquee bar shows, which blocks input to every
            // control.
            Enabled = false;
            progressBar.Value = 0;
            progressBar.Visible = true;

        }

        /// <summary>
        /// void OnFinishProgress()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFinishProgress(object sender, EventArgs e)
        {

            if (InvokeRequired)
            {

                Invoke(new UpdateProgress(OnFinishProgress), sender, e);
                return;
            }

            // Uses the same filter as OnStartProgress, so only start and finish events from the
            // same source pair up.
            if (sender != null && sender != this) return;  // only for this window

            progressBar.Visible = false;
            // Re-enables the form only after the bar is hidden.
            Enabled = true;
        }

        /// <summary>
        /// bool ShowSuspiciousWarningMessage()
        /// </summary>
        /// <returns></returns>
        public bool ShowSuspiciousWarningMessage()
        {
            // Returns true only when the dialog reports OK, which is the first of the two custom
            // button captions passed in.
            return (Client.BaseUI.Messaging.ILWinMessageBox.Show(Properties.Resources.SIT_SuspiciousFiles_Message,
               Properties.Resources.SIT_SuspiciousFiles_Caption, MessageBoxButtons.OKCancel,
               MessageBoxIcon.Warning,
               new string[] { Properties.Resources.SIT_SuspiciousFiles_ContinueButton,
                Properties.Resources.SIT_SuspiciousFiles_CancelButton }) == DialogResult.OK);
        }
    }
}
