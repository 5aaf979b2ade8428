/*
 * Defines what a login pop-up window must offer. Events are raised when the user loads, validates
 * or submits the form. Methods let a caller set the form up, show field errors and open follow-up
 * dialogs. Properties carry the user ID, the remember-me choice, proxy settings and language both
 * ways. The password fields, SelectedLanguage and DeviceFingerPrint can only be read, and
 * ForceRememberMe can only be written.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
    public interface ILoginPopUp
    {
		#region Events 

        event EventHandler<LoginCredEventArgs> InitLogin;
        event EventHandler<EventArgs> LoginLoad;
        event EventHandler<StatusEventArgs> ValidateSaveProxySettings;
        event EventHandler<EventArgs> DoLogin;
        event EventHandler<EventArgs> DoInitialLogin;
        event EventHandler<EventArgs> Cancel;
        event EventHandler<EventArgs> LanguageSelected;
        event EventHandler<StatusEventArgs> ValidateLoginFields;
        event EventHandler<StatusEventArgs> ValidateInitialEmail;

		#endregion

		#region Methods

        void EnableLoginControls(bool enable);
        void ShowLogin();
        void InitLoginForm(bool allowRememberMe, bool isRememberMe, bool proxyAuthRequired);
        void UpdateProxyOptionsVisibility();
        void ShowLoginEexception(bool showMessagebox, string msg);
        /// <summary>
        /// These dialogs return a bool to the caller. ShowOverrideLogin also takes the message it
        /// displays.
        /// </summary>
        bool ShowOverrideLogin(string msg);
        bool ShowEULAForm();
        void ShowLoginError(string errorCode);
        bool ShowMultiLoginError();
        /// <summary>
        /// Takes the profile, the country list and the challenge-question list, and hands back the
        /// NewUserForm instance itself rather than a plain result.
        /// </summary>
        NewUserForm ShowNewUserForm(Lanvivio.Common.BusinessObject.UserProfileData userProf, 
					Lanvivio.Common.BusinessObject.Country[] countries, Lanvivio.Common.BusinessObject.ChallengeQuestion[] questions);
		void SetLanguages(string[] languages, string defLanguage);
        void SetCulture(string culture);
        
        /// <summary>
        /// Each field-error method takes the tooltip and the message as separate strings, unlike
        /// the single-string versions in ILoginView.
        /// </summary>
        void ShowUserIDError(string toolTip, string error);
        void ShowPasswordError(string toolTip, string error);
        void ShowAutoProxyError(string toolTip, string error);
        void ShowManualProxyError(string toolTip, string error);
        void ShowManualPortError(string toolTip, string error);
        void ShowProxyIDError(string toolTip, string error);
        void ShowProxyPasswordError(string toolTip, string error);

        bool IsWebViewLogin { get; set; }
        Lanvivio.Common.BusinessObject.Sessions GetSSOSessions();
        void ConnectWithSSO();
        void AuthViaCentralLoginPage();
        void HideShowPassword(bool enable);

        #endregion

        #region Properties

        LoginMode LoginMode { get; set; }
        /// <summary>
        /// The result type is an enum nested in LoginPopUpPresenter, so this interface depends on
        /// that class.
        /// </summary>
        LoginPopUpPresenter.eLoginResult LoginResult { get; set; }
        string UserID { get; set; }
        /// <summary>
        /// Like ProxyPassword, this has only a getter: a password can be read from the view but
        /// never written into it through this interface.
        /// </summary>
        string UserPassword { get; }
        bool RememberMe { get; set; }
        string ProxyURL { get; set; }
        bool UseProxyURL { get; set; }
        bool UseIESettings { get; set; }
        bool ProxyAuthenticated { get; set; }
        bool ProxyUnAuthenticated { get; set; }
        string ProxyText { get; set; }
        string ProxyPort { get; set; }
        bool ManualProxy { get; set; }
        bool BasicProxy { get; set; }
        bool NTLMProxy { get; set; }
        string ProxyID { get; set; }
        string ProxyPassword { get; }
        Lanvivio.Common.BusinessObject.UserLanguage SelectedLanguage { get; }
        string DeviceFingerPrint { get; }
        /// <summary>
        /// Set-only, so the choice is pushed in while the read-back state comes from RememberMe.
        /// </summary>
        bool ForceRememberMe { set; }

        #endregion

        void UpdateViewForWebLogin();
    }
}
