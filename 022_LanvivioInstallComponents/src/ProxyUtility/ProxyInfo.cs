namespace Lanvivio.InstallComponents.ProxyUtility
{
    using Lanvivio.Common.Utilities;
    using System.Net;

    /// <summary>
    /// Picks the proxy for the update server from the user's proxy settings.
    /// </summary>
    public class ProxyInfo
    {
        private const string URLSCHEME = "URLScheme";
        private const string HOSTNAME = "X5HostName";
        private const string PROXYCHECKURLFORMAT = "{0}://{1}";

        /// <summary>
        /// A proxy script (pacFILEURL) wins over a fixed proxy address. Without a usable script
        /// the address is tried with the credentials AuthenticationType names; with no address
        /// either, the system default proxy is returned. Never null.
        /// </summary>
        public WebProxy DoProxyCheck(string pacFILEURL, string proxyIP, string proxyAuthenticationType,
                            string authenticationType, string proxyId, string proxyPassword)
        {
            ProxyImplmentation proxyImplementation = new ProxyImplmentation();
            string endPointURL = string.Format(PROXYCHECKURLFORMAT, BusinessConfiguration.GetConfigurationValue(URLSCHEME), BusinessConfiguration.GetConfigurationValue(HOSTNAME));
            string proxyAddress = proxyIP ?? string.Empty;
            WebProxy proxy = null;

            if (!string.IsNullOrEmpty(pacFILEURL))
            {
                Credential credential = new Credential();
                credential.ProxyId = proxyId;
                credential.ProxyPassword = proxyPassword;
                proxy = proxyImplementation.GetProxies(credential);
            }

            if (proxy == null)
            {
                if (authenticationType == Creds.Proxycreds)
                {
                    proxy = proxyImplementation.ConnectThroughProxycreds(proxyId, proxyPassword, string.Empty, proxyAddress, endPointURL);
                }
                else if (authenticationType == Creds.Networkcreds)
                {
                    proxy = proxyImplementation.ConnectThroughNetworkcreds(proxyAddress, endPointURL);
                }
                else
                {
                    proxy = proxyImplementation.ConnectThroughDefault(proxyAddress, endPointURL);
                }
            }

            return proxy;
        }
    }
}
