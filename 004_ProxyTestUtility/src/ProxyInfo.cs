/*
 * Checks whether an HTTP request to a configured endpoint succeeds through a proxy, returns the
 * WebProxy that worked, and appends a step-by-step trace to a log file under the user's
 * application data folder. DoProxyCheck turns its string arguments into a ProxySettings object.
 * CreateProxy flattens that object into a key/value dictionary through GetProxySettings, copies
 * the entries into private properties, and then picks one of three routes: the system default
 * proxy, a manual proxy address, or a proxy found from a PAC file through WinHTTP or a local
 * parser. Each route that has an address sends a live request through SetProxy,
 * SetProxyforAuthentication or an inline request. All helpers share the trace buffer and the
 * private properties, so DoProxyCheck writes the trace and resets the properties at the end of
 * every run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Configuration;
using System.Threading;
using System.IO;
using System.IO.Compression;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace ProxyTestUtility
{
    /// <summary>
    /// Keeps per-run proxy state in private properties that CreateProxy fills and every Connect and
    /// Set helper reads. Instances are meant to be reused: DoProxyCheck clears most of this state
    /// after each call.
    /// </summary>
    public class ProxyInfo
    {
        Thread currentThread;
        /// <summary>
        /// Configuration key names, not values; DoProxyCheck looks both up and joins the results
        /// into the endpoint URL that every test request targets.
        /// </summary>
        private const String URLSCHEME = "URLScheme";
        private const String HOSTNAME = "X5HostName";

        private NetworkCredential NetCredential
        {
            get
            {
                return this._netcredential;
            }
            set
            {
                this._netcredential = value;
            }
        }
        private string ProxySetting
        {
            get
            {
                return this._proxysetting;
            }
            set
            {
                this._proxysetting = value;
            }
        }
        private string PacFileAddress
        {
            get
            {
                return this._pacfileaddress;
            }
            set
            {
                this._pacfileaddress = value;
            }
        }
        private string EndPointURL
        {
            get
            {
                return this._endpointurl;
            }
            set
            {
                this._endpointurl = value;
            }
        }
        /// <summary>
        /// Set to true by SetProxy before it sends its request and to false when that request
        /// throws; ConnectThroughProxy reads it to decide whether to stop trying addresses.
        /// </summary>
        private bool IsProxyConnected
        {
            get
            {
                return this._isproxyconnected;
            }
            set
            {
                this._isproxyconnected = value;
            }
        }
        private string AuthenticationType
        {
            get
            {
                return this._authenticationtype;
            }
            set
            {
                this._authenticationtype = value;
            }
        }
        private string ProxyIP
        {
            get
            {
                return this._proxyip;
            }
            set
            {
                this._proxyip = value;
            }
        }
        private string ProxyId
        {
            get
            {
                return this._proxyid;
            }
            set
            {
                this._proxyid = value;
            }
        }
        private string ProxyPassword
        {
            get
            {
                return this._proxypassword;
            }
            set
            {
                this._proxypassword = value;
            }
        }
        private string ProxyDomain
        {
            get
            {
                return this._proxydomain;
            }
            set
            {
                this._proxydomain = value;
            }
        }
        private string ProxyPort
        {
            get
            {
                return this._proxyport;
            }
            set
            {
                this._proxyport = value;
            }
        }
        private bool IsAuthenticated
        {
            get
            {
                return this._isauthenticated;
            }
            set
            {
                this._isauthenticated = value;
            }
        }
        private NetworkCredential _netcredential;
        private string _proxysetting;
        private string _pacfileaddress;
        private string _endpointurl;
        private bool _isproxyconnected;
        private string _authenticationtype;
        private string _proxyip;
        private string _proxyid;
        private string _proxypassword;
        private string _proxydomain;
        private string _proxyport;
        private bool _isauthenticated;
        /// <summary>
        /// Shared log buffer that every helper appends to during one DoProxyCheck run; DoProxyCheck
        /// writes its whole content to the log file once CreateProxy returns.
        /// </summary>
        private StringBuilder trace = new StringBuilder();
        string proxyCheckUrlFormat = "{0}://{1}";

        #region " Constructor "
        public ProxyInfo()
        {
        }
        #endregion

        #region "---public Methods Section Starts---"
        /// <summary>
        /// Does Proxy check
        /// </summary>
        /// <param name="pacFILEURL"></param>
        /// <param name="proxyIP"></param>        
        /// <param name="proxyAuthenticationType"></param>
        /// <param name="authenticationType"></param>        
        /// <param name="proxyId"></param>
        /// <param name="proxyPassword"></param>
        /// <returns></returns>
        public WebProxy DoProxyCheck(string pacFILEURL, string proxyIP, string proxyAuthenticationType
                            , string authenticationType, string proxyId, string proxyPassword)
        {
            // The path is computed even though nothing is written until after the proxy check;
            // WriteLog skips the write when the path is empty.
            string writeProxyLogFilePath = GetLogFilePath();
            WebProxy returnProxy = null;
            // Validation always returns true, so this block always runs and the method returns
            // whatever CreateProxy produced.
            if (this.Validation())
            {
                // A fresh buffer, so the trace from an earlier call on the same instance never
                // reaches this run's log entry.
                this.trace = new StringBuilder();
                ProxySettings ps = new ProxySettings();

                // The system (IE) settings are used only when neither a PAC URL nor a proxy
                // address is given. GetProxySettings checks this flag first, then AutomaticProxy,
                // then ManualProxy, so if both a PAC URL and an address are passed, the PAC route
                // wins.
                ps.UseIESettings = string.IsNullOrEmpty(pacFILEURL) && string.IsNullOrEmpty(proxyIP) ? true : false;
                ps.AutomaticProxyURL = pacFILEURL;
                // Win32Api true with ReadingFromPAC false makes GetProxyFromPACFileAtRunTime ask
                // WinHTTP rather than download and parse the PAC file itself.
                ps.Win32Api = true;
                ps.ReadingFromPAC = false;

                ps.AutomaticProxy = string.IsNullOrEmpty(pacFILEURL) ? false : true;
                ps.ManualProxy = string.IsNullOrEmpty(proxyIP) ? false : true;

                // The comparisons are exact and case-sensitive. "basic" sets neither flag, and
                // GetProxySettings then adds no authentication entry for a manual proxy.
                ps.Basic = proxyAuthenticationType == "BASIC" ? true : false;
                ps.NTML = proxyAuthenticationType == "NTLM" ? true : false;
                ps.ProxyIP = proxyIP;
                ps.ProxyPort = null;

                // Only "PROXYCREDS" makes GetProxySettings copy the ID, password and domain. Any
                // other value leaves ProxyId empty, and CreateProxy then falls back to the default
                // network credentials.
                ps.UnAuthenticated = authenticationType == "NETWORKCREDS" ? true : false;
                ps.Authenticated = authenticationType == "PROXYCREDS" ? true : false;
                ps.ProxyID = proxyId;
                ps.ProxyPassword = proxyPassword;
                // Always empty here, so a NetworkCredential built in CreateProxy never carries a
                // domain when reached through this method.
                ps.ProxyDomain = string.Empty;

                // Both values come from the business configuration; the endpoint they form is the
                // URL that every test request is sent to.
                string URLScheme = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                string hostName = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(HOSTNAME);
                ps.EndPointURL = string.Format(this.proxyCheckUrlFormat, URLScheme, hostName);
                this.WriteLog("***************Request start : " + System.DateTime.Now.ToString("MM/dd/yyyy  hh:mm:ss") + "***************" + Environment.NewLine, writeProxyLogFilePath);

                // CreateProxy catches all of its own exceptions, so this call returns either a
                // tested proxy or null and never throws; the logging below always runs.
                returnProxy = this.CreateProxy(ps);

                // The trace is written between the start and end banners, then emptied so it
                // cannot leak into a later call.
                this.WriteLog(trace.ToString(), writeProxyLogFilePath);
                trace.Remove(0, trace.Length);

                this.WriteLog("**************Request End : " + System.DateTime.Now.ToString("MM/dd/yyyy  hh:mm:ss") + "***************" + Environment.NewLine, writeProxyLogFilePath);
                // Resets the properties filled from the dictionary. NetCredential, EndPointURL and
                // IsProxyConnected keep their last values until the next run overwrites them.
                this.cleanUpOldValues();
            }
            return returnProxy;
        }


        #endregion "---public Methods Section Ends---"

        #region "---Private Methods Section Starts---" 

        /// <summary>
        /// Turns the settings into a dictionary, copies recognised keys into the private
        /// properties, builds the credential, and dispatches on ProxySetting: "Default" goes to
        /// ConnectThroughDefault, "Manual" goes to ConnectThroughProxyCreds, and anything else
        /// takes the PAC route. Any exception from these steps is caught at the bottom, so the
        /// caller gets null and only the trace shows what happened.
        /// </summary>
        private WebProxy CreateProxy(ProxySettings proxyConfiguration)
        {
            WebProxy proxy = null;
            trace.AppendLine("Start looking for proxy settings in WorkspaceProvider.");
            try
            {
                trace.AppendLine("Started getting the proxy settings");
                // Returns null only when the settings object is null; otherwise the dictionary
                // holds at least the entries chosen by the Authenticated and route flags.
                Dictionary<string, string> dictionaryCreateProxy = this.GetProxySettings(proxyConfiguration);
                trace.AppendLine("Got the proxy settings");
                if (dictionaryCreateProxy != null)
                {
                    trace.AppendLine("Proxy settings are found.");
                    foreach (KeyValuePair<string, string> settings in dictionaryCreateProxy)
                    {
                        // Keys are compared case-insensitively, so "proxyurl" and "ProxyURL" both
                        // match. Keys the loop does not know, such as "Authenticated" or
                        // "InternetProxySettings", are skipped.
                        if (!String.IsNullOrEmpty(settings.Key) && settings.Key.ToLower() == "ProxyURL".ToLower())
                        {
                            this.PacFileAddress = settings.Value;
                        }
                        // The BASIC entry's value is the flag rendered as text ("True"), so
                        // AuthenticationType becomes "True" rather than "BASIC".
                        // SetProxyforAuthentication treats every value other than "NTLM" as basic,
                        // so the result is the same.
                        if (!String.IsNullOrEmpty(settings.Key) && settings.Key.ToLower() == "BASIC".ToLower())
                        {
                            this.AuthenticationType = settings.Value;
                        }
                        if (!String.IsNullOrEmpty(settings.Key) && settings.Key.ToLower() == "NTLM".ToLower())
                        {
                            this.AuthenticationType = "NTLM";
                        }
                        if (!String.IsNullOrEmpty(settings.Key) && settings.Key.ToLower() == "Port".ToLower())
                        {
                            this.ProxyPort = settings.Value;
                        }
                        if (!String.IsNullOrEmpty(settings.Key) && settings.Key.ToLower() == "ProxyID".ToLower())
                        {
                            this.ProxyId = settings.Value;
                        }
                        if (!String.IsNullOrEmpty(settings.Key) && settings.Key.ToLower() == "ProxyPassword".ToLower())
                        {
                            this.ProxyPassword = settings.Value;
                        }
                        if (!String.IsNullOrEmpty(settings.Key) && settings.Key.ToLower() == "ProxyDomain".ToLower())
                        {
                            this.ProxyDomain = settings.Value;
                        }
                        if (!String.IsNullOrEmpty(settings.Key) && settings.Key.ToLower() == "Proxy".ToLower())
                        {
                            this.ProxyIP = settings.Value;
                        }
                        if (!String.IsNullOrEmpty(settings.Key) && settings.Key.ToLower() == "ProxySetting".ToLower())
                        {
                            this.ProxySetting = settings.Value;
                        }
                    }
                    // The endpoint is copied only here; GetProxyFromPACFileAtRunTime reads this
                    // property, so it must be set before the PAC route runs.
                    this.EndPointURL = proxyConfiguration.EndPointURL;

                    // Both the ID and the password must be non-empty. With PROXYCREDS but an empty
                    // password, the run silently uses the default network credentials, so
                    // NetCredential is never null past this point.
                    if (!string.IsNullOrEmpty(this.ProxyId) && !string.IsNullOrEmpty(this.ProxyPassword))
                    {
                        trace.AppendLine("Proxy settings are authenticated.");
                        trace.AppendLine("Proxy username : " + this.ProxyId);
                        this.NetCredential = new NetworkCredential(this.ProxyId, this.ProxyPassword, this.ProxyDomain);
                    }
                    else
                    {
                        trace.AppendLine("Proxy settings are unauthenticated.");
                        this.NetCredential = CredentialCache.DefaultNetworkCredentials;
                    }

                    // Using default proxy settings
                    if (!string.IsNullOrEmpty(ProxySetting) && ProxySetting.ToLower() == "Default".ToLower())
                    {
                        // Through DoProxyCheck, ProxyIP is empty on this route, because only the
                        // manual branch of GetProxySettings adds a "Proxy" entry.
                        // ConnectThroughDefault therefore tests the system default proxy.
                        trace.AppendLine("Default proxy settings are found.");
                        proxy = this.ConnectThroughDefault(this.ProxyIP, this.EndPointURL, this.NetCredential);
                    }
                    // Using Manual proxy settings
                    else if (!string.IsNullOrEmpty(ProxySetting) && ProxySetting.ToLower() == "Manual".ToLower())
                    {
                        // The address comes from the "Proxy" entry and the port from "Port", which
                        // DoProxyCheck leaves null. NetCredential is always set here, so the
                        // request authenticates as NTLM or basic.
                        trace.AppendLine("Manual proxy settings are found.");
                        proxy = this.ConnectThroughProxyCreds(this.ProxyId, this.ProxyPassword, this.ProxyDomain, this.ProxyIP, this.EndPointURL, this.NetCredential);
                    }
                    // Using Proxy settings from PAC file
                    else
                    {
                        trace.AppendLine("Automatic proxy configuration URL (PAC file) settings are found.");
                        // Returns an empty string when WinHTTP is not used or its conditions fail,
                        // and null when WinHTTP reports failure; both count as "no proxy" in the
                        // check below.
                        String strProxy = GetProxyFromPACFileAtRunTime(proxyConfiguration);
                        // A non-empty result may hold several addresses separated by ';', which
                        // ConnectThroughProxy tries in order.
                        if (!string.IsNullOrEmpty(strProxy))
                        {
                            proxy = this.ConnectThroughProxy(strProxy, this.EndPointURL, this.NetCredential);
                        }
                        else
                        {
                            // The PAC file is downloaded again only so that its content can go
                            // into the trace before the run is aborted. A failure to download also
                            // ends up in CreateProxy's catch.
                            string strPACFileContent = string.Empty;
                            using (WebClient objWC = new WebClient())
                            {
                                strPACFileContent = objWC.DownloadString(proxyConfiguration.AutomaticProxyURL);                                
                            }
                            trace.AppendLine("///////////////////////////////////////////");
                            trace.AppendLine("////////PAC File Content***///////////////////");
                            trace.AppendLine("///////////////////////////////////////////");
                            trace.AppendLine(strPACFileContent);
                            trace.AppendLine("///////////////////////////////////////////");
                            trace.AppendLine("///////////////////////////////////////////");

                            // Caught by CreateProxy's own catch, so the method returns null, and
                            // the PAC content already appended to the trace is still written to
                            // the log.
                            throw new Exception("No Proxy server found in PAC file.");
                        }
                    }
                }
                // Reached only on success, because every failure path jumps to the catch below.
                trace.AppendLine("End looking for proxy settings in WorkspaceProvider.CreateProxy()");
            }
            catch (Exception)
            {
            }
            // Null when the dictionary was null, when the PAC route found no addresses that
            // answered, or when any step threw.
            return proxy;
        }
        /// <summary>
        /// Collects the input set of settings as key/value pairs.
        /// Credentials are added for PROXYCREDS; the proxy setting is Default (IE settings),
        /// PacFile (automatic proxy URL) or Manual (proxy address with BASIC or NTLM authentication).
        /// </summary>
        /// <param name="proxySettings">Proxy settings to read</param>
        /// <returns></returns>
        private Dictionary<string, string> GetProxySettings(ProxySettings proxySettings)
        {
            // Stays null only when the settings argument is null. The authentication group adds at
            // most one entry set and the route group adds at most one "ProxySetting" key, so Add
            // never meets a duplicate key.
            Dictionary<string, string> dictProxyWorkingSettings = null;
            try
            {
                if (proxySettings != null)
                {
                    dictProxyWorkingSettings = new Dictionary<string, string>();
                    // Authenticated wins over UnAuthenticated. DoProxyCheck sets at most one of
                    // them, but a caller setting both would get only the credential entries.
                    if (proxySettings.Authenticated)
                    {
                        dictProxyWorkingSettings.Add("Authenticated", proxySettings.Authenticated.ToString());
                        dictProxyWorkingSettings.Add("ProxyID", proxySettings.ProxyID);
                        dictProxyWorkingSettings.Add("ProxyPassword", proxySettings.ProxyPassword);
                        dictProxyWorkingSettings.Add("ProxyDomain", proxySettings.ProxyDomain);
                    }
                    else if (proxySettings.UnAuthenticated)
                    {
                        dictProxyWorkingSettings.Add("UnAuthenticated", proxySettings.UnAuthenticated.ToString());
                    }
                    // The route entries follow the same priority as DoProxyCheck's flags: system
                    // settings, then the PAC URL, then the manual address.
                    if (proxySettings.UseIESettings)
                    {
                        dictProxyWorkingSettings.Add("InternetProxySettings", proxySettings.UseIESettings.ToString());
                        dictProxyWorkingSettings.Add("ProxySetting", ProxyConstants.ProxySettings.Value.Default.ToString());
                    }
                    else if (proxySettings.AutomaticProxy)
                    {
                        dictProxyWorkingSettings.Add("ProxyURL", proxySettings.AutomaticProxyURL);
                        dictProxyWorkingSettings.Add("ProxySetting", ProxyConstants.ProxySettings.Value.PacFile.ToString());
                    }
                    else if (proxySettings.ManualProxy)
                    {
                        if (proxySettings.Basic)
                        {
                            dictProxyWorkingSettings.Add("BASIC", proxySettings.Basic.ToString());
                        }
                        else if (proxySettings.NTML)
                        {
                            dictProxyWorkingSettings.Add("NTLM", proxySettings.NTML.ToString());
                        }
                        // ProxyIP and ProxyPort may be null; Dictionary accepts null values, and
                        // CreateProxy copies them into the properties unchanged.
                        dictProxyWorkingSettings.Add("Proxy", proxySettings.ProxyIP);
                        dictProxyWorkingSettings.Add("Port", proxySettings.ProxyPort);
                        dictProxyWorkingSettings.Add("ProxySetting", ProxyConstants.ProxySettings.Value.Manual.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                // Rethrows with only the message, so the stack trace and inner exception of the
                // original are not kept.
                throw new Exception(exception.Message);
            }
            return dictProxyWorkingSettings;
        }
        /// <summary>
        /// Setting the proxy settings for authentication.
        /// This consists of All the settings mentioned in the GetProxySettings 
        /// </summary>
        /// <param name="p_strProxy"></param>
        /// <param name="p_strEndPointURL"></param>
        /// <param name="NetCredential"></param>
        /// <param name="p_blnIsCheck"></param>
        /// <returns></returns>
        private WebProxy SetProxyforAuthentication(string p_strProxy, string p_strEndPointURL, NetworkCredential NetCredential, bool p_blnIsCheck)
        {

            // Works like SetProxy, with two differences: for NTLM it wraps the credential in a
            // CredentialCache keyed by the proxy address, and it never touches IsProxyConnected.
            // When the address is empty, it returns the system default proxy carrying
            // NetCredential without sending a request.
            WebRequest req = null;

            trace.AppendLine("Proxy end point url:" + p_strEndPointURL);
            // Create the web request
            req = WebRequest.Create(p_strEndPointURL);

            // Get network default proxy to configure
            WebProxy wp = new WebProxy();

            trace.AppendLine("Started getting default proxy from Internet Settings");
            // Get network default proxy to configure
            req.Proxy = WebProxy.GetDefaultProxy();
            // The default proxy object is changed in place and reused below, so its bypass list
            // and other settings carry over to the address set here.
            trace.AppendLine("Got default proxy from Internet Settings");

            // Get network default proxy to configure
            wp = (WebProxy)req.Proxy;


            // A null address throws a NullReferenceException here; on the manual route the address
            // is never empty, because ManualProxy requires it.
            if (p_strProxy.Length == 0)
            {
                trace.AppendLine("If proxy length is 0");
                wp.Credentials = NetCredential;
                req.Proxy = wp;
                trace.AppendLine("Exit: Setting proxy authentication");
                return wp;
            }

            trace.AppendLine("Started creating full proxy address");
            string strURL;
            if (!p_strProxy.Contains("http://"))
            {
                strURL = "http://" + p_strProxy;
            }
            else
            {
                strURL = p_strProxy;
            }

            if (!string.IsNullOrEmpty(this.ProxyPort) && this.ProxyPort != "80")
            {
                strURL = string.Format("{0}{1}{2}", strURL, ":", this.ProxyPort);
            }
            trace.AppendLine("Full proxy address is : " + strURL);
            Uri uneturl = new Uri(strURL);
            wp.Address = uneturl;

            if (NetCredential != null)
            {
                // A CredentialCache entry applies only to the given URI prefix and scheme, so the
                // NTLM credential is tied to this proxy address. Basic (any other
                // AuthenticationType) uses the plain credential.
                if (AuthenticationType == "NTLM")
                {
                    trace.AppendLine("Authentication Type is NTLM");
                    CredentialCache cc = new CredentialCache();
                    cc.Add(wp.Address, AuthenticationType, NetCredential);
                    wp.Credentials = cc;
                }
                else
                {
                    trace.AppendLine("Authentication Type is BASIC");
                    wp.Credentials = NetCredential;
                }
            }

            // Proxy server we are connecting to
            trace.AppendLine("Setting up configured proxy setting to the Request");
            // The request gets the configured proxy only now, so the GetResponse call below is the
            // actual test of this address.
            req.Proxy = wp;

            try
            {
                // Every caller in this class passes true, so a response is always fetched, and its
                // body is read and traced in full.
                if (p_blnIsCheck)
                {
                    // Returns a response from an Internet resource
                    trace.AppendLine("Getting response from proxy request");
                    HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                    trace.AppendLine("Got response from the proxy request with status code:" + Convert.ToString(response.StatusCode) + " and description: " + Convert.ToString(response.StatusDescription));
                    string strXMLDocument = this.getXMLDocumentFromResponse(response);
                    trace.AppendLine("Got XML response" + strXMLDocument + " Returning the proxy");
                    response.Close();
                    return wp;
                }
            }
            catch (WebException webException)
            {
                // The full exception chain goes into the trace before rethrowing, because the
                // rethrown exception keeps only the message.
                this.WriteExceptionDetails(trace, webException, 1);
                trace.AppendLine(string.Format("WebException = {0} in WorkspaceProvider.SetProxyforAuthentication()", webException.Message));
                throw new Exception(webException.Message);
            }
            catch (Exception exception)
            {
                this.WriteExceptionDetails(trace, exception, 1);
                trace.AppendLine(string.Format("Exception = {0} in WorkspaceProvider.SetProxyforAuthentication()", exception.Message));
                throw new Exception(exception.Message);
            }
            // Reached only when the check flag is false, returning the configured proxy untested.
            return wp;
        }

        /// <summary>
        /// Get XML data from HttpWebResponse
        /// </summary>
        /// <param name="webResponse"></param>
        /// <returns></returns>
        private String getXMLDocumentFromResponse(HttpWebResponse webResponse)
        {
            string strXML;
            // Fixed 4 KB chunk size, used for the gzip path only.
            Byte[] Buffer = new Byte[4096];
            int bytesRead = 0;
            GZipStream responseStream = null;
            MemoryStream decodedStream = null;
            try
            {
                // Only gzip is decoded by hand; any other encoding is read as plain text.
                if (webResponse.ContentEncoding.Contains("gzip"))
                {
                    // The true argument leaves the response stream open when the GZipStream is
                    // closed in the finally block; the caller closes the response afterwards.
                    responseStream = new GZipStream(webResponse.GetResponseStream(), CompressionMode.Decompress, true);
                    decodedStream = new MemoryStream();
                    // Read returns 0 only at the end of the stream, so the loop copies every
                    // decompressed byte, however many chunks it takes.
                    do
                    {
                        bytesRead = responseStream.Read(Buffer, 0, 4096);
                        if (bytesRead != 0)
                        {
                            decodedStream.Write(Buffer, 0, bytesRead);
                        }
                    }
                    while (bytesRead != 0);

                    // Rewinding is required; without it the reader would start at the end of the
                    // written data and return an empty string.
                    decodedStream.Position = 0;
                    strXML = new StreamReader(decodedStream).ReadToEnd();
                }
                else
                {
                    strXML = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                }
            }
            finally
            {
                // Runs on success and on failure alike; exceptions are not caught here and reach
                // the caller after these streams are closed.
                if (responseStream != null)
                {
                    responseStream.Close();
                    responseStream = null;
                }
                if (decodedStream != null)
                {
                    decodedStream.Close();
                    decodedStream = null;
                }
            }
            return strXML;
        }

        /// <summary>
        /// With an address, the test goes through SetProxy. Without one, the system default proxy
        /// is tested with an inline request. A failed request throws out of this method, so
        /// CreateProxy's catch turns it into null.
        /// </summary>
        private WebProxy ConnectThroughDefault(string strProxyIP, string strEndPointURL, NetworkCredential NetCredential)
        {
            WebProxy proxy = null;
            // Both branches of the inner test call SetProxy; a null credential makes SetProxy
            // leave the proxy's credentials unset.
            if (!string.IsNullOrEmpty(strProxyIP))
            {
                if (NetCredential != null)
                {
                    proxy = this.SetProxy(strProxyIP, strEndPointURL, NetCredential, true);
                }
                else
                {
                    proxy = this.SetProxy(strProxyIP, strEndPointURL, null, true);
                }
            }
            else
            {
                trace.AppendLine("Started settting default proxy");
                // Through CreateProxy, NetCredential is never null, so the first branch below
                // always runs, with either an explicit credential or the default network
                // credentials.
                proxy = WebProxy.GetDefaultProxy();
                if (NetCredential != null)
                {
                    // Don’t use the default credentials
                    proxy.UseDefaultCredentials = false;
                    proxy.Credentials = NetCredential;
                }
                else
                {
                    // Use the default Network Credentails
                    proxy.UseDefaultCredentials = true;
                }

                // Create the web request 
                WebRequest req = WebRequest.Create(strEndPointURL);
                // Sends this request only through the default proxy; no proxy address is built
                // here, unlike in SetProxy.
                req.Proxy = proxy;
                trace.AppendLine("Completed settting default proxy");


                //Send the web request                
                trace.AppendLine("Start testing proxy ");
                // A failed or refused request throws here, before any proxy is returned.
                HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                trace.AppendLine("Got response from the proxy request with status code:" + Convert.ToString(response.StatusCode) + " and description: " + Convert.ToString(response.StatusDescription));
                string strXMLDocument = this.getXMLDocumentFromResponse(response);
                trace.AppendLine("Got XML response" + strXMLDocument + " Returning the proxy");
                trace.AppendLine("End testing proxy ");
                response.Close();
            }

            return proxy;
        }

        /// <summary>
        /// Hands the address, endpoint and credential to SetProxyforAuthentication with the check
        /// flag on, so the returned proxy has already served one request.
        /// </summary>
        private WebProxy ConnectThroughProxyCreds(String proxyID, String password, String domain, String strProxyIP, String strEndPointURL, NetworkCredential NetCredential)
        {
            WebProxy proxy = new WebProxy();
            trace.AppendLine("Started settting Proxy Authentication");
            proxy = this.SetProxyforAuthentication(strProxyIP, strEndPointURL, NetCredential, true);
            trace.AppendLine("Completed settting Proxy Authentication");

            return proxy;
        }


        /// <summary>
        /// Tries each ';'-separated address in turn and returns the first one whose test request
        /// succeeds. Returns null when every attempt throws, and also when the input is empty.
        /// </summary>
        private WebProxy ConnectThroughProxy(string p_strProxyAddresses, string p_strEndPointURL, NetworkCredential NetworkCredential)
        {
            WebProxy proxy = null;
            if (!string.IsNullOrEmpty(p_strProxyAddresses))
            {
                // Entries are not trimmed, so in "a:8080; b:8080" the second try uses " b:8080",
                // and the leading space becomes part of the URL.
                string[] proxyAddresses = p_strProxyAddresses.Split(';');
                foreach (string eachProxy in proxyAddresses)
                {
                    try
                    {
                        proxy = this.SetProxy(eachProxy, p_strEndPointURL, NetworkCredential, true);
                    }
                    catch (Exception)
                    {
                        proxy = null;
                        continue;
                    }
                    // SetProxy only returns normally when its request succeeded, and that leaves
                    // IsProxyConnected true, so this returns on the first success.
                    if (this.IsProxyConnected)
                    {
                        return proxy;
                    }
                }
            }
            // After the loop this is null, because a failed entry sets it to null and a successful
            // one returns earlier.
            return proxy;
        }

        /// <summary>
        /// Through Runtime using Pac file we are getting Proxy server
        /// </summary>        
        /// <returns></returns>
        private string GetProxyFromPACFileAtRunTime(ProxySettings proxyConfiguration)
        {
            // Two routes: with ReadingFromPAC, download the PAC file and evaluate it locally;
            // otherwise, with Win32Api and both URLs known, let WinHTTP evaluate it. If neither
            // condition holds, the result is an empty string.
            string proxyIP = string.Empty;

            if (proxyConfiguration.ReadingFromPAC)
            {
                string strPACFileContent = string.Empty;
                using (WebClient objWC = new WebClient())
                {
                    strPACFileContent = objWC.DownloadString(this.PacFileAddress);
                }
                // ParsePACFile returns null on error, which the next check turns into an empty
                // string.
                proxyIP = this.ParsePACFile(strPACFileContent);
                // A DIRECT result is compared case-insensitively and means no proxy, so it becomes
                // empty.
                if (string.IsNullOrEmpty(proxyIP) || proxyIP.ToLower().Equals("direct"))
                {
                    proxyIP = "";
                }
                else if (proxyIP.Contains(":"))
                {
                    string[] proxyAddresses = proxyIP.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (proxyAddresses.Length == 1)
                    {
                        // When "PROXY" is absent, IndexOf gives -1, so the first four characters
                        // are removed instead.
                        proxyIP = proxyIP.Remove(0, proxyIP.IndexOf("PROXY") + 5).Trim();
                    }
                    else
                    {
                        proxyIP = proxyAddresses[0];
                        proxyIP = proxyIP.Remove(0, proxyIP.IndexOf("PROXY") + 5).Trim();
                    }                    
                }
            }
            else if (proxyConfiguration.Win32Api && !string.IsNullOrEmpty(this.EndPointURL) && !string.IsNullOrEmpty(this.PacFileAddress))
            {
                // Returns WinHTTP's proxy string, which can list several addresses separated by
                // ';', or null on failure.
                proxyIP = this.GetProxyForUrlUsingPac(this.EndPointURL, this.PacFileAddress);
            }
            return proxyIP;
        }



        /// <summary>
        /// Method to parse PAC File
        /// </summary>
        /// <param name="PACFileContent"></param>
        /// <returns></returns>
        private string ParsePACFile(string PACFileContent)
        {
            // Writes the PAC content to a fixed file name in the current working directory,
            // deleting any earlier copy, and then evaluates it for a fixed endpoint. If the native
            // evaluator fails with a memory-access error, an external tester executable is run
            // through cmd and its output is used instead. Any other failure returns null.
            try
            {
                string proxyUrl = string.Empty;
                // A relative name, so the file lands in whatever the current directory is.
                // Concurrent runs in the same directory would share this one file.
                string fileName = "ProxyFile1.pac";
                if (LongPaths.File.Exists(fileName))
                {
                    LongPaths.File.Delete(fileName);
                }

                using (StreamWriter sw = LongPaths.File.CreateText(fileName))
                {

                    sw.WriteLine(PACFileContent);
                    sw.Flush();
                    sw.Close();
                }

                

                try
                {
                    string endPointUrl = @"https://services.lanvivio.com";
                    string hostName = @"https://services.lanvivio.com".Trim().Remove(0, @"https://services.lanvivio.com".Trim().IndexOf(":") + 3);
                    proxyUrl = PacParser.pacparser_just_find_proxy(fileName, endPointUrl, hostName);
                }
                catch (Exception exception)
                {
                    // Only this exact access-violation message triggers the fallback. Any other
                    // exception from the native call is swallowed and leaves proxyUrl empty.
                    if (exception.Message.Contains("Attempted to read or write protected memory. This is often an indication that other memory is corrupt."))
                    {
                        trace.AppendLine("Error getting Proxy from DLL Import method, trying with EXE");
                        System.Text.StringBuilder argument = new System.Text.StringBuilder();
                        // The external tool reads the PAC file just written, so it must run before
                        // the file is deleted or rewritten. Its raw standard output, trailing
                        // newline included, becomes the result.
                        argument.Append(@"/c " + @"pactester.exe" + @" -p " + @"ProxyFile1.pac" + @" -u ");
                        argument.Append(@"https://services.lanvivio.com");
                        System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo("cmd", argument.ToString());
                        procStartInfo.RedirectStandardOutput = true;
                        procStartInfo.UseShellExecute = false;
                        procStartInfo.CreateNoWindow = true;

                        System.Diagnostics.Process proc = new System.Diagnostics.Process();
                        proc.StartInfo = procStartInfo;
                        proc.Start();
                        proxyUrl = proc.StandardOutput.ReadToEnd();
                    }
                }

                // Can be empty when the native call threw a different exception, or a raw "PROXY
                // host:port" style string for the caller to cut down.
                return proxyUrl;
            }
            catch (Exception ex)
            {
                // Uses Append rather than AppendLine, so the next trace entry continues on the
                // same line.
                trace.Append("Error occured in parsing Pac file : " + ex.ToString());
                return null;
            }
        }

                
        /// <summary>
        /// Builds the proxy from the system default with the given address, and the ProxyPort
        /// property when it is not "80". It then sends one request and returns the proxy only if
        /// the request succeeds. On failure it clears IsProxyConnected and rethrows with the
        /// message only. An empty address returns the default proxy with default credentials and no
        /// test.
        /// </summary>
        private WebProxy SetProxy(string p_strProxy, string p_strEndPointURL, NetworkCredential NetCredential, bool p_blnIsCheck)
        {
            // Create the web request
            WebRequest req = WebRequest.Create(p_strEndPointURL);

            // Get network default proxy to configure
            WebProxy wp = new WebProxy();
            // The default proxy object is changed in place and returned, so callers get it with
            // this address and these credentials set.
            req.Proxy = WebProxy.GetDefaultProxy();

            // Get network default proxy to configure
            wp = (WebProxy)req.Proxy;

            // Set before any test so that an untested return, such as the empty-address case, also
            // counts as connected; only the catch blocks reset it.
            this.IsProxyConnected = true;

            // A null address throws a NullReferenceException here, which ConnectThroughProxy
            // treats like any failed entry.
            if (p_strProxy.Length == 0)
            {
                wp.UseDefaultCredentials = true;
                req.Proxy = wp;
                return wp;
            }
            string strURL;
            if (!p_strProxy.Contains("http://"))
            {
                strURL = "http://" + p_strProxy;
            }
            else
            {
                strURL = p_strProxy;
            }

            // ProxyPort is the instance property, not a parameter, so the port from the current
            // CreateProxy run applies to every address tried.
            if (!string.IsNullOrEmpty(this.ProxyPort) && this.ProxyPort != "80")
            {
                strURL = string.Format("{0}{1}{2}", strURL, ":", this.ProxyPort);
            }
            Uri uneturl = new Uri(strURL);
            wp.Address = uneturl;

            // Unlike SetProxyforAuthentication, there is no NTLM cache here; the credential is
            // sent as it is for any scheme the proxy asks for.
            if (NetCredential != null)
            {
                wp.Credentials = NetCredential;
            }
            // Proxy server we are connecting to
            req.Proxy = wp;

            try
            {
                // Every caller in this class passes true, so the final return after this block is
                // only reached by callers that skip the test.
                if (p_blnIsCheck)
                {
                    trace.AppendLine("Start testing proxy info using HttpWebResponse in WorkspaceProvider.SetProxy()");
                    // Returns a response from an Internet resource
                    HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                    trace.AppendLine("Got response from the proxy request with status code:" + Convert.ToString(response.StatusCode) + " and description: " + Convert.ToString(response.StatusDescription));
                    string strXMLDocument = this.getXMLDocumentFromResponse(response);
                    trace.AppendLine("Got XML response" + strXMLDocument + " Returning the proxy");
                    trace.AppendLine("End testing proxy info using HttpWebResponse in WorkspaceProvider.SetProxy()");
                    response.Close();
                    return wp;
                }
            }
            catch (WebException webException)
            {
                // Reset before rethrowing, so ConnectThroughProxy's loop never sees a stale true
                // from this failed attempt.
                this.IsProxyConnected = false;
                this.WriteExceptionDetails(trace, webException, 1);
                trace.AppendLine(string.Format("WebException = {0} in WorkspaceProvider.SetProxy()", webException.Message));
                throw new Exception(webException.Message);
            }
            catch (Exception exception)
            {
                this.IsProxyConnected = false;
                this.WriteExceptionDetails(trace, exception, 1);
                trace.AppendLine(string.Format("Exception = {0} in WorkspaceProvider.SetProxy()", exception.Message));
                throw new Exception(exception.Message);
            }
            // Returns the configured proxy untested when the check flag is false.
            return wp;
        }

        /// <summary>
        /// Asks WinHTTP to evaluate the PAC file at PacUri for the destination URL and returns the
        /// resulting proxy string, or null when the call fails. Both the flags and the outcome are
        /// traced.
        /// </summary>
        private string GetProxyForUrlUsingPac(string DestinationUrl, string PacUri)
        {
            trace.AppendLine(string.Format("Start getting pacfile '{0}' from URL '{1}'.", PacUri, DestinationUrl));
            // A session handle is needed for WinHttpGetProxyForUrl; it is closed right after the
            // lookup, whatever the result.
            IntPtr intptrHandle = Win32Api.WinHttpOpen("User", 0, System.IntPtr.Zero, System.IntPtr.Zero, 0);
            Win32Api.WINHTTP_AUTOPROXY_OPTIONS autoProxyOptions = new Win32Api.WINHTTP_AUTOPROXY_OPTIONS();
            Win32Api.WINHTTP_PROXY_INFO proxyInfo = new Win32Api.WINHTTP_PROXY_INFO();

            // These flag values set how WinHTTP finds and runs the script; lpszAutoConfigUrl
            // supplies the PAC address to use.
            autoProxyOptions.dwFlags = 0x00010002;
            autoProxyOptions.dwAutoDetectFlags = 0x00000001 | 0x00000002;
            autoProxyOptions.lpszAutoConfigUrl = PacUri;
            // Both structures are passed by reference; on success, proxyInfo.lpszProxy receives
            // the proxy list.
            bool blnSuccess = Win32Api.WinHttpGetProxyForUrl(intptrHandle, DestinationUrl, ref autoProxyOptions, ref proxyInfo);
            trace.AppendLine(string.Format("IsSuccess = {0}", System.Convert.ToString(blnSuccess)));
            Win32Api.WinHttpCloseHandle(intptrHandle);

            // The failure branch traces the field anyway, then returns null, so the caller sees no
            // proxy.
            if (blnSuccess)
            {
                trace.AppendLine(string.Format("ProxyInfo.lpszProxy = {0}", System.Convert.ToString(proxyInfo.lpszProxy)));
                return proxyInfo.lpszProxy;
            }
            else
            {
                trace.AppendLine(string.Format("ProxyInfo.lpszProxy = {0}", System.Convert.ToString(proxyInfo.lpszProxy)));
                return null;
            }
        }

        /// <summary>
        /// Always true, so DoProxyCheck's main block always runs.
        /// </summary>
        private bool Validation()
        {
            return true;
        }

        /// <summary>
        /// StringBuilder trace for writing Exception details in the Trace file
        /// </summary>
        /// <param name="messageBuilder"></param>
        /// <param name="exception"></param>
        /// <param name="level"></param>
        protected void WriteExceptionDetails(StringBuilder messageBuilder, Exception exception, int level)
        {
            // Writes the exception's type, message, stack trace, source and target site at the
            // given tab depth, then its Data entries one level deeper, then recurses into the
            // inner exception one level deeper. Callers start at 1, so top-level labels get one
            // tab and inner exceptions two.
            var nextLevel = level + 1;
            // Each label line ends in "\r\n" regardless of platform, matching the other log text.
            messageBuilder.AppendFormat("{0}ExceptionType: '{1}'\r\n", Indent(level), exception.GetType().Name);
            messageBuilder.AppendFormat("{0}ExceptionMessage: '{1}'\r\n", Indent(level), EnsureIndentation(exception.Message, level));
            messageBuilder.AppendFormat("{0}StackTrace: '{1}'\r\n", Indent(level), EnsureIndentation(exception.StackTrace, level));
            messageBuilder.AppendFormat("{0}Source: '{1}'\r\n", Indent(level), EnsureIndentation(exception.Source, level));
            messageBuilder.AppendFormat("{0}TargetSite: '{1}'\r\n", Indent(level), EnsureIndentation(exception.TargetSite, level));

            // Data keys are cast to String, so a non-string key makes the cast throw an
            // InvalidCastException.
            if (exception.Data != null && exception.Data.Count > 0)
            {
                messageBuilder.AppendLine(Indent(level) + "Additional Data:");

                // Each entry is written by WriteAdditionalExceptionData at nextLevel; an entry
                // whose value is itself an exception recurses two levels below the current one.
                foreach (var key in exception.Data.Keys)
                {
                    WriteAdditionalExceptionData(level, messageBuilder, exception, (String)key, nextLevel);
                }
            }

            // Recursion follows the whole inner-exception chain, one tab deeper each time, and
            // ends at the first null InnerException.
            if (exception.InnerException != null)
            {
                messageBuilder.AppendLine(Indent(level) + "------------------------------------------------------------");
                messageBuilder.AppendLine(Indent(level) + "Inner exception:");
                messageBuilder.AppendLine(Indent(level) + "------------------------------------------------------------");
                WriteExceptionDetails(messageBuilder, exception.InnerException, nextLevel);
            }
        }

        /// <summary>
        /// Returns that many tab characters; zero or a negative level gives an empty string.
        /// </summary>
        private string Indent(int indentationLevel)
        {
            var indentationBuilder = new StringBuilder();
            for (var i = 0; i < indentationLevel; i++)
            {
                indentationBuilder.Append("\t");
            }
            return indentationBuilder.ToString();
        }

        /// <summary>
        /// Continuation lines of a multi-line value get one more tab than the label. At level 1, a
        /// stack trace's second line starts with two tabs, so it sits under its "StackTrace:"
        /// label.
        /// </summary>
        private string EnsureIndentation(object obj, int indentationLevel)
        {
            if (obj == null)
            {
                return string.Empty;
            }

            // Only "\n" is searched, so a "\r\n" line break keeps its "\r" before the new
            // indentation.
            return obj.ToString().Replace("\n", "\n" + Indent(indentationLevel + 1));
        }

        /// <summary>
        /// Writes one Data entry. A null value is skipped, an exception value is expanded in full,
        /// and anything else is written as 'key' : 'value' at nextLevel.
        /// </summary>
        private void WriteAdditionalExceptionData(int level, StringBuilder messageBuilder, Exception exception, string key, int nextLevel)
        {
            var value = exception.Data[key];
            if (value != null)
            {
                // Exceptions stored in Data get the full recursive dump, not just their ToString
                // text.
                var innerException = value as Exception;
                if (innerException != null)
                {
                    messageBuilder.AppendFormat("{0}{1} is an exception. Exception Details:\r\n", Indent(nextLevel), key);
                    WriteExceptionDetails(messageBuilder, innerException, nextLevel + 1);
                }
                else
                {
                    messageBuilder.AppendFormat("{0}'{1}' : '{2}'\r\n", Indent(nextLevel), key, EnsureIndentation(value, level));
                }
            }
        }

        /// <summary>
        /// Creates the file on first use and appends afterwards, one WriteLine per call. Write
        /// errors are swallowed, so logging never interrupts a proxy check. The writer is flushed
        /// and closed in every case.
        /// </summary>
        private void WriteLog(string str, string filePath)
        {
            // Lock log file and write content.
            StreamWriter streamWriter = null;
            // An empty path disables logging entirely.
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    if (LongPaths.File.Exists(filePath) == false)
                    {
                        streamWriter = LongPaths.File.CreateStreamWriter(filePath);
                    }
                    else
                    {
                        streamWriter = LongPaths.File.AppendText(filePath);
                    }

                    streamWriter.WriteLine(str);
                }
                catch (Exception)
                {
                    //it has happened some times that occurs error when try to write the log file.
                }
                finally
                {
                    // Skipped when creating the writer failed, in which case nothing was opened.
                    if (streamWriter != null)
                    {
                        streamWriter.Flush();
                        streamWriter.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fixed path: the roaming application data folder, a fixed subfolder and
        /// "ProxyLogs.txt". The folder is not created here.
        /// </summary>
        private String GetLogFilePath()
        {
            String strApplicationPath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(
                                                    Environment.GetFolderPath(
                                                                    Environment.SpecialFolder.ApplicationData), "NorroVex");
            string strFilePath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(strApplicationPath, "ProxyLogs.txt");
            return strFilePath;
        }

        /// <summary>
        /// Clears the dictionary-driven properties to empty strings so that the next CreateProxy
        /// run starts clean; CreateProxy sets only the keys it finds, so stale values would
        /// otherwise carry over.
        /// </summary>
        private void cleanUpOldValues()
        {
            this.PacFileAddress = string.Empty;
            this.AuthenticationType = string.Empty;
            this.AuthenticationType = string.Empty;
            this.ProxyPort = string.Empty;
            this.ProxyId = string.Empty;
            this.ProxyPassword = string.Empty;
            this.ProxyDomain = string.Empty;
            this.ProxyIP = string.Empty;
            this.ProxySetting = string.Empty;
        }
        #endregion "---Private Methods Section Ends---"
    }

    /// <summary>
    /// Entity for holding proxy server and end point url information
    /// </summary>
    public class ProxySettings
    {

        /// <summary>
        /// Plain data holder. DoProxyCheck fills it, and GetProxySettings turns its flags into
        /// dictionary entries.
        /// </summary>
        public ProxySettings()
        {
        }

        /// <summary>
        /// Checked first in GetProxySettings; when true, the Default route is used and the other
        /// route flags are ignored.
        /// </summary>
        public bool UseIESettings
        {
            get;
            set;
        }

        public bool AutomaticProxy
        {
            get;
            set;
        }

        public string AutomaticProxyURL
        {
            get;
            set;
        }

        /// <summary>
        /// Selects the WinHTTP lookup in GetProxyFromPACFileAtRunTime, but only when ReadingFromPAC
        /// is false.
        /// </summary>
        public bool Win32Api
        {
            get;
            set;
        }

        /// <summary>
        /// When true, GetProxyFromPACFileAtRunTime downloads the PAC file and evaluates it locally,
        /// taking priority over Win32Api.
        /// </summary>
        public bool ReadingFromPAC
        {
            get;
            set;
        }

        /// <summary>
        /// Takes effect only when neither UseIESettings nor AutomaticProxy is set.
        /// </summary>
        public bool ManualProxy
        {
            get;
            set;
        }

        /// <summary>
        /// Basic and NTML are checked in that order, and only for a manual proxy; at most one
        /// dictionary entry results.
        /// </summary>
        public bool  Basic
        {
            get;
            set;
        }

        public bool NTML
        {
            get;
            set;
        }

        public string ProxyIP
        {
            get;
            set;
        }

        public string ProxyPort
        {
            get;
            set;
        }

        /// <summary>
        /// Used only when Authenticated is false; it adds a marker entry that CreateProxy does not
        /// read.
        /// </summary>
        public bool UnAuthenticated
        {
            get;
            set;
        }

        public bool Authenticated
        {
            get;
            set;
        }

        public string ProxyID
        {
            get;
            set;
        }

        public string ProxyPassword
        {
            get;
            set;
        }

        public string ProxyDomain
        {
            get;
            set;
        }

        /// <summary>
        /// Target URL for every test request; CreateProxy copies it into the instance property that
        /// the PAC lookup reads.
        /// </summary>
        public string EndPointURL
        {
            get;
            set;
        }
    }
}
