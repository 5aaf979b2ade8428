namespace ParticipantManager.Views.BulkJob
{
    #region Using Directives

    using System.Windows.Forms;

    #endregion

    public partial class SelectFileTab
    {
        #region Constructors and Destructors

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Methods

        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.editbtnSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.labelSelFile = new DevExpress.XtraEditors.LabelControl();
            this.openFileDialog1 = new OpenFileDialog();
            this.labelFileType = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelFileSource = new DevExpress.XtraEditors.PanelControl();
            this.labelMaxRows = new DevExpress.XtraEditors.LabelControl();
            this.labelImportCount = new DevExpress.XtraEditors.LabelControl();
            this.labelImportSample = new DevExpress.XtraEditors.LabelControl();
            this.spinLastRow = new DevExpress.XtraEditors.SpinEdit();
            this.labelLastRow = new DevExpress.XtraEditors.LabelControl();
            this.gridSampleFile = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.spinFirstRow = new DevExpress.XtraEditors.SpinEdit();
            this.spinHeaderCol = new DevExpress.XtraEditors.SpinEdit();
            this.labelFirstRow = new DevExpress.XtraEditors.LabelControl();
            this.labelColHdr = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.editbtnSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFileSource)).BeginInit();
            this.panelFileSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLastRow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSampleFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFirstRow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeaderCol.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // editbtnSearch
            // 
            this.editbtnSearch.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.editbtnSearch.Location = new System.Drawing.Point(132, 13);
            this.editbtnSearch.Name = "editbtnSearch";
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.Black;
            serializableAppearanceObject1.Options.UseForeColor = true;
            this.editbtnSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Browse...", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1)});
            this.editbtnSearch.Properties.ReadOnly = true;
            this.editbtnSearch.Size = new System.Drawing.Size(452, 20);
            this.editbtnSearch.TabIndex = 0;
            this.editbtnSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.editbtnSearch_ButtonClick);
            // 
            // labelSelFile
            // 
            this.labelSelFile.Location = new System.Drawing.Point(12, 16);
            this.labelSelFile.Name = "labelSelFile";
            this.labelSelFile.Size = new System.Drawing.Size(83, 13);
            this.labelSelFile.TabIndex = 1;
            this.labelSelFile.Text = "Select import file:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = Properties.Resources.PLV_ExportFilter;
            // 
            // labelFileType
            // 
            this.labelFileType.Location = new System.Drawing.Point(12, 45);
            this.labelFileType.Name = "labelFileType";
            this.labelFileType.Size = new System.Drawing.Size(45, 13);
            this.labelFileType.TabIndex = 2;
            this.labelFileType.Text = "File type:";
            this.labelFileType.Visible = false;
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(133, 42);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "CSV",
            "CSV for MS Outlook",
            "MS Excel"});
            this.comboBoxEdit1.Size = new System.Drawing.Size(143, 20);
            this.comboBoxEdit1.TabIndex = 3;
            this.comboBoxEdit1.Visible = false;
            // 
            // panelFileSource
            // 
            this.panelFileSource.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelFileSource.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.panelFileSource.Controls.Add(this.labelMaxRows);
            this.panelFileSource.Controls.Add(this.labelImportCount);
            this.panelFileSource.Controls.Add(this.labelImportSample);
            this.panelFileSource.Controls.Add(this.spinLastRow);
            this.panelFileSource.Controls.Add(this.labelLastRow);
            this.panelFileSource.Controls.Add(this.gridSampleFile);
            this.panelFileSource.Controls.Add(this.spinFirstRow);
            this.panelFileSource.Controls.Add(this.spinHeaderCol);
            this.panelFileSource.Controls.Add(this.labelFirstRow);
            this.panelFileSource.Controls.Add(this.labelColHdr);
            this.panelFileSource.Enabled = false;
            this.panelFileSource.Location = new System.Drawing.Point(0, 74);
            this.panelFileSource.Name = "panelFileSource";
            this.panelFileSource.Size = new System.Drawing.Size(600, 276);
            this.panelFileSource.TabIndex = 14;
            // 
            // labelMaxRows
            // 
            this.labelMaxRows.Location = new System.Drawing.Point(228, 73);
            this.labelMaxRows.Name = "labelMaxRows";
            this.labelMaxRows.Size = new System.Drawing.Size(67, 13);
            this.labelMaxRows.TabIndex = 23;
            this.labelMaxRows.Text = "Maximum: {0}";
            // 
            // labelImportCount
            // 
            this.labelImportCount.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelImportCount.Appearance.Options.UseFont = true;
            this.labelImportCount.Location = new System.Drawing.Point(331, 73);
            this.labelImportCount.Name = "labelImportCount";
            this.labelImportCount.Size = new System.Drawing.Size(243, 13);
            this.labelImportCount.TabIndex = 22;
            this.labelImportCount.Text = "Number of participants to be imported: {0}";
            this.labelImportCount.Visible = false;
            // 
            // labelImportSample
            // 
            this.labelImportSample.Location = new System.Drawing.Point(12, 112);
            this.labelImportSample.Name = "labelImportSample";
            this.labelImportSample.Size = new System.Drawing.Size(114, 13);
            this.labelImportSample.TabIndex = 21;
            this.labelImportSample.Text = "Import file sample data:";
            // 
            // spinLastRow
            // 
            this.spinLastRow.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLastRow.Location = new System.Drawing.Point(155, 70);
            this.spinLastRow.Name = "spinLastRow";
            this.spinLastRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLastRow.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinLastRow.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinLastRow.Properties.IsFloatValue = false;
            this.spinLastRow.Properties.Mask.EditMask = "N00";
            this.spinLastRow.Size = new System.Drawing.Size(66, 20);
            this.spinLastRow.TabIndex = 20;
            this.spinLastRow.EditValueChanged += new System.EventHandler(this.spinLastRow_EditValueChanged);
            // 
            // labelLastRow
            // 
            this.labelLastRow.Location = new System.Drawing.Point(12, 73);
            this.labelLastRow.Name = "labelLastRow";
            this.labelLastRow.Size = new System.Drawing.Size(91, 13);
            this.labelLastRow.TabIndex = 19;
            this.labelLastRow.Text = "Last row to import:";
            // 
            // gridSampleFile
            // 
            this.gridSampleFile.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gridSampleFile.EmbeddedNavigator.Name = "";
            this.gridSampleFile.Location = new System.Drawing.Point(0, 126);
            this.gridSampleFile.MainView = this.gridView1;
            this.gridSampleFile.Name = "gridSampleFile";
            this.gridSampleFile.Size = new System.Drawing.Size(596, 148);
            this.gridSampleFile.TabIndex = 18;
            this.gridSampleFile.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridSampleFile;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // spinFirstRow
            // 
            this.spinFirstRow.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinFirstRow.Location = new System.Drawing.Point(155, 41);
            this.spinFirstRow.Name = "spinFirstRow";
            this.spinFirstRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinFirstRow.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinFirstRow.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinFirstRow.Properties.IsFloatValue = false;
            this.spinFirstRow.Properties.Mask.EditMask = "N00";
            this.spinFirstRow.Size = new System.Drawing.Size(66, 20);
            this.spinFirstRow.TabIndex = 17;
            this.spinFirstRow.EditValueChanged += new System.EventHandler(this.spinFirstRow_EditValueChanged);
            // 
            // spinHeaderCol
            // 
            this.spinHeaderCol.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHeaderCol.Location = new System.Drawing.Point(155, 12);
            this.spinHeaderCol.Name = "spinHeaderCol";
            this.spinHeaderCol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHeaderCol.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinHeaderCol.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinHeaderCol.Properties.IsFloatValue = false;
            this.spinHeaderCol.Properties.Mask.EditMask = "N00";
            this.spinHeaderCol.Size = new System.Drawing.Size(66, 20);
            this.spinHeaderCol.TabIndex = 16;
            this.spinHeaderCol.EditValueChanged += new System.EventHandler(this.spinHeaderCol_EditValueChanged);
            // 
            // labelFirstRow
            // 
            this.labelFirstRow.Location = new System.Drawing.Point(12, 44);
            this.labelFirstRow.Name = "labelFirstRow";
            this.labelFirstRow.Size = new System.Drawing.Size(92, 13);
            this.labelFirstRow.TabIndex = 15;
            this.labelFirstRow.Text = "First row to import:";
            // 
            // labelColHdr
            // 
            this.labelColHdr.Location = new System.Drawing.Point(12, 15);
            this.labelColHdr.Name = "labelColHdr";
            this.labelColHdr.Size = new System.Drawing.Size(134, 13);
            this.labelColHdr.TabIndex = 14;
            this.labelColHdr.Text = "Column headers are at row:";
            // 
            // SelectFileTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.editbtnSearch);
            this.Controls.Add(this.panelFileSource);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.labelFileType);
            this.Controls.Add(this.labelSelFile);
            this.Name = "SelectFileTab";
            this.Size = new System.Drawing.Size(600, 350);
            ((System.ComponentModel.ISupportInitialize)(this.editbtnSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFileSource)).EndInit();
            this.panelFileSource.ResumeLayout(false);
            this.panelFileSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLastRow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSampleFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFirstRow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeaderCol.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Methods
        #region Attributes
        private DevExpress.XtraEditors.ButtonEdit editbtnSearch;

        private DevExpress.XtraEditors.LabelControl labelSelFile;

        private DevExpress.XtraEditors.LabelControl labelFileType;

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;

        private DevExpress.XtraEditors.PanelControl panelFileSource;

        private DevExpress.XtraEditors.LabelControl labelImportSample;

        private DevExpress.XtraEditors.SpinEdit spinLastRow;

        private DevExpress.XtraEditors.LabelControl labelLastRow;

        private OpenFileDialog openFileDialog1;

        private DevExpress.XtraGrid.GridControl gridSampleFile;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private DevExpress.XtraEditors.SpinEdit spinFirstRow;

        private DevExpress.XtraEditors.SpinEdit spinHeaderCol;

        private DevExpress.XtraEditors.LabelControl labelFirstRow;

        private DevExpress.XtraEditors.LabelControl labelColHdr;
        private DevExpress.XtraEditors.LabelControl labelImportCount;
        private DevExpress.XtraEditors.LabelControl labelMaxRows;

        #endregion Attributes
    }
}
