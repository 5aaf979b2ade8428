/*
 * Event data for validating a user: carries a ManageUser plus settable cancel, login-failure and
 * existing-user flags and two error strings.
 */
using System;

namespace Lanvivio.ConfigManagerUI
{
	public class ValidateUserEventArgs : EventArgs
	{
		public ValidateUserEventArgs()
		{
		}

		public ValidateUserEventArgs(ManageUser user)
		{
			User = user;
		}

		public ManageUser User { get; set; }

		public bool Cancel { get; set; }

		public bool LoginFail { get; set; }

		public bool ExistingUser { get; set; }

		public string LoginError { get; set; }

		public string RoleValidationError { get; set; }
	}
}
