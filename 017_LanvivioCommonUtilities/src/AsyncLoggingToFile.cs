using System;
using System.IO;
using System.Threading.Tasks;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Appends log lines to one file without holding up the caller. It travels with the sync job
    /// action to the platform, so only the file path is serialized.
    /// </summary>
    [Serializable]
    public class AsyncLoggingToFile
    {
        private static readonly object writeLock = new object();

        private readonly string logFilePath;

        [NonSerialized]
        private Task lastWrite;

        public AsyncLoggingToFile(string logFilePath)
        {
            this.logFilePath = logFilePath;
        }

        /// <summary>
        /// Queues the entry, stamped with the local time, behind the entries written before it, so
        /// the file keeps their order. A failed write is logged and the entry dropped.
        /// </summary>
        public void WriteEntry(string entry)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, entry, Environment.NewLine);
            lock (writeLock)
            {
                lastWrite = (lastWrite ?? Task.FromResult(0)).ContinueWith(previous => Append(line));
            }
        }

        private void Append(string line)
        {
            try
            {
                lock (writeLock)
                {
                    File.AppendAllText(logFilePath, line);
                }
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("AsyncLoggingToFile: " + ex.Message, LogMessageType.Error, LogMessagePriority.Low);
            }
        }
    }
}
