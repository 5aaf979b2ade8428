/*
 * Builds a fixed-size dialog whose Upgrade button closes it with DialogResult.OK and whose Later
 * button closes it with Cancel, with Enter and Esc mapped to the same buttons. The constructor
 * localizes the caption and button texts and may swap in a message supplied by the server.
 */
namespace Lanvivio.MELTEVEL.CheckUpdate.UpdateForms
{
    using System.Drawing;
    using System.Windows.Forms;
    using Lanvivio.AutoUpdate;
    using Lanvivio.ConfigManagerUI.Properties;

    /// <summary>
    /// Tells the user that this version may no longer be used. OK (Upgrade) means the caller starts
    /// the updater; Cancel (Later) leaves the program closed.
    /// </summary>
    public class MustUpdateForm : Form
    {
        private Label labelMessage;
        private Button btnUpgrade;
        private Button btnLater;

        public MustUpdateForm(AutoUpdater autoUpdater)
        {
            // This must run first, because the lines below set texts on the controls it creates.
            this.InitializeComponent();

            this.Text = Resources.GARRORIX_ConfigMngr;
            btnUpgrade.Text = Resources.MOV_Upgrade;
            btnLater.Text = Resources.MOV_Later;
            // The server's forced-update message for the current language replaces the default text
            // when the server has one.
            string message = autoUpdater.GetUpdateMessage(UpdateMessageType.ForceUpdate);
            // A null or empty message keeps the default text set in InitializeComponent.
            if (!string.IsNullOrEmpty(message))
            {
                labelMessage.Text = message;
            }
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.btnUpgrade = new Button();
            this.btnLater = new Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(15, 15);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(360, 90);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "A newer version of this program must be installed before it can be used.";
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.DialogResult = DialogResult.OK;
            this.btnUpgrade.Location = new Point(219, 115);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new Size(75, 23);
            this.btnUpgrade.TabIndex = 1;
            this.btnUpgrade.Text = "Upgrade";
            this.btnUpgrade.UseVisualStyleBackColor = true;
            // 
            // btnLater
            // 
            this.btnLater.DialogResult = DialogResult.Cancel;
            this.btnLater.Location = new Point(300, 115);
            this.btnLater.Name = "btnLater";
            this.btnLater.Size = new Size(75, 23);
            this.btnLater.TabIndex = 2;
            this.btnLater.Text = "Later";
            this.btnLater.UseVisualStyleBackColor = true;
            // 
            // MustUpdateForm
            // 
            this.AcceptButton = this.btnUpgrade;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnLater;
            this.ClientSize = new Size(390, 150);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.btnLater);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MustUpdateForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
