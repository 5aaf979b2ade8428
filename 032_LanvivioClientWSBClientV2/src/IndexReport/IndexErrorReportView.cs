/*
 * Shows a modal dialog that lists workspace items to be renamed to meet indexing rules, with each
 * item's old name, new name and reason in a tree list bound to the caller's ArrayList. A caller
 * builds the view with a workspace and calls ShowReport, which fills the summary labels and shows
 * the dialog. ShowReport returns true only when the dialog closes with OK, which the Accept
 * Changes button supplies. On load the form adds its tree images and swaps designer texts for
 * localized resources. Both buttons that save export the tree list to an Excel file, and export
 * failures are logged and reported in a message box rather than rethrown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;

namespace Lanvivio.Client.WSBClientV2.IndexReport
{
    public class IndexErrorReportView : XtraForm, IIndexErrorReportView, IView
    {
        /// <summary>
        /// Source of DisplayName, used both in the count message and in every generated report file
        /// name.
        /// </summary>
        private IWorkspace m_workspace;
        /// <summary>
        /// Built in the constructor with this view and the workspace, and exposed read-only through
        /// Presenter.
        /// </summary>
        private IndexErrorReportViewPresenter presenter;

        private IContainer components;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private LabelControl labelControl_ClickAcceptChanges;
        private LabelControl labelControl_IndexErrorCounttext;
        private LabelControl labelControl_Folders;
        private LabelControl labelControl_Publications;
        private LabelControl labelControl_attachments;
        private TreeList treeList1_IndexErrorReport;
        private ImageCollection imageCollection1;
        private TreeListColumn Item;
        private TreeListColumn Renamed;
        private TreeListColumn Reason;
        private CheckEdit checkEdit_ShowReason;
        private SimpleButton simpleButton_SaveLog;
        private SimpleButton simpleButton_AcceptChanges;
        private SimpleButton simpleButton_Cancel;

        public IndexErrorReportView(IWorkspace workspace)
        {
            // Creates the controls before anything touches them, since ShowReport and the Load
            // handler write straight into these fields.
            InitializeComponent();

            // The presenter receives this view, so it exists for the whole life of the form.
            presenter = new IndexErrorReportViewPresenter(this, workspace);
            m_workspace = workspace;
        }

        public IndexErrorReportViewPresenter Presenter
        {
            get { return presenter; }
        }

        /// <summary>
        /// Binds indexErrorList directly as the tree list's data source, so its elements need
        /// OldName, NewName and Reason properties to fill the three columns. Each count label reads
        /// as the number, a space, then resource text; for example folders = 3 gives "3 " followed
        /// by IER_Folders. Returns false for Cancel, Esc or closing the window, and true only for
        /// DialogResult.OK.
        /// </summary>
        public bool ShowReport(Control parent, ArrayList indexErrorList, int folders, int pubs, int attachments)
        {
            this.treeList1_IndexErrorReport.DataSource = indexErrorList;
            this.labelControl_attachments.Text = attachments + " " + Resources.IER_Attachments;
            this.labelControl_Folders.Text = folders + " " + Resources.IER_Folders;
            this.labelControl_Publications.Text = pubs + " " + Resources.IER_Publications;
            // The resource format string receives the list count as argument 0 and the workspace
            // display name as argument 1, formatted with the current culture.
            this.labelControl_IndexErrorCounttext.Text = String.Format(
                                                System.Globalization.CultureInfo.CurrentCulture, 
                                                Resources.IER_RenameComplyIndexingRule, 
                                                indexErrorList.Count, 
                                                m_workspace.DisplayName);
             // Resets the window state before the modal display so the dialog opens at its
             // designed size.
             WindowState = FormWindowState.Normal;

            if (DialogResult.OK == ShowDialog(parent))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Appends images in a fixed order after any images already loaded from the designer's
        /// image stream; the tree list picks images by index through SelectImageList, so reordering
        /// or inserting lines here shifts which picture each index shows. Called from the Load
        /// handler; calling it a second time would append every image again.
        /// </summary>
        public void PupulateImageCollection()
        {
            //Workspace from Database
            imageCollection1.AddImage(Resources.Workspace5x);

            //Arc  Workspace
            imageCollection1.AddImage(Resources.WorkspaceArc);

            //Secured Arc Workspace
            imageCollection1.AddImage(Resources.securedarcworkspace);

            //Publication
            imageCollection1.AddImage(Resources.Publication);

            //Deleted Publication
            imageCollection1.AddImage(Resources.PublicationDelete);

            //New Folder
            imageCollection1.AddImage(Resources.NewPlaceholder);

            //Folder
            imageCollection1.AddImage(Resources.FolderClosed);

            //Open Folder
            imageCollection1.AddImage(Resources.FolderOpen);

            //Deleted Folder
            imageCollection1.AddImage(Resources.FolderClosedDelete);

            //Deleted Open Folder
            imageCollection1.AddImage(Resources.FolderOpenDelete);

            //SharePoint Node
            imageCollection1.AddImage(Resources.sharepoint_icon);

            //Audio document
            imageCollection1.AddImage(Resources.AudioDoc);

            //Image document
            imageCollection1.AddImage(Resources.ImageDoc);

            //Text document
            imageCollection1.AddImage(Resources.TextDoc);

            //Video document
            imageCollection1.AddImage(Resources.VideoDoc);

            //Zip document
            imageCollection1.AddImage(Resources.ZipDoc);

            //Excel document
            imageCollection1.AddImage(Resources.ExcelDoc);

            //Flash document
            imageCollection1.AddImage(Resources.FlashDoc);

            //Pdf document
            imageCollection1.AddImage(Resources.PdfDoc);

            //PowerPoint document
            imageCollection1.AddImage(Resources.PowerPtDoc);

            //Project document
            imageCollection1.AddImage(Resources.ProjectDoc);

            //Visio document
            imageCollection1.AddImage(Resources.VisioDoc);

            //Word document
            imageCollection1.AddImage(Resources.WordDoc);

            //Xml document
            imageCollection1.AddImage(Resources.XmlDoc);

            //Unknown document
            imageCollection1.AddImage(Resources.Document);

            //Web Enabled Workspace
            imageCollection1.AddImage(Resources.HtmlEnabledWorkspace);

            //Web Enabled Arc Workspace
            imageCollection1.AddImage(Resources.HtmlEnabledSecuredArcWorkspace);

        }

        /// <summary>
        /// On form load event, populate the image collection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndexErrorReportView_Load(object sender, EventArgs e)
        {
            // Load fires on first display, after ShowReport has already bound the data and set the
            // count labels.
            PupulateImageCollection();

            //Assign Localized resources - Load from resx file
            labelControl_ClickAcceptChanges.Text = Resources.IER_ClickAcceptChanges;
            simpleButton_AcceptChanges.Text = Resources.IER_AcceptChanges;
            simpleButton_Cancel.Text = Resources.IER_Cancel;
            simpleButton_SaveLog.Text = Resources.IER_SaveLog;
            checkEdit_ShowReason.Text = Resources.IER_ReasonForRenaming;
            this.Text = Resources.IER_LanviVioWorkspaceBuilder;

            //Assign Localized resources - Dynamic Tree list column names
            Item.Caption = Resources.IER_ColItem;
            // Overwrites the designer captions; the FieldName bindings set in InitializeComponent
            // are left unchanged.
            Renamed.Caption = Resources.IER_ColRenamed;
            Reason.Caption = Resources.IER_ColReason;
        }

        /// <summary>
        /// Clicking on Accept Changes Button will save the report as an Excel
        /// file in the current directory. The name of the file is
        /// lanvivio_[WorkspaceName]_[datetimestamp]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton_AcceptChanges_Click(object sender, EventArgs e)
        {
            // Temp code - To save as excel file
            try
            {
               
                // Builds the same file name as the Save Log handler, but always writes to the
                // current working directory without asking.
                string cleanWorkspaceName = m_workspace.DisplayName;

                //Remove invalid characters from workspace name
                cleanWorkspaceName = CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(cleanWorkspaceName);

                // "hh" is a 12-hour hour field and the pattern has no AM/PM marker, so the stamp
                // carries month, day, year and clock time only.
                string datetimestamp = DateTime.Now.ToString("MM.dd.yyyy-hh.mm.ss", System.Globalization.CultureInfo.CurrentCulture);

                // IER_FileName receives the current directory, the cleaned workspace name and the
                // stamp as arguments 0, 1 and 2.
                string filepath = string.Format(
                            System.Globalization.CultureInfo.CurrentCulture,
                             Resources.IER_FileName,
                            Environment.CurrentDirectory,
                             cleanWorkspaceName,
                             datetimestamp);

                // Runs inside the Click event; because the button's DialogResult is OK, the dialog
                // still closes with OK even when this export throws and the catch below reports
                // it.
                PrintHelper.ExportToXls(this.treeList1_IndexErrorReport, filepath);
            }

            catch (Exception ex)
            {
                // Logs first, then shows the inner exception's message after the generic text when
                // one exists, otherwise just the generic text.
                ILCException.HandleException(ex, LogMessageType.SYSTEM_ERROR);

                if (ex.InnerException != null)
                    ILMessageBox.Show(
                            this,
                            Resources.IER_UnableToSaveReport + " " + ex.InnerException.Message,
                            ILResources.ILWorkspaceBuilder,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                else
                    ILMessageBox.Show(this, Resources.IER_UnableToSaveReport, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Toggle display of reason column for renaming based on checkbox state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEdit_ShowReason_CheckedChanged(object sender, EventArgs e)
        {
            // A VisibleIndex of -1 hides the column and 2 puts it back as the third column after
            // Item and Renamed. The checkbox starts checked, so the column is visible by default.
            this.treeList1_IndexErrorReport.Columns["Reason"].VisibleIndex = this.checkEdit_ShowReason.Checked ? 2 : -1;
        }


        /// <summary>
        /// Clicking on save log will save the report as an XLS file on a location chosen by the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton_SaveLog_Click(object sender, EventArgs e)
        {
            // Temp code - To save as excel file
            try
            {
                // Derive filename as lanvivio_<workspacename>_<datetime stamp>
                string cleanWorkspaceName = m_workspace.DisplayName;

                // Remove invalid characters from workspace name
                cleanWorkspaceName = CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(cleanWorkspaceName);

                string datetimestamp = DateTime.Now.ToString("MM.dd.yyyy-hh.mm.ss", System.Globalization.CultureInfo.CurrentCulture);

                // Offered only as the dialog's suggested file name; the user's choice in the
                // dialog decides the real path.
                string defaultFilename = string.Format(
                           System.Globalization.CultureInfo.CurrentCulture,
                           Resources.IER_FileName,
                           Environment.CurrentDirectory,
                           cleanWorkspaceName,
                           datetimestamp);

                // Stays empty when the user's path can't be resolved, which makes the export block
                // below skip.
                string fileNameWithPath = string.Empty;

                // Fetch filename to export
                try
                {
                    SaveFileDialog dlgSaveFile = new SaveFileDialog();
                    dlgSaveFile.Reset();

                    // The filter comes from the shared TOC_Filter resource string, and FilterIndex
                    // 0 with RestoreDirectory keeps the app's working directory unchanged after
                    // the dialog closes.
                    dlgSaveFile.Filter = ILResources.GetString("TOC_Filter");
                    dlgSaveFile.FilterIndex = 0;
                    dlgSaveFile.RestoreDirectory = true;

                    dlgSaveFile.FileName = defaultFilename;
                    // With name validation off, the dialog returns the typed name as is, and
                    // GetFullPathIO below does the resolving.
                    dlgSaveFile.ValidateNames = false;
                   
                    // Cancelling the dialog ends the handler with nothing exported.
                    if (dlgSaveFile.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    try
                    {
                        // On NotSupportedException the handler shows an error and calls itself to
                        // reopen the dialog. That nested call runs a complete save attempt; when
                        // it returns, this call continues with fileNameWithPath still empty and so
                        // exports nothing more.
                        fileNameWithPath = CommonUtilities.GetFullPathIO(dlgSaveFile.FileName);
                    }
                    catch (NotSupportedException)
                    {
                        ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"), Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.simpleButton_SaveLog_Click(sender, e);
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure while choosing the file is logged with the default log
                    // type and ends the handler.
                    ILCException.HandleException(ex);
                    ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!string.IsNullOrEmpty(fileNameWithPath))
                {
                    string exportFilename = fileNameWithPath;
                    bool isLongPath = false;

                    //Export to Excel will currently fail for long paths. Until the migration from XLS to XLSX, this work around will be used.
                    if (CommonUtilities.IsLongPathExcel(fileNameWithPath))
                    {
                        // The temporary file keeps the chosen file's extension, taken through the
                        // LongPaths Path alias imported at the top.
                        exportFilename = CommonUtilities.GetTempFileName(Path.GetExtension(fileNameWithPath));
                        isLongPath = true;
                    }

                    // Opens with FileMode.Create, which replaces an existing file. If ExportToXls
                    // throws, Close is skipped and the outer catch reports the error.
                    Stream exportStream = File.Open(exportFilename, FileMode.Create);
                    PrintHelper.ExportToXls(this.treeList1_IndexErrorReport, exportStream);
                    exportStream.Close();

                    if (isLongPath)
                    {
                        // Runs only after the stream is closed, moving the finished temporary file
                        // to the user's long path.
                        CommonUtilities.MoveLongFile(exportFilename, fileNameWithPath);
                    }
                }
            }

            catch (Exception ex)
            {
                // Same reporting as the Accept Changes handler: log as SYSTEM_ERROR, then show the
                // message, adding the inner exception text when present.
                ILCException.HandleException(ex, LogMessageType.SYSTEM_ERROR);

                if (ex.InnerException != null)
                    ILMessageBox.Show(
                            this,
                            Resources.IER_UnableToSaveReport + " " + ex.InnerException.Message,
                            ILResources.ILWorkspaceBuilder,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                else
                    ILMessageBox.Show(this, Resources.IER_UnableToSaveReport, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Marks a dragged column invalid when its drop target index is negative, so columns can't
        /// be dragged out of the header. Together with AllowMove = false, this leaves the Show
        /// Reasons checkbox as the only thing that hides a column.
        /// </summary>
        private void treeList1_IndexErrorReport_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if ((e.DragObject is TreeListColumn) && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        /// <summary>
        /// components owns imageCollection1, so disposing it also frees the tree list images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the three columns bind to OldName, NewName and Reason, the tree list is
        /// read-only with no expand buttons or root lines, Enter maps to Accept Changes (OK), Esc
        /// maps to Cancel, and the Reason checkbox starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IndexErrorReportView));
            this.panelControl1 = new PanelControl();
            this.treeList1_IndexErrorReport = new TreeList();
            this.Item = new TreeListColumn();
            this.Renamed = new TreeListColumn();
            this.Reason = new TreeListColumn();
            this.imageCollection1 = new ImageCollection(this.components);
            this.panelControl2 = new PanelControl();
            this.labelControl_Folders = new LabelControl();
            this.labelControl_Publications = new LabelControl();
            this.labelControl_attachments = new LabelControl();
            this.labelControl_ClickAcceptChanges = new LabelControl();
            this.labelControl_IndexErrorCounttext = new LabelControl();
            this.checkEdit_ShowReason = new CheckEdit();
            this.simpleButton_SaveLog = new SimpleButton();
            this.simpleButton_AcceptChanges = new SimpleButton();
            this.simpleButton_Cancel = new SimpleButton();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.treeList1_IndexErrorReport)).BeginInit();
            ((ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.checkEdit_ShowReason.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // panelControl1
            //
            this.panelControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelControl1.Controls.Add(this.treeList1_IndexErrorReport);
            this.panelControl1.Location = new Point(0, 72);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(764, 316);
            this.panelControl1.TabIndex = 6;
            //
            // treeList1_IndexErrorReport
            //
            this.treeList1_IndexErrorReport.Columns.AddRange(new TreeListColumn[] {
                this.Item,
                this.Renamed,
                this.Reason});
            this.treeList1_IndexErrorReport.Dock = DockStyle.Fill;
            this.treeList1_IndexErrorReport.Location = new Point(2, 2);
            this.treeList1_IndexErrorReport.Name = "treeList1_IndexErrorReport";
            this.treeList1_IndexErrorReport.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeList1_IndexErrorReport.OptionsBehavior.Editable = false;
            this.treeList1_IndexErrorReport.OptionsMenu.EnableColumnMenu = false;
            this.treeList1_IndexErrorReport.OptionsMenu.EnableFooterMenu = false;
            this.treeList1_IndexErrorReport.OptionsPrint.PrintTree = false;
            this.treeList1_IndexErrorReport.OptionsPrint.PrintTreeButtons = false;
            this.treeList1_IndexErrorReport.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1_IndexErrorReport.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList1_IndexErrorReport.OptionsView.ShowButtons = false;
            this.treeList1_IndexErrorReport.OptionsView.ShowFocusedFrame = false;
            this.treeList1_IndexErrorReport.OptionsView.ShowIndicator = false;
            this.treeList1_IndexErrorReport.OptionsView.ShowRoot = false;
            this.treeList1_IndexErrorReport.SelectImageList = this.imageCollection1;
            this.treeList1_IndexErrorReport.Size = new Size(760, 312);
            this.treeList1_IndexErrorReport.TabIndex = 0;
            this.treeList1_IndexErrorReport.DragObjectOver += new DragObjectOverEventHandler(this.treeList1_IndexErrorReport_DragObjectOver);
            //
            // Item
            //
            this.Item.Caption = "Item";
            this.Item.FieldName = "OldName";
            this.Item.Name = "Item";
            this.Item.OptionsColumn.AllowMove = false;
            this.Item.Visible = true;
            this.Item.VisibleIndex = 0;
            this.Item.Width = 92;
            //
            // Renamed
            //
            this.Renamed.Caption = "Renamed";
            this.Renamed.FieldName = "NewName";
            this.Renamed.Name = "Renamed";
            this.Renamed.OptionsColumn.AllowMove = false;
            this.Renamed.Visible = true;
            this.Renamed.VisibleIndex = 1;
            //
            // Reason
            //
            this.Reason.Caption = "Reason";
            this.Reason.FieldName = "Reason";
            this.Reason.Name = "Reason";
            this.Reason.OptionsColumn.AllowMove = false;
            this.Reason.Visible = true;
            this.Reason.VisibleIndex = 2;
            //
            // imageCollection1
            //
            this.imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            //
            // panelControl2
            //
            this.panelControl2.BorderStyle = BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl_Folders);
            this.panelControl2.Controls.Add(this.labelControl_Publications);
            this.panelControl2.Controls.Add(this.labelControl_attachments);
            this.panelControl2.Controls.Add(this.labelControl_ClickAcceptChanges);
            this.panelControl2.Controls.Add(this.labelControl_IndexErrorCounttext);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(764, 66);
            this.panelControl2.TabIndex = 7;
            //
            // labelControl_Folders
            //
            this.labelControl_Folders.Location = new Point(128, 48);
            this.labelControl_Folders.Name = "labelControl_Folders";
            this.labelControl_Folders.Size = new Size(35, 13);
            this.labelControl_Folders.TabIndex = 9;
            this.labelControl_Folders.Text = "Folders";
            //
            // labelControl_Publications
            //
            this.labelControl_Publications.Location = new Point(307, 48);
            this.labelControl_Publications.Name = "labelControl_Publications";
            this.labelControl_Publications.Size = new Size(56, 13);
            this.labelControl_Publications.TabIndex = 10;
            this.labelControl_Publications.Text = "Publications";
            //
            // labelControl_attachments
            //
            this.labelControl_attachments.Location = new Point(549, 48);
            this.labelControl_attachments.Name = "labelControl_attachments";
            this.labelControl_attachments.Size = new Size(61, 13);
            this.labelControl_attachments.TabIndex = 11;
            this.labelControl_attachments.Text = "Attachments";
            //
            // labelControl_ClickAcceptChanges
            //
            this.labelControl_ClickAcceptChanges.Location = new Point(5, 25);
            this.labelControl_ClickAcceptChanges.Name = "labelControl_ClickAcceptChanges";
            this.labelControl_ClickAcceptChanges.Size = new Size(381, 13);
            this.labelControl_ClickAcceptChanges.TabIndex = 1;
            this.labelControl_ClickAcceptChanges.Text = "Click accept changes to rename hte items listed below and open the  workspace";
            //
            // labelControl_IndexErrorCounttext
            //
            this.labelControl_IndexErrorCounttext.Location = new Point(5, 7);
            this.labelControl_IndexErrorCounttext.Name = "labelControl_IndexErrorCounttext";
            this.labelControl_IndexErrorCounttext.Size = new Size(364, 13);
            this.labelControl_IndexErrorCounttext.TabIndex = 0;
            this.labelControl_IndexErrorCounttext.Text = "Four items in  workspace must be renamed to comply with the indexing rules";
            //
            // checkEdit_ShowReason
            //
            this.checkEdit_ShowReason.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkEdit_ShowReason.EditValue = true;
            this.checkEdit_ShowReason.Location = new Point(141, 403);
            this.checkEdit_ShowReason.Name = "checkEdit_ShowReason";
            this.checkEdit_ShowReason.Properties.Caption = "Show reasons for renaming";
            this.checkEdit_ShowReason.Size = new Size(207, 19);
            this.checkEdit_ShowReason.TabIndex = 11;
            this.checkEdit_ShowReason.CheckedChanged += new EventHandler(this.checkEdit_ShowReason_CheckedChanged);
            //
            // simpleButton_SaveLog
            //
            this.simpleButton_SaveLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.simpleButton_SaveLog.Location = new Point(11, 401);
            this.simpleButton_SaveLog.Name = "simpleButton_SaveLog";
            this.simpleButton_SaveLog.Size = new Size(75, 23);
            this.simpleButton_SaveLog.TabIndex = 9;
            this.simpleButton_SaveLog.Text = "Save log...";
            this.simpleButton_SaveLog.Click += new EventHandler(this.simpleButton_SaveLog_Click);
            //
            // simpleButton_AcceptChanges
            //
            this.simpleButton_AcceptChanges.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_AcceptChanges.DialogResult = DialogResult.OK;
            this.simpleButton_AcceptChanges.Location = new Point(546, 401);
            this.simpleButton_AcceptChanges.Name = "simpleButton_AcceptChanges";
            this.simpleButton_AcceptChanges.Size = new Size(111, 23);
            this.simpleButton_AcceptChanges.TabIndex = 8;
            this.simpleButton_AcceptChanges.Text = "Accept Changes";
            this.simpleButton_AcceptChanges.Click += new EventHandler(this.simpleButton_AcceptChanges_Click);
            //
            // simpleButton_Cancel
            //
            this.simpleButton_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_Cancel.DialogResult = DialogResult.Cancel;
            this.simpleButton_Cancel.Location = new Point(673, 401);
            this.simpleButton_Cancel.Name = "simpleButton_Cancel";
            this.simpleButton_Cancel.Size = new Size(75, 23);
            this.simpleButton_Cancel.TabIndex = 10;
            this.simpleButton_Cancel.Text = "Cancel";
            //
            // IndexErrorReportView
            //
            this.AcceptButton = this.simpleButton_AcceptChanges;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.simpleButton_Cancel;
            this.ClientSize = new Size(764, 434);
            this.Controls.Add(this.checkEdit_ShowReason);
            this.Controls.Add(this.simpleButton_SaveLog);
            this.Controls.Add(this.simpleButton_AcceptChanges);
            this.Controls.Add(this.simpleButton_Cancel);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(650, 400);
            this.Name = "IndexErrorReportView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "IndexErrorReportView";
            this.Load += new EventHandler(this.IndexErrorReportView_Load);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.treeList1_IndexErrorReport)).EndInit();
            ((ISupportInitialize)(this.imageCollection1)).EndInit();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((ISupportInitialize)(this.checkEdit_ShowReason.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
