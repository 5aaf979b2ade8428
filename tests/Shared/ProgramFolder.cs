using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Xunit;

namespace ClientFixture
{
    /// <summary>
    /// A program folder of its own: the shipped Config/WSB.config pointed at the given port, with
    /// the components it loads by file name given in full and the user data kept in the folder,
    /// stamped into Template.dat the way the updater stamps a config.
    /// </summary>
    public sealed class ProgramFolder : IDisposable
    {
        public static readonly string BinFolder = AppDomain.CurrentDomain.BaseDirectory;

        public ProgramFolder(int port, bool sharePoint = false)
        {
            // Under Mono the appSettings of a test domain read empty once the SOAP client has
            // loaded its own configuration section, so the server error codes the sign-in compares
            // with are read first, as a program has them from its start.
            RuntimeHelpers.RunClassConstructor(typeof(MessageErrorCode).TypeHandle);
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "client-" + System.IO.Path.GetRandomFileName());
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "Config"));
            string config = System.IO.Path.Combine(Path, "Config", "WSB.config");
            string text = File.ReadAllText(System.IO.Path.Combine(BinFolder, "Config", "WSB.config"));
            text = Regex.Replace(text, "127\\.0\\.0\\.1:\\d+", "127.0.0.1:" + port);
            text = Regex.Replace(text, "value=\"([^\"/\\\\]+\\.dll)\"", m => "value=\"" + System.IO.Path.Combine(BinFolder, m.Groups[1].Value) + "\"");
            text = Regex.Replace(text, "<add key=\"WSB_Storage_Path\" value=\"[^\"]*\" />", "<add key=\"WSB_Storage_Path\" value=\"" + Path + "\" />");
            // The file split screen offers the alert status report of a posting, which the stand-in
            // server answers.
            text = text.Replace("<add key=\"FileSplitEnableAlertsStatusReport\" value=\"false\" />", "<add key=\"FileSplitEnableAlertsStatusReport\" value=\"true\" />");
            if (sharePoint)
            {
                // The My SharePoint tab, on the stand-in server's site collection.
                text = text.Replace("<add key=\"ShowSharePointView\" value=\"false\" />", "<add key=\"ShowSharePointView\" value=\"true\" />");
                text = text.Replace("<add key=\"SharePointHostName\" value=\"\" />", "<add key=\"SharePointHostName\" value=\"http://127.0.0.1:" + port + "/sites\" />");
            }
            File.WriteAllText(config, text);
            File.WriteAllText(System.IO.Path.Combine(Path, "Template.dat"), CRCAlgoritham.FileCRC(config).ToString());
        }

        public string Path { get; private set; }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(Path, true);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }

    /// <summary>
    /// The stand-in content server run under Mono from bin/ until it is disposed; its log lines
    /// are kept.
    /// </summary>
    public sealed class RunningServer : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        public RunningServer(int port)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + System.IO.Path.Combine(ProgramFolder.BinFolder, "ContentServer.exe") + "\" " + port)
            {
                WorkingDirectory = ProgramFolder.BinFolder,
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
                    Assert.False(process.HasExited, "ContentServer stopped: " + Output);
                    Thread.Sleep(100);
                }
            }
            Assert.True(false, "ContentServer does not listen on port " + port + ": " + Output);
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
}
