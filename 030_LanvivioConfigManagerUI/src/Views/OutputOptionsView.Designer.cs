namespace Lanvivio.ConfigManagerUI.Views
{
	partial class OutputOptionsView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.OutputFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.labelOutDirectory = new System.Windows.Forms.Label();
			this.labelFileNameOptions = new System.Windows.Forms.Label();
			this.textOutDirectory = new System.Windows.Forms.TextBox();
			this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.checkRemoveOldFiles = new System.Windows.Forms.CheckBox();
			this.labelRemoveOldFiles = new System.Windows.Forms.Label();
			this.numspinRemoveDays = new System.Windows.Forms.NumericUpDown();
			this.labelInvalConv = new System.Windows.Forms.Label();
			this.labelDateStamp3 = new System.Windows.Forms.Label();
			this.textInvalidStaticName = new System.Windows.Forms.TextBox();
			this.rbnInvalidStatic = new System.Windows.Forms.RadioButton();
			this.rbnInvalidFixed = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelDateStamp2 = new System.Windows.Forms.Label();
			this.textValidStaticName = new System.Windows.Forms.TextBox();
			this.labelDateStamp1 = new System.Windows.Forms.Label();
			this.comboValidOptions = new System.Windows.Forms.ComboBox();
			this.rbnValidStatic = new System.Windows.Forms.RadioButton();
			this.rbnValidOption = new System.Windows.Forms.RadioButton();
			this.labelValConv = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numspinRemoveDays)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// TitleLabel
			// 
			this.TitleLabel.Location = new System.Drawing.Point(50, 9);
			this.TitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(501, 20);
			this.TitleLabel.TabIndex = 0;
			this.TitleLabel.Text = "Options Name";
			this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowse.Location = new System.Drawing.Point(459, 58);
			this.btnBrowse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(100, 35);
			this.btnBrowse.TabIndex = 5;
			this.btnBrowse.Text = "browse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.BrowseButton_Click);
			// 
			// labelOutDirectory
			// 
			this.labelOutDirectory.AutoSize = true;
			this.labelOutDirectory.Location = new System.Drawing.Point(20, 65);
			this.labelOutDirectory.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelOutDirectory.Name = "labelOutDirectory";
			this.labelOutDirectory.Size = new System.Drawing.Size(93, 20);
			this.labelOutDirectory.TabIndex = 3;
			this.labelOutDirectory.Text = "file directory";
			// 
			// labelFileNameOptions
			// 
			this.labelFileNameOptions.Location = new System.Drawing.Point(20, 160);
			this.labelFileNameOptions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelFileNameOptions.Name = "labelFileNameOptions";
			this.labelFileNameOptions.Size = new System.Drawing.Size(94, 77);
			this.labelFileNameOptions.TabIndex = 1;
			this.labelFileNameOptions.Text = "Output file naming methods";
			// 
			// textOutDirectory
			// 
			this.textOutDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textOutDirectory.Location = new System.Drawing.Point(126, 62);
			this.textOutDirectory.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.textOutDirectory.Name = "textOutDirectory";
			this.textOutDirectory.Size = new System.Drawing.Size(294, 26);
			this.textOutDirectory.TabIndex = 4;
			this.textOutDirectory.TextChanged += new System.EventHandler(this.textOutDirectory_TextChanged);
			this.textOutDirectory.Leave += new System.EventHandler(this.textOutDirectory_Leave);
			// 
			// OptionsErrorProvider
			// 
			this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.OptionsErrorProvider.ContainerControl = this;
			// 
			// checkRemoveOldFiles
			// 
			this.checkRemoveOldFiles.AutoSize = true;
			this.checkRemoveOldFiles.Location = new System.Drawing.Point(126, 100);
			this.checkRemoveOldFiles.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.checkRemoveOldFiles.Name = "checkRemoveOldFiles";
			this.checkRemoveOldFiles.Size = new System.Drawing.Size(201, 24);
			this.checkRemoveOldFiles.TabIndex = 6;
			this.checkRemoveOldFiles.Text = "Remove files older than";
			this.checkRemoveOldFiles.UseVisualStyleBackColor = true;
			this.checkRemoveOldFiles.CheckedChanged += new System.EventHandler(this.checkRemoveOldFiles_CheckedChanged);
			// 
			// labelRemoveOldFiles
			// 
			this.labelRemoveOldFiles.AutoSize = true;
			this.labelRemoveOldFiles.Enabled = false;
			this.labelRemoveOldFiles.Location = new System.Drawing.Point(423, 102);
			this.labelRemoveOldFiles.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelRemoveOldFiles.Name = "labelRemoveOldFiles";
			this.labelRemoveOldFiles.Size = new System.Drawing.Size(46, 20);
			this.labelRemoveOldFiles.TabIndex = 7;
			this.labelRemoveOldFiles.Text = "days:";
			// 
			// numspinRemoveDays
			// 
			this.numspinRemoveDays.Enabled = false;
			this.numspinRemoveDays.Location = new System.Drawing.Point(340, 98);
			this.numspinRemoveDays.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.numspinRemoveDays.Maximum = new decimal(new int[] {
			365,
			0,
			0,
			0});
			this.numspinRemoveDays.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numspinRemoveDays.Name = "numspinRemoveDays";
			this.numspinRemoveDays.Size = new System.Drawing.Size(74, 26);
			this.numspinRemoveDays.TabIndex = 8;
			this.numspinRemoveDays.Value = new decimal(new int[] {
			30,
			0,
			0,
			0});
			// 
			// labelInvalConv
			// 
			this.labelInvalConv.AutoSize = true;
			this.labelInvalConv.Location = new System.Drawing.Point(124, 298);
			this.labelInvalConv.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelInvalConv.Name = "labelInvalConv";
			this.labelInvalConv.Size = new System.Drawing.Size(269, 20);
			this.labelInvalConv.TabIndex = 14;
			this.labelInvalConv.Text = "Invalid output file naming convention:";
			// 
			// labelDateStamp3
			// 
			this.labelDateStamp3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelDateStamp3.AutoSize = true;
			this.labelDateStamp3.Location = new System.Drawing.Point(430, 372);
			this.labelDateStamp3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelDateStamp3.Name = "labelDateStamp3";
			this.labelDateStamp3.Size = new System.Drawing.Size(136, 20);
			this.labelDateStamp3.TabIndex = 24;
			this.labelDateStamp3.Text = "+ date/time stamp";
			// 
			// textInvalidStaticName
			// 
			this.textInvalidStaticName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textInvalidStaticName.Location = new System.Drawing.Point(158, 368);
			this.textInvalidStaticName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.textInvalidStaticName.Name = "textInvalidStaticName";
			this.textInvalidStaticName.Size = new System.Drawing.Size(262, 26);
			this.textInvalidStaticName.TabIndex = 23;
			this.textInvalidStaticName.TextChanged += new System.EventHandler(this.textInvalidStaticName_TextChanged);
			// 
			// rbnInvalidStatic
			// 
			this.rbnInvalidStatic.AutoSize = true;
			this.rbnInvalidStatic.Location = new System.Drawing.Point(126, 369);
			this.rbnInvalidStatic.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.rbnInvalidStatic.Name = "rbnInvalidStatic";
			this.rbnInvalidStatic.Size = new System.Drawing.Size(21, 20);
			this.rbnInvalidStatic.TabIndex = 22;
			this.rbnInvalidStatic.TabStop = true;
			this.rbnInvalidStatic.UseVisualStyleBackColor = true;
			// 
			// rbnInvalidFixed
			// 
			this.rbnInvalidFixed.AutoSize = true;
			this.rbnInvalidFixed.Location = new System.Drawing.Point(126, 329);
			this.rbnInvalidFixed.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.rbnInvalidFixed.Name = "rbnInvalidFixed";
			this.rbnInvalidFixed.Size = new System.Drawing.Size(343, 24);
			this.rbnInvalidFixed.TabIndex = 21;
			this.rbnInvalidFixed.TabStop = true;
			this.rbnInvalidFixed.Text = "File name (from input file) + date/time stamp";
			this.rbnInvalidFixed.UseVisualStyleBackColor = true;
			this.rbnInvalidFixed.CheckedChanged += new System.EventHandler(this.rbnInvalidFixed_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(126, 285);
			this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(431, 0);
			this.panel1.TabIndex = 25;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panel2.Location = new System.Drawing.Point(128, 143);
			this.panel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(431, 0);
			this.panel2.TabIndex = 26;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.labelDateStamp2);
			this.panel3.Controls.Add(this.textValidStaticName);
			this.panel3.Controls.Add(this.labelDateStamp1);
			this.panel3.Controls.Add(this.comboValidOptions);
			this.panel3.Controls.Add(this.rbnValidStatic);
			this.panel3.Controls.Add(this.rbnValidOption);
			this.panel3.Controls.Add(this.labelValConv);
			this.panel3.Location = new System.Drawing.Point(114, 154);
			this.panel3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(482, 122);
			this.panel3.TabIndex = 27;
			// 
			// labelDateStamp2
			// 
			this.labelDateStamp2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelDateStamp2.AutoSize = true;
			this.labelDateStamp2.Location = new System.Drawing.Point(316, 88);
			this.labelDateStamp2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelDateStamp2.Name = "labelDateStamp2";
			this.labelDateStamp2.Size = new System.Drawing.Size(136, 20);
			this.labelDateStamp2.TabIndex = 27;
			this.labelDateStamp2.Text = "+ date/time stamp";
			// 
			// textValidStaticName
			// 
			this.textValidStaticName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textValidStaticName.Location = new System.Drawing.Point(44, 83);
			this.textValidStaticName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.textValidStaticName.Name = "textValidStaticName";
			this.textValidStaticName.Size = new System.Drawing.Size(262, 26);
			this.textValidStaticName.TabIndex = 26;
			this.textValidStaticName.TextChanged += new System.EventHandler(this.textValidStaticName_TextChanged);
			// 
			// labelDateStamp1
			// 
			this.labelDateStamp1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelDateStamp1.AutoSize = true;
			this.labelDateStamp1.Location = new System.Drawing.Point(316, 45);
			this.labelDateStamp1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelDateStamp1.Name = "labelDateStamp1";
			this.labelDateStamp1.Size = new System.Drawing.Size(136, 20);
			this.labelDateStamp1.TabIndex = 25;
			this.labelDateStamp1.Text = "+ date/time stamp";
			// 
			// comboValidOptions
			// 
			this.comboValidOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboValidOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboValidOptions.FormattingEnabled = true;
			this.comboValidOptions.Location = new System.Drawing.Point(44, 40);
			this.comboValidOptions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.comboValidOptions.Name = "comboValidOptions";
			this.comboValidOptions.Size = new System.Drawing.Size(262, 28);
			this.comboValidOptions.TabIndex = 24;
			this.comboValidOptions.SelectedIndexChanged += new System.EventHandler(this.comboValidOptions_SelectedIndexChanged);
			// 
			// rbnValidStatic
			// 
			this.rbnValidStatic.AutoSize = true;
			this.rbnValidStatic.Location = new System.Drawing.Point(12, 85);
			this.rbnValidStatic.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.rbnValidStatic.Name = "rbnValidStatic";
			this.rbnValidStatic.Size = new System.Drawing.Size(21, 20);
			this.rbnValidStatic.TabIndex = 23;
			this.rbnValidStatic.TabStop = true;
			this.rbnValidStatic.UseVisualStyleBackColor = true;
			this.rbnValidStatic.CheckedChanged += new System.EventHandler(this.rbnValidStatic_CheckedChanged);
			// 
			// rbnValidOption
			// 
			this.rbnValidOption.AutoSize = true;
			this.rbnValidOption.Location = new System.Drawing.Point(12, 45);
			this.rbnValidOption.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.rbnValidOption.Name = "rbnValidOption";
			this.rbnValidOption.Size = new System.Drawing.Size(21, 20);
			this.rbnValidOption.TabIndex = 22;
			this.rbnValidOption.TabStop = true;
			this.rbnValidOption.UseVisualStyleBackColor = true;
			this.rbnValidOption.CheckedChanged += new System.EventHandler(this.rbnValidOption_CheckedChanged);
			// 
			// labelValConv
			// 
			this.labelValConv.AutoSize = true;
			this.labelValConv.Location = new System.Drawing.Point(10, 8);
			this.labelValConv.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelValConv.Name = "labelValConv";
			this.labelValConv.Size = new System.Drawing.Size(259, 20);
			this.labelValConv.TabIndex = 21;
			this.labelValConv.Text = "Valid output file naming convention:";
			// 
			// OutputOptionsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.labelDateStamp3);
			this.Controls.Add(this.textInvalidStaticName);
			this.Controls.Add(this.rbnInvalidStatic);
			this.Controls.Add(this.rbnInvalidFixed);
			this.Controls.Add(this.labelInvalConv);
			this.Controls.Add(this.numspinRemoveDays);
			this.Controls.Add(this.labelRemoveOldFiles);
			this.Controls.Add(this.checkRemoveOldFiles);
			this.Controls.Add(this.TitleLabel);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.textOutDirectory);
			this.Controls.Add(this.labelOutDirectory);
			this.Controls.Add(this.labelFileNameOptions);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "OutputOptionsView";
			this.Size = new System.Drawing.Size(600, 423);
			this.Load += new System.EventHandler(this.OutputOptionsView_Load);
			((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numspinRemoveDays)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.FolderBrowserDialog OutputFolderBrowser;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label labelOutDirectory;
		private System.Windows.Forms.Label labelFileNameOptions;
		private System.Windows.Forms.TextBox textOutDirectory;
		private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
		private System.Windows.Forms.NumericUpDown numspinRemoveDays;
		private System.Windows.Forms.Label labelRemoveOldFiles;
		private System.Windows.Forms.CheckBox checkRemoveOldFiles;
		private System.Windows.Forms.Label labelInvalConv;
		private System.Windows.Forms.Label labelDateStamp3;
		private System.Windows.Forms.TextBox textInvalidStaticName;
		private System.Windows.Forms.RadioButton rbnInvalidStatic;
		private System.Windows.Forms.RadioButton rbnInvalidFixed;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelDateStamp2;
		private System.Windows.Forms.TextBox textValidStaticName;
		private System.Windows.Forms.Label labelDateStamp1;
		private System.Windows.Forms.ComboBox comboValidOptions;
		private System.Windows.Forms.RadioButton rbnValidStatic;
		private System.Windows.Forms.RadioButton rbnValidOption;
		private System.Windows.Forms.Label labelValConv;
	}
}
