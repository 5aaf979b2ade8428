namespace Lanvivio.Common.Utilities
{
    using System;
    using System.Net;
    using Lanvivio.Common.Utilities.Exceptions;

    public partial class BusinessConfiguration
    {
        /// <summary>
        /// A value of the configuration the server publishes: the XML at DWConfigURL, a format with
        /// {0} for URLScheme and {1} for ArcHostName, read like the local file. Each key is fetched
        /// once and cached. Empty when no DWConfigURL is set, the download fails or the key is absent.
        /// </summary>
        public static string GetDWConfigValue(string configurationKey)
        {
            if (serverConfigValuesCache.ContainsKey(configurationKey))
            {
                return serverConfigValuesCache[configurationKey];
            }

            string configurationKeyValue = string.Empty;
            string dwConfigUrl = GetConfigurationValue("DWConfigURL");
            if (!string.IsNullOrEmpty(dwConfigUrl))
            {
                try
                {
                    using (WebClient webClient = new WebClient())
                    {
                        string xml = webClient.DownloadString(string.Format(dwConfigUrl, GetConfigurationValue("URLScheme"), GetConfigurationValue("ArcHostName")));
                        configurationKeyValue = GetConfigValueFromXml(xml, configurationKey);
                    }
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                }
            }

            serverConfigValuesCache[configurationKey] = configurationKeyValue;
            return configurationKeyValue;
        }
    }
}
