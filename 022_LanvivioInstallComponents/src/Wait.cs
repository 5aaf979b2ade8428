using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanvivio.InstallComponents.Auto_Updater;

namespace Lanvivio.InstallComponents
{
    /// <summary>
    /// Shown while the fallback release named in the manifest is downloaded into the AutoUpdate
    /// folder. Closes with OK when the download succeeded, after which the patcher is started.
    /// </summary>
    public partial class Wait : Form
    {
        private AutoUpdater updater;
        private BackgroundWorker bgWorker = new BackgroundWorker();

        public Wait(AutoUpdater updater)
        {
            InitializeComponent();
            this.updater = updater;
        }

        private void Wait_Load(object sender, EventArgs e)
        {
            Text = Properties.Resources.ABV_Title;
            lblWait.Text = Properties.Resources.WUF_DownloadingLabel;

            bgWorker.DoWork += new DoWorkEventHandler(BgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorker_RunWorkerCompleted);
            bgWorker.RunWorkerAsync();
        }

        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DownloadFallBackBuild keeps any failure in downloadException instead of throwing.
            updater.DownloadFallBackBuild(Application.StartupPath);
        }

        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (updater.downloadException == null)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(Properties.Resources.WUF_DownloadFail, Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel;
            }

            this.Close();
        }
    }
}
