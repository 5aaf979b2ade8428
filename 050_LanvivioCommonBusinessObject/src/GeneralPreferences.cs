using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject
{    
    /// <summary>
    /// Stores General preferences provided by user as part of visual preferences of themselves.
    /// </summary>
    [Serializable]
    public class GeneralPreferences : ISerializable
    {
        #region Local variables

        /// <summary>
        /// Specifies whether to start ILC when system start
        /// </summary>
        private bool startWithWindows;
        /// <summary>
        /// Specifies the synch report path where synch report will be saved in the xml format 
        /// </summary>
        private string syncReportPath;
        /// <summary>
        /// Specifies the path of staged folder where documents can be downloaded for review
        /// </summary>
        private string stagedWorkspaceSavePath;

        /// <summary>
        /// Specifies the temp file path for link re mapping functionality
        /// </summary>
        private string linkRemappingTempFilesPath;

        /// <summary>
        /// Specifies the file split shared path
        /// </summary>
        private string fileSplitSharedModePath;
        /// <summary>
        /// Specifies whether to send original documents with the review and publication
        /// </summary>
        private bool fileSplitSharedModeOn;
        /// <summary>
        /// Specifies whether user need to select the workspace / room to start
        /// using the application
        /// </summary>
        private bool workspaceListOnStart;
        /// <summary>
        /// Specifies the startup workspace
        /// </summary>
        private string startupWorkspace;
        /// <summary>
        /// Specifies the client path
        /// </summary>
        private string clientPath;
        /// <summary>
        /// Specifies the remeber setting
        /// </summary>
        private string rememberLogoutCloseSetting;

        /// <summary>
        /// Specifies the path where user wants to save the file of post/publication.
        /// </summary>
        private string downloadPath;

        /// <summary>
        /// Specifies whether user switches off or on from the client GUI for Posting
        /// SendMeACopy feature of posting.
        /// </summary>
        private bool enablePostingSendMeACopy;
        #endregion;

        #region Propeties
        /// <summary>
        /// Gets/sets the path of where user wants to save the file of posting/Publication
        /// </summary>
        public string DownloadPath
        {
            get { return this.downloadPath; }
            set { this.downloadPath = value; }
        }

        /// <summary>
        /// Gets/sets the Remember logout Setting
        /// </summary>
        public string RememberLogoutCloseSetting
        {
            get { return this.rememberLogoutCloseSetting; }
            set { this.rememberLogoutCloseSetting = value; }
        }

        /// <summary>
        /// Gets/sets the client path
        /// </summary>
        public string ClientPath
        {
            get { return this.clientPath; }
            set { this.clientPath = value; }
        }
        /// <summary>
        /// Gets/sets whether to start the ILC when system start
        /// </summary>
        public bool StartWithWindows
        {
            get { return this.startWithWindows; }
            set { this.startWithWindows = value; }
        }
        /// <summary>
        /// Gets/sets the synch report path where synch report to be saved in xml file
        /// </summary>
        public string SynchReportPath
        {
            get { return this.syncReportPath; }
            set { this.syncReportPath = value; }
        }

        /// <summary>
        /// Gets/sets the path of the staged folder
        /// When case is not to separate the Exchange folder path will be considered 
        /// as parent path.
        /// </summary>
        public string StagedWorkspaceSavePath
        {
            get { return this.stagedWorkspaceSavePath; }
            set { this.stagedWorkspaceSavePath = value; }
        }

        /// <summary>
        /// Gets/sets the temporary file path for link remapping functionality
        /// </summary>
        public string LinkRemappingTempFilesPath
        {
            get { return this.linkRemappingTempFilesPath; }
            set { this.linkRemappingTempFilesPath = value; }
        }

        /// <summary>
        /// Gets/sets whether user wants to send original documents with the review and publication
        /// </summary>
        public bool FileSplitSharedModeOn
        {
            get { return fileSplitSharedModeOn; }
            set { fileSplitSharedModeOn = value; }
        }

        /// <summary>
        /// Gets/sets the File split Shared Path
        /// This will be considered as parent path for sending orginal files with review or publication
        /// </summary>
        public string FileSplitSharedModePath
        {
            get { return fileSplitSharedModePath; }
            set { fileSplitSharedModePath = value; }
        }

         /// <summary>
        /// Gets/sets whether user wants to send SendAcopy when posting documents
        /// </summary>
        public bool EnablePostingSendMeACopy
        {
            get { return this.enablePostingSendMeACopy; }
            set { this.enablePostingSendMeACopy = value; }
        }

        /// <summary>
        /// Gets/sets if user wants to start with specific workspace or will be shown
        /// the workspace list.
        /// </summary>
        public string StartupWorkspace
        {
            get { return this.startupWorkspace; }
            set { this.startupWorkspace = value; }
        }

        /// <summary>
        /// Gets/sets if user wants to start with specific workspace or will be shown 
        /// the worksapce list
        /// </summary>
        public bool WorkspaceListOnStart
        {
            get { return this.workspaceListOnStart; }
            set { this.workspaceListOnStart = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Constructor which will initialize the properties using arguments being passed
        /// <param name="startWithWindows">Specifies whether to start the ILC when system start</param>
        /// <param name="synchReportPath">Specifies the synch report path where synch report to be saved in xml file</param>
        /// <param name="stagedWorkspaceSavePath">Specifies the path of the staged folder</param>
        /// <param name="workspaceListOnStart">Specifies user need to select the workspace / room to start
        /// using the application</param>
        /// <param name="startupWorkspace">Specifies the startup workspace</param>
        /// <param name="downloadPath">Specifies the path where user wants to save the file of posting Publication</param>
        /// </summary>

        public GeneralPreferences(bool startWithWindows, string synchReportPath, string stagedWorkspaceSavePath, string linkRemappingTempFilesPath, bool workspaceListOnStart, string startupWorkspace, string downloadPath)
        {
            // Only these seven fields are set here; the file split path, file split flag, client
            // path, logout setting and posting copy flag keep their defaults.
            this.startWithWindows = startWithWindows;
            this.syncReportPath = synchReportPath;
            this.stagedWorkspaceSavePath = stagedWorkspaceSavePath;
            this.workspaceListOnStart = workspaceListOnStart;
            this.startupWorkspace = startupWorkspace;
            this.linkRemappingTempFilesPath = linkRemappingTempFilesPath;
            this.downloadPath = downloadPath;
        }

        /// <summary>
        /// Stores visual preferences data about client in the information store
        /// </summary>
        /// <param name="info"> It represents the information store</param>
        /// <param name="context">It represents the source and a destination for a given serialized stream, and 
        /// provides additional caller-defined context</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each key written here must match the key read in the serialization constructor,
            // since a renamed key is treated as missing on load and falls back to a default.
            try
            {
                //Store the visual preferences properties starting with the window properties.
                info.AddValue("startWithWindows", this.StartWithWindows);
                // The key is "syncReportPath" while the property is SynchReportPath, so the stored
                // spelling must stay as it is to read older data.
                info.AddValue("syncReportPath", this.SynchReportPath);
                info.AddValue("linkRemappingTempFilesPath", this.LinkRemappingTempFilesPath);
                info.AddValue("stagedWorkspaceSavePath", this.StagedWorkspaceSavePath);
                info.AddValue("fileSplitSharedModePath", this.FileSplitSharedModePath);
                info.AddValue("fileSplitSharedModeOn", this.FileSplitSharedModeOn);
                info.AddValue("workspaceListOnStart", this.WorkspaceListOnStart);
                info.AddValue("startupWorkspace", this.StartupWorkspace);
                info.AddValue("clientPath", this.ClientPath);
                info.AddValue("rememberLogoutCloseSetting", this.RememberLogoutCloseSetting);
                info.AddValue("downloadPath", this.downloadPath);
                info.AddValue("enablePostingSendMeACopy", this.enablePostingSendMeACopy);
                
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving GeneralPreferences", exc);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// No param Constructor, not getting used, need for serialization.
        /// </summary>
        public GeneralPreferences()
        {
        }

        /// <summary>
        /// Constructor which will initialize the properties using the arguments which are being passed.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public GeneralPreferences(SerializationInfo info, StreamingContext context)
        {
            // Every string path read below is normalized so that a missing or null value becomes
            // an empty string, which means these properties are never null after loading.
            try
            {
                //Retrieve the visual preferences properties starting with the window properties.
                this.StartWithWindows = PersistenceUtility.SetSerializedBoolValue(info, "startWithWindows", false);
                string savedSyncReportPath = PersistenceUtility.GetStringPropertyValue(info, "syncReportPath");
                if (!string.IsNullOrEmpty(savedSyncReportPath))
                {
                    this.SynchReportPath = savedSyncReportPath;
                }
                else
                {
                    this.SynchReportPath = string.Empty;
                }

                string savedLinkRemappingTempFilesPath = PersistenceUtility.GetStringPropertyValue(info, "linkRemappingTempFilesPath");

                if (!string.IsNullOrEmpty(savedLinkRemappingTempFilesPath))
                {
                    this.LinkRemappingTempFilesPath = savedLinkRemappingTempFilesPath;
                }
                else
                {
                    this.LinkRemappingTempFilesPath = string.Empty;
                }
               
                string savedStagedWorkSpacePath = PersistenceUtility.GetStringPropertyValue(info, "stagedWorkspaceSavePath");
                if (!string.IsNullOrEmpty(savedStagedWorkSpacePath))
                {
                    this.StagedWorkspaceSavePath = savedStagedWorkSpacePath;
                }
                else
                {
                    this.StagedWorkspaceSavePath = string.Empty;
                }

                string savedFileSplitSharedModePath = PersistenceUtility.GetStringPropertyValue(info, "fileSplitSharedModePath");
                if (!string.IsNullOrEmpty(savedFileSplitSharedModePath))
                {
                    this.FileSplitSharedModePath = savedFileSplitSharedModePath;
                }
                else
                {
                    this.FileSplitSharedModePath = string.Empty;
                }

                this.FileSplitSharedModeOn = PersistenceUtility.SetSerializedBoolValue(info, "fileSplitSharedModeOn", false);
                // A missing value turns the workspace list on, so data saved before this key
                // existed still shows the list at startup.
                this.WorkspaceListOnStart = PersistenceUtility.SetSerializedBoolValue(info, "workspaceListOnStart", true);
                // A missing value turns Send Me A Copy on for posting.
                this.EnablePostingSendMeACopy = PersistenceUtility.SetSerializedBoolValue(info, "enablePostingSendMeACopy", true);
                string savedStartupWorkspace = PersistenceUtility.GetStringPropertyValue(info, "startupWorkspace");
                if (!string.IsNullOrEmpty(savedStartupWorkspace))
                {
                    this.StartupWorkspace = savedStartupWorkspace;
                }
                else
                {
                    this.StartupWorkspace = string.Empty;
                }

                string savedClientPath = PersistenceUtility.GetStringPropertyValue(info, "clientPath");
                if (!string.IsNullOrEmpty(savedClientPath))
                {
                    this.ClientPath = savedClientPath;
                }
                else
                {
                    this.ClientPath = string.Empty;
                }

                string savedSetting = PersistenceUtility.GetStringPropertyValue(info, "rememberLogoutCloseSetting");
                if (!string.IsNullOrEmpty(savedSetting))
                {
                    this.RememberLogoutCloseSetting = savedSetting;
                }
                else
                {
                    this.RememberLogoutCloseSetting = string.Empty;
                }

                // An empty stored value and a missing one both give an empty download path.
                string savedPath = PersistenceUtility.GetStringPropertyValue(info, "downloadPath");
                if (!string.IsNullOrEmpty(savedPath))
                {
                    this.DownloadPath = savedPath;
                }
                else
                    this.DownloadPath = string.Empty;
            }
            catch (Exception exc)
            {
                // Any read failure is reported and then rethrown wrapped, so a partly read object
                // is never returned.
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving GeneralPreferences", exc);
            }
        }
        #endregion
    }
}
