/*
 * Event data for validating a ManageUser. Alongside the user it carries settable flags (Cancel,
 * LoginFail, ExistingUser) and two error-message strings.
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
