/*
 * Event data pairing a user name with a LoginResponse. Response starts as a new LoginResponse
 * rather than null, while User stays null until set. Both properties are settable.
 */
using System;

namespace Lanvivio.Client.BaseUI
{
    public class LoginCompleteEventArg : System.EventArgs
    {
        private string user;
        public LoginCompleteEventArg()
        {
        }

        public LoginResponse Response
        {
            get { return response; }
            set { response = value; }
        }
         

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        private LoginResponse response = new LoginResponse();
    }
}
