/*
 * Keeps process-wide connection settings in static fields, including scheme, host names, client
 * and batch identifiers, and session details. It derives some of them lazily from configuration or
 * a remote XML document. Because every field is static, all callers share one copy, and
 * [Serializable] does not capture them. UrlScheme should be set before SetDWHostNames runs, since
 * it is inserted into the configuration URL.
 */
using System;
using Lanvivio.Common.Utilities;
using System.Net;
using System.IO;
namespace Lanvivio.InstallComponents.ProxyUtility
{
    [Serializable]
    public class ConnectionParameters
    {
        public static string UrlScheme = string.Empty;
        public static string ArcHostName = string.Empty;
        public static string X5HostName = string.Empty;
        public static string WorkspaceId = string.Empty;
        public static string BatchId = string.Empty;
        private const string CLIENT_ID = "DefaultClientName";
        public static string ClientId = string.Empty;
        public static string Action = string.Empty;
        public static string SessionId = string.Empty;
        public static string ResourceId = string.Empty;
        public static string ResourceTypeId = string.Empty;
        public static string SubTypeId = string.Empty;
        public static bool IsOriginalSessionPassed = false;
        public static string DummyBatchId = string.Empty;
        /// <summary>
        /// Cache for GetClientId; once it is non-empty, later changes to ClientId are ignored.
        /// </summary>
        private static string clientId = string.Empty;
        public static string GetClientId()
        {
            // An empty ClientId or the value "5x" in any case selects the configured value stored
            // under the DefaultClientName key; any other ClientId is used as it is. A configured
            // value that is empty leaves the cache empty, so the choice is made again on the next
            // call.
            if (string.IsNullOrEmpty(clientId))
                if (string.IsNullOrEmpty(ClientId))
                {
                    clientId = BusinessConfiguration.GetConfigurationValue(CLIENT_ID);
                    return clientId;
                }
                else
                {
                    if (ClientId.ToLower() == "5x")
                    {
                        clientId = BusinessConfiguration.GetConfigurationValue(CLIENT_ID);
                        return clientId;
                    }
                    else
                    {
                        clientId = ClientId;
                        return clientId;
                    }
                }
            else
                return clientId;

        }
        public static string GetDummyBatchId()
        {
            // Creates one GUID on first use and returns it for the rest of the process, unless
            // DummyBatchId is cleared or reassigned.
            if (string.IsNullOrEmpty(ConnectionParameters.DummyBatchId))
            {
                ConnectionParameters.DummyBatchId = Guid.NewGuid().ToString();
            }
            return ConnectionParameters.DummyBatchId;
        }
        public static void SetDWHostNames(string configFileHostName)
        {
            string configurationKeyValue = BusinessConfiguration.GetConfigurationValue("DWConfigURL");
            if (!string.IsNullOrEmpty(configurationKeyValue))
            {
                // The DWConfigURL value is a format string, with {0} taking UrlScheme and {1}
                // taking the given host name.
                configurationKeyValue = string.Format(configurationKeyValue, UrlScheme, configFileHostName);
                // The remote document is fetched only while both host names are empty, so names
                // that are already set are never overwritten.
                if (string.IsNullOrEmpty(ArcHostName) && string.IsNullOrEmpty(X5HostName))
                {
                    string xml = GetXmlFromUrl(configurationKeyValue);
                    ArcHostName = BusinessConfiguration.GetConfigValueFromXml(xml, "ArcHostName");
                    X5HostName = BusinessConfiguration.GetConfigValueFromXml(xml, "X5HostName");
                }
            }
        }
        /// <summary>
        /// Returns the response body as text, or an empty string when the request or the read
        /// fails, because every exception is swallowed.
        /// </summary>
        public static string GetXmlFromUrl(string url)
        {
            string retVal = String.Empty;
            try
            {
                WebResponse myResponse = WebRequest.Create(url).GetResponse();
                StreamReader sr = new StreamReader(myResponse.GetResponseStream());
                retVal = sr.ReadToEnd();
                if (sr != null)
                {
                    sr.Close();
                }
                if (myResponse != null)
                {
                    myResponse.Close();
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }
    }
    /// <summary>
    /// String keys naming the two kinds of credentials. The fields are mutable statics, not
    /// constants.
    /// </summary>
    public static class Creds
    {
        public static string Networkcreds = "NETWORKCREDS";
        public static string Proxycreds = "PROXYCREDS";
    }
}
