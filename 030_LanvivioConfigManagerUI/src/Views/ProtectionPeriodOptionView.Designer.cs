namespace Lanvivio.ConfigManagerUI.Views
{
    partial class ProtectionPeriodOptionView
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
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.labelProtectDaysAdd = new System.Windows.Forms.Label();
            this.updnProtectDaysAdd = new System.Windows.Forms.NumericUpDown();
            this.updnProtectDaysRemove = new System.Windows.Forms.NumericUpDown();
            this.labelProtectDaysRemove = new System.Windows.Forms.Label();
            this.labelRemoveNote = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnProtectDaysAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnProtectDaysRemove)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TitleLabel.Location = new System.Drawing.Point(22, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(356, 13);
            this.TitleLabel.TabIndex = 2;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // labelProtectDaysAdd
            // 
            this.labelProtectDaysAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProtectDaysAdd.Location = new System.Drawing.Point(27, 60);
            this.labelProtectDaysAdd.Name = "labelProtectDaysAdd";
            this.labelProtectDaysAdd.Size = new System.Drawing.Size(322, 32);
            this.labelProtectDaysAdd.TabIndex = 3;
            this.labelProtectDaysAdd.Text = "Number of days to prtotect newly added users from being removed from the exchange.";
            // 
            // updnProtectDaysAdd
            // 
            this.updnProtectDaysAdd.Location = new System.Drawing.Point(51, 91);
            this.updnProtectDaysAdd.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.updnProtectDaysAdd.Name = "updnProtectDaysAdd";
            this.updnProtectDaysAdd.Size = new System.Drawing.Size(67, 20);
            this.updnProtectDaysAdd.TabIndex = 1;
            this.updnProtectDaysAdd.ValueChanged += new System.EventHandler(this.updnProtectDays_ValueChanged);
            // 
            // updnProtectDaysRemove
            // 
            this.updnProtectDaysRemove.Location = new System.Drawing.Point(51, 185);
            this.updnProtectDaysRemove.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.updnProtectDaysRemove.Name = "updnProtectDaysRemove";
            this.updnProtectDaysRemove.Size = new System.Drawing.Size(67, 20);
            this.updnProtectDaysRemove.TabIndex = 0;
            this.updnProtectDaysRemove.ValueChanged += new System.EventHandler(this.updnProtectDaysRemove_ValueChanged);
            // 
            // labelProtectDaysRemove
            // 
            this.labelProtectDaysRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProtectDaysRemove.Location = new System.Drawing.Point(27, 153);
            this.labelProtectDaysRemove.Name = "labelProtectDaysRemove";
            this.labelProtectDaysRemove.Size = new System.Drawing.Size(322, 32);
            this.labelProtectDaysRemove.TabIndex = 4;
            this.labelProtectDaysRemove.Text = "Number of days to protect users who were removed from being re-added to the excha" +
                "nge.";
            // 
            // labelRemoveNote
            // 
            this.labelRemoveNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRemoveNote.Location = new System.Drawing.Point(51, 212);
            this.labelRemoveNote.Name = "labelRemoveNote";
            this.labelRemoveNote.Size = new System.Drawing.Size(265, 33);
            this.labelRemoveNote.TabIndex = 5;
            this.labelRemoveNote.Text = "* This protextion period applies to users who removed themselves and users removed" +
                " by other users.";
            // 
            // ProtectionPeriodOptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelRemoveNote);
            this.Controls.Add(this.updnProtectDaysRemove);
            this.Controls.Add(this.labelProtectDaysRemove);
            this.Controls.Add(this.updnProtectDaysAdd);
            this.Controls.Add(this.labelProtectDaysAdd);
            this.Controls.Add(this.TitleLabel);
            this.Name = "ProtectionPeriodOptionView";
            this.Size = new System.Drawing.Size(400, 275);
            this.Load += new System.EventHandler(this.ProtectionPeriodOptionView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnProtectDaysAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnProtectDaysRemove)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.Label labelProtectDaysAdd;
        private System.Windows.Forms.NumericUpDown updnProtectDaysAdd;
        private System.Windows.Forms.NumericUpDown updnProtectDaysRemove;
        private System.Windows.Forms.Label labelProtectDaysRemove;
        private System.Windows.Forms.Label labelRemoveNote;
    }
}
