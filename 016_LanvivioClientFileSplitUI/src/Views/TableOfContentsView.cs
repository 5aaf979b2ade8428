/*
 * Shows a modal tree of TOCItem entries and lets the user pick one that is not a root node.
 * Setting DataSource binds the ArrayList to the tree and resets its columns, and Load then expands
 * every node. Picking happens by double-clicking a cell or by the Select button: either path reads
 * the item at the focused node's Id from the same list, stores it as SelectedFolder, raises
 * ItemSelected and closes the dialog with OK. The focus and mouse handlers enable Select only
 * while the focused node has a parent. The form also exports the tree to an Excel file, routing
 * long paths through a temporary file.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Globalization;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class TableOfContentsView : DevExpress.XtraEditors.XtraForm, ITableOfContentsView, IView
    {
        /// <summary>
        /// Set by initColumns to the bound column whose FieldName is "Title"; stays null until
        /// DataSource has been assigned.
        /// </summary>
        private TreeListColumn m_titleCol;

        /// <summary>
        /// Starts at 1 and is replaced by the copy count only when the print dialog closes with OK.
        /// </summary>
        private short NumCopies = 1;

        /// <summary>
        /// Set by SetTitle; used both in the window caption and as the base of the default export
        /// file name.
        /// </summary>
        private string m_workspaceName;
        /// <summary>
        /// Created in the constructor with this view; the designer's Dispose calls RemoveHandlers
        /// on it before disposing components.
        /// </summary>
        private readonly TableOfContentsViewPresenter presenter;
        /// <summary>
        /// Owner window passed to ShowDialog, so the form is modal to it and centred on it
        /// (StartPosition is CenterParent).
        /// </summary>
        private Control parentForm;
        /// <summary>
        /// Holds the item read from dataSource at the focused node's Id when the user double-clicks
        /// a cell or presses Select.
        /// </summary>
        private TOCItem selectedFolder;
        /// <summary>
        /// The same list instance bound to the tree; selection code indexes it by TreeListNode.Id,
        /// so node Ids must match positions in this list.
        /// </summary>
        private ArrayList dataSource;

        /// <summary>
        /// Raised after selectedFolder is updated and before DialogResult is set, so subscribers
        /// can read SelectedFolder while the form is still open.
        /// </summary>
        public event EventHandler<EventArgs> ItemSelected;

        /// <summary>
        /// InitializeComponent must run first because populateImageCollection adds to
        /// imageCollection1, which the designer creates.
        /// </summary>
        public TableOfContentsView(Control parentForm)
        {
            InitializeComponent();
            this.parentForm = parentForm;
            this.presenter = new TableOfContentsViewPresenter(this);
            // The images are appended after any that the designer loaded from the resource stream.
            populateImageCollection();
        }

        public TOCItem SelectedFolder
        {
            get { return this.selectedFolder; }
            set { this.selectedFolder = value; }
        }

        public TableOfContentsViewPresenter Presenter
        {
            get
            {
                return this.presenter;
            }
        }

        /// <summary>
        /// Select is disabled on every show so that a focus left over from an earlier showing
        /// cannot be confirmed; ShowDialog blocks until the form closes.
        /// </summary>
        public void ShowTOCForm()
        {
            btnSelect.Enabled = false;
            this.ShowDialog(parentForm);
        }

        public ArrayList DataSource
        {
            get
            {
                return this.dataSource;
            }
            set
            {
                // The field is stored before binding so selection handlers index the same list the
                // tree displays.
                this.dataSource = value;
                this.treeList_TableOfContents.DataSource = this.dataSource;
                // Rebinding can produce columns from the new data source, so captions and
                // visibility are reapplied after each assignment.
                this.initColumns();
            }
        }

        public void SetMenuItemsStatus(bool isARC, bool effDateEnabled, bool pubPrivEnabled)
        {
            if (!isARC)
            {
            }
        }

        public void SetTitle(string workspaceName)
        {
            this.m_workspaceName = workspaceName;
            // The workspace name is passed as the format argument of the localized TOC_WindowTitle
            // resource.
            this.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.TOC_WindowTitle, m_workspaceName);
        }

        private void TableOfContentsView_Load(object sender, EventArgs e)
        {
            // The designer hides expand buttons and turns off expand on double-click, so expanding
            // here is what makes child nodes visible.
            this.treeList_TableOfContents.ExpandAll();
        }

        /// <summary>
        /// Every column is hidden, then only "Title" is put back at index 0 with a Sum footer over
        /// all nodes. Captions come from resources keyed "TOC_" plus the field name, so FieldName
        /// "Title" looks up "TOC_Title"; a missing or empty resource leaves the existing caption.
        /// </summary>
        private void initColumns()
        {
            this.simpleButton_Export.Text = Properties.Resources.TOC_Export;
            this.simpleButton_Print.Text = Properties.Resources.TOC_Print;

            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in this.treeList_TableOfContents.Columns)
            {
                //Assign column header text and make them invisible for now until below code is executed
                String resString = Properties.Resources.ResourceManager.GetString("TOC_" + col.FieldName, CultureInfo.CurrentCulture);

                if (!string.IsNullOrEmpty(resString))
                {
                    col.Caption = resString;
                }

                //Temporarily sett invivible - column would be placed in the desired index and then be
                //set Visible
                col.VisibleIndex = -1;
                // Sorting is disabled on every column so the displayed order is the order of
                // dataSource.
                col.OptionsColumn.AllowSort = false;
                switch (col.FieldName)
                {
                    case "Title":
                        m_titleCol = col;
                        col.VisibleIndex = 0;
                        col.SummaryFooter = SummaryItemType.Sum;
                        col.AllNodesSummary = true;
                        col.OptionsColumn.AllowMove = false;
                        break;
                }
            }
        }

        /// <summary>
        /// The tree's SelectImageList looks up images by position, so adding, removing or
        /// reordering these calls shifts which image each index selects.
        /// </summary>
        private void populateImageCollection()
        {
            imageCollection1.AddImage(Properties.Resources.Workspace5x);
            imageCollection1.AddImage(Properties.Resources.WorkspaceArc);
            imageCollection1.AddImage(Properties.Resources.Publication);
            imageCollection1.AddImage(Properties.Resources.NewPlaceholder);                     //3
            imageCollection1.AddImage(Properties.Resources.FolderClosed);
            imageCollection1.AddImage(Properties.Resources.FolderOpen);                         //5
            imageCollection1.AddImage(Properties.Resources.AudioDoc);
            imageCollection1.AddImage(Properties.Resources.ImageDoc);
            imageCollection1.AddImage(Properties.Resources.TextDoc);
            imageCollection1.AddImage(Properties.Resources.VideoDoc);
            imageCollection1.AddImage(Properties.Resources.ZipDoc);
            imageCollection1.AddImage(Properties.Resources.ExcelDoc);
            imageCollection1.AddImage(Properties.Resources.FlashDoc);
            imageCollection1.AddImage(Properties.Resources.PdfDoc);
            imageCollection1.AddImage(Properties.Resources.PowerPtDoc);
            imageCollection1.AddImage(Properties.Resources.ProjectDoc);
            imageCollection1.AddImage(Properties.Resources.VisioDoc);
            imageCollection1.AddImage(Properties.Resources.WordDoc);
            imageCollection1.AddImage(Properties.Resources.XmlDoc);
            imageCollection1.AddImage(Properties.Resources.Document);                           //19
            imageCollection1.AddImage(Properties.Resources.PdfDoc);                             //20
            imageCollection1.AddImage(Properties.Resources.PdfDoc);                             //21
            imageCollection1.AddImage(Properties.Resources.securedarcworkspace);
            imageCollection1.AddImage(Properties.Resources.HtmlEnabledWorkspace);
            imageCollection1.AddImage(Properties.Resources.HtmlEnabledSecuredArcWorkspace);
        }

        private void simpleButton_Print_Click(object sender, EventArgs e)
        {
            // The wait cursor is set before the dialog opens; any exception from creating or
            // showing the dialog is logged and reported with the TOC_PrintFailed message.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                PrintDialog pDialog = new PrintDialog();
                pDialog.AllowPrintToFile = false;
                pDialog.AllowCurrentPage = false;

                // Cancelling leaves NumCopies at its previous value.
                if (pDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string printerName = pDialog.PrinterSettings.PrinterName;
                    NumCopies = pDialog.PrinterSettings.Copies;
                }
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);

                ILMessageBox.Show(this, Properties.Resources.TOC_PrintFailed, "FileSplit"
                               , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void simpleButton_Export_Click(object sender, EventArgs e)
        {
            try
            {
                // Invalid characters are removed from the workspace name before it becomes part of
                // a file name.
                string sanitizedFileName = CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(m_workspaceName);
                // Default name is built from the TOC_FileName format with the current directory,
                // the cleaned workspace name and a timestamp with two-digit month, day, 12-hour
                // hour, minute and second.
                string file = string.Format(CultureInfo.CurrentCulture, Properties.Resources.TOC_FileName,
                                            Environment.CurrentDirectory, sanitizedFileName,
                                            DateTime.Now.ToString("MM.dd.yyyy-hh.mm.ss",
                                                                  CultureInfo.CurrentCulture));

                // Show SaveFileDialog box
                

                string filename = string.Empty;

                try
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.Reset();

                    saveDialog.Filter = Properties.Resources.DDV_ExcelFilter;
                    saveDialog.FilterIndex = 0;
                    saveDialog.RestoreDirectory = true;
                    saveDialog.ValidateNames = false;
                    saveDialog.FileName = file;

                    // Cancel leaves the method before anything is exported.
                    if (saveDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
                    try
                    {
                        filename = CommonUtilities.GetFullPathIO(saveDialog.FileName);
                    }
                    catch (NotSupportedException)
                    {
                        ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"), Properties.Resources.ILFileSplit, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // On a path the IO layer does not support, the error is shown and the
                        // handler calls itself to open the dialog again; back in this call
                        // filename is still empty, so the check further down skips the export.
                        simpleButton_Export_Click(sender, e);
                    }

                }

                catch (Exception exc)
                {
                    // Any other failure while preparing or showing the save dialog is logged, a
                    // load-error box is shown and nothing is exported.
                    ILCException.HandleException(exc);

                    ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Properties.Resources.ILFileSplit, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!string.IsNullOrEmpty(filename))
                {
                    var actualFile = filename;
                    var isLongPathExcel = false;
                    // For a long Excel path the grid is exported to a temporary file with the same
                    // extension, and that file is then moved to the chosen path.
                    if (CommonUtilities.IsLongPathExcel(filename))
                    {
                        actualFile = CommonUtilities.GetTempFileName(Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(filename));
                        isLongPathExcel = true;
                    }

                    treeList_TableOfContents.ExportToXls(actualFile);
                    
                    if (isLongPathExcel)
                    {
                        CommonUtilities.MoveLongFile(actualFile, filename);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);

                // Export failures show the TOC_UnableToExport text with the exception message as
                // the caption.
                ILMessageBox.Show(this, Properties.Resources.TOC_UnableToExport, ex.Message
                         , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void sizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void dateUpdatedToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void treeList_TableOfContents_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
        }

        /// <summary>
        /// Compares the cell text against localized action strings in a fixed sequence, and the
        /// first match wins. Some actions map to a fixed index in imageCollection_Actions, while
        /// the others, a null cell value and unmatched text all return null. A cell value that is
        /// not a string makes the cast throw InvalidCastException.
        /// </summary>
        private Image GetActionImage(CustomDrawNodeCellEventArgs e)
        {
            Image img = null;

            String resString = (String)e.CellValue;

            if (resString == Properties.Resources.WDV_Moved)
            {
                img = imageCollection_Actions.Images[4];
                return img;
            }

            if (resString == Properties.Resources.WDV_Renamed)
            {
                img = imageCollection_Actions.Images[5];
                return img;
            }

            if (resString == Properties.Resources.WDV_Deleted)
            {
                img = imageCollection_Actions.Images[2];
                return img;
            }

            if (resString == Properties.Resources.WDV_Created)
            {
                img = imageCollection_Actions.Images[1];
                return img;
            }

            if (resString == Properties.Resources.WDV_NotChanged)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_ChildMovedAdded)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_ChildMovedDeleted)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_ChildrenAdded)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_ChildrenToBeDeleted)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_DCMChanged)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_EffectiveDateTime)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_Indexed)
            {
                img = imageCollection_Actions.Images[3];
                return img;
            }

            if (resString == Properties.Resources.WDV_IndexRemoved)
            {
                img = imageCollection_Actions.Images[6];
                return img;
            }

            if (resString == Properties.Resources.WDV_MovedDeleted)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_Reindexed)
            {
                img = imageCollection_Actions.Images[7];
                return img;
            }

            if (resString == Properties.Resources.WDV_Removed)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_Reordered)
            {
                return img;
            }

            if (resString == Properties.Resources.WDV_SortOrderRemoved)
            {
                img = imageCollection_Actions.Images[8];
                return img;
            }

            if (resString == Properties.Resources.WDV_SyncFailed)
            {
                return img;
            }
       


            return img;
        }

        private void declarationToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void effectiveDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void typeToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void treeList_TableOfContents_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            // Rejects a column drop at index 0 or before, so no column can be dragged ahead of the
            // first position, which Title holds as a left-fixed column.
            if (e.DragObject is DevExpress.XtraTreeList.Columns.TreeListColumn && e.DropInfo.Index <= 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        /// <summary>
        /// Hit-tests the current mouse position rather than the event arguments, because
        /// DoubleClick carries no coordinates.
        /// </summary>
        private void treeList_TableOfContents_DoubleClick(object sender, EventArgs e)
        {
            Point pt = this.treeList_TableOfContents.PointToClient(Control.MousePosition);
            TreeListHitInfo hitInfo = treeList_TableOfContents.CalcHitInfo(pt);
            if (hitInfo == null) return;
            if (hitInfo.Column == null) return;

            if (hitInfo.HitInfoType == HitInfoType.ColumnEdge)
            {
                // Double-clicking the edge of an "Action" column fits it to its content and then
                // adds 28 pixels of width.
                if (hitInfo.Column.FieldName == "Action")
                {
                    hitInfo.Column.BestFit();
                    hitInfo.Column.Width = hitInfo.Column.Width + 28;
                }
            }
            else if (hitInfo.HitInfoType == HitInfoType.Cell)
            {

                // Uses the focused node, which the preceding mouse-down has moved to the clicked
                // row; node Id 3, for example, reads dataSource[3].
                TreeListNode tnl = this.treeList_TableOfContents.FocusedNode;
                //     Index L# is in fact the item ID #
                TOCItem temp = dataSource.GetRange(tnl.Id, 1)[0] as TOCItem;

                selectedFolder = temp as TOCItem;

                // selectedFolder is already set for a root node, but the method returns without
                // raising ItemSelected or closing the form.
                if (tnl.ParentNode == null) return;

                if (this.ItemSelected != null)
                {
                    this.ItemSelected(this, EventArgs.Empty);
                }
                // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
                this.DialogResult = DialogResult.OK;

            }
        }

        /// <summary>
        /// Mirrors the double-click fit: when an "Action" column is resized while the mouse is on a
        /// column edge, it is fitted to its content and widened by 28 pixels.
        /// </summary>
        private void treeList_TableOfContents_ColumnWidthChanged(object sender, ColumnChangedEventArgs e)
        {
            if (e == null) return;

            Point pt = this.treeList_TableOfContents.PointToClient(Control.MousePosition);
            TreeListHitInfo hitInfo = treeList_TableOfContents.CalcHitInfo(pt);
            if (hitInfo == null) return;
            if (e.Column == null) return;
            if (hitInfo.Column == null) return;
            if ( e.Column.FieldName == "Action" && hitInfo.HitInfoType == HitInfoType.ColumnEdge )
            {
                hitInfo.Column.BestFit();
                hitInfo.Column.Width = hitInfo.Column.Width + 28;
            }
        }

        public void SetSummaryFooter(int itemCount, int docCount, long size)
        {
        }

        /// <summary>
        /// Unlike the double-click path there is no root check here; the button is only enabled
        /// while the focused node has a parent, so the same rule holds. A null FocusedNode or an Id
        /// outside dataSource would throw here.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            TreeListNode tnl = this.treeList_TableOfContents.FocusedNode;
            //     Index L# is in fact the item ID #
            TOCItem temp = dataSource.GetRange(tnl.Id, 1)[0] as TOCItem;

            selectedFolder = temp as TOCItem;

            if (this.ItemSelected != null)
            {
                this.ItemSelected(this, EventArgs.Empty);
            }
            this.DialogResult = DialogResult.OK;
        }

        private void treeList_TableOfContents_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // A null node leaves the button in whatever state it already has.
            if (e == null || e.Node == null) return;

            // Root nodes cannot be selected, so Select is enabled only for nodes that have a
            // parent.
            if (e.Node.ParentNode == null)
            {
                btnSelect.Enabled = false;
            }
            else
            {
                btnSelect.Enabled = true;
            }
        }

        private void treeList_TableOfContents_MouseDown(object sender, MouseEventArgs e)
        {
            // Applies the same rule as FocusedNodeChanged, and also disables Select when nothing
            // is focused.
            if (treeList_TableOfContents != null && treeList_TableOfContents.FocusedNode != null)
            {
                if (treeList_TableOfContents.FocusedNode.ParentNode == null)
                {
                    btnSelect.Enabled = false;
                }
                else
                {
                    btnSelect.Enabled = true;
                }
            }
            else
            {
                btnSelect.Enabled = false;
            }
        }
    }
}
