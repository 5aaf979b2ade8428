using System;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// Exception class for the DCM settings cannot be retrieved
    /// </summary>
    [Serializable]
    public class ILCConfigurationException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ILCConfigurationException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public ILCConfigurationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        /// <param name="exception">System.Exception represents exception</param>
        public ILCConfigurationException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor, which rebuilds the exception's message and
        /// inner exception from serialized data. Its signature must stay exactly as it is.
        /// </summary>
        protected ILCConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
