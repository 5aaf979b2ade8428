namespace Lanvivio.Client.ClientCommon
{
    using System;
    using System.Runtime.InteropServices;

    #region using

    using Lanvivio.Client.BaseUI;
    using Lanvivio.Client.ClientCommon.UI.Base;
    using Lanvivio.Client.ClientCommon.UserControls;
    using Lanvivio.Client.ClientCommon.WPF.ViewModels;

    #endregion

    /// <summary>
    /// Interaction logic for SSOWebBrowserView.xaml
    /// </summary>
    public partial class SSOWebBrowserView
    {
        #region Private Variables

        /// <summary>
        /// WinInet option code passed to InternetSetOption to end the browser session, so cached
        /// session credentials and session cookies from an earlier sign-in are dropped before the
        /// single sign-on page loads.
        /// </summary>
        private const int InternetOptionEndBrowserSession = 42;
        private readonly SSOWebBrowserViewModel _viewModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SSOWebBrowserView"/> class.
        /// </summary>
        public SSOWebBrowserView()
        {
            this.InitializeComponent();
            this._viewModel = new SSOWebBrowserViewModel();
            // Reset before the first navigation so the first success cookie seen switches the view
            // to the progress animation.
            this._viewModel.IsInitialLoginSuccessful = false;
            // Subscribed before DataContext is set and before Loaded, so the login request raised
            // from Window_Loaded reaches this view.
            this._viewModel.PropertyChanged += this.OnViewModelPropertyChanged;
            this.DataContext = this._viewModel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the global session Id.
        /// </summary>
        /// <value> The global session identifier. </value>
        public string GlobalSessionId { get; set; }

        /// <summary>
        ///  Gets or sets the csf Token.
        /// </summary>
        /// <value> The csf Token. </value>
        public string CsfToken { get; set; }

        /// <summary>
        /// Gets the log prefix
        /// </summary>        
        internal static string LD
        {
            get
            {
                return "[SSO.5]";
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        ///Opens SSO page in the browser.
        /// </summary>
        /// <param name="sender">object Sender</param>
        /// <param name="e">RoutedEventArgs e</param>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The handler is subscribed before the first navigation, so the completion of the
            // sign-in page is never missed.
            this.ssoWebBrowser.DocumentCompleted += this.ssoWebBrowser_DocumentCompleted;
            if (this._viewModel == null)
            {
                return;
            }

            // Navigation is not started directly: DoSSOLogin raises a "DoSSOLoginAction" property
            // change, which OnViewModelPropertyChanged turns into NavigateToSSOUrl.
            this._viewModel.DoSSOLogin();
        }

        /// <summary>
        /// Handles Document completed event of web browser.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        private void ssoWebBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            // Return if GlobalSessionCookie is not empty
            if (!string.IsNullOrEmpty(this.GlobalSessionId))
            {
                return;
            }

            if ((this.ssoWebBrowser == null) || (this.ssoWebBrowser.Document == null))
            {
                return;
            }

            var ssoSessionCompleteUrl = Lanvivio.Common.Utilities.CommonUtilities.SsoSessionCompleteUrl;

            var cookie = this.ssoWebBrowser.Document.Cookie;
            if ((!string.IsNullOrEmpty(cookie)) && (!string.IsNullOrEmpty(ssoSessionCompleteUrl)))
            {
                var ssoCookieName = _viewModel.GetSSOCookieName();
                // Document.Cookie lists cookies as "name=value" pairs separated by ';', so each
                // entry is trimmed of the space after the separator before it is matched.
                var arrCookie = cookie.Split(';');
                if (arrCookie.Length > 0)
                {
                    foreach (var tempCookie in arrCookie)
                    {
                        var temp = tempCookie.Trim();
                        // Matches a cookie whose name starts with the configured name
                        // (case-insensitive) and whose value after the first '=' is exactly "T".
                        // For example, with name "SSOOK", "ssook=T" matches, but "SSOOK=t" does
                        // not.
                        if (temp.StartsWith(ssoCookieName, true, System.Threading.Thread.CurrentThread.CurrentCulture)
                            && ((temp.Substring(temp.IndexOf('=') + 1)) == "T"))
                        {
                            if (!this._viewModel.IsInitialLoginSuccessful)
                            {
                                this.winFormHostForIE.Visibility = System.Windows.Visibility.Collapsed;
                                this.prgProcessing.Visibility = System.Windows.Visibility.Visible;
                                this.prgProcessing.StartAnimate();
                                // Navigating fires DocumentCompleted again for the completion
                                // page, which the URL check below handles. Setting the flag
                                // prevents later documents that still carry the success cookie
                                // from restarting the animation and navigation.
                                this.ssoWebBrowser.Navigate(ssoSessionCompleteUrl);
                                this._viewModel.IsInitialLoginSuccessful = true;
                            }
                        }
                    }
                }
            }

            // This runs on every completed document, including the one that triggered the
            // navigation above. It closes only when the completed page is the session-complete
            // URL.
            if (e.Url.AbsoluteUri.Equals(ssoSessionCompleteUrl, System.StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // If reading the session id fails, the exception is swallowed, GlobalSessionId
                    // stays null and the window still closes, so callers must check for null or
                    // empty.
                    var globalSessionCookie = this.ssoWebBrowser.GlobalSessionID();
                    this._viewModel.GlobalSessionId = globalSessionCookie;
                    this.GlobalSessionId = globalSessionCookie;
                }
                catch (Exception)
                {
                }

                this.Close();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Navigates to SSO webpage.
        /// </summary>
        private void NavigateToSSOUrl()
        {
            string ssoUrl = this._viewModel.GetSSOUrl();
            // With no configured URL nothing is navigated, and the window stays open with an empty
            // browser.
            if (!string.IsNullOrEmpty(ssoUrl))
            {
                // Ends the WinInet session before navigating, so the embedded browser cannot reuse
                // a previous user's session and skip the sign-in page. The return value is
                // ignored, so navigation goes ahead even if the call fails.
                InternetSetOption(IntPtr.Zero, InternetOptionEndBrowserSession, IntPtr.Zero, 0);
                this.ssoWebBrowser.Navigate(ssoUrl);
            }
        }

        /// <summary>
        /// Handle model related changes 
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Args</param>
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // This string must match the name raised by SSOWebBrowserViewModel.DoSSOLogin. A
                // mismatch would silently leave the browser blank.
                case "DoSSOLoginAction":
                    {
                        this.NavigateToSSOUrl();
                        break;
                    }

                default:
                    break;
            }
        }

        #endregion

        #region Win API

        /// <summary>
        /// The option is used when shared instances of WinInet must delete the session credential, causing future
        ///  requests that may use the session (the credentials cannot be cached elsewhere) to require re-authentication.
        /// </summary>
        /// <param name="hInternet">Handle to an HTTP session.</param>
        /// <param name="dwOption">Internet option to set.</param>
        /// <param name="lpBuffer">Pointer to a buffer containing the option specified in dwOption. </param>
        /// <param name="lpdwBufferLength">Size of the buffer pointed to by lpBuffer.</param>
        /// <returns>If the function succeeds, the function returns TRUE.</returns>
        [DllImport("wininet.dll", EntryPoint = "InternetSetOption", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        #endregion
    }
}
