using System;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models
{
    /// <summary>
    /// The container for exception to be transfered to request user's input. This is a half duplex channel for subscriber to tell publisher retry
    /// </summary>
    public class InvokeExceptionEventArg : EventArgs
    {
        /// <summary>
        /// Whether subscriber consider this error can be recovered by retry
        /// </summary>
        private bool m_retry;

        /// <summary>
        /// Whether subscriber consider this error can be recovered by retry
        /// </summary>
        public bool Retry
        {
            get
            {
                return this.m_retry;
            }
            set
            {
                this.m_retry = value;
            }
        }
    }
}
