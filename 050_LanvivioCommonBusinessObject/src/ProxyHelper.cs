/*
 * Builds a WProxy for reaching the server's release page, choosing how the proxy is set up from
 * configuration. Both overloads build the endpoint from a configured scheme and host name, and
 * non-empty ConnectionParameters values override them. They then strip any scheme prefix from the
 * configured proxy address and hand off to ProxyImplmentation according to the authentication
 * type. The overload that takes a Credential prefers a PAC file when one is configured and can use
 * explicit proxy credentials; the other overload handles only the network-credential and blank
 * types.
 */
using System;
using System.Net;

namespace Lanvivio.Common.BusinessObject
{
    public class ProxyHelper
    {
        /// <summary>
        /// Keys looked up in the business and proxy configuration; the values come from
        /// configuration, not from this class.
        /// </summary>
        private static string URLSCHEME = "URLScheme";
        private static string HOSTNAME = "ArcHostName";
        private static string PACFILEURL = "PACFileURL";
        private static string AUTHETICATIONTYPE = "AuthenticationType";
        private static string PROXYIP = "ProxyIp";

        /// <summary>
        /// Endpoint template: the first placeholder takes the URL scheme and the second the host
        /// name, giving the release page address that every connectivity check requests.
        /// </summary>
        private static string ENDPOINT_FORMAT = "{0}://{1}/ui/release.html";

        /// <summary>
        /// Checks for the authentication type and returns the proxy for the respective destination URL based on it.
        /// </summary>
        public static WProxy DoProxyCheck(bool blnSetProxy)
        {
            ProxyImplmentation objProxy = new ProxyImplmentation();
            // These configuration values are later used with ToUpper, IndexOf and Length, so each
            // must be non-null.
            string strAuthenticationType = Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE);
            string strURLScheme = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(URLSCHEME);
            string strEndPointHostName = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(HOSTNAME);
            // A non-empty connection parameter replaces the configured value, so the session's own
            // scheme and host decide the endpoint.
            if (!string.IsNullOrEmpty(ConnectionParameters.UrlScheme) && ConnectionParameters.UrlScheme.Length > 0)
            {
                strURLScheme = ConnectionParameters.UrlScheme;
            }
            if (!string.IsNullOrEmpty(ConnectionParameters.ArcHostName) && ConnectionParameters.ArcHostName.Length > 0)
            {
                strEndPointHostName = ConnectionParameters.ArcHostName;
            }
            string ENDPOINT_URL = string.Format(ENDPOINT_FORMAT, strURLScheme, strEndPointHostName);

            string strProxy = Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PROXYIP);
            WebProxy webProxy = new WebProxy();
            int SrIp = strProxy.IndexOf("://");
            if (SrIp != -1)
            {
                strProxy = strProxy.Substring(SrIp + 3);
            }

            // The type is upper-cased and trimmed before comparing, so surrounding spaces do not
            // affect the match, and a whitespace-only type counts as blank. Any other type leaves
            // the empty WebProxy created above in the result.
            if (strAuthenticationType.ToUpper().Trim() == Creds.Networkcreds)
            {
                webProxy = objProxy.ConnectThroughNetworkcreds(strProxy, ENDPOINT_URL);
            }
            else
            {
                if (strAuthenticationType.ToUpper().Trim() == string.Empty)
                {
                    webProxy = objProxy.ConnectThroughDefault(strProxy, ENDPOINT_URL);
                }
            }

            WProxy proxy = new WProxy();
            proxy.CurrentProxy = webProxy;

            return proxy;
        }


        /// <summary>
        /// Checks for the authentication type and returns the proxy for the respective destination URL based on it.
        /// </summary>
        public static WProxy DoProxyCheck(Credential cred, bool blnSetProxy)
        {
            ProxyImplmentation objProxy = new ProxyImplmentation();

            //1. Collects PAC File details from the config file
            string strPACFileURL = Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL);
            WebProxy webProxy = new WebProxy();

            // A non-empty PAC file URL takes priority and skips the authentication-type checks
            // entirely. GetProxies can return null, and that null then becomes CurrentProxy.
            if (strPACFileURL.Length != 0)
            {
                webProxy = objProxy.GetProxies(cred);
            }
            else
            {
                string strAuthenticationType = Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE);
                string strURLScheme = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                string strEndPointHostName = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(HOSTNAME);
                if (!string.IsNullOrEmpty(ConnectionParameters.UrlScheme) && ConnectionParameters.UrlScheme.Length > 0)
                {
                    strURLScheme = ConnectionParameters.UrlScheme;
                }
                if (!string.IsNullOrEmpty(ConnectionParameters.ArcHostName) && ConnectionParameters.ArcHostName.Length > 0)
                {
                    strEndPointHostName = ConnectionParameters.ArcHostName;
                }
                string ENDPOINT_URL = string.Format(ENDPOINT_FORMAT, strURLScheme, strEndPointHostName);

                string strProxy = Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PROXYIP);

                int SrIp = strProxy.IndexOf("://");
                if (SrIp != -1)
                {
                    strProxy = strProxy.Substring(SrIp + 3);
                }

                // The three checks are separate ifs, not an else chain. Whichever one matches
                // assigns webProxy; if none matches, the empty WebProxy created above is returned.
                if (strAuthenticationType.ToUpper().Trim() == Creds.Networkcreds)
                {
                    webProxy = objProxy.ConnectThroughNetworkcreds(strProxy, ENDPOINT_URL);
                }

                // This path reads cred, so cred must be non-null here. A failed endpoint request
                // on this path throws WebServiceCommunicationException out of DoProxyCheck instead
                // of returning a proxy.
                if (strAuthenticationType.ToUpper().Trim() == Creds.Proxycreds)
                {
                    webProxy = objProxy.ConnectThroughProxycreds(cred.ProxyId, cred.ProxyPassword, cred.DomainName, strProxy, ENDPOINT_URL);
                }

                if (strAuthenticationType.ToUpper().Trim() == string.Empty)
                {
                    webProxy = objProxy.ConnectThroughDefault(strProxy, ENDPOINT_URL);
                }
            }

            // Only CurrentProxy is filled; Credentials on the returned WProxy stays null.
            WProxy proxy = new WProxy();
            proxy.CurrentProxy = webProxy;
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Logging in the user.", Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
            
            return proxy;
        }
    }
}
