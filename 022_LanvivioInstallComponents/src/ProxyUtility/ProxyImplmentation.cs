namespace Lanvivio.InstallComponents.ProxyUtility
{
    using Lanvivio.Common.Utilities;
    using System;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    /// <summary>
    /// Class contains all the methods pertaining to different type of proxy
    /// </summary>
    internal class ProxyImplmentation
    {
        #region Variables

        private string m_strPACFileURL; // PAC file location.
        private bool m_blnNoProxyFromPACFile;
        private bool m_blnProxyNotConnected;

        private static NetworkCredential m_Credential;
        private static CredentialCache m_CredentialCache;

        private const string PACFILEURL = "PACFileURL";
        private const string AUTHETICATIONTYPE = "AuthenticationType";
        private const string PROXYIP = "ProxyIp";
        private const string PROXYAUTHETICATIONTYPE = "ProxyAuthenticationTypes";

        // URI
        private const string FIVEXSERVERURL = "FiveXServerURL";
        private const string URLSCHEME = "URLScheme";
        private const string HOSTNAME = "X5HostName";
        private const string ENDPOINT_FORMAT = "{0}://{1}/ui/release.html";
        #endregion

        #region Construstor
        /// <summary>Initializes a new instance of the <see cref="ProxyImplmentation" /> class.
        /// </summary>
        public ProxyImplmentation()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Network Credentials
        /// </summary>
        private static NetworkCredential NetCredential
        {
            get { return m_Credential; }
            set { m_Credential = value; }
        }

        /// <summary>
        /// Gets or sets Cache Credentials for proxy
        /// </summary>
        private static CredentialCache CacheCred
        {
            get { return m_CredentialCache; }
            set { m_CredentialCache = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create proxy for Login credentials authentication.
        /// </summary>
        /// <param name="strProxyIP">proxy IP address</param>
        /// <param name="strEndPointURL">EndpointURL used for connection</param>
        /// <returns> proxy defined</returns>
        public WebProxy ConnectThroughNetworkcreds(string strProxyIP, string strEndPointURL)
        {
            WebProxy proxyObject = new WebProxy();

            // The credentials of the logged-in Windows user go into the static field, which every
            // instance shares. SetProxy reads it when credentials are requested.
            NetCredential = CredentialCache.DefaultNetworkCredentials;
            proxyObject = this.SetProxy(strProxyIP, strEndPointURL, true, true);
            return proxyObject;
        }

        /// <summary>
        /// Create proxy for different credentials authentication.
        /// </summary>
        /// <param name="proxyID">User name for proxy</param>
        /// <param name="password">Proxy password</param>
        /// <param name="domain">Domain name</param>
        /// <param name="strProxyIP">proxy IP address</param>
        /// <param name="strEndPointURL">EndpointURL used for connection</param>
        /// <returns> proxy defined</returns>
        public WebProxy ConnectThroughProxycreds(string proxyID, string password, string domain, string strProxyIP, string strEndPointURL)
        {
            WebProxy proxyObject = new WebProxy();
            // This overwrites the static credential that all instances share, so concurrent
            // callers would see each other's values.
            NetCredential = new NetworkCredential(proxyID, password, domain);
            proxyObject = this.SetProxyforAuthentication(strProxyIP, strEndPointURL, true, true);
            return proxyObject;
        }

        /// <summary>
        /// Create proxy for default setting
        /// </summary>
        /// <param name="strProxyIP">proxy IP address</param>
        /// <param name="strEndPointURL">EndpointURL used for connection</param>
        /// <returns> proxy defined</returns>
        public WebProxy ConnectThroughDefault(string strProxyIP, string strEndPointURL)
        {
            WebProxy proxyObject = new WebProxy();

            // An empty address falls back to the system proxy. In that case, and in the SetProxy
            // path with credentials off, the current user's default credentials are used.
            if (strProxyIP != string.Empty)
            {
                proxyObject = this.SetProxy(strProxyIP, strEndPointURL, true, false);
            }
            else
            {
                proxyObject = WebProxy.GetDefaultProxy();
                proxyObject.UseDefaultCredentials = true;
            }

            return proxyObject;
        }

        /// <summary>
        /// Get Proxy from PAC file and Set and Get web response from URL
        /// </summary>
        /// <returns>WebProxy sets proxy</returns>
        public WebProxy GetProxies(Credential cred)
        {
            #region Variables

            string p_strWebServerUrl;
            string p_strScheme;
            WebProxy proxyObject = null;
            string p_strProxyAddresses;
            string p_strEndPointURL;
            string p_strPACFileURL;

            string p_strHostName;
            #endregion

            p_strPACFileURL = BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL);
            this.m_strPACFileURL = p_strPACFileURL;
            // With no script location configured, nothing is looked up and the method returns
            // null.
            if (p_strPACFileURL.Length != 0)
            {
                p_strScheme = BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                p_strHostName = BusinessConfiguration.GetConfigurationValue(HOSTNAME);
                p_strWebServerUrl = BusinessConfiguration.GetConfigurationValue(FIVEXSERVERURL);

                // Connection parameters take precedence over the configured scheme and host when
                // they are non-empty. The Length check adds nothing beyond IsNullOrEmpty.
                if (!string.IsNullOrEmpty(ConnectionParameters.UrlScheme) && (ConnectionParameters.UrlScheme.Length > 0))
                {
                    p_strScheme = ConnectionParameters.UrlScheme;
                }

                if (!string.IsNullOrEmpty(ConnectionParameters.X5HostName) && (ConnectionParameters.X5HostName.Length > 0))
                {
                    p_strHostName = ConnectionParameters.X5HostName;
                }

                p_strEndPointURL = string.Format(ENDPOINT_FORMAT, p_strScheme, p_strHostName);

                p_strProxyAddresses = this.GetProxyFromPACFile(p_strEndPointURL);
                // The flag is only ever set to true, by the catch in GetProxyFromPACFile, and
                // nothing shown clears it. After one failed script lookup on this instance, later
                // calls skip the proxy search and return null.
                if (!this.m_blnNoProxyFromPACFile)
                {
                    // GetProxyFromPACFile returns null when the script lookup throws. A null
                    // result skips the search and returns null instead of trying a proxy.
                    if (p_strProxyAddresses != null)
                    {
                        proxyObject = this.ConnectThroughProxy(p_strProxyAddresses, p_strEndPointURL, cred);
                    }
                }
            }

            return proxyObject;
        }

        /// <summary>
        /// Get proxy Address from PAC file.
        /// </summary>
        /// <param name="p_strEndPointURL">EndpointURL used for connection</param>
        /// <param name="p_strPACFileURL">PAC location</param>
        /// <returns>proxy address object</returns>
        internal string GetProxyFromPACFile(string p_strEndPointURL, string p_strPACFileURL)
        {
            string p_ProxyAddresses = string.Empty;
            try
            {
                p_ProxyAddresses = Proxy.GetProxyForUrlUsingPac(p_strEndPointURL, p_strPACFileURL);
                return p_ProxyAddresses;
            }
            catch (Exception)
            {
                this.m_blnNoProxyFromPACFile = true;
            }

            return null;
        }

        /// <summary>
        /// Get proxy Address from PAC file.
        /// </summary>
        /// <param name="p_strEndPointURL">EndpointURL used for connection</param>       
        /// <returns>proxy address object</returns>
        internal string GetProxyFromPACFile(string p_strEndPointURL)
        {
            string p_ProxyAddresses = string.Empty;
            try
            {
                p_ProxyAddresses = this.GetProxyFromPACFileAtRunTime(p_ProxyAddresses, p_strEndPointURL);
                return p_ProxyAddresses;
            }
            catch (Exception)
            {
                this.m_blnNoProxyFromPACFile = true;
            }

            return null;
        }

        /// <summary>
        /// Getting proxy Address from at RunTime
        /// </summary>
        /// <param name="p_proxyaddresses">ProxyAdresses variable</param>
        /// <param name="p_strEndPointURL">URL address</param>
        /// <returns>Proxy Address set</returns>
        private string GetProxyFromPACFileAtRunTime(string p_proxyaddresses, string p_strEndPointURL)
        {
            string[] p_lstParmeters = new string[2];
            p_lstParmeters[0] = p_strEndPointURL;
            // The script location comes from the field that GetProxies sets. A call that does not
            // go through GetProxies uses whatever value the field already holds.
            p_lstParmeters[1] = this.m_strPACFileURL;

            p_proxyaddresses = Proxy.GetProxyForUrlUsingPac(p_lstParmeters[0], p_lstParmeters[1]);

            return p_proxyaddresses;
        }

        /// <summary>
        /// Connecting to Certain Proxy and checks if passed in the proper control to pass on
        /// </summary>
        /// <param name="p_strProxyAddresses">proxyAress</param>
        /// <param name="p_strEndPointURL">URL address</param>
        /// <param name="cred">Credential has login, password </param>
        /// <returns>Sets proxy setting</returns>
        private WebProxy ConnectThroughProxy(string p_strProxyAddresses, string p_strEndPointURL, Credential cred)
        {
            WebProxy proxyObject = null; 
            // The configured authentication type decides between the caller's supplied login and
            // the current Windows user. The cred argument is only read in the first branch.
            if (BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE) == Creds.Proxycreds)
            {
                NetCredential = new NetworkCredential(cred.ProxyId, cred.ProxyPassword, cred.DomainName);
            }
            else
            {
                NetCredential = CredentialCache.DefaultNetworkCredentials;
            }

            // Each entry of the script's answer is tried in order, and the first one whose test
            // request gets through is returned. If every entry fails, the proxy from the last
            // attempt is returned, which is the system default proxy that SetProxy gives back on
            // failure.
            string[] strProxyAddress = p_strProxyAddresses.Split(';');
            foreach (string addresss in strProxyAddress)
            {
                proxyObject = this.SetProxy(addresss, p_strEndPointURL, true, true);
                // SetProxy resets this flag at its start and sets it only when its test request
                // throws, so the flag here describes the address just tried.
                if (!this.m_blnProxyNotConnected)
                {
                    return proxyObject;
                }
            }

            return proxyObject;
        }

        /// <summary>
        /// Set Proxy setting for Login user
        /// </summary>
        /// <param name="p_strProxy">Proxy address</param>
        /// <param name="p_strEndPointURL">URL address configured in PAC file</param>
        /// <param name="p_blnIsCheck">Validate authentication</param>
        /// <param name="p_ChkCredentials">If credentials needs to be pass agains login LanvivioAddIn</param>
        /// <returns>Proxy Setting</returns>
        private WebProxy SetProxy(string p_strProxy, string p_strEndPointURL, bool p_blnIsCheck, bool p_ChkCredentials)
        {
            HttpWebResponse webResponse;
            WebRequest requestObject = System.Net.WebRequest.Create(p_strEndPointURL);
            WebProxy proxyObject = new WebProxy();
            this.m_blnProxyNotConnected = false;
            // The proxy object is taken from the system default settings, then its address and
            // credentials are changed.
            requestObject.Proxy = WebProxy.GetDefaultProxy();
            proxyObject = (WebProxy)requestObject.Proxy;

            // An empty address means the default proxy is used with the logged-in user's
            // credentials, and no test request is made.
            if (p_strProxy.Length == 0)
            {
                proxyObject.UseDefaultCredentials = true;
                requestObject.Proxy = proxyObject;
                return proxyObject;
            }

            Uri uri = new Uri("http://" + p_strProxy);
            proxyObject.Address = uri;
            if (p_ChkCredentials)
            {
                proxyObject.Credentials = NetCredential;
            }

            requestObject.Proxy = proxyObject;

            try
            {
                if (p_blnIsCheck)
                {
                    using (webResponse = requestObject.GetResponse() as System.Net.HttpWebResponse)
                    {
                        getXMLDocumentFromResponse(webResponse);
                    }
                }
            }
            catch (WebException exception)
            {
                if (exception.Status == System.Net.WebExceptionStatus.ProtocolError)
                {
                    // The authentication header is read from a protocol-error response but is not
                    // used afterwards.
                    string authtype = exception.Response.Headers["WWW-Authenticate"];
                }

                // Callers read this flag rather than the return value to tell a failed proxy from
                // a working one, because the returned object is the default proxy and is never
                // null.
                this.m_blnProxyNotConnected = true;

                return System.Net.WebProxy.GetDefaultProxy();
            }
            catch (Exception)
            {
                this.m_blnProxyNotConnected = true;
                return System.Net.WebProxy.GetDefaultProxy();
            }

            return proxyObject;
        }

        /// <summary>
        /// Small helper to avoid duplication
        /// </summary>
        private string getXMLDocumentFromResponse(HttpWebResponse webResponse)
        {
            const int bufferSize = 4096;
            byte[] buffer = new byte[bufferSize];
            int bytesRead = 0;
            string tempString = null;
            System.IO.Compression.GZipStream gzipStream = null;
            MemoryStream dataStream = null;

            try
            {
                // A gzip body is decompressed in full before it is read. The body is read only so
                // the request completes; its text is discarded by both callers.
                if (webResponse.ContentEncoding.Contains("gzip"))
                {
                    // The true argument leaves the response stream open when gzipStream is closed.
                    gzipStream = new System.IO.Compression.GZipStream(webResponse.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress, true);
                    dataStream = new MemoryStream();
                    do
                    {
                        bytesRead = gzipStream.Read(buffer, 0, bufferSize);
                        if (bytesRead != 0)
                        {
                            dataStream.Write(buffer, 0, bytesRead);
                        }
                    }
                    while (bytesRead == bufferSize);

                    dataStream.Position = 0;
                    tempString = new StreamReader(dataStream).ReadToEnd();
                }
                else
                {
                    tempString = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                }
            }
            finally
            {
                if (gzipStream != null)
                {
                    gzipStream.Close();
                    gzipStream = null;
                }

                if (dataStream != null)
                {
                    dataStream.Close();
                    dataStream = null;
                }
            }

            return tempString;
        }

        /// <summary>
        /// Sets web proxy for any authentication.
        /// </summary>
        /// <param name="p_strProxy">Proxy address</param>
        /// <param name="p_strEndPointURL">URL address configured in PAC file</param>
        /// <param name="p_blnIsCheck">Validate authentication</param>
        /// <param name="p_ChkCredentials">If credentials needs to be pass agains login LanvivioAddIn</param>
        /// <returns>Sets web proxy</returns>
        private WebProxy SetProxyforAuthentication(string p_strProxy, string p_strEndPointURL, bool p_blnIsCheck, bool p_ChkCredentials)
        {
            WebRequest requestObject = null;
            requestObject = WebRequest.Create(p_strEndPointURL);
            WebProxy proxyObject = new WebProxy();
            this.m_blnProxyNotConnected = false;
            requestObject.Proxy = WebProxy.GetDefaultProxy();
            proxyObject = (WebProxy)requestObject.Proxy;

            string varProxyAutheType = BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE);

            // An empty address keeps the default proxy with the shared credential and skips the
            // test request.
            if (p_strProxy.Length == 0)
            {
                proxyObject.Credentials = NetCredential;
                requestObject.Proxy = proxyObject;
                return proxyObject;
            }

            Uri uriURIaddress = new Uri("http://" + p_strProxy);
            proxyObject.Address = uriURIaddress;
            if (p_ChkCredentials)
            {
                CredentialCache credentialObject = new CredentialCache();
                // Each comma-separated scheme in the setting, for example "Negotiate,NTLM", is
                // registered for the proxy address with the same credential.
                string[] allauthentype = varProxyAutheType.Split(',');
                // When the setting is empty or blank, only NTLM is registered.
                if (varProxyAutheType.Trim() != null && varProxyAutheType.Trim() != string.Empty)
                {
                    foreach (string stauthe in allauthentype)
                    {
                        credentialObject.Add(proxyObject.Address, stauthe.Trim(), NetCredential);
                    }
                }
                else
                {
                    credentialObject.Add(proxyObject.Address, "NTLM", NetCredential);
                }

                proxyObject.Credentials = credentialObject;
            }

            requestObject.Proxy = proxyObject;

            try
            {
                if (p_blnIsCheck)
                {
                    using (HttpWebResponse webResponse = requestObject.GetResponse() as System.Net.HttpWebResponse)
                    {
                        getXMLDocumentFromResponse(webResponse);
                    }
                }
            }
            catch (WebException)
            {
            }
            catch (Exception)
            {
                // Any other failure sets the flag but still returns the configured proxy rather
                // than the default one.
                this.m_blnProxyNotConnected = true;
                return proxyObject;
            }

            return proxyObject;
        }
        #endregion
    }
}
