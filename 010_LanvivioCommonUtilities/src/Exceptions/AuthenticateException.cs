using System;
using System.Runtime.Serialization;

namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// Authenticate exception class
    /// </summary>
    [Serializable]
    public class AuthenticateException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public AuthenticateException():base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">represents message which is to be shown</param>
        public AuthenticateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">represents message which is to be shown</param>
        /// <param name="exception">System representing the exception</param>
        public AuthenticateException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected AuthenticateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion
    }
}
