using System;
using System.Text;
using System.Runtime.Serialization;

namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <exception cref="Exceptions">
    ///     Exception thrown by a service when the given input argument values 
    /// failed vaildation checks.
    /// </exception>
    [Serializable]
    public class ValidationException : ILCBaseApplicationException
    {
        /// <summary>
        /// Invalid param name which corresponds to an argument of a method / SP..
        /// </summary>
        private string _paramName;

        /// <summary>
        /// This key is shared by GetObjectData and the deserialization constructor, so both must
        /// use the same constant.
        /// </summary>
        private const string _PROPERTY_PARAMETER = "paramName";

        /// <summary>
        /// Invalid param name which corresponds to an argument of a method / SP..
        /// </summary>
        public string ParamName
        {
            get
            {
                return _paramName;
            }
        }

        #region Constructors



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="paramName">Invalid argument param name.</param>
        /// <param name="message">Message describing the exception.</param>
        public ValidationException(string paramName, string message)
            : base(message)
        {
            // The parameter name may be null, and it is stored as given.
            this._paramName = paramName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="paramName">Invalid argument param name.</param>
        /// <param name="message">Message describing the exception.</param>
        /// <param name="exception">Originating System.Exception if any.</param>
        public ValidationException(string paramName, string message, Exception exception)
            : base(message, exception)
        {
            this._paramName = paramName;
        }

        protected ValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetString requires the key to be present, so data serialized without the parameter
            // name cannot be read.
            _paramName = info.GetString(_PROPERTY_PARAMETER);
        }
        #endregion

        #region Public method
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The parameter name is written before the base data so that it round-trips along with
            // the message.
            info.AddValue(_PROPERTY_PARAMETER, _paramName);
            base.GetObjectData(info, context);
        }
        #endregion
    }
}
