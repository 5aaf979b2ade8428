namespace Lanvivio.Client.WSBUpdater.UpdateDetails
{
    /// <summary>
    ///     Displays command status and the error summary.
    /// </summary>
    public partial class UpdateStepDetailsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     Gets or sets the LabelStepDetails
        /// </summary>
        public DevExpress.XtraEditors.LabelControl LabelStepDetails
        {
            get
            {
                return this.labelStepDetails;
            }

            set
            {
                this.labelStepDetails = value;
            }
        }

        /// <summary>
        ///     Gets or sets the LabelBeginTime
        /// </summary>
        public DevExpress.XtraEditors.LabelControl LabelBeginTime
        {
            get
            {
                return this.labelBeginTime;
            }

            set
            {
                this.labelBeginTime = value;
            }
        }

        /// <summary>
        ///     Gets or sets the LabelEndTime
        /// </summary>
        public DevExpress.XtraEditors.LabelControl LabelEndTime
        {
            get
            {
                return this.labelEndTime;
            }

            set
            {
                this.labelEndTime = value;
            }
        }

        /// <summary>
        ///     Gets or sets LabelErrorMsg
        /// </summary>
        public DevExpress.XtraEditors.MemoEdit LabelErrorMsg
        {
            get
            {
                return this.labelErrorMsg;
            }

            set
            {
                this.labelErrorMsg = value;
            }
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Designer Generated Code

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStepDetails = new DevExpress.XtraEditors.LabelControl();
            this.labelBegin = new DevExpress.XtraEditors.LabelControl();
            this.labelStopped = new DevExpress.XtraEditors.LabelControl();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelBeginTime = new DevExpress.XtraEditors.LabelControl();
            this.labelEndTime = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelErrorMsg = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.labelErrorMsg.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelStepDetails
            // 
            this.labelStepDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.labelStepDetails.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelStepDetails.Location = new System.Drawing.Point(12, 14);
            this.labelStepDetails.Name = "labelStepDetails";
            this.labelStepDetails.Size = new System.Drawing.Size(417, 13);
            this.labelStepDetails.TabIndex = 0;
            this.labelStepDetails.Text = "Step Details";
            // 
            // labelBegin
            // 
            this.labelBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.labelBegin.Location = new System.Drawing.Point(12, 47);
            this.labelBegin.Name = "labelBegin";
            this.labelBegin.Size = new System.Drawing.Size(34, 13);
            this.labelBegin.TabIndex = 1;
            this.labelBegin.Text = "Began:";
            // 
            // labelStopped
            // 
            this.labelStopped.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.labelStopped.Location = new System.Drawing.Point(12, 81);
            this.labelStopped.Name = "labelStopped";
            this.labelStopped.Size = new System.Drawing.Size(44, 13);
            this.labelStopped.TabIndex = 2;
            this.labelStopped.Text = "Stopped:";
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.labelStatus.Location = new System.Drawing.Point(13, 115);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(35, 13);
            this.labelStatus.TabIndex = 3;
            this.labelStatus.Text = "Status:";
            // 
            // labelBeginTime
            // 
            this.labelBeginTime.Location = new System.Drawing.Point(101, 47);
            this.labelBeginTime.Name = "labelBeginTime";
            this.labelBeginTime.Size = new System.Drawing.Size(63, 13);
            this.labelBeginTime.TabIndex = 4;
            this.labelBeginTime.Text = "labelControl4";
            // 
            // labelEndTime
            // 
            this.labelEndTime.Location = new System.Drawing.Point(101, 81);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new System.Drawing.Size(63, 13);
            this.labelEndTime.TabIndex = 5;
            this.labelEndTime.Text = "labelControl5";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(354, 177);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            // 
            // labelErrorMsg
            // 
            this.labelErrorMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelErrorMsg.EditValue = "";
            this.labelErrorMsg.Location = new System.Drawing.Point(101, 114);
            this.labelErrorMsg.Name = "labelErrorMsg";
            this.labelErrorMsg.Properties.AcceptsReturn = false;
            this.labelErrorMsg.Properties.AllowFocused = false;
            this.labelErrorMsg.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.labelErrorMsg.Properties.Appearance.Options.UseBackColor = true;
            this.labelErrorMsg.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.labelErrorMsg.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.labelErrorMsg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelErrorMsg.Properties.ReadOnly = true;
            this.labelErrorMsg.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.labelErrorMsg.Size = new System.Drawing.Size(328, 46);
            this.labelErrorMsg.TabIndex = 9;
            this.labelErrorMsg.TabStop = false;
            // 
            // UpdateStepDetailsForm
            // 
            this.AcceptButton = this.btnClose;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(441, 212);
            this.Controls.Add(this.labelErrorMsg);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labelEndTime);
            this.Controls.Add(this.labelBeginTime);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelStopped);
            this.Controls.Add(this.labelBegin);
            this.Controls.Add(this.labelStepDetails);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateStepDetailsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Step Details";
            this.Load += new System.EventHandler(this.UpdateStepDetailsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.labelErrorMsg.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelBegin;
        private DevExpress.XtraEditors.LabelControl labelStopped;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl labelStepDetails;
        private DevExpress.XtraEditors.LabelControl labelBeginTime;
        private DevExpress.XtraEditors.LabelControl labelEndTime;
        private DevExpress.XtraEditors.MemoEdit labelErrorMsg;

        #endregion
    }
}
