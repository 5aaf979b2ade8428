using System;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    ///     Exception thrown when communication with a web service fails. 
    /// </summary>
    [Serializable]
    public class WebServiceCommunicationException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public WebServiceCommunicationException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message corresponds to message which is to be shown</param>
        public WebServiceCommunicationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message corresponds to message which is to be shown</param>
        /// <param name="exception">System exception</param>
        public WebServiceCommunicationException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor, which rebuilds the exception's message and
        /// inner exception from serialized data. Its signature must stay exactly as it is.
        /// </summary>
        protected WebServiceCommunicationException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
