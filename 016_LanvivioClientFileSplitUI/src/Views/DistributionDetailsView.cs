/*
 * Shows the per-item details of one distribution in a read-only grid and lets the user export that
 * grid to Excel or print it. The presenter is built in the constructor with this view. The
 * presenter learns of user choices through the ProcessAction event, which fires every time
 * CurrentAction is set. Callers push rows through Data, and the title through DistributionName.
 * HidePostingItems switches between the "load posting details" link and the grid plus export
 * button. The status combo's item list is rebuilt on Load and again on every Data assignment, so
 * each new data set finds the same status-to-image mapping in place.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lanvivio.Common.Protocol.Remoting;
using System.Linq;
using ILResources = Lanvivio.Common.ILResources;
using Resources = Lanvivio.Client.FileSplit.UI.Properties.Resources;
using Cursors = System.Windows.Forms.Cursors;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using GridColumn = DevExpress.XtraGrid.Columns.GridColumn;
using ImageComboBoxItem = DevExpress.XtraEditors.Controls.ImageComboBoxItem;
using PrintDialog = System.Windows.Forms.PrintDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class DistributionDetailsView : DevExpress.XtraEditors.XtraUserControl, IDistributionDetailsView, IView
    {

        /// <summary>
        /// Created in the constructor and handed this view. It is unhooked by the designer's
        /// Dispose through RemoveHandlers.
        /// </summary>
        private DistributionDetailsViewPresenter presenter;
        /// <summary>
        /// Set from the print dialog in PrintButton_Click and read back by startPrintEventHandler,
        /// so it carries the copy count between those two calls.
        /// </summary>
        private short NumCopies = 1;
        /// <summary>
        /// Kept separately from the title text because the export file name uses the raw name, not
        /// the formatted title.
        /// </summary>
        private string distributionName;
        private DistributionAction currentAction;
        private BindingList<MappingColumn> bindingList;

        public DistributionDetailsView()
        {
            // InitializeComponent must run first, since every line below touches controls it
            // creates.
            InitializeComponent();
            presenter = new DistributionDetailsViewPresenter(this);
            this.ExportButton.Text = Properties.Resources.DDV_Export;
            // Turning off the column menu and the layout customization menu keeps users from
            // changing the column set or the layout at run time.
            gridView1.OptionsMenu.EnableColumnMenu = false;

            distributionDetailsLayout.AllowCustomizationMenu = false;
            //set col captions
            colAllowPrint.Caption = Properties.Resources.DDV_AllowPrint;
            colAllowSave.Caption = Properties.Resources.DDV_AllowSave;
            colFileSize.Caption = Properties.Resources.DDV_FileSize;
            colFolderName.Caption = Properties.Resources.DDV_ExchangeFolderPath;
            colAlertStatus.Caption = Properties.Resources.DDV_Alert;
            colExchangeName.Caption = Properties.Resources.DDV_ExchangeName;
            colExchangeID.Caption = Properties.Resources.DDV_ExchangeId;
            colExchangeHost.Caption = Properties.Resources.DDV_ExchangeHost;
            lnkViewPostingItems.Text = Properties.Resources.DDV_LoadPostingDetails;
        }


        /// <summary>
        /// Clears the status combo before adding items, so a repeated Load does not duplicate
        /// entries. Each status maps to an image index, and Queued and Uploading share index 0. The
        /// grid shows the matching item's description for a row's Status value.
        /// </summary>
        private void DistributionDetailsView_Load(object sender, EventArgs e)
        {
            //fill the status drop-down with the possible values.
            StatusImageCombo.Items.Clear();
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.Queued), DistributionItemStatus.Queued, 0));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.Uploading), DistributionItemStatus.Uploading, 0));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.Ready), DistributionItemStatus.Ready, 1));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.Processing), DistributionItemStatus.Processing, 2));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedClean), DistributionItemStatus.ProcessedClean, 3));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedAutoAssign), DistributionItemStatus.ProcessedAutoAssign, 4));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedUnassigned), DistributionItemStatus.ProcessedUnassigned, 5));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedIdle), DistributionItemStatus.ProcessedIdle, 6));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedCover), DistributionItemStatus.ProcessedCover, 7));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedCoverSpecial), DistributionItemStatus.ProcessedCoverSpecial, 8));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedWarning), DistributionItemStatus.ProcessedWarning, 9));
        }

        /// <summary>
        /// Rebuilds the status items, then binds the grid straight to the current list. The grid's
        /// DataSource no longer points at the designer's binding source after this. The export
        /// button is enabled only when the list is non-null and has at least one row; a null or
        /// empty list leaves it disabled.
        /// </summary>
        private void FillSampleData()
        {
            StatusImageCombo.Items.Clear();
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.Queued), DistributionItemStatus.Queued, 0));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.Uploading), DistributionItemStatus.Uploading, 0));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.Ready), DistributionItemStatus.Ready, 1));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.Processing), DistributionItemStatus.Processing, 2));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedClean), DistributionItemStatus.ProcessedClean, 3));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedAutoAssign), DistributionItemStatus.ProcessedAutoAssign, 4));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedUnassigned), DistributionItemStatus.ProcessedUnassigned, 5));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedIdle), DistributionItemStatus.ProcessedIdle, 6));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedCover), DistributionItemStatus.ProcessedCover, 7));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedCoverSpecial), DistributionItemStatus.ProcessedCoverSpecial, 8));
            StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.ILResources.GetEnumString(DistributionItemStatus.ProcessedWarning), DistributionItemStatus.ProcessedWarning, 9));


            // Assigning the list directly means later changes to the same BindingList show up in
            // the grid through its change notifications.
            gridControl1.DataSource = bindingList;
            gridView1.RefreshData();
            ExportButton.Enabled = bindingList != null && bindingList.Count > 0;
        }

        public event EventHandler<System.EventArgs> ProcessAction;

        /// <summary>
        /// The setter raises ProcessAction on every assignment, even when the value is unchanged.
        /// Handlers read this property to learn which action was requested.
        /// </summary>
        public DistributionAction CurrentAction
        {
            get { return currentAction; }
            set
            {
                currentAction = value;
                RequestProcessAction(); //  inform presenter
            }
        }

        public BindingList<MappingColumn> Data
        {
            set
            {
                // The field must be set before FillSampleData, because that method binds and
                // counts bindingList.
                bindingList = value;
                FillSampleData();
            }
            get
            {
                return bindingList;
            }
        }

        /// <summary>
        /// When true, the "load posting details" group is shown while the grid and export button
        /// are hidden. When false, the grid and export button are shown and the group is hidden.
        /// </summary>
        public bool HidePostingItems
        {
            set
            {
                loadPostingItemsGroup.Visibility = value
                    ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                    : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                ItemForExportButton.Visibility = value
                    ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never
                    : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                ItemForGridControl.Visibility = value
                    ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never
                    : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        public String DistributionName
        {
            set
            {
                distributionName = value;
                // A null or empty name blanks the title and hides the group, the export button and
                // the grid. A later non-empty name only restores the title, so those items come
                // back only when HidePostingItems is set again.
                if (distributionName != null && !string.IsNullOrEmpty(distributionName))
                {
                    // The name is inserted into the DDV_Details format string to build the title.
                    DistributionTitle.Text = string.Format(Resources.DDV_Details, distributionName);
                }
                else
                {
                    DistributionTitle.Text = "";
                    loadPostingItemsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForExportButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForGridControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }

        private void RequestProcessAction()
        {
            ProcessAction?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The grid reports a negative drop index when a column header is dropped outside the
        /// header row. Marking that drop invalid keeps users from removing columns by dragging them
        /// away.
        /// </summary>
        private void gridView1_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Analytics are recorded on every click, before the save dialog opens, so
                // cancelled exports are counted too.
                AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.eILExportButton, new Dictionary<string, object> { { "Feature", "Export - Details Of Posting Items" }, { "Action", "FileSplit Hub" }, { "Mode", AbstractController.m_instance.User.FileSplitMode.ToString() } });


                var workspaceName = CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(DistributionTitle.Text);
                // The suggested name combines the current directory, the distribution name and a
                // timestamp. The "hh" in the timestamp is the 12-hour clock, so a morning time and
                // the same afternoon time give the same text.
                string suggestName = string.Format(
                    CultureInfo.CurrentCulture, Resources.DDV_FileName, Environment.CurrentDirectory, distributionName, DateTime.Now.ToString("MM.dd.yyyy-hh.mm.ss", CultureInfo.CurrentCulture));

                string fullFileName = string.Empty;
                string fileFilter = string.Empty;
                try
                {
                    SaveFileDialog thisSaveFileDialog = new SaveFileDialog();
                    thisSaveFileDialog.Reset();

                    thisSaveFileDialog.Filter = Properties.Resources.DDV_ExcelFilter;

                    thisSaveFileDialog.FilterIndex = 0;
                    thisSaveFileDialog.RestoreDirectory = true;
                    // ValidateNames is off, so the dialog accepts names it would otherwise reject.
                    // Path checking is left to GetFullPathIO below.
                    thisSaveFileDialog.ValidateNames = false;
                    thisSaveFileDialog.FileName = suggestName;
                    //Open the File
                    if (thisSaveFileDialog.ShowDialog(this) != DialogResult.OK)
                        return;
                    
                    try
                    {
                        // fileFilter becomes the extension tied to the filter the user picked. It
                        // is used below both to compare against and to replace the typed
                        // extension.
                        fullFileName = CommonUtilities.GetFullPathIO(thisSaveFileDialog.FileName);
                        fileFilter = CommonUtilities.GetFilterValue(thisSaveFileDialog.FilterIndex);
                    }
                    catch (NotSupportedException)
                    {
                        ILMessageBox.Show(ILResources.ILResources.GetString("FileOpenSave_LongPath_Error"), Properties.Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Reopens the export flow with a fresh dialog after the long-path message.
                        // When that nested call returns, fullFileName is still empty here, because
                        // the assignment threw, so this call does nothing further.
                        ExportButton_Click(sender, e);
                    }
                }
                catch (Exception exp)
                {
                    // Any failure while building or showing the dialog is logged and reported, and
                    // the export stops.
                    ILCException.HandleException(exp);
                    ILMessageBox.Show(ILResources.ILResources.GetString("FileOpenSave_LoadError"), Properties.Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!string.IsNullOrEmpty(fullFileName))
                {
                    // Example with the .xlsx filter chosen: "report.xls" becomes "report.xlsx",
                    // "report.xlsx" stays as it is, and "report" or "report.csv" gets the filter
                    // appended, giving "report.xlsx" or "report.csv.xlsx".
                    string extension = Path.GetExtension(fullFileName);
                    if (string.Compare(".xls", extension, true) == 0 || string.Compare(".xlsx", extension, true) == 0)
                    {
                        if (string.Compare(extension, fileFilter, true) != 0)
                        {
                            //  if user supplied a ".xls" or ".xlsx" AND it doesn't match the selected filter, replace the user-supplied value w/ the correct one
                            fullFileName = Path.ChangeExtension(fullFileName, fileFilter);
                            extension = fileFilter;
                        }

                    }
                    else
                    {
                        fullFileName += fileFilter;
                        extension = fileFilter;
                    }

                    bool exportToXLSXformat = false;
                    string fileWithPath = fullFileName;
                    // The final extension picks the writer: ".xlsx" uses ExportToXlsx. Anything
                    // else reaching here is ".xls" or the filter's value, and goes to ExportToXls.
                    if (string.Compare(extension, ".xlsx", true) == 0)
                    {
                        exportToXLSXformat = true;
                    }

                    string tempFileName = fileWithPath;
                    bool isLongPathFile = false;
                    // For a path the helper flags as too long, the grid is first written to a temp
                    // file with the same extension. That file is then moved to the real
                    // destination after the export.
                    if (CommonUtilities.IsLongPathExcel(fileWithPath))
                    {
                        tempFileName = CommonUtilities.GetTempFileName(Path.GetExtension(fileWithPath));
                        isLongPathFile = true;
                    }


                    if (exportToXLSXformat)
                    {
                        gridView1.ExportToXlsx(tempFileName);
                    }
                    else
                    {
                        gridView1.ExportToXls(tempFileName);
                    }


                    if (isLongPathFile)
                    {
                        CommonUtilities.MoveLongFile(tempFileName, fileWithPath);
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers everything in the handler outside the dialog block, including the grid
                // export and the long-path move. The exception message is shown to the user.
                ILCException.HandleException(ex, LogMessageType.Error);
                ILMessageBox.Show(this, Properties.Resources.DDV_UnabletoExport, ex.Message,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored in the finally block, even if the dialog or printing
            // throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                PrintDialog printDialog = new PrintDialog();
                // Print-to-file and current-page options are hidden, so the dialog offers only a
                // printer choice and the usual page settings.
                printDialog.AllowPrintToFile = false;
                printDialog.AllowCurrentPage = false;

                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string printerName = printDialog.PrinterSettings.PrinterName;
                    // Only the printer name is passed to Print below. The copy count is stored
                    // here so the StartPrint handler can reapply it.
                    NumCopies = printDialog.PrinterSettings.Copies;
                    DevExpress.XtraPrinting.PrintingSystem ps = new DevExpress.XtraPrinting.PrintingSystem();
                    DevExpress.XtraPrinting.PrintableComponentLink link =
                        new DevExpress.XtraPrinting.PrintableComponentLink(ps);

                    // The link renders gridControl1 as it currently looks, so hidden columns and
                    // the custom yes/no texts shape the printout.
                    link.Component = gridControl1;
                    link.CreateDocument(ps);
                    // The handler is attached before Print, because StartPrint fires during that
                    // call and is the point where the copy count can be set on the print document.
                    link.PrintingSystem.StartPrint += new DevExpress.XtraPrinting.PrintDocumentEventHandler(this.startPrintEventHandler);
                    link.Print(printerName);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILMessageBox.Show(this, Properties.Resources.DDV_PrintFail, Properties.Resources.ILFileSplit,
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void startPrintEventHandler(object sender, DevExpress.XtraPrinting.PrintDocumentEventArgs e)
        {
            // Copies the count chosen in the dialog onto the document the printing system builds.
            // Without this step that document would not receive the dialog's copy count.
            e.PrintDocument.PrinterSettings.Copies = NumCopies;
        }

        public Boolean ShowPublicationName
        {
            set
            {
                colPublicationName.Visible = value;
            }
        }

        /// <summary>
        /// For the AllowSave and AllowPrint columns, values equal to the check editor's checked or
        /// unchecked value are shown as the yes or no resource strings. Any other value, such as a
        /// null, keeps the grid's default text.
        /// </summary>
        private void gridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "AllowSave")
            {
                if (this.AllowSaveCheckEdit.ValueChecked.Equals(e.Value))
                {
                    e.DisplayText = Properties.Resources.DDV_ExportYes;
                    return;
                }
                else if (this.AllowSaveCheckEdit.ValueUnchecked.Equals(e.Value))
                {
                    e.DisplayText = Properties.Resources.DDV_ExportNo;
                    return;
                }
            }
            else if (e.Column.FieldName == "AllowPrint")
            {
                if (this.AllowPrintCheckEdit.ValueChecked.Equals(e.Value))
                {
                    e.DisplayText = Properties.Resources.DDV_ExportYes;
                    return;
                }
                else if (this.AllowPrintCheckEdit.ValueUnchecked.Equals(e.Value))
                {
                    e.DisplayText = Properties.Resources.DDV_ExportNo;
                }
            }
        }

        /// <summary>
        /// Negative row handles belong to non-data rows such as group rows, so only data rows are
        /// tested.
        /// </summary>
        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.RowHandle >= 0)
            {
                // The check uses the Status cell's display text, which comes from the combo item
                // descriptions. A row turns yellow only if that text equals "Warning" exactly.
                string status = View.GetRowCellDisplayText(e.RowHandle, View.Columns["Status"]);
                if (status == "Warning")
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// Setting CurrentAction raises ProcessAction, so this click asks the handlers to load the
        /// distribution items.
        /// </summary>
        private void lnkViewPostingItems_Click(object sender, EventArgs e)
        {
            CurrentAction = DistributionAction.LoadDistributionItems;
        }
    }
}
