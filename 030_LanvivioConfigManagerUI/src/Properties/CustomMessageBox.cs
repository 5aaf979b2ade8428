/*
 * Builds a fixed-size dialog with a system icon, a message and one or two buttons whose texts the
 * caller supplies. Each button carries a DialogResult, so clicking one closes a modal dialog with
 * OK or Cancel.
 */
namespace Lanvivio.ConfigManagerUI.Properties
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Message box whose button texts come from the caller. The first button closes with OK, the
    /// second, shown only when asked for, with Cancel.
    /// </summary>
    public class CustomMessageBox : Form
    {
        private PictureBox pictureIcon;
        private Label labelMessage;
        private Button btnOk;
        private Button btnCancel;

        public CustomMessageBox(string title, string message, MessageIcon icon, string okText, string cancelText, bool showCancel)
        {
            this.InitializeComponent();

            this.Text = title;
            labelMessage.Text = message;
            btnOk.Text = okText;
            btnCancel.Text = cancelText;
            btnCancel.Visible = showCancel;
            // Both buttons are 75 wide at top 105, so OK moves from x 204 to 285, flush with the
            // right margin.
            if (!showCancel)
            {
                // The OK button takes the place of the hidden one.
                btnOk.Left = btnCancel.Left;
            }
            // PictureBox.Image takes an Image, so the chosen icon is converted to a bitmap.
            pictureIcon.Image = GetIcon(icon).ToBitmap();
        }

        /// <summary>
        /// Maps the caller's icon kind to a system icon; any value not matched, including an
        /// out-of-range cast, gets the error icon.
        /// </summary>
        private static Icon GetIcon(MessageIcon icon)
        {
            switch (icon)
            {
                case MessageIcon.Warning:
                    return SystemIcons.Warning;
                case MessageIcon.Information:
                    return SystemIcons.Information;
                case MessageIcon.Question:
                    return SystemIcons.Question;
                default:
                    return SystemIcons.Error;
            }
        }

        private void InitializeComponent()
        {
            this.pictureIcon = new PictureBox();
            this.labelMessage = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureIcon
            // 
            this.pictureIcon.Location = new Point(15, 15);
            this.pictureIcon.Name = "pictureIcon";
            this.pictureIcon.Size = new Size(32, 32);
            this.pictureIcon.TabIndex = 0;
            this.pictureIcon.TabStop = false;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(60, 15);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(300, 80);
            this.labelMessage.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(204, 105);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(285, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CustomMessageBox
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(375, 140);
            this.Controls.Add(this.pictureIcon);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
