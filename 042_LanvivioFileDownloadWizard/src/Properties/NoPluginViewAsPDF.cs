/*
 * Accept-or-decline dialog: Enter selects OK and Escape selects Cancel, so callers branch on
 * DialogResult. The parameterless constructor passes false and so shows the viewing wording.
 */
using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.Properties
{
    /// <summary>
    /// Offers to view (or print) rights-protected files as PDF when the desktop product is not
    /// installed. OK accepts, Cancel declines.
    /// </summary>
    public class NoPluginViewAsPDF : Form
    {
        private Label labelInfo;
        private Label labelDisabled;
        private Label labelPlugin;
        private Button btnOk;
        private Button btnCancel;

        public NoPluginViewAsPDF()
            : this(false)
        {
        }

        /// <param name="isPrint">true when the files are printed, false when they are viewed</param>
        public NoPluginViewAsPDF(bool isPrint)
        {
            InitializeComponent();
            Text = Resources.NPVAP_Title;
            labelInfo.Text = Resources.NPVAP_InfoLabel;
            // This is the only label that differs between the print and view cases; every other
            // text is the same for both.
            labelDisabled.Text = isPrint ? Resources.NPVAP_PrintInfoLabel : Resources.NPVAP_ViewInfoLabel;
            labelPlugin.Text = Resources.NPVAP_PluginLinkLabel;
            btnOk.Text = Resources.NPVAP_OkButton;
            btnCancel.Text = Resources.NPVAP_CancelButton;
        }

        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.labelDisabled = new Label();
            this.labelPlugin = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Size = new System.Drawing.Size(400, 36);
            // 
            // labelDisabled
            // 
            this.labelDisabled.Location = new System.Drawing.Point(12, 54);
            this.labelDisabled.Size = new System.Drawing.Size(400, 18);
            // 
            // labelPlugin
            // 
            this.labelPlugin.Location = new System.Drawing.Point(12, 78);
            this.labelPlugin.Size = new System.Drawing.Size(400, 18);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(92, 108);
            this.btnOk.Size = new System.Drawing.Size(239, 23);
            this.btnOk.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(337, 108);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            // 
            // NoPluginViewAsPDF
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 143);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelDisabled);
            this.Controls.Add(this.labelPlugin);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoPluginViewAsPDF";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
