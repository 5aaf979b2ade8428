/*
 * Starts, logs into and shuts down the client platform through static members that share one
 * ClientManager in AbstractController.m_instance and one LoginAuthenticate in m_loginObj. The
 * login entry points build a Credential from a ticket, a password or IAM access and refresh
 * tokens, create the controller and its ARC communicators on demand through the initialize
 * helpers, then call DoLogin or LoginWithSession and check the returned user's network status.
 * activeSessionsDir is keyed by the lower-cased user id and records who has a live session, which
 * decides the second DoLogin argument on the next login; Logout removes the entry. currentSession
 * and currentProxy keep a snapshot of the bound Context so SetCurrentContext can bind it again
 * before IAM token refresh. The same class reconciles sync job statuses, finds same-user processes
 * through WMI owner SIDs, reads binary-persisted data, and relays final-allocation notifications
 * after writing a transfer status through the signed-in user.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;
using System.Text;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Platform;
using System.Security;
using System.IO;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Notifications;
using CommunicationManager = Lanvivio.Platform.Arc.CommunicationManager;
using SyncManager = Lanvivio.Platform.SyncManager;

namespace Lanvivio.Client.GARRORIX.AdminSettings.Platform
{
    public class PlatformSetup
    {
        public const string EISPORTFILE = "EISPort.dat";

        /// <summary>
        /// Shared by every login path and read without locking. The value is the ticket (Login,
        /// LoginMELTEVELHack), an empty string (ReLogin, ReLoginMELTEVELHack, LoginWithSession) or
        /// the IAM access token (ValidateClientIdSecret). A key that is present makes the next
        /// ticket or password login pass true to DoLogin and remove the key, which is added again
        /// only after an online login.
        /// </summary>
        public static Dictionary<string, string> activeSessionsDir = new Dictionary<string, string>();

        /// <summary>
        /// Set to true just before ReloginPlatformSetup is attached to
        /// SessionManager.ReloginSessionMngrEventHandler, so LoginWithSession and LoginMELTEVELHack
        /// attach it at most once. Nothing in this class sets it back to false, and StopPlatform
        /// leaves the handler attached.
        /// </summary>
        public static bool ReloginSessionMngrEventHandlerSubscribed = false;

        /// <summary>
        /// Created on demand by the initialize helpers, GetIAMAccessToken, ValidateClientIdSecret
        /// and the fallback blocks of the session logins, and set to null by StopPlatform.
        /// GetNewTicket calls DoLogin on it without creating it, so a start or login must have run
        /// first.
        /// </summary>
        private static LoginAuthenticate m_loginObj;

        public static string DMSAdminUser;

        /// <summary>
        /// Filled by SaveCurrentContext and by the two session logins from Context.currentContext.
        /// SetCurrentContext needs both this and currentProxy to be non-null before it binds
        /// anything.
        /// </summary>
        public static ISession currentSession;

        public static WProxy currentProxy;

        #region MELTEVEL Start/Login
        /// <summary>
        /// Sent as credential.PlatformType together with the unique device id, but only when
        /// CommonUtilities.UseDeviceIdForLogin returns true.
        /// </summary>
        public const string LOGIN_PLATFORM_TYPE = "MELTEVEL";
        /// <summary>
        /// Only makes sure the static controller exists, with SessionManager, both ARC
        /// communicators and client type S, and it returns true whatever happens. If a controller
        /// already exists it is reused unchanged.
        /// </summary>
        public static bool StartPlatform()
        {
            ILCLogging.HandleLogging("StartPlatform begin", LogMessageType.Trace, LogMessagePriority.Information);
            initializeStaticClientMananger();
            ILCLogging.HandleLogging("StartPlatform complete", LogMessageType.Trace, LogMessagePriority.Information);

            return true;
        }
        /// <summary>
        /// The kill argument is not read. The controller is shut down if present, then the
        /// controller, the SynchronizationManager instance and m_loginObj are all released, so the
        /// next start or login builds new objects through the initialize helpers.
        /// </summary>
        public static void StopPlatform(bool kill)
        {
            ILCLogging.HandleLogging("StopPlatform begin", LogMessageType.Trace, LogMessagePriority.Information);
            if (null != AbstractController.m_instance)
            {
                AbstractController.m_instance.shutdownPlatform();
            }

            // Set to null even when it was already null, so every initialize helper sees an empty
            // slot afterwards and builds a new ClientManager.
            AbstractController.m_instance = null;
            SynchronizationManager.StopInstance();
            m_loginObj = null;
            ILCLogging.HandleLogging("StopPlatform complete", LogMessageType.Trace, LogMessagePriority.Information);
        }

        public static string Login(string userId, string ticket, bool localPlatform, SecureString proxyID, SecureString proxyPass)
        {
            ILCLogging.HandleLogging("Login begin", LogMessageType.Trace, LogMessagePriority.Information);
            string loginErrorMessage;

            Credential credential = new Credential();
            credential.RememberMe = true;
            credential.Password = string.Empty;
            credential.Email = userId;
            credential.Ticket = ticket;

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                // Pass MELTEVEL and device id to server for await to work
                credential.PlatformType = LOGIN_PLATFORM_TYPE;
                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            // Unwrap runs once for the test and again for the value. An empty proxy id leaves
            // credential.ProxyId unset, and the same applies to the password below.
            if (!string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyID)))
            {
                credential.ProxyId = SecureStringHelper.Unwrap(proxyID);
            }

            if (!string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyPass)))
            {
                credential.ProxyPassword = SecureStringHelper.Unwrap(proxyPass);
            }

            // localPlatform true builds a controller with a SessionManager, both ARC communicators
            // and client type S. Otherwise a plain ClientManager is built without them. Either
            // helper keeps a controller that already exists.
            if (localPlatform)
            {
                initializeStaticClientMananger();
            }
            else
            {
                initializeClientMananger();
            }

            // A key that is present means this user already had a session here, so DoLogin gets
            // true, the value GetNewTicket fills from its endSessoins parameter. The key is
            // removed now and written back only after an online login below.
            if (activeSessionsDir.ContainsKey(userId.ToLower()))
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, true);
                activeSessionsDir.Remove(userId.ToLower());
            }
            else
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, false);
            }


            // The initialize helpers create only ClientManager instances, so the cast succeeds
            // after them. If another controller type were stored there, `as` would give null and
            // GetUser would throw.
            IUser user = (AbstractController.m_instance as ClientManager).GetUser;
            if (user != null)
            {
                // Offline replaces whatever DoLogin returned with the offline resource string and
                // skips both analytics and the session record.
                if (user.NetWorkStatus == NetWorkStatus.Offline)
                    loginErrorMessage = ILResources.GetString("GARRORIX_SvcNetOffline");
                else
                {
                    if (!string.IsNullOrEmpty(userId))
                    {
                        if (null != AbstractController.m_instance)
                        {
                            if (null != AbstractController.m_instance.User)
                            {
                                AbstractController.m_instance.User.StartAnalytics();
                            }
                        }

                        if (!activeSessionsDir.ContainsKey(userId.ToLower()))
                        {
                            activeSessionsDir.Add(userId.ToLower(), ticket);
                        }
                    }
                }

                // Returns from inside the user branch, so the completion trace below is written
                // only when no user came back.
                return loginErrorMessage;
            }
            ILCLogging.HandleLogging("Login complete", LogMessageType.Trace, LogMessagePriority.Information);

            return loginErrorMessage;
        }

        /// <summary>
        /// Password twin of Login. The ticket is empty and proxy values are not used. A successful
        /// online login stores an empty string, not a ticket, as the activeSessionsDir value.
        /// Controller setup, DoLogin choice and offline handling match Login.
        /// </summary>
        public static string ReLogin(string userId, string password, bool localPlatform)
        {
            ILCLogging.HandleLogging("Login begin", LogMessageType.Trace, LogMessagePriority.Information);
            string loginErrorMessage;

            Credential credential = new Credential();
            credential.RememberMe = true;
            credential.Password = password;
            credential.Email = userId;
            credential.Ticket = "";

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                // Pass MELTEVEL and device id to server for await to work
                credential.PlatformType = LOGIN_PLATFORM_TYPE;
                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            if (localPlatform)
            {
                initializeStaticClientMananger();
            }
            else
            {
                initializeClientMananger();
            }

            if (activeSessionsDir.ContainsKey(userId.ToLower()))
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, true);
                activeSessionsDir.Remove(userId.ToLower());
            }
            else
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, false);
            }

            IUser user = (AbstractController.m_instance as ClientManager).GetUser;
            if (user != null)
            {
                if (user.NetWorkStatus == NetWorkStatus.Offline)
                    loginErrorMessage = ILResources.GetString("GARRORIX_SvcNetOffline");
                else
                {
                    if (!string.IsNullOrEmpty(userId))
                    {
                        if (null != AbstractController.m_instance)
                        {
                            if (null != AbstractController.m_instance.User)
                            {
                                AbstractController.m_instance.User.StartAnalytics();
                            }
                        }

                        if (!activeSessionsDir.ContainsKey(userId.ToLower()))
                        {
                            activeSessionsDir.Add(userId.ToLower(), string.Empty);
                        }
                    }
                }

                return loginErrorMessage;
            }
            ILCLogging.HandleLogging("Login complete", LogMessageType.Trace, LogMessagePriority.Information);

            return loginErrorMessage;
        }

        /// <summary>
        /// Changes the caller's credential in place. It sets RememberMe and the device fields, logs
        /// in, and on success copies the new ticket out of the call context. It then fills the role
        /// and the password-reset time and logs out again, so the caller gets a ticket and metadata
        /// without a session left open. A user already in activeSessionsDir forces DoLogin(true)
        /// whatever endSessoins says. m_loginObj must already exist, and credential.Email must be
        /// non-null because of ToLower.
        /// </summary>
        public static string GetNewTicket(Credential credential, bool endSessoins)
        {
            ILCLogging.HandleLogging("GetNewTicket", LogMessageType.Trace, LogMessagePriority.Information);
            credential.RememberMe = true;

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                // Pass MELTEVEL and device id to server for await to work
                credential.PlatformType = LOGIN_PLATFORM_TYPE;
                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            string loginErrorMessage;
            if (activeSessionsDir.ContainsKey(credential.Email.ToLower()))
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, true);
            }
            else
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, endSessoins);
            }
            ILCLogging.HandleLogging("GetNewTicket:loginErrorMessage" + loginErrorMessage, LogMessageType.Trace, LogMessagePriority.Verbose);

            // Null or empty from DoLogin is success. Any other message skips ticket capture and
            // logout and is returned as it is.
            if (string.IsNullOrEmpty(loginErrorMessage))
            {
                if (null != AbstractController.m_instance)
                {
                    if (null != AbstractController.m_instance.User)
                    {
                        AbstractController.m_instance.User.StartAnalytics();
                    }
                }

                // SSO users skip the call-context lookup, so their credential.Ticket keeps
                // whatever the caller passed in.
                object ticketObj = null;
                if (!credential.IsSSOUser)
                {
                    // Reads the value stored under "NewTicketNumber" in the remoting CallContext
                    // of this logical thread. If nothing is there, the credential keeps its old
                    // ticket and only the trace records it.
                    ticketObj = CallContext.GetData("NewTicketNumber");
                }
                if (ticketObj != null)
                {
                    credential.Ticket = ticketObj.ToString();
                    ILCLogging.HandleLogging("GetNewTicket:Success and NOT NULL", LogMessageType.Trace, LogMessagePriority.Verbose);

                }
                else
                    ILCLogging.HandleLogging("GetNewTicket:Success and ticket is NULL", LogMessageType.Trace, LogMessagePriority.Verbose);

                // Runs before Logout because the lookup reads the deal group and users through the
                // live session.
                if (FindUserDealGroupRole)
                {
                    CurrentUserDealGroupRole = GetCurrentUserDealGroupRole();
                }

                credential.LastPasswordResetDateTime = GetLastPasswordResetDateTime();
                // Logout also removes the signed-in user's name from activeSessionsDir when the
                // server logout succeeds or is skipped, so a later login from this credential
                // starts with DoLogin(false).
                PlatformSetup.Logout();
            }

            ILCLogging.HandleLogging("Login complete", LogMessageType.Trace, LogMessagePriority.Information);
            return loginErrorMessage;
        }


        /// <summary>
        /// Starts from DateTime.Now, so with no controller the result is the current time, not
        /// null. With a controller, the ClientManager value replaces it, and that value may be null
        /// because the return type is nullable.
        /// </summary>
        public static DateTime? GetLastPasswordResetDateTime()
        {
            DateTime? pwdChangedTime = DateTime.Now;
            if (null != AbstractController.m_instance)
            {
                pwdChangedTime = (AbstractController.m_instance as ClientManager).GetLastPasswordResetDateTime();
            }

            return pwdChangedTime;
        }

        /// <summary>
        /// Default false. When set, GetNewTicket and ValidateClientIdSecret fill
        /// CurrentUserDealGroupRole after a successful login.
        /// </summary>
        public static bool FindUserDealGroupRole { get; set; }
        public static UserDealGroupRole CurrentUserDealGroupRole { get; set; }





        /// <summary>
        /// Returns a struct whose fields stay null unless a ClientManager with a deal group exists.
        /// For deal group id 42 and user "ann", DealGroupId becomes "42" and UserId "ann". Role is
        /// copied only when the dictionary from GetDealGroupUsers has a key that equals the user
        /// name exactly, since ContainsKey uses the dictionary's own comparer.
        /// </summary>
        public static UserDealGroupRole GetCurrentUserDealGroupRole()
        {
            UserDealGroupRole userDealGroupRole = new UserDealGroupRole();
            if (null != AbstractController.m_instance)
            {
                ClientManager client = AbstractController.m_instance as ClientManager;
                if (client == null)
                {
                    return userDealGroupRole;
                }

                IDealGroup dealGroup = client.GetDealGroup();
                if (dealGroup != null)
                {
                    userDealGroupRole.DealGroupId = dealGroup.DealGroupID.ToString();
                    IUser user = client.User;
                    userDealGroupRole.UserId = user.Name;
                    // Passes null as the second argument. The result may be null, which the next
                    // line checks before the lookup.
                    Dictionary<string, DmsUser> dmsUsers = user.GetDealGroupUsers(userDealGroupRole.DealGroupId, null);
                    if (dmsUsers != null && dmsUsers.ContainsKey(userDealGroupRole.UserId))
                    {
                        userDealGroupRole.Role = dmsUsers[userDealGroupRole.UserId].Role;

                    }
                }
            }

            return userDealGroupRole;
        }

        /// <summary>
        /// If no ARC communicator is set, one is created for both the ARC and login slots so the
        /// logout request has a transport. Existing communicators are kept.
        /// </summary>
        public static bool IAMExternalAppLogout(string accessToken)
        {
            if (SynchronizationManager.Instance.GetArcCommunicator == null)
            {
                SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
                SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
            }
            return SynchronizationManager.Instance.IAMExternalAppLogout(accessToken);
        }

        /// <summary>
        /// Returns true when no controller exists. The server LogOut runs only when there is no IAM
        /// access token or when MELTEVEL_Session_Expiry_Renewal is set. For example, a token with
        /// renewal off skips the server call, keeps result true and still removes the local session
        /// entry.
        /// </summary>
        public static bool Logout()
        {
            ILCLogging.HandleLogging("Logout begin", LogMessageType.Trace, LogMessagePriority.Information);

            bool result = true;
            if (null != AbstractController.m_instance)
            {
                if (string.IsNullOrEmpty(CommonUtilities.IAM_Access_Token) || CommonUtilities.MELTEVEL_Session_Expiry_Renewal)
                {
                    result = (AbstractController.m_instance as ClientManager).LogOut();
                }
                // The entry is removed only when the logout succeeded or was skipped. A failed
                // LogOut keeps the user's key, so the next login still passes true to DoLogin.
                if (result && (AbstractController.m_instance as ClientManager).User != null)
                {
                    activeSessionsDir.Remove((AbstractController.m_instance as ClientManager).User.Name.ToLower());
                }
            }

            ILCLogging.HandleLogging("Logout complete", LogMessageType.Trace, LogMessagePriority.Information);

            return result;
        }

        /// <summary>
        /// Scans in array order and returns the first job that matches the workspace id exactly or
        /// the name ignoring case and is InProgress. A match in any other state is passed over, and
        /// the search goes on. Null input or no match gives null.
        /// </summary>
        public static ISyncJob GetSyncJob(ISyncJob[] syncJobList, string workspaceId, string workspaceName)
        {
            if (syncJobList != null)
            {
                foreach (ISyncJob syncJobItem in syncJobList)
                {
                    if (syncJobItem.WorkspaceID == workspaceId || String.Compare(syncJobItem.WorkspaceName, workspaceName, true) == 0)
                    {
                        if ((SyncJobStatus)syncJobItem.DisplayStatus == SyncJobStatus.InProgress)
                        {
                            return syncJobItem;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same scan keyed on the deal group id alone. Only an InProgress job is returned,
        /// otherwise null.
        /// </summary>
        public static ISyncJob GetSyncJob(ISyncJob[] syncJobList, long dealGroupId)
        {
            if (syncJobList != null)
            {
                foreach (ISyncJob syncJobItem in syncJobList)
                {
                    if (syncJobItem.DealGroupID == dealGroupId)
                    {
                        if ((SyncJobStatus)syncJobItem.DisplayStatus == SyncJobStatus.InProgress)
                        {
                            return syncJobItem;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the file through the long-path helper and deserializes one object graph with
        /// BinaryFormatter. The contract binder is assigned before Deserialize so type resolution
        /// goes through it. Any failure while opening or reading is passed to
        /// ILCException.HandleException and the method returns null, so callers cannot tell a
        /// missing file from a corrupt one.
        /// </summary>
        public static Object RetrievePersistedDataFromLocal(string filePath)
        {
            ILCLogging.HandleLogging("RetrievePersistedDataFromLocal begin", LogMessageType.Trace, LogMessagePriority.Information);
            Object output = null;
            try
            {
                using (FileStream fs = Lanvivio.Common.Utilities.LongPaths.File.OpenRead(filePath))
                {
                    Lanvivio.Common.Utilities.Serialization.BinarySerializationContractBinder binarySerializationContractBinder = new Lanvivio.Common.Utilities.Serialization.BinarySerializationContractBinder();
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    try
                    {
                        // set to fist byte
                        fs.Position = 0;
                        formatter.Binder = binarySerializationContractBinder;
                        output = formatter.Deserialize(fs);
                    }
                    catch (Exception e)
                    {
                        // Passes the error to the outer catch, which logs it. The finally closes
                        // the stream first, and the using block disposes it again on exit.
                        throw e;
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }

            ILCLogging.HandleLogging("RetrievePersistedDataFromLocal complete", LogMessageType.Trace, LogMessagePriority.Information);

            return output;
        }

        /// <summary>
        /// Loads the persisted queue for userName and takes the job list. In each job, commands
        /// still Initialized, Queued, InProgress or RetryInProgress are set to Cancelled, and then
        /// the job status is recomputed from its counters and command states. The same array is
        /// returned, with its jobs changed in place. Each entry must be a concrete SyncJob and each
        /// command a SyncManager.SyncCommand, or the casts throw InvalidCastException.
        /// </summary>
        public static ISyncJob[] GetJobsStatus(string userName)
        {
            SynchronizationManager.Instance.InitializeSyncJobsQueue(userName);
            ISyncJob[] syncJobList = SynchronizationManager.Instance.GetSyncJobList();
            if (syncJobList != null && syncJobList.Count() > 0)
            {
                foreach (var runningSyncJob in syncJobList)
                {
                    SyncJob syncJob = (SyncJob)runningSyncJob;

                    // ToList copies the proxy list, so the checks below read a snapshot of the
                    // commands while their statuses are changed on the objects themselves.
                    List<ISyncCommand> syncCmds = syncJob.getCommandProxyList().ToList<ISyncCommand>();

                    if (syncCmds != null && syncCmds.Count() > 0)
                    {
                        foreach (var runningCmd in syncCmds)
                        {
                            SyncManager.SyncCommand syncCommand = (SyncManager.SyncCommand)runningCmd;
                            if ((SyncCommandStatus)syncCommand.DisplayStatus == SyncCommandStatus.Initialized ||
                                (SyncCommandStatus)syncCommand.DisplayStatus == SyncCommandStatus.Queued ||
                                (SyncCommandStatus)syncCommand.DisplayStatus == SyncCommandStatus.InProgress ||
                                (SyncCommandStatus)syncCommand.DisplayStatus == SyncCommandStatus.RetryInProgress
                                )
                            {
                                syncCommand.setStatus(SyncCommandStatus.Cancelled);
                            }
                        }

                    }

                    // Equal counters mean every command errored. For example, 5 of 5 gives Failed,
                    // and a job with 0 commands and 0 errors also lands here as Failed.
                    if (syncJob.totalCommands == syncJob.totalErroredOut)
                    {
                        syncJob.setStatus(SyncJobStatus.Failed);
                    }
                    else
                        if (syncJob.totalCommands != syncJob.totalErroredOut && !syncJob.hasCancelled)
                        {
                            if (syncJob.totalErroredOut == 0)
                            {
                                // With zero errors counted but no commands in the list, the job
                                // status is left as it was.
                                if (syncCmds != null && syncCmds.Count() > 0)
                                {
                                    // if there are any errored out with the statuses Initialized, Queued, InProgess and RetryInPorgress, then set the sync job to Cancelled even if we see "Completed" in the UI.
                                    if (syncCmds.Where((command) => (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.Failed).FirstOrDefault() == null)
                                    {
                                        if (syncCmds.Where((command) => ((SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.Initialized
                                            || (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.Queued || (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.InProgress || (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.RetryInProgress)).FirstOrDefault() != null)
                                        {
                                            syncJob.setStatus(SyncJobStatus.Cancelled);
                                        }
                                        else
                                        {
                                            syncJob.setStatus(SyncJobStatus.Completed);
                                        }
                                    }
                                    else
                                    {
                                        syncJob.setStatus(SyncJobStatus.Failed);
                                    }
                                    
                                }
                            }
                            else
                            {
                                syncJob.setStatus(SyncJobStatus.Cancelled);
                            }
                        }
                        else
                        {
                            // Reached when some commands did not error and the job was cancelled
                            // by the user. The job becomes Stopped, and its end time is set to
                            // now.
                            if (syncJob.hasCancelled)
                            {
                                syncJob.setStatus(SyncJobStatus.Stopped);
                                syncJob.EndDateTime = DateTime.Now;
                            }
                            else
                            {
                                syncJob.setStatus(SyncJobStatus.Completed);
                            }
                        }
                }
            }

            return syncJobList;
        }

        /// <summary>
        /// Returns true only when a process with this name is owned by the same Windows SID as the
        /// current user. The name is compared without the ".exe" extension, as GetProcessesByName
        /// expects, and the current process is not excluded. The SIDs are compared ignoring case. A
        /// process whose owner cannot be read yields an empty SID and never matches.
        /// </summary>
        public static bool IsProcessAlreadyRunning(string name)
        {
            Process[] processes = Process.GetProcessesByName(name);

            // if no process, we can start the app
            if (processes.Length == 0)
            {
                return false;
            }

            // If there are processes with the name we search, we need to check if the current user started them
            // since the "Kill" method does not support killing process started by other users.
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            foreach (var pr in processes)
            {
                string sid = getProcessSID(pr.Id);
                if (String.Compare(user.User.Value, sid, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for another process with the current executable's process name and owner SID,
        /// returning the first in the order GetProcessesByName gives. With only the current process
        /// running, the count is 1 and null is returned at once.
        /// </summary>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            //Loop through the running processes in with same name
            if (processes.Length > 1)
            {
                foreach (Process process in processes)
                {
                    if (process.Id != current.Id)
                    {
                        // The identity is read again on each pass. A null identity skips the
                        // match, so that process is not returned.
                        WindowsIdentity user = WindowsIdentity.GetCurrent();
                        string sid = getProcessSID(process.Id);
                        if (user != null && String.Compare(user.User.Value, sid, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                        {
                            return process;
                        }
                    }
                }
            }

            // if no process, we can start the app
            return null;
        }

        /// <summary>
        /// Reads the first line of MELTEVELSharedPath.txt in the executable's folder. For example,
        /// "C:\App" becomes "C:\App\MELTEVELSharedPath.txt". Returns an empty string when the file is
        /// absent, and null when the file is empty.
        /// </summary>
        public static string GetClusterModeSharedPath()
        {
            // Takes the folder of the main module. The backslash check keeps the concatenation
            // below correct for a root folder, which GetDirectoryName already returns with a
            // trailing backslash.
            string currentDllDirectoryPath = Lanvivio.Common.Utilities.LongPaths.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

            //Add safety check to add '\' at the end.
            if (!currentDllDirectoryPath.EndsWith("\\"))
            {
                currentDllDirectoryPath = currentDllDirectoryPath + "\\";
            }

            //'MELTEVELSharedPath.txt' filename is static and will required to create sharedpath through actual lockation.
            var path = new Lanvivio.Common.Utilities.LongPaths.FileInfo(currentDllDirectoryPath + "MELTEVELSharedPath.txt");

            if (path.Exists)
            {
                return Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader(path.FullName).ReadLine();
            }

            return string.Empty;
        }

        /// <summary>
        /// Makes up to five passes. Each pass queries the name again and kills every match except
        /// the current process, waiting 500 ms after each kill. It stops early when no process has
        /// that name. If only the current process keeps the name, the list is never empty, so all
        /// five passes run.
        /// </summary>
        private static void killProcess(string name)
        {
            for (int times = 0; times < 5; times++)
            {
                Process[] processes = Process.GetProcessesByName(name);

                // if no process, we can start the app
                if (processes.Length == 0)
                {
                    break;
                }

                // Kill each matching process other than the current one
                foreach (var pr in processes)
                {
                    // Errors are caught per process, so a denied or already-exited process is
                    // logged and the rest of the list is still tried.
                    try
                    {
                        if (pr.Id != Process.GetCurrentProcess().Id)
                        {
                            pr.Kill();
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    catch (System.ComponentModel.Win32Exception we)
                    {
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(we, Lanvivio.Common.Utilities.LogMessageType.Error);
                    }
                    catch (NotSupportedException ne)
                    {
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ne, Lanvivio.Common.Utilities.LogMessageType.Error);
                    }
                    catch (InvalidOperationException noe)
                    {
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(noe, Lanvivio.Common.Utilities.LogMessageType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// ReloginPlatformSetup does nothing unless this event has a subscriber. It is raised when
        /// no user is signed in, and its bool result is discarded.
        /// </summary>
        public static event FinalAllocationNotification ReloginPlatformSetupEventHandler;
        /// <summary>
        /// Raised with the converted args and the resolved deal, which may be null, after the
        /// MessageReceived status update returns Success.
        /// </summary>
        public static event DealNotification DealNotificationEventHandler;
        /// <summary>
        /// Takes the session and proxy from the bound Context. With no context, the earlier
        /// snapshot is kept instead of being cleared.
        /// </summary>
        public static void SaveCurrentContext()
        {
            if (Context.currentContext != null)
            {
                currentSession = Context.currentContext.ClientSession;
                currentProxy = Context.currentContext.Proxy;
            }
        }

        /// <summary>
        /// Binds the saved context again first, so the refresh runs against the snapshot session.
        /// Any exception is swallowed and gives null. Item1 is the access token and Item2 the
        /// refresh token, the order the login methods use.
        /// </summary>
        public static Tuple<string, string> GetIAMRefreshToken()
        {
            Tuple<string, string> IAMTokens = null;
            try
            {
                SetCurrentContext();
                IAMTokens = SynchronizationManager.Instance.RefreshIAMAccessToken();
            }
            catch
            {

            }
            return IAMTokens;
        }

        /// <summary>
        /// Installs ARC communicators for both slots only when none is set, then asks for tokens
        /// for the client id and secret. The result is the same access and refresh pair.
        /// </summary>
        public static Tuple<string, string> IAMExternalAppAuthentication(string clientId, string clientSecret)
        {
            if (SynchronizationManager.Instance.GetArcCommunicator == null)
            {
                SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
                SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
            }
            return SynchronizationManager.Instance.IAMExternalAppAuthentication(clientId, clientSecret);
        }

        /// <summary>
        /// Always replaces the controller with a new ClientManager, with a fresh SessionManager and
        /// fresh ARC communicators, reusing or creating m_loginObj. Any session held by the
        /// previous controller is no longer reachable from here. LoginMELTEVELHack calls this for
        /// client-id users before their session login.
        /// </summary>
        public static Tuple<string, string> GetIAMAccessToken(string clientId, string clientSecret)
        {
            if (m_loginObj == null)
            {
                m_loginObj = new LoginAuthenticate();
            }
            DirtyObjectsRenderer dr = new DirtyObjectsRenderer();
            SessionManager ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
            SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
            SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
            AbstractController.m_instance = new ClientManager(dr, m_loginObj, ss);
            return (((ClientManager)(AbstractController.m_instance)).DoIAMAuthentication(clientId, clientSecret));
        }

        /// <summary>
        /// ValidateClientIdSecret - This method returns error message if it unable to create IAM access token and refresh token with the credentials or fails to logon to the HWS with the token.
        /// </summary>
        /// <param name="credential"></param>
        /// <returns></returns>
        public static string ValidateClientIdSecret(Credential credential)
        {
            // Stays empty when the credential is null or lacks a client id or secret, so that
            // input returns success without any network call.
            string loginErrorMessage = string.Empty;
            ILCLogging.HandleLogging("ValidateClientIdSecret", LogMessageType.Trace, LogMessagePriority.Verbose);
            try
            {
                if (null != credential &&
                    !string.IsNullOrEmpty(credential.ClientId) &&
                    !string.IsNullOrEmpty(credential.ClientSecret))
                {
                    if (m_loginObj == null)
                    {
                        m_loginObj = new LoginAuthenticate();
                    }
                    DirtyObjectsRenderer dr = new DirtyObjectsRenderer();
                    SessionManager ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                    SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
                    SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
                    // As in GetIAMAccessToken, the controller is replaced outright rather than
                    // reused, so every validation starts from a new session manager.
                    AbstractController.m_instance = new ClientManager(dr, m_loginObj, ss);

                    Tuple<string, string> IAMTokens = (((ClientManager)(AbstractController.m_instance)).DoIAMAuthentication(credential.ClientId, credential.ClientSecret));

                    // Pass platform type and device id to server for await to work
                    if (CommonUtilities.UseDeviceIdForLogin())
                    {
                        // Pass MELTEVEL and device id to server for await to work
                        credential.PlatformType = LOGIN_PLATFORM_TYPE;
                        credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
                    }

                    // Both tokens must be non-empty. A missing refresh token fails the same way as
                    // a failed authentication.
                    if (IAMTokens != null && !string.IsNullOrEmpty(IAMTokens.Item1) && !string.IsNullOrEmpty(IAMTokens.Item2))
                    {
                        Sessions sessions = new Sessions
                        {
                            iamAccessToken = IAMTokens.Item1,
                            iamRefreshToken = IAMTokens.Item2
                        };
                        // Only LoginStatus.Success counts here. Any other status returns the
                        // failure message and skips the role, the reset-time and the session
                        // record.
                        if ((((ClientManager)(AbstractController.m_instance)).LoginWithSession(credential, sessions)).Status == LoginStatus.Success)
                        {
                            if (null != AbstractController.m_instance)
                            {
                                if (null != AbstractController.m_instance.User)
                                {
                                    AbstractController.m_instance.User.StartAnalytics();
                                    var userID = AbstractController.m_instance.User.Name;
                                    if (!string.IsNullOrEmpty(userID) && string.Compare(credential.Email, userID, true) != 0)
                                    {
                                        credential.Email = userID;
                                    }
                                }
                            }

                            if (FindUserDealGroupRole)
                            {
                                CurrentUserDealGroupRole = GetCurrentUserDealGroupRole();
                            }

                            credential.LastPasswordResetDateTime = GetLastPasswordResetDateTime();
                            if (!string.IsNullOrEmpty(credential.Email))
                            {
                                // Uses the indexer, not Add, so a repeated validation overwrites
                                // the stored access token instead of throwing on a duplicate key.
                                activeSessionsDir[credential.Email.ToLower()] = IAMTokens.Item1;
                            }
                        }
                        else
                        {
                            loginErrorMessage = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
                        }
                    }
                    else
                    {
                        loginErrorMessage = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
                    }
                }
            }
            catch (Exception e)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e);
                loginErrorMessage = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
            }

            return loginErrorMessage;
        }

        /// <summary>
        /// Logs in with IAM tokens the caller already holds. user must be non-null, since
        /// IsClientIdSecretUser is read with no check. The relogin handler is attached once, a
        /// controller is made sure to exist, and LoginWithSession is called. The user is then
        /// published into the CallContext, and the session is recorded with an empty value while
        /// the bound context is kept in currentSession and currentProxy. A null userId does not
        /// throw here, because it is only lower-cased after the empty check.
        /// </summary>
        public static string LoginWithSession(string userId, string iamAccessToken, string iamRefreshToken, SecureString proxyID, SecureString proxyPass, CSAUser user)
        {
            string loginErrorMessage = string.Empty;

            if (!ReloginSessionMngrEventHandlerSubscribed)
            {
                ReloginSessionMngrEventHandlerSubscribed = true;
                SessionManager.ReloginSessionMngrEventHandler += ReloginPlatformSetup;
            }

            Credential credential = new Credential();
            credential.RememberMe = true;
            credential.Password = string.Empty;
            credential.Email = userId;
            credential.Ticket = string.Empty;

            // Client-id users carry their id and secret in the credential and are flagged as SSO,
            // which also makes GetNewTicket skip the call-context ticket for them.
            if (user.IsClientIdSecretUser)
            {
                credential.IsSSOUser = user.IsClientIdSecretUser;
                credential.ClientId = user.ClientId;
                credential.ClientSecret = user.ClientSecret;
            }
            else
            {
                credential.IsSSOUser = false;
            }

            // Checks the SecureString itself before unwrapping it, so a null proxy argument is
            // skipped here, unlike the unwrap-only check in Login.
            if (!SecureStringHelper.IsNullOrEmpty(proxyID) && !string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyID)))
            {
                credential.ProxyId = SecureStringHelper.Unwrap(proxyID);
            }

            if (!SecureStringHelper.IsNullOrEmpty(proxyPass) && !string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyPass)))
            {
                credential.ProxyPassword = SecureStringHelper.Unwrap(proxyPass);
            }

            initializeStaticClientManangerMELTEVELHack(user.IsClientIdSecretUser);

            // The initialize helper above already leaves a ClientManager in place, so this builds
            // one only if the slot holds some other controller type.
            if ((AbstractController.m_instance as ClientManager) == null)
            {
                DirtyObjectsRenderer dr = new DirtyObjectsRenderer();
                SessionManager ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
                SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
                AbstractController.m_instance = new ClientManager(dr, m_loginObj, ss);
            }
            Sessions sessions = new Sessions
            {
                iamAccessToken = iamAccessToken,
                iamRefreshToken = iamRefreshToken

            };
            // Pass MELTEVEL and device id to server for await to work
            if (CommonUtilities.UseDeviceIdForLogin())
            {
                credential.PlatformType = LOGIN_PLATFORM_TYPE;
                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            // Only Failed is treated as failure. Every other status clears the message, so later
            // steps see success unless the user turns out offline.
            if ((((ClientManager)(AbstractController.m_instance)).LoginWithSession(credential, sessions)).Status == LoginStatus.Failed)
            {
                loginErrorMessage = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
            }
            else
            {
                loginErrorMessage = string.Empty;
            }

            // Rebuilds a controller only if the slot is not a ClientManager. GetUser is then read
            // from whichever controller is present.
            if ((AbstractController.m_instance as ClientManager) == null)
            {
                DirtyObjectsRenderer dr = new DirtyObjectsRenderer();
                SessionManager ss = null;
                if (user.IsClientIdSecretUser)
                {
                    ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                }
                else
                {
                    ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                }

                SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
                SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
                if (m_loginObj == null)
                {
                    m_loginObj = new LoginAuthenticate();
                }
                AbstractController.m_instance = new ClientManager(dr, m_loginObj, ss);
            }

            IUser iUser = (AbstractController.m_instance as ClientManager).GetUser;
            // Published to the logical CallContext even when null, so later calls on this flow see
            // the current user or a cleared value.
            System.Runtime.Remoting.Messaging.CallContext.SetData("IUser", iUser);
            if (iUser != null)
            {
                // Offline overrides the login result with the offline message and logs why. The
                // session entry, analytics and context snapshot are all skipped.
                if (iUser.NetWorkStatus == NetWorkStatus.Offline)
                {
                    loginErrorMessage = ILResources.GetString("GARRORIX_SvcNetOffline");
                    ILCLogging.HandleLogging("Login request failed due to connectivity breakage. So MELTEVEL application failed to update token in adapter file. Login is required with MELTEVEL configuration manager.", LogMessageType.Error, LogMessagePriority.Verbose);
                }
                else
                {
                    if (!string.IsNullOrEmpty(userId))
                    {
                        if (!activeSessionsDir.ContainsKey(userId.ToLower()))
                        {
                            activeSessionsDir.Add(userId.ToLower(), string.Empty);
                        }
                        if (null != AbstractController.m_instance)
                        {
                            if (null != AbstractController.m_instance.User)
                            {
                                AbstractController.m_instance.User.StartAnalytics();
                            }
                        }
                        if (Context.currentContext != null)
                        {
                            currentSession = Context.currentContext.ClientSession;
                            currentProxy = Context.currentContext.Proxy;
                        }
                    }
                }
                return loginErrorMessage;
            }

            return loginErrorMessage;
        }

        /// <summary>
        /// Combined entry point. Client-id users get fresh IAM tokens from GetIAMAccessToken and
        /// log in with a session. Other users go through the ticket DoLogin path. Then, as in
        /// LoginWithSession, the user is published and checked for offline, and the session and
        /// context are recorded. user must be non-null, and userId must be non-null on the ticket
        /// path because of ToLower.
        /// </summary>
        public static string LoginMELTEVELHack(string userId, string ticket, bool localPlatform, SecureString proxyID, SecureString proxyPass, CSAUser user)
        {
            ILCLogging.HandleLogging("Login begin", LogMessageType.Trace, LogMessagePriority.Information);

            if (!ReloginSessionMngrEventHandlerSubscribed)
            {
                ReloginSessionMngrEventHandlerSubscribed = true;
                SessionManager.ReloginSessionMngrEventHandler += ReloginPlatformSetup;
            }

            string loginErrorMessage;

            Credential credential = new Credential();
            credential.RememberMe = true;
            credential.Password = string.Empty;
            credential.Email = userId;
            credential.Ticket = ticket;

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                // Pass MELTEVEL and device id to server for await to work
                credential.PlatformType = LOGIN_PLATFORM_TYPE;
                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }
            string iamAccessToken = string.Empty;
            string iamRefreshToken = string.Empty;
            if (user.IsClientIdSecretUser)
            {
                credential.IsSSOUser = user.IsClientIdSecretUser;
                credential.ClientId = user.ClientId;
                credential.ClientSecret = user.ClientSecret;
                string iamError = string.Empty;
                // GetIAMAccessToken replaces the controller, so the session login below runs on
                // that new ClientManager.
                try
                {
                    Tuple<string, string> IAMToken = GetIAMAccessToken(credential.ClientId, credential.ClientSecret);
                    if (IAMToken != null)
                    {
                        iamAccessToken = IAMToken.Item1;
                        iamRefreshToken = IAMToken.Item2;
                    }
                }
                catch (Exception e)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e);
                    iamError = e.Message;
                }
                // Returns before proxy setup and controller initialization. For example, a thrown
                // "timeout" gives the failure resource, a space and "timeout", while a null tuple
                // gives the resource alone.
                if (string.IsNullOrEmpty(iamAccessToken))
                {
                    loginErrorMessage = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
                    if (!string.IsNullOrEmpty(iamError))
                    {
                        loginErrorMessage = loginErrorMessage + " " + iamError;
                    }
                    return loginErrorMessage;
                }
            }
            else
            {
                credential.IsSSOUser = false;
            }

            if (!SecureStringHelper.IsNullOrEmpty(proxyID) && !string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyID)))
            {
                credential.ProxyId = SecureStringHelper.Unwrap(proxyID);
            }

            if (!SecureStringHelper.IsNullOrEmpty(proxyPass) && !string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyPass)))
            {
                credential.ProxyPassword = SecureStringHelper.Unwrap(proxyPass);
            }

            // For client-id users the controller created by GetIAMAccessToken already exists, so
            // either helper leaves it as it is.
            if (localPlatform)
            {
                initializeStaticClientManangerMELTEVELHack(user.IsClientIdSecretUser);
            }
            else
            {
                initializeClientMananger();
            }

            // Client-id users never call DoLogin and do not consult or remove their
            // activeSessionsDir entry, so an existing key stays and is not overwritten below.
            if (user.IsClientIdSecretUser)
            {
                if ((AbstractController.m_instance as ClientManager) == null)
                {
                    DirtyObjectsRenderer dr = new DirtyObjectsRenderer();
                    SessionManager ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                    SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
                    SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
                    AbstractController.m_instance = new ClientManager(dr, m_loginObj, ss);
                }
                Sessions sessions = new Sessions
                {
                    iamAccessToken = iamAccessToken,
                    iamRefreshToken = iamRefreshToken
                };
                if ((((ClientManager)(AbstractController.m_instance)).LoginWithSession(credential, sessions)).Status == LoginStatus.Failed)
                {
                    loginErrorMessage = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
                }
                else
                {
                    loginErrorMessage = string.Empty;
                }
            }
            else if (activeSessionsDir.ContainsKey(userId.ToLower()))
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, true);
                activeSessionsDir.Remove(userId.ToLower());
            }
            else
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, false);
            }

            if ((AbstractController.m_instance as ClientManager) == null)
            {
                DirtyObjectsRenderer dr = new DirtyObjectsRenderer();
                SessionManager ss = null;
                if (user.IsClientIdSecretUser)
                {
                    ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                }
                else
                {
                    ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                }

                SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
                SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
                if (m_loginObj == null)
                {
                    m_loginObj = new LoginAuthenticate();
                }
                AbstractController.m_instance = new ClientManager(dr, m_loginObj, ss);
            }
            IUser iUser = (AbstractController.m_instance as ClientManager).GetUser;
            System.Runtime.Remoting.Messaging.CallContext.SetData("IUser", iUser);
            if (iUser != null)
            {
                if (iUser.NetWorkStatus == NetWorkStatus.Offline)
                {
                    loginErrorMessage = ILResources.GetString("GARRORIX_SvcNetOffline");
                    ILCLogging.HandleLogging("Login request failed due to connectivity breakage. So MELTEVEL application failed to update token in adapter file. Login is required with MELTEVEL configuration manager.", LogMessageType.Error, LogMessagePriority.Verbose);
                }
                else
                {
                    if (!string.IsNullOrEmpty(userId))
                    {
                        if (!activeSessionsDir.ContainsKey(userId.ToLower()))
                        {
                            // Stores the ticket for new keys. For client-id users the ticket
                            // passed in is what is stored.
                            activeSessionsDir.Add(userId.ToLower(), ticket);
                        }
                        if (null != AbstractController.m_instance)
                        {
                            if (null != AbstractController.m_instance.User)
                            {
                                AbstractController.m_instance.User.StartAnalytics();
                            }
                        }
                        if (Context.currentContext != null)
                        {
                            currentSession = Context.currentContext.ClientSession;
                            currentProxy = Context.currentContext.Proxy;
                        }
                    }
                }
                return loginErrorMessage;
            }
            ILCLogging.HandleLogging("Login complete", LogMessageType.Trace, LogMessagePriority.Information);
            return loginErrorMessage;
        }

        /// <summary>
        /// Builds a new Context from the saved session, the controller's user cast to User, and the
        /// saved proxy, and binds it. A missing user, session or proxy leaves the current binding
        /// untouched. A user that is not a User instance is passed as null.
        /// </summary>
        public static void SetCurrentContext()
        {
            IUser user = null;
            if ((AbstractController.m_instance != null) && (AbstractController.m_instance.User != null))
            {
                user = AbstractController.m_instance.User;
            }
            if (user != null)
            {
                if (currentSession != null)
                {
                    if (currentProxy != null)
                    {
                        Context context = new Context(PlatformSetup.currentSession, user as User, PlatformSetup.currentProxy);
                        context.bind();
                    }
                }
            }
        }

        /// <summary>
        /// Needs both a signed-in user and CommonUtilities.IAM_Active_WorkspaceId. Otherwise
        /// nothing happens, and nothing reports it.
        /// </summary>
        public static void AcceptActiveWSAgreement()
        {
            IUser user = null;
            if ((AbstractController.m_instance != null) && (AbstractController.m_instance.User != null))
            {
                user = AbstractController.m_instance.User;
            }
            if (user != null && !string.IsNullOrEmpty(CommonUtilities.IAM_Active_WorkspaceId))
            {
                user.AcceptCurrentWorkspaceAgreement(CommonUtilities.IAM_Active_WorkspaceId);
            }
        }

        /// <summary>
        /// Same as ReLogin, except that a local platform is built through the MELTEVELHack helper
        /// with isSSO false. Password credential, DoLogin choice, offline override and empty-string
        /// session record all match ReLogin.
        /// </summary>
        public static string ReLoginMELTEVELHack(string userId, string password, bool localPlatform)
        {
            ILCLogging.HandleLogging("Login begin", LogMessageType.Trace, LogMessagePriority.Information);
            string loginErrorMessage;

            Credential credential = new Credential();
            credential.RememberMe = true;
            credential.Password = password;
            credential.Email = userId;
            credential.Ticket = "";

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                // Pass MELTEVEL and device id to server for await to work
                credential.PlatformType = LOGIN_PLATFORM_TYPE;
                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            if (localPlatform)
            {
                initializeStaticClientManangerMELTEVELHack(false);
            }
            else
            {
                initializeClientMananger();
            }

            if (activeSessionsDir.ContainsKey(userId.ToLower()))
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, true);
                activeSessionsDir.Remove(userId.ToLower());
            }
            else
            {
                loginErrorMessage = m_loginObj.DoLogin(credential, false);
            }

            IUser user = (AbstractController.m_instance as ClientManager).GetUser;
            if (user != null)
            {
                if (user.NetWorkStatus == NetWorkStatus.Offline)
                    loginErrorMessage = ILResources.GetString("GARRORIX_SvcNetOffline");
                else
                {
                    if (!string.IsNullOrEmpty(userId))
                    {
                        if (null != AbstractController.m_instance)
                        {
                            if (null != AbstractController.m_instance.User)
                            {
                                AbstractController.m_instance.User.StartAnalytics();
                            }
                        }

                        if (!activeSessionsDir.ContainsKey(userId.ToLower()))
                        {
                            activeSessionsDir.Add(userId.ToLower(), string.Empty);
                        }
                    }
                }

                return loginErrorMessage;
            }
            ILCLogging.HandleLogging("Login complete", LogMessageType.Trace, LogMessagePriority.Information);

            return loginErrorMessage;
        }

        /// <summary>
        /// Unlike the other helpers, it replaces m_loginObj and the controller every time and
        /// builds the ClientManager without a SessionManager or client type.
        /// </summary>
        private static void initializeClientManangerMELTEVELHack()
        {
            m_loginObj = new LoginAuthenticate();
            AbstractController.m_instance = new ClientManager(new DirtyObjectsRenderer(), m_loginObj);
        }
        /// <summary>
        /// Reuses an existing controller as it is. A new one gets both ARC communicators, which are
        /// set before it is built, plus a SessionManager on ARCCommunicator and client type S.
        /// </summary>
        private static void initializeStaticClientManangerMELTEVELHack(bool isSSO = false)
        {
            if (m_loginObj == null)
            {
                m_loginObj = new LoginAuthenticate();
            }
            if (AbstractController.m_instance == null)
            {
                SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
                SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
                DirtyObjectsRenderer dr = new DirtyObjectsRenderer();
                SessionManager ss = null;
                if (isSSO)
                {
                    ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                }
                else
                {
                    ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                }

                AbstractController.m_instance = new ClientManager(dr, m_loginObj, ss);
                (AbstractController.m_instance as ClientManager).SetClientType(Lanvivio.Common.Utilities.ClientType.S);
            }
        }
        /// <summary>
        /// Builds a ClientManager with no SessionManager, no communicators and no client type, and
        /// only when the slot is empty.
        /// </summary>
        private static void initializeClientMananger()
        {
            if (m_loginObj == null)
            {
                m_loginObj = new LoginAuthenticate();
            }
            if (AbstractController.m_instance == null)
            {
                AbstractController.m_instance = new ClientManager(new DirtyObjectsRenderer(), m_loginObj);
            }
        }
        /// <summary>
        /// Same result as the MELTEVELHack variant with isSSO false. It sets the login communicator
        /// before the ARC one and then sets client type S on the new controller.
        /// </summary>
        private static void initializeStaticClientMananger()
        {
            if (m_loginObj == null)
            {
                m_loginObj = new LoginAuthenticate();
            }
            if (AbstractController.m_instance == null)
            {
                SessionManager ss = new SessionManager(typeof(CommunicationManager.ARCCommunicator));
                SynchronizationManager.Instance.setLoginCommunicator(new CommunicationManager.ARCCommunicator());
                SynchronizationManager.Instance.SetArcCommunicator(new CommunicationManager.ARCCommunicator());
                AbstractController.m_instance = new ClientManager(new DirtyObjectsRenderer(), m_loginObj, ss);
                (AbstractController.m_instance as ClientManager).SetClientType(Lanvivio.Common.Utilities.ClientType.S);
            }
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Asks WMI for the Win32_Process row with this id and calls GetOwnerSid, which writes its
        /// output into the first element of the argument array. Get runs the query once for the
        /// count and again for the loop. With several rows the last one wins. A missing process or
        /// any error gives an empty string.
        /// </summary>
        private static string getProcessSID(int PID)
        {
            string sid = string.Empty;
            try
            {
                ObjectQuery sidquery = new ObjectQuery("Select * from Win32_Process Where ProcessID = '" + PID + "'");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(sidquery);
                if (searcher.Get().Count == 0)
                {
                    return sid;
                }

                foreach (ManagementObject queryObj in searcher.Get())
                {
                    String[] SID = new String[1];
                    queryObj.InvokeMethod("GetOwnerSid", (object[])SID);
                    sid = SID[0];
                }
            }
            catch
            {
                sid = string.Empty;
            }
            return sid;
        }

        /// <summary>
        /// Null when the controller from getInstance is not a ClientManager or has no user.
        /// ReloginPlatformSetup uses null or empty here to mean no one is signed in.
        /// </summary>
        public static string SignedInUserId
        {
            get
            {
                ClientManager clientManager = AbstractController.getInstance() as ClientManager;
                if (clientManager == null || clientManager.GetUser == null)
                {
                    return null;
                }
                return clientManager.GetUser.GetUserId();
            }
        }

        public delegate bool FinalAllocationNotification();

        /// <summary>
        /// Copies the seven notification fields one to one into the class's own args type.
        /// GetFinalAllocationNotificationEventArgs does the reverse copy.
        /// </summary>
        private static FinalAllocationEventArgs FinalAllocArgsSyncToPlatform(FinalAllocationNotificationEventArgs args)
        {
            return new FinalAllocationEventArgs()
            {
                DealGroupId = args.DealGroupId,
                DealId = args.DealId,
                MessageType = args.MessageType,
                SenderFirstName = args.SenderFirstName,
                SenderLastName = args.SenderLastName,
                TransferStatusId = args.TransferStatusId,
                Version = args.Version
            };
        }

        public static Deal TestdDeal { get; set; }
        /// <summary>
        /// Looks the deal up by DealId in the user's deal group for LightStreamer. It returns null
        /// when there is no user or no group. The direct cast throws if the controller is missing
        /// or is not a ClientManager.
        /// </summary>
        public static IDeal GetDealByNotification(FinalAllocationNotificationEventArgs args)
        {
            Lanvivio.Common.BusinessObject.Interface.IDeal deal = null;
            Lanvivio.Common.BusinessObject.Interface.IUser iUser = ((ClientManager)(AbstractController.m_instance)).GetUser;
            if (iUser != null)
            {
                Lanvivio.Common.BusinessObject.Interface.IDealGroup iDealGroup = iUser.GetDealGroupForLightStreamer();
                if (iDealGroup != null)
                {
                    deal = iDealGroup.GetDeal(args.DealId);
                }

            }

            return deal;
        }

        /// <summary>
        /// Turns the args back into the platform type and asks SynchronizationManager to move to
        /// the next queued message.
        /// </summary>
        public static void ProcessNextMessageFromSafeQueue(FinalAllocationEventArgs args)
        {
            SynchronizationManager.Instance.ProcessNextMessageFromSafeQueue(args.GetFinalAllocationNotificationEventArgs);
        }

        /// <summary>
        /// Handler attached to SessionManager.ReloginSessionMngrEventHandler by the session logins.
        /// With no subscriber to ReloginPlatformSetupEventHandler the notification is dropped.
        /// Otherwise a relogin is requested when no one is signed in, and MessageReceived is then
        /// written for the transfer. On Success the deal is looked up and
        /// DealNotificationEventHandler is raised. On any other response the queue moves to the
        /// next message.
        /// </summary>
        private static void ReloginPlatformSetup(FinalAllocationNotificationEventArgs args)
        {
            if (ReloginPlatformSetupEventHandler != null)
            {
                // The relogin request does not stop processing. The status update below still runs
                // straight afterwards and needs a signed-in user to succeed.
                if(string.IsNullOrEmpty(SignedInUserId))
                {
                    ReloginPlatformSetupEventHandler.Invoke();
                }

                if (args != null)
                {
                    FinalAllocationEventArgs argsPlatform = FinalAllocArgsSyncToPlatform(args);
                    // The error argument is null, so MessageReceived is written with no error
                    // text. On Success this method does not advance the queue itself.
                    if (PlatformSetup.UpdateTransferStatusMessageReceived(args, null).MainResponse == Lanvivio.Common.Response.Success)
                    {
                        IDeal deal = GetDealByNotification(args);
                        if (DealNotificationEventHandler != null)
                            DealNotificationEventHandler.Invoke(argsPlatform, deal);
                    }
                    else
                    {
                        ProcessNextMessageFromSafeQueue(argsPlatform);
                    }
                }
            }
        }

        /// <summary>
        /// The wrappers below differ only in the TransferStatus name passed on. Only this one
        /// returns the service response, and the others discard it.
        /// </summary>
        public static WSBResponse UpdateTransferStatusMessageReceived(FinalAllocationNotificationEventArgs args, string error)
        {
            return UpdateTransferStatus(args.TransferStatusId, TransferStatus.MessageReceived.ToString(), error);
        }

        public static void UpdateTransferStatusIntegrationFileWritten(FinalAllocationEventArgs args, string error)
        {
            UpdateTransferStatus(args.TransferStatusId, TransferStatus.IntegrationFileWritten.ToString(), error);
        }

        public static void UpdateTransferStatusLoanIQSuccess(string transferStatusId, string error)
        {
            UpdateTransferStatus(transferStatusId, TransferStatus.LoanIQSuccess.ToString(), error);
        }

        public static void UpdateTransferStatusLoanIQError(string transferStatusId, string error)
        {
            UpdateTransferStatus(transferStatusId, TransferStatus.LoanIQError.ToString(), error);
        }

        /// <summary>
        /// Sends one DMSTransferStatus with the fixed message type "FINAL_ALLOCATION_TRANSFER"
        /// through the signed-in user. The controller must be a ClientManager with a user, or the
        /// call throws.
        /// </summary>
        public static WSBResponse UpdateTransferStatus(string transferStatusId, string transferStatus, string error)
        {
            DMSTransferStatus dmsTransferStatus = new DMSTransferStatus();
            dmsTransferStatus.TransferStatusId = transferStatusId;
            dmsTransferStatus.TransferStatus = transferStatus.ToString();
            dmsTransferStatus.TransferMessageType = "FINAL_ALLOCATION_TRANSFER";
            dmsTransferStatus.Error = error;
            return (AbstractController.m_instance as ClientManager).GetUser.UpdateDMSTransferStatus(dmsTransferStatus);
        }

        /// <summary>
        /// Value type filled by GetCurrentUserDealGroupRole. Fields left unset stay null.
        /// </summary>
        public struct UserDealGroupRole
        {
            public string UserId;
            public string DealGroupId;
            public string Role;
        }

        public delegate void DealNotification(FinalAllocationEventArgs args, IDeal deal);
        /// <summary>
        /// Mirrors FinalAllocationNotificationEventArgs field for field, so it can go to
        /// DealNotification subscribers and be converted back for the safe queue.
        /// </summary>
        public class FinalAllocationEventArgs : EventArgs
        {
            public string DealId { get; set; }
            public string DealGroupId { get; set; }
            public string SenderFirstName { get; set; }
            public string SenderLastName { get; set; }
            public string MessageType { get; set; }
            public string Version { get; set; }
            public string TransferStatusId { get; set; }

            /// <summary>
            /// Builds a new FinalAllocationNotificationEventArgs on every read, so changes to the
            /// returned object do not flow back to this instance.
            /// </summary>
            public FinalAllocationNotificationEventArgs GetFinalAllocationNotificationEventArgs
            {
                get
                {
                    return new FinalAllocationNotificationEventArgs()
                    {
                        DealId = DealId,
                        DealGroupId = DealGroupId,
                        SenderFirstName = SenderFirstName,
                        SenderLastName = SenderLastName,
                        MessageType = MessageType,
                        Version = Version,
                        TransferStatusId = TransferStatusId
                    };
                }
            }

            /// <summary>
            /// Omits the sender names. For example, DealId "7", DealGroupId "3", TransferStatusId
            /// "9", MessageType "M" and Version "2" give "DealId: 7; DealGroupId; 3;
            /// TransferStatusId: 9; MessageType: M, Version2".
            /// </summary>
            public override string ToString()
            {
                return
                    string.Format("DealId: {0}; DealGroupId; {1}; TransferStatusId: {2}; MessageType: {3}, Version{4}",
                        DealId, DealGroupId, TransferStatusId, MessageType, Version);
            }
        }
        #endregion
    }
}
