/*
 * Shows a modal dialog that offers the user an application update. The constructor picks a warning
 * or information icon and message, depending on whether a last-supported version is set and
 * whether the updater returns an update message, and then appends a note. Yes asks for
 * confirmation and uses that answer as the form's DialogResult. No closes the form with
 * DialogResult.No. DontRemind exposes the check box for the caller to read after the dialog
 * closes. A separate path prompts for a framework install and, on Yes, downloads an installer in
 * the background with WebClient and runs it when the download completes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common.Utilities.Exceptions;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraLayout.Utils;
using Lanvivio.AutoUpdate;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;
using System.Diagnostics;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.WSBClientV2.Auto_Updater
{
    /// <summary>
    /// AutoUpdateForm form provides a message box asking if the user would like to update WSB..
    /// </summary>
    public partial class AutoUpdateForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the update message text and the info URL format string; set once in the
        /// constructor.
        /// </summary>
        private AutoUpdater m_updater;
        Uri uri = new Uri("https://www.microsoft.com/en-us/download/details.aspx?id=53344");
        /// <summary>
        /// Relative file name, so the installer is saved to and started from the current working
        /// directory.
        /// </summary>
        string filename = "NDP462-KB3151802-Web.exe";
        /// <summary>
        /// Initializes a new instance of the AutoUpdateForm class.
        /// </summary>
        /// <param name="updater">Used to determine some update messages.</param>
        public AutoUpdateForm(AutoUpdater updater, bool showDonotRemindMe)
        {
            m_updater = updater;
            // Creates the controls, so it must run before the lines below touch them; the
            // designer's label text is then replaced.
            InitializeComponent();

            this.Text = string.Format(Resources.AUF_AutoUpdateTitle, ILResources.ILWorkspaceBuilder);
            // The updater is asked for a message only when a last-supported version is set;
            // otherwise the generic information text is used.
            if (!string.IsNullOrEmpty(global::Lanvivio.Common.Utilities.CommonUtilities.LastSupportedVersion))
            {
                string message = m_updater.GetUpdateMessage(UpdateMessageType.Update);
                // A non-null updater message gets the warning icon; null falls back to the same
                // information icon and text as the outer else.
                if (message != null)
                {
                    pictureIcon.Image = SystemIcons.Warning.ToBitmap();
                    labelMessage.Text = message;
                }
                else
                {
                    pictureIcon.Image = SystemIcons.Information.ToBitmap();
                    labelMessage.Text = Resources.AUF_NewUpdate;
                }
            }
            else
            {
                pictureIcon.Image = SystemIcons.Information.ToBitmap();
                labelMessage.Text = Resources.AUF_NewUpdate;
            }
            // Appended in every branch, after one blank line.
            labelMessage.Text += Environment.NewLine + Environment.NewLine + Resources.AUF_NewUpdate_Note;
            btnNo.Text = Resources.AUF_No;
            btnYes.Text = Resources.AUF_Yes;
            checkRemind.Text = Resources.AUF_DontRemind;

            // When hidden, the check box keeps its Checked state, so DontRemind stays false unless
            // the setter changes it.
            checkRemind.Visible = showDonotRemindMe;
        }

        #region UI
        /// <summary>
        /// Determines if the updater should ask the user about updating the next time.
        /// </summary>
        public bool DontRemind
        {
            get
            {
                return checkRemind.Checked;
            }
            set
            {
                checkRemind.Checked = value;
            }
        }
        #endregion

        private void btnWhatsNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The current culture's two-letter language code, lower-cased (for example "de"
                // under de-DE), is the format argument for the info URL.
                Process.Start("iexplore.exe", String.Format(m_updater.UpdateInfoUrl, System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToLower()));
            }
            catch (Exception ex)
            {
                // Failures to format the URL or start the browser are handled here instead of
                // reaching the caller.
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Asks the user to confirm that the application will close for the update.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            global::Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Enter into btnYes_Click", global::Lanvivio.Common.Utilities.LogMessageType.Debug, global::Lanvivio.Common.Utilities.LogMessagePriority.Normal);
            global::Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Use has.NET Framework 4.6.2:" + global::Lanvivio.Common.Utilities.CommonUtilities.IsDotNetFrameWork462OrLaterVersionInstalled().ToString(), global::Lanvivio.Common.Utilities.LogMessageType.Debug, global::Lanvivio.Common.Utilities.LogMessagePriority.Normal);
            // Assigning DialogResult on a modal form closes it, so the caller sees Yes only when
            // the user presses Continue in the confirmation box.
            DialogResult = ILMessageBox.Show(Resources.AUF_AppCloseTitle + Environment.NewLine + Environment.NewLine +
                        Resources.AUF_AppCloseText,
                        ILResources.ILWorkspaceBuilder, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        new string[] { Resources.AUF_Continue, Resources.AUF_Cancel });
        }

        /// <summary>
        /// Show pop up for DotNetFramework 4.6.2
        /// </summary>
        private DialogResult ShowDotNetFrameworkMessage()
        {
            global::Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Enter into ShowDotNetFrameworkMessage()", global::Lanvivio.Common.Utilities.LogMessageType.Debug, global::Lanvivio.Common.Utilities.LogMessagePriority.Normal);
            DialogResult result = DialogResult.None;
            // The method returns No whatever the user answers; a Yes only starts the download.
            result = DialogResult.No;

            global::Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Show to User pop up .NET 4.6.2 download", global::Lanvivio.Common.Utilities.LogMessageType.Debug, global::Lanvivio.Common.Utilities.LogMessagePriority.Normal);
            if (ILMessageBox.Show(Resources.Installer_DotNetFW_Message,
                Resources.ABV_Title,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Error) == DialogResult.Yes)
            {
                OpenDotNetFramework461URL();
            }
            return result;
        }

        private void OpenDotNetFramework461URL()
        {
            try
            {
                // Removes an earlier copy so the download writes a fresh file.
                if (global::Lanvivio.Common.Utilities.LongPaths.File.Exists(filename))
                {
                    global::Lanvivio.Common.Utilities.LongPaths.File.Delete(filename);
                }
                WebClient _webClient = new WebClient();
                // Returns at once; the file is written in the background and the outcome is
                // reported through DownloadFileCompleted.
                _webClient.DownloadFileAsync(uri, filename);
                _webClient.DownloadProgressChanged += wc_DownloadProgressChanged;
                _webClient.DownloadFileCompleted += wc_DownloadFileCompleted;
            }
            catch (Exception ex)
            {
                // Covers only the delete and the start of the download; transfer errors arrive
                // later in e.Error.
                ILCException.HandleException(ex);
            }
        }

        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
        }
        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A null Error means the transfer finished, so the downloaded installer is started by
            // its relative file name.
            if (e.Error == null)
            {
                // okay, no problem occurs!
                MessageBox.Show("Download complete!, running exe", "Completed!");
                Process.Start(filename);
            }
            else
            {
                // Any error reported by WebClient ends here with the same message, whatever its
                // cause.
                MessageBox.Show("Unable to download exe, please check your connection", "Download failed!");
            }
        }
    }
}
