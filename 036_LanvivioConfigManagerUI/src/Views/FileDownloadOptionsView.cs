/*
 * A settings page where the user picks a download folder and switches byte-range downloading on or
 * off, reporting changes to a presenter that is created when the control loads. Text edits set a
 * dirty flag. When focus leaves the path box, a dirty path is checked with GetNetworkSharename and
 * may be replaced, then NewPath is raised and its message is shown as the box's error.
 * ValidationErrors reads that error back, and the presenter can set it through DownloadPathError.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.Utilities;

namespace Lanvivio.ConfigManagerUI.Views
{
    public class FileDownloadOptionsView : UserControl, IFileDownloadOptionsView
	{
        /// <summary>
        /// Handlers may fill the args' Message; the view shows it as the path box's error, and an
        /// empty message clears it.
        /// </summary>
        public event EventHandler<StatusEventArgs> NewPath;
	    public event EventHandler InvalidSettings;
        public event EventHandler<StatusEventArgs> ByteRangeSupportChange;
        /// <summary>
        /// Stays null until the Load event, so Presenter returns null before the control has
        /// loaded.
        /// </summary>
        private FileDownloadOptionsPresenter m_presenter;
        private MainOptionsPresenter m_mainPresenter;
        private IContainer components;
        private Button BrowseButton;
        private Label DownlaodPath;
        private TextBox DownloadPathTextBox;
        private Label TitleLabel;
        private ErrorProvider OptionsErrorProvider;
        private string m_viewTitle;
        private FolderBrowserDialog DownloadPathBrowser;
        /// <summary>
        /// Set on every text change and cleared after NewPath has been raised, so leaving the box
        /// without an edit raises nothing.
        /// </summary>
        private bool downPathChanged;
	    private CheckBox chkByteRangeDownloadSupport;

	    public FileDownloadOptionsView(MainOptionsPresenter mainPresenter)
	    {
	        m_mainPresenter = mainPresenter;
	        InitializeComponent();
	        TitleLabel.Text = Properties.Resources.FDV_Title;
	        DownlaodPath.Text = Properties.Resources.FDV_DownloadPath;
	        BrowseButton.Text = Properties.Resources.FDV_Browse;
            chkByteRangeDownloadSupport.Text = Properties.Resources.FDV_ByteRangeDownloadSupport;
	    }

		public string ViewTitle
        {
            set { m_viewTitle = value; }
        }

		private void BrowseButton_Click(object sender, System.EventArgs e)
		{
			DownloadPathBrowser.Description = Properties.Resources.FDV_SelectFolder;
			DownloadPathBrowser.ShowNewFolderButton = true;
			DownloadPathBrowser.RootFolder = System.Environment.SpecialFolder.Desktop;

			if (DownloadPathBrowser.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			var strDownloadPath = CommonUtilities.GetFullPathIO(DownloadPathBrowser.SelectedPath);
			// Focusing the box and then the button moves focus out of the box, so its Leave
			// handler checks and reports the chosen folder as if it had been typed.
			DownloadPathTextBox.Focus();
			DownloadPathTextBox.Text = strDownloadPath;
			BrowseButton.Focus();
		}

		private void DownloadPathTextBox_TextChanged(object sender, System.EventArgs e)
		{
		    downPathChanged = true;
		}

		private void DownloadPathTextBox_Leave(object sender, System.EventArgs e)
		{
		    // call only if there was a change since last call
		    if (downPathChanged && NewPath != null)
		    {
                // Check if current path is Network Drive
                string uniqName = Win32NativeMethods.GetNetworkSharename(DownloadPathTextBox.Text);
                // The comparison ignores case, so only a real difference in the returned name
                // triggers the warning and the replacement.
                if (string.Compare(uniqName, DownloadPathTextBox.Text, true, CultureInfo.CurrentCulture) != 0)
                {
                    MessageBox.Show(this, Properties.Resources.GARRORIX_MappedDriveWarning, m_viewTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // This assignment sets the dirty flag again; the reset below runs after it, so
                    // the replaced text does not cause a second NewPath on the next leave.
                    DownloadPathTextBox.Text = uniqName;
                }

		        var sea = new StatusEventArgs();
		        NewPath(this, sea);
		        OptionsErrorProvider.SetError(DownloadPathTextBox, sea.Message);

		        downPathChanged = false;
		    }
		}

        public bool ByteRangeDownloadSupport
        {
            get { return chkByteRangeDownloadSupport.Checked; }
            set { chkByteRangeDownloadSupport.Checked = value; }
        }

        public bool EnableByteRangeDownload
        {
            get { return chkByteRangeDownloadSupport.Enabled; }
            set
            {
                chkByteRangeDownloadSupport.Enabled = value;
                // Unchecking a disabled box raises CheckedChanged when it was checked, so
                // ByteRangeSupportChange also fires.
                if (!value)
                    chkByteRangeDownloadSupport.Checked = false;
            }
        }

        public string DownloadPath
		{
			get { return DownloadPathTextBox.Text; }
			set { DownloadPathTextBox.Text = value; }
		}

		public string ViewName
		{
			get { return Properties.Resources.FileDownloadOptions; }
		}

		public BaseConfigPresenter Presenter => m_presenter;

		public string ValidationErrors
		{
			get
			{
				return OptionsErrorProvider.GetError(DownloadPathTextBox);
			}
		}

		/// <summary>
		/// An empty string clears the error icon, and ValidationErrors then returns empty.
		/// </summary>
		public string DownloadPathError
        {
            set
            {
                OptionsErrorProvider.SetError(DownloadPathTextBox, value);
            }
        }

		private void FileDownloadOptionsView_Load(object sender, System.EventArgs e)
		{
			m_presenter = new FileDownloadOptionsPresenter(this, m_mainPresenter);
		}

        private void chkByteRangeDownloadSupport_CheckedChanged(object sender, EventArgs e)
        {
            if (ByteRangeSupportChange != null)
            {
                var sea = new StatusEventArgs();
                ByteRangeSupportChange(this, sea);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.BrowseButton = new Button();
            this.DownlaodPath = new Label();
            this.DownloadPathTextBox = new TextBox();
            this.TitleLabel = new Label();
            this.OptionsErrorProvider = new ErrorProvider(this.components);
            this.DownloadPathBrowser = new FolderBrowserDialog();
            this.chkByteRangeDownloadSupport = new CheckBox();
            ((ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // BrowseButton
            // 
            this.BrowseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BrowseButton.FlatAppearance.BorderColor = Color.FromArgb(0, 102, 180);
            this.BrowseButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(211, 236, 255);
            this.BrowseButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(231, 245, 255);
            this.BrowseButton.FlatStyle = FlatStyle.Flat;
            this.BrowseButton.Font = new Font("Barlow", 9.749999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.BrowseButton.ForeColor = Color.FromArgb(0, 102, 180);
            this.BrowseButton.Location = new Point(450, 76);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new Size(83, 30);
            this.BrowseButton.TabIndex = 8;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // DownlaodPath
            // 
            this.DownlaodPath.AutoSize = true;
            this.DownlaodPath.ForeColor = Color.Black;
            this.DownlaodPath.Location = new Point(34, 59);
            this.DownlaodPath.Name = "DownlaodPath";
            this.DownlaodPath.Size = new Size(173, 16);
            this.DownlaodPath.TabIndex = 6;
            this.DownlaodPath.Text = "Download destination directory:";
            // 
            // DownloadPathTextBox
            // 
            this.DownloadPathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.DownloadPathTextBox.BackColor = Color.White;
            this.DownloadPathTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.DownloadPathTextBox.ForeColor = Color.Black;
            this.DownloadPathTextBox.Location = new Point(37, 80);
            this.DownloadPathTextBox.Name = "DownloadPathTextBox";
            this.DownloadPathTextBox.Size = new Size(395, 22);
            this.DownloadPathTextBox.TabIndex = 7;
            this.DownloadPathTextBox.TextChanged += new System.EventHandler(this.DownloadPathTextBox_TextChanged);
            this.DownloadPathTextBox.Leave += new System.EventHandler(this.DownloadPathTextBox_Leave);
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = Color.FromArgb(248, 248, 248);
            this.TitleLabel.BorderStyle = BorderStyle.FixedSingle;
            this.TitleLabel.Dock = DockStyle.Top;
            this.TitleLabel.FlatStyle = FlatStyle.Flat;
            this.TitleLabel.Font = new Font("Barlow", 9.749999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.ForeColor = Color.Black;
            this.TitleLabel.Location = new Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(617, 37);
            this.TitleLabel.TabIndex = 9;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // chkByteRangeDownloadSupport
            // 
            this.chkByteRangeDownloadSupport.AutoSize = true;
            this.chkByteRangeDownloadSupport.ForeColor = Color.Black;
            this.chkByteRangeDownloadSupport.Location = new Point(37, 155);
            this.chkByteRangeDownloadSupport.Name = "chkByteRangeDownloadSupport";
            this.chkByteRangeDownloadSupport.Size = new Size(191, 20);
            this.chkByteRangeDownloadSupport.TabIndex = 11;
            this.chkByteRangeDownloadSupport.Text = "Faster downloads for video files";
            this.chkByteRangeDownloadSupport.UseVisualStyleBackColor = true;
            this.chkByteRangeDownloadSupport.CheckedChanged += new System.EventHandler(this.chkByteRangeDownloadSupport_CheckedChanged);
            // 
            // FileDownloadOptionsView
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.chkByteRangeDownloadSupport);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.DownlaodPath);
            this.Controls.Add(this.DownloadPathTextBox);
            this.Font = new Font("Barlow", 8.999999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FileDownloadOptionsView";
            this.Size = new Size(617, 264);
            this.Load += new System.EventHandler(this.FileDownloadOptionsView_Load);
            ((ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
