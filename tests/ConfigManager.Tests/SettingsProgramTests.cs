using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigManager.Tests
{
    /// <summary>
    /// The settings manager in a program folder of its own: the shipped Config/WSB.config pointed at
    /// the stand-in content server on a free port, with the user data kept in the folder and the
    /// config stamped into Template.dat. The adapter file the pages save to sits beside the program
    /// in bin/; the one there is set aside while the tests run and put back afterwards.
    /// </summary>
    public sealed class SettingsProgram : IDisposable
    {
        public static readonly string BinFolder = AppDomain.CurrentDomain.BaseDirectory;
        public const string UserName = "settings.admin";

        private readonly Process server;
        private readonly string previousFolder;
        private readonly byte[] savedAdapter;
        private readonly string[] historyBefore;
        private readonly bool historyExisted;
        private readonly StringBuilder serverOutput = new StringBuilder();

        public SettingsProgram()
        {
            Port = FreePort();
            Folder = Path.Combine(Path.GetTempPath(), "configmanager-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(Folder, "Config"));
            string config = Path.Combine(Folder, "Config", "WSB.config");
            string text = File.ReadAllText(Path.Combine(BinFolder, "Config", "WSB.config"));
            text = Regex.Replace(text, "127\\.0\\.0\\.1:\\d+", "127.0.0.1:" + Port);
            text = Regex.Replace(text, "value=\"([^\"/\\\\]+\\.dll)\"", m => "value=\"" + Path.Combine(BinFolder, m.Groups[1].Value) + "\"");
            text = Regex.Replace(text, "<add key=\"WSB_Storage_Path\" value=\"[^\"]*\" />", "<add key=\"WSB_Storage_Path\" value=\"" + Folder + "\" />");
            text = Regex.Replace(text, "<add key=\"ApplicationType\" value=\"[^\"]*\" />", "<add key=\"ApplicationType\" value=\"meltevel\" />");
            File.WriteAllText(config, text);
            File.WriteAllText(Path.Combine(Folder, "Template.dat"), CRCAlgoritham.FileCRC(config).ToString());

            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(BinFolder, "ContentServer.exe") + "\" " + Port)
            {
                WorkingDirectory = BinFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            server.OutputDataReceived += (s, e) => { lock (serverOutput) { serverOutput.AppendLine(e.Data); } };
            server.ErrorDataReceived += (s, e) => { lock (serverOutput) { serverOutput.AppendLine(e.Data); } };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            WaitForPort(Port);

            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Folder;

            if (File.Exists(AdapterFile))
            {
                savedAdapter = File.ReadAllBytes(AdapterFile);
                File.Delete(AdapterFile);
            }
            historyExisted = Directory.Exists(HistoryFolder);
            historyBefore = historyExisted ? Directory.GetFiles(HistoryFolder) : new string[0];
        }

        public int Port { get; private set; }

        public string Folder { get; private set; }

        public static string AdapterFile
        {
            get { return Path.Combine(BinFolder, "GARRORIXAdapter.dat"); }
        }

        private static string HistoryFolder
        {
            get { return Path.Combine(BinFolder, "History"); }
        }

        /// <summary>
        /// An option as the program reads it back from the adapter file.
        /// </summary>
        public T Stored<T>() where T : class, IConfigOption
        {
            AdapterProvider provider = new AdapterProvider();
            provider.SetAdapterType(AdapterType.File, UserName);
            return provider.GetAdapter().GetConfigOption(typeof(T)) as T;
        }

        /// <summary>
        /// Runs ConfigManagerUIV2.exe from bin/ in the program folder, as its command line is used,
        /// and returns its exit code; its console output goes to Output.
        /// </summary>
        public int Run(params string[] arguments)
        {
            StringBuilder output = new StringBuilder();
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(BinFolder, "ConfigManagerUIV2.exe") + "\" " + string.Join(" ", arguments.Select(a => "\"" + a + "\"")))
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process program = Process.Start(start))
            {
                program.OutputDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
                program.ErrorDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
                program.BeginOutputReadLine();
                program.BeginErrorReadLine();
                if (!program.WaitForExit(180000))
                {
                    program.Kill();
                }
                program.WaitForExit();
                Output = output.ToString();
                return program.ExitCode;
            }
        }

        public string Output { get; private set; }

        /// <summary>
        /// The stand-in server's log of the calls it answered.
        /// </summary>
        public string ServerOutput
        {
            get { lock (serverOutput) { return serverOutput.ToString(); } }
        }

        /// <summary>
        /// Starts the settings manager window from a copy in the program folder, so the files it
        /// writes beside itself stay there; its console output goes to the given buffer.
        /// </summary>
        public Process StartWindow(StringBuilder console)
        {
            foreach (string file in new[] { "ConfigManagerUIV2.exe", "ConfigManagerUIV2.exe.config", "MELTEVELWorkerProcess.exe.config", "CSAService.exe.config" })
            {
                File.Copy(Path.Combine(BinFolder, file), Path.Combine(Folder, file), true);
            }
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Folder, "ConfigManagerUIV2.exe") + "\"")
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["MONO_PATH"] = BinFolder;
            Process window = Process.Start(start);
            window.OutputDataReceived += (s, e) => { lock (console) { console.AppendLine(e.Data); } };
            window.BeginOutputReadLine();
            return window;
        }

        /// <summary>
        /// An option as the window saved it beside its copy in the program folder.
        /// </summary>
        public T StoredByWindow<T>() where T : class, IConfigOption
        {
            AdapterProvider provider = new AdapterProvider();
            provider.ConfigFilePath = Folder + Path.DirectorySeparatorChar;
            provider.SetAdapterType(AdapterType.File, UserName);
            return provider.GetAdapter().GetConfigOption(typeof(T)) as T;
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            if (!server.HasExited)
            {
                server.Kill();
            }
            server.Dispose();
            Environment.CurrentDirectory = previousFolder;

            File.Delete(AdapterFile);
            if (savedAdapter != null)
            {
                File.WriteAllBytes(AdapterFile, savedAdapter);
            }
            if (Directory.Exists(HistoryFolder))
            {
                foreach (string backup in Directory.GetFiles(HistoryFolder).Except(historyBefore))
                {
                    File.Delete(backup);
                }
                if (!historyExisted)
                {
                    Directory.Delete(HistoryFolder);
                }
            }
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    [CollectionDefinition("Settings program")]
    public class SettingsProgramCollection : ICollectionFixture<SettingsProgram>
    {
    }

    /// <summary>
    /// The main window as the page presenters see it: Apply hands the page's presenter to the main
    /// presenter, which saves the option to the adapter file and reports the page's errors.
    /// </summary>
    internal sealed class MainWindow : IMainOptionsView
    {
        public event EventHandler<StatusEventArgs> SaveChanges;
        public event EventHandler<EventArgs> ShutDown;

        public string ViewTitle
        {
            get { return "Configuration Manager"; }
        }

        public string Message { get; private set; }

        public void ShowErrorMessage(string message)
        {
            Message = message;
        }

        public StatusEventArgs Apply(BaseConfigPresenter presenter)
        {
            StatusEventArgs arg = new StatusEventArgs(true);
            SaveChanges(presenter, arg);
            return arg;
        }

        public static MainOptionsPresenter Open(out MainWindow window)
        {
            window = new MainWindow();
            return new MainOptionsPresenter(window, AdapterType.File, SettingsProgram.UserName);
        }
    }

    /// <summary>
    /// What every option page has: the message shown beside its field is what the window reads back
    /// as the page's validation errors.
    /// </summary>
    internal abstract class Page : IBaseOptionsView
    {
        public event EventHandler InvalidSettings;

        public string ViewName
        {
            get { return GetType().Name; }
        }

        public BaseConfigPresenter Presenter { get; set; }

        /// <summary>
        /// The message shown beside each field, by field name.
        /// </summary>
        public readonly Dictionary<string, string> Errors = new Dictionary<string, string>();

        public string ValidationErrors
        {
            get { return Errors.Values.FirstOrDefault(e => !string.IsNullOrEmpty(e)) ?? string.Empty; }
        }

        /// <summary>
        /// A field left by the user: the page raises its event, then shows the presenter's message
        /// beside the field.
        /// </summary>
        protected StatusEventArgs Raise(EventHandler<StatusEventArgs> handler, string field)
        {
            StatusEventArgs args = new StatusEventArgs(true);
            handler(this, args);
            Errors[field] = args.Message;
            return args;
        }
    }
}
