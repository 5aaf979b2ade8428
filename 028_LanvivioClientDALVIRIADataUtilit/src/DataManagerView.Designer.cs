namespace Lanvivio.Client.DALVIRIADataUtility
{
    partial class DataManagerView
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataManagerView));
            this.AllDataCheckBox = new System.Windows.Forms.CheckBox();
            this.SavedExchangesCheckBox = new System.Windows.Forms.CheckBox();
            this.PostingsCheckbox = new System.Windows.Forms.CheckBox();
            this.PendingSyncJobsCheckBox = new System.Windows.Forms.CheckBox();
            this.ReportsCheckBox = new System.Windows.Forms.CheckBox();
            this.ExchangeListCheckBox = new System.Windows.Forms.CheckBox();
            this.CancelButton = new System.Windows.Forms.Button();
            this.FinishButton = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // AllDataCheckBox
            // 
            this.AllDataCheckBox.AutoSize = true;
            this.AllDataCheckBox.Location = new System.Drawing.Point(29, 54);
            this.AllDataCheckBox.Name = "AllDataCheckBox";
            this.AllDataCheckBox.Size = new System.Drawing.Size(268, 17);
            this.AllDataCheckBox.TabIndex = 0;
            this.AllDataCheckBox.Text = " all Lanvivio Designer Data saved on this computer";
            this.AllDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // SavedExchangesCheckBox
            // 
            this.SavedExchangesCheckBox.AutoSize = true;
            this.SavedExchangesCheckBox.Location = new System.Drawing.Point(59, 88);
            this.SavedExchangesCheckBox.Name = "SavedExchangesCheckBox";
            this.SavedExchangesCheckBox.Size = new System.Drawing.Size(187, 17);
            this.SavedExchangesCheckBox.TabIndex = 0;
            this.SavedExchangesCheckBox.Text = "locally saved exchanges and data";
            this.SavedExchangesCheckBox.UseVisualStyleBackColor = true;
            // 
            // PostingsCheckbox
            // 
            this.PostingsCheckbox.AutoSize = true;
            this.PostingsCheckbox.Location = new System.Drawing.Point(59, 161);
            this.PostingsCheckbox.Name = "PostingsCheckbox";
            this.PostingsCheckbox.Size = new System.Drawing.Size(103, 17);
            this.PostingsCheckbox.TabIndex = 0;
            this.PostingsCheckbox.Text = "Filesplit Postings";
            this.PostingsCheckbox.UseVisualStyleBackColor = true;
            // 
            // PendingSyncJobsCheckBox
            // 
            this.PendingSyncJobsCheckBox.AutoSize = true;
            this.PendingSyncJobsCheckBox.Location = new System.Drawing.Point(59, 111);
            this.PendingSyncJobsCheckBox.Name = "PendingSyncJobsCheckBox";
            this.PendingSyncJobsCheckBox.Size = new System.Drawing.Size(278, 17);
            this.PendingSyncJobsCheckBox.TabIndex = 0;
            this.PendingSyncJobsCheckBox.Text = "pending items to Synchronize  with  Lanvivio Platform";
            this.PendingSyncJobsCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReportsCheckBox
            // 
            this.ReportsCheckBox.AutoSize = true;
            this.ReportsCheckBox.Location = new System.Drawing.Point(59, 134);
            this.ReportsCheckBox.Name = "ReportsCheckBox";
            this.ReportsCheckBox.Size = new System.Drawing.Size(131, 17);
            this.ReportsCheckBox.TabIndex = 0;
            this.ReportsCheckBox.Text = "Locally saved Reports";
            this.ReportsCheckBox.UseVisualStyleBackColor = true;
            // 
            // ExchangeListCheckBox
            // 
            this.ExchangeListCheckBox.AutoSize = true;
            this.ExchangeListCheckBox.Location = new System.Drawing.Point(59, 184);
            this.ExchangeListCheckBox.Name = "ExchangeListCheckBox";
            this.ExchangeListCheckBox.Size = new System.Drawing.Size(134, 17);
            this.ExchangeListCheckBox.TabIndex = 0;
            this.ExchangeListCheckBox.Text = "Saved Workspace List";
            this.ExchangeListCheckBox.UseVisualStyleBackColor = true;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(233, 247);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // FinishButton
            // 
            this.FinishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.FinishButton.Location = new System.Drawing.Point(314, 247);
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.Size = new System.Drawing.Size(75, 23);
            this.FinishButton.TabIndex = 1;
            this.FinishButton.Text = "finish";
            this.FinishButton.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(59, 207);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(207, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Remove LinkMapping Temporary Files";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // DataManagerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 273);
            this.Controls.Add(this.FinishButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.ReportsCheckBox);
            this.Controls.Add(this.PendingSyncJobsCheckBox);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.ExchangeListCheckBox);
            this.Controls.Add(this.PostingsCheckbox);
            this.Controls.Add(this.SavedExchangesCheckBox);
            this.Controls.Add(this.AllDataCheckBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataManagerView";
            this.Text = "DataManager";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox AllDataCheckBox;
        private System.Windows.Forms.CheckBox SavedExchangesCheckBox;
        private System.Windows.Forms.CheckBox PostingsCheckbox;
        private System.Windows.Forms.CheckBox PendingSyncJobsCheckBox;
        private System.Windows.Forms.CheckBox ReportsCheckBox;
        private System.Windows.Forms.CheckBox ExchangeListCheckBox;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button FinishButton;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
