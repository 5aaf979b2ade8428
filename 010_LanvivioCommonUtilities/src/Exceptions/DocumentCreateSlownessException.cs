using System;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// Exception class for the Document Creation taking longer time than specified.
    /// </summary>
    [Serializable]
    public class DocumentCreateSlownessException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentCreateSlownessException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents messagem which is to shown.</param>
        public DocumentCreateSlownessException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents messagem which is to shown.</param>
        /// <param name="exception">exception details</param>
        public DocumentCreateSlownessException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor, which rebuilds the exception's message and
        /// inner exception from serialized data. Its signature must stay exactly as it is.
        /// </summary>
        protected DocumentCreateSlownessException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
