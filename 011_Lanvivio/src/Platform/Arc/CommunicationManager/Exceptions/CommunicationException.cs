/*
 * Serializable exception type whose only instance member is a default constructor; the file also
 * holds static helpers for a plain-text log. getTempLogPath builds a path under the TEMP
 * environment folder and makes sure its WSB\ERROR subfolder exists. writeToLogFile writes a
 * timestamped entry to whatever path it is given and reports success as a bool. logWebServiceCall
 * forwards to writeToLogFile and drops that bool; none of the helpers keep state.
 */
using System;
using Lanvivio.Common.Utilities;
#region CommunicationException Class

namespace Lanvivio.Platform.Arc.CommunicationManager.Exceptions
{
    /// <summary>
    /// Summary description for CommunicationException.
    /// </summary>
    [Serializable]
    public class CommunicationException : Exception
    {
        /// <summary>
        /// Same file name that getTempLogPath hard-codes into the path it returns.
        /// </summary>
        public const string logFileName = "WSB.log";

        public static string getTempLogPath()
        {
            string logFilePath = Environment.GetEnvironmentVariable("TEMP");

            // The folder is created only when missing, so repeated calls are cheap; for example
            // TEMP = C:\Temp yields C:\Temp\WSB\ERROR\WSB.log.
            if (!Lanvivio.Common.Utilities.LongPaths.Directory.Exists(logFilePath + "\\WSB\\ERROR"))
            {
                Lanvivio.Common.Utilities.LongPaths.Directory.CreateDirectory(logFilePath + "\\WSB\\ERROR\\");
            }
            return logFilePath + "\\WSB\\ERROR\\WSB.log";
        }

        /// <summary>
        /// writeToLogFile
        /// </summary>
        /// <param name="p_strFilePath">
        /// p_strFilePath as string
        /// </param>
        /// <param name="p_strMessage">
        /// p_strMessage as string
        /// </param>
        /// <returns>
        /// bool
        /// </returns>
        public static bool writeToLogFile(string p_strFilePath, string p_strMessage)
        {
            try
            {
                System.DateTime dt = DateTime.Now;
                System.IO.StreamWriter sw = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamWriter(p_strFilePath, true);
                // Each entry is the current local time, a CRLF, the message, then two CRLFs, so a
                // blank line separates entries.
                sw.Write(dt);
                sw.Write("\r\n");
                sw.Write(p_strMessage);
                sw.Write("\r\n");
                sw.Write("\r\n");
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unusable path, comes back as false rather than an
                // exception.
                return false;
            }
        }//end WriteToFile ------------------------------------------

        /// <summary>
        /// logWebServiceCall
        /// </summary>
        /// <param name="p_strFilePath">
        /// p_strFilePath as string
        /// </param>
        /// <param name="p_strwebCall">
        /// p_strwebCall as string
        /// </param>
        public static void logWebServiceCall(string p_strFilePath, string p_strwebCall)
        {
            writeToLogFile(p_strFilePath, p_strwebCall);
        }//end logWebServiceCall ------------------------------------

        #region Constructor

        public CommunicationException() { }

        #endregion Constructor end
    }
}
#endregion CommunicationException Class end
