/*
 * Edits the e-mail sent when a job completes: subject, body and whether the output file is
 * attached. Each property reads and writes its control directly, and the view keeps no state of
 * its own. The presenter is created at Load from this view and the main presenter, and anything
 * read from the view is the controls' current content. The body box is multiline and accepts
 * Enter, so the body may contain line breaks.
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
    /// Subject and body of the e-mail sent when a job completes, and whether the output file goes
    /// with it.
    /// </summary>
    public class EmailCompleteNotifyView : UserControl, IEmailCompleteNotifyView
    {
        /// <summary>
        /// Created only in the Load handler, so Presenter returns null until the control has
        /// loaded.
        /// </summary>
        EmailCompleteNotifyPresenter m_presenter;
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
        private CheckBox IncludeOutputCheckBox;

        public event EventHandler InvalidSettings;

        public EmailCompleteNotifyView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;

            InitializeComponent();
            TitleLabel.Text = Resources.ECNV_Title;
        }

        /// <summary>
        /// The getter returns the live text box contents, so edits show up without any save step in
        /// the view.
        /// </summary>
        public string Subject
        {
            get { return this.SubjectTextBox.Text; }
            set { this.SubjectTextBox.Text = value; }
        }

        public string Body
        {
            get { return this.BodyTextBox.Text; }
            set { this.BodyTextBox.Text = value; }
        }

        /// <summary>
        /// Backed only by the checkbox; the getter reports true exactly when the box is ticked.
        /// </summary>
        public bool IncludeOutput
        {
            get { return this.IncludeOutputCheckBox.Checked; }
            set { this.IncludeOutputCheckBox.Checked = value; }
        }

        public string ViewName
        {
            get { return Lanvivio.ConfigManagerUI.Properties.Resources.JobCompleteNotification; }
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

        private void EmailCompleteNotifyView_Load(object sender, EventArgs e)
        {
            // By Load, InitializeComponent has run and the control has a handle, so the presenter
            // can use every member of the view.
            m_presenter = new EmailCompleteNotifyPresenter(this, m_mainPresenter);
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
            this.IncludeOutputCheckBox = new CheckBox();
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
            this.BodyTextBox.Size = new Size(370, 130);
            this.BodyTextBox.TabIndex = 4;
            // 
            // IncludeOutputCheckBox
            // 
            this.IncludeOutputCheckBox.AutoSize = true;
            this.IncludeOutputCheckBox.Location = new Point(15, 245);
            this.IncludeOutputCheckBox.Name = "IncludeOutputCheckBox";
            this.IncludeOutputCheckBox.Size = new Size(153, 17);
            this.IncludeOutputCheckBox.TabIndex = 5;
            this.IncludeOutputCheckBox.Text = "Include the output file";
            this.IncludeOutputCheckBox.UseVisualStyleBackColor = true;
            // 
            // EmailCompleteNotifyView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.SubjectLabel);
            this.Controls.Add(this.SubjectTextBox);
            this.Controls.Add(this.BodyLabel);
            this.Controls.Add(this.BodyTextBox);
            this.Controls.Add(this.IncludeOutputCheckBox);
            this.Name = "EmailCompleteNotifyView";
            this.Size = new Size(400, 275);
            this.Load += new EventHandler(this.EmailCompleteNotifyView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
