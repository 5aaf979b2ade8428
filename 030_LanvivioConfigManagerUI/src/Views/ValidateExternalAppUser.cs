/*
 * A fixed-size modal dialog with an id box, a masked secret box, and Validate and Cancel buttons;
 * the buttons' DialogResult values close it. Validate is enabled only while both boxes hold text,
 * and this is checked again on every change to either box.
 */
namespace Lanvivio.ConfigManagerUI.Views
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanvivio.ConfigManagerUI.Properties;

    /// <summary>
    /// Takes the client id and secret of an API user. The caller reads both back after OK and
    /// validates them against the identity service.
    /// </summary>
    public class ValidateExternalAppUser : Form
    {
        private Label labelClientId;
        private TextBox textClientId;
        private Label labelClientSecret;
        private TextBox textClientSecret;
        private Button btnValidate;
        private Button btnCancel;

        public ValidateExternalAppUser()
        {
            this.InitializeComponent();

            // Replaces the designer texts with the resource strings.
            this.Text = Resources.VEAU_Title;
            labelClientId.Text = Resources.VEAU_ClientId;
            labelClientSecret.Text = Resources.VEAU_ClientSecret;
            btnValidate.Text = Resources.VEAU_ValidateBtn;
            btnCancel.Text = Resources.VEAU_CancelBtn;
        }

        public string ClientId
        {
            get { return this.textClientId.Text; }
            set { this.textClientId.Text = value; }
        }

        public string ClientSecret
        {
            get { return this.textClientSecret.Text; }
            // Setting a different text raises TextChanged, so giving both values in code before
            // showing the dialog enables Validate.
            set { this.textClientSecret.Text = value; }
        }

        /// <summary>
        /// Validate is the AcceptButton, so it is offered only once both values are given.
        /// </summary>
        private void text_TextChanged(object sender, EventArgs e)
        {
            this.btnValidate.Enabled = this.textClientId.Text.Length > 0 && this.textClientSecret.Text.Length > 0;
        }

        /// <summary>
        /// Validate starts disabled; clicking it or pressing Enter while it is enabled closes the
        /// dialog with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelClientId = new Label();
            this.textClientId = new TextBox();
            this.labelClientSecret = new Label();
            this.textClientSecret = new TextBox();
            this.btnValidate = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // labelClientId
            // 
            this.labelClientId.AutoSize = true;
            this.labelClientId.Location = new Point(12, 15);
            this.labelClientId.Name = "labelClientId";
            this.labelClientId.Size = new Size(50, 13);
            this.labelClientId.TabIndex = 0;
            this.labelClientId.Text = "Client ID:";
            // 
            // textClientId
            // 
            this.textClientId.Location = new Point(15, 33);
            this.textClientId.Name = "textClientId";
            this.textClientId.Size = new Size(300, 20);
            this.textClientId.TabIndex = 1;
            this.textClientId.TextChanged += new EventHandler(this.text_TextChanged);
            // 
            // labelClientSecret
            // 
            this.labelClientSecret.AutoSize = true;
            this.labelClientSecret.Location = new Point(12, 65);
            this.labelClientSecret.Name = "labelClientSecret";
            this.labelClientSecret.Size = new Size(70, 13);
            this.labelClientSecret.TabIndex = 2;
            this.labelClientSecret.Text = "Client Secret:";
            // 
            // textClientSecret
            // 
            this.textClientSecret.Location = new Point(15, 83);
            this.textClientSecret.Name = "textClientSecret";
            this.textClientSecret.Size = new Size(300, 20);
            this.textClientSecret.TabIndex = 3;
            this.textClientSecret.UseSystemPasswordChar = true;
            this.textClientSecret.TextChanged += new EventHandler(this.text_TextChanged);
            // 
            // btnValidate
            // 
            this.btnValidate.DialogResult = DialogResult.OK;
            this.btnValidate.Enabled = false;
            this.btnValidate.Location = new Point(159, 120);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new Size(75, 23);
            this.btnValidate.TabIndex = 4;
            this.btnValidate.Text = "Validate";
            this.btnValidate.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(240, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ValidateExternalAppUser
            // 
            this.AcceptButton = this.btnValidate;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(330, 158);
            this.Controls.Add(this.labelClientId);
            this.Controls.Add(this.textClientId);
            this.Controls.Add(this.labelClientSecret);
            this.Controls.Add(this.textClientSecret);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidateExternalAppUser";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
