/*
 * Marks failures in preprocessing as their own exception type, so callers can catch them apart
 * from other failures. It adds no state and forwards every constructor to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// This Exception will be thrown when preprocessing is not completed successfully.
    /// </summary>
    [Serializable]
    public class PreProcessingException : ILCBaseApplicationException
    {
        public PreProcessingException()
        {}

        public PreProcessingException(string message)
            : base(message)
        {}

        public PreProcessingException(string message, Exception exception)
            : base(message,exception)
        {}

        /// <summary>
        /// Restores Id, ErrorCode, Title and the other base fields through the base constructor,
        /// since this type writes no values of its own.
        /// </summary>
        protected PreProcessingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
