using System;
using System.Collections.Generic;
using Lanvivio.Client;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Xunit;

namespace PlatformJobs.Tests
{
    /// <summary>
    /// Sign-in and sign-out through the ClientManager, as the login dialog and the tray call it.
    /// </summary>
    [Collection("Platform")]
    public class SessionJobsTests
    {
        public const string UserEmail = "ana.lopez@example.com";
        public const string UserPassword = "Alpha-2024";

        private readonly PlatformInProcess platform;

        public SessionJobsTests(PlatformInProcess platform)
        {
            this.platform = platform;
        }

        /// <summary>
        /// Password sign-in of the platform in this process, as the login view hands it to the
        /// ClientManager: the identity service checks the password, the provider callback turns
        /// its cookie into tokens, and the platform signs in with them. Null when the password is
        /// refused.
        /// </summary>
        public static LoginResponse LogIn(ClientManager clientManager, string email, string password)
        {
            Tuple<string, string, List<List<Tuple<string, string>>>> authentication = clientManager.DoIAMAuthentication(email, password, string.Empty);
            Assert.NotNull(authentication);
            if (string.Compare(authentication.Item1, "SUCCESS", true) != 0)
            {
                return null;
            }
            Tuple<string, string> tokens = clientManager.DoIAMProviderCallback(CommonUtilities.IAM_ProviderId, authentication.Item2);
            Assert.NotNull(tokens);
            Credential cred = new Credential();
            cred.Email = email;
            Sessions sessions = new Sessions();
            sessions.iamAccessToken = tokens.Item1;
            sessions.iamRefreshToken = tokens.Item2;
            return clientManager.LoginWithSession(cred, sessions);
        }

        [Fact]
        public void LogInWithTheRightPasswordAndNotWithAWrongOne()
        {
            using (RunningProgram server = platform.StartServer())
            {
                Assert.Null(LogIn(platform.ClientManager, UserEmail, "Wrong-2024"));

                LoginResponse response = LogIn(platform.ClientManager, UserEmail, UserPassword);

                Assert.Equal(LoginStatus.Success, response.Status);
                IUser user = platform.ClientManager.User;
                Assert.NotNull(user);
                Assert.Equal(UserEmail, user.Name);
                Assert.Equal("Ana Lopez", user.FullName);
                Assert.Equal(NetWorkStatus.Online, user.NetWorkStatus);
            }
        }

        [Fact]
        public void LogOutEndsTheSession()
        {
            using (RunningProgram server = platform.StartServer())
            {
                Assert.NotNull(LogIn(platform.ClientManager, UserEmail, UserPassword));

                Assert.True(platform.ClientManager.LogOut(), server.Output);

                Assert.Equal(NetWorkStatus.Offline, platform.ClientManager.GetUser.NetWorkStatus);
            }
        }
    }
}
