/*
 * Declares a login view contract that is narrower than ILoginPopUp, covering proxy setup, SSO
 * sessions and central-page login, along with the int-based enums for login modes, MFA choices,
 * new-item kinds, initial view kinds, preferences and user gestures. Enum members carry explicit
 * values, so code that stores or casts them as ints relies on those numbers staying fixed.
 */
using System;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.ClientCommon
{
	/// <summary>
	/// Login View interface
	/// </summary>
	public interface ILoginView
	{
		#region Events

		event EventHandler<LoginCredEventArgs> InitLogin;
		event EventHandler<EventArgs> LoginLoad;
		event EventHandler<StatusEventArgs> ValidateSaveProxySettings;
		event EventHandler<EventArgs> DoLogin;
		event EventHandler<EventArgs> Cancel;

		#endregion

		#region Methods

		void EnableLoginControls(bool enable);
		void InitLoginForm(bool proxyAuthRequired);
		void UpdateProxyOptionsVisibility();
		void ShowLoginEexception(string msg);
		void ShowAutoProxyError(string error);
		void ShowManualProxyError(string error);
		void ShowManualPortError(string error);
		void ShowProxyIDError(string error);
		void ShowProxyPasswordError(string error);
		Sessions GetSSOSessions();
		void AuthViaCentralLoginPage();

		#endregion

		#region Properties

		LoginMode LoginMode { get; set; }
		/// <summary>
		/// The result type is nested in LoginViewPresenter. It is separate from the like-named enum
		/// in LoginPopUpPresenter.
		/// </summary>
		LoginViewPresenter.eLoginResult LoginResult { get; set; }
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
		#endregion
	}

	public enum InitialViewTypes : int
	{
		Properties = 0,
		Values = 1,
		Permissions = 2,
		BulkPermissions = 3,
		PermissionsError = 4,
		InvalidPermissions = 5,
	}

	public enum LoginMode : int
	{
		/// <summary>
		/// ValidateEmail is 0, so an unassigned LoginMode field reads as this mode by default.
		/// </summary>
		ValidateEmail = 0,
		LoginWithPassword = 1,
		LoginWithSSO = 2,
		LoginWithOkta = 3,
	}

	public enum MFAOptions : int
	{
		OKTA = 0,
		SMS = 1,
		Others = 2,
	}

	public enum NewItemType : int
	{
		Folder = 0,
		Publication = 1,
		PublicationFromDeskTop = 2,
	}

	public enum Preference : int
	{
		ShowDeleted = 0,
	}

	public enum UserGesture : int
	{
		None = 0,
		Into = 1,
		After = 2,
		Editing = 3,
		List = 4,
		dropDownSelection = 5,
		ContextMenuClick = 6,
		NoPopView = 7,
		// A selection in the participant list or the group tree: its actions are worked out as a
		// grid selection's (CommonData.RefreshGridActions, which has the participant branch).
		SelectSingle = After,
		/// <summary>
		/// Load is set explicitly to 9, so no member has the value 8.
		/// </summary>
		Load = 9,
	}
}
