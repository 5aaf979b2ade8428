/*
 * Connects the download settings view to the FileDownloadOptions object. The constructor loads the
 * path, the path error code and the byte range flag, logs the first two, and then hooks two events
 * that write straight to the option.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    /// <summary>
    /// Presenter for the download folder screen and its byte range box. The folder is checked as
    /// it is chosen, the box is stored as it is ticked, and there is no SaveChanges override.
    /// </summary>
    public class FileDownloadOptionsPresenter : BaseConfigPresenter
    {
        public FileDownloadOptionsPresenter(
            IFileDownloadOptionsView view,
            MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(FileDownloadOptions));
            view.ViewTitle = mainPresenter.MainViewTitle;

            view.DownloadPath = ((IFileDownloadOptions)m_configOption).FileDownloadPath;
            ILCLogging.HandleLogging("File Download Options:DownloadPath=" + view.DownloadPath, LogMessageType.DEBUG);
            // The error shown at start is whatever the option holds when loaded, before any new
            // path is picked.
            view.DownloadPathError = ((IFileDownloadOptions)m_configOption).FileDownloadErrorCd;
            ILCLogging.HandleLogging("File Download Options:FileDownloadErrorCd=" + ((IFileDownloadOptions)m_configOption).FileDownloadErrorCd, LogMessageType.DEBUG);
            view.ByteRangeDownloadSupport = ((IFileDownloadOptions)m_configOption).ByteRangeDownloadSupport;
            // Hook the new folder command
            view.NewPath += OnNewPath;
            view.ByteRangeSupportChange += OnByteRangeSupportChange;
        }

        /// <summary>
        /// The path is stored on the option before its error code is read; a non-empty code sets
        /// Status to false, and the code, possibly null or empty, becomes Message and is logged.
        /// </summary>
        private void OnNewPath(object sender, StatusEventArgs e)
        {
            ((IFileDownloadOptions)m_configOption).FileDownloadPath = ((IFileDownloadOptionsView)m_view).DownloadPath;
            string errorCd = ((IFileDownloadOptions)m_configOption).FileDownloadErrorCd;

            if (!string.IsNullOrEmpty(errorCd))
            {
                e.Status = false;
            }

            e.Message = errorCd;
            ILCLogging.HandleLogging("File Download Options-OnNewPath:err=" + errorCd, LogMessageType.DEBUG);
        }

        /// <summary>
        /// Copies the view's flag onto the option on every change; the event's Status and Message
        /// are left as they arrived.
        /// </summary>
        private void OnByteRangeSupportChange(object sender, StatusEventArgs e)
        {
            ((IFileDownloadOptions)m_configOption).ByteRangeDownloadSupport = ((IFileDownloadOptionsView)m_view).ByteRangeDownloadSupport;
        }
    }
}
