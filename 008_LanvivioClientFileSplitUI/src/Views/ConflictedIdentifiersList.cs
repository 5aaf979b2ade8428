/*
 * Shows a top-most dialog that lists identifier and page-number pairs in a read-only grid, and can
 * export that grid to an Excel file. The constructor stores the pairs and the exact-match flag
 * before it calls InitializeComponent and InitializeResources, because InitializeResources reads
 * the flag. On Load, each pair becomes a ConflictedIdentifier row in a binding list that feeds the
 * grid. The export handler asks for a target path, writes to a temporary file when the path is a
 * long Excel path, and then moves that file to the chosen location.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;

using LongPath = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.FileSplit.UI.Views
{   
    /// <summary>
    /// Conflicted Identifiers
    /// </summary>
    public class ConflictedIdentifiersList : DevExpress.XtraEditors.XtraForm
    {
        // Identifiers list containing splitted identifier names and page number details.
        private List<Tuple<string, string>> conflictedIdentifiers = new List<Tuple<string, string>>();

        /// <summary>
        /// The grid's data source. It starts as an empty list, so Load still binds an empty grid
        /// when no pairs were supplied.
        /// </summary>
        BindingList<ConflictedIdentifier> fSIdentifiers = new BindingList<ConflictedIdentifier>();

        /// <summary>
        /// Stays false when the parameterless constructor is used, so the description then always
        /// gets the FS_ConflictDesc_2 text.
        /// </summary>
        private bool isExactMatchEnabled;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the ConflictedIdentifiersList class.
        /// </summary>
        public ConflictedIdentifiersList()
        {
            // The parameterless constructor leaves conflictedIdentifiers as the empty field
            // initializer, so the grid shows no rows.
            this.InitializeComponent();
            this.InitializeResources();
        }

        /// <summary>
        /// ConflictedIdentifiersList constructor
        /// </summary>
        /// <param name="conflictedIdentifiers">List of identifiers and page number</param>
        public ConflictedIdentifiersList(List<Tuple<string, string>> conflictedIdentifiers, bool isExactMatch)
        {
            // Both fields must be set before InitializeResources runs, since it reads
            // isExactMatchEnabled. The caller's list is stored by reference, not copied.
            this.isExactMatchEnabled = isExactMatch;
            this.conflictedIdentifiers = conflictedIdentifiers;
            this.InitializeComponent();
            this.InitializeResources();
        }

        #region Page Load
        /// <summary>
        /// Initialize user interface resources.
        /// </summary>
        private void InitializeResources()
        {
            this.Text = Resources.FS_ConlictHeader;
            this.lblDescription.Text = Resources.FS_ConflictDesc;

            // The description is built in order: the base text, then the second part only when
            // exact matching is off, then a line break and the third part.
            if (!this.isExactMatchEnabled)
            {
                this.lblDescription.Text = this.lblDescription.Text + " " + Resources.FS_ConflictDesc_2;
            }
            this.lblDescription.Text = this.lblDescription.Text + Environment.NewLine + Resources.FS_ConflictDesc_3;

            this.exportToExcelButton.Text = Resources.CIL_ExportToExcel;
        }

        /// <summary>
        /// Load the identifiers with page number details in grid.
        /// </summary>
        /// <param name="sender">sender of event.</param>
        /// <param name="e">EventArgs</param>
        private void ConflictedIdentifiersList_Load(object sender, EventArgs e)
        {
            (ConflictedListGrid.MainView as GridView).OptionsView.ShowGroupPanel = false;
            (ConflictedListGrid.MainView as GridView).GroupPanelText = " ";

            // A null or empty list skips row building, and the empty fSIdentifiers list is bound
            // instead.
            if (this.conflictedIdentifiers != null && this.conflictedIdentifiers.Count > 0)
            {
                this.fSIdentifiers = new BindingList<ConflictedIdentifier>();

                foreach (Tuple<string, string> identifier in this.conflictedIdentifiers)
                {
                    // Item1 becomes the identifier and Item2 the page numbers. For example, the
                    // pair ("X", "3, 7") becomes one row with "X" under Identifier and "3, 7"
                    // under Page Numbers, the captions set by the DisplayName attributes.
                    this.fSIdentifiers.Add(new ConflictedIdentifier { IdentifierName = identifier.Item1, PageNumbers = identifier.Item2 });
                }
            }

            // Binding happens only after all rows are added, and BestFitColumns then sizes the
            // columns to that content.
            this.ConflictedListGrid.DataSource = this.fSIdentifiers;

            (this.ConflictedListGrid.MainView as GridView).BestFitColumns();
            (this.ConflictedListGrid.MainView as GridView).OptionsBehavior.Editable = false;
        }
        #endregion

        #region Export to Excel
        /// <summary>
        /// Exports conflicted identifiers into excel format
        /// </summary>
        /// <param name="sender">the export button</param>
        /// <param name="e">the export button event arguments</param>
        private void exportToExcelButton_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            try
            {
                // The suggested file name comes from the CIL_ExcelFileName format, filled with the
                // current directory and a month.day.year-hour.minute.second stamp that uses a
                // 12-hour clock.
                string fileName = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.CIL_ExcelFileName,
                    Environment.CurrentDirectory,
                    DateTime.Now.ToString("MM.dd.yyyy-hh.mm.ss", CultureInfo.CurrentCulture));

                Stream stream;
                string fnameOnly = string.Empty;
                try
                {
                    SaveFileDialog dialog = new SaveFileDialog();

                    dialog.Reset();
                    dialog.Filter = Resources.DDV_ExcelFilter;
                    dialog.FilterIndex = 0;
                    dialog.RestoreDirectory = true;
                    // The dialog does not check names itself, and the chosen name is resolved by
                    // GetFullPathIO below.
                    dialog.ValidateNames = false;
                    dialog.FileName = fileName;

                    // Cancelling the dialog returns before anything is written.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    try
                    {
                        fnameOnly = CommonUtilities.GetFullPathIO(dialog.FileName);
                    }
                    catch (NotSupportedException)
                    {
                        ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // After the long-path message, the handler calls itself again to reopen
                        // the dialog. fnameOnly stays empty in this outer call, so the write below
                        // is skipped once the nested call returns.
                        exportToExcelButton_OpenLink(sender, e);
                    }
                }
                catch (Exception exception)
                {
                    // Any other failure while choosing the file is logged and reported, and the
                    // export stops.
                    ILCException.HandleException(exception);
                    ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!string.IsNullOrEmpty(fnameOnly))
                {
                    var tempFile = fnameOnly;
                    var isModified = false;
                    // For a long Excel path, the grid is first written to a temporary file with
                    // the same extension. isModified records that a move to the real path is still
                    // needed.
                    if (CommonUtilities.IsLongPathExcel(fnameOnly))
                    {
                        tempFile = CommonUtilities.GetTempFileName(LongPath.Path.GetExtension(fnameOnly));
                        isModified = true;
                    }

                    // FileMode.Create replaces an existing file at the path.
                    stream = LongPath.File.Open(tempFile, FileMode.Create);
                    PrintHelper.ExportToXls(ConflictedListGrid, stream);
                    stream.Close();

                    if (isModified)
                    {
                        CommonUtilities.MoveLongFile(tempFile, fnameOnly);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while building the name, writing or moving are logged as Critical, and
                // the exception message is shown to the user.
                ILCException.HandleException(ex, LogMessageType.Critical);
                ILMessageBox.Show(this, Resources.CIL_UnableToExport, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Clean-up
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if disposing, false otherwise</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConflictedIdentifiersList));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.exportToExcelButton = new DevExpress.XtraEditors.HyperLinkEdit();
            this.ConflictedListGrid = new DevExpress.XtraGrid.GridControl();
            this.editFieldValuesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.valueTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportToExcelButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConflictedListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.exportToExcelButton, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.ConflictedListGrid, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(643, 658);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // exportToExcelButton
            // 
            this.exportToExcelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportToExcelButton.EditValue = "Export to Excel";
            this.exportToExcelButton.Location = new System.Drawing.Point(3, 620);
            this.exportToExcelButton.Name = "exportToExcelButton";
            this.exportToExcelButton.Properties.AllowFocused = false;
            this.exportToExcelButton.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.exportToExcelButton.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.exportToExcelButton.Properties.Appearance.Options.UseBackColor = true;
            this.exportToExcelButton.Properties.Appearance.Options.UseForeColor = true;
            this.exportToExcelButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exportToExcelButton.Properties.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.ExcelDoc;
            this.exportToExcelButton.Size = new System.Drawing.Size(637, 24);
            this.exportToExcelButton.TabIndex = 13;
            this.exportToExcelButton.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.exportToExcelButton_OpenLink);
            // 
            // ConflictedListGrid
            // 
            this.ConflictedListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConflictedListGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ConflictedListGrid.Location = new System.Drawing.Point(4, 109);
            this.ConflictedListGrid.MainView = this.editFieldValuesGridView;
            this.ConflictedListGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ConflictedListGrid.Name = "ConflictedListGrid";
            this.ConflictedListGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.valueTextEditor});
            this.ConflictedListGrid.Size = new System.Drawing.Size(635, 503);
            this.ConflictedListGrid.TabIndex = 8;
            this.ConflictedListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.editFieldValuesGridView});
            // 
            // editFieldValuesGridView
            // 
            this.editFieldValuesGridView.GridControl = this.ConflictedListGrid;
            this.editFieldValuesGridView.Name = "editFieldValuesGridView";
            // 
            // valueTextEditor
            // 
            this.valueTextEditor.AutoHeight = false;
            this.valueTextEditor.Name = "valueTextEditor";
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Location = new System.Drawing.Point(3, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(637, 104);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = resources.GetString("lblDescription.Text");
            // 
            // ConflictedIdentifiersList
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 658);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConflictedIdentifiersList";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conflicted Identifiers";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ConflictedIdentifiersList_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exportToExcelButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConflictedListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEditor)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// These controls are created in InitializeComponent. The grid's MainView is
        /// editFieldValuesGridView, which Load casts to GridView.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraGrid.GridControl ConflictedListGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView editFieldValuesGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit valueTextEditor;
        private System.Windows.Forms.Label lblDescription;
        private DevExpress.XtraEditors.HyperLinkEdit exportToExcelButton;
    }

    /// <summary>
    /// ConflictedIdentifier Class
    /// </summary>
    public class ConflictedIdentifier : INotifyPropertyChanged
    {
        /// <summary>
        /// A single grid row. Both properties raise PropertyChanged when set, so the bound list can
        /// refresh a row when it is edited after binding.
        /// </summary>
        private string identifierName;

        private string pageNumbers;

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
                // The call is made with no argument, so the event carries the default empty
                // property name rather than "IdentifierName".
                this.OnPropertyChanged();
            }
        }

        [DisplayName("Page Numbers")]
        public string PageNumbers
        {
            get
            {
                return this.pageNumbers;
            }
            set
            {
                this.pageNumbers = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// PropertyChanged event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The OnPropertyChanged method
        /// </summary>
        /// <param name="propertyName">the property name</param>
        protected void OnPropertyChanged(string propertyName = "")
        {
            // With no subscribers the event is null, and nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
