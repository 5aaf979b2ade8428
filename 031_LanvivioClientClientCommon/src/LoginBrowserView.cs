/*
 * Shows a sign-in page in a WebView2 control on a top-most form and captures session cookies once
 * sign-in succeeds. A constructor prefixes the URL with a scheme if needed, loads a saved device
 * token for a given email, builds proxy arguments, creates the control and starts InitBrowser.
 * InitBrowser creates the browser environment, clears cookies and navigates. At the first
 * navigation start, startup scripts seed the page's localStorage with email and token. Each
 * completed navigation removes them, reads values back and collects cookies. A session cookie
 * makes the form save the email and close itself.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.ClientCommon
{
    public class LoginBrowserView : Form
    {
        /// <summary>
        /// Created by each constructor rather than by InitializeComponent; its CoreWebView2 is
        /// usable only after Initialize has finished.
        /// </summary>
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;


        /// <summary>
        /// Seeds the page when given; when empty it may be filled from the page's localStorage
        /// after a navigation completes.
        /// </summary>
        public string emailAddress { get; set; }
        /// <summary>
        /// These three hold cookie values found after each completed navigation, matched by name
        /// without regard to case; they stay empty until found.
        /// </summary>
        public string IAM_Token = string.Empty;
        public string Connect_Sid = string.Empty;
        public string SSOGlobalSessionId = string.Empty;

        private string loginUrl = string.Empty;
        /// <summary>
        /// Ensures the startup scripts are registered only once, at the first navigation start that
        /// has an email.
        /// </summary>
        private bool isEmailSet;
        /// <summary>
        /// Pending registrations whose result strings are the script ids needed to remove the
        /// scripts again.
        /// </summary>
        private Task<string> emailScriptTask;
        private Task<string> deviceTokenScriptTask;
        /// <summary>
        /// Used both as CreationProperties and in CoreWebView2Environment.CreateAsync, so the two
        /// settings agree.
        /// </summary>
        private string webView2RuntimeCache = string.Empty;
        private string userDataFolder = string.Empty;
        /// <summary>
        /// Extra browser command-line arguments built by SetupProxyServer; empty adds none.
        /// </summary>
        private string proxyString = string.Empty;

        /// <summary>
        /// Loaded from UsernameStorage for the given email or read back from localStorage, then
        /// saved with the email once sign-in succeeds.
        /// </summary>
        public string DeviceToken = string.Empty;
        public LoginBrowserView(string loginUrl, string emailAddress)
        {
            try

            {
                webView2RuntimeCache = CommonUtilities.GetWebView2RuntimePath();
                userDataFolder = BusinessConfiguration.GetLocalStorageILClientPath();
                // Hands the two folder paths to the same handler that receives real errors.
                ILCException.HandleException(new Exception($"LoginBrowserView: WebView2 Runtime Folder = {webView2RuntimeCache}" + Environment.NewLine + $"LoginBrowserView: WebView2 Data Folder = {userDataFolder}"));

                // The check ignores case and also matches "https"; a bare "host/login" gets the
                // configured scheme and "://" in front.
                if (!loginUrl.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
                {
                    loginUrl = $"{BusinessConfiguration.GetConfigurationValue("URLScheme")}://" + loginUrl;
                }

                this.loginUrl = loginUrl;
                this.emailAddress = emailAddress;
                if (!string.IsNullOrEmpty(this.emailAddress))
                {
                    DeviceToken = GetDeviceToken();
                }
                // Must run before InitBrowser, because Initialize reads proxyString when building
                // the environment options.
                SetupProxyServer();

                webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
                webView21.CreationProperties = new Microsoft.Web.WebView2.WinForms.CoreWebView2CreationProperties() { BrowserExecutableFolder = webView2RuntimeCache, UserDataFolder = userDataFolder };
                webView21.NavigationStarting += webView21_NavigationStarting;
                webView21.NavigationCompleted += webView21_NavigationCompleted;
                webView21.Dock = DockStyle.Fill;
                InitializeComponent();
                this.Controls.Add(webView21);


                // InitBrowser is async void, so the constructor returns before the browser is
                // ready, and its errors are handled inside it, never in this catch.
                InitBrowser();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
        }

        private async Task Initialize()
        {
            try
            {
                var options = new CoreWebView2EnvironmentOptions();
                // Browser sign-on with the operating system account is enabled or disabled by
                // configuration.
                options.AllowSingleSignOnUsingOSPrimaryAccount = BusinessConfiguration.IsAllowSingleSignOnUsingOSPrimaryAccount();
                options.AdditionalBrowserArguments = proxyString;

                ILCException.HandleException(new Exception($"WebView2 Proxy Setup String = {proxyString} options.AllowSingleSignOnUsingOSPrimaryAccount = {options.AllowSingleSignOnUsingOSPrimaryAccount.ToString()}"));


                // The environment must exist before EnsureCoreWebView2Async; after both awaits,
                // webView21.CoreWebView2 can be used.
                var env = await CoreWebView2Environment.CreateAsync(webView2RuntimeCache, userDataFolder, options);
                await webView21.EnsureCoreWebView2Async(env);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Cookies are deleted before navigating, so a session cookie left in the user data folder
        /// cannot make the first completed navigation look like a finished sign-in.
        /// </summary>
        public async void InitBrowser()
        {
            try
            {
                await Initialize();

                webView21.CoreWebView2.CookieManager.DeleteAllCookies();
                // With an empty URL the browser is ready but nothing loads, and the form stays
                // open until the user closes it.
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
                if (isEmailSet == false && !string.IsNullOrEmpty(emailAddress))
                {
                    // The registration is stored, not awaited, so navigation is not held up.
                    // EscapeScriptValue keeps a quote or backslash in the value from ending the
                    // JavaScript string literal.
                    emailScriptTask = webView21.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync($"javascript:localStorage.setItem(\"loginEmail\",\"{EscapeScriptValue(emailAddress)}\")");
                    if (!string.IsNullOrEmpty(DeviceToken))
                    {
                        deviceTokenScriptTask = webView21.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync($"javascript:localStorage.setItem(\"deviceToken\",\"{EscapeScriptValue(DeviceToken)}\")");
                    }


                    // Set even when no token script was added, so neither script is registered
                    // again on later navigations.
                    isEmailSet = true;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Awaits the registration to get its id; a null task, meaning never registered or already
        /// taken, does nothing.
        /// </summary>
        private async Task RemoveStartupScript(Task<string> scriptTask)
        {
            if (scriptTask != null)
            {
                webView21.CoreWebView2.RemoveScriptToExecuteOnDocumentCreated(await scriptTask);
            }
        }

        /// <summary>
        /// Makes a value fit inside a JavaScript string literal; null becomes empty. For example,
        /// a"b\c becomes a\"b\\c. U+2028 and U+2029 are escaped because JavaScript treats them as
        /// line terminators.
        /// </summary>
        private static string EscapeScriptValue(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var builder = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': builder.Append("\\\\"); break;
                    case '"': builder.Append("\\\""); break;
                    case '\'': builder.Append("\\'"); break;
                    case '<': builder.Append("\\u003c"); break;
                    default:
                        if (c < 0x20 || c == '\u2028' || c == '\u2029')
                        {
                            builder.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Without an email there is no token lookup and no seeding; both values can only be read
        /// back from the page after navigation.
        /// </summary>
        public LoginBrowserView(string loginUrl)
        {
            try
            {

                webView2RuntimeCache = CommonUtilities.GetWebView2RuntimePath();
                userDataFolder = BusinessConfiguration.GetLocalStorageILClientPath();

                if (!loginUrl.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
                {
                    loginUrl = $"{BusinessConfiguration.GetConfigurationValue("URLScheme")}://" + loginUrl;
                }
                ILCException.HandleException(new Exception("LoginBrowserView: WebView2 Runtime Folder = " + webView2RuntimeCache +
                                                Environment.NewLine + "LoginBrowserView: WebView2 Data Folder = " + userDataFolder +
                                                Environment.NewLine + "loginUrl = " + loginUrl));

                this.loginUrl = loginUrl;
                SetupProxyServer();
                webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
                webView21.CreationProperties = new Microsoft.Web.WebView2.WinForms.CoreWebView2CreationProperties() { BrowserExecutableFolder = webView2RuntimeCache, UserDataFolder = userDataFolder };
                webView21.NavigationStarting += webView21_NavigationStarting;
                webView21.NavigationCompleted += webView21_NavigationCompleted;
                webView21.Dock = DockStyle.Fill;

                InitializeComponent();
                this.Controls.Add(webView21);

                InitBrowser();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }

        }

        /// <summary>
        /// Stores the email with the current token only when an email is known; failures are
        /// reported but not rethrown, so closing still proceeds.
        /// </summary>
        private void SaveEmailAddress()
        {
            try
            {
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    UsernameStorage.SaveNewUsername(emailAddress, DeviceToken);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }
        /// <summary>
        /// Runs after every completed navigation, redirects during sign-in included, until a
        /// session cookie appears.
        /// </summary>
        private async void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            try
            {

                if (webView21 != null)
                {
                    var emailScript = emailScriptTask;
                    var deviceTokenScript = deviceTokenScriptTask;
                    // The fields are cleared before any await, so a completion that runs while
                    // these awaits are pending finds null and does not remove the same scripts
                    // twice.
                    emailScriptTask = null;
                    deviceTokenScriptTask = null;
                    await RemoveStartupScript(emailScript);
                    await RemoveStartupScript(deviceTokenScript);
                    if (string.IsNullOrEmpty(emailAddress))
                    {
                        // ExecuteScriptAsync returns JSON, so a stored string comes back quoted,
                        // e.g. "\"abc\"", and a missing item as null; the quotes are stripped
                        // below.
                        var email = await webView21.CoreWebView2.ExecuteScriptAsync("javascript:localStorage.getItem(\"loginEmail\")");
                        if (!string.IsNullOrEmpty(email) && string.Compare(email, "null", true) != 0)
                        {
                            // IL-22725 localStorage values have escaped quotes
                            emailAddress = email.Replace("\"", "");
                        }
                    }
                    if (string.IsNullOrEmpty(DeviceToken))
                    {
                        var deviceToken = await webView21.CoreWebView2.ExecuteScriptAsync("javascript:localStorage.getItem(\"deviceToken\")");
                        if (!string.IsNullOrEmpty(deviceToken) && string.Compare(deviceToken, "null", true) != 0)
                        {
                            // IL-22725 localStorage values have escaped quotes
                            DeviceToken = deviceToken.Replace("\"", "");
                        }
                    }

                    // A null URI asks the cookie manager for cookies of every site in this
                    // profile.
                    var Cookies = await webView21.CoreWebView2.CookieManager.GetCookiesAsync(null);
                    if (Cookies != null)
                    {
                        // If a name occurs more than once, the last match wins.
                        Cookies.ForEach(cookie =>
                        {
                           if (string.Compare(cookie.Name, "IL_IAM", true) == 0)
                            {
                                IAM_Token = cookie.Value;
                            }
                            else if (string.Compare(cookie.Name, "connect.sid", true) == 0)
                            {
                                Connect_Sid = cookie.Value;
                            }
                            else if (string.Compare(cookie.Name, "ssoGlobalSessionId", true) == 0)
                            {
                                SSOGlobalSessionId = cookie.Value;
                            }                           
                        });
                    }

                    // Either session cookie counts as signed in; the IAM cookie alone does not
                    // close the form. Close goes through Invoke to run on the form's thread.
                    if (!string.IsNullOrEmpty(Connect_Sid) || !string.IsNullOrEmpty(SSOGlobalSessionId))
                    {
                        SaveEmailAddress();
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            Close();
                        }));

                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
        }
        private void LoginBrowserView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (webView21 != null)
                {
                    // Clears the seeded email and token from the page's storage; the call is not
                    // awaited. If the browser never finished initialising, the resulting exception
                    // is only reported and closing continues.
                    webView21.CoreWebView2.ExecuteScriptAsync("javascript:localStorage.clear()");
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        private void LoginBrowserView_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if(webView21 != null)
                {
                    // The control is disposed here, after closing, rather than in Dispose below.
                    webView21.Dispose();
                }
            }
            catch(Exception ex) { ILCException.HandleException(ex); }
        
        }
        private void SetupProxyServer()
        {
            try
            {
                var noProxy = false;
                var noProxyString = BusinessConfiguration.GetProxySettingConfigValue("NoProxy");
                if (!string.IsNullOrEmpty(noProxyString))
                {
                    bool.TryParse(noProxyString, out noProxy);
                }

                if (noProxy)
                {
                    //check if proxy settings is set to not use proxy IL-21712
                    proxyString = string.Empty;
                }
                else
                {
                    if (!string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("PACFileURL")))
                    {
                        string PACFileURL = BusinessConfiguration.GetProxySettingConfigValue("PACFileURL");
                        Uri parsedUrl;
                        if (Uri.TryCreate(PACFileURL, UriKind.Absolute, out parsedUrl) &&
                                        (parsedUrl.Scheme == Uri.UriSchemeHttp || parsedUrl.Scheme == Uri.UriSchemeHttps))
                        {
                            proxyString = string.Format("--proxy-pac-url={0}", PACFileURL);
                        }

                    }
                    else if (!string.IsNullOrEmpty(BusinessConfiguration.GetProxySettingConfigValue("ProxyIp")))
                    {
                        string proxyServer = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
                        if (!string.IsNullOrEmpty(proxyServer))
                        {
                            proxyString = string.Format("--proxy-server=\"{0}\"", proxyServer);
                        }
                    }
                    if (string.IsNullOrEmpty(proxyString))
                    {
                        //IL-22693
                        proxyString = "--proxy-auto-detect";
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }
        /// <summary>
        /// Returns an empty string when there is no email or the lookup throws, so the constructor
        /// never fails here.
        /// </summary>
        string GetDeviceToken()
        {
            string deviceToken = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    deviceToken = UsernameStorage.RetrieveDeviceTokenForUser(emailAddress);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return deviceToken;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the browser control is disposed in
            // LoginBrowserView_FormClosed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginBrowserView));
            SuspendLayout();
            // 
            // LoginBrowserView
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1108, 702);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "LoginBrowserView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Welcome to Lanvivio";
            TopMost = true;
            FormClosing += new FormClosingEventHandler(LoginBrowserView_FormClosing);
            FormClosed += new FormClosedEventHandler(LoginBrowserView_FormClosed);
            ResumeLayout(false);

        }
        #endregion

     
    }
}
