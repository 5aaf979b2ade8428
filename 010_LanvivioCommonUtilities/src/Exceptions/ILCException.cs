/*
 * Defines a serializable application exception base that carries an identifier, an error code, a
 * title, a user-facing message and extra text, three derived exceptions that add only their type,
 * and a static helper that routes any exception through an Enterprise Library exception-handling
 * policy. The helper picks its configuration in one of three ways: the product config beside the
 * executing assembly with the exception log file redirected to a custom path, the application's
 * config file when it exists, or the library's default configuration. The configuration source and
 * policy factory are static, built lazily on the first call of either HandleException overload,
 * and then reused by both. Any failure inside the helper is logged through the logging helper and
 * reported as false instead of being thrown.
 */
using System;
using System.Configuration;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Reflection;
using System.Linq;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Common.Utilities.Exceptions
{
    #region WSBCommunicationException
    /// <summary>
    /// Exception for the WSB communication
    /// </summary>
    [Serializable]
    public class WSBCommunicationException : ILCBaseApplicationException
    {
        #region Ctor with no parameters
        /// <summary>
        /// Ctor with no parameters
        /// </summary>
        public WSBCommunicationException()
        {
        }
        #endregion Ctor with no parameters

        #region Ctor with message parameter
        /// <summary>
        /// Ctor with message parameter
        /// </summary>
        /// <param name="message">Message</param>
        public WSBCommunicationException(string message) : base(message)
        {
        }
        #endregion Ctor with message parameter

        #region Ctor with message and exception parameters
        /// <summary>
        /// Ctor with message and exception parameters
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="exception">Exception</param>
        public WSBCommunicationException(string message, Exception exception) : base(message, exception)
        {
        }
        #endregion Ctor with message and exception parameters

        #region Ctor with SerializationInfo and StreamingContext parameters
        /// <summary>
        /// Ctor with SerializationInfo and StreamingContext parameters
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected WSBCommunicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion Ctor with SerializationInfo and StreamingContext parameters
    }
    #endregion WSBCommunicationException

    #region LoginException
    /// <summary>
    /// Exception for Login thrown with WSB microservices
    /// </summary>
    [Serializable]
    public class LoginException : ILCBaseApplicationException
    {
        #region Ctor with no parameters
        /// <summary>
        /// Ctor with no parameters
        /// </summary>
        public LoginException()
        {
        }
        #endregion Ctor with no parameters

        #region Ctor with message parameter
        /// <summary>
        /// Ctor with message parameter
        /// </summary>
        /// <param name="message">Message</param>
        public LoginException(string message) : base(message)
        {
        }
        #endregion Ctor with message parameter

        #region Ctor with message and exception parameters
        /// <summary>
        /// Ctor with message and exception parameters
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="exception">Exception</param>
        public LoginException(string message, Exception exception) : base(message, exception)
        {
        }
        #endregion Ctor with message and exception parameters

        #region Ctor with SerializationInfo and StreamingContext parameters
        /// <summary>
        /// Ctor with SerializationInfo and StreamingContext parameters
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected LoginException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion Ctor with SerializationInfo and StreamingContext parameters
    }
    #endregion LoginException

    #region WSBProxyException
    /// <summary>
    /// Exception for the WSB Proxy
    /// </summary>
    [Serializable]
    public class WSBProxyException : ILCBaseApplicationException
    {
        #region Ctor with no parameters
        /// <summary>
        /// Ctor with no parameters
        /// </summary>
        public WSBProxyException()
        {
        }
        #endregion Ctor with no parameters

        #region Ctor with message parameter
        /// <summary>
        /// Ctor with message parameter
        /// </summary>
        /// <param name="message">Message</param>
        public WSBProxyException(string message) : base(message)
        {
        }
        #endregion Ctor with message parameter

        #region Ctor with message and exception parameters
        /// <summary>
        /// Ctor with message and exception parameters
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="exception">Exception</param>
        public WSBProxyException(string message, Exception exception) : base(message, exception)
        {
        }
        #endregion Ctor with message and exception parameters

        #region Ctor with SerializationInfo and StreamingContext parameters
        /// <summary>
        /// Ctor with SerializationInfo and StreamingContext parameters
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected WSBProxyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion Ctor with SerializationInfo and StreamingContext parameters
    }
    #endregion WSBProxyException

    #region ILCBaseApplicationException
    /// <summary>
    /// GP Base Exception Class
    /// </summary>
    [Serializable]
    public class ILCBaseApplicationException : ApplicationException
    {
        #region Private Members
        /// <summary>
        /// Assigned only by the constructor taking an inner exception and by deserialization; the
        /// parameterless and message-only constructors leave it as Guid.Empty.
        /// </summary>
        private Guid id;

        /// <summary>
        /// These four strings are filled only through their setters or by deserialization, and each
        /// is stored under its own key in GetObjectData.
        /// </summary>
        private string errorCode;

        private string title;

        private string displayMessageToUser;

        private string additionalInfo;
        #endregion ILCApplicationException Members

        #region Public Properties
        /// <summary>
        /// Identity the property id getter.
        /// </summary>
        public Guid Id
        {
            get { return id; }
        }

        /// <summary>
        /// Identity the property error code getter and setter.
        /// </summary>
        public String ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// Identity the property Title getter and setter.
        /// </summary>
        public String Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Identity the property DisplayMessageToUser getter and setter.
        /// </summary>
        public String DisplayMessageToUser
        {
            // Has no default, so it stays null unless a thrower sets it or deserialization
            // restores it.
            get { return displayMessageToUser; }
            set { displayMessageToUser = value; }
        }

        /// <summary>
        /// Free-form extra text; like the other settable values it is written by GetObjectData and
        /// read back by the serialization constructor.
        /// </summary>
        public String AdditionalInfo
        {
            get { return additionalInfo; }
            set { additionalInfo = value; }
        }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// ILCApplicationException Constructor
        /// </summary>
        public ILCBaseApplicationException()
        { }

        /// <summary>
        /// ILCApplicationException Constructor
        /// </summary>
        /// <param name="message">Exception Message</param>
        public ILCBaseApplicationException(string message)
            : base(message)
        { }

        /// <summary>
        /// ILCApplicationException Constructor
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner Exception of type System.Exception</param>
        public ILCBaseApplicationException(string message, Exception innerException)
            : base(message, innerException)
        {
            // Gives each instance built through this constructor its own identifier, which the Id
            // property returns.
            id = Guid.NewGuid();
            if (innerException != null)
            {
                // Copying the inner exception's Source makes this wrapper report where the
                // underlying failure came from; with a null inner exception Source keeps its
                // normal behaviour.
                this.Source = innerException.Source;
            }

        }

        /// <summary>
        /// ILCApplicationException Constructor
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        protected ILCBaseApplicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Every key read here must match the one written in GetObjectData, because GetValue
            // throws a SerializationException when a key is absent, so renaming a key on one side
            // only breaks deserialization.
            id = (Guid)info.GetValue("_PROPERTY_ID", typeof(Guid));
            errorCode = (string)info.GetValue("Error_Code", typeof(string));
            title = (string)info.GetValue("_Title", typeof(string));
            displayMessageToUser = (string)info.GetValue("_displayMessageToUser", typeof(string));
            additionalInfo = (string)info.GetValue("_additionalInfo", typeof(string));
        }
        #endregion Constructors

        #region GetObjectData
        /// <summary>
        /// ILCApplicationException GetObjectData Method
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The custom fields are added to the same SerializationInfo that the base then fills,
            // so one payload carries both the custom values and the standard exception state.
            info.AddValue("_PROPERTY_ID", id);
            info.AddValue("Error_Code", errorCode);
            info.AddValue("_Title", title);
            info.AddValue("_displayMessageToUser", displayMessageToUser);
            info.AddValue("_additionalInfo", additionalInfo);

            // Without this call the message, stack trace and inner exception would not be stored,
            // and the base serialization constructor would fail when reading them back.
            base.GetObjectData(info, context);
        }
        #endregion GetObjectData
    }
    #endregion ILCBaseApplicationException

    #region ILCException
    /// <summary>
    /// Provides some helper classes to assist with exception logging.
    /// </summary>
    public class ILCException
    {
        #region Private Members
        /// <summary>
        /// The configuration source and factory are built on the first call to either
        /// HandleException overload. Both overloads share them; the policy is cached for the
        /// single-argument overload only. Later calls reuse them as they are.
        /// </summary>
        private static FileConfigurationSource exceptionsSource = null;
        private static ExceptionPolicyFactory exceptionFactory = null;
        private static ExceptionPolicyImpl exceptionPolicy = null;
        /// <summary>
        /// Policy name for the single-argument overload, read once from the LogMessageTypeError app
        /// setting and kept for the life of the process.
        /// </summary>
        private static string exceptionType = string.Empty;
        /// <summary>
        /// Path of the application's config file, resolved once; because the check is
        /// IsNullOrEmpty, an empty result is resolved again on the next call.
        /// </summary>
        private static string configFilePath = string.Empty;
        /// <summary>
        /// Per-level policy names for the two-argument overload, each read from its own app setting
        /// the first time that level is requested.
        /// </summary>
        private static string logMessageTypeDebug = string.Empty;
        private static string logMessageTypeError = string.Empty;
        private static string logMessageTypeInfo = string.Empty;
        private static string logMessageTypeWarning = string.Empty;
        private static string logMessageTypeDisplayToUser = string.Empty;
        #endregion

        #region Public Methods

        /// <summary>
        /// This method is used for handling exceptions.
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool HandleException(System.Exception ex)
        {
            try
            {
                // If the LogMessageTypeError setting is missing, the indexer returns null and
                // ToString throws, which the outer catch turns into a logged error and a false
                // result.
                if (string.IsNullOrEmpty(exceptionType))
                {
                    exceptionType = ConfigurationManager.AppSettings["LogMessageTypeError"].ToString();
                }
                try
                {
                    // Data.Add throws when the key already exists, for example when the same
                    // exception object is handled a second time; the empty catch keeps that, or a
                    // failure in GetProductVersion, from stopping the handling.
                    ex.Data.Add("Product Version", CommonUtilities.GetProductVersion());
                }
                catch
                {
                }
                if (string.IsNullOrEmpty(configFilePath))
                {
                    configFilePath = ConfigurationUpdateHelper.GetAppConfigFilePath();
                }
                // A non-empty custom error path selects the product config beside the executing
                // assembly; otherwise the application's own config file is used if it exists, and
                // the library's default configuration if not.
                if (!string.IsNullOrEmpty(CommonUtilities.Custom_Log_Error_Path))
                {
                    if (exceptionsSource == null)
                    {
                        // The listener with this exact name must exist in the loggingConfiguration
                        // section or First throws; its FileName is replaced in the loaded settings
                        // so that exception output goes to the custom path.
                        exceptionsSource = new FileConfigurationSource(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), CommonUtilities.GetProductAppConfig()));
                        ((exceptionsSource.GetSection("loggingConfiguration") as LoggingSettings).TraceListeners.First(t => t.Name == "RollingFile TraceListener for Exception") as FlatFileTraceListenerData).
                            FileName = CommonUtilities.Custom_Log_Error_Path;
                    }
                    // Both branches share this factory and the source above, so whichever branch
                    // builds them first fixes them for every later call, even if
                    // Custom_Log_Error_Path changes afterwards.
                    if (exceptionFactory == null)
                    {
                        exceptionFactory = new ExceptionPolicyFactory(exceptionsSource);
                    }
                    if (exceptionPolicy == null)
                    {
                        // Built once from exceptionType and reused, so every later single-argument
                        // call runs the same named policy.
                        exceptionPolicy = exceptionFactory.Create(exceptionType);
                    }
                    // The Enterprise Library result tells the caller whether it should rethrow the
                    // exception.
                    return exceptionPolicy.HandleException(ex);
                }
                else
                {
                    // An empty or missing path makes File.Exists return false, which sends the
                    // call to the static ExceptionPolicy.
                    if (System.IO.File.Exists(configFilePath))
                    {
                        if (exceptionsSource == null)
                        {
                            exceptionsSource = new FileConfigurationSource(configFilePath);
                        }
                        if (exceptionFactory == null)
                        {
                            exceptionFactory = new ExceptionPolicyFactory(exceptionsSource);
                        }
                        if (exceptionPolicy == null)
                        {
                            exceptionPolicy = exceptionFactory.Create(exceptionType);
                        }
                        return exceptionPolicy.HandleException(ex);
                    }
                    else
                    {
                        // The static entry point resolves the policy from the default
                        // configuration and bypasses the cached source, factory and policy.
                        return ExceptionPolicy.HandleException(ex, exceptionType);
                    }
                }
            }
            catch (Exception e)
            {
                //  Log the exception.
                Logging.ILCLogging.HandleLogging(e.Message, LogMessageType.Error, LogMessagePriority.High);
                // False after a failure means the caller is not asked to rethrow; only the message
                // of the failure is logged here, not the exception that was passed in.
                return false;
            }
        }

        /// <summary>
        /// This method is used for handling exceptions.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="logMessageType"></param>
        /// <returns></returns>
        public static bool HandleException(System.Exception ex, LogMessageType logMessageType)
        {
            try
            {
                string logMessageTypeStr = string.Empty;
                // Maps the level to a policy name and reads each app setting only while its cached
                // value is empty; for example, Warning reads LogMessageTypeWarning on first use
                // and reuses that string afterwards.
                switch (logMessageType)
                {
                    case LogMessageType.Debug:
                        if (string.IsNullOrEmpty(logMessageTypeDebug))
                        {
                            logMessageTypeDebug = ConfigurationManager.AppSettings["LogMessageTypeDebug"].ToString();
                        }
                        logMessageTypeStr = logMessageTypeDebug;
                        break;
                    // Reads the same setting as the single-argument overload but caches it in its
                    // own field.
                    case LogMessageType.Error:
                        if (string.IsNullOrEmpty(logMessageTypeError))
                        {
                            logMessageTypeError = ConfigurationManager.AppSettings["LogMessageTypeError"].ToString();
                        }
                        logMessageTypeStr = logMessageTypeError;
                        break;
                    case LogMessageType.Info:
                        if (string.IsNullOrEmpty(logMessageTypeInfo))
                        {
                            logMessageTypeInfo = ConfigurationManager.AppSettings["LogMessageTypeInfo"].ToString();
                        }
                        logMessageTypeStr = logMessageTypeInfo;
                        break;
                    case LogMessageType.Warning:
                        if (string.IsNullOrEmpty(logMessageTypeWarning))
                        {
                            logMessageTypeWarning = ConfigurationManager.AppSettings["LogMessageTypeWarning"].ToString();
                        }
                        logMessageTypeStr = logMessageTypeWarning;
                        break;
                    case LogMessageType.DisplayToUser:
                        if (string.IsNullOrEmpty(logMessageTypeDisplayToUser))
                        {
                            logMessageTypeDisplayToUser = ConfigurationManager.AppSettings["LogMessageTypeDisplayToUser"].ToString();
                        }
                        logMessageTypeStr = logMessageTypeDisplayToUser;
                        break;
                }
                try
                {
                    // Same duplicate-key guard as in the single-argument overload, so handling one
                    // exception object twice still reaches the policy.
                    ex.Data.Add("Product Version", CommonUtilities.GetProductVersion());
                }
                catch
                {
                }
                if (string.IsNullOrEmpty(configFilePath))
                {
                    configFilePath = ConfigurationUpdateHelper.GetAppConfigFilePath();
                }
                // Builds or reuses the same static source and factory as the other overload, so
                // the first call of either overload decides the configuration for both.
                if (!string.IsNullOrEmpty(CommonUtilities.Custom_Log_Error_Path))
                {
                    if (exceptionsSource == null)
                    {
                        exceptionsSource = new FileConfigurationSource(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), CommonUtilities.GetProductAppConfig()));
                        ((exceptionsSource.GetSection("loggingConfiguration") as LoggingSettings).TraceListeners.First(t => t.Name == "RollingFile TraceListener for Exception") as FlatFileTraceListenerData).
                                                FileName = CommonUtilities.Custom_Log_Error_Path;
                    }
                    if (exceptionFactory == null)
                    {
                        exceptionFactory = new ExceptionPolicyFactory(exceptionsSource);
                    }
                    // The policy is created from logMessageTypeStr on each call, so the policy
                    // cached by the other overload is not used here.
                    ExceptionPolicyImpl typePolicy = exceptionFactory.Create(logMessageTypeStr);
                    return typePolicy.HandleException(ex);
                }
                else
                {
                    if (System.IO.File.Exists(configFilePath))
                    {
                        if (exceptionsSource == null)
                        {
                            exceptionsSource = new FileConfigurationSource(configFilePath);
                        }
                        if (exceptionFactory == null)
                        {
                            exceptionFactory = new ExceptionPolicyFactory(exceptionsSource);
                        }
                        // As in the custom-path branch, a policy is built from the factory on
                        // every call, so a level's policy name is looked up each time.
                        ExceptionPolicyImpl typePolicy = exceptionFactory.Create(logMessageTypeStr);
                        return typePolicy.HandleException(ex);
                    }
                    else
                    {
                        // Falls back to the default configuration, passing the level's policy
                        // name.
                        return ExceptionPolicy.HandleException(ex, logMessageTypeStr);
                    }
                }
            }
            catch (Exception e)
            {
                //  Log the exception.
                Logging.ILCLogging.HandleLogging(e.Message, LogMessageType.Error, LogMessagePriority.High);
                // Same failure behaviour as the other overload: the failure message is logged as a
                // high-priority error and false is returned.
                return false;
            }
        }
        #endregion
    }
    #endregion
}
