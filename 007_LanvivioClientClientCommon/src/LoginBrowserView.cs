/*
 * Hosts a login web page in an embedded Chromium browser form and, after each finished navigation,
 * reads session cookies into public fields for the caller to pick up. The two argument-taking
 * constructors set up file logging, build an engine from options, apply proxy settings through
 * SetupProxyServer, create a browser, navigate to the login URL and dock the view into the form.
 * The navigation handler first exchanges a per-user device token between page local storage and
 * UsernameStorage, then scans the cookie store and closes the form once a session cookie appears.
 * Closing clears local storage, and the FormClosed handler disposes the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms; 

using DotNetBrowser.WinForms;
using System.Diagnostics;

using Lanvivio.Common.Utilities;

using DotNetBrowser.Engine;
using DotNetBrowser.Handlers;
using DotNetBrowser.Logging;
using DotNetBrowser.Browser;
using DotNetBrowser.Net.Handlers;
using DotNetBrowser.Net.Proxy;
using DotNetBrowser.Cookies;
using DotNetBrowser.Chromium;
using DotNetBrowser.Navigation;
using DotNetBrowser.Navigation.Events;


namespace Lanvivio.Client.ClientCommon
{
    public partial class LoginBrowserView : Form
    {
        private BrowserView webView;
        private IBrowser browser;
        /// <summary>
        /// Owns the default profile whose proxy, authentication handler and cookie store are used
        /// below; it is disposed in LoginBrowserView_FormClosed.
        /// </summary>
        private IEngine engine;
        /// <summary>
        /// These three results start empty and are filled only from matching cookies in
        /// Navigation_NavigationFinished, so a caller reading them after the form closes gets empty
        /// strings for any cookie that never appeared.
        /// </summary>
        public string IAM_Token=string.Empty;
        public string Connect_Sid=string.Empty;
        public string SSOGlobalSessionId = string.Empty;
        string loginUrl = string.Empty;
        public string emailAddress { get; set; }
        /// <summary>
        /// Loaded from UsernameStorage when an email is given, or taken from page local storage
        /// during navigation, and written back through SetDeviceToken.
        /// </summary>
        public string DeviceToken = string.Empty;

        /// <summary>
        /// Only builds the designer layout: no engine or browser is created, so engine stays null,
        /// FormClosed skips disposal and no navigation handler is ever attached.
        /// </summary>
        public LoginBrowserView()
        {
            InitializeComponent();
        }

        public LoginBrowserView(string loginUrl, string emailAddress)
        {



            // A new GUID per instance gives each form its own log file name;
            // LoggerProvider.Instance is shared, so the most recently constructed form decides
            // where output goes.
            string logFileName = string.Format("DotNetBrowser-{0}.txt", Guid.NewGuid());

            LoggerProvider.Instance.Level = SourceLevels.All;
            LoggerProvider.Instance.FileLoggingEnabled = true;

            LoggerProvider.Instance.OutputFile = LongPaths.Path.Combine(CommonUtilities.GetPlatformLogFilesFolder(), logFileName);
             
            this.loginUrl = loginUrl;
            this.emailAddress = emailAddress;
            // The device token is looked up only for a non-empty email; GetDeviceToken falls back
            // to an empty string.
            if (!string.IsNullOrEmpty(this.emailAddress))
            {
                DeviceToken = GetDeviceToken();
            }
            webView = new BrowserView { Dock = DockStyle.Fill };

            string chromiumPath = CommonUtilities.GetDotnetBrowserCachePath(ChromiumInfo.Version.ToString());
          
            var engineOptionsb = new EngineOptions.Builder
            {
                LicenseKey = CommonUtilities.GetDotNetBrowserControlLicense(),
                BinariesExtractionOptions = new BinariesExtractionOptions(false, null),
                SandboxDisabled = true,
                ChromiumDirectory = chromiumPath,
                RenderingMode = RenderingMode.OffScreen

            };

            
            // The engine must exist before SetupProxyServer and CreateBrowser, because proxy and
            // authentication settings are applied to its default profile, which the browser then
            // uses.
            engine = EngineFactory.Create(engineOptionsb.Build());
            
            SetupProxyServer();
            
            browser = engine.CreateBrowser();
            browser.Settings.LocalStorageEnabled = true;
            webView.InitializeFrom(browser);
            browser.Navigation.LoadStarted += new EventHandler<LoadStartedEventArgs>(Navigation_LoadStarted);
            browser.Navigation.LoadUrl(loginUrl);
            browser.Navigation.NavigationFinished += new EventHandler<NavigationFinishedEventArgs>(Navigation_NavigationFinished);
            // InitializeComponent runs after the browser is built, so the docked webView is added
            // on top of the designer's form settings.
            InitializeComponent();
            this.Controls.Add(webView);

        }

        /// <summary>
        /// Picks the proxy in priority order: PAC URL, then explicit proxy IP, then system
        /// settings. A PAC value that is not an absolute http or https URI, such as a plain file
        /// path, fails the check and no proxy setting is assigned in that branch. Any exception in
        /// this method leaves the system proxy in place.
        /// </summary>
        private void SetupProxyServer()
        {
            try
            {
                if (!string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("PACFileURL")))
                {
                    string pacURL = BusinessConfiguration.GetProxySettingConfigValue("PACFileURL");
                    Uri pacUri;
                    if (Uri.TryCreate(pacURL, UriKind.Absolute, out pacUri) && (pacUri.Scheme == Uri.UriSchemeHttp || pacUri.Scheme == Uri.UriSchemeHttps))
                    {
                        engine.Profiles.Default.Proxy.Settings = new PacProxySettings(pacURL);
                    }
                }
                else if (!string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("ProxyIp")))
                {
                    string proxyIP = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
                    engine.Profiles.Default.Proxy.Settings = new CustomProxySettings(proxyIP, "");
                }
                else //By default go with the proxy server setting across the system
                {
                    engine.Profiles.Default.Proxy.Settings = new SystemProxySettings();
                }

                // Credentials are attached only when both an ID and a password are configured; the
                // stored password is decrypted with DPAPI first.
                if (!string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("ProxyID")) &&
                    !string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("ProxyPassword")))
                {
                    string proxyId = BusinessConfiguration.GetProxySettingConfigValue("ProxyID");
                    string proxyPwd = string.Empty;
                    CommonUtilities.DPAPIDecryptValue(BusinessConfiguration.GetProxySettingConfigValue("ProxyPassword"), ref proxyPwd);
                    
                    // The handler answers every authentication request with the same ID and
                    // password, which are captured in the closure when this method runs.
                    engine.Profiles.Default.Network.AuthenticateHandler = new Handler<AuthenticateParameters, AuthenticateResponse>(p =>
                    {

                        return AuthenticateResponse.Continue(proxyId, proxyPwd);

                    });

                }
            }
            catch
            {
                engine.Profiles.Default.Proxy.Settings = new SystemProxySettings();
            }
        }

        void Navigation_LoadStarted(object sender, LoadStartedEventArgs e)
        {

        }
       
        

        /// <summary>
        /// Same setup as the email constructor, but with no email the device token starts empty and
        /// the local storage steps in the navigation handler that need an email are skipped.
        /// </summary>
        public LoginBrowserView(string loginUrl)
        {

            string logFileName = string.Format("DotNetBrowser-{0}.txt", Guid.NewGuid());

            LoggerProvider.Instance.Level = SourceLevels.All;
            LoggerProvider.Instance.FileLoggingEnabled = true;

            LoggerProvider.Instance.OutputFile = LongPaths.Path.Combine(CommonUtilities.GetPlatformLogFilesFolder(), logFileName);
 
            this.loginUrl = loginUrl;
            webView = new BrowserView { Dock = DockStyle.Fill };

            // Initialize the engine.
            string chromiumPath = CommonUtilities.GetDotnetBrowserCachePath(
            ChromiumInfo.Version.ToString());

            var engineOptionsb = new EngineOptions.Builder
            {
                LicenseKey = CommonUtilities.GetDotNetBrowserControlLicense(),
                BinariesExtractionOptions = new BinariesExtractionOptions(false, null),
                SandboxDisabled = true,
                ChromiumDirectory = chromiumPath,
                RenderingMode = RenderingMode.OffScreen

            };


            engine = EngineFactory.Create(engineOptionsb.Build());

            SetupProxyServer();
            
            browser = engine.CreateBrowser();
            browser.Settings.LocalStorageEnabled = true;
            webView.InitializeFrom(browser);
            browser.Navigation.LoadStarted += new EventHandler<LoadStartedEventArgs>(Navigation_LoadStarted);
            browser.Navigation.LoadUrl(loginUrl);

            browser.Navigation.NavigationFinished += new EventHandler<NavigationFinishedEventArgs>(Navigation_NavigationFinished);
            InitializeComponent();
            this.Controls.Add(webView);

        }

        /// <summary>
        /// Returns an empty string when there is no email or when the lookup throws.
        /// </summary>
        private string GetDeviceToken()
        {
            string deviceToken = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    deviceToken = UsernameStorage.RetrieveDeviceTokenForUser(emailAddress);
                }
            }
            catch
            {
            }
            return deviceToken;
        }


        /// <summary>
        /// Persists the email and token pair only when both are non-empty; failures are ignored.
        /// </summary>
        private void SetDeviceToken()
        {
            try
            {
                if (!string.IsNullOrEmpty(emailAddress) && !string.IsNullOrEmpty(DeviceToken))
                {
                    UsernameStorage.SaveNewUsername(emailAddress, DeviceToken);
                }
            }
            catch
            {
            }
        }

        [STAThread]
        void Navigation_NavigationFinished(object sender, NavigationFinishedEventArgs e)
        {
            try
            {
                // Local storage is seeded only when the finished URL equals loginUrl, compared
                // case-insensitively, so later pages in the flow are not overwritten with the
                // caller's email.
                if (string.Compare(e.Url, loginUrl, true) == 0 && !string.IsNullOrEmpty(emailAddress))
                {
                    browser.MainFrame.LocalStorage["loginEmail"] = emailAddress;
                    if (!string.IsNullOrEmpty(DeviceToken))
                    {
                        browser.MainFrame.LocalStorage["deviceToken"] = DeviceToken;
                    }
                }
            }
            catch
            {
            }

            try
            {
                // With no token known yet, the one the page stored is adopted and persisted under
                // the current email.
                if (string.IsNullOrEmpty(DeviceToken))
                {
                    if (browser.MainFrame != null && browser.MainFrame.LocalStorage != null && browser.MainFrame.LocalStorage["deviceToken"] != null)
                    {
                        DeviceToken = browser.MainFrame.LocalStorage["deviceToken"];
                        SetDeviceToken();
                    }
                }
            }
            catch
            {
            }

            try
            {
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    if (browser.MainFrame != null && browser.MainFrame.LocalStorage != null && browser.MainFrame.LocalStorage["loginEmail"] != null)
                    {
                        string storedEmail = browser.MainFrame.LocalStorage["loginEmail"];
                        if (!string.IsNullOrEmpty(storedEmail) && string.Compare(emailAddress, storedEmail, true) != 0)
                        {
                            DeviceToken = browser.MainFrame.LocalStorage["deviceToken"];
                            emailAddress = storedEmail;
                            SetDeviceToken();
                        }
                    }
                    else if (browser.MainFrame != null && browser.MainFrame.LocalStorage != null && browser.MainFrame.LocalStorage["deviceToken"] != null)
                    {
                        string storedDeviceToken = browser.MainFrame.LocalStorage["deviceToken"];
                        if (!string.IsNullOrEmpty(storedDeviceToken) && string.Compare(DeviceToken, storedDeviceToken, true) != 0)
                        {
                            DeviceToken = browser.MainFrame.LocalStorage["deviceToken"];
                            SetDeviceToken();
                        }
                    }
                }
            }
            catch
            {
            }

            List<Cookie> CookieList;
            // Result blocks until the asynchronous cookie read completes, so this handler waits
            // for the full cookie list.
            CookieList = this.engine.Profiles.Default.CookieStore.GetAllCookies().Result.ToList<Cookie>();

            
            if (CookieList != null)
            { 
                foreach (Cookie cookieValue in CookieList)
                {
                    if (cookieValue != null)
                    {

                        // Names match case-insensitively; if several cookies share a name, the
                        // last one in the list wins.
                        if (String.Compare(cookieValue.Name, "IL_IAM", true) == 0)
                        {
                            IAM_Token = cookieValue.Value;
                        }
                        else if (String.Compare(cookieValue.Name, "connect.sid", true) == 0)
                        {
                            Connect_Sid = cookieValue.Value;
                        }
                        else if (String.Compare(cookieValue.Name, "ssoGlobalSessionId", true) == 0)
                        {
                            SSOGlobalSessionId = cookieValue.Value;
                        }
                    }
                }
            }
            

            // The form closes only when connect.sid or ssoGlobalSessionId was found; an IL_IAM
            // token alone keeps it open. Invoke runs Close on the thread that owns the form's
            // handle, as WinForms requires.
            if (!string.IsNullOrEmpty(Connect_Sid) || !string.IsNullOrEmpty(SSOGlobalSessionId))
            {
                //IL_IAM and connect.sid cookie requires across  domains
                //so login is close browser and exchange  it with authentication controller.
                this.Invoke(new MethodInvoker(() => { this.Close();}));
            }
                
        }

        /// <summary>
        /// Clearing local storage on close removes the email and token from page storage; the
        /// values remain in the public fields and in UsernameStorage.
        /// </summary>
        private void LoginBrowserView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (browser != null && browser.MainFrame != null && browser.MainFrame.LocalStorage != null)
                {
                    browser.MainFrame.LocalStorage.Clear();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposal happens after close so the cookie fields have already been filled; engine is
        /// null for the parameterless constructor, hence the check.
        /// </summary>
        private void LoginBrowserView_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (this.engine != null)
                {
                    this.engine.Dispose();
                }
            }
            catch
            {
            }
        }
    }
}
