using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Lanvivio.Client;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Xunit;
using ClientFixture;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlatformJobs.Tests
{
    /// <summary>
    /// A program of the suite (or the stand-in content server) run under Mono from bin/, until it
    /// is disposed. Its output is kept, so that a failing test can show what the program did.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        public RunningProgram(string program, string arguments, string workingFolder, int port)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + System.IO.Path.Combine(ProgramFolder.BinFolder, program) + "\" " + arguments)
            {
                WorkingDirectory = workingFolder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(start);
            process.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.ErrorDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Assert.False(process.HasExited, program + " stopped: " + Output);
                    Thread.Sleep(100);
                }
            }
            Assert.True(false, program + " does not listen on port " + port + ": " + Output);
        }

        public string Output
        {
            get { lock (output) { return output.ToString(); } }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            process.Dispose();
        }
    }

    /// <summary>
    /// Takes the dirty objects and the exceptions the controller hands back, as the client's
    /// renderer does; no exception is consumed, so it reaches the caller of the proxy.
    /// </summary>
    public class DirtyObjectsConsumer : IDirtyObjectsConsumer
    {
        public readonly List<Exception> Exceptions = new List<Exception>();

        public void consume(List<IBusinessObject> objs)
        {
        }

        public bool ConsumeException(Exception exception)
        {
            Exceptions.Add(exception);
            return false;
        }
    }

    /// <summary>
    /// The platform in this process, as the client starts it (ClientManager over the setup
    /// library's SessionManager), in a program folder whose config points at the stand-in
    /// content server's port. Each test starts the server itself.
    /// </summary>
    public sealed class PlatformInProcess : IDisposable
    {
        private readonly string previousFolder;

        public PlatformInProcess()
        {
            Port = ProgramFolder.FreePort();
            Folder = new ProgramFolder(Port);
            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Folder.Path;
            Consumer = new DirtyObjectsConsumer();
            AbstractController.m_instance = new ClientManager(Consumer);
        }

        public int Port { get; private set; }

        public ProgramFolder Folder { get; private set; }

        public DirtyObjectsConsumer Consumer { get; private set; }

        public ClientManager ClientManager
        {
            get { return (ClientManager)AbstractController.m_instance; }
        }

        public RunningProgram StartServer()
        {
            return new RunningProgram("ContentServer.exe", Port.ToString(), ProgramFolder.BinFolder, Port);
        }

        public void Dispose()
        {
            AbstractController.CloseInstance();
            Lanvivio.Platform.SynchronizationManager.StopInstance();
            Environment.CurrentDirectory = previousFolder;
            Folder.Dispose();
        }
    }

    [CollectionDefinition("Platform")]
    public class PlatformCollection : ICollectionFixture<PlatformInProcess>
    {
    }
}
