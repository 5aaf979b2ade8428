/*
 * Resolves application settings from a CRC-checked WSB.config XML file, a Proxy.config file under
 * the data storage path, the process appSettings section and an in-memory table, and derives
 * storage folders and an SSO URL from them. Lookups go through GetConfigurationValue, which serves
 * a static cache and otherwise falls back to a file read. That read finds the config with
 * GetConfigurationFilePath, checks it against Template.dat with IsConfigFileValid, and pulls the
 * value with an XPath query. Most keys are cached after their first read, three keys are re-read
 * from disk on every call, and GetConfigurationValueFromConfigFile forces a refresh of a cached
 * entry. Proxy settings live in a separate file that GetProxySettingConfigPath creates with
 * defaults on first use, and all state is static and shared by every caller in the process.
 */
namespace Lanvivio.Common.Utilities
{
	#region Using..
	using System;

	using System.IO;
	using System.Xml;
	using Lanvivio.Common.Utilities.Exceptions;
	using System.Configuration;
    using System.Collections.Generic;
    using System.Reflection;
    using Lanvivio.Common.Utilities.ConfigurationUpdate;
    using System.Text; 
    #endregion Using..

    /// <summary>
    /// Configuration base class
    /// </summary>
    public partial class BusinessConfiguration
    {
        /// <summary>
        /// Maps keys to values already read from WSB.config, using the default case-sensitive
        /// comparer, so "Key" and "key" are separate entries. A key missing from the file is stored
        /// with a null value, and later lookups return that null without reading the file again.
        /// </summary>
        private static Dictionary<string, string> configValuesCache = new Dictionary<string,string>();

        private static Dictionary<string, string> serverConfigValuesCache = new Dictionary<string, string>();

        /// <summary>
        /// Returns null for a null or empty key. A cache hit returns the stored value, which may be
        /// null; a miss reads the file. If no config file is found, the miss yields string.Empty
        /// and nothing is cached, so the next call tries the file again.
        /// </summary>
        public static string GetConfigurationValue(string configurationKey)
        {
            if (string.IsNullOrEmpty(configurationKey))
            {
                return null;
            }

            if (configValuesCache.ContainsKey(configurationKey))
            {
                return configValuesCache[configurationKey];
            }

            return GetConfigurationValueFromFile(configurationKey);
        }

        public static string GetLocalStorageILClientPath()
        {
            // Refreshing first makes the AppSettings read below see edits made to the app config
            // while the process is running.
            ConfigurationManager.RefreshSection("appSettings");
            string ilClientPath = string.Empty;
            string browserDataFolderPath = ConfigurationManager.AppSettings["CustomBrowserDataFolderPath"];
            // The "EDGE" test ignores case, so "edge" also selects the Edge user data folder under
            // the local application data folder. Any other value is used as-is only if that
            // directory already exists.
            if (!string.IsNullOrEmpty(browserDataFolderPath) && string.Compare(browserDataFolderPath, "EDGE", true) == 0)
            {
                ilClientPath = LongPaths.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Edge", "User Data");
            }
            else if (!string.IsNullOrEmpty(browserDataFolderPath) && LongPaths.Directory.Exists(browserDataFolderPath))
            {
                ilClientPath = browserDataFolderPath;
            }
            else
            {
                // Fallback example: with WSB_Storage_Path unset, this becomes the roaming
                // application data folder plus "ILClient".
                ilClientPath = GetDataStoragePath();
                ilClientPath = LongPaths.Path.Combine(ilClientPath, "ILClient");
            }
            return ilClientPath;
        }


		public static bool IsAllowSingleSignOnUsingOSPrimaryAccount()
		{
			// Refreshed for the same reason as in GetLocalStorageILClientPath, so a changed
			// setting takes effect without a restart.
			ConfigurationManager.RefreshSection("appSettings");
			bool isAccessOSPrimaryAccount = false;
			string allowSingleSignOnUsingOSPrimaryAccountString = ConfigurationManager.AppSettings["AllowSingleSignOnUsingOSPrimaryAccount"];
			if (!string.IsNullOrEmpty(allowSingleSignOnUsingOSPrimaryAccountString))
			{
				// bool.TryParse accepts "true" or "false" in any case. Any other text leaves the
				// flag false, as does a missing setting.
				bool.TryParse(allowSingleSignOnUsingOSPrimaryAccountString, out isAccessOSPrimaryAccount);
			}
			return isAccessOSPrimaryAccount;
		}

		public static string GetDataStoragePath()
        {
            // WSB_Storage_Path is never cached, so each call re-locates, re-validates and re-reads
            // WSB.config.
            string dataStoragePathString = GetConfigurationValue("WSB_Storage_Path");
            if (string.IsNullOrEmpty(dataStoragePathString))
            {
            dataStoragePathString = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
            return dataStoragePathString;
        }

        public static string GetTempDataStoragePath()
        {
            string dataStoragePathString = GetConfigurationValue("WSB_Storage_Path");
            if (string.IsNullOrEmpty(dataStoragePathString))
            {
                // Same lookup as GetDataStoragePath; only the fallback differs, using the user's
                // temp folder instead of the application data folder.
                dataStoragePathString = Path.GetTempPath();
            }
            return dataStoragePathString;
        }

        public static bool DMSEnabled()
        {
            bool dmsEnabled;
            // A missing key gives null, which TryParse rejects, so DMS support defaults to false.
            bool.TryParse(GetConfigurationValue("DMSSupport"), out dmsEnabled);
            return dmsEnabled;
        }

        /// <summary>
        /// Reads one key straight from the validated WSB.config. Configuration errors are rethrown
        /// to the caller; any other error is logged and turned into string.Empty.
        /// </summary>
        private static string GetConfigurationValueFromFile(string configurationKey)
        {
            string configurationKeyValue = string.Empty;

            try
            {
                //When we are loading config file, we take file name with full path, that 
                //we can uniquely identify the actual location of file.

                string configFilePath = GetConfigurationFilePath();

                if (!string.IsNullOrEmpty(configFilePath))
                {
                    XmlDocument xmlDocument = new XmlDocument();

                    // FileShare.ReadWrite lets the file be read even while another handle has it
                    // open for writing.
                    using (FileStream fileStream = LongPaths.File.Open(configFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite))
                    {

                        xmlDocument.Load(fileStream);

                        configurationKeyValue = GetNamedValueFromXml(xmlDocument, configurationKey);
                        // These three keys skip the cache, so on-disk changes are seen on every
                        // lookup. Every other key is cached on its first read and then stays fixed
                        // for the process unless GetConfigurationValueFromConfigFile refreshes it.
                        if (configurationKey != "SSOPartnerIdpId")
                        {
                            if (configurationKey != "LinkRemappingProcessFolderPath")
                            {
                                if (configurationKey != "WSB_Storage_Path")
                                {
                                    // The ContainsKey check keeps Add from throwing when the key
                                    // was cached between the caller's check and this read.
                                    if (!configValuesCache.ContainsKey(configurationKey))
                                    {
                                        configValuesCache.Add(configurationKey, configurationKeyValue);
                                    }
                                }
                            }
                        }
                    }

                    xmlDocument = null;                   
                    
                }
            }
            catch (ILCConfigurationException configException)
            {
                // An ILCConfigurationException, such as a failed CRC check from
                // GetConfigurationFilePath, reaches the caller instead of being logged and
                // swallowed by the general catch below.
                throw configException;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                configurationKeyValue = string.Empty;
            }

            return configurationKeyValue;
        }

        /// <summary>
        /// Performs the same read as GetConfigurationValueFromFile, but overwrites an existing
        /// cache entry, so afterwards GetConfigurationValue returns the fresh value for that key.
        /// The three uncached keys are still left out.
        /// </summary>
        public static string GetConfigurationValueFromConfigFile(string configurationKey)
        {
            string configurationKeyValue = string.Empty;

            try
            {
                //When we are loading config file, we take file name with full path, that 
                //we can uniquely identify the actual location of file.

                string configFilePath = GetConfigurationFilePath();

                if (!string.IsNullOrEmpty(configFilePath))
                {
                    XmlDocument xmlDocument = new XmlDocument();

                    using (FileStream fileStream = LongPaths.File.Open(configFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite))
                    {

                        xmlDocument.Load(fileStream);

                        configurationKeyValue = GetNamedValueFromXml(xmlDocument, configurationKey);
                        if (configurationKey != "SSOPartnerIdpId")
                        {
                            if (configurationKey != "LinkRemappingProcessFolderPath")
                            {
                                if (configurationKey != "WSB_Storage_Path")
                                {
                                    if (!configValuesCache.ContainsKey(configurationKey))
                                    {
                                        configValuesCache.Add(configurationKey, configurationKeyValue);
                                    }
                                    else if (configValuesCache.ContainsKey(configurationKey))
                                    {
                                        configValuesCache[configurationKey] = configurationKeyValue;
                                    }
                                }
                            }
                        }
                    }

                    xmlDocument = null;

                }
            }
            catch (ILCConfigurationException configException)
            {
                throw configException;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                configurationKeyValue = string.Empty;
            }

            return configurationKeyValue;
        }

        /// <summary>
        /// Builds the SSO address from the template in CommonUtilities.SsoUrl, which may hold
        /// XML-escaped ampersands, filling {0} with ArcHostName and {1} with the partner id.
        /// Example: the template "{0}/x?a=1&amp;amp;b={1}" with host "h" and id "7" becomes
        /// "h/x?a=1&amp;b=7". An empty template is returned unchanged.
        /// </summary>
        public static string GetSSOURL
        {
            get
            {
                string sso_url = CommonUtilities.SsoUrl;
                if (!String.IsNullOrEmpty(sso_url))
                {
                    sso_url = sso_url
                                .Replace("&amp;", "&");

                    sso_url = string.Format(sso_url, GetConfigurationValue("ArcHostName"), CommonUtilities.SsoPartnerIdpId);
                }
                return sso_url;
            }
        }

        /// <summary>
        /// Method to parse Xml file and get value
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="configurationKey"></param>
        /// <returns></returns>
        private static string GetNamedValueFromXml(XmlDocument xmlDocument, string configurationKey)
        {
            // The key is inserted into a quoted XPath literal, so only add elements under
            // /configuration/appSettings with an exact, case-sensitive key match are found. The
            // first match wins.
            XmlNode xn = xmlDocument.SelectSingleNode("/configuration/appSettings/add[@key='" + configurationKey + "']");

            if (xn == null)
            {
                return null;
            }

            // A matching element without a value attribute makes this line throw. The callers'
            // general catch turns that into string.Empty.
            return xn.Attributes["value"].Value;          
        }

        /// <summary>
        /// This method will return config file path.
        /// </summary>
        /// <returns></returns>
        public static string GetConfigurationFilePath()
        {
            //Load the Configuration file
            string configFilePath = string.Empty;
            string configFile = "Config/WSB.config";

            // CodeBase is a file URI. After GetDirectoryName, the leading "file:\" prefix is six
            // characters long, and Substring(6) strips it to leave the local folder of the
            // executing assembly.
            string parentExecutablePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6).Trim()
                                          + "\\Config\\WSB.config";

            // ApplicationType must equal "PLUGIN" exactly, because this string.Compare overload is
            // case-sensitive. When it does, the config is taken from the plug-in base path instead
            // of the relative "Config/WSB.config".
            string applicationType = System.Configuration.ConfigurationSettings.AppSettings["ApplicationType"];

            if (!string.IsNullOrEmpty(applicationType) &&
                (string.Compare(applicationType, "PLUGIN") == 0))
            {
                configFile = CommonUtilities.GetPlugInBasePath() + "\\Config\\WSB.config";
            }

            // Search order: the config path as given, with relative paths resolved against the
            // current directory; then the same path three folders up; then Config\WSB.config
            // beside the assembly. Only the first file that exists is checked. If it fails the CRC
            // check, an ILCConfigurationException is thrown rather than trying the next location.
            if (File.Exists(configFile)) 
            {
                FileInfo Fi = new FileInfo(configFile);
                if (IsConfigFileValid(Fi.FullName))
                {
                    configFilePath = Fi.FullName; 
                }
                else
                {
                    throw new ILCConfigurationException("Invalid Config File") { ErrorCode = "IL_1_1_99", AdditionalInfo = "Current Directory:   " + Environment.CurrentDirectory };
                }
            }
            else if (File.Exists(string.Format("../../../{0}", configFile)))
            {
                FileInfo Fi = new FileInfo(string.Format("../../../{0}", configFile));

                if (IsConfigFileValid(Fi.FullName))
                {
                    configFilePath = Fi.FullName;
                }
                else
                {
                    throw new ILCConfigurationException() { ErrorCode = "IL_1_1_99", AdditionalInfo = "Current Directory:   " + Environment.CurrentDirectory };
                }
            }
            else if (File.Exists(parentExecutablePath))
            {
                FileInfo Fi = new FileInfo(parentExecutablePath);

                if (IsConfigFileValid(Fi.FullName))
                {
                    configFilePath = Fi.FullName;
                }
                else
                {
                    throw new ILCConfigurationException() { ErrorCode = "IL_1_1_99", AdditionalInfo = "Current Directory:   " + Environment.CurrentDirectory };
                }
            }

            // Empty when none of the three locations exists, which the readers treat as having no
            // value to return.
            return configFilePath;
        }

        /// <summary>
        /// This method will check for valid config file
        /// </summary>
        /// <returns></returns>
        private static bool IsConfigFileValid(string filePath)
        {
            // Compares the CRC of the config file with the number stored in Template.dat. The
            // template is searched for in the current directory, or the plug-in base path, and
            // then beside the assembly, mirroring GetConfigurationFilePath.
            bool isConfigValid = false;
            FileStream templateFileStream = null;
            StreamReader streamReader = null;
            uint computedCRC;
            uint templateCRC = 0;
            try
            {
                if (File.Exists(filePath))
                {
                    computedCRC = CRCAlgoritham.FileCRC(filePath);

                    //Load the Configuration file
                    string configTemplateFile = "Template.dat";

                    string parentExecutablePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6).Trim()
                                                  + "\\Template.dat";

                    string applicationType = System.Configuration.ConfigurationSettings.AppSettings["ApplicationType"];

                    if (!string.IsNullOrEmpty(applicationType) &&
                        (string.Compare(applicationType, "PLUGIN") == 0))
                    {
                        configTemplateFile = CommonUtilities.GetPlugInBasePath() + "\\Template.dat";
                    }

                    // If neither template file exists, the result stays false, so an otherwise
                    // readable config is rejected.
                    if (File.Exists(configTemplateFile)) 
                    {
                        templateFileStream = File.OpenRead(configTemplateFile);

                        streamReader = new StreamReader(templateFileStream);

                        // Each line is parsed in turn and overwrites the previous value, so only
                        // the last line's number is compared. An empty template leaves 0.
                        while (streamReader.Peek() > -1)
                        {
                            templateCRC = uint.Parse(streamReader.ReadLine());
                        }

                        isConfigValid = templateCRC.Equals(computedCRC);
                    }
                    else if (File.Exists(parentExecutablePath))
                    {
                        templateFileStream = File.OpenRead(parentExecutablePath);

                        streamReader = new StreamReader(templateFileStream);

                        while (streamReader.Peek() > -1)
                        {
                            templateCRC = uint.Parse(streamReader.ReadLine());
                        }

                        isConfigValid = templateCRC.Equals(computedCRC);
                    }
                   
                }

            }
            catch (Exception)
            {
                // Any failure, such as a non-numeric template line or an unreadable file, leaves
                // isConfigValid false, so the config is reported invalid.
                return isConfigValid; 
            }
            finally 
            {
                // The reader and stream are not in using blocks, so they are closed here on both
                // the normal path and the exception path.
                if( streamReader != null)
                {
                    streamReader.Close();
                }

                if ( templateFileStream != null)
                {
                    templateFileStream.Close();
                }
            }

            return isConfigValid;
        }

        /// <summary>
        /// This function will return the value for the corresponding configValue key present
        /// in XmlText passed as parameter
        /// </summary>
        /// <param name="xmlText"></param>
        /// <param name="configKey"></param>
        /// <returns></returns>
        public static string GetConfigValueFromXml(string xmlText , string configKey)
        {
            // Unlike the file lookups, this parses XML text passed in and never touches the cache.
            // It returns string.Empty rather than null when the key is absent, and parse errors
            // are logged and also give string.Empty.
            string configKeyValue = string.Empty;
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xmlText);

                //Get respective value of config key
                XmlNode xn = xmlDocument.SelectSingleNode("/configuration/appSettings/add[@key='" + configKey + "']");
                if (xn != null) configKeyValue = xn.Attributes["value"].Value;

            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }

            return configKeyValue;
        }

        /// <summary>
        /// Looks up a key in Proxy.config, whose root is appSettings itself, hence the shorter
        /// XPath. An empty key returns string.Empty, a missing key returns null, and read errors
        /// are logged and return string.Empty. The call creates the proxy file with defaults if it
        /// does not exist yet.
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
                string configFilePath = GetProxySettingConfigPath();

                if (!string.IsNullOrEmpty(configFilePath))
                {
                    XmlDocument xmlDocument = new XmlDocument();

                    using (FileStream fileStream = LongPaths.File.Open(configFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite))
                    {

                        xmlDocument.Load(fileStream);

                        XmlNode xn = xmlDocument.SelectSingleNode("/appSettings/add[@key='" + configValue + "']");
                        if (xn == null)
                        {
                            return null;
                        }
                        configKeyValue = xn.Attributes["value"].Value;
                    }

                    xmlDocument = null;
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                configKeyValue = string.Empty;
            }

            return configKeyValue;
        }

        /// <summary>
        /// Returns the setting as a canonical unsigned number string. Example: "42" gives "42",
        /// while a missing, negative or non-numeric value such as "-5" or "abc" gives "0".
        /// </summary>
        public static string GetComparedOptimalConfigValue(string key)
        {
            ulong retVal = 0;
            ulong.TryParse(GetConfigurationValue(key), out retVal);
            return retVal.ToString();
        }

        /// <summary>
        /// Proxy.config lives in ILClient under GetDataStoragePath. The folder and file are created
        /// on the first call, so even a read through this path can write to disk.
        /// </summary>
        public static string GetProxySettingConfigPath()
        {
            string configFilePath = string.Empty;
            string proxyConfigFile = "Proxy.config";
            string configStorageLocation = string.Empty;

            configStorageLocation = Path.Combine(GetDataStoragePath(), "ILClient");

            if (!Directory.Exists(configStorageLocation))
            {
                Directory.CreateDirectory(configStorageLocation);
            }

            configFilePath = Path.Combine(configStorageLocation, proxyConfigFile);

            if (!File.Exists(configFilePath))
            {
                // The file is seeded with an empty appSettings root and closed first, so it
                // already exists with that root element when AppConfigUpdate is pointed at it to
                // add the four default settings.
                string str = "<appSettings></appSettings>";    // an empty appSettings element   
                Byte[] appSettingsBytes = Encoding.UTF8.GetBytes(str);         // encode the string by UTF8   

                //open the file
                FileStream fileStream = File.Create(configFilePath);

                fileStream.Write(appSettingsBytes, 0, appSettingsBytes.Length); //write to the file   
                fileStream.Close(); //close the file  

                AppConfigUpdate.setAppConfigFile(configFilePath);
                AppConfigUpdate.SetValue("PACFileURL", "");
                AppConfigUpdate.SetValue("AuthenticationType", "NETWORKCREDS");
                AppConfigUpdate.SetValue("ProxyIp", "");
                AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "");
            }

            return configFilePath;
        }
        /// <summary>
        /// The stored ProxyPassword is DPAPI-encrypted. A missing value and a failed decryption
        /// both return an empty string, so callers cannot tell the two apart.
        /// </summary>
        public static string GetProxyPassword()
        {
            string proxyPassword = "";
            string configValue = BusinessConfiguration.GetProxySettingConfigValue("ProxyPassword");
            string configValueDecrypted = string.Empty;
            if (string.IsNullOrEmpty(configValue))
                return proxyPassword;

            if (CommonUtilities.DPAPIDecryptValue(configValue, out configValueDecrypted))
            {
                proxyPassword = configValueDecrypted;
            }

            return proxyPassword;

        }
		#region Temporary methods for proxy authentication .......
		/// <summary>
		/// Created lazily with a case-insensitive comparer, so "Proxy" and "proxy" share one entry.
		/// Null means nothing has been set yet or everything was cleared.
		/// </summary>
		private static Dictionary<string, string> InMemoryValues { get; set; }

		public static void InMemoryValueRemoveAll()
		{
			// Dropping the whole dictionary clears every value; the next InMemoryValueSet builds a
			// new one.
			InMemoryValues = null;
		}

		public static void InMemoryValueRemove(string key)
		{
			// Removing a key that is absent, or removing from an unset table, is ignored rather
			// than raising an error.
			if (string.IsNullOrEmpty(key) || (InMemoryValues == null) || (InMemoryValues.Count == 0) || (!InMemoryValues.ContainsKey(key)))
			{
				return;
			}

			InMemoryValues.Remove(key);
		}

		public static void InMemoryValueSet(string key, string memValue)
		{
			if (string.IsNullOrEmpty(key))
			{
				return;
			}

			if (InMemoryValues == null)
			{
				InMemoryValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			}

			// Set acts as an insert-or-replace, and a null memValue is stored as-is.
			if (InMemoryValues.ContainsKey(key))
			{
				InMemoryValues[key] = memValue;
			}
			else
			{
				InMemoryValues.Add(key, memValue);
			}
		}

		public static string InMemoryValueGet(string key)
		{
			// Returns null both for a key that was never set and for a key that was set to null.
			if ((InMemoryValues == null) || (InMemoryValues.Count == 0) || (!InMemoryValues.ContainsKey(key)))
			{
				return null;
			}

			return InMemoryValues[key];
		}

		#endregion

        /// <summary>
        /// Returns true only when the setting parses as boolean true. Example: "TRUE" gives true,
        /// while "yes", a missing key or an empty value gives false.
        /// </summary>
        public static bool GetComparedConfigValue(string key)
        {
            bool value = false;
            if (bool.TryParse(GetConfigurationValue(key), out value))
            {
                return value;
            }

            return false;
        }
    }    
}
