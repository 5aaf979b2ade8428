/*
 * Chooses the web proxy for the X5 service connection, either from an explicit proxy address with
 * one of three credential modes or by evaluating a PAC file, and proves a proxy by sending a real
 * request to the endpoint. The Connect methods first store credentials in the static
 * NetCredential, then call SetProxy or SetProxyforAuthentication. Those build a WebProxy, may send
 * a request and read its body via getXMLDocumentFromResponse. GetProxies reads the PAC URL into
 * m_strPACFileURL, asks the PAC file for candidate addresses and lets ConnectThroughProxy try them
 * in order. Two instance flags carry outcomes between methods: m_blnNoProxyFromPACFile after PAC
 * evaluation fails, and m_blnProxyNotConnected after the latest proxy check fails.
 */
#region

using System;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using Proxy = Lanvivio.Common.Utilities.Proxy;

#endregion

namespace Lanvivio.Platform.X5.CommunicationManager
{
    internal class ProxyImplmentation
    {
        private readonly WebserviceObjectsClass m_webserviceObjectsClass;
        /// <summary>
        /// Set by GetProxies and read by GetProxyFromPACFileAtRunTime, so GetProxies must run first
        /// for the one-argument GetProxyFromPACFile to use the configured URL.
        /// </summary>
        private string m_strPACFileURL;
        /// <summary>
        /// Set to true when PAC evaluation throws and never set back in this class, so once true,
        /// GetProxies on this instance skips ConnectThroughProxy and returns null.
        /// </summary>
        private bool m_blnNoProxyFromPACFile = false;
        /// <summary>
        /// Reset to false at the start of each SetProxy or SetProxyforAuthentication call and set
        /// to true when its check fails, so it reflects only the most recent check.
        /// </summary>
        private bool m_blnProxyNotConnected = false;
        
        /// <summary>
        /// Static, so one credential is shared by every instance; each Connect method overwrites it
        /// before building the proxy that reads it.
        /// </summary>
        private static NetworkCredential m_Credential;
        private static CredentialCache m_CredentialCache;
        /// <summary>
        /// Keys looked up in the proxy settings or the general configuration.
        /// </summary>
        private const string PACFILEURL = "PACFileURL";
        private const string AUTHETICATIONTYPE = "AuthenticationType";
        private const string PROXYIP = "ProxyIp";
        private const string PROXYAUTHETICATIONTYPE = "ProxyAuthenticationTypes";
        private const string FIVEXSERVERURL = "FiveXServerURL";
        private const string URLSCHEME = "URLScheme";
        private const string HOSTNAME = "X5HostName";
 
        private static NetworkCredential NetCredential
        {
            get { return m_Credential; }
            set { m_Credential = value; }
        }

        private static CredentialCache CacheCred
        {
            get { return m_CredentialCache; }
            set { m_CredentialCache = value; }
        }

        public ProxyImplmentation(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_WebserviceObjectsClass;
        }

        /// <summary>
        /// The authentication type specified in the configuration file which is handled by this function is NETWORKCREDS.
        /// This method is called if authentication type specified in config is "networkcreds". This method connects to data center through proxy with 
        /// Default Network credentials.
        /// </summary>
        /// <param name="strProxyIP">Proxy name or Ip address</param>
        /// <param name="strEndPointURL">URL of endpoint of web service to connect </param>
        /// <returns>Returns object of WebProxy to be set to the ptoxy for following requests</returns>        
        public WebProxy ConnectThroughNetworkcreds(string strProxyIP, string strEndPointURL)
        {
            var wpProxy = new WebProxy();

            ILCLogging.HandleLogging("The authentication type is NETWORKCREDS Authentication with Default Credentials", LogMessageType.Debug, LogMessagePriority.MediumHigh);
            ILCLogging.HandleLogging("Using Default Credentials", LogMessageType.Debug, LogMessagePriority.MediumHigh);
            // Must be assigned before SetProxy, which copies NetCredential into the proxy because
            // p_ChkCredentials is true.
            NetCredential = CredentialCache.DefaultNetworkCredentials;

            // With the check on, a failed request makes SetProxy return the system default proxy
            // and set m_blnProxyNotConnected rather than throw.
            wpProxy = SetProxy(strProxyIP, strEndPointURL, true, true);
            // Set after every call, whichever proxy SetProxy returned.
            User.IsConnectedToInternet = true;
            return wpProxy;
        }

        /// <summary>
        /// The authentication type specified in the configuration file which is handled by this function is PROXYCREDS.
        /// This method is called if authentication type specified in config is "proxycreds". This method connects to data center through proxy with user name and password.
        /// </summary>
        /// <param name="proxyID">User name for proxy</param>
        /// <param name="password">Password for proxy</param>
        /// <param name="domain">Domain</param>
        /// <param name="strProxyIP">Proxy name or Ip address</param>
        /// <param name="strEndPointURL">URL of endpoint of web service to connect </param>
        /// <returns>Returns object of WebProxy to be set to the ptoxy for following requests</returns>        
        public WebProxy ConnectThroughProxycreds(string proxyID, string password, string domain, string strProxyIP, string strEndPointURL)
        {
            var wpProxy = new WebProxy();
            
            ILCLogging.HandleLogging("The authentication type is PROXYCREDS Authentication with Network Credentials", LogMessageType.Debug, LogMessagePriority.MediumHigh);
            ILCLogging.HandleLogging("Using Network Credentials", LogMessageType.Debug, LogMessagePriority.MediumHigh);
            // Named credentials built from the arguments; SetProxyforAuthentication registers this
            // one object under each configured authentication scheme.
            NetCredential = new NetworkCredential(proxyID, password, domain);

            // Unlike SetProxy, a WebException during the check leaves this method as a thrown
            // WebServiceCommunicationException.
            wpProxy = SetProxyforAuthentication(strProxyIP, strEndPointURL, true, true);
            User.IsConnectedToInternet = true;
            return wpProxy;
        }

        /// <summary>
        /// The authentication type specified in the configuration file which is handled by this function is Blank.
        /// This method is called if authentication type specified in config is Blank. 
        /// This method will allow the clients to connect through proxy configuration set on their PCs (this works like existing when client was using browser for login)
        /// </summary>
        /// <param name="strProxyIP">Proxy name or Ip address</param>
        /// <param name="strEndPointURL">URL of endpoint of web service to connect </param>
        /// <returns>Returns object of WebProxy to be set to the ptoxy for following requests</returns>        
        public WebProxy ConnectThroughDefault(string strProxyIP, string strEndPointURL)
        {
            var wpProxy = new WebProxy();
           
            // A non-empty address is applied without credentials (p_ChkCredentials false) but
            // still checked with a live request.
            if (strProxyIP != "")
            {
                ILCLogging.HandleLogging("The authentication type is Blank with Proxy Ip as " + strProxyIP, LogMessageType.Debug, LogMessagePriority.MediumHigh);
                wpProxy = SetProxy(strProxyIP, strEndPointURL, true, false);
            }
            else
            {
                ILCLogging.HandleLogging("The authentication type is Blank", LogMessageType.Debug, LogMessagePriority.MediumHigh);
                // An empty address falls back to the system default proxy with the logged-on
                // user's default credentials; no request is sent on this path.
                wpProxy = WebProxy.GetDefaultProxy();
                wpProxy.UseDefaultCredentials = true;
            }
            User.IsConnectedToInternet = true;
            return wpProxy;
        }

        /// <summary>
        /// Function to get the handle of proxies from PAC file.
        /// </summary>
        /// <param name="cred">Credential object carrying all the credentials required for connection to data center</param>
        /// <returns>Returns object of WebProxy to be set to the ptoxy for following requests</returns>
        public WebProxy GetProxies(Credential cred)
        {
            WebProxy wpProxy = null;

            string strPACFileURLValue = BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL);
            m_strPACFileURL = strPACFileURLValue;

            // An empty PAC URL skips all PAC handling, and the method returns null.
            if (strPACFileURLValue.Length != 0)
            {
                // Configuration values act as defaults; non-empty ConnectionParameters values
                // override the scheme and host.
                var urlschme = BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                var hostname = BusinessConfiguration.GetConfigurationValue(HOSTNAME);
                var fiveXEndPointURL = BusinessConfiguration.GetConfigurationValue(FIVEXSERVERURL);

                if ((!string.IsNullOrEmpty(ConnectionParameters.UrlScheme)) && (ConnectionParameters.UrlScheme.Length > 0))
                {
                    urlschme = ConnectionParameters.UrlScheme;
                }

                if ((!string.IsNullOrEmpty(ConnectionParameters.X5HostName)) && (ConnectionParameters.X5HostName.Length > 0))
                {
                    hostname = ConnectionParameters.X5HostName;
                }

                fiveXEndPointURL = string.Format(fiveXEndPointURL, urlschme, hostname);

                ILCLogging.HandleLogging("Getting proxies from PAC File...", LogMessageType.Debug, LogMessagePriority.MediumHigh);
                // Relies on m_strPACFileURL having been set above; on failure this returns null
                // and sets m_blnNoProxyFromPACFile.
                var proxyAddresses = GetProxyFromPACFile(fiveXEndPointURL);

                // The flag is tested as well as the null result because it also stays set from
                // earlier failures on this instance.
                if (!m_blnNoProxyFromPACFile)
                {
                    if (proxyAddresses != null)
                    {
                        // May return the system default proxy from SetProxy if every listed proxy
                        // fails its check.
                        wpProxy = ConnectThroughProxy(proxyAddresses, fiveXEndPointURL, cred);
                    }
                    else
                    {
                        ILCLogging.HandleLogging("No proxies retrieved from PAC File...", LogMessageType.Debug, LogMessagePriority.MediumHigh);
                    }
                }
            }
            return wpProxy;
        }

        /// <summary>
        /// Returns the proxies to be used from PAC file when the clients provides PAC file URL. 
        /// </summary>        
        /// <param name="p_strEndPointURL">URL of endpoint of web service to connect </param>
        /// <param name="p_strPACFileURL">URL of PAC file to get list of proxies to be used</param>
        /// <returns>Returns the proxies returned by PAC file</returns>
        internal string GetProxyFromPACFile(string p_strEndPointURL, string p_strPACFileURL)
        {
            // This overload takes the PAC URL directly instead of reading m_strPACFileURL; an
            // error is logged, the flag set and null returned.
            string proxyaddresses = string.Empty;
            try
            {
                proxyaddresses = Proxy.GetProxyForUrlUsingPac(p_strEndPointURL, p_strPACFileURL);
                return proxyaddresses;
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Please contact system administrator." + ex.Message, LogMessageType.Error, LogMessagePriority.MediumHigh);
                m_blnNoProxyFromPACFile = true;
                
            }
            return null;      
        }

        /// <summary>
        /// Lets out all the proxies returned by PACFILE
        /// </summary>
        /// <param name="p_strEndPointURL">URL of endpoint of web service to connect</param>
        /// <returns>List of all the proxies returned by PAC File</returns>
        internal string GetProxyFromPACFile(string p_strEndPointURL)
        {
            string proxyaddresses = string.Empty;
            try
            {
                // Passes an empty string, which GetProxyFromPACFileAtRunTime overwrites with the
                // PAC result.
                proxyaddresses = GetProxyFromPACFileAtRunTime(proxyaddresses, p_strEndPointURL);
                ILCLogging.HandleLogging("Proxies retrieved from PAC File...", LogMessageType.Verbose, LogMessagePriority.Info);
                return proxyaddresses;
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Please contact system administrator." + ex, LogMessageType.Error, LogMessagePriority.Info);
                ILCLogging.HandleLogging("No proxies retrieved from PAC File...Login Failed!", LogMessageType.Error, LogMessagePriority.MediumHigh);
                m_blnNoProxyFromPACFile = true;
            }
            return null;
        }

        /// <summary>
        /// Uses the PAC file to get the proxies for the endpoint URL
        /// </summary>
        /// <param name="p_proxyaddresses">List of proxies</param>
        /// <param name="p_strEndPointURL">URL of endpoint of web service to which requests will go</param>
        /// <returns>List of proxies returned by PAC File</returns>
        private string GetProxyFromPACFileAtRunTime(string p_proxyaddresses, string p_strEndPointURL)
        {
            // Element 0 is the endpoint and element 1 the PAC URL, matching the argument order of
            // GetProxyForUrlUsingPac.
            string[] aryEndPointURL = { p_strEndPointURL, m_strPACFileURL };

            p_proxyaddresses = Proxy.GetProxyForUrlUsingPac(aryEndPointURL[0], aryEndPointURL[1]);
            return p_proxyaddresses;
        }

        /// <summary>
        /// This method takes the list of proxy to try receptively and 
        /// check if request we make are going through provided proxies. If request are going through any one of these proxies, 
        /// then the respective proxy is returned back to the calling function else the system default proxy is returned back
        /// <param name="p_strProxyAddresses">List of proxies</param>
        /// <param name="p_strEndPointURL">URL of endpoint of web service to which requests will go</param>
        /// <param name="cred">Credential object carrying all the credentials required for connection to data center</param>
        /// <returns>Returns object of WebProxy to be set to the ptoxy for following requests</returns>
        /// </summary>
        private WebProxy ConnectThroughProxy(string p_strProxyAddresses, string p_strEndPointURL, Credential cred)
        {
            WebProxy wpProxy = null;

            // Only the Proxycreds setting uses the user's proxy name, password and domain; any
            // other value uses the default network credentials.
            if (BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE) == Lanvivio.Common.Creds.Proxycreds)
            {
                NetCredential = new NetworkCredential(cred.ProxyId, cred.ProxyPassword, cred.DomainName);
            }
            else
            {
                NetCredential = CredentialCache.DefaultNetworkCredentials;
            }

            // Entries are tried in list order; for "p1:8080;p2:8080", p1 is checked first and p2
            // only if p1's request fails. An empty entry, such as after a trailing semicolon,
            // makes SetProxy return the default proxy without a check and leaves the flag false,
            // so it counts as connected.
            string[] strArrProxyAddresses = p_strProxyAddresses.Split(';');
            foreach (string strProxyIP in strArrProxyAddresses)
            {
                wpProxy = SetProxy(strProxyIP, p_strEndPointURL, true, true);
                
                // Read right after SetProxy because the next SetProxy call resets it.
                if (m_blnProxyNotConnected)
                {
                    ILCLogging.HandleLogging("Could not connect through the proxy http://" + strProxyIP, LogMessageType.Debug, LogMessagePriority.MediumHigh);
                }
                else
                {
                    User.IsConnectedToInternet = true;
                    ILCLogging.HandleLogging("Connection established through the proxy http://" + strProxyIP, LogMessageType.Debug, LogMessagePriority.MediumHigh);
                    return wpProxy;
                }
            }
            // Reached only when every entry failed, so this is the default proxy returned by the
            // last failed SetProxy call.
            return wpProxy;
        }

        /// <summary>
        /// This function sets the proxy based on the string received in input parameter- p_strProxy
        /// When a check is asked for, this method also makes a request to the endpoint to find out weather things are working or not
        /// </summary>
        /// <param name="p_strProxy">Proxy to be set</param>
        /// <param name="p_strEndPointURL">Endpoint URL to which proxy will be set</param>
        /// <param name="p_blnIsCheck">Weather connection needs to be validated.</param>
        /// <param name="p_ChkCredentials">Do user credentials need to be passed down in proxy</param>
        private WebProxy SetProxy(string p_strProxy, string p_strEndPointURL, bool p_blnIsCheck, bool p_ChkCredentials)
        {
            var httpWebRequest = WebRequest.Create(p_strEndPointURL);
            var webProxy = new WebProxy();
            m_blnProxyNotConnected = false;
            // The system default proxy is the starting point, so a blank p_strProxy returns it
            // unchanged apart from turning on default credentials.
            httpWebRequest.Proxy = WebProxy.GetDefaultProxy();
            webProxy = (WebProxy)httpWebRequest.Proxy;
            if (p_strProxy.Length == 0)
            {
                webProxy.UseDefaultCredentials = true;
                httpWebRequest.Proxy = webProxy;
                return webProxy;
            }
            var uri = new Uri("http://" + p_strProxy);
            webProxy.Address = uri;
            if (p_ChkCredentials)
            {
                // NetCredential must already be set by the caller; its value is read at this
                // moment.
                webProxy.Credentials = NetCredential;
            }

           
            httpWebRequest.Proxy = webProxy;
            try
            {
                // With p_blnIsCheck false the request is never sent, and the configured proxy is
                // returned unverified.
                if (p_blnIsCheck)
                {
                    using (var httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse)
                    {
                        // Reading the body completes the round trip through the proxy before the
                        // proxy is accepted.
                        getXMLDocumentFromResponse(httpWebResponse);
                    }
                    return webProxy;
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    var wwwAuthHeader = ex.Response.Headers["WWW-Authenticate"];
                }
                // Any failure returns a fresh default proxy instead of the configured one and sets
                // m_blnProxyNotConnected, which ConnectThroughProxy uses to move on to the next
                // address.
                ILCLogging.HandleLogging("Please contact system administrator." + ex.Message, LogMessageType.Error, LogMessagePriority.Immediate);
                m_blnProxyNotConnected = true;
                return WebProxy.GetDefaultProxy();
            }
           
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Please contact system administrator." + ex.Message, LogMessageType.Error, LogMessagePriority.MediumHigh);
                m_blnProxyNotConnected = true;
                return WebProxy.GetDefaultProxy();
            }

            return webProxy;
        }

        /// <summary>
        /// This method reads the response, decompressing it when it is gzip encoded
        /// </summary>
        /// <param name="webResponse"></param>
        /// <returns> XML string response</returns>
        private string getXMLDocumentFromResponse(HttpWebResponse webResponse)
        {
            string resultString = String.Empty;
            int resultBytes =0;
            // The loop reads decompressed data in chunks of up to 4096 bytes until Read returns 0.
            byte[] bytes = new byte[4096];
            GZipStream gZippedStream = null;
            System.IO.MemoryStream memStream = null;
            try
            {
                // The Content-Encoding header decides the path: a value containing "gzip" is
                // decompressed, and anything else is read as is.
                if (webResponse.ContentEncoding.Contains("gzip"))
                {

                    // leaveOpen is true, so closing the GZipStream leaves the response stream to
                    // be disposed by the caller's using block.
                    gZippedStream = new System.IO.Compression.GZipStream(webResponse.GetResponseStream(), CompressionMode.Decompress, true);
                    ILCLogging.HandleLogging("Got Last Bytes gzip at: " + System.DateTime.Now, LogMessageType.Info, LogMessagePriority.MediumHigh);
                    ILCLogging.HandleLogging("Unzip - start at: " + DateTime.Now, LogMessageType.Info, LogMessagePriority.MediumHigh);
                    memStream = new System.IO.MemoryStream();
                    
                    do
                    {
                        resultBytes = gZippedStream.Read(bytes, 0, 4096);
                        if (resultBytes != 0)
                        {
                            memStream.Write(bytes, 0, resultBytes);
                        }
                    } while (resultBytes != 0);


                    // The rewind is required; without it the reader would start at the end of the
                    // written data and return an empty string.
                    memStream.Position = 0;
                    // StreamReader decodes as UTF-8 unless a byte order mark indicates another
                    // encoding.
                    resultString = new System.IO.StreamReader(memStream).ReadToEnd();
                    ILCLogging.HandleLogging("Unzip - end at: " + DateTime.Now, LogMessageType.Info, LogMessagePriority.MediumHigh);
                }
                else
                {
                    resultString = new System.IO.StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                    ILCLogging.HandleLogging("Got Last Bytes without gzip at: " + System.DateTime.Now, LogMessageType.Info, LogMessagePriority.MediumHigh);
                }
            }
            finally
            {
                // Runs whether or not reading threw, so both streams are closed on every path.
                if (gZippedStream != null)
                {
                    gZippedStream.Close();
                    gZippedStream = null;
                }
                if (memStream != null)
                {
                    memStream.Close();
                    memStream = null;
                }
            }
            return resultString;

        }

        /// <summary>
        /// This function sets the proxy based on the list of CNs of the the proxies given 
        /// and the information of network credentials to connect to that proxy. Network]
        /// Credentials comprises UserName, Password and Domain.
        /// </summary>
        /// <param name="p_strProxy">Proxy to be set</param>
        /// <param name="p_strEndPointURL">Endpoint URL to which proxy will be set</param>
        /// <param name="p_blnIsCheck">Weather connection needs to be validated.</param>
        /// <param name="p_ChkCredentials">Do user credentials need to be passed down in proxy</param>
        private WebProxy SetProxyforAuthentication(string p_strProxy, string p_strEndPointURL, bool p_blnIsCheck, bool p_ChkCredentials)
        {
            WebRequest httpWebRequest = null;

 
            httpWebRequest = WebRequest.Create(p_strEndPointURL);

            var webProxy = new WebProxy();

            m_blnProxyNotConnected = false;

            httpWebRequest.Proxy = WebProxy.GetDefaultProxy();
            webProxy = (WebProxy)httpWebRequest.Proxy;
            

            // A comma-separated list of scheme names, for example "NTLM, Negotiate".
            string reqAuthenticationType = BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE);
            // A blank address keeps the default proxy, gives it NetCredential directly and sends
            // no request.
            if (p_strProxy.Length == 0)
            {
                webProxy.Credentials = NetCredential;
                httpWebRequest.Proxy = webProxy;
                return webProxy;
            }
            var uriwithproxy = new Uri("http://" + p_strProxy);
            webProxy.Address = uriwithproxy;

            if (p_ChkCredentials)
            {
                var credCache = new CredentialCache();

                // Split runs on the raw configuration value, so a null value throws here; each
                // piece is trimmed when it is added.
                string[] authenticaionTypes =
                    reqAuthenticationType.Split(',');

                // A blank setting falls back to NTLM alone. "NTLM, Negotiate" adds two cache
                // entries for the proxy address, both holding the same NetCredential; naming the
                // same scheme twice makes CredentialCache.Add throw, outside the try.
                if (reqAuthenticationType.Trim() != null && reqAuthenticationType.Trim() != "")
                {
                    foreach (string authenticationType in authenticaionTypes)
                    {
                        credCache.Add(webProxy.Address, authenticationType.Trim(), NetCredential);
                    }
                }
                else
                {
                    credCache.Add(webProxy.Address, "NTLM", NetCredential);
                }

                // The CredentialCache supplies the entry that matches the scheme the proxy asks
                // for.
                webProxy.Credentials = credCache;
            }
            httpWebRequest.Proxy = webProxy;

            try
            {
                if (p_blnIsCheck)
                {
                    using (var httpResponse = httpWebRequest.GetResponse() as HttpWebResponse)
                    {
                        getXMLDocumentFromResponse(httpResponse);
                    }
                    return webProxy;
                }


            }
            catch (WebException webException)
            {
                // A WebException is not absorbed as it is in SetProxy: it is logged, passed to
                // ILCException and rethrown as WebServiceCommunicationException.
                ILCLogging.HandleLogging("Please contact system administrator." + webException.Message, LogMessageType.Debug, LogMessagePriority.MediumHigh);
                m_blnProxyNotConnected = true;
                String wsbStatus = String.Empty;
                // Maps the WebException status to an error code; an empty result falls back to the
                // fixed code IL_3_012_011.
                wsbStatus = CommonUtilities.WSBExceptionStatus(webException.Status);
                ILCException.HandleException(webException, LogMessageType.Error);



                Lanvivio.Common.Utilities.Exceptions.WebServiceCommunicationException exc = new WebServiceCommunicationException(webException.Message, webException);
                if ((!string.IsNullOrEmpty(wsbStatus)))
                {
                    exc.ErrorCode = wsbStatus;
                }
                else
                {
                    exc.ErrorCode = "IL_3_012_011";
                }
                throw exc;
            }
            catch (Exception ex)
            {
                
                // Other failures set the flag but return the configured proxy, not the default
                // proxy that SetProxy returns.
                ILCLogging.HandleLogging("Please contact system administrator." + ex, LogMessageType.Error, LogMessagePriority.MediumHigh);
                m_blnProxyNotConnected = true;
               
                return webProxy;
            }

            return webProxy;
        }
    }
}
