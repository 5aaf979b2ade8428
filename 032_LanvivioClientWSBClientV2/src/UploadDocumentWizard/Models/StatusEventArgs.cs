/*
 * Event arguments carrying a success flag and a message. The parameterless constructor leaves
 * Status false and Message null, and both properties stay writable, so either side of the event
 * can change them after construction.
 */
using System;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models
{
    public class StatusEventArgs : EventArgs
    {
        private bool m_status;
        private string m_message;

        public StatusEventArgs() : base()
        {
        }

        /// <param name="status"></param>
        public StatusEventArgs(bool status) : base()
        {
            this.m_status = status;
        }

        public bool Status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
            }
        }

        public string Message
        {
            get
            {
                return this.m_message;
            }
            set
            {
                this.m_message = value;
            }
        }
    }
}
