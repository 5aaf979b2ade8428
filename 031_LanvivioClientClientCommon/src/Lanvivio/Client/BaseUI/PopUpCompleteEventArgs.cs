/*
 * Event data that carries the user's credential and the login response when a pop-up completes.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.BaseUI
{
    public class PopUpCompleteEventArgs : EventArgs
    {
        private Credential m_userCredential;
        public Credential UserCredential
        {
            get { return m_userCredential; }
            set { m_userCredential = value; }
        }

        /// <summary>
        /// Starts as a new LoginResponse, so Response is non-null unless a caller assigns null.
        /// </summary>
        LoginResponse response = new LoginResponse();
        public LoginResponse Response
        {
            get { return this.response; }
            set { this.response = value; }
        }
    }
}
