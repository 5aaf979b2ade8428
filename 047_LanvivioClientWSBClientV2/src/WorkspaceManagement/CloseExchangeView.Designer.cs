namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using Lanvivio.Client.WSBClientV2.Properties;

    partial class CloseExchangeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloseExchangeView));
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblDealCompleted = new DevExpress.XtraEditors.LabelControl();
            this.dealCompletedRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.lblFinalTransactionValue = new DevExpress.XtraEditors.LabelControl();
            this.tblLayoutTransactionValue = new System.Windows.Forms.TableLayoutPanel();
            this.cmbTransactionRange = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbTransactionCurrency = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.lblCloseExchangeOptions = new DevExpress.XtraEditors.LabelControl();
            this.dtClosingDate = new DevExpress.XtraEditors.DateEdit();
            this.lblCloseExchangeDesc = new DevExpress.XtraEditors.LabelControl();
            this.flowLayoutButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCloseExchange = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dealCompletedRadioGroup.Properties)).BeginInit();
            this.tblLayoutTransactionValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransactionRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransactionCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtClosingDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtClosingDate.Properties)).BeginInit();
            this.flowLayoutButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutMain
            // 
            this.tableLayoutMain.ColumnCount = 1;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutMain.Controls.Add(this.lblDealCompleted, 0, 0);
            this.tableLayoutMain.Controls.Add(this.dealCompletedRadioGroup, 0, 1);
            this.tableLayoutMain.Controls.Add(this.lblFinalTransactionValue, 0, 3);
            this.tableLayoutMain.Controls.Add(this.tblLayoutTransactionValue, 0, 4);
            this.tableLayoutMain.Controls.Add(this.lblCloseExchangeOptions, 0, 6);
            this.tableLayoutMain.Controls.Add(this.dtClosingDate, 0, 7);
            this.tableLayoutMain.Controls.Add(this.lblCloseExchangeDesc, 0, 8);
            this.tableLayoutMain.Controls.Add(this.flowLayoutButtons, 0, 9);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 10;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutMain.Size = new System.Drawing.Size(599, 443);
            this.tableLayoutMain.TabIndex = 0;
            // 
            // lblDealCompleted
            // 
            this.lblDealCompleted.Location = new System.Drawing.Point(10, 10);
            this.lblDealCompleted.Margin = new System.Windows.Forms.Padding(10);
            this.lblDealCompleted.Name = "lblDealCompleted";
            this.lblDealCompleted.Size = new System.Drawing.Size(170, 13);
            this.lblDealCompleted.TabIndex = 12;
            this.lblDealCompleted.Text = "Was this deal completed? (optional)";
            // 
            // dealCompletedRadioGroup
            // 
            this.dealCompletedRadioGroup.AutoSizeInLayoutControl = true;
            this.dealCompletedRadioGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dealCompletedRadioGroup.Location = new System.Drawing.Point(3, 33);
            this.dealCompletedRadioGroup.Name = "dealCompletedRadioGroup";
            this.dealCompletedRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dealCompletedRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.dealCompletedRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dealCompletedRadioGroup.Properties.Columns = 3;
            this.dealCompletedRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "No"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "N/A")});
            this.dealCompletedRadioGroup.Size = new System.Drawing.Size(243, 24);
            this.dealCompletedRadioGroup.TabIndex = 17;
            // 
            // lblFinalTransactionValue
            // 
            this.lblFinalTransactionValue.Location = new System.Drawing.Point(10, 90);
            this.lblFinalTransactionValue.Margin = new System.Windows.Forms.Padding(10);
            this.lblFinalTransactionValue.Name = "lblFinalTransactionValue";
            this.lblFinalTransactionValue.Size = new System.Drawing.Size(159, 13);
            this.lblFinalTransactionValue.TabIndex = 18;
            this.lblFinalTransactionValue.Text = "Final Transaction Value (optional)";
            // 
            // tblLayoutTransactionValue
            // 
            this.tblLayoutTransactionValue.ColumnCount = 2;
            this.tblLayoutTransactionValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.80435F));
            this.tblLayoutTransactionValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.19566F));
            this.tblLayoutTransactionValue.Controls.Add(this.cmbTransactionRange, 0, 0);
            this.tblLayoutTransactionValue.Controls.Add(this.cmbTransactionCurrency, 0, 0);
            this.tblLayoutTransactionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutTransactionValue.Location = new System.Drawing.Point(3, 113);
            this.tblLayoutTransactionValue.Name = "tblLayoutTransactionValue";
            this.tblLayoutTransactionValue.RowCount = 1;
            this.tblLayoutTransactionValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutTransactionValue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tblLayoutTransactionValue.Size = new System.Drawing.Size(593, 34);
            this.tblLayoutTransactionValue.TabIndex = 19;
            // 
            // cmbTransactionRange
            // 
            this.cmbTransactionRange.Location = new System.Drawing.Point(175, 5);
            this.cmbTransactionRange.Margin = new System.Windows.Forms.Padding(5);
            this.cmbTransactionRange.Name = "cmbTransactionRange";
            this.cmbTransactionRange.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTransactionRange.Size = new System.Drawing.Size(155, 20);
            this.cmbTransactionRange.TabIndex = 17;
            // 
            // cmbTransactionCurrency
            // 
            this.cmbTransactionCurrency.Location = new System.Drawing.Point(5, 5);
            this.cmbTransactionCurrency.Margin = new System.Windows.Forms.Padding(5);
            this.cmbTransactionCurrency.Name = "cmbTransactionCurrency";
            this.cmbTransactionCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTransactionCurrency.Size = new System.Drawing.Size(124, 20);
            this.cmbTransactionCurrency.TabIndex = 16;
            // 
            // lblCloseExchangeOptions
            // 
            this.lblCloseExchangeOptions.Location = new System.Drawing.Point(10, 180);
            this.lblCloseExchangeOptions.Margin = new System.Windows.Forms.Padding(10);
            this.lblCloseExchangeOptions.Name = "lblCloseExchangeOptions";
            this.lblCloseExchangeOptions.Size = new System.Drawing.Size(116, 13);
            this.lblCloseExchangeOptions.TabIndex = 20;
            this.lblCloseExchangeOptions.Text = "Close Exchange Options";
            // 
            // dtClosingDate
            // 
            this.dtClosingDate.EditValue = new System.DateTime(2023, 3, 29, 0, 0, 0, 0);
            this.dtClosingDate.Location = new System.Drawing.Point(10, 210);
            this.dtClosingDate.Margin = new System.Windows.Forms.Padding(10);
            this.dtClosingDate.Name = "dtClosingDate";
            this.dtClosingDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtClosingDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtClosingDate.Size = new System.Drawing.Size(122, 20);
            this.dtClosingDate.TabIndex = 21;
            // 
            // lblCloseExchangeDesc
            // 
            this.lblCloseExchangeDesc.AllowHtmlString = true;
            this.lblCloseExchangeDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblCloseExchangeDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCloseExchangeDesc.Location = new System.Drawing.Point(10, 250);
            this.lblCloseExchangeDesc.Margin = new System.Windows.Forms.Padding(10);
            this.lblCloseExchangeDesc.Name = "lblCloseExchangeDesc";
            this.lblCloseExchangeDesc.Size = new System.Drawing.Size(579, 130);
            this.lblCloseExchangeDesc.TabIndex = 22;
            this.lblCloseExchangeDesc.Text = resources.GetString("lblCloseExchangeDesc.Text");
            // 
            // flowLayoutButtons
            // 
            this.flowLayoutButtons.Controls.Add(this.btnCancel);
            this.flowLayoutButtons.Controls.Add(this.btnCloseExchange);
            this.flowLayoutButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutButtons.Location = new System.Drawing.Point(3, 393);
            this.flowLayoutButtons.Name = "flowLayoutButtons";
            this.flowLayoutButtons.Size = new System.Drawing.Size(593, 47);
            this.flowLayoutButtons.TabIndex = 23;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(504, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // btnCloseExchange
            // 
            this.btnCloseExchange.Location = new System.Drawing.Point(352, 10);
            this.btnCloseExchange.Margin = new System.Windows.Forms.Padding(10);
            this.btnCloseExchange.Name = "btnCloseExchange";
            this.btnCloseExchange.Size = new System.Drawing.Size(132, 25);
            this.btnCloseExchange.TabIndex = 8;
            this.btnCloseExchange.Text = "Close Exchange";
            this.btnCloseExchange.Click += new System.EventHandler(this.btnCloseExchange_Click);
            // 
            // CloseExchangeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 443);
            this.Controls.Add(this.tableLayoutMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloseExchangeView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Close Exchange";
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dealCompletedRadioGroup.Properties)).EndInit();
            this.tblLayoutTransactionValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransactionRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransactionCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtClosingDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtClosingDate.Properties)).EndInit();
            this.flowLayoutButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private DevExpress.XtraEditors.LabelControl lblDealCompleted;
        private DevExpress.XtraEditors.RadioGroup dealCompletedRadioGroup;
        private DevExpress.XtraEditors.LabelControl lblFinalTransactionValue;
        private System.Windows.Forms.TableLayoutPanel tblLayoutTransactionValue;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTransactionRange;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTransactionCurrency;
        private DevExpress.XtraEditors.LabelControl lblCloseExchangeOptions;
        private DevExpress.XtraEditors.DateEdit dtClosingDate;
        private DevExpress.XtraEditors.LabelControl lblCloseExchangeDesc;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutButtons;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCloseExchange;
    }
}
