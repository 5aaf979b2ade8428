/*
 * A handler sets Retry, false by default, to ask the raiser to try again.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
    public class InvokeExceptionEventArg : EventArgs
    {
        private bool m_retry;
        public bool Retry
        {
            get { return m_retry; }
            set { m_retry = value; }
        }
    }
}
