using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Ilr = Lanvivio.Common.ILResources.ILResources;

namespace Lanvivio.Client.WSBClientV2.TableOfContents
{
    /// <summary>
    /// Table of Contents view.
    /// </summary>
    public partial class TableOfContentsView : BaseProgressNotificationForm, ITableOfContentsView
    {
        /// <summary>
        /// Number of bytes in a kilobyte.
        /// </summary>
        private const long ONE_KB = 1024L;
        /// <summary>
        /// Number of bytes in a megabyte.
        /// </summary>
        private const long ONE_MB = 1048576L;

        /// <summary>
        /// Title column.
        /// </summary>
        TreeListColumn m_titleCol;
        /// <summary>
        /// Workspace name.
        /// </summary>
        string m_workspaceName;
        /// <summary>
        /// Presenter.
        /// </summary>
        private readonly TableOfContentsViewPresenter presenter;
        // Private info on whether we dealing with arc or original workspace
        private bool isArcWorkspace;
        /// <summary>
        /// Full path of the file the table of contents is exported to.
        /// </summary>
        private string exportFileName;
        /// <summary>
        /// Number of copies chosen in the print dialog.
        /// </summary>
        private short NumCopies = 1;
        /// <summary>
        /// Worker performing the export.
        /// </summary>
        private BackgroundWorker bwExport = new BackgroundWorker();

        /// <summary>
        /// Initializes a new instance of the <see cref="TableOfContentsView"/> class.
        /// </summary>
        public TableOfContentsView()
        {
            InitializeComponent();
            presenter = new TableOfContentsViewPresenter(this);
            populateImageCollection();
            indexToolStripMenuItem.Text = Resources.TOC_IndexNumber;
            titleToolStripMenuItem.Text = Resources.TOC_Title;
            actionToolStripMenuItem.Text = Resources.TOC_Action;
            sizeToolStripMenuItem.Text = Resources.TOC_SizeKB;
            dateUpdatedToolStripMenuItem.Text = Resources.TOC_DateUpdated;
            declarationToolStripMenuItem.Text = Resources.TOC_Declaration;
            effectiveDateToolStripMenuItem.Text = Resources.TOC_EffectiveDate;
            typeToolStripMenuItem.Text = Resources.TOC_Type;
            bwExport.DoWork += bwExport_DoWork;
            bwExport.RunWorkerCompleted += bwExport_RunWorkerCompleted;
        }

        /// <summary>
        /// Gets the presenter of this view.
        /// </summary>
        public TableOfContentsViewPresenter Presenter
        {
            get { return presenter; }
        }

        /// <summary>
        /// Shows the form.
        /// </summary>
        /// <param name="parent">form parent</param>
        public void ShowTOCForm(Control parent)
        {
            WindowState = FormWindowState.Normal;
            ShowDialog(parent);
        }

        /// <summary>
        /// Datasource bound to the control.
        /// </summary>
        public ArrayList DataSource
        {
            set
            {
                // PopulateColumns builds the columns from the fields of the bound items, so
                // initColumns has to run after it to set their captions, order and footer.
                treeList_TableOfContents.DataSource = value;
                treeList_TableOfContents.PopulateColumns();
                // This also reassigns m_titleCol, so SetSummaryFooter has no effect until a data
                // source has been bound.
                initColumns();
            }
        }

        // Assume all is disabled when called
        /// <summary>
        /// Sets the menu items status.
        /// </summary>
        /// <param name="isARC">if set to <c>true</c> [is ARC].</param>
        /// <param name="effDateEnabled">if set to <c>true</c> [eff date enabled].</param>
        /// <param name="pubPrivEnabled">if set to <c>true</c> [pub priv enabled].</param>
        public void SetMenuItemsStatus(bool isARC, bool effDateEnabled, bool pubPrivEnabled)
        {
            // Index, Title and Action are always listed as shown and cannot be unchecked.
            indexToolStripMenuItem.Enabled = false;
            titleToolStripMenuItem.Enabled = false;
            actionToolStripMenuItem.Enabled = false;
            indexToolStripMenuItem.Checked = true;
            titleToolStripMenuItem.Checked = true;
            actionToolStripMenuItem.Checked = true;
            sizeToolStripMenuItem.Enabled = true;
            dateUpdatedToolStripMenuItem.Enabled = true;
            // The Type item is always hidden here, whatever the flags are.
            typeToolStripMenuItem.Visible = false;
            // Size and Date Updated start unchecked, which matches initColumns hiding those
            // columns.
            sizeToolStripMenuItem.Checked = false;
            dateUpdatedToolStripMenuItem.Checked = false;
            // Eff Date is menu sensitive ONLY i.e if no items have eff dates it is not sensisive
            if (effDateEnabled)
            {
                effectiveDateToolStripMenuItem.Visible = true;
                effectiveDateToolStripMenuItem.Checked = false;
            }
            else
                effectiveDateToolStripMenuItem.Visible = false;

            // Kept for CustomDrawNodeCell, which draws the Declaration cell differently in an ARC
            // workspace.
            this.isArcWorkspace = isARC;
            if (pubPrivEnabled)
            {
                declarationToolStripMenuItem.Visible = true;
                declarationToolStripMenuItem.Checked = false;
            }
            else
            {
                declarationToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <param name="workspaceName">Name of the workspace.</param>
        public void SetTitle(string workspaceName)
        {
            // Kept for the default export file name and the export status message.
            m_workspaceName = workspaceName;
            Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.TOC_WindowTitle, m_workspaceName);
        }

        /// <summary>
        /// Sets the summary footer.
        /// </summary>
        /// <param name="itemCount">The item count.</param>
        /// <param name="docCount">The doc count.</param>
        /// <param name="size">The size.</param>
        public void SetSummaryFooter(int itemCount, int docCount, long size)
        {
            // Before DataSource is set m_titleCol is null and the footer values are dropped
            // without error, so callers must bind data first.
            if (m_titleCol == null)
                return;

            long fsize;
            string unit;
            // Sizes below one megabyte are shown in KB and larger ones in MB. Integer division
            // truncates: 1,048,575 bytes shows as 1023 KB, 1,572,864 bytes as 1 MB, and anything
            // under 1024 bytes as 0 KB.
            if (size < ONE_MB)
            {
                fsize = size / ONE_KB;
                unit = Resources.KB;
            }
            else
            {
                fsize = size / ONE_MB;
                unit = Resources.MB;
            }

            string footer = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.TOC_FooterSumm, itemCount, docCount, fsize, unit);
            // The formatted text becomes the footer format of the Title column, whose Count
            // summary is set up in initColumns.
            m_titleCol.SummaryFooterStrFormat = footer;
        }

        /// <summary>
        /// Handles the Load event of the TableOfContentsView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TableOfContentsView_Load(object sender, EventArgs e)
        {
            // The tree is expanded before best fit so that nested titles are measured too.
            treeList_TableOfContents.ExpandAll();
            treeList_TableOfContents.OptionsView.AutoWidth = true;
            // Best fit runs while AutoWidth is on so the first widths fill the window. AutoWidth
            // is then turned off so these widths are kept when columns are shown or resized later.
            treeList_TableOfContents.BestFitColumns();
            treeList_TableOfContents.OptionsView.AutoWidth = false;
        }

        /// <summary>
        /// Inits the default column order as specified in BUG#32358.
        /// </summary>
        private void initColumns()
        {
            simpleButton_Export.Text = Resources.TOC_Export;
            simpleButton_Print.Text = Resources.TOC_Print;

            foreach (TreeListColumn col in treeList_TableOfContents.Columns)
            {
                // GetString returns null for a missing key, so a column with no TOC_ resource
                // keeps the caption it already has.
                string caption = Resources.ResourceManager.GetString("TOC_" + col.FieldName, System.Globalization.CultureInfo.CurrentCulture);
                if (!string.IsNullOrEmpty(caption))
                    col.Caption = caption;

                // Every column starts hidden and unsortable. Only Title and Action are placed
                // here, and the other columns appear only through the context menu.
                col.VisibleIndex = -1;
                col.OptionsColumn.AllowSort = false;

                switch (col.FieldName)
                {
                    case TOCItem.IND_TITLE:
                        m_titleCol = col;
                        col.VisibleIndex = 0;
                        col.SummaryFooter = SummaryItemType.Count;
                        // With AllNodesSummary the Count includes nested nodes, not only the root
                        // nodes.
                        col.AllNodesSummary = true;
                        col.OptionsColumn.AllowMove = false;
                        break;
                    case TOCItem.IND_ACTION:
                        // Index 5 is above the highest index the menu handlers use, so Action
                        // stays the last visible column.
                        col.VisibleIndex = 5;
                        break;
                }
            }
        }

        /// <summary>
        /// Populates the image collection.
        /// </summary>
        private void populateImageCollection()
        {
            // Images are appended after those already loaded into imageCollection1 from its
            // stream, and the tree takes node images from this collection. Inserting or reordering
            // an image shifts the index of every image after it.
            imageCollection1.AddImage(Resources.Workspace5x);
            imageCollection1.AddImage(Resources.WorkspaceArc);
            imageCollection1.AddImage(Resources.securedarcworkspace);
            imageCollection1.AddImage(Resources.Publication);
            imageCollection1.AddImage(Resources.PublicationDelete);
            imageCollection1.AddImage(Resources.NewPlaceholder);
            imageCollection1.AddImage(Resources.FolderClosed);
            imageCollection1.AddImage(Resources.FolderOpen);
            imageCollection1.AddImage(Resources.FolderClosedDelete);
            imageCollection1.AddImage(Resources.FolderOpenDelete);
            imageCollection1.AddImage(Resources.sharepoint_icon);

            imageCollection1.AddImage(Resources.AudioDoc);
            imageCollection1.AddImage(Resources.ImageDoc);
            imageCollection1.AddImage(Resources.TextDoc);
            imageCollection1.AddImage(Resources.VideoDoc);
            imageCollection1.AddImage(Resources.ZipDoc);
            imageCollection1.AddImage(Resources.ExcelDoc);
            imageCollection1.AddImage(Resources.FlashDoc);
            imageCollection1.AddImage(Resources.PdfDoc);
            imageCollection1.AddImage(Resources.PowerPtDoc);
            imageCollection1.AddImage(Resources.ProjectDoc);
            imageCollection1.AddImage(Resources.VisioDoc);
            imageCollection1.AddImage(Resources.WordDoc);
            imageCollection1.AddImage(Resources.XmlDoc);
            imageCollection1.AddImage(Resources.Document);
            imageCollection1.AddImage(Resources.HtmlEnabledWorkspace);
            imageCollection1.AddImage(Resources.HtmlEnabledSecuredArcWorkspace);
        }

        /// <summary>
        /// Print button behavior.
        /// </summary>
        /// <param name="sender">source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void simpleButton_Print_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                PrintDialog printDialog1 = new PrintDialog();
                printDialog1.AllowPrintToFile = false;
                printDialog1.AllowCurrentPage = false;
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    string prtr = printDialog1.PrinterSettings.PrinterName;
                    // Stored because the copies are applied only when printing starts, in
                    // startPrintEventHandler.
                    NumCopies = printDialog1.PrinterSettings.Copies;
                    DevExpress.XtraPrinting.PrintableComponentLink link1 = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem());
                    link1.Component = treeList_TableOfContents;
                    link1.CreateDocument();
                    // This must be subscribed before Print, or the document prints with the
                    // default number of copies.
                    link1.PrintingSystem.StartPrint += startPrintEventHandler;
                    link1.Print(prtr);
                }
            }
            catch (System.Drawing.Printing.InvalidPrinterException ex)
            {
                // An invalid printer gets its own message; every other failure is reported as a
                // generic print failure.
                ILCException.HandleException(ex, Lanvivio.Common.Utilities.LogMessageType.Error);
                ILMessageBox.Show(this, Lanvivio.Client.WSBClientV2.Properties.Resources.TOC_InvalidPrinter, Ilr.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Lanvivio.Common.Utilities.LogMessageType.Error);
                ILMessageBox.Show(this, Lanvivio.Client.WSBClientV2.Properties.Resources.TOC_PrintFailed, Ilr.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Export button behavior.
        /// </summary>
        /// <param name="sender">source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void simpleButton_Export_Click(object sender, EventArgs e)
        {
            try
            {
                // Invalid characters are removed because the workspace name becomes part of the
                // default file name.
                string wsName = CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(m_workspaceName);
                // Xls file name contains Workspace name, current WD (we not always operate at the WD level) 
                // and the Current Dt/Timestamp
                string defaultFileName = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                                Resources.TOC_FileName,
                                                Environment.CurrentDirectory, wsName,
                                                DateTime.Now.ToString("MM.dd.yyyy-hh.mm.ss", System.Globalization.CultureInfo.CurrentCulture));

                try
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Reset();
                    sfd.Filter = Resources.TOC_Filter;
                    sfd.FilterIndex = 0;
                    sfd.RestoreDirectory = true;
                    sfd.FileName = defaultFileName;
                    sfd.DefaultExt = "xls";
                    sfd.ValidateNames = false;  // Do not validate name since Excel objects to parenthesis in file name

                    // Cancelling leaves exportFileName as it was and exports nothing.
                    if (sfd.ShowDialog() != DialogResult.OK)
                        return;

                    try
                    {
                        this.exportFileName = CommonUtilities.GetFullPathIO(sfd.FileName);
                    }
                    catch (NotSupportedException)
                    {
                        ILMessageBox.Show(Ilr.GetString("FileOpenSave_LongPath_Error"), Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Ask again
                        simpleButton_Export_Click(sender, e);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure while choosing the file is logged and ends the export.
                    ILCException.HandleException(ex);
                    ILMessageBox.Show(Ilr.GetString("FileOpenSave_LoadError"), Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!string.IsNullOrEmpty(exportFileName))
                {
                    // The ".xls" extension is appended when it is missing, so the file written
                    // always ends in ".xls".
                    if (Path.GetExtension(exportFileName) != ".xls")
                        exportFileName += ".xls";

                    if (!string.IsNullOrEmpty(exportFileName))
                    {
                        // An empty tree exports nothing and gives no message.
                        if (treeList_TableOfContents != null && treeList_TableOfContents.Nodes != null && treeList_TableOfContents.Nodes.Count > 0)
                        {
                            ShowWaitWindow = true;
                            StatusMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.TOC_ExportMessage, m_workspaceName);
                            // The export runs on the worker while the wait window is shown. If the
                            // worker is still busy, RunWorkerAsync throws
                            // InvalidOperationException and the outer catch reports it.
                            bwExport.RunWorkerAsync();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Lanvivio.Common.Utilities.LogMessageType.Error);
                ILMessageBox.Show(this, Resources.TOC_UnableToExport, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Context menu Size click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void sizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sizeToolStripMenuItem.Checked)
            {
                sizeToolStripMenuItem.Checked = false;
                // Columns are looked up by field name, so the bound items must expose SizeKB and
                // Action.
                treeList_TableOfContents.Columns["SizeKB"].VisibleIndex = -1;
            }
            else
            {
                sizeToolStripMenuItem.Checked = true;
                treeList_TableOfContents.Columns["SizeKB"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                treeList_TableOfContents.Columns["SizeKB"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
                treeList_TableOfContents.Columns["SizeKB"].VisibleIndex = 2;
            }
            // Action is set back to 5 after every toggle so that it stays last. The other columns
            // use fixed slots: DateUpdated 1, SizeKB 2, Type 2, Declaration 3, EffectiveDate 4.
            treeList_TableOfContents.Columns["Action"].VisibleIndex = 5;
        }

        /// <summary>
        /// Context menu Date Updated click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dateUpdatedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dateUpdatedToolStripMenuItem.Checked)
            {
                dateUpdatedToolStripMenuItem.Checked = false;
                treeList_TableOfContents.Columns["DateUpdated"].VisibleIndex = -1;
            }
            else
            {
                dateUpdatedToolStripMenuItem.Checked = true;
                treeList_TableOfContents.Columns["DateUpdated"].VisibleIndex = 1;
            }
            treeList_TableOfContents.Columns["Action"].VisibleIndex = 5;
        }

        /// <summary>
        /// Custom drawing of the Action, Declaration and Type cells.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CustomDrawNodeCellEventArgs"/> instance containing the event data.</param>
        private void treeList_TableOfContents_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeList treeList = sender as TreeList;
            if (treeList == null)
                return;

            if (e.Column.FieldName == "Action")
            {
                // Empty Action cells keep their default drawing.
                if (e.CellValue == null)
                    return;

                Image actionImage = GetActionImage(e);
                if (actionImage != null)
                {
                    Rectangle bounds = e.Bounds;
                    // The icon is scaled to a square the height of the row.
                    e.Graphics.DrawImage(actionImage, bounds.Left, bounds.Top, bounds.Height, bounds.Height);
                    // The text rectangle is moved past the icon plus a 4-pixel gap. With a row 18
                    // pixels high, the icon is drawn 18 by 18 and the text starts 22 pixels in, 22
                    // pixels narrower.
                    bounds.Width -= bounds.Height + 4;
                    bounds.X += bounds.Height + 4;
                    e.Appearance.DrawString(e.Cache, e.CellText, bounds);
                    // Handled stops the default drawing, which would paint the text over the icon.
                    // When no icon matches, the cell keeps its default drawing.
                    e.Handled = true;
                }
            }
            else if (e.Column.FieldName == "Declaration")
            {
                if (isArcWorkspace)
                {
                    TOCItem item = treeList.GetDataRecordByNode(e.Node) as TOCItem;
                    if (item != null && item.IsPrivate)
                    {
                        Bitmap privateImage = Resources.privatePvP;
                        e.Graphics.DrawImage(privateImage, e.Bounds.Location.X + 30, e.Bounds.Location.Y + 2, privateImage.Width, privateImage.Height);
                    }
                    // In an ARC workspace the Declaration cell never shows text. Private items get
                    // only the image and all other items stay blank, because Handled is set either
                    // way.
                    e.Handled = true;
                    return;
                }

                switch (e.CellText)
                {
                    // Only the raw values "Private" and "Public" are translated. Any other text is
                    // drawn as it is.
                    case "Private":
                        e.CellText = Resources.WDV_Private;
                        break;
                    case "Public":
                        e.CellText = Resources.WDV_Public;
                        break;
                }
            }
            else if (string.Compare(e.Column.FieldName, "Type") == 0)
            {
                // The raw type text is used as the key for its localized display name.
                e.CellText = Ilr.GetString(DisplayTypes.GetLocalizedDisplayTypeKey(e.CellText));
            }
        }

        /// <summary>
        /// Gets the image matching the action shown in the cell.
        /// </summary>
        /// <param name="e">The <see cref="CustomDrawNodeCellEventArgs"/> instance containing the event data.</param>
        /// <returns>The action image, or null if the action has none.</returns>
        private Image GetActionImage(CustomDrawNodeCellEventArgs e)
        {
            // The cell value must be a string, or the cast throws InvalidCastException. Matching
            // is against the localized resource texts, so the bound data must carry the same
            // localized strings.
            string action = (string)e.CellValue;
            // Each action maps to a fixed index in imageCollection_Actions, so these indexes must
            // follow the order of the images stored in that collection. Index 0 is not used here.
            if (action == Resources.WDV_Moved)
                return imageCollection_Actions.Images[4];
            if (action == Resources.WDV_Renamed)
                return imageCollection_Actions.Images[5];
            if (action == Resources.WDV_Deleted)
                return imageCollection_Actions.Images[2];
            if (action == Resources.WDV_Created)
                return imageCollection_Actions.Images[1];
            if (action == Resources.WDV_Indexed)
                return imageCollection_Actions.Images[3];
            if (action == Resources.WDV_IndexRemoved)
                return imageCollection_Actions.Images[6];
            if (action == Resources.WDV_Reindexed)
                return imageCollection_Actions.Images[7];
            if (action == Resources.WDV_SortOrderRemoved)
                return imageCollection_Actions.Images[8];
            return null;
        }

        /// <summary>
        /// Context menu Declaration click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void declarationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (declarationToolStripMenuItem.Checked)
            {
                declarationToolStripMenuItem.Checked = false;
                treeList_TableOfContents.Columns["Declaration"].VisibleIndex = -1;
            }
            else
            {
                declarationToolStripMenuItem.Checked = true;
                treeList_TableOfContents.Columns["Declaration"].VisibleIndex = 3;
            }
            treeList_TableOfContents.Columns["Action"].VisibleIndex = 5;
        }

        /// <summary>
        /// Context menu Effective Date click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void effectiveDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (effectiveDateToolStripMenuItem.Checked)
            {
                effectiveDateToolStripMenuItem.Checked = false;
                treeList_TableOfContents.Columns["EffectiveDate"].VisibleIndex = -1;
            }
            else
            {
                effectiveDateToolStripMenuItem.Checked = true;
                treeList_TableOfContents.Columns["EffectiveDate"].VisibleIndex = 4;
            }
            treeList_TableOfContents.Columns["Action"].VisibleIndex = 5;
        }

        /// <summary>
        /// Context menu Type click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void typeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (typeToolStripMenuItem.Checked)
            {
                typeToolStripMenuItem.Checked = false;
                treeList_TableOfContents.Columns["Type"].VisibleIndex = -1;
            }
            else
            {
                typeToolStripMenuItem.Checked = true;
                treeList_TableOfContents.Columns["Type"].VisibleIndex = 2;
            }
            treeList_TableOfContents.Columns["Action"].VisibleIndex = 5;
        }

        /// <summary>
        /// Prevents columns from being dropped before the Title column.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DragObjectOverEventArgs"/> instance containing the event data.</param>
        private void treeList_TableOfContents_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            // Blocks dropping a column at index 0 or before it, so Title stays first. The designer
            // also fixes Title to the left.
            if (e.DragObject is TreeListColumn && e.DropInfo.Index <= 0)
                e.DropInfo.Valid = false;
        }

        /// <summary>
        /// Applies the chosen number of copies when printing starts.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraPrinting.PrintDocumentEventArgs"/> instance containing the event data.</param>
        private void startPrintEventHandler(object sender, DevExpress.XtraPrinting.PrintDocumentEventArgs e)
        {
            e.PrintDocument.PrinterSettings.Copies = NumCopies;
        }

        /// <summary>
        /// Best fits the Action column when its edge is double clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void treeList_TableOfContents_DoubleClick(object sender, EventArgs e)
        {
            Point pt = treeList_TableOfContents.PointToClient(Control.MousePosition);
            TreeListHitInfo hitInfo = treeList_TableOfContents.CalcHitInfo(pt);
            if (hitInfo == null || hitInfo.Column == null)
                return;

            if (hitInfo.HitInfoType == HitInfoType.ColumnEdge && hitInfo.Column.FieldName == "Action")
            {
                // BestFit sizes the column to its text only. The extra 28 pixels leave room for
                // the icon that CustomDrawNodeCell draws in front of the text.
                hitInfo.Column.BestFit();
                hitInfo.Column.Width += 28;
            }
        }

        /// <summary>
        /// Best fits the Action column when it is resized by its edge.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ColumnChangedEventArgs"/> instance containing the event data.</param>
        private void treeList_TableOfContents_ColumnWidthChanged(object sender, ColumnChangedEventArgs e)
        {
            if (e == null)
                return;

            Point pt = treeList_TableOfContents.PointToClient(Control.MousePosition);
            TreeListHitInfo hitInfo = treeList_TableOfContents.CalcHitInfo(pt);
            if (hitInfo == null || e.Column == null || hitInfo.Column == null)
                return;

            // The mouse position is read when the width changes, so only a resize made at an
            // Action column edge triggers the refit. Widths changed while the pointer is elsewhere
            // are left alone.
            if (e.Column.FieldName == "Action" && hitInfo.HitInfoType == HitInfoType.ColumnEdge)
            {
                hitInfo.Column.BestFit();
                hitInfo.Column.Width += 28;
            }
        }

        /// <summary>
        /// Exports the tree to the chosen Excel file.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        private void bwExport_DoWork(object sender, DoWorkEventArgs e)
        {
            string targetFileName = exportFileName;
            bool isLongPath = false;
            // When IsLongPathExcel reports the path as too long for the Excel export, the file is
            // written to a temporary file with the same extension and then moved to the chosen
            // path.
            if (CommonUtilities.IsLongPathExcel(exportFileName))
            {
                targetFileName = CommonUtilities.GetTempFileName(Path.GetExtension(exportFileName));
                isLongPath = true;
            }

            Invoke((MethodInvoker)delegate { DevExpress.XtraPrinting.PrintHelper.ExportToXls(treeList_TableOfContents, targetFileName); });

            if (isLongPath)
                CommonUtilities.MoveLongFile(targetFileName, exportFileName);
        }

        /// <summary>
        /// Hides the wait window once the export is done.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void bwExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The wait window is hidden whether or not the export succeeded.
            ShowWaitWindow = false;
            if (e.Error != null)
            {
                ILCException.HandleException(e.Error, Lanvivio.Common.Utilities.LogMessageType.Error);
                ILMessageBox.Show(this, Resources.TOC_UnableToExport, e.Error.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
