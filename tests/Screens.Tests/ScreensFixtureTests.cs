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
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Screens.Tests
{
    /// <summary>
    /// A program folder of its own: the shipped Config/WSB.config pointed at the given port, with
    /// the components it loads by file name given in full and the user data kept in the folder.
    /// </summary>
    public sealed class ProgramFolder : IDisposable
    {
        public static readonly string BinFolder = AppDomain.CurrentDomain.BaseDirectory;

        public ProgramFolder(int port)
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "screens-" + System.IO.Path.GetRandomFileName());
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "Config"));
            string config = System.IO.Path.Combine(Path, "Config", "WSB.config");
            string text = File.ReadAllText(System.IO.Path.Combine(BinFolder, "Config", "WSB.config"));
            text = Regex.Replace(text, "127\\.0\\.0\\.1:\\d+", "127.0.0.1:" + port);
            text = Regex.Replace(text, "value=\"([^\"/\\\\]+\\.dll)\"", m => "value=\"" + System.IO.Path.Combine(BinFolder, m.Groups[1].Value) + "\"");
            text = text.Replace("<add key=\"WSB_Storage_Path\" value=\"\" />", "<add key=\"WSB_Storage_Path\" value=\"" + Path + "\" />");
            // The My SharePoint tab, on the stand-in server's site collection.
            text = text.Replace("<add key=\"ShowSharePointView\" value=\"false\" />", "<add key=\"ShowSharePointView\" value=\"true\" />");
            text = text.Replace("<add key=\"SharePointHostName\" value=\"\" />", "<add key=\"SharePointHostName\" value=\"http://127.0.0.1:" + port + "/sites\" />");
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
    /// The stand-in content server run under Mono from bin/ until it is disposed.
    /// </summary>
    public sealed class RunningServer : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        public RunningServer(int port)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(ProgramFolder.BinFolder, "ContentServer.exe") + "\" " + port)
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

    /// <summary>
    /// The platform in this process as the client starts it, signed in against the stand-in
    /// content server, which the fixture runs for the whole collection.
    /// </summary>
    public sealed class SignedInPlatform : IDisposable
    {
        public const string UserEmail = "ana.lopez@example.com";
        public const string UserPassword = "Alpha-2024";

        private readonly string previousFolder;

        public SignedInPlatform()
        {
            Port = ProgramFolder.FreePort();
            Folder = new ProgramFolder(Port);
            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Folder.Path;
            // The client hands changed objects to the screens through its renderer.
            AbstractController.m_instance = new ClientManager(new DirtyObjectsRenderer());
            Server = new RunningServer(Port);
            Tuple<string, string, List<List<Tuple<string, string>>>> authentication = ClientManager.DoIAMAuthentication(UserEmail, UserPassword, string.Empty);
            Tuple<string, string> tokens = ClientManager.DoIAMProviderCallback(CommonUtilities.IAM_ProviderId, authentication.Item2);
            Credential cred = new Credential();
            cred.Email = UserEmail;
            Sessions sessions = new Sessions();
            sessions.iamAccessToken = tokens.Item1;
            sessions.iamRefreshToken = tokens.Item2;
            LoginResponse response = ClientManager.LoginWithSession(cred, sessions);
            Assert.Equal(LoginStatus.Success, response.Status);
        }

        public int Port { get; private set; }

        public ProgramFolder Folder { get; private set; }

        public RunningServer Server { get; private set; }

        public ClientManager ClientManager
        {
            get { return (ClientManager)AbstractController.m_instance; }
        }

        public void Dispose()
        {
            TrayScreen.Close();
            AbstractController.CloseInstance();
            Lanvivio.Platform.SynchronizationManager.StopInstance();
            Server.Dispose();
            Environment.CurrentDirectory = previousFolder;
            Folder.Dispose();
        }
    }

    [CollectionDefinition("Platform")]
    public class PlatformCollection : ICollectionFixture<SignedInPlatform>
    {
    }
}
