namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    partial class AssignBatchValue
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignBatchValue));
            this.BulkAssignInfoLabel = new DevExpress.XtraEditors.LabelControl();
            this.OptionValuesImageComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.OptionValuesImageComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // BulkAssignInfoLabel
            // 
            this.BulkAssignInfoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.BulkAssignInfoLabel.Location = new System.Drawing.Point(12, 6);
            this.BulkAssignInfoLabel.Name = "BulkAssignInfoLabel";
            this.BulkAssignInfoLabel.Size = new System.Drawing.Size(191, 0);
            this.BulkAssignInfoLabel.TabIndex = 0;
            // 
            // OptionValuesImageComboBox
            // 
            this.OptionValuesImageComboBox.Location = new System.Drawing.Point(12, 48);
            this.OptionValuesImageComboBox.Name = "OptionValuesImageComboBox";
            OptionValuesImageComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.OptionValuesImageComboBox.Size = new System.Drawing.Size(124, 20);
            this.OptionValuesImageComboBox.TabIndex = 1;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(12, 85);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(70, 22);
            this.CancelButton.TabIndex = 14;
            this.CancelButton.Text = "Cancel";
            // 
            // SaveButton
            // 
            this.SaveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SaveButton.Location = new System.Drawing.Point(140, 85);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(79, 22);
            this.SaveButton.TabIndex = 13;
            this.SaveButton.Text = "Apply";
            // 
            // AssignBatchValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(221, 109);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.OptionValuesImageComboBox);
            this.Controls.Add(this.BulkAssignInfoLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AssignBatchValue";
            ((System.ComponentModel.ISupportInitialize)(this.OptionValuesImageComboBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.LabelControl BulkAssignInfoLabel;
        private DevExpress.XtraEditors.ImageComboBoxEdit OptionValuesImageComboBox;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
    }
}
