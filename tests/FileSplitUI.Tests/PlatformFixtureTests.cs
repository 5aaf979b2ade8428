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
using ClientFixture;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileSplitUI.Tests
{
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
            // The client turns file split mode on while its distributions screen is open.
            ClientManager.User.SetFileSplitMode(true);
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
