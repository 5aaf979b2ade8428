using System;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// Exception class used when a user manually cancels/aborts
    /// </summary>
    [Serializable]
    public class UserCancelledException : ILCBaseApplicationException
    {
        #region Constuctors
        /// <summary>
        /// Constructor
        /// </summary>
        public UserCancelledException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message corresponds to message which is to be shown</param>
        public UserCancelledException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message corresponds to message which is to be shown</param>
        /// <param name="exception">System exception</param>
        public UserCancelledException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor, which rebuilds the exception from serialized
        /// data. Its signature must stay exactly as it is.
        /// </summary>
        protected UserCancelledException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
