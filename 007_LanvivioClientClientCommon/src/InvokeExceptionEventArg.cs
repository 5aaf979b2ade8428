using System;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// This provides event arguments for Invoke Exception
    /// </summary>
    public class InvokeExceptionEventArg : EventArgs
    {
        /// <summary>
        /// This stores state of Invoke exception
        /// </summary>
        private bool m_retry;

        /// <summary>
        /// This gets and sets is retry exception
        /// </summary>
        public bool Retry { get { return m_retry; } set { m_retry = value; } }
    }
}
