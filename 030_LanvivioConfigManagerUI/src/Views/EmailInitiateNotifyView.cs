/*
 * Edits the e-mail sent when a job starts. The layout matches the completion page without the
 * output checkbox, and the body box runs taller to fill that space. Subject and body read and
 * write their text boxes directly. The presenter is created at Load from this view and the main
 * presenter. The body accepts Enter, so it may span several lines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    /// <summary>
    /// Subject and body of the e-mail sent when a job starts.
    /// </summary>
    public class EmailInitiateNotifyView : UserControl, IEmailInitiateNotifyView
    {
        /// <summary>
        /// Created only in the Load handler, so Presenter returns null until the control has
        /// loaded.
        /// </summary>
        EmailInitiateNotifyPresenter m_presenter;
        /// <summary>
        /// Only handed to the page presenter when the control loads.
        /// </summary>
        MainOptionsPresenter m_mainPresenter;

        private IContainer components = null;
        private Label TitleLabel;
        private Label SubjectLabel;
        private TextBox SubjectTextBox;
        private Label BodyLabel;
        private TextBox BodyTextBox;

        public event EventHandler InvalidSettings;

        public EmailInitiateNotifyView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;

            InitializeComponent();
            TitleLabel.Text = Resources.EINV_Title;
        }

        public string Subject
        {
            get { return this.SubjectTextBox.Text; }
            set { this.SubjectTextBox.Text = value; }
        }

        /// <summary>
        /// Multiline text; the getter returns it as typed, line breaks included.
        /// </summary>
        public string Body
        {
            get { return this.BodyTextBox.Text; }
            set { this.BodyTextBox.Text = value; }
        }

        public string ViewName
        {
            get { return Lanvivio.ConfigManagerUI.Properties.Resources.JobInitiationNotification; }
        }

        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// Subject and body are free text, so this page has nothing to report.
        /// </summary>
        public string ValidationErrors
        {
            get { return string.Empty; }
        }

        private void EmailInitiateNotifyView_Load(object sender, EventArgs e)
        {
            // By Load, InitializeComponent has run and the control has a handle, so the presenter
            // can use every member of the view.
            m_presenter = new EmailInitiateNotifyPresenter(this, m_mainPresenter);
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components here, so it stays null and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TitleLabel = new Label();
            this.SubjectLabel = new Label();
            this.SubjectTextBox = new TextBox();
            this.BodyLabel = new Label();
            this.BodyTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.TitleLabel.Location = new Point(22, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(356, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SubjectLabel
            // 
            this.SubjectLabel.AutoSize = true;
            this.SubjectLabel.Location = new Point(12, 40);
            this.SubjectLabel.Name = "SubjectLabel";
            this.SubjectLabel.Size = new Size(46, 13);
            this.SubjectLabel.TabIndex = 1;
            this.SubjectLabel.Text = "Subject:";
            // 
            // SubjectTextBox
            // 
            this.SubjectTextBox.Location = new Point(15, 58);
            this.SubjectTextBox.Name = "SubjectTextBox";
            this.SubjectTextBox.Size = new Size(370, 20);
            this.SubjectTextBox.TabIndex = 2;
            // 
            // BodyLabel
            // 
            this.BodyLabel.AutoSize = true;
            this.BodyLabel.Location = new Point(12, 88);
            this.BodyLabel.Name = "BodyLabel";
            this.BodyLabel.Size = new Size(53, 13);
            this.BodyLabel.TabIndex = 3;
            this.BodyLabel.Text = "Message:";
            // 
            // BodyTextBox
            // 
            this.BodyTextBox.AcceptsReturn = true;
            this.BodyTextBox.Location = new Point(15, 106);
            this.BodyTextBox.Multiline = true;
            this.BodyTextBox.Name = "BodyTextBox";
            this.BodyTextBox.ScrollBars = ScrollBars.Vertical;
            this.BodyTextBox.Size = new Size(370, 155);
            this.BodyTextBox.TabIndex = 4;
            // 
            // EmailInitiateNotifyView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.SubjectLabel);
            this.Controls.Add(this.SubjectTextBox);
            this.Controls.Add(this.BodyLabel);
            this.Controls.Add(this.BodyTextBox);
            this.Name = "EmailInitiateNotifyView";
            this.Size = new Size(400, 275);
            this.Load += new EventHandler(this.EmailInitiateNotifyView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
