using System;
using System.IO;
using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.ConfigurationUpdate;

namespace Lanvivio.Common.Utilities.Exceptions
{
    /// <summary>
    /// Wrapper around ehab exception handling block called from all dlls after try catch to enable exception handling process
    /// </summary>
    public class ILCException
    {
        /// <summary>
        /// These static caches are shared by both HandleException overloads. The source and the
        /// factory are built once, from the first config path that exists.
        /// </summary>
        private static FileConfigurationSource exceptionsSource;
        private static ExceptionPolicyFactory exceptionFactory;
        private static ExceptionPolicyImpl exceptionPolicy;
        /// <summary>
        /// Remembers which policy exceptionPolicy was built for, so a different policy name forces
        /// a rebuild.
        /// </summary>
        private static string exceptionPolicyName;

    
            /// <summary>
            /// Calls ehab method Exceptionpolicy.HandleException to log information via
            /// Formatted event log trace listner, Systemdiagnostic trace listner as defined in app.config file
            /// Returns a DeafultMessage on exception, it is assumed that user does not see this.
            /// </summary>
            /// <param name="ex">Exception</param>
            /// <returns>bool value</returns>
            public static bool HandleException(Exception ex)
            {
                // Every failure, including a missing app setting, is caught below, logged, and
                // turned into a false result.
                try
                {
                    string PolicyType = string.Empty;
                    // If the LogMessageTypeError key is missing, ToString throws
                    // NullReferenceException, which leads to the outer catch.
                    PolicyType = ConfigurationManager.AppSettings["LogMessageTypeError"].ToString();
                    try
                    {
                        // Data.Add throws ArgumentException when the key already exists, so an
                        // exception handled twice keeps its first version entry.
                        ex.Data.Add("Product Version", CommonUtilities.GetProductVersion());
                    }
                    catch (ArgumentException)
                    {
                        //do nothing here just wrapped to avoid duplicate key added
                    }

                    string sConfigFileName = ConfigurationUpdateHelper.GetAppConfigFilePath();
                    if (File.Exists(sConfigFileName))
                    {
                        // Built only on the first call; a later change of the config path is not
                        // picked up.
                        if (exceptionsSource==null)
                        {
                            exceptionsSource = new FileConfigurationSource(sConfigFileName);
                        }
                        if (exceptionFactory == null)
                        {
                            exceptionFactory = new ExceptionPolicyFactory(exceptionsSource);
                        }

                        // Rebuilt whenever the requested policy differs from the cached one. Calls
                        // that alternate between error and debug policies therefore create a new
                        // policy each time.
                        if (exceptionPolicy == null || exceptionPolicyName != PolicyType)
                        {
                            exceptionPolicy = exceptionFactory.Create(PolicyType);
                            exceptionPolicyName = PolicyType;
                        }
                        // The result from Enterprise Library tells the caller whether to rethrow.
                        return exceptionPolicy.HandleException(ex);
                    }
                    // When the config file is missing, this falls back to the static
                    // ExceptionPolicy with the default configuration source, and nothing is
                    // cached.
                    return ExceptionPolicy.HandleException(ex, PolicyType);
                    // All the exceptions will be logged either to Enterprise Library event log or flat file as configured in app.config file.
                }
                catch (Exception exLogEx)
                {
                    // Any error while logging is recorded through ILCLogging and not thrown on, so
                    // callers always get a bool.
                    ILCLogging.HandleLogging(exLogEx.Message, LogMessageType.Error, LogMessagePriority.High);
                    return false;
                // Eat up the exception
                }
                
        }

        /// <summary>
        /// Calls ehab method Exceptionpolicy.HandleException to log information via
        /// Formatted event log trace listner, Systemdiagnostic trace listner as defined in app.config file
        /// Returns a DeafultMessage on exception, it is assumed that user does not see this.
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <param name="logMessageType">NGIWSBLoggingConstant class is for reference</param>
        /// <returns>bool value</returns>
        public static bool HandleException(Exception ex, LogMessageType logMessageType)
        {
            // Same flow as the single-argument overload, but the policy name is chosen from the
            // message type.
            try
            {
                string PolicyType = string.Empty;
                // A LogMessageType with no case here leaves PolicyType empty, so creating the
                // policy fails and the method returns false.
                switch (logMessageType)
                {
                    case LogMessageType.Debug:
                        PolicyType = ConfigurationManager.AppSettings["LogMessageTypeDebug"].ToString();
                        break;
                    case LogMessageType.Error:
                        PolicyType = ConfigurationManager.AppSettings["LogMessageTypeError"].ToString();
                        break;
                    case LogMessageType.Info:
                        PolicyType = ConfigurationManager.AppSettings["LogMessageTypeInfo"].ToString();
                        break;
                    case LogMessageType.Warning:
                        PolicyType = ConfigurationManager.AppSettings["LogMessageTypeWarning"].ToString();
                        break;
                    case LogMessageType.DisplayToUser:
                        PolicyType = ConfigurationManager.AppSettings["LogMessageTypeDisplayToUser"].ToString();
                        break;
                }
                try
                {
                    // A duplicate "Product Version" key throws ArgumentException, which is ignored
                    // so the first value is kept.
                    ex.Data.Add("Product Version", CommonUtilities.GetProductVersion());
                }
                catch (ArgumentException)
                {
                    //do nothing here just wrapped to avoid duplicate key added
                }
                string sConfigFileName = ConfigurationUpdateHelper.GetAppConfigFilePath();
                if (File.Exists(sConfigFileName))
                {
                    // Shares its cache with the other overload, so whichever overload runs first
                    // fixes the config path used.
                    if (exceptionsSource == null)
                    {
                        exceptionsSource = new FileConfigurationSource(sConfigFileName);
                    }
                    if (exceptionFactory == null)
                    {
                        exceptionFactory = new ExceptionPolicyFactory(exceptionsSource);
                    }

                    // A change of policy name between calls rebuilds the cached policy.
                    if (exceptionPolicy == null || exceptionPolicyName != PolicyType)
                    {
                        exceptionPolicy = exceptionFactory.Create(PolicyType);
                        exceptionPolicyName = PolicyType;
                    }
                    return exceptionPolicy.HandleException(ex);
                }
                // Used when the config file is missing: the default configuration, with no
                // caching.
                return ExceptionPolicy.HandleException(ex, PolicyType);
            }
            catch (Exception exLogEx)
            {
                // Logs the failure and reports false instead of throwing.
                ILCLogging.HandleLogging(exLogEx.Message, LogMessageType.Error, LogMessagePriority.High);
                return false;
                // Eat up the exception
            }
        }

    }

    //sets the interface to define the layer for exception handling
    // IExceptionHandler is a ehab3 interface
    //customize ehab data...to attach the exceptionHandling block
    // here configs,actions specific to this policy layer,
    //these can be configured(if user wants different set of actions) 
    //in applcation configureation file  for each policy
    [ConfigurationElementType(typeof(CustomHandlerData))]
    public class ILCUIExceptionHandler : IExceptionHandler
    {

        //Initialize class requirement
        public ILCUIExceptionHandler(NameValueCollection ignore)
		{

		}

        // Handle exceptions at UI level.
        public Exception HandleException(Exception exception, Guid correlationID)
        {
            // Handle the exception here. You can also rethrow the exception, wrap it in a different exception object and 
            // return the new exception, or do nothing. The output of this method is returned by the HandleException method of the 
            // ExceptionPolicyImpl class. For more details, see the comments in the IExceptionHandler interface.
            ILCBaseApplicationException WSBException = (ILCBaseApplicationException)exception;
            // The cast above throws InvalidCastException for any exception outside the
            // ILCBaseApplicationException family.
            if (ShowThreadExceptionDialog(WSBException) == DialogResult.Abort)
            {
                Application.Exit();
            }
            // The same exception is returned, so the policy's post-handling action decides what
            // happens next.
            return exception;
        }

        /// <summary>
        /// The dialog shows DisplayMessageToUser followed by two blank lines, with Title as the
        /// caption; either one may be null.
        /// </summary>
        private DialogResult ShowThreadExceptionDialog(ILCBaseApplicationException e) 
        {
            return MessageBox.Show(e.DisplayMessageToUser + Environment.NewLine + Environment.NewLine
                                , e.Title, MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }

	}
}
