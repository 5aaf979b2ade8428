using System;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    ///     Exception thrown when pre-processing fails. 
    /// </summary>
    [Serializable]
    public class PreProcessingException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public PreProcessingException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">represents message to be shown</param>
        public PreProcessingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public PreProcessingException(string message, Exception exception)
            : base(message, exception)
        {
        }

         /// <summary>
         /// This is the deserialization constructor, which rebuilds the exception from serialized
         /// data. Its signature must stay exactly as it is.
         /// </summary>
         protected PreProcessingException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
