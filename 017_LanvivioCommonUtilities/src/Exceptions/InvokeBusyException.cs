using System;
using System.Runtime.Serialization;

namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// This Exception will be thrown when busy exception is obtained due to error in invocation of external services or unmanaged API. Usually when InvokeBusyException is thrown, 
    /// try invoking method on object again.
    /// </summary>
    [Serializable]
    public class InvokeBusyException : ILCBaseApplicationException
    {
        /// <summary>
        /// Id stays unassigned here; only the message-and-inner-exception constructor creates one.
        /// </summary>
        public InvokeBusyException()
        { }
        public InvokeBusyException(string message)
            : base(message)
        {}

        /// <summary>
        /// Wrap the busy error from the external call so the caller can retry; this also assigns a
        /// new Id.
        /// </summary>
        public InvokeBusyException(string message, Exception exception)
            : base(message,exception)
        {}

        /// <summary>
        /// Needed so the Serializable exception can be rebuilt; the base class restores the shared
        /// fields.
        /// </summary>
        protected InvokeBusyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
