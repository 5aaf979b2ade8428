/*
 * Modal dialog that turns a PublicPrivateContent value into a two-way radio choice and back. The
 * constructor preselects one button from the value passed in, and the caller reads ContentType
 * after ShowDialog returns. Continue closes with OK, and Cancel or Escape closes with Cancel.
 */
using System.Windows.Forms;
using Lanvivio.Common;
using Lanvivio.FileDownloadWizard.Properties;

namespace Lanvivio.Client.Common
{
    /// <summary>
    /// Lets the user choose whether the workspace's private content is downloaded along with its
    /// public content. ContentType holds the choice once the form closes with OK.
    /// </summary>
    public class PrivateContentForm : Form
    {
        private Label labelInfo;
        private Label labelChoose;
        private RadioButton radioPublic;
        private RadioButton radioPrivate;
        private Button btnContinue;
        private Button btnCancel;

        public PrivateContentForm(PublicPrivateContent contentType)
        {
            InitializeComponent();
            Text = Resources.PCF_Title;
            labelInfo.Text = Resources.PCF_Label1;
            labelChoose.Text = Resources.PCF_Label2;
            radioPublic.Text = Resources.PCF_SelPublic;
            radioPrivate.Text = Resources.PCF_SelPrivate;
            btnContinue.Text = Resources.PCF_Continue;
            btnCancel.Text = Resources.PCF_Cancel;
            // Any value other than PublicOnly preselects the private option, so exactly one button
            // starts checked whatever the caller passes.
            radioPrivate.Checked = contentType != PublicPrivateContent.PublicOnly;
            radioPublic.Checked = !radioPrivate.Checked;
        }

        public PublicPrivateContent ContentType
        {
            // Read from the radio buttons on every call, so it reports whatever is checked, even
            // after the dialog was cancelled.
            get { return radioPrivate.Checked ? PublicPrivateContent.PublicAndPrivate : PublicPrivateContent.PublicOnly; }
        }

        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.labelChoose = new Label();
            this.radioPublic = new RadioButton();
            this.radioPrivate = new RadioButton();
            this.btnContinue = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Size = new System.Drawing.Size(400, 36);
            // 
            // labelChoose
            // 
            this.labelChoose.Location = new System.Drawing.Point(12, 54);
            this.labelChoose.Size = new System.Drawing.Size(400, 18);
            // 
            // radioPublic
            // 
            this.radioPublic.Location = new System.Drawing.Point(24, 78);
            this.radioPublic.Size = new System.Drawing.Size(388, 20);
            this.radioPublic.TabIndex = 0;
            // 
            // radioPrivate
            // 
            this.radioPrivate.Location = new System.Drawing.Point(24, 102);
            this.radioPrivate.Size = new System.Drawing.Size(388, 20);
            this.radioPrivate.TabIndex = 1;
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(226, 134);
            this.btnContinue.Size = new System.Drawing.Size(105, 23);
            this.btnContinue.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(337, 134);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            // 
            // PrivateContentForm
            // 
            this.AcceptButton = this.btnContinue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 169);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelChoose);
            this.Controls.Add(this.radioPublic);
            this.Controls.Add(this.radioPrivate);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrivateContentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
