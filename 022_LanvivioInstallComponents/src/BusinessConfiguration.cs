namespace Lanvivio.InstallComponents
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using Lanvivio.AutoUpdate.AutoPatcher.Properties;
    using Lanvivio.AutoUpdate.AutoUpdater;

    /// <summary>
    /// Reads Config\WSB.config of the installed client and the user's Proxy.config. The launcher
    /// keeps its own reader because it replaces the client's libraries while it runs.
    /// </summary>
    public class BusinessConfiguration
    {
        /// <summary>
        /// Null for a missing key, empty when no config file is found. A config file whose CRC
        /// does not match Template.dat throws.
        /// </summary>
        public static string GetConfigurationValue(string configurationKey)
        {
            if (string.IsNullOrEmpty(configurationKey))
            {
                return null;
            }

            string configFilePath = GetConfigurationFilePath();
            if (string.IsNullOrEmpty(configFilePath))
            {
                return string.Empty;
            }

            XmlDocument xmlDocument = new XmlDocument();
            using (FileStream fileStream = new FileStream(configFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                xmlDocument.Load(fileStream);
            }

            XmlNode xn = xmlDocument.SelectSingleNode("/configuration/appSettings/add[@key='" + configurationKey + "']");
            if (xn == null)
            {
                return null;
            }

            return xn.Attributes["value"].Value;
        }

        /// <summary>
        /// Value of configKey in a configuration XML text, empty when the key or the XML is not
        /// usable.
        /// </summary>
        public static string GetConfigValueFromXml(string xmlText, string configKey)
        {
            string configKeyValue = string.Empty;
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xmlText);

                XmlNode xn = xmlDocument.SelectSingleNode("/configuration/appSettings/add[@key='" + configKey + "']");
                if (xn != null)
                {
                    configKeyValue = xn.Attributes["value"].Value;
                }
            }
            catch (Exception)
            {
            }

            return configKeyValue;
        }

        /// <summary>
        /// Reads a key of Proxy.config, whose root element is appSettings. A missing key returns
        /// null and an unreadable file an empty string.
        /// </summary>
        public static string GetProxySettingConfigValue(string configValue)
        {
            string configKeyValue = string.Empty;

            if (string.IsNullOrEmpty(configValue))
            {
                return configKeyValue;
            }

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                using (FileStream fileStream = new FileStream(GetProxySettingConfigPath(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    xmlDocument.Load(fileStream);
                }

                XmlNode xn = xmlDocument.SelectSingleNode("/appSettings/add[@key='" + configValue + "']");
                if (xn == null)
                {
                    return null;
                }
                configKeyValue = xn.Attributes["value"].Value;
            }
            catch (Exception)
            {
                configKeyValue = string.Empty;
            }

            return configKeyValue;
        }

        /// <summary>
        /// WSB_Storage_Path, or the roaming AppData folder when it is empty.
        /// </summary>
        private static string GetDataStoragePath()
        {
            string dataStoragePathString = GetConfigurationValue("WSB_Storage_Path");
            if (string.IsNullOrEmpty(dataStoragePathString))
            {
                dataStoragePathString = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
            return dataStoragePathString;
        }

        /// <summary>
        /// ILClient\Proxy.config under the data storage path; a first call writes it with the
        /// default settings (no script, no proxy, the user's network credentials).
        /// </summary>
        private static string GetProxySettingConfigPath()
        {
            string configStorageLocation = Path.Combine(GetDataStoragePath(), "ILClient");
            if (!Directory.Exists(configStorageLocation))
            {
                Directory.CreateDirectory(configStorageLocation);
            }

            string configFilePath = Path.Combine(configStorageLocation, "Proxy.config");
            if (!File.Exists(configFilePath))
            {
                File.WriteAllBytes(configFilePath, Encoding.UTF8.GetBytes("<appSettings></appSettings>"));

                AppConfigUpdate.setAppConfigFile(configFilePath);
                AppConfigUpdate.SetValue("PACFileURL", "");
                AppConfigUpdate.SetValue("AuthenticationType", "NETWORKCREDS");
                AppConfigUpdate.SetValue("ProxyIp", "");
                AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "");
            }

            return configFilePath;
        }

        /// <summary>
        /// Config/WSB.config under the working folder, else beside this program. Empty when
        /// neither exists.
        /// </summary>
        private static string GetConfigurationFilePath()
        {
            string configFile = Path.Combine("Config", "WSB.config");
            string besideExecutable = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), configFile);

            foreach (string candidate in new string[] { configFile, besideExecutable })
            {
                if (File.Exists(candidate))
                {
                    string fullName = new FileInfo(candidate).FullName;
                    if (!IsConfigFileValid(fullName))
                    {
                        throw new ConfigurationErrorsException("Invalid Config File", fullName, 0);
                    }
                    return fullName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The last line of Template.dat (working folder first, then beside this program) must be
        /// the CRC of the config file.
        /// </summary>
        private static bool IsConfigFileValid(string filePath)
        {
            string besideExecutable = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template.dat");
            string templateFile = File.Exists("Template.dat") ? "Template.dat" : besideExecutable;

            try
            {
                uint templateCRC = 0;
                foreach (string line in File.ReadAllLines(templateFile))
                {
                    templateCRC = uint.Parse(line);
                }

                return templateCRC == CRCAlgoritham.FileCRC(filePath);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
