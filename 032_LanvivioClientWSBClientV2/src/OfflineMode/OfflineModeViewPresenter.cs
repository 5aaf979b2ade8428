using System;
using System.IO;
using System.Text;

using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.OfflineMode
{
    /// <summary>
    /// Presenter for the OfflineModeView
    /// </summary>
    public class OfflineModeViewPresenter : WorkspacePresenter
    {
        #region Members

        /// <summary>
        /// The reference IOfflineModeView interface
        /// </summary>
        private IOfflineModeView offlineModeView  = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor  for OfflineModeViewPresenter
        /// </summary>
        /// <param name="offlineModeView">Reference to OfflineModeView interface</param>
        /// 
        public OfflineModeViewPresenter(IOfflineModeView offlineModeView):base(offlineModeView)
        {
            this.offlineModeView = offlineModeView;
        }

        #endregion
        
        /// <summary>
        /// This method is called to write the given string to given.dat file
        /// </summary>
        /// <param name="DatFileName">Dat File Name</param>
        /// <param name="DatFilePath">Dat File Path</param>
        /// <param name="Contents">Contents to Write</param>
        public bool SaveToDatFile(string DatFileName, string DatFilePath, string Contents)
        {
            // Any failure in creating or writing the file returns false rather than throwing.
            bool bResult = false;
            try
            {
                
                // The file name always gets a backslash separator and a ".dat" extension. Create
                // overwrites any existing file.
                FileStream fs = Lanvivio.Common.Utilities.LongPaths.File.Create(DatFilePath + @"\" + DatFileName + ".dat");
                BinaryWriter w = new BinaryWriter(fs);
                // BinaryWriter writes a length prefix before the string bytes.
                w.Write(Contents);
                w.Close();
                fs.Close();
                bResult = true;
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// This method is called to Read the given .dat file
        /// </summary>
        /// <param name="DatFilePath">Dat File Path</param>
        /// 
        public string ReadDatFile(string DatFilePath)
        {
            try
            {
                               
                if (Lanvivio.Common.Utilities.LongPaths.File.Exists(DatFilePath))
                {

                    // The string is read back with its length prefix, as SaveToDatFile wrote it, and
                    // whitespace is trimmed. An empty file reads as an empty string.
                    using (BinaryReader reader = new BinaryReader(Lanvivio.Common.Utilities.LongPaths.File.OpenRead(DatFilePath)))
                    {
                        string myStr = reader.BaseStream.Length > 0 ? reader.ReadString().Trim() : string.Empty;
                        return myStr;
                    }
                }

            }
            catch (Exception ex)
            {
                // On error the exception text is returned, not null, so callers cannot tell it
                // apart from the file contents.
                return ex.ToString();
            }
            // A missing file returns null.
            return null;
        }

        
        /// <summary>
        /// Determines whether client application connects to server successfully or as offline mode
        /// </summary>
        /// <returns>true if client can not sign in server; otherwise, return false.</returns>
        public bool IsOfflineMode()
        {

            // The built-in date is the floor for the .NET support date. A server or cached date in
            // an earlier month is replaced by it, and only a later month is kept.
            string tmpVal = "May 2018";
            // An empty value means the server sent no date. In that case the copy cached in
            // ServerMessages.dat from an earlier run is used instead.
            string defaultDotNETSupportMessage = BusinessConfiguration.GetDWConfigValue("TLS1.0ExpiryDate");
            string currentDir = Lanvivio.Common.Utilities.LongPaths.Directory.GetCurrentDirectory().Replace("////", "//");

            if (defaultDotNETSupportMessage != "")
            {
                //Save the Default message to .dat file when DOT NET not supported message is available from Server.  
                SaveToDatFile("ServerMessages", Lanvivio.Common.Utilities.LongPaths.Directory.GetCurrentDirectory(), defaultDotNETSupportMessage);
            }
            else
            {
                //Read .dat file to fetch default message from server
                defaultDotNETSupportMessage = ReadDatFile(currentDir + "\\ServerMessages.dat");
            }

            // This covers a missing cache file, where ReadDatFile returns null, or an empty one.
            // Neither can be parsed as a date.
            if (string.IsNullOrEmpty(defaultDotNETSupportMessage))
                defaultDotNETSupportMessage = "March 2018";

            // Use the later of the built-in date and the server date
            if (!string.IsNullOrEmpty(tmpVal) && !string.IsNullOrEmpty(defaultDotNETSupportMessage))
            {
                try
                {
                    System.DateTime builtInDate = Convert.ToDateTime(tmpVal);
                    System.DateTime dNetMsgDate=Convert.ToDateTime(defaultDotNETSupportMessage);
                    // Only year and month are compared, so days are ignored. With "May 2018"
                    // against "March 2018", 2018 equals 2018 and 5 >= 3, so "May 2018" wins.
                    if (builtInDate.Year > dNetMsgDate.Year || (builtInDate.Year == dNetMsgDate.Year && builtInDate.Month >= dNetMsgDate.Month))
                    {
                        defaultDotNETSupportMessage = tmpVal;
                    }
                }
                catch { }
            }
                        
            bool dotNET_481_Installed = CommonUtilities.IsDotNetVersionInstalled(CommonUtilities.DotNetVersion.Above);

            // With no signed-in user and a new enough runtime, no banner is needed. With no user
            // and an old runtime, only the runtime message is shown.
            if (AbstractController.m_instance.User == null)
            {
                if (dotNET_481_Installed)
                {
                    //Clear the old status(In Offline Mode) if connection establish
                    return false;
                }
                offlineModeView.SetOfflineModeText(string.Format(Resources.OMV_DotNetVersionMode, defaultDotNETSupportMessage));
                return true;
            }

            NetWorkStatus netWorkStatus = AbstractController.m_instance.User.NetWorkStatus;
            ILServicesStatus iLServicesStatus = AbstractController.m_instance.User.ILServicesStatus;

            //Client application is offline mode because of emergency server maintenance
            if ((netWorkStatus == NetWorkStatus.Online) &&
                (iLServicesStatus == ILServicesStatus.Offline))
            {

                string emergencyMaintenanceTime = AbstractController.m_instance.User.ILServicesMaintenanceEndTime;

                if (!string.IsNullOrEmpty(emergencyMaintenanceTime))
                {
                    // When the runtime is too old, its message is appended on a new line to every
                    // maintenance banner.
                    if (dotNET_481_Installed)
                    {
                        offlineModeView.SetOfflineModeText(string.Format(Resources.OMV_Offline_ILServices, emergencyMaintenanceTime));
                    }
                    else
                    {
                        offlineModeView.SetOfflineModeText(string.Format(Resources.OMV_Offline_ILServices, emergencyMaintenanceTime) + Environment.NewLine +
                            string.Format(Resources.OMV_DotNetVersionMode, defaultDotNETSupportMessage));
                    }
                }
                else
                {
                    if (dotNET_481_Installed)
                    {
                        offlineModeView.SetOfflineModeText(Resources.OMV_OfflineWorkspaces);
                    }
                    else
                    {
                        offlineModeView.SetOfflineModeText(Resources.OMV_OfflineWorkspaces + Environment.NewLine +
                            string.Format(Resources.OMV_DotNetVersionMode, defaultDotNETSupportMessage));
                    }
                }
                return true;
            }

            //Client application is offline mode because of scheduled server maintenance
            if ((netWorkStatus == NetWorkStatus.Offline) &&
                (iLServicesStatus == ILServicesStatus.ScheduledOffline))
            {
                string scheduleMaintenaceTime = AbstractController.m_instance.User.ILServicesScheduleMaintenanceTime;
                // With no scheduled time the banner text is left unchanged, but this still reports
                // offline mode.
                if (!string.IsNullOrEmpty(scheduleMaintenaceTime))
                {
                    if (dotNET_481_Installed)
                    {
                        offlineModeView.SetOfflineModeText(scheduleMaintenaceTime);
                    }
                    else
                    {
                        offlineModeView.SetOfflineModeText(scheduleMaintenaceTime + Environment.NewLine +
                            string.Format(Resources.OMV_DotNetVersionMode, defaultDotNETSupportMessage));
                    }
                }
                return true;
            }

            // A required-update message is only looked up when the runtime is new enough. With an
            // old runtime the runtime message below always takes its place.
            if (dotNET_481_Installed)
            {                
                if (!string.IsNullOrEmpty(CommonUtilities.LastSupportedVersion))
                {
                    AutoUpdate.AutoUpdater updater = new AutoUpdate.AutoUpdater();
                    // The updater queries over the network, so it needs the same proxy and
                    // credentials as the main connection.
                    WProxy proxy = ProxyHelper.DoProxyCheck(AbstractController.m_instance.GetWebProxy().Credentials, false);
                    updater.SetWebProxy(proxy.CurrentProxy);

                    string fupdateMessage = updater.GetUpdateMessage(Lanvivio.AutoUpdate.UpdateMessageType.UpdateRequired);
                    if (fupdateMessage != null)
                    {
                        offlineModeView.SetOfflineModeText(fupdateMessage);
                        return true;
                    }                    
                }
                return false;
            }

            // This is reached only when the runtime is too old and neither maintenance case
            // applied.
            offlineModeView.SetOfflineModeText(string.Format(Resources.OMV_DotNetVersionMode, defaultDotNETSupportMessage));

            return true;
        }

        /// <summary>
        /// Get the status of whether the contents list is reordered
        /// </summary>
        /// <returns>true if the contents list is reordered; otherwise, return false.</returns>
        public bool IsContentsReordered()
        {
            if (AbstractController.m_instance.User == null)
            {
                return false;
            }

            // The banner is shown only when the current workspace was re-sorted by effective date.
            if (CommonData.Instance().CurrentWorkspace != null && CommonData.Instance().CurrentWorkspace.HasSortedForEffectiveDate)
            {
                offlineModeView.SetOfflineModeText(Resources.OMV_ContentsReordered);
                return true;
            }
            return false;
        }
    }
}
