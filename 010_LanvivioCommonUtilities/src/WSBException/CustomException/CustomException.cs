using System;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
    /// <summary>
    ///     Exception thrown by a service when the underlying service encounters an 
    /// exception.
    /// </summary>
    [Serializable]
    public class CreateContentException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public CreateContentException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public CreateContentException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public CreateContentException(string message, Exception ex)
            : base(message, ex)
        {

        }

        /// <summary>
        /// This is the deserialization constructor that lets a [Serializable] exception cross
        /// serialization boundaries. Its signature must stay exactly as it is.
        /// </summary>
        protected CreateContentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion
    }

    /// <summary>
    ///     Exception thrown by a service when the underlying service encounters an 
    /// exception.
    /// </summary>
    [Serializable]
    public class CreateWorkspaceException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public CreateWorkspaceException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public CreateWorkspaceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public CreateWorkspaceException(string message, Exception ex)
            : base(message, ex)
        {

        }

        /// <summary>
        /// This is the deserialization constructor and must keep this exact signature.
        /// </summary>
        protected CreateWorkspaceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion
    }

    /// <summary>
    /// Serializable so that it survives being passed across serialization boundaries with its
    /// message and inner exception intact.
    /// </summary>
    [Serializable]
    public class WSBSoapHeaderException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public WSBSoapHeaderException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public WSBSoapHeaderException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public WSBSoapHeaderException(string message, Exception exception)
            : base(message, exception)
        {

        }

        /// <summary>
        /// This is the deserialization constructor and must keep this exact signature.
        /// </summary>
        protected WSBSoapHeaderException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion
    }

    [Serializable]
    public class MultiFactorAuthenticationException : ILCBaseApplicationException
    {
        /// <summary>
        /// This is the only custom field that survives serialization. MobileNumbers and Email are
        /// not written in GetObjectData.
        /// </summary>
        private string workspaceId;

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public MultiFactorAuthenticationException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public MultiFactorAuthenticationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public MultiFactorAuthenticationException(string message, Exception exception)
            : base(message, exception)
        {

        }

        protected MultiFactorAuthenticationException(SerializationInfo info,
            StreamingContext context): base ( info,context )
        {
            // The key "_WORKSPACEID" must match the one written in GetObjectData, or
            // deserialization throws.
            this.workspaceId = info.GetValue("_WORKSPACEID", typeof(string)) as string;
        }
        #endregion

        #region Properties
        public string WorkspaceId
        {
            get { return this.workspaceId; }
            set { this.workspaceId = value; }
        }

        /// <summary>
        /// Not serialized, so this is null after a serialization round trip.
        /// </summary>
        public string[] MobileNumbers
        {
            get;
            set;
        }

        /// <summary>
        /// Not serialized, so this is null after a serialization round trip.
        /// </summary>
        public string Email
        {
            get;
            set;
        }
        #endregion

        #region Overrides
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The custom value is added before the base data. The key is shared with the
            // deserialization constructor.
            info.AddValue("_WORKSPACEID", this.workspaceId);
            base.GetObjectData(info, context);
        }
        #endregion

    }

    /// <summary>
    ///     Exception thrown by a service when the underlying service encounters an 
    /// exception.
    /// </summary>
    [Serializable]
    public class MultiFileUploadException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public MultiFileUploadException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public MultiFileUploadException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public MultiFileUploadException(string message, Exception ex)
            : base(message, ex)
        {

        }

        /// <summary>
        /// This is the deserialization constructor and must keep this exact signature.
        /// </summary>
        protected MultiFileUploadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion
    }

    /// <summary>
    ///     CustomException Class
    /// </summary>
    public class IndexUnIndexException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public IndexUnIndexException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public IndexUnIndexException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public IndexUnIndexException(string message, Exception exception)
            : base(message, exception)
        {

        }
        #endregion
    }

    /// <summary>
    ///     Exception for DCM settings Class
    /// </summary>
    public class DCMSettingsException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DCMSettingsException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public DCMSettingsException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public DCMSettingsException(string message, Exception exception)
            : base(message, exception)
        {

        }
        #endregion
    }

    /// <summary>
    ///     Excel Connection Open Exception Class
    /// </summary>
    public class ExcelConnectionOpenException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ExcelConnectionOpenException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public ExcelConnectionOpenException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public ExcelConnectionOpenException(string message, Exception exception)
            : base(message, exception)
        {

        }
        #endregion
    }

    /// <summary>
    ///     CustomException Class
    /// </summary>
    public class FileAccessException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public FileAccessException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public FileAccessException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public FileAccessException(string message, Exception exception)
            : base(message, exception)
        {

        }
        #endregion
    }

    /// <summary>
    ///     CustomException Class
    /// </summary>
    public class RenameException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public RenameException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public RenameException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public RenameException(string message, Exception exception)
            : base(message, exception)
        {

        }
        #endregion
    }

    /// <summary>
    ///     CustomException Class
    /// </summary>
    [Serializable]
    public class DownloadWizardException : ILCBaseApplicationException
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DownloadWizardException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public DownloadWizardException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException.
        /// </summary>
        public DownloadWizardException(string message, Exception ex)
            : base(message, ex)
        {

        }

        /// <summary>
        /// This is the deserialization constructor and must keep this exact signature.
        /// </summary>
        protected DownloadWizardException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion
    }

    /// <summary>
    ///     PDFConversionException Class
    /// </summary>
    [Serializable]
    public class PDFConversionException : ILCBaseApplicationException
    {
        #region Constructot
        /// <summary>
        /// Constructor
        /// </summary>
        public PDFConversionException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public PDFConversionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PDFConversionException(string message, Exception ex)
            : base(message, ex)
        {
        }

        /// <summary>
        /// This is the deserialization constructor and must keep this exact signature.
        /// </summary>
        protected PDFConversionException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {

        }
        #endregion
    }

    /// <summary>
    ///     ARC Communication Exception
    /// </summary>
    [Serializable]
    public class ARCCommunicationExceptionException : ILCBaseApplicationException
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ARCCommunicationExceptionException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public ARCCommunicationExceptionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ARCCommunicationExceptionException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// This is the deserialization constructor and must keep this exact signature.
        /// </summary>
        protected ARCCommunicationExceptionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion
    }


    /// <summary>
    ///     Content Permissioning Exception
    /// </summary>
    [Serializable]
    public  class ContentPermissioningException : ILCBaseApplicationException 
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ContentPermissioningException()
           : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">string represents message</param>
        public ContentPermissioningException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ContentPermissioningException(string message, Exception ex)
            : base(message, ex)
        {
        }

        /// <summary>
        /// This is the deserialization constructor and must keep this exact signature.
        /// </summary>
        protected ContentPermissioningException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion

    }
}
