/*
 * Sets up and tests a WebProxy for reaching an endpoint, using either an explicit proxy address or
 * the proxies a PAC file returns for that endpoint. Each public Connect method stores a credential
 * in the static NetCredential and then calls SetProxy or SetProxyforAuthentication. Those methods
 * point the system default proxy at the address and, when asked, prove it works by fetching the
 * endpoint and reading the whole response. GetProxies must run before the one-argument
 * GetProxyFromPACFile, because GetProxies stores the PAC file URL that the lookup uses.
 * Per-instance flags record a failed PAC lookup and a failed connection, so callers can react
 * after a call returns.
 */
using System;
using System.Net;
using Lanvivio.Common.Utilities;
using System.IO.Compression;
using System.IO;

namespace Lanvivio.Common.BusinessObject
{
    internal class ProxyImplmentation
    {
        #region "GLOBAL VARIABLES"

        /// <summary>
        /// Set by GetProxies from configuration and read by GetProxyFromPACFileAtRunTime. It stays
        /// null on a new instance until GetProxies runs.
        /// </summary>
        string m_strPACFileURL;
        private const string PACFILEURL = "PACFileURL";
        private const string AUTHETICATIONTYPE = "AuthenticationType";
        private const string PROXYIP = "ProxyIp";
        private const string PROXYAUTHETICATIONTYPE = "ProxyAuthenticationTypes";
        private const string URLSCHEME = "URLScheme";
        private const string HOSTNAME = "ArcHostName";
        private const string ENDPOINT_FORMAT = "{0}://{1}/ui/release.html";


        /// <summary>
        /// Turned true when a PAC lookup throws. Nothing here resets it, so once set it stays set
        /// for this instance, and GetProxies then skips connecting.
        /// </summary>
        bool m_blnNoProxyFromPACFile = false;
        /// <summary>
        /// Cleared at the start of every SetProxy or SetProxyforAuthentication call and set when
        /// that call's check fails, so it describes only the most recent attempt.
        /// ConnectThroughProxy reads it after trying each candidate.
        /// </summary>
        bool m_blnProxyNotConnected = false;
        #endregion


        #region "PROPERTIES"

        /// <summary>
        /// Static, so one credential is shared by every instance. The Connect methods write it just
        /// before the SetProxy call that reads it, and any other write in between would replace it.
        /// </summary>
        static private NetworkCredential m_Credential;

        static private NetworkCredential NetCredential
        {
            get
            {
                return m_Credential;
            }
            set
            {
                m_Credential = value;
            }
        }

        static private CredentialCache m_CredentialCache;

        static private CredentialCache CacheCred
        {
            get
            {
                return m_CredentialCache;
            }
            set
            {
                m_CredentialCache = value;
            }
        }

        #endregion
               
        #region CONNECT THROUGH PROXY

        /// <summary>
        /// Uses the logged-on user's default network credentials and tests the proxy with them
        /// attached. A failed test returns the system default proxy instead of throwing.
        /// </summary>
        public WebProxy ConnectThroughNetworkcreds(string strProxyIP, string strEndPointURL)
        {
            WebProxy proxy = new WebProxy();
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("The authentication type is NETWORKCREDS Authentication with Default Credentials", Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Using Default Credentials", Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
            NetCredential = CredentialCache.DefaultNetworkCredentials;
            return this.SetProxy(strProxyIP, strEndPointURL, true, true);
        }

        /// <summary>
        /// Stores an explicit user, password and domain credential and tests it through
        /// SetProxyforAuthentication. That method throws WebServiceCommunicationException when the
        /// endpoint request fails with a WebException.
        /// </summary>
        public WebProxy ConnectThroughProxycreds(string proxyID, string password, string domain, string strProxyIP, string strEndPointURL)
        {
            WebProxy proxy = new WebProxy();
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("The authentication type is PROXYCREDS Authentication with Network Credentials", Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Using Network Credentials", Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
            NetCredential = new NetworkCredential(proxyID, password, domain);
            return this.SetProxyforAuthentication(strProxyIP, strEndPointURL, true, true);
        }

        public WebProxy ConnectThroughDefault(string strProxyIP, string strEndPointURL)
        {
            WebProxy proxy = new WebProxy();
            // A non-empty address is tested without attaching credentials. An empty address skips
            // any request and returns the system default proxy with default credentials.
            if (strProxyIP != "")
            {
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("The authentication type is Blank with Proxy Ip as " + strProxyIP, Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                
                proxy = this.SetProxy(strProxyIP, strEndPointURL, true, false);
            }
            else
            {
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("The authentication type is Blank", Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                proxy = WebProxy.GetDefaultProxy();
                proxy.UseDefaultCredentials = true;
            }
            return proxy;
        }

        #endregion

        #region "GET PROXI"

        /// <summary>
        /// Returns null when no PAC file URL is configured, when the PAC lookup throws, or when the
        /// lookup yields null. Otherwise it returns whatever proxy ConnectThroughProxy settles on.
        /// </summary>
        public WebProxy GetProxies(Credential cred)
        {
            string strPACfileendpoint;
            string strProtocol;
            string strHostname;
            string strENDPOINT_URL;
            string proxyaddresses;
            WebProxy webProxy = null;

            proxyaddresses = Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL);
            // Must be stored before GetProxyFromPACFile(string) runs, because that lookup reads
            // this field rather than taking the URL as an argument.
            m_strPACFileURL = proxyaddresses;
            if (proxyaddresses.Length != 0)
            {
                strProtocol = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                strHostname = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(HOSTNAME);

                // As in ProxyHelper, non-empty connection parameters override the configured
                // scheme and host when the endpoint is built.
                if (!string.IsNullOrEmpty(ConnectionParameters.UrlScheme) && ConnectionParameters.UrlScheme.Length > 0)
                {
                    strProtocol = ConnectionParameters.UrlScheme;
                }
                if (!string.IsNullOrEmpty(ConnectionParameters.ArcHostName) && ConnectionParameters.ArcHostName.Length > 0)
                {
                    strHostname = ConnectionParameters.ArcHostName;
                }
                strENDPOINT_URL = string.Format(ENDPOINT_FORMAT, strProtocol, strHostname);

                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Getting proxies from PAC File...", Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                strPACfileendpoint = GetProxyFromPACFile(strENDPOINT_URL);
                // Checked after the lookup because GetProxyFromPACFile signals failure through
                // this flag and a null return, not through an exception.
                if (m_blnNoProxyFromPACFile == false)
                {
                    if (strPACfileendpoint != null)
                    {
                        webProxy = ConnectThroughProxy(strPACfileendpoint, strENDPOINT_URL, cred);
                    }
                    else
                    {
                        Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("No proxies retrieved from PAC File...", Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                    }
                }
            }
            return webProxy;
        }

        /// <summary>
        /// Looks up the proxy for the endpoint against a PAC file URL passed in by the caller. Any
        /// exception is logged, sets the no-proxy flag and yields null.
        /// </summary>
        internal string GetProxyFromPACFile(string p_strEndPointURL, string p_strPACFileURL)
        {
            string proxyaddresses = string.Empty;            
            try
            {
                proxyaddresses = Lanvivio.Common.Utilities.Proxy.GetProxyForUrlUsingPac(p_strEndPointURL, p_strPACFileURL);
                return proxyaddresses;
            }
            catch (Exception ex)
            {

                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Please contact system administrator." + ex.Message, Lanvivio.Common.Utilities.LogMessageType.Error, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);

                m_blnNoProxyFromPACFile = true;
            }
            return null;
        }

        /// <summary>
        /// Runs the same lookup against m_strPACFileURL. It logs success whenever the call does not
        /// throw, even if the result is empty. On an exception it logs two errors, sets the
        /// no-proxy flag and returns null.
        /// </summary>
        internal string GetProxyFromPACFile(string p_strEndPointURL)
        {
            string proxyaddresses = string.Empty;  
            try
            {
                proxyaddresses = GetProxyFromPACFileAtRunTime(proxyaddresses, p_strEndPointURL);
               
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Proxies retrieved from PAC File...", Lanvivio.Common.Utilities.LogMessageType.Info, Lanvivio.Common.Utilities.LogMessagePriority.HIGH);
                return proxyaddresses;
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Please contact system administrator." + ex, Lanvivio.Common.Utilities.LogMessageType.Error, Lanvivio.Common.Utilities.LogMessagePriority.HIGH);

                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("No proxies retrieved from PAC File...Login Failed!", Lanvivio.Common.Utilities.LogMessageType.Error, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                m_blnNoProxyFromPACFile = true;
            }
            return null;
        }

        private string GetProxyFromPACFileAtRunTime(string p_proxyaddresses, string p_strEndPointURL)
        {

            string[] urlArray = new string[2] { p_strEndPointURL, m_strPACFileURL };
            // Queries the PAC file held in m_strPACFileURL for the endpoint; the incoming
            // p_proxyaddresses value is overwritten by the result.
            p_proxyaddresses = Lanvivio.Common.Utilities.Proxy.GetProxyForUrlUsingPac(urlArray[0], urlArray[1]);
            
            return p_proxyaddresses;
        }

        private WebProxy ConnectThroughProxy(string p_strProxyAddresses, string p_strEndPointURL, Lanvivio.Common.BusinessObject.Credential cred)
        {
            WebProxy objWebProxy = null;
            // Compares the raw configured type, without the upper-casing and trimming that
            // ProxyHelper applies. A match selects the Credential's explicit proxy account;
            // otherwise the default network credentials are used. cred is read only on the
            // explicit branch.
            if (Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE) == Creds.Proxycreds)
            {
                NetCredential = new NetworkCredential(cred.ProxyId, cred.ProxyPassword, cred.DomainName);
            }
            else
            {
                NetCredential = CredentialCache.DefaultNetworkCredentials;
            }
            // Candidates are separated by ';' and tried in order. With "a;b", if a fails and b
            // connects, b's proxy is returned; if all fail, the last SetProxy result, the system
            // default proxy, is returned. A trailing ';' adds an empty entry, which SetProxy
            // accepts without testing, so that entry counts as connected.
            string[] arrProxyIPList = p_strProxyAddresses.Split(';');
            foreach (string strProxyIP in arrProxyIPList)
            {
                objWebProxy = this.SetProxy(strProxyIP, p_strEndPointURL, true, true);
                if (m_blnProxyNotConnected == false)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Connection established through the proxy " + "http://" + strProxyIP, Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                    return objWebProxy;
                }
                else
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Could not connect through the proxy " + "http://" + strProxyIP, Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                }
            }
            return objWebProxy;
        }

        private WebProxy SetProxy(string p_strProxy, string p_strEndPointURL, bool p_blnIsCheck, bool p_ChkCredentials)
        {
            // The request always targets the endpoint. Create sits outside the try, so an invalid
            // endpoint URL throws to the caller.
            WebRequest webRequest = WebRequest.Create(p_strEndPointURL);
            WebProxy objProxy = new WebProxy();
            m_blnProxyNotConnected = false;
            // Starts from the system default proxy, cast to WebProxy, and adjusts that object
            // instead of building a new one.
            webRequest.Proxy = WebProxy.GetDefaultProxy();
            objProxy = (WebProxy)webRequest.Proxy;
            // An empty address means no explicit proxy: default credentials are used, no test
            // request is made, and the failure flag stays false.
            if (p_strProxy.Length == 0)
            {
                objProxy.UseDefaultCredentials = true;
                webRequest.Proxy = objProxy;
                return objProxy;
            }
            else
            {
                // The address is always treated as HTTP. The Uri is built outside the try, so a
                // malformed value throws UriFormatException to the caller instead of setting the
                // failure flag.
                Uri proxyURI = new Uri("http://" + p_strProxy);
                objProxy.Address = proxyURI;
                if (p_ChkCredentials)
                {
                    objProxy.Credentials = NetCredential;

                }
                webRequest.Proxy = objProxy;
                try
                {
                    // Success means the endpoint answered and its body was read to the end; the
                    // text itself is discarded. When no check is requested, the configured proxy
                    // is returned untested after the try.
                    if (p_blnIsCheck)
                    {
                        using (HttpWebResponse response = webRequest.GetResponse() as HttpWebResponse)
                        {
                            getXMLDocumentFromResponse(response);
                        }
                        
                        return objProxy;
                    }

                }
                catch (WebException wEx)
                {
                    if (wEx.Status == WebExceptionStatus.ProtocolError)
                    {
                        // Monitor for the authentication typers   like (Proxy-Authenticate: NTLM)
                        string authenticateHeader = wEx.Response.Headers["WWW-Authenticate"];
                    }
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Please contact system administrator." + wEx.Message, Lanvivio.Common.Utilities.LogMessageType.Error, Lanvivio.Common.Utilities.LogMessagePriority.LOW);
                    // Any failure, web or otherwise, marks the attempt as not connected and
                    // returns a new system default proxy rather than the configured one.
                    m_blnProxyNotConnected = true;

                    return WebProxy.GetDefaultProxy();
                }
                catch (Exception ex)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Please contact system administrator." + ex.Message, Lanvivio.Common.Utilities.LogMessageType.Error, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                    m_blnProxyNotConnected = true;
                    return WebProxy.GetDefaultProxy();
                }

            }
            return objProxy;           
        }

        /// <summary>
        /// Reads the whole response body as text, decompressing it first when the Content-Encoding
        /// names gzip. The caller owns and disposes the response.
        /// </summary>
        private string getXMLDocumentFromResponse(HttpWebResponse webResponse)
        {
            string sXml;
            
            byte[] buffer = new byte[4096];
            int bytesRead = 0;
            GZipStream stream = null;
            MemoryStream ms = null;
            try
            {

                if (webResponse.ContentEncoding.Contains("gzip"))
                {
                    // The GZip stream is opened with leaveOpen true, so closing it in the finally
                    // leaves the response stream for the caller's using block to close.
                    stream = new GZipStream(webResponse.GetResponseStream(), CompressionMode.Decompress, true);
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Got Last Bytes gzip at: " + System.DateTime.Now, Lanvivio.Common.Utilities.LogMessageType.Performance, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Unzip - start at: " + System.DateTime.Now, Lanvivio.Common.Utilities.LogMessageType.Performance, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                    ms = new MemoryStream();
                    // Copies 4096-byte blocks into memory and stops after the first read that
                    // returns fewer than 4096 bytes. For example, a 10000-byte body arrives as
                    // 4096, 4096 and 1808 bytes when each read fills its buffer.
                    do
                    {
                        bytesRead = stream.Read(buffer, 0, 4096);
                        if (bytesRead > 0)
                            ms.Write(buffer, 0, bytesRead);
                    }
                    while (bytesRead == 4096);
                    // Rewinds the copy so the reader starts at the first decompressed byte;
                    // without this, ReadToEnd would return an empty string.
                    ms.Position = 0;
                    sXml = new StreamReader(ms).ReadToEnd();
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Unzip - end at: " + System.DateTime.Now, Lanvivio.Common.Utilities.LogMessageType.Performance, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                }
                else
                {

                    sXml = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Got Last Bytes without gzip at: " + System.DateTime.Now, Lanvivio.Common.Utilities.LogMessageType.Performance, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                }
            }
            finally
            {
                // Closes the decompression and memory streams on both the success and the
                // exception paths.
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
                if (ms != null)
                {
                    ms.Close();
                    ms = null;
                }
            }

            return sXml;
        }

        /// <summary>
        /// Works like SetProxy, with two differences: it registers the credential once per
        /// authentication scheme, and on a web failure it throws instead of falling back to the
        /// default proxy.
        /// </summary>
        private WebProxy SetProxyforAuthentication(string p_strProxy, string p_strEndPointURL, bool p_blnIsCheck, bool p_ChkCredentials)
        {
            WebRequest webRequest = null;
          
            webRequest = WebRequest.Create(p_strEndPointURL);
            WebProxy objProxy = new WebProxy();
            m_blnProxyNotConnected = false;
            webRequest.Proxy = WebProxy.GetDefaultProxy();
            objProxy = (WebProxy)webRequest.Proxy;
            // A comma-separated list of scheme names read from the proxy settings. It is used only
            // when the address is non-empty and credentials are requested.
            string authetication = Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE);
            if (p_strProxy.Length == 0)
            {

                // With no address, the stored credential goes straight onto the default proxy and
                // no test request is made.
                objProxy.Credentials = NetCredential;
                webRequest.Proxy = objProxy;
                return objProxy;
            }
            else
            {

                Uri proxyURI = new Uri("http://" + p_strProxy);
                objProxy.Address = proxyURI;
                if (p_ChkCredentials)
                {
                    CredentialCache credentialCacheList = new CredentialCache();


                    // Each trimmed name becomes one cache entry for the proxy address; for
                    // example, "Negotiate, NTLM" gives a Negotiate entry and an NTLM entry. A
                    // blank setting falls back to NTLM alone. The cache is built outside the try,
                    // so an exception from Add reaches the caller.
                    string[] authenticationValues = authetication.Split(',');
                    if (authetication.Trim() != null && authetication.Trim() != "")
                    {
                        foreach (string authenticationValue in authenticationValues)
                        {
                            credentialCacheList.Add(objProxy.Address, authenticationValue.Trim(), NetCredential);
                        }
                    }
                    else
                    {
                        credentialCacheList.Add(objProxy.Address, "NTLM", NetCredential);
                    }
                    objProxy.Credentials = credentialCacheList;
                }
                webRequest.Proxy = objProxy;
                try
                {
                    if (p_blnIsCheck)
                    {
                        using (HttpWebResponse response = webRequest.GetResponse() as HttpWebResponse)
                        {
                            getXMLDocumentFromResponse(response);
                        }
                       
                        return objProxy;
                    }

                }
                catch (WebException wEx)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Please contact system administrator." + wEx.Message, Lanvivio.Common.Utilities.LogMessageType.Debug, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);


                    m_blnProxyNotConnected = true;
                    string statusCode = string.Empty;
                    // Maps the web status to an error code; when the mapping returns nothing, a
                    // fixed fallback code is used instead.
                    statusCode = Lanvivio.Common.Utilities.CommonUtilities.WSBExceptionStatus(wEx.Status);
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(wEx, Lanvivio.Common.Utilities.LogMessageType.Error);
                    Lanvivio.Common.Utilities.Exceptions.WebServiceCommunicationException wsce = new Lanvivio.Common.Utilities.Exceptions.WebServiceCommunicationException(wEx.Message, wEx);
                    if (!string.IsNullOrEmpty(statusCode))
                    {
                        wsce.ErrorCode = statusCode;
                    }
                    else
                    {
                        wsce.ErrorCode = "IL_3_012_011";
                    }

                    // Throwing here leaves the method, and the catch below does not see this
                    // exception, so callers of ConnectThroughProxycreds must handle it.
                    throw wsce;
                }
                catch (Exception ex1)
                {                        
                    // Non-web failures are logged and flagged but still return the configured
                    // proxy, unlike SetProxy, which returns the default one.
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Please contact system administrator." + ex1, Lanvivio.Common.Utilities.LogMessageType.Error, Lanvivio.Common.Utilities.LogMessagePriority.MEDIUM);
                    m_blnProxyNotConnected = true;
                    return objProxy;
                }
            }
            return objProxy;
        }
        #endregion
    }

}
