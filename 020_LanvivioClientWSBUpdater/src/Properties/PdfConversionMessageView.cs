/*
 * A dialog whose title, message, check-box and button texts are all set from resources in the
 * constructor. The buttons' DialogResult values close it with Yes or No, and the caller reads
 * DonotShowAgain once it has closed.
 */
using System;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBUpdater.Properties
{
    /// <summary>
    /// Asks whether Office files are converted to PDF; Yes or No closes it, and the check box
    /// tells the caller not to ask again.
    /// </summary>
    public class PdfConversionMessageView : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl labelMessage;
        private DevExpress.XtraEditors.CheckEdit checkDonotShowAgain;
        private DevExpress.XtraEditors.SimpleButton btnYes;
        private DevExpress.XtraEditors.SimpleButton btnNo;

        public PdfConversionMessageView()
        {
            InitializeComponent();
            this.Text = Resources.WSBUpdaterTitle;
            labelMessage.Text = Resources.UPV_PdfConvMessage;
            checkDonotShowAgain.Text = Resources.UPV_DonotShowAgain;
            btnYes.Text = Resources.UPV_Yes;
            btnNo.Text = Resources.UPV_No;
        }

        public bool DonotShowAgain
        {
            get { return checkDonotShowAgain.Checked; }
        }

        /// <summary>
        /// AcceptButton and CancelButton are set below, so Enter answers Yes and Escape answers No,
        /// as the buttons do.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new DevExpress.XtraEditors.LabelControl();
            this.checkDonotShowAgain = new DevExpress.XtraEditors.CheckEdit();
            this.btnYes = new DevExpress.XtraEditors.SimpleButton();
            this.btnNo = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 15);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(400, 26);
            this.labelMessage.TabIndex = 0;
            // 
            // checkDonotShowAgain
            // 
            this.checkDonotShowAgain.Location = new System.Drawing.Point(10, 50);
            this.checkDonotShowAgain.Name = "checkDonotShowAgain";
            this.checkDonotShowAgain.Size = new System.Drawing.Size(404, 36);
            this.checkDonotShowAgain.TabIndex = 1;
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(256, 96);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 2;
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(337, 96);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 3;
            // 
            // PdfConversionMessageView
            // 
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 131);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.checkDonotShowAgain);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PdfConversionMessageView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
