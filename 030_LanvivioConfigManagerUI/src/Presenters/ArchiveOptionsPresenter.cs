/*
 * Binds the archive settings screen to the ArchiveOptions object taken from the main options
 * presenter. The constructor copies the directory, the remove-old flag, the day count and two
 * error codes into the view. A folder pick stores the new directory on the option at once and
 * returns its error code. SaveChanges copies the three editable values back.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;
using System;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class ArchiveOptionsPresenter : BaseConfigPresenter
    {
        public ArchiveOptionsPresenter(
            IArchiveOptionsView view,
            MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(ArchiveOptions));
            view.ViewTitle = mainPresenter.MainViewTitle;

            view.ArchiveFilePath = ((IArchiveOptions)m_configOption).ArchiveDirectory;
            view.RemoveOldFiles = ((IArchiveOptions)m_configOption).ArchiveRemoveOld;

            // A stored count of zero or less is shown as 30; for example, a stored 0 appears as
            // 30, and SaveChanges then writes 30 back even if the box is never touched.
            if (((IArchiveOptions)m_configOption).ArchiveRemoveOldDays <= 0)
            {
                view.RemoveOldFilesDays = 30;
            }
            else
            {
                view.RemoveOldFilesDays = ((IArchiveOptions)m_configOption).ArchiveRemoveOldDays;
            }

            view.ArchivePathError = ((IArchiveOptions)m_configOption).ArchiveDirectoryErrorCd;
            view.OldFileDaysError = ((IArchiveOptions)m_configOption).ArchiveRemoveOldDaysErrorCd;

            // Hook the new folder command
            view.NewArchivePath += OnNewArchivePath;
        }

        /// <summary>
        /// Writes the path, the flag and the day count in that order, each followed by a log line
        /// of its value; the two error codes are only shown, never written back.
        /// </summary>
        public override void SaveChanges()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Archive Options Start:", LogMessageType.DEBUG);
            ((IArchiveOptions)m_configOption).ArchiveDirectory = ((IArchiveOptionsView)m_view).ArchiveFilePath;
            ILCLogging.HandleLogging("Archive File Path:" + ((IArchiveOptions)m_configOption).ArchiveDirectory, LogMessageType.DEBUG);
            ((IArchiveOptions)m_configOption).ArchiveRemoveOld = ((IArchiveOptionsView)m_view).RemoveOldFiles;
            ILCLogging.HandleLogging("Archive Remove Old:" + ((IArchiveOptions)m_configOption).ArchiveRemoveOld.ToString(), LogMessageType.DEBUG);
            ((IArchiveOptions)m_configOption).ArchiveRemoveOldDays = ((IArchiveOptionsView)m_view).RemoveOldFilesDays;
            ILCLogging.HandleLogging("Archive Remove Old Days:" + ((IArchiveOptions)m_configOption).ArchiveRemoveOldDays, LogMessageType.DEBUG);
            ILCLogging.HandleLogging("Save Config Manager UI changes for Archive Options End:", LogMessageType.DEBUG);
        } //SaveChanges

        /// <summary>
        /// Raised by NewArchivePath; the directory error code is read after the path is assigned,
        /// and a null or empty code leaves Status as the raiser set it, while Message is always
        /// assigned.
        /// </summary>
        private void OnNewArchivePath(object sender, StatusEventArgs e)
        {
            ((IArchiveOptions)m_configOption).ArchiveDirectory = ((IArchiveOptionsView)m_view).ArchiveFilePath;
            string errorCd = ((IArchiveOptions)m_configOption).ArchiveDirectoryErrorCd;

            if (!String.IsNullOrEmpty(errorCd))
            {
                e.Status = false;
            }

            e.Message = errorCd;
        } //OnNewArchivePath
    }
}
