using System.Collections.Generic;
using Updater = Lanvivio.AutoUpdate.AutoUpdater.AppConfigUpdate;

namespace Lanvivio.Common.Utilities.ConfigurationUpdate
{
    /// <summary>
    /// The updater's config file editor, under the name the client code uses: setAppConfigFile
    /// picks the file, SetValue and GetAllAppSettings reload and rewrite it on every call.
    /// </summary>
    public static class AppConfigUpdate
    {
        public static void setAppConfigFile(string appConfigFile)
        {
            Updater.setAppConfigFile(appConfigFile);
        }

        public static bool SetValue(string key, string value)
        {
            return Updater.SetValue(key, value);
        }

        public static bool SetValue(string nodePath, string nodeName, string attributeName, string newValue)
        {
            return Updater.SetValue(nodePath, nodeName, attributeName, newValue);
        }

        public static Dictionary<string, string> GetAllAppSettings()
        {
            return Updater.GetAllAppSettings();
        }
    }
}
