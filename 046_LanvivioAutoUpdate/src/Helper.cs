/*
 * Reads the update server's address, resource paths and the configured application identity from
 * BusinessConfiguration, reading every value again on each access. Each value is shaped so that
 * UpdateCommunicator can append it directly to its base URL.
 */
using System;
using System.Xml.Serialization;

using Lanvivio.Common.Utilities;
using System.Reflection;
namespace Lanvivio.AutoUpdate
{
    class Helper
    {
        #region Variables
        public static string UpdateBaseURL
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("URLScheme") + "://" + BusinessConfiguration.GetConfigurationValue("ArcHostName");
            }
        }

        public static string ApplicationType
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("ApplicationType");
            }
        }

        public static string UpdateMessagePath
        {
            get
            {
                string updateMsgPath = BusinessConfiguration.GetConfigurationValue("UpdateMessages");
                // One leading slash is dropped because the communicator's base URL always ends in
                // '/'. A {0} in the path is then replaced by ClientName, so /msgs/{0}/m.xml with
                // client C becomes msgs/C/m.xml.
                if (updateMsgPath.IndexOf("/") == 0)
                {
                    updateMsgPath = updateMsgPath.Substring(1);
                }
                if (!string.IsNullOrEmpty(updateMsgPath))
                {
                    updateMsgPath = string.Format(updateMsgPath, BusinessConfiguration.GetConfigurationValue("ClientName"));
                }
                return updateMsgPath;
            }
        }


        public static string ReleaseNotePath
        {
            get
            {
                string releaseNotePath = BusinessConfiguration.GetConfigurationValue("ReleaseNotes");
                // Shaped the same way as UpdateMessagePath: one leading slash is removed, then {0}
                // is replaced by ClientName.
                if (releaseNotePath.IndexOf("/") == 0)
                {
                    releaseNotePath = releaseNotePath.Substring(1);
                }
                if (!string.IsNullOrEmpty(releaseNotePath))
                {
                    releaseNotePath = string.Format(releaseNotePath, BusinessConfiguration.GetConfigurationValue("ClientName"));
                }
                return releaseNotePath;
            }
        }

        public static string ManifestPath
        {
            get
            {
                string updteMnfstPath = BusinessConfiguration.GetConfigurationValue("UpdateManifestPath");
                // Only the leading slash is removed; the manifest path gets no ClientName
                // substitution.
                if (updteMnfstPath.IndexOf("/") == 0)
                {
                    updteMnfstPath = updteMnfstPath.Substring(1);
                }
                return updteMnfstPath;
            }
        }

        public static Version CurrentVersion
        {
            get
            {
                string versionNumber = BusinessConfiguration.GetConfigurationValue("CurrentVersion");
                // An empty setting falls back to 1.0; a non-empty value must parse, or the Version
                // constructor throws.
                if (versionNumber.Length > 0)
                    return new Version(versionNumber);
                else
                    return new Version("1.0");
            }
        }

        public static string UpdatePath
        {
            get
            {
                // Return the file path for the executable assembly of the current client.
                return Assembly.GetEntryAssembly().CodeBase;
            }
        }
        #endregion

    }
}
