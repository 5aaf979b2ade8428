using System;
using System.Linq;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// Exception thrown from filerepository when error occurs while reading or writing the persisted data.
    /// </summary>
    [Serializable]
    public class SaveRetrievePersistedDataException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public SaveRetrievePersistedDataException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">represents message to be shown</param>
        public SaveRetrievePersistedDataException(string message)
            : base(message)
        {
        }
      
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">represents message to be shown</param>
        /// <param name="exception">System exception</param>
        public SaveRetrievePersistedDataException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor, which rebuilds the exception's message and
        /// inner exception from serialized data. Its signature must stay exactly as it is.
        /// </summary>
        protected SaveRetrievePersistedDataException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
