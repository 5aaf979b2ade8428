using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Platform.Tests
{
    /// <summary>
    /// The platform reads its settings from Config/WSB.config in the working folder, checked
    /// against Template.dat. The tests run in a program folder of their own whose config is the
    /// shipped one with undo/redo switched on, stamped the way the updater stamps a config.
    /// </summary>
    public sealed class PlatformProgram : IDisposable
    {
        private readonly string previousFolder;
        private readonly string folder;

        public PlatformProgram()
        {
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            folder = Path.Combine(Path.GetTempPath(), "platform-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "Config"));
            string config = Path.Combine(folder, "Config", "WSB.config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(shipped, "Config", "WSB.config"))
                .Replace("<add key=\"EnabledUndoRedo\" value=\"false\" />", "<add key=\"EnabledUndoRedo\" value=\"true\" />"));
            File.WriteAllText(Path.Combine(folder, "Template.dat"), CRCAlgoritham.FileCRC(config).ToString());
            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // The manager's queue thread runs until the manager is stopped, as at sign-out.
            SynchronizationManager.StopInstance();
            Environment.CurrentDirectory = previousFolder;
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// A signed-in, online user, registered and bound to the calling thread. As at sign-in,
        /// a user already registered under the name is reused.
        /// </summary>
        public static User SignIn(string name)
        {
            User user = ObjectRegistry.getInstance().findUser(name);
            if (user == null)
            {
                user = new User();
                user.setName(name);
                ObjectRegistry.getInstance().registerUser(user);
                user.online();
            }
            user.setNetWorkStatus(NetWorkStatus.Online);
            new Context(null, user, null).bind();
            return user;
        }
    }

    [CollectionDefinition("Platform")]
    public class PlatformCollection : ICollectionFixture<PlatformProgram>
    {
    }

    /// <summary>
    /// Stands in for the service communicator the program hands to the synchronization manager.
    /// Every call is recorded; the calls that send commands mark each command the way the Arc
    /// communicator does with the service's answer (in progress, then complete or error).
    /// </summary>
    public class RecordingCommunicator : RealProxy
    {
        public readonly List<string> Calls = new List<string>();
        public readonly List<object> Sent = new List<object>();
        public bool ServiceRejects { get; set; }

        public RecordingCommunicator()
            : base(typeof(ICommunicator))
        {
        }

        public ICommunicator Communicator
        {
            get { return (ICommunicator)GetTransparentProxy(); }
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            lock (Calls)
            {
                Calls.Add(method.Name);
            }
            foreach (object argument in call.Args)
            {
                System.Collections.IEnumerable commands = argument as System.Collections.IEnumerable;
                if (commands == null || argument is string)
                {
                    continue;
                }
                foreach (object item in commands)
                {
                    AbstractSyncCommand command = item as AbstractSyncCommand;
                    if (command != null)
                    {
                        Sent.Add(command);
                        command.setStatus(SyncCommandStatus.InProgress);
                        command.EndDateTime = DateTime.Now;
                        command.setStatus(ServiceRejects ? SyncCommandStatus.Error : SyncCommandStatus.Complete);
                    }
                }
            }
            object result = method.ReturnType.IsValueType && method.ReturnType != typeof(void)
                ? Activator.CreateInstance(method.ReturnType)
                : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
