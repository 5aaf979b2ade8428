using System;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// This Exception represents when Application exits
    /// </summary>
    [Serializable]
    public class ApplicationExitException : ILCBaseApplicationException
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ApplicationExitException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message which is to be shown</param>
        public ApplicationExitException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message which is to be shown</param>
        /// <param name="exception">System.Exception represents exception </param>
        public ApplicationExitException(string message,Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor, which lets the exception be rebuilt from
        /// serialized data. Its signature must stay exactly as it is.
        /// </summary>
        protected ApplicationExitException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
