/*
 * A user control that lets the user choose when e-mail notifications go out: at job start, on
 * error, on success, or always. Each choice is exposed to the presenter as a bool that reads or
 * writes its check box directly. The control builds its own EmailNotificationOptionsPresenter on
 * Load, passing it this view and the main options presenter given to the constructor. The
 * checked-changed handlers keep "always" exclusive of the other three, so OnAll is never true
 * together with OnStart, OnError or OnComplete.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;


namespace Lanvivio.ConfigManagerUI.Views
{
    /// <summary>
    /// class EmailNotificationOptionsView
    /// </summary>
    public class EmailNotificationOptionsView : System.Windows.Forms.UserControl, IEmailNotificationOptionsView
    {
        #region Private members
        /// <summary>
        /// Stays null until the Load event fires, so Presenter returns null for a control that has
        /// not been shown yet.
        /// </summary>
        private EmailNotificationOptionsPresenter m_presenter;
        /// <summary>
        /// Kept only so the Load handler can hand it to the child presenter.
        /// </summary>
        private MainOptionsPresenter m_mainPresenter;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.CheckBox JobInitCheckBox;
        private System.Windows.Forms.CheckBox AlwaysCheckBox;
        private System.Windows.Forms.CheckBox ErrorCheckBox;
        private System.Windows.Forms.CheckBox SuccessCheckBox;
        private System.Windows.Forms.Label NotificationLabel;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;

        #endregion
        #region events raised
        public event System.EventHandler InvalidSettings;
        #endregion

        #region Constructor(s)
        public EmailNotificationOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            this.InitializeComponent();
            // Runs after InitializeComponent so the resource strings replace the placeholder
            // captions the designer assigns.
            TitleLabel.Text = Resources.ENV_Title;
            NotificationLabel.Text = Resources.ENV_Notification;
            JobInitCheckBox.Text = Resources.ENV_JobInit;
            ErrorCheckBox.Text = Resources.ENV_Error;
            SuccessCheckBox.Text = Resources.ENV_Success;
            AlwaysCheckBox.Text = Resources.ENV_Always;
        }
        #endregion
        #region delegate event handlers

        private void EmailNotificationOptionsView_Load(object sender, System.EventArgs e)
        {
            // Load fires when the control is first shown, so the presenter is created then rather
            // than at construction.
            m_presenter = new EmailNotificationOptionsPresenter(this, m_mainPresenter);
        }
        #endregion

        #region members of IEmailNotificationOptionsView
        /// <summary>
        /// property ViewName
        /// </summary>
        public string ViewName { get { return Resources.EMailNotificationOptions; } }

        /// <summary>
        /// property Presenter
        /// </summary>
        public Lanvivio.ConfigManagerUI.Presenters.BaseConfigPresenter Presenter { get { return this.m_presenter; } }

        /// <summary>
        /// check if any validation errors are present
        /// </summary>
        public string ValidationErrors { get { return String.Empty; } }

        /// <summary>
        /// property OnStart
        /// </summary>
        public bool OnStart
        {
            // Reads the box directly, so the value already reflects any clearing done by the
            // exclusivity handlers below.
            get { return JobInitCheckBox.Checked; }
            set { JobInitCheckBox.Checked = value; }
        }
        /// <summary>
        /// property OnError
        /// </summary>
        public bool OnError
        {
            get { return ErrorCheckBox.Checked; }
            set { ErrorCheckBox.Checked = value; }
        }
        /// <summary>
        /// property OnComplete
        /// </summary>
        public bool OnComplete
        {
            get { return SuccessCheckBox.Checked; }
            set { SuccessCheckBox.Checked = value; }
        }
        /// <summary>
        /// property OnAll
        /// </summary>
        public bool OnAll
        {
            get { return AlwaysCheckBox.Checked; }
            // Setting true runs AlwaysCheckBox_CheckedChanged and clears the other three boxes. If
            // a caller sets OnStart true and then OnAll true, OnStart ends up false, so the last
            // write wins.
            set { AlwaysCheckBox.Checked = value; }
        }
        #endregion

        #region delegate event handlers
        private void AlwaysCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only a change to checked does anything; unchecking Always leaves the other boxes as
            // they are.
            if (AlwaysCheckBox.Checked)
            {
                // Each assignment that actually changes a box raises CheckBox_CheckedChanged with
                // Checked false. That handler then does nothing, so Always stays on and no loop
                // forms.
                JobInitCheckBox.Checked = false;
                ErrorCheckBox.Checked = false;
                SuccessCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Shared by the job-start, error and success boxes. Checking any of them turns Always off,
        /// which runs AlwaysCheckBox_CheckedChanged with Checked false, and that handler stops
        /// there.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The as-cast yields null for a sender that is not a CheckBox, and the null check then
            // skips it.
            CheckBox _cbox = sender as CheckBox;
            if (_cbox != null && _cbox.Checked)
            {
                AlwaysCheckBox.Checked = false;
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The ErrorProvider was created with components as its container, so disposing
            // components disposes it as well.
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.JobInitCheckBox = new System.Windows.Forms.CheckBox();
            this.AlwaysCheckBox = new System.Windows.Forms.CheckBox();
            this.ErrorCheckBox = new System.Windows.Forms.CheckBox();
            this.SuccessCheckBox = new System.Windows.Forms.CheckBox();
            this.NotificationLabel = new System.Windows.Forms.Label();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Location = new System.Drawing.Point(50, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(301, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // JobInitCheckBox
            // 
            this.JobInitCheckBox.AutoSize = true;
            this.JobInitCheckBox.Location = new System.Drawing.Point(132, 93);
            this.JobInitCheckBox.Name = "JobInitCheckBox";
            this.JobInitCheckBox.Size = new System.Drawing.Size(81, 17);
            this.JobInitCheckBox.TabIndex = 2;
            this.JobInitCheckBox.Text = "job initiation";
            this.JobInitCheckBox.UseVisualStyleBackColor = true;
            this.JobInitCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // AlwaysCheckBox
            // 
            this.AlwaysCheckBox.AutoSize = true;
            this.AlwaysCheckBox.Location = new System.Drawing.Point(132, 162);
            this.AlwaysCheckBox.Name = "AlwaysCheckBox";
            this.AlwaysCheckBox.Size = new System.Drawing.Size(58, 17);
            this.AlwaysCheckBox.TabIndex = 5;
            this.AlwaysCheckBox.Text = "always";
            this.AlwaysCheckBox.UseVisualStyleBackColor = true;
            this.AlwaysCheckBox.CheckedChanged += new System.EventHandler(this.AlwaysCheckBox_CheckedChanged);
            // 
            // ErrorCheckBox
            // 
            this.ErrorCheckBox.AutoSize = true;
            this.ErrorCheckBox.Location = new System.Drawing.Point(132, 116);
            this.ErrorCheckBox.Name = "ErrorCheckBox";
            this.ErrorCheckBox.Size = new System.Drawing.Size(62, 17);
            this.ErrorCheckBox.TabIndex = 3;
            this.ErrorCheckBox.Text = "on error";
            this.ErrorCheckBox.UseVisualStyleBackColor = true;
            this.ErrorCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // SuccessCheckBox
            // 
            this.SuccessCheckBox.AutoSize = true;
            this.SuccessCheckBox.Location = new System.Drawing.Point(132, 139);
            this.SuccessCheckBox.Name = "SuccessCheckBox";
            this.SuccessCheckBox.Size = new System.Drawing.Size(80, 17);
            this.SuccessCheckBox.TabIndex = 4;
            this.SuccessCheckBox.Text = "on success";
            this.SuccessCheckBox.UseVisualStyleBackColor = true;
            this.SuccessCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // NotificationLabel
            // 
            this.NotificationLabel.Location = new System.Drawing.Point(48, 64);
            this.NotificationLabel.Name = "NotificationLabel";
            this.NotificationLabel.Size = new System.Drawing.Size(298, 13);
            this.NotificationLabel.TabIndex = 1;
            this.NotificationLabel.Text = " Notification must be initiated on";
            this.NotificationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // EmailNotificationOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.NotificationLabel);
            this.Controls.Add(this.SuccessCheckBox);
            this.Controls.Add(this.ErrorCheckBox);
            this.Controls.Add(this.AlwaysCheckBox);
            this.Controls.Add(this.JobInitCheckBox);
            this.Name = "EmailNotificationOptionsView";
            this.Size = new System.Drawing.Size(400, 275);
            this.Load += new System.EventHandler(this.EmailNotificationOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
