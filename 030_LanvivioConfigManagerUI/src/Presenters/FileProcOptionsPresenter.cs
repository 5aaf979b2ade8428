/*
 * Loads and saves two processing flags, create-folders and delete-uploaded-local-files, between
 * the ProcessingOptions object and its view, and hides the create-folders box for the Local
 * adapter type.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class FileProcOptionsPresenter : BaseConfigPresenter
    {
        public FileProcOptionsPresenter(
            IFileProcOptionsView view,
            MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(ProcessingOptions));

            // Hiding the box does not skip its value: it is still loaded just below and written
            // back by SaveChanges, so for a Local adapter the stored setting passes through.
            if (m_mainOptPresenter.AdapterType == Lanvivio.Common.AdapterType.Local)
            {
                ((IFileProcOptionsView)m_view).CreateFoldersVisible = false;
            }

            ((IFileProcOptionsView)m_view).CreateFolders = ((IProcessingOptions)m_configOption).CreateFoldersOption;
            ((IFileProcOptionsView)m_view).DeleteUploadLocalFiles = ((IProcessingOptions)m_configOption).DeleteUploadFile;
        }

        /// <summary>
        /// Both flags are read from the view at call time and logged through ToString as True or
        /// False.
        /// </summary>
        public override void SaveChanges()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Processing Options Start:", LogMessageType.DEBUG);
            ((IProcessingOptions)m_configOption).CreateFoldersOption = ((IFileProcOptionsView)m_view).CreateFolders;
            ILCLogging.HandleLogging("Create Folders Option:" + ((IProcessingOptions)m_configOption).CreateFoldersOption.ToString(), LogMessageType.DEBUG);
            ((IProcessingOptions)m_configOption).DeleteUploadFile = ((IFileProcOptionsView)m_view).DeleteUploadLocalFiles;
            ILCLogging.HandleLogging("Delete Upload File:" + ((IProcessingOptions)m_configOption).DeleteUploadFile.ToString(), LogMessageType.DEBUG);
        } //SaveChanges
    }
}
