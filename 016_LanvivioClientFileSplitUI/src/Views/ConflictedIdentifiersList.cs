/*
 * Shows identifiers paired with page-number text in a read-only grid and lets the user export that
 * grid to an Excel file. The constructor stores the pairs and the exact-match flag.
 * InitializeResources then builds the description text, adding an extra sentence only when exact
 * matching is off. On Load, each pair becomes a ConflictedIdentifier row in a BindingList bound to
 * the grid. The export handler asks for a path, and when that path counts as a long Excel path it
 * writes to a temporary file and then moves it into place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using DevExpress.XtraEditors.Repository;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Client.FileSplit.UI.Properties;
using System.Security.AccessControl;
using System.Security.Permissions;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class ConflictedIdentifiersList : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Read by InitializeResources; it stays false in the parameterless constructor, so that
        /// path always appends the second description sentence.
        /// </summary>
        private bool isExactMatchEnabled;
        /// <summary>
        /// On Load, Item1 becomes IdentifierName and Item2 becomes PageNumbers; the parameterless
        /// constructor leaves this list empty.
        /// </summary>
        List<Tuple<string, string>> conflictedIdentifiers = new List<Tuple<string, string>>();
        /// <summary>
        /// Grid data source; it stays an empty list when there are no pairs, so the grid binds to
        /// zero rows rather than to null.
        /// </summary>
        BindingList<ConflictedIdentifier> fSIdentifiers = new BindingList<ConflictedIdentifier>();

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ConflictedIdentifiersList()
        {
            InitializeComponent();
            this.InitializeResources();
        }

        public ConflictedIdentifiersList(List<Tuple<string, string>> conflictedIdentifiers , bool isExactMatch)
        {
            // Must be assigned before InitializeResources runs, because that method picks the
            // label text from this flag.
            isExactMatchEnabled = isExactMatch;
            this.conflictedIdentifiers = conflictedIdentifiers;
            InitializeComponent();
            this.InitializeResources();
        }

        #endregion

        #region Initialization
        /// <summary>
        /// Initialize resources
        /// </summary>
        private void InitializeResources()
        {

            this.Text = Resources.FS_ConlictHeader;
            this.lblDescription.Text = Resources.FS_ConflictDesc;
            // With isExactMatch false the label reads FS_ConflictDesc, a space, FS_ConflictDesc_2,
            // a newline, then FS_ConflictDesc_3; with true the middle part is skipped.
            if (!isExactMatchEnabled)
            {
                this.lblDescription.Text = this.lblDescription.Text + " " + Resources.FS_ConflictDesc_2;
            }
            this.lblDescription.Text = this.lblDescription.Text + Environment.NewLine+ Resources.FS_ConflictDesc_3 ;
            this.exportToExcelButton.Text = Resources.CIL_ExportToExcel;
        }
        #endregion

        private void ConflictedIdentifiersList_Load(object sender, EventArgs e)
        {
            ((DevExpress.XtraGrid.Views.Grid.GridView)this.ConflictedListGrid.MainView).OptionsView.ShowGroupPanel = false;
            ((DevExpress.XtraGrid.Views.Grid.GridView)this.ConflictedListGrid.MainView).GroupPanelText = " ";
            // Null or empty input keeps the empty list from field initialisation.
            if(conflictedIdentifiers !=null && conflictedIdentifiers.Count>0)
            {
                fSIdentifiers = new BindingList<ConflictedIdentifier>();
                foreach (Tuple<string, string> identifier in conflictedIdentifiers)
                {
                    fSIdentifiers.Add(new ConflictedIdentifier() {IdentifierName= identifier.Item1, PageNumbers= identifier.Item2 });
                }
            }
            // Binding only after all rows are added lets BestFitColumns size the columns to the
            // actual content.
            this.ConflictedListGrid.DataSource = fSIdentifiers;
            ((DevExpress.XtraGrid.Views.Grid.GridView)this.ConflictedListGrid.MainView).BestFitColumns();
            ((DevExpress.XtraGrid.Views.Grid.GridView)this.ConflictedListGrid.MainView).OptionsBehavior.Editable = false;
        }

        /// <summary>
        /// Method to save to excel file.
        /// </summary>
        private void exportToExcelButton_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            try
            {
                // The default name comes from the CIL_ExcelFileName format, with the current
                // directory as argument 0 and a timestamp as argument 1; hh is a 12-hour clock
                // with no AM/PM part.
                string defaultFileName = string.Format(CultureInfo.CurrentCulture, Resources.CIL_ExcelFileName, Environment.CurrentDirectory, DateTime.Now.ToString("MM.dd.yyyy-hh.mm.ss", CultureInfo.CurrentCulture));
                string fileSavePath = string.Empty;

                try
                {
                    // Update the file dialog with the defaultValues
                    using (SaveFileDialog fileSaveDialog = new SaveFileDialog())
                    {
                        fileSaveDialog.Reset();
                        fileSaveDialog.Filter = ILResources.GetString("BulkExport_ExcelFilter");
                        fileSaveDialog.FilterIndex = 0;
                        fileSaveDialog.RestoreDirectory = true;
                        // The dialog does not validate the typed name itself; the path is resolved
                        // afterwards by GetFullPathIO.
                        fileSaveDialog.ValidateNames = false;
                        fileSaveDialog.FileName = defaultFileName;

                        // Cancelling returns before anything is written.
                        if (fileSaveDialog.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }

                        try
                        {
                            fileSavePath = CommonUtilities.GetFullPathIO(fileSaveDialog.FileName);
                        }
                        catch (NotSupportedException)
                        {
                            ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // On NotSupportedException the handler calls itself to reopen the
                            // dialog; fileSavePath stays empty for this outer call, so once the
                            // nested call returns nothing more is exported here.
                            this.exportToExcelButton_OpenLink(sender, e);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Failures from the dialog or from path resolution are logged and reported,
                    // and the export is abandoned.
                    ILCException.HandleException(ex);
                    ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Empty when the dialog path failed to resolve, so no file is written.
                if (!string.IsNullOrEmpty(fileSavePath))
                {
                    string exportTempPath = fileSavePath;
                    bool excelIsLongPath = false;
                    // When CommonUtilities judges the path too long for the export, the grid is
                    // first written to a temp file with the same extension and moved afterwards.
                    if (CommonUtilities.IsLongPathExcel(fileSavePath))
                    {
                        exportTempPath = CommonUtilities.GetTempFileName(Path.GetExtension(fileSavePath));
                        excelIsLongPath = true;
                    }
                    ConflictedListGrid.ExportToXls(exportTempPath);

                    // The move runs only after the temp export has finished.
                    if (excelIsLongPath)
                    {
                        CommonUtilities.MoveLongFile(exportTempPath, fileSavePath);
                    }
                }
            }
            catch (Exception messageBoxException)
            {
                // Catches failures from the export or the move; the message box shows the
                // exception text.
                ILCException.HandleException(messageBoxException, LogMessageType.Error);
                ILMessageBox.Show(this, Resources.CIL_UnableToExport, messageBoxException.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    }
    /// <summary>
    /// Row type bound to the grid; each setter raises PropertyChanged with an empty name, which
    /// under the INotifyPropertyChanged convention signals that all properties changed.
    /// </summary>
    public class ConflictedIdentifier : INotifyPropertyChanged
    {
        #region Private members

        private string identifierName;
        private string pageNumbers;

        #endregion
        #region Public Members

        [DisplayName("Identifier")]
        public string IdentifierName
        {
            get { return this.identifierName; }
            set
            {
                this.identifierName = value;
                this.OnPropertyChanged("");
            }
        }

        [DisplayName("Page Numbers")]
        public string PageNumbers
        {
            get { return this.pageNumbers; }
            set
            {
                this.pageNumbers = value;
                this.OnPropertyChanged("");
            }
        }
        #endregion

        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// On property changed
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        protected void OnPropertyChanged(string propertyName = "")
        {
            // The null check skips raising the event when nothing is subscribed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
