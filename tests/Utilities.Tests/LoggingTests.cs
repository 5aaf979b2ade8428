/*
 * Checks that logging calls append entries to trace.log and exception.log in the logfiles folder
 * under the test run's base directory, and that a handled exception is reported as not needing a
 * rethrow. A new GUID in each message makes the assertions match only this run's entry, since the
 * files keep growing across runs.
 */
using System;
using System.IO;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Xunit;

namespace Utilities.Tests
{
    /// <summary>
    /// Entries go to the flat files the application config names, relative to the program folder.
    /// </summary>
    public class LoggingTests
    {
        private static string LogFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logfiles", name);
        }

        [Fact]
        public void LoggingWritesTheEntryToTheTraceFile()
        {
            string message = "logging test " + Guid.NewGuid();

            ILCLogging.HandleLogging(message, LogMessageType.Error, LogMessagePriority.High);

            string log = File.ReadAllText(LogFile("trace.log"));
            Assert.Contains("Message: " + message, log);
            Assert.Contains("Category: Logging Error", log);
        }

        [Fact]
        public void HandledExceptionIsLoggedAndNotToBeRethrown()
        {
            string message = "exception test " + Guid.NewGuid();

            bool rethrow = ILCException.HandleException(new InvalidOperationException(message));

            Assert.False(rethrow);
            string log = File.ReadAllText(LogFile("exception.log"));
            // The exception log writes "Message :" with a space before the colon, unlike the trace
            // log's "Message:".
            Assert.Contains("Message : " + message, log);
            Assert.Contains("Category: Logging Exception", log);
        }
    }
}
