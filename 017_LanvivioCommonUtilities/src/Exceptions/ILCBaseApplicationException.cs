/*
 * Serves as the shared base for the library's custom exceptions. It derives from
 * ApplicationException and adds an Id, an error code, a title, a message meant for the user and
 * free-form additional info. The UI exception handler casts handled exceptions to this type and
 * shows Title and DisplayMessageToUser in a message box. The extra fields survive serialization
 * only because GetObjectData and the protected constructor use matching keys.
 */
using System;
using System.Runtime.Serialization;

// Description : Base class for custom exceptions in order to comply with 'Exceptions in managed Modules' FxCop rule

namespace Lanvivio.Common.Utilities.Exceptions
{
    [Serializable]
    public class ILCBaseApplicationException : ApplicationException, ISerializable
    {
        #region Private Properties
        //Exception unique id, generate by ILC
        private Guid id;

        //Proeprty to host error code
        private string errorCode;

        private string title;

        //Property to display error message to User
        private string displayMessageToUser;

        //property to host information like lineno, sql command string, file name etc.
        private string additionalInfo;
        #endregion

        #region Public Properties

        /// <summary>
        /// Read-only. Only the (message, innerException) constructor and the deserialization
        /// constructor assign it, so instances built with the other two constructors keep the
        /// default Guid.
        /// </summary>
        public Guid Id { get { return id; } }
        public string ErrorCode { get { return this.errorCode; } set { this.errorCode = value; } }

        public string Title { get { return title; } set { title = value; } }
        public string DisplayMessageToUser { get { return this.displayMessageToUser; } set { this.displayMessageToUser = value; } }

        public string AdditionalInfo { get { return this.additionalInfo; } set { this.additionalInfo = value; } }
        #endregion

        #region Constructor
        public ILCBaseApplicationException()
        { }
        public ILCBaseApplicationException(String message)
            : base(message)
        { }
        public ILCBaseApplicationException(String message, Exception innerException)
            : base(message, innerException)
        {
             // Every instance built this way gets a new Guid, so two logged occurrences of the
             // same error can be told apart.
             id = Guid.NewGuid();
            // Copies the inner exception's Source so the wrapper reports where the original
            // failure arose. With a null inner exception, Source is left as the base computes it.
            if (innerException != null)
                Source = innerException.Source;
        }

        protected ILCBaseApplicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Each key here must match the one written in GetObjectData.
            // SerializationInfo.GetValue throws when a name is missing, so renaming a key on only
            // one side breaks deserialization.
            id = (Guid)info.GetValue("_PROPERTY_ID", typeof(Guid));
            errorCode = (string)info.GetValue("Error_Code", typeof(string));
            title = (string)info.GetValue("_Title", typeof(string));
            displayMessageToUser = (string)info.GetValue("_displayMessageToUser", typeof(string));
            additionalInfo = (string)info.GetValue("_additionalInfo", typeof(string));

        }
        #endregion


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("_PROPERTY_ID", id);
            info.AddValue("Error_Code", errorCode);
            info.AddValue("_Title", title);
            info.AddValue("_displayMessageToUser", displayMessageToUser);
            info.AddValue("_additionalInfo", additionalInfo);

            // The five custom values are added before the base data. Subclasses that add values
            // need keys different from these five, because AddValue rejects duplicate names.
            base.GetObjectData(info, context);

        }

    }
}
