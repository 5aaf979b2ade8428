using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Lanvivio.Common.Utilities.Logging
{
    /// <summary>
    /// Class contains the different logging achievable in the system. Logging to common Log file, Output Window etc
    /// </summary>
    public class ILCLogging
    {
        /// <summary>
        /// These three are built lazily once per process and reused, so later changes to the config
        /// or custom path do not take effect.
        /// </summary>
        private static FileConfigurationSource loggingSource = null;

        private static LogWriterFactory logWriterFactory = null;

        private static LogWriter logWriter = null;

        static string configFilePath = string.Empty;

        /// <summary>
        /// Writes the message to the log file as information with low priority.
        /// </summary>
        public static void HandleLogging(string message)
        {
            HandleLogging(message, LogMessageType.Info);
        }

        /// <summary>
        /// Writes the message to the log file with low priority.
        /// </summary>
        public static void HandleLogging(string message, LogMessageType logMessageType)
        {
            HandleLogging(message, logMessageType, LogMessagePriority.Low);
        }


        /// <summary>
        /// Writes the messages to the log file.
        /// This method takes string argument representing the message which is to be logged.
        /// This method also takes log priority parameter to specify the priority of the message.
        /// Log Priority can take 3 values High, Medium and Log
        /// The exception message is eventually logged in form of a text file and Window Event Viewer.
        /// </summary>
        /// <param name="message">The message which is passed is an string. This represents the message which is to be logged.</param>
        /// <param name="logMessageType">Represents the type of the log message. Debug, Error, Info, Warning, DisplayToUser</param>
        /// <param name="logPriority">Represents the type of the log message. High, Medium, Low</param>
        public static void HandleLogging(string message, LogMessageType logMessageType, LogMessagePriority logPriority)
        {
            LogEntry logEntry = new LogEntry();

            //logEntry is an object that contains all the contextual information that needs to be logged
            // Determine the type of the trace message sent
            logEntry.TimeStamp = DateTime.Now;
            logEntry.Message = message;
            logEntry.ExtendedProperties.Add("Product Version", CommonUtilities.GetProductVersion());
            // A priority outside High, Medium and Low leaves the LogEntry's default priority.
            switch (logPriority)
            {
                case LogMessagePriority.High:
                    logEntry.Priority = 3;
                    break;
                case LogMessagePriority.Medium:
                    logEntry.Priority = 2;
                    break;
                case LogMessagePriority.Low:
                    logEntry.Priority = 1;
                    break;
            }
            switch (logMessageType)
            {
                case LogMessageType.Debug:
                    logEntry.Categories.Add("Logging Debug");
                    break;
                case LogMessageType.Error:
                    logEntry.Categories.Add("Logging Error");
                    break;
                case LogMessageType.Info:
                    logEntry.Categories.Add("Logging Information");
                    break;
                case LogMessageType.Warning:
                    logEntry.Categories.Add("Logging Warning");
                    break;
                case LogMessageType.DisplayToUser:
                    // DisplayToUser entries are written under the debug category, the same as
                    // Debug.
                    logEntry.Categories.Add("Logging Debug");
                    break;
            }

            // The config path is resolved on the first call only, and only while it is still
            // empty.
            if (string.IsNullOrEmpty(configFilePath))
            {
                configFilePath = ConfigurationUpdateHelper.GetAppConfigFilePath();
            }

            if (!string.IsNullOrEmpty(CommonUtilities.Custom_Log_Message_Path))//Check if Custom log Message path exist or not
            {
                //For checking null for new added configuration of MELTEVEL
                if (loggingSource == null)
                {
                    // This redirects the listener named "RollingFile TraceListener for Logging" to
                    // the custom path. First throws InvalidOperationException if no listener has
                    // that name.
                    loggingSource = new Microsoft.Practices.EnterpriseLibrary.Common.Configuration.FileConfigurationSource(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), CommonUtilities.GetProductAppConfig()));
                    ((loggingSource.GetSection("loggingConfiguration") as Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings).TraceListeners.First(t => t.Name == "RollingFile TraceListener for Logging") as FlatFileTraceListenerData).FileName = CommonUtilities.Custom_Log_Message_Path;
                }

                //For checking null for new added configuration of MELTEVEL
                if (logWriterFactory == null)
                {
                    logWriterFactory = new LogWriterFactory(loggingSource);
                }

                //For checking null for new added configuration of MELTEVEL
                if (logWriter == null)
                {
                    logWriter = logWriterFactory.Create();
                }

                logWriter.Write(logEntry);
            }
            else
            {
                //From the Log Directory the log can be written to the Log File.
                if (IOHelper.File_Exists(configFilePath))
                {
                    if (loggingSource == null)
                    {
                        loggingSource = new FileConfigurationSource(configFilePath);
                    }

                    if (logWriterFactory == null)
                    {
                        logWriterFactory = new LogWriterFactory(loggingSource);
                    }

                    if (logWriter == null)
                    {
                        logWriter = logWriterFactory.Create();
                    }

                    logWriter.Write(logEntry);
                }
                else
                {
                    //Set up routing to write the log entry to all configured destinations.
                    //Call the Write method on the Logger class to write log entries.
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(logEntry);
                }
            }
        }

        #region Static LogDebug method
        /// <summary>
        /// Log debug information
        /// </summary>
        /// <param name="s">String to be logged.</param>
        public static void LogDebug(string s)
        {
            HandleLogging(s, LogMessageType.Debug, LogMessagePriority.Low);
        }

        /// <summary>
        /// Log Error
        /// </summary>
        /// <param name="s">String to be logged.</param>
        public static void LogError(string s)
        {
            HandleLogging(s, LogMessageType.Error, LogMessagePriority.Medium);
        }

        /// <summary>
        /// Log Exception
        /// This is for logging for error cause
        /// And the main thing about this function is it is responsible for deciding if a application
        /// has to terminate or not based on the exception raised
        /// </summary>
        /// <param name="ex"></param>
        public static void LogError(System.Exception ex)
        {
            //-- Calling the ILCException's Exception Handling Method, this will handle it properly based on the type of exception
            ILCException.HandleException(ex);
        }
        #endregion
        #region Logging Enter and Exit informations

        /// <summary>
        /// Log method entry
        /// </summary>
        /// <param name="args">method arguments</param>
        public static void LogEnter(params object[] args)
        {
            LogEnterExit("<<< Entering ", true, args);
        }


        /// <summary>
        /// Log method exit.
        /// </summary>
        /// <param name="args">method arguments</param>
        public static void LogExit(params object[] args)
        {
            LogEnterExit(">>> Exiting  ", false, args);
        }

        /// <summary>
        /// New line string
        /// </summary>
        private static readonly string nl = Environment.NewLine;


        /// <summary>
        /// Log the entering / exiting of a function.
        /// </summary>
        /// <param name="direction">entering or exiting</param>
        /// <param name="useParamNames">include parameter names in log output</param>
        /// <param name="args">method input parameters</param>
        private static void LogEnterExit(string direction, bool useParamNames, params object[] args)
        {
            try
            {
                string log = direction;
                int i = 0;

                // Get the class and method of the enclosing function                        
                if (!useParamNames)
                {
                    // Frame numbers count stack levels from ClassMethod(int, bool) itself, and
                    // this call reaches it directly, as the other branch does. Adding or
                    // removing a wrapper shifts which method is named.
                    log += ClassMethod(3, false);  //3 since we are calling from child of this method.

                    // Log all the parameters passed in
                    if (args != null)
                    {
                        foreach (object arg in args)
                            log += nl + string.Format("\t {0}:{1}", i++, arg ?? "NULL");
                    }
                }
                else
                {
                    // The result is "Namespace.Class.Method|param1|param2"; index 0 is the method,
                    // and parameter names start at 1.
                    String[] values = ClassMethod(3, true).Split('|');
                    log += values[0];

                    // Log all the parameters passed in
                    if (args != null && args.Length > 0)
                        foreach (object arg in args)
                            log += nl + string.Format("\t {0}: {1}: {2}", i++, i < values.Length ? values[i] : "", arg ?? "NULL");
                }

                LogDebug(log);
            }
            catch (Exception ex)
            {
                // This code must be in a try / catch since we can be logging
                // when the system is in a bad state
                LogError(ex);
            }
        }

        /// <summary>
        /// Returns class.method (invoking this method) using stacktrace.
        /// </summary>
        /// <returns>returns class.method invoking this method</returns>
        public static String ClassMethod()
        {
            // Frame 2 skips this method and the overload it calls, so it names the caller of
            // ClassMethod().
            return ClassMethod(2, false);
        }


        private static String ClassMethod(int frame)
        {
            return ClassMethod(frame, false);
        }


        /// <summary>
        /// Returns class.method passed during invoking the method using stacktrace frame
        /// </summary>
        /// <param name="frame">stack frame</param>
        /// <param name="useParamNames">specifies to use param names</param>
        /// <returns>returns class.method passed using stackframe</returns>
        private static String ClassMethod(int frame, bool useParamNames)
        {
            if (frame < 0)
            {
                // A negative frame is reset to 2.
                frame = 2;
            }

            MethodBase methodBase = new System.Diagnostics.StackTrace().GetFrame(frame).GetMethod();

            // The format is "FullTypeName.MethodName", for example "Ns.Cls.Run".
            String result = String.Format("{0}.{1}", methodBase.ReflectedType.FullName, methodBase.Name);

            if (useParamNames)
                foreach (var item in methodBase.GetParameters())
                    result += (string.Format("|{0}", item.Name));

            return result;
        }
        #endregion

    }
}
