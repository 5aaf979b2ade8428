/*
 * Builds a log file path under the TEMP directory and appends timestamped messages to it,
 * alongside an exception type that only passes its message and inner exception on to Exception.
 * getTempLogPath creates the WSB\ERROR folder the first time it is needed and returns the full
 * path to the file named by logFileName. writeToLogFile and logWebServiceCall then write entries
 * to whatever path they are given.
 */
#region

using System;
using Lanvivio.Common.Utilities.LongPaths;

#endregion

namespace Lanvivio.Platform.X5.CommunicationManager
{
    [Serializable]
    public class CommunicationException : Exception
    {
        public CommunicationException(String message) : base(message)
        {
        }

        public CommunicationException(String message, Exception exception) : base(message, exception)
        {
        }

        #region Startup code

        public static string getTempLogPath()
        {
            // If TEMP is not set this is null, and string concatenation treats null as empty, so
            // the paths below begin at \WSB\ERROR.
            string strLogFilePath = Environment.GetEnvironmentVariable("TEMP");

            if (!Directory.Exists(strLogFilePath + "\\WSB\\ERROR"))
            {
                Directory.CreateDirectory(strLogFilePath + "\\WSB\\ERROR\\");
            }

            // For example, a TEMP of C:\Temp gives C:\Temp\WSB\ERROR\WSB.log.
            string logFilePath = strLogFilePath + "\\WSB\\ERROR\\" + logFileName;

            return logFilePath;
        }

        /// <summary>
        /// Use this function to write a log to a file.
        /// </summary>
        /// <param name="p_strFilePath">file name of the log</param>
        /// <param name="p_strMessage">message to be logged</param>
        /// <returns>return true if logging is succesfull else false</returns>
        public static Boolean writeToLogFile(string p_strFilePath, string p_strMessage)
        {
            // Each entry is the timestamp, the message and a blank line; any exception while
            // writing returns false instead of propagating.
            try
            {
                var dtCurrentDateTime = DateTime.Now;
                var objFileWriter = File.CreateStreamWriter(p_strFilePath, true);
                objFileWriter.Write(dtCurrentDateTime);
                objFileWriter.Write("\r\n");
                objFileWriter.Write(p_strMessage);
                objFileWriter.Write("\r\n");
                objFileWriter.Write("\r\n");
                objFileWriter.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public const string logFileName = "WSB.log";

        /// <summary>
        /// Use this function to make separate entiry of logging of web service call.
        /// </summary>
        /// <param name="p_strFilePath">file name of the log</param>
        /// <param name="p_strwebCall">Full web service call to be logged</param>
        public static void logWebServiceCall(string p_strFilePath, string p_strwebCall)
        {
            // Delegates unchanged, so web service calls get the same entry format as other
            // writeToLogFile entries.
            writeToLogFile(p_strFilePath, p_strwebCall);
        }

        #endregion
    }
}
