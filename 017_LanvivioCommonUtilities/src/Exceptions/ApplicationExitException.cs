using System;
using System.Runtime.Serialization;

namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// This Exception will be thrown when application is completed and handle to exit out of application from the Static class. 
    /// Done for Code FxCop analysis resolution. For Methods will be a static class (withour wrapper), none of it dont have virtual members
    /// </summary>
    [Serializable]
    public class ApplicationExitException : ILCBaseApplicationException
    {
        /// <summary>
        /// Id stays unassigned here, so an exit raised this way carries no generated id for
        /// logging.
        /// </summary>
        public ApplicationExitException()
        {}
        public ApplicationExitException(string message)
            : base(message)
        {}

        /// <summary>
        /// Gets a new Id and copies Source from the inner exception when it is not null.
        /// </summary>
        public ApplicationExitException(string message, Exception exception)
            : base(message,exception)
        {}

        /// <summary>
        /// Needed so the Serializable exception can be rebuilt; the base class restores the shared
        /// fields.
        /// </summary>
        protected ApplicationExitException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
