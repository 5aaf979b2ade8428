using System;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// Exception class for the Exchange Validation.
    /// </summary>
    [Serializable]
    public class ExchangeValidationException : ILCBaseApplicationException
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ExchangeValidationException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message to be shown</param>
        public ExchangeValidationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message to be shown</param>
        /// <param name="exception">System generated exception</param>
        public ExchangeValidationException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor, which rebuilds the exception from serialized
        /// data. Its signature must stay exactly as it is.
        /// </summary>
        protected ExchangeValidationException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
