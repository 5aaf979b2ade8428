/*
 * Shows a list of identifier strings in a read-only grid and lets the user export that grid to an
 * Excel file. A caller passes the list to the constructor. On Load, each string is wrapped in an
 * FSIdentifier and the resulting BindingList becomes the grid's data source, giving one column per
 * identifier row. The export handler asks for a target path with a save dialog and writes the grid
 * through PrintHelper.ExportToXls; for long paths it writes a temporary file first and then moves
 * it into place. Failures are logged and reported in message boxes rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Client.FileSplit.UI.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using System.Windows.Forms;


namespace Lanvivio.Client.FileSplit.UI.Views
{
    /// <summary>
    /// View listing the identifiers not found in the source PDF
    /// </summary>
    public partial class NotFoundIdentifiersList : XtraForm
    {
        /// <summary>
        /// Starts as an empty list, so a form built with the parameterless constructor loads with
        /// nothing to show.
        /// </summary>
        List<string> notFoundIdentifiers = new List<string>();
        /// <summary>
        /// The grid's data source; it stays empty when no identifiers were supplied, so the grid
        /// still binds to a valid list.
        /// </summary>
        BindingList<FSIdentifier> fSIdentifiers = new BindingList<FSIdentifier>();

        /// <summary>
        /// Initializes a new instance of the NotFoundIdentifiersList class.
        /// </summary>
        public NotFoundIdentifiersList()
        {
            // Initiate components
            InitializeComponent();

            // Initiate resources
            InitializeResources();
        }

        /// <summary>
        /// Initializes a new instance of the NotFoundIdentifiersList class.
        /// </summary>
        public NotFoundIdentifiersList(List<string> notFoundIdentifiers)
        {
            // The list is kept by reference and read only in Load, so entries the caller adds
            // before the form loads are still shown.
            this.notFoundIdentifiers = notFoundIdentifiers;
            // Initiate components
            InitializeComponent();

            // Initiate resources
            InitializeResources();
        }

        /// <summary>
        /// Runs after InitializeComponent so the localized strings replace the text set by the
        /// designer.
        /// </summary>
        void InitializeResources()
        {
            // Localized String for Identifiers not found
            this.Text = Resources.FS_IdentifiersNotFound;
            lblDescription.Text = Resources.FS_IdentifiersNotFoundDesc;

            // Localized text for exportToExcel HyperlinkEdit button
            exportToExcelButton.Text= Resources.NFIL_ExportToExcel;
        }

        private void NotFoundIdentifiersList_Load(object sender, EventArgs e)
        {
            (NotFoundListGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsView.ShowGroupPanel = false;
            (NotFoundListGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GroupPanelText = " ";
            // A null or empty list skips the loop and leaves the empty fSIdentifiers as the data
            // source.
            if (notFoundIdentifiers != null && notFoundIdentifiers.Count > 0)
            {
                fSIdentifiers = new BindingList<FSIdentifier>();
                foreach (string identifier in notFoundIdentifiers)
                {
                    fSIdentifiers.Add(new FSIdentifier { IdentifierName = identifier });
                }
            }
            // The grid is bound before BestFitColumns so column widths are fitted to the loaded
            // rows.
            NotFoundListGrid.DataSource = fSIdentifiers;
            (NotFoundListGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).BestFitColumns();
            (NotFoundListGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.Editable = false;
        }

        #region Export To Excel Button

        private void exportToExcelButton_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            try
            {
                // The resource format receives the current directory as argument 0 and a
                // month.day.year-hour.minute.second timestamp as argument 1, giving the dialog's
                // suggested file name.
                string excelFileName = string.Format(CultureInfo.CurrentCulture, Resources.NFIL_ExcelFileName, Environment.CurrentDirectory, DateTime.Now.ToString("MM.dd.yyyy-hh.mm.ss", CultureInfo.CurrentCulture));
                string filePath = string.Empty;

                try
                {
                    SaveFileDialog checkErrorLogDialog = new SaveFileDialog();
                    checkErrorLogDialog.Reset();
                    checkErrorLogDialog.Filter = Resources.DDV_ExcelFilter;
                    checkErrorLogDialog.FilterIndex = 0;
                    checkErrorLogDialog.RestoreDirectory = true;
                    checkErrorLogDialog.ValidateNames = false;
                    checkErrorLogDialog.FileName = excelFileName;
                    // If the user cancels, the method returns without writing anything.
                    if (checkErrorLogDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    try
                    {
                        // If the path cannot be resolved, the error is shown and the handler calls
                        // itself to reopen the dialog; when that nested call returns, filePath
                        // here is still empty, so this call writes nothing.
                        filePath = CommonUtilities.GetFullPathIO(checkErrorLogDialog.FileName);

                    }
                    catch (NotSupportedException)
                    {
                        ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"), Resources.ILFileSplit, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        exportToExcelButton_OpenLink(sender, e);
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure while choosing or resolving the path is logged, reported,
                    // and ends the export.
                    ILCException.HandleException(ex);
                    ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ILFileSplit, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                if (!string.IsNullOrEmpty(filePath))
                {
                    string tempFilePath = filePath;
                    bool isLongFile = false;
                    // For long Excel paths the grid is exported to a temporary file with the same
                    // extension and moved to the chosen path afterwards.
                    if (CommonUtilities.IsLongPathExcel(filePath))
                    {
                        tempFilePath = CommonUtilities.GetTempFileName(Path.GetExtension(filePath));
                        isLongFile = true;
                    }
                    System.IO.Stream exportFileStream = File.Open(tempFilePath, System.IO.FileMode.Create);
                    PrintHelper.ExportToXls(NotFoundListGrid, exportFileStream);
                    // The stream is closed before the move so the exported data is flushed to the
                    // temporary file first.
                    exportFileStream.Close();
                    if (isLongFile)
                    {
                        CommonUtilities.MoveLongFile(tempFilePath, filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during writing or moving is logged as an error and shown to the user
                // with the exception message.
                ILCException.HandleException(ex, LogMessageType.Error);
                ILMessageBox.Show(this, Resources.NFIL_UnableToExport, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Export To Excel Button

    }

    /// <summary>
    /// Row type for the grid; the DisplayName attribute on IdentifierName sets the grid's column
    /// caption.
    /// </summary>
    public class FSIdentifier : INotifyPropertyChanged
    {
        private string identifierName;

        [DisplayName("Identifier")]
        public string IdentifierName
        {
            get
            {
                return this.identifierName;
            }
            set
            {
                this.identifierName = value;
                // Raised with the default empty property name, which in the PropertyChanged
                // convention means all properties changed, so the bound grid refreshes the row.
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName = "")
        {
            // The null check skips raising the event when there are no subscribers.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
} 
