/*
 * Shows a borderless, always-on-top help dialog that can display one of four help pages over a
 * background picture. The constructor builds the controls and fills the label texts from
 * resources, starting with the folder picture. Assigning CurrentHelpType stores the value and then
 * calls LoadImages, which swaps the background, the title and which labels are visible. Either
 * close control sets DialogResult to OK, which closes the form when it was opened with ShowDialog.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI.Properties;

#endregion

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public class HelpView : XtraForm
    {
        /// <summary>
        /// Holds the page last assigned through CurrentHelpType; LoadImages receives it as an
        /// argument rather than reading it.
        /// </summary>
        private HelpType currentHelpType;
        private IContainer components;

        public HelpView()
        {
            // Must run first: it creates every label that the lines below assign to, and before it
            // they are null.
            this.InitializeComponent();
            CloseLabel.Text = Resources.HV_Close;

            // Replaces the NamingHelp background set by the designer. No label visibility is set
            // here, so until CurrentHelpType is assigned, the folder and naming callouts all show
            // at once.
            BackgroundImage = Resources.FolderHelp;

            FolderLabel.Text = Resources.HV_Folder;
            DescriptionLabel.Text = Resources.HV_FolderHelpDescription;
            ChooseFolderLabel.Text = Resources.HV_ChooseFolder;
            DestinationLabel.Text = Resources.HV_DestinationLabel;
            SequenceDestinationLabel.Text = Resources.HV_SeqDestinationLabel;
            PrefixLabel.Text = Resources.HV_NamingPrefix;
            PrefixTextLabel.Text = Resources.HV_NamingPrefixText;
            MappingColumnTextLabel.Text = Resources.HV_MappingColumnText;
            SuffixTextLabel.Text = Resources.HV_SuffixText;
            SuffixLabel.Text = Resources.HV_Suffix;
            MappingColumnLabel.Text = Resources.HV_ExcelColumn;
            ResultsLabel.Text = Resources.HV_Results;
        }

        /// <summary>
        /// Hidden keeps the designer from serializing this property, so the LoadImages side effect
        /// only runs when code assigns it at runtime.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HelpType CurrentHelpType
        {
            get { return this.currentHelpType; }
            // Every assignment rebuilds the page, even when the value is unchanged.
            set
            {
                this.currentHelpType = value;
                this.LoadImages(this.currentHelpType);
            }
        }

        /// <summary>
        /// Sets the background, the title and the visible labels for each page. A value outside the
        /// four cases leaves the form as it was. The two short pages use DescriptionLabel, and the
        /// two long pages use the larger LongHelpTextLabel instead, so each case must set both
        /// labels' visibility to undo the previous page.
        /// </summary>
        private void LoadImages(HelpType currentHelpType)
        {
            switch (currentHelpType)
            {
                // Shows the folder, choose and destination callouts and hides all naming callouts.
                case HelpType.ExampleFolder:
                    DescriptionLabel.Visible = true;
                    LongHelpTextLabel.Visible = false;
                    BackgroundImage = Resources.FolderHelp;
                    SelectFolderTitle.Text = Resources.HV_SelectingFolderTitle;
                    FolderLabel.Visible = true;
                    DescriptionLabel.Text = Resources.HV_FolderHelpDescription;
                    ChooseFolderLabel.Visible = true;
                    SequenceDestinationLabel.Visible = true;
                    DestinationLabel.Visible = true;
                    PrefixLabel.Visible = false;
                    PrefixTextLabel.Visible = false;
                    MappingColumnTextLabel.Visible = false;
                    SuffixTextLabel.Visible = false;
                    SuffixLabel.Visible = false;
                    MappingColumnLabel.Visible = false;
                    ResultsLabel.Visible = false;
                    break;

                // The reverse of the folder page: naming callouts are shown and folder callouts
                // hidden. DescriptionLabel is shown again because the long-text pages hide it.
                case HelpType.NamingConnventions:
                    DescriptionLabel.Visible = true; 
                    LongHelpTextLabel.Visible = false;
                    BackgroundImage = Resources.NamingHelp;
                    FolderLabel.Visible = false;
                    SelectFolderTitle.Text = Resources.HV_NamingConventionTitle;
                    DescriptionLabel.Text = Resources.HV_NamingHelpDescription;
                    ChooseFolderLabel.Visible = false;
                    SequenceDestinationLabel.Visible = false;
                    DestinationLabel.Visible = false;
                    PrefixLabel.Visible = true;
                    PrefixTextLabel.Visible = true;
                    MappingColumnTextLabel.Visible = true;
                    SuffixTextLabel.Visible = true;
                    SuffixLabel.Visible = true;
                    MappingColumnLabel.Visible = true;
                    ResultsLabel.Visible = true;
                    break;

                // This page and the settings page differ only in image and texts; both hide every
                // callout and leave just the title and LongHelpTextLabel.
                case HelpType.SplittingHelp:
                    BackgroundImage = Resources.SplittingHelp;
                    SelectFolderTitle.Text = Resources.TV_SplitHint;
                    FolderLabel.Visible = false;
                    DescriptionLabel.Visible = false;
                    LongHelpTextLabel.Visible = true;
                    LongHelpTextLabel.Text = Resources.TV_DelimeterHint;
                    ChooseFolderLabel.Visible = false;
                    SequenceDestinationLabel.Visible = false;
                    DestinationLabel.Visible = false;
                    PrefixLabel.Visible = false;
                    PrefixTextLabel.Visible = false;
                    MappingColumnTextLabel.Visible = false;
                    SuffixTextLabel.Visible = false;
                    SuffixLabel.Visible = false;
                    MappingColumnLabel.Visible = false;
                    ResultsLabel.Visible = false;
                    break;
                case HelpType.SettingsHelp:
                    BackgroundImage = Resources.SettingsHelp;
                    SelectFolderTitle.Text = Resources.DSV_SettingsHelpLinkTitle;
                    FolderLabel.Visible = false;
                    DescriptionLabel.Visible = false;
                    LongHelpTextLabel.Visible = true;
                    LongHelpTextLabel.Text = Resources.DSV_SettingsHelpLinkText;
                    ChooseFolderLabel.Visible = false;
                    SequenceDestinationLabel.Visible = false;
                    DestinationLabel.Visible = false;
                    PrefixLabel.Visible = false;
                    PrefixTextLabel.Visible = false;
                    MappingColumnTextLabel.Visible = false;
                    SuffixTextLabel.Visible = false;
                    SuffixLabel.Visible = false;
                    MappingColumnLabel.Visible = false;
                    ResultsLabel.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Handles clicks on both ClosePictureEdit and CloseLabel, as wired in InitializeComponent.
        /// </summary>
        private void ClosePictureEdit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Disposes the components container only when called from Dispose() and the container
        /// exists, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private PictureEdit ClosePictureEdit;
        private Label FolderLabel;
        private Label DescriptionLabel;
        private Label SelectFolderTitle;
        private Label ChooseFolderLabel;
        private Label DestinationLabel;
        private Label SequenceDestinationLabel;
        private Label CloseLabel;
        private Label PrefixTextLabel;
        private Label MappingColumnTextLabel;
        private Label SuffixTextLabel;
        private Label ResultsLabel;
        private Label PrefixLabel;
        private Label MappingColumnLabel;
        private Label SuffixLabel;
        private Label LongHelpTextLabel;

        #endregion

        /// <summary>
        /// Creates and places the controls on a 448x482 client area, wires both close controls to
        /// one handler, and makes the form borderless, topmost and centred on its parent. The label
        /// texts set here are replaced by resource strings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ClosePictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.FolderLabel = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.SelectFolderTitle = new System.Windows.Forms.Label();
            this.ChooseFolderLabel = new System.Windows.Forms.Label();
            this.DestinationLabel = new System.Windows.Forms.Label();
            this.SequenceDestinationLabel = new System.Windows.Forms.Label();
            this.CloseLabel = new System.Windows.Forms.Label();
            this.PrefixTextLabel = new System.Windows.Forms.Label();
            this.MappingColumnTextLabel = new System.Windows.Forms.Label();
            this.SuffixTextLabel = new System.Windows.Forms.Label();
            this.ResultsLabel = new System.Windows.Forms.Label();
            this.PrefixLabel = new System.Windows.Forms.Label();
            this.MappingColumnLabel = new System.Windows.Forms.Label();
            this.SuffixLabel = new System.Windows.Forms.Label();
            this.LongHelpTextLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ClosePictureEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ClosePictureEdit
            // 
            this.ClosePictureEdit.EditValue = Properties.Resources.Close;
            this.ClosePictureEdit.Location = new System.Drawing.Point(194, 452);
            this.ClosePictureEdit.Name = "ClosePictureEdit";
            this.ClosePictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ClosePictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.ClosePictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ClosePictureEdit.Size = new System.Drawing.Size(66, 27);
            this.ClosePictureEdit.TabIndex = 0;
            this.ClosePictureEdit.Click += new System.EventHandler(this.ClosePictureEdit_Click);
            // 
            // FolderLabel
            // 
            this.FolderLabel.AutoSize = true;
            this.FolderLabel.BackColor = System.Drawing.Color.Transparent;
            this.FolderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.FolderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.FolderLabel.Location = new System.Drawing.Point(43, 124);
            this.FolderLabel.Name = "FolderLabel";
            this.FolderLabel.Size = new System.Drawing.Size(52, 13);
            this.FolderLabel.TabIndex = 1;
            this.FolderLabel.Text = "*Folder:";
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.DescriptionLabel.Location = new System.Drawing.Point(81, 38);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(332, 57);
            this.DescriptionLabel.TabIndex = 1;
            this.DescriptionLabel.Text = "Select a destination folder for your initial file posting.";
            // 
            // SelectFolderTitle
            // 
            this.SelectFolderTitle.AutoSize = true;
            this.SelectFolderTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.SelectFolderTitle.Location = new System.Drawing.Point(12, 9);
            this.SelectFolderTitle.Name = "SelectFolderTitle";
            this.SelectFolderTitle.Size = new System.Drawing.Size(115, 14);
            this.SelectFolderTitle.TabIndex = 1;
            this.SelectFolderTitle.Text = "Selecting a Folder";
            // 
            // ChooseFolderLabel
            // 
            this.ChooseFolderLabel.AutoSize = true;
            this.ChooseFolderLabel.BackColor = System.Drawing.Color.Transparent;
            this.ChooseFolderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ChooseFolderLabel.Location = new System.Drawing.Point(279, 194);
            this.ChooseFolderLabel.Name = "ChooseFolderLabel";
            this.ChooseFolderLabel.Size = new System.Drawing.Size(114, 13);
            this.ChooseFolderLabel.TabIndex = 1;
            this.ChooseFolderLabel.Text = "Select this folder ...";
            // 
            // DestinationLabel
            // 
            this.DestinationLabel.BackColor = System.Drawing.Color.Transparent;
            this.DestinationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.DestinationLabel.Location = new System.Drawing.Point(279, 282);
            this.DestinationLabel.Name = "DestinationLabel";
            this.DestinationLabel.Size = new System.Drawing.Size(122, 39);
            this.DestinationLabel.TabIndex = 1;
            this.DestinationLabel.Text = "...and Lanvivio";
            // 
            // SequenceDestinationLabel
            // 
            this.SequenceDestinationLabel.BackColor = System.Drawing.Color.Transparent;
            this.SequenceDestinationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SequenceDestinationLabel.Location = new System.Drawing.Point(279, 389);
            this.SequenceDestinationLabel.Name = "SequenceDestinationLabel";
            this.SequenceDestinationLabel.Size = new System.Drawing.Size(98, 32);
            this.SequenceDestinationLabel.TabIndex = 1;
            this.SequenceDestinationLabel.Text = "...and here";
            // 
            // CloseLabel
            // 
            this.CloseLabel.BackColor = System.Drawing.Color.Transparent;
            this.CloseLabel.Image = Properties.Resources.Close;
            this.CloseLabel.Location = new System.Drawing.Point(209, 459);
            this.CloseLabel.Name = "CloseLabel";
            this.CloseLabel.Size = new System.Drawing.Size(37, 12);
            this.CloseLabel.TabIndex = 1;
            this.CloseLabel.Text = "Close";
            this.CloseLabel.Click += new System.EventHandler(this.ClosePictureEdit_Click);
            // 
            // PrefixTextLabel
            // 
            this.PrefixTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.PrefixTextLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.PrefixTextLabel.Location = new System.Drawing.Point(39, 137);
            this.PrefixTextLabel.Name = "PrefixTextLabel";
            this.PrefixTextLabel.Size = new System.Drawing.Size(125, 29);
            this.PrefixTextLabel.TabIndex = 1;
            this.PrefixTextLabel.Text = "enter the begining";
            // 
            // MappingColumnTextLabel
            // 
            this.MappingColumnTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.MappingColumnTextLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.MappingColumnTextLabel.Location = new System.Drawing.Point(30, 190);
            this.MappingColumnTextLabel.Name = "MappingColumnTextLabel";
            this.MappingColumnTextLabel.Size = new System.Drawing.Size(140, 85);
            this.MappingColumnTextLabel.TabIndex = 1;
            this.MappingColumnTextLabel.Text = "select a column from";
            // 
            // SuffixTextLabel
            // 
            this.SuffixTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.SuffixTextLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SuffixTextLabel.Location = new System.Drawing.Point(39, 307);
            this.SuffixTextLabel.Name = "SuffixTextLabel";
            this.SuffixTextLabel.Size = new System.Drawing.Size(125, 29);
            this.SuffixTextLabel.TabIndex = 1;
            this.SuffixTextLabel.Text = "enter the closing";
            // 
            // ResultsLabel
            // 
            this.ResultsLabel.BackColor = System.Drawing.Color.Transparent;
            this.ResultsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ResultsLabel.Location = new System.Drawing.Point(39, 389);
            this.ResultsLabel.Name = "ResultsLabel";
            this.ResultsLabel.Size = new System.Drawing.Size(125, 29);
            this.ResultsLabel.TabIndex = 1;
            this.ResultsLabel.Text = "your results!";
            // 
            // PrefixLabel
            // 
            this.PrefixLabel.AutoSize = true;
            this.PrefixLabel.BackColor = System.Drawing.Color.Transparent;
            this.PrefixLabel.Location = new System.Drawing.Point(279, 124);
            this.PrefixLabel.Name = "PrefixLabel";
            this.PrefixLabel.Size = new System.Drawing.Size(35, 13);
            this.PrefixLabel.TabIndex = 2;
            this.PrefixLabel.Text = "prefix";
            // 
            // MappingColumnLabel
            // 
            this.MappingColumnLabel.AutoSize = true;
            this.MappingColumnLabel.BackColor = System.Drawing.Color.Transparent;
            this.MappingColumnLabel.Location = new System.Drawing.Point(273, 208);
            this.MappingColumnLabel.Name = "MappingColumnLabel";
            this.MappingColumnLabel.Size = new System.Drawing.Size(68, 13);
            this.MappingColumnLabel.TabIndex = 2;
            this.MappingColumnLabel.Text = "excel column";
            // 
            // SuffixLabel
            // 
            this.SuffixLabel.AutoSize = true;
            this.SuffixLabel.BackColor = System.Drawing.Color.Transparent;
            this.SuffixLabel.Location = new System.Drawing.Point(279, 295);
            this.SuffixLabel.Name = "SuffixLabel";
            this.SuffixLabel.Size = new System.Drawing.Size(34, 13);
            this.SuffixLabel.TabIndex = 2;
            this.SuffixLabel.Text = "suffix";
            // 
            // LongHelpTextLabel
            // 
            this.LongHelpTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.LongHelpTextLabel.Location = new System.Drawing.Point(101, 65);
            this.LongHelpTextLabel.Name = "LongHelpTextLabel";
            this.LongHelpTextLabel.Size = new System.Drawing.Size(312, 324);
            this.LongHelpTextLabel.TabIndex = 3;
            this.LongHelpTextLabel.Text = "Select a destination folder for your initial file posting.";
            // 
            // HelpView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Center;
            this.BackgroundImageStore = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.NamingHelp;
            this.ClientSize = new System.Drawing.Size(448, 482);
            this.Controls.Add(this.LongHelpTextLabel);
            this.Controls.Add(this.SuffixLabel);
            this.Controls.Add(this.MappingColumnLabel);
            this.Controls.Add(this.PrefixLabel);
            this.Controls.Add(this.CloseLabel);
            this.Controls.Add(this.SequenceDestinationLabel);
            this.Controls.Add(this.DestinationLabel);
            this.Controls.Add(this.ResultsLabel);
            this.Controls.Add(this.SuffixTextLabel);
            this.Controls.Add(this.MappingColumnTextLabel);
            this.Controls.Add(this.PrefixTextLabel);
            this.Controls.Add(this.ChooseFolderLabel);
            this.Controls.Add(this.SelectFolderTitle);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.FolderLabel);
            this.Controls.Add(this.ClosePictureEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IconOptions.Icon = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.wsb32;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FolderHelpView";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.ClosePictureEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
