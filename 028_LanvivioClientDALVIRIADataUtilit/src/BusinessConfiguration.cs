namespace Lanvivio.Client.DALVIRIADataUtility
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using Lanvivio.AutoUpdate.AutoPatcher.Properties;

    /// <summary>
    /// Reads Config\WSB.config of the installed client, so the utility runs without the client's
    /// libraries.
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
        /// WSB_Storage_Path, or the roaming AppData folder when it is empty. The client keeps its
        /// ILClient and LM folders here.
        /// </summary>
        public static string GetDataStoragePath()
        {
            string dataStoragePathString = GetConfigurationValue("WSB_Storage_Path");
            if (string.IsNullOrEmpty(dataStoragePathString))
            {
                dataStoragePathString = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
            return dataStoragePathString;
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
