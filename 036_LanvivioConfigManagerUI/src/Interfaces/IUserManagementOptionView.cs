/*
 * User management view contract: a user list display, validate and remove events, a login override
 * prompt and a DMS admin flag.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using System;
	using System.Collections.Generic;

	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;

	public interface IUserManagementOptionView : IBaseOptionsView, IView
	{
		event EventHandler<ValidateUserEventArgs> ValidateUser;
		event EventHandler<ValidateUserEventArgs> RemoveUser;

		void ShowData(ICollection<ManageUser> users);

		/// <summary>
		/// Returns the entered password and reports the pressed button through userAction.
		/// UserManagementPresenter treats "Cancel" as abandoning validation.
		/// </summary>
		string ShowValidateUserForm(ManageUser user, bool dmsAdminChecked, bool enableDmsCheckBox, out string userAction);

		string ViewTitle
		{
			set;
		}

		bool OverrideLogin(string errMsg);

		bool DMSAdminChecked
		{
			get;
			set;
		}
	}
}
