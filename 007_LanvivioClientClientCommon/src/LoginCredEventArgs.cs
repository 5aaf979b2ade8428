using System;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Carries one login request from the login view to the login worker and its result back:
    /// the credential entered, the login handler to use, the response and any exception.
    /// </summary>
    public class LoginCredEventArgs : EventArgs
    {
        private Credential m_loginCredential;
        private LoginHandler m_handler;
        private bool m_endSession;
        private bool m_isSSOEnable;
        private LoginResponse m_response;
        private Exception m_exception;

        public LoginCredEventArgs()
        {
        }

        public Credential LoginCredential
        {
            get { return m_loginCredential; }
            set { m_loginCredential = value; }
        }

        public LoginHandler Handler
        {
            get { return m_handler; }
            set { m_handler = value; }
        }

        public bool EndSession
        {
            get { return m_endSession; }
            set { m_endSession = value; }
        }

        public bool IsSSOEnable
        {
            get { return m_isSSOEnable; }
            set { m_isSSOEnable = value; }
        }

        public LoginResponse Response
        {
            get { return m_response; }
            set { m_response = value; }
        }

        public Exception Exception
        {
            get { return m_exception; }
            set { m_exception = value; }
        }
    }
}
