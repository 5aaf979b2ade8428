using System;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// This Exception will be thrown when application faces any issue while performing save and restore operations.
    /// </summary>
    [Serializable]
    public class SaveRetrievePersistedDataException : ILCBaseApplicationException
    {
        /// <summary>
        /// Id stays unassigned here; only the message-and-inner-exception constructor creates one.
        /// </summary>
        public SaveRetrievePersistedDataException()
        {}
        public SaveRetrievePersistedDataException(string message)
            : base(message)
        {}

        /// <summary>
        /// Gets a new Id and copies Source from the inner exception, which keeps the failing save
        /// or restore step visible.
        /// </summary>
        public SaveRetrievePersistedDataException(string message, Exception exception)
            : base(message,exception)
        {}

        /// <summary>
        /// Needed so the Serializable exception can be rebuilt; the base class restores the shared
        /// fields.
        /// </summary>
        protected SaveRetrievePersistedDataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
