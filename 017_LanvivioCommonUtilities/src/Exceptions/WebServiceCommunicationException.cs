/*
 * Represents web service communication failures as a separate catchable type. All state, including
 * the user message and title, lives in the base class, which also handles serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Lanvivio.Common.Utilities.Exceptions
{
    [Serializable]
    public class WebServiceCommunicationException : ILCBaseApplicationException
    {
        public WebServiceCommunicationException()
        { }

		public WebServiceCommunicationException(string message)
            : base(message)
        { }

		public WebServiceCommunicationException(string message, Exception exception)
            : base(message, exception)
        { }

        protected WebServiceCommunicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
