using System;
using System.Runtime.Serialization;
namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// This exception will be thrown by the MELTEVEL.Core.Processor when document creation takes in a specified range.
    /// </summary>
    [Serializable]
    public class MELTEVELInputFileReprocessException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public MELTEVELInputFileReprocessException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public MELTEVELInputFileReprocessException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        /// <param name="exception">System generated exception</param>
        public MELTEVELInputFileReprocessException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor, which rebuilds the exception from serialized
        /// data. Its signature must stay exactly as it is.
        /// </summary>
        protected MELTEVELInputFileReprocessException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }
}
