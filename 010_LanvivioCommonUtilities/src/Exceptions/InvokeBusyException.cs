using System;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    ///     Exception thrown by a service when the underlying service is busy. 
    /// </summary>
    [Serializable]
    public class InvokeBusyException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public InvokeBusyException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">represents message to be shown</param>
        public InvokeBusyException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">represents message to be shown</param>
        /// <param name="exception">System exception</param>
        public InvokeBusyException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor, which rebuilds the exception from serialized
        /// data. Its signature must stay exactly as it is.
        /// </summary>
        protected InvokeBusyException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
