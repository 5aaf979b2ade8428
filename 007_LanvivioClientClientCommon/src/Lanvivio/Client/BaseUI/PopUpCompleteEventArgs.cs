using System;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.BaseUI
{
    /// <summary>
    /// The arguments passed from an event "PopUpSessionComplete",the login windows closed.
    /// </summary>
    public class PopUpCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Null until the code raising the event sets it.
        /// </summary>
        private Credential m_userCredential = null;

        /// <summary>
        /// Returns an object with user credential.
        /// </summary>
        public Credential UserCredential
        {
            get { return m_userCredential; }

            set { m_userCredential = value; }
        }

        /// <summary>
        /// Starts as a new LoginResponse, so it is not null unless reassigned.
        /// </summary>
        public Lanvivio.Client.LoginResponse Response { get; set; } = new Lanvivio.Client.LoginResponse();
    }
}
