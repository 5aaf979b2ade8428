/*
 * Shows a browser window for single sign-on and captures the session cookies it sets. The
 * constructor resolves the WebView2 folders, completes the URL scheme and builds proxy arguments.
 * It then starts InitBrowser, which creates the environment from those arguments, clears cookies
 * and navigates. On the first navigation start the email is placed in localStorage. After each
 * completed navigation the cookies are scanned, and the form closes once a connect.sid or
 * ssoGlobalSessionId value appears. Closing clears localStorage and disposes the browser control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Lanvivio.Client.ClientCommon
{	
	public class SSOBrowserView : System.Windows.Forms.Form
	{
        private WebView2 webView21;
        private string loginUrl;
        private string emailAddress;
        /// <summary>
        /// Set once the email has been injected, so the script runs on only one navigation.
        /// </summary>
        private bool isEmailSet = false;
        /// <summary>
        /// Filled from cookies in NavigationCompleted; each keeps the last value seen across
        /// navigations and is exposed as a public field.
        /// </summary>
        public string IAM_Token = string.Empty;
        public string Connect_Sid = string.Empty;
        public string SSOGlobalSessionId = string.Empty;

        private string webView2RuntimeCache = string.Empty;
        private string userDataFolder = string.Empty;
        /// <summary>
        /// Browser command-line arguments for the proxy, built by SetupProxyServer and read by
        /// Initialize.
        /// </summary>
        private string proxyString = string.Empty;



        /// <summary>
        /// Initializes a new instance of the <see cref="SSOBrowserView"/> class.
        /// </summary>
        /// <param name="ssoUrl">The SSO URL.</param>
        /// <exception cref="System.Exception">ssoUrl</exception>
        public SSOBrowserView(string ssoUrl, string emailAddress)
        {
            try
            {
                webView2RuntimeCache = CommonUtilities.GetWebView2RuntimePath();
                userDataFolder = BusinessConfiguration.GetLocalStorageILClientPath();

               

                if (!(ssoUrl.StartsWith("http", StringComparison.InvariantCultureIgnoreCase)))
                {
                    ssoUrl = BusinessConfiguration.GetConfigurationValue("URLScheme") + "://" + ssoUrl;
                }

                // Diagnostic values are logged through the exception handler by wrapping them in
                // an Exception.
                ILCException.HandleException(new Exception("SSOBrowserView: WebView2 Runtime Folder = " + webView2RuntimeCache + Environment.NewLine
                + "SSOBrowserView: WebView2 Data Folder = " + userDataFolder + Environment.NewLine + "ssoUrl = " + ssoUrl));

                loginUrl = ssoUrl;

                if (!string.IsNullOrEmpty(emailAddress))
                {
                    this.emailAddress = emailAddress;
                }

                // Must run before InitBrowser, because Initialize passes proxyString to the
                // environment options.
                SetupProxyServer();


                webView21 = new WebView2();
                // Creation properties use the same runtime and data folders as the explicit
                // environment built in Initialize.
                webView21.CreationProperties = new CoreWebView2CreationProperties()
                {
                    BrowserExecutableFolder = webView2RuntimeCache,
                    UserDataFolder = userDataFolder
              
                };
              
                webView21.NavigationStarting += webView21_NavigationStarting;
                webView21.NavigationCompleted += webView21_NavigationCompleted;
                webView21.Dock = DockStyle.Fill;
             
                InitializeComponent();

                Controls.Add(webView21);
               
                // InitBrowser is async void. The constructor returns before navigation starts, and
                // a later failure is logged there, not passed to the caller.
                InitBrowser();

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            
        }


        /// <summary>
        /// Builds a WebView2 environment from the runtime folder, data folder, proxy arguments and
        /// the OS-account sign-on setting, then binds the control to it. CoreWebView2 is null until
        /// EnsureCoreWebView2Async completes, so InitBrowser awaits this before touching it.
        /// </summary>
        async Task Initialize() 
        {
            try
            {
                CoreWebView2EnvironmentOptions options = new CoreWebView2EnvironmentOptions(null, null, null, false, null);
                options.AllowSingleSignOnUsingOSPrimaryAccount = BusinessConfiguration.IsAllowSingleSignOnUsingOSPrimaryAccount();
                options.AdditionalBrowserArguments = proxyString;
                ILCException.HandleException(new Exception("WebView2 Proxy Setup String = " + proxyString + " options.AllowSingleSignOnUsingOSPrimaryAccount = " + options.AllowSingleSignOnUsingOSPrimaryAccount.ToString()));

                CoreWebView2Environment coreWebView2Environment = await CoreWebView2Environment.CreateAsync(webView2RuntimeCache, userDataFolder, options);
                await webView21.EnsureCoreWebView2Async(coreWebView2Environment);

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Initializes the Browser
        /// </summary>
        public async void InitBrowser()
        {
            try
            {
                await Initialize();
                // Cookies in the data folder persist between runs; clearing them first means the
                // scan after navigation only finds cookies set during this login.
                webView21.CoreWebView2.CookieManager.DeleteAllCookies();
                // An empty URL leaves the browser initialized but blank.
                if (!string.IsNullOrEmpty(loginUrl))
                {
                    webView21.CoreWebView2.Navigate(loginUrl);
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
         
        }


        private void webView21_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            try
            {
            

                if (!isEmailSet)
                {
                    // The email is written into localStorage under loginEmail; the script call is
                    // not awaited.
                    if (!String.IsNullOrEmpty(emailAddress))
                    {
                        webView21.CoreWebView2.ExecuteScriptAsync("javascript:localStorage.setItem(\"loginEmail\",\"" + EscapeScriptString(emailAddress) + "\")");
                        isEmailSet = true;
                    }
                }
               
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
          
            }
          
            
        }

        /// <summary>
        /// Escapes a value for a double-quoted script string. Backslashes are handled first so
        /// those added by later replacements are not doubled: the three characters a, backslash,
        /// quote become a, two backslashes, backslash, quote. Carriage returns, newlines and the
        /// Unicode line and paragraph separators become escape sequences so the value stays on one
        /// script line.
        /// </summary>
        private static string EscapeScriptString(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'")
                .Replace("\r", "\\r").Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
        }

        /// <summary>
        /// Reads every cookie after each completed navigation and keeps the values of three names,
        /// matched case-insensitively. A non-empty connect.sid or ssoGlobalSessionId ends the
        /// login: the email is saved and the form is closed through Invoke on the UI thread. An
        /// IL_IAM cookie alone does not close the form.
        /// </summary>
        private async void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            try
            {
            
                if (webView21 != null)
                {

                    List<CoreWebView2Cookie> cookies = await webView21.CoreWebView2.CookieManager.GetCookiesAsync(null); // null for all cookies

                    cookies?.ForEach(cookie =>
                    {
                        if (String.Compare(cookie.Name, "IL_IAM", true) == 0)
                        {
                            IAM_Token = cookie.Value;
                        }
                        if (String.Compare(cookie.Name, "connect.sid", true) == 0)
                        {
                            Connect_Sid = cookie.Value;
                        }
                        if (String.Compare(cookie.Name, "ssoGlobalSessionId", true) == 0)
                        {
                            SSOGlobalSessionId = cookie.Value;
                        }
                    });

                    if (!string.IsNullOrEmpty(Connect_Sid) || !string.IsNullOrEmpty(SSOGlobalSessionId))
                    {
                        SaveEmailAddress();
                        Invoke(new MethodInvoker(delegate {  Close(); })); 
                    }
                }

               

             }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Disposes the browser control once the form has closed.
        /// </summary>
        private void SSOBrowserView_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (webView21 != null)
                {
                    
                    webView21.Dispose();
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);          
            }
        }

        /// <summary>
        /// Clears the page's localStorage, including the injected email; if the browser never
        /// finished initializing, CoreWebView2 is null and the resulting exception is only logged.
        /// </summary>
        private void SSOBrowserView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (webView21 != null)
                {
                    webView21.CoreWebView2.ExecuteScriptAsync("javascript:localStorage.clear()");
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Stores the email through UsernameStorage with an empty second argument; a failure is
        /// logged, and NavigationCompleted still closes the form.
        /// </summary>
        private void SaveEmailAddress()
        {
            try
            {
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    UsernameStorage.SaveNewUsername(emailAddress, "");
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }



        /// <summary>
        /// Chooses one proxy argument for the browser. NoProxy parsed as true gives no argument; an
        /// unparsable value counts as false. Otherwise a non-empty PACFileURL wins over ProxyIp and
        /// is used only if it is an absolute http or https URI; an invalid PAC URL does not fall
        /// back to ProxyIp. When nothing was chosen, auto-detect is used. For example ProxyIp
        /// proxyhost:8080 gives --proxy-server="proxyhost:8080".
        /// </summary>
        private void SetupProxyServer()
        {
            try
            {
                bool noProxy = false;
                string noProxyConfigValue = BusinessConfiguration.GetProxySettingConfigValue("NoProxy");
                if (!String.IsNullOrEmpty(noProxyConfigValue))
                {
                    Boolean.TryParse(noProxyConfigValue, out noProxy);
                }

                if (noProxy)
                {
                    proxyString = String.Empty;
                }
                else
                {
                    if (!String.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("PACFileURL")))
                    {
                        string pacUri = BusinessConfiguration.GetProxySettingConfigValue("PACFileURL");

                        Uri uriResult;
                        bool validPacFileUri = Uri.TryCreate(pacUri, UriKind.Absolute, out uriResult)
                            && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);

                        if (validPacFileUri)
                        {
                            proxyString = String.Format("--proxy-pac-url={0}",pacUri);
                        } 
                    }
                    else
                    if (!String.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("ProxyIp")))
                    {
                        string proxyIp = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
                        if (!String.IsNullOrEmpty(proxyIp))
                        {
                            proxyString = String.Format("--proxy-server=\"{0}\"", proxyIp);
                        }
                    }

                    if (String.IsNullOrEmpty(proxyString))
                    {
                        proxyString = "--proxy-auto-detect";
                    }
                }
               


            }
            catch (Exception ex)
            {
                // On an error proxyString keeps whatever it held, and Initialize still runs with
                // it.
                ILCException.HandleException(ex);
            }

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; the browser control is disposed in the
            // FormClosed handler.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SSOBrowserView));
            this.SuspendLayout();
            // 
            // SSOBrowserView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1108, 702);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SSOBrowserView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome to Lanvivio";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SSOBrowserView_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SSOBrowserView_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
