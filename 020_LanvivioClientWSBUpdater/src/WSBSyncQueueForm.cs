/*
 * Shows the updater queue as a single window: showForm creates and shows it on the first call, and
 * otherwise restores and raises the existing one. Closing it shuts down the workspace and details
 * presenters and clears the shared instance, so the next showForm builds a fresh window. Resizing
 * passes the minimized state on, so their polling pauses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WSBUpdaterProperties = Lanvivio.Client.WSBUpdater.Properties;
using System.Threading;

namespace Lanvivio.Client.WSBUpdater
{
    public class WSBSyncQueueForm : DevExpress.XtraEditors.XtraForm
    {
        #region Auto-Generated Code

        private System.ComponentModel.IContainer components;
        private WSBUpdateQueueView wsbUpdateQueueView1;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        /// <summary>
        /// Holds the open window, or null when none is open.
        /// </summary>
        private static WSBSyncQueueForm _WSBSyncQueueForm;

        #endregion

        private WSBSyncQueueForm()
        {
            // Culture is set before InitializeComponent so resources read during setup use the
            // current thread's culture.
            WSBUpdaterProperties.Resources.Culture = Thread.CurrentThread.CurrentCulture;
            InitializeComponent();
            this.Text = WSBUpdaterProperties.Resources.WSBUpdaterTitle;
            btnClose.Text = WSBUpdaterProperties.Resources.USD_Close;
        }

        public static WSBSyncQueueForm showForm()
        {
            WSBUpdaterProperties.Resources.Culture = System.Globalization.CultureInfo.CurrentCulture;
            if (_WSBSyncQueueForm == null)
            {
                _WSBSyncQueueForm = new WSBSyncQueueForm();
                _WSBSyncQueueForm.Show();
            }

            if (_WSBSyncQueueForm.WindowState == FormWindowState.Minimized)
            {
                _WSBSyncQueueForm.WindowState = FormWindowState.Normal;
            }

            _WSBSyncQueueForm.BringToFront();
            return _WSBSyncQueueForm;
        }

        public WSBUpdateQueuePresenter Presenter
        {
            get
            {
                // Reads through the shared instance rather than this, so it depends on a window
                // being open.
                return _WSBSyncQueueForm.wsbUpdateQueueView1.Presenter;
            }
        }

        #region Events

        private void WSBSyncQueueForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The workspace presenter's Close stops its polling and removes finished jobs before
            // the window goes.
            wsbUpdateQueueView1.WorkspacePresenter.Close();
            wsbUpdateQueueView1.DetailsPresenter.Close();
            _WSBSyncQueueForm = null;
        }

        private void WSBSyncQueueForm_Resize(object sender, EventArgs e)
        {
            // Any size change refreshes the flag, so restoring the window resumes polling.
            bool parentMinimized = (this.WindowState == FormWindowState.Minimized);
            wsbUpdateQueueView1.WorkspacePresenter.ParentMinimized = parentMinimized;
            wsbUpdateQueueView1.DetailsPresenter.ParentMinimized = parentMinimized;
        }

        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing like any other close, so the same cleanup runs.
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSBSyncQueueForm));
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.wsbUpdateQueueView1 = new Lanvivio.Client.WSBUpdater.WSBUpdateQueueView();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnClose);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 622);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(704, 29);
            this.panelBottom.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(624, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // wsbUpdateQueueView1
            // 
            this.wsbUpdateQueueView1.Dock = DockStyle.Fill;
            this.wsbUpdateQueueView1.Location = new System.Drawing.Point(0, 0);
            this.wsbUpdateQueueView1.Name = "wsbUpdateQueueView1";
            this.wsbUpdateQueueView1.Size = new System.Drawing.Size(704, 622);
            this.wsbUpdateQueueView1.TabIndex = 0;
            // 
            // WSBSyncQueueForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(715, 651);
            this.ClientSize = new System.Drawing.Size(715, 651);
            this.Controls.Add(this.wsbUpdateQueueView1);
            this.Controls.Add(this.panelBottom);
            this.Icon = WSBUpdaterProperties.Resources.IL;
            this.Name = "WSBSyncQueueForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Workspace Updater";
            this.FormClosing += new FormClosingEventHandler(WSBSyncQueueForm_FormClosing);
            this.Resize += new EventHandler(WSBSyncQueueForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
