/*
 * Gives failures a separate exception type that adds nothing to the base. The protected
 * constructor lets the runtime rebuild it from serialized data.
 */
using System;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
    [Serializable]
    public class ARCCommunicationExceptionException : ILCBaseApplicationException
    {
        public ARCCommunicationExceptionException()
        { }
        public ARCCommunicationExceptionException(string message)
            : base(message)
        { }

        public ARCCommunicationExceptionException(string message, Exception exception)
            : base(message, exception)
        { }

        /// <summary>
        /// Deserialization relies on the base constructor reading its five keys, so the stream must
        /// have been written by the base GetObjectData.
        /// </summary>
        protected ARCCommunicationExceptionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
