using System;
using System.Runtime.Serialization;

namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// Exception Class for ILC Permission Exceptions
    /// </summary>
    [Serializable]
    public class PermissionException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public PermissionException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public PermissionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        /// <param name="exception">System representing exception</param>
        public PermissionException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected PermissionException(SerializationInfo info, StreamingContext context)
            :base(info,context)
        {

        }
        #endregion
    }
}
