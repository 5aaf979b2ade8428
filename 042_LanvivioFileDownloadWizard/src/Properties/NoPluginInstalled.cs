/*
 * Notice dialog with three resource-driven labels and a single OK button. Enter and Escape both
 * close it with OK, so the caller always gets the same result. Texts are set after
 * InitializeComponent, which leaves them blank.
 */
using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.Properties
{
    /// <summary>
    /// Tells the user that printing rights-protected files needs the desktop product.
    /// </summary>
    public class NoPluginInstalled : Form
    {
        private Label labelInfo;
        private Label labelInfo2;
        private Label labelPlugin;
        private Button btnOk;

        public NoPluginInstalled()
        {
            InitializeComponent();
            Text = Resources.DW_ILDownloadWizard;
            labelInfo.Text = Resources.NPI_InfoLabel;
            labelInfo2.Text = Resources.NPI_InfoLabel2;
            labelPlugin.Text = Resources.NPI_PluginLinkLabel;
            btnOk.Text = Resources.NPI_OkButton;
        }

        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.labelInfo2 = new Label();
            this.labelPlugin = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Size = new System.Drawing.Size(400, 60);
            // 
            // labelInfo2
            // 
            this.labelInfo2.Location = new System.Drawing.Point(12, 78);
            this.labelInfo2.Size = new System.Drawing.Size(400, 18);
            // 
            // labelPlugin
            // 
            this.labelPlugin.Location = new System.Drawing.Point(12, 100);
            this.labelPlugin.Size = new System.Drawing.Size(400, 18);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(337, 128);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            // 
            // NoPluginInstalled
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(424, 163);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelInfo2);
            this.Controls.Add(this.labelPlugin);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoPluginInstalled";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
