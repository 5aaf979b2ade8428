using System;

namespace ParticipantManager.Presenters
{
    /// <summary>
    /// Allow event cancel actions
    /// </summary>
    public class AllowCancelEventArg : EventArgs
    {
        //flag to indicate the event to be cancel
        private bool m_cancel;

        /// <summary>
        /// Constructor with default false which has no effect
        /// </summary>
        public AllowCancelEventArg()
        {
        }

        /// <summary>
        /// Constructor with specify value
        /// </summary>
        /// <param name="cancel"></param>
        public AllowCancelEventArg(bool cancel)
        {
            // A handler may also set Cancel later; the raiser reads it after the event to decide
            // whether to go on.
            m_cancel = cancel;
        }

        /// <summary>
        /// Indicate whether to cancel or not
        /// </summary>
        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }
    }
}
