/*
 * Exception type tied to SOAP header problems. It has no state of its own, and its serialization
 * constructor restores only what the base GetObjectData wrote.
 */
using System;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities.Exceptions;
namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
    [Serializable]
    public class WSBSoapHeaderException : ILCBaseApplicationException
    {
        public WSBSoapHeaderException()
        { }
        public WSBSoapHeaderException(string message)
            : base(message)
        { }

        public WSBSoapHeaderException(string message, Exception exception)
            : base(message, exception)
        { }

        protected WSBSoapHeaderException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
