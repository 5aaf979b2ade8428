/*
 * Supplies the SSO address and cookie name from shared configuration, and handles a DoLoginAction
 * property change by turning off the login flag.
 */
using System.ComponentModel;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon.UI.Base.ViewModel;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.ClientCommon.UI.Base.Presenters
{

    /// <summary>
    /// SSO Web Browser Presenter.
    /// </summary>
    public class SSOWebBrowserPresenter
    {
        #region Private Variables
        private ISSOWebBrowserViewModel viewModel;
        private bool _isLoginSuccessful;
        private IView view;
        #endregion

        #region Constructor
        public SSOWebBrowserPresenter()
        {
        }
        #endregion

        #region Events
        /// <summary>
        /// Invokes DoLogin
        /// </summary>
        private void DoLogin()
        {
            // Writes through the interface, so the view model decides how the change reaches bound
            // controls.
            this.viewModel.IsLoginEnabled = false;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the log prefix
        /// </summary>        
        internal static string LD
        {
            get
            {
                return "[SSO.2]";
            }
        }

        #endregion

        private void MViewPropertyChanged(object sender,PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                // Only this exact, case-sensitive name is handled; other property changes are
                // ignored.
                case "DoLoginAction":
                    DoLogin();
                    break;
            }
        }

        public string GetSSOUrl()
        {
            // Returned unchanged; NavigateToSSOUrl skips navigation when it is null or empty.
            return BusinessConfiguration.GetSSOURL;
        }

        public string GetSSOCookieName()
        {
            // After each page load, this name is matched as a case-insensitive prefix of every
            // cookie.
            return CommonUtilities.SsoCookieName;
        }
    }
}
