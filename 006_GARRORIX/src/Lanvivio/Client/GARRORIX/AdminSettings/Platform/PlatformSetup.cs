/*
 * Starts, stops and logs into the platform for the admin settings client, keeping all shared state
 * in static fields: the login object, the controller in AbstractController.m_instance, the
 * per-user session map and a saved session context. A caller makes a platform available first,
 * either as an in-process controller or as a launched PrivoNo process on a fresh port. A login
 * method then creates the controller on first use and runs the credential through it; an empty
 * result means success. Sync-job helpers reclassify persisted job states, and notification
 * handlers move final allocation transfers through their statuses. StopPlatform clears the shared
 * state.
 */
#region 3.2.0

using System;
using System.Diagnostics;
using System.Security;
using System.Security.Principal;
using System.Management;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanvivio.Client;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Notifications;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.X5.CommunicationManager;

#endregion

namespace Lanvivio.Client.GARRORIX.AdminSettings.Platform
{
    /// <summary>
    /// All members are static, so every caller in the process shares one controller, one login
    /// object and one session map.
    /// </summary>
    public class PlatformSetup
    {
        #region Variables

        /// <summary>
        /// Process name searched for by IsProcessAlreadyRunning and killProcess, and the base name
        /// of the executable that startNewPlatform launches as PRIVONO + ".exe".
        /// </summary>
        public const string PRIVONO = "PrivoNo";
        public const string EISPORTFILE = "EISPort.dat";
        /// <summary>
        /// Sent as the credential's PlatformType by every login path, together with the unique
        /// device id, but only when CommonUtilities.UseDeviceIdForLogin() is true.
        /// </summary>
        public const string LOGIN_PLATFORM_TYPE = "MELTEVEL";
        /// <summary>
        /// Shared by all login paths and created lazily by the initialize methods; StopPlatform
        /// sets it to null so that the next initialize call makes a new one.
        /// </summary>
        private static LoginAuthenticate m_loginObj;
        public static string DMSAdminUser = null;
        /// <summary>
        /// currentSession and currentProxy are captured from Context.currentContext after a
        /// successful login and rebound later by SetCurrentContext; both stay null until a capture
        /// finds a current context.
        /// </summary>
        public static ISession currentSession;
        public static WProxy currentProxy;
        /// <summary>
        /// Maps a lowercased user id to the ticket, empty string or IAM access token of its last
        /// successful login. A present key makes the next login pass true to DoLogin and remove the
        /// key first; a successful online login adds it back, and a successful Logout removes it.
        /// </summary>
        public static Dictionary<string, string> activeSessionsDir = new Dictionary<string, string>();
        /// <summary>
        /// Guards the one-time subscription of ReloginPlatformSetup to
        /// SessionManager.ReloginSessionMngrEventHandler in LoginMELTEVELHack, so that repeated
        /// logins do not attach the handler twice.
        /// </summary>
        public static bool ReloginSessionMngrEventHandlerSubscribed = false;

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the in-process controller, the same one a local-platform login uses, if none
        /// exists yet; it returns true even when a controller was already there and nothing was
        /// done.
        /// </summary>
        public static bool StartPlatform()
        {
            ILCLogging.HandleLogging("StartPlatform begin", LogMessageType.Debug, LogMessagePriority.Low);
            PlatformSetup.initializeStaticClientMananger();
            ILCLogging.HandleLogging("StartPlatform complete", LogMessageType.Debug, LogMessagePriority.Low);
            return true;
        }

        /// <summary>
        /// Returns true only when it had to launch a new platform process and the launch succeeded.
        /// If a PrivoNo process owned by the current Windows user is already running, it does
        /// nothing and returns false, so false does not by itself mean that the platform is down.
        /// </summary>
        public static bool CheckPlatformStatus()
        {
            bool returnValue = false;
            if (!PlatformSetup.IsProcessAlreadyRunning(PlatformSetup.PRIVONO))
            {
                ILCLogging.HandleLogging("CheckPlatformStatus start", LogMessageType.Debug, LogMessagePriority.Low);

                // The port is saved only after the process starts, so a failed launch leaves the
                // previously recorded port in the per-user file that initializeClientMananger
                // reads.
                int port = PlatformSetup.ObtainUniquePort();
                if (PlatformSetup.startNewPlatform(port))
                {
                    PlatformSetup.saveNewPortNumber(port);
                    returnValue = true;
                    ILCLogging.HandleLogging("Restart platform", LogMessageType.Information, LogMessagePriority.High);
                }
                else
                {
                    ILCLogging.HandleLogging("Restart platform failed", LogMessageType.Error, LogMessagePriority.High);
                }
                ILCLogging.HandleLogging("CheckPlatformStatus end", LogMessageType.Debug, LogMessagePriority.Low);
            }
            return returnValue;
        }

        /// <summary>
        /// Order matters: the controller shuts down before the process is killed and before the
        /// reference is dropped. Clearing m_instance and m_loginObj afterwards makes the next login
        /// or StartPlatform build fresh objects.
        /// </summary>
        public static void StopPlatform(bool kill)
        {
            ILCLogging.HandleLogging("StopPlatform begin", LogMessageType.Debug, LogMessagePriority.Low);

            if (AbstractController.m_instance != null)
            {
                AbstractController.m_instance.shutdownPlatform();
            }

            if (kill)
            {
                // Targets every PrivoNo process visible to this session except the current one,
                // whatever its owner; kills that fail are logged and skipped.
                PlatformSetup.killProcess(PlatformSetup.PRIVONO);
            }

            AbstractController.m_instance = null;
            SynchronizationManager.StopInstance();
            PlatformSetup.m_loginObj = null;
            ILCLogging.HandleLogging("StopPlatform complete", LogMessageType.Debug, LogMessagePriority.Low);
        }

        /// <summary>
        /// Logs in with a ticket instead of a password, and copies the proxy credentials only when
        /// they unwrap to non-empty text. userId must not be null, because it is lowercased for the
        /// session map lookup. The result is the string from DoLogin, replaced by the offline
        /// message when the user reports NetWorkStatus.Offline.
        /// </summary>
        public static string Login(string userId, string ticket, bool localPlatform, SecureString proxyID, SecureString proxyPass)
        {
            ILCLogging.HandleLogging("Login begin", LogMessageType.Debug, LogMessagePriority.Low);

            Credential credential = new Credential();
            string returnValue;
           
            credential.RememberMe = true;
            credential.Password = string.Empty;            
            credential.Email = userId;
            credential.Ticket = ticket;

            // Device-id login adds PlatformType and the device id; the same block appears in every
            // method here that builds a credential.
            if (CommonUtilities.UseDeviceIdForLogin())
            {
                credential.PlatformType = PlatformSetup.LOGIN_PLATFORM_TYPE;

                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            if (!string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyID)))
            {
                    credential.ProxyId = SecureStringHelper.Unwrap(proxyID);
            }

            if (!string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyPass)))
            {                
                    credential.ProxyPassword = SecureStringHelper.Unwrap(proxyPass);
            }

            // localPlatform chooses between the in-process controller with its own session manager
            // and the controller for a separately launched platform. Whichever exists first stays
            // in place, because both initializers build only when m_instance is null.
            if (localPlatform)
            {
                initializeStaticClientMananger();
            }
            else
            {
                initializeClientMananger();
            }

           
            // If this user already has an entry, DoLogin gets true and the entry is removed, so
            // the entry comes back below only if this login reaches the online branch. Example: a
            // second Login for "UserA" finds "usera", calls DoLogin(credential, true) and then
            // re-adds "usera" with the new ticket.
            if (activeSessionsDir.ContainsKey(userId.ToLower()))
            {
                returnValue = m_loginObj.DoLogin(credential, true);
                activeSessionsDir.Remove(userId.ToLower());
            }
            else
            {
                returnValue = m_loginObj.DoLogin(credential, false);
            }
           
            // The cast relies on the controller being a ClientManager, which both initializers
            // guarantee when they create it. A null user skips all bookkeeping, so the session map
            // is not updated.
            IUser user = ((ClientManager)AbstractController.m_instance).GetUser;

            if (user != null)
            {
                // Offline replaces whatever DoLogin returned with the localized offline text and
                // leaves the session unrecorded, so the next login for this user passes false to
                // DoLogin.
                if (user.NetWorkStatus == NetWorkStatus.Offline)
                {
                    returnValue = ILResources.GetString("GARRORIX_SvcNetOffline");
                }
                else if (!string.IsNullOrEmpty(userId))
                {
                    if (AbstractController.m_instance != null && AbstractController.m_instance.User != null)
                    {
                        AbstractController.m_instance.User.StartAnalytics();
                    }

                    if (!activeSessionsDir.ContainsKey(userId.ToLower()))
                    {
                        activeSessionsDir.Add(userId.ToLower(), ticket);
                    }
                }

                return returnValue;
            }

            ILCLogging.HandleLogging("Login complete", LogMessageType.Debug, LogMessagePriority.Low);

            return returnValue;
        }

        /// <summary>
        /// Same flow as Login, but with a password and an empty ticket and no proxy settings; an
        /// empty string is stored in the session map instead of a ticket.
        /// </summary>
        public static string ReLogin(string userId, string password, bool localPlatform)
        {
            ILCLogging.HandleLogging("Login begin", LogMessageType.Debug, LogMessagePriority.Low);

            Credential credential = new Credential();
            string returnValue;

            credential.RememberMe = true;
            credential.Password = password;
            credential.Email = userId;
            credential.Ticket = "";

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                credential.PlatformType = PlatformSetup.LOGIN_PLATFORM_TYPE;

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
                returnValue = m_loginObj.DoLogin(credential, true);
                activeSessionsDir.Remove(userId.ToLower());
            }
            else
            {
                returnValue = m_loginObj.DoLogin(credential, false);
            }

            IUser user = ((ClientManager)AbstractController.m_instance).GetUser;

            if (user != null)
            {
                if (user.NetWorkStatus == NetWorkStatus.Offline)
                {
                    returnValue = ILResources.GetString("GARRORIX_SvcNetOffline");
                }
                else if (!string.IsNullOrEmpty(userId))
                {
                    if (AbstractController.m_instance != null && AbstractController.m_instance.User != null)
                    {
                        AbstractController.m_instance.User.StartAnalytics();
                    }

                    if (!activeSessionsDir.ContainsKey(userId.ToLower()))
                    {
                        activeSessionsDir.Add(userId.ToLower(), string.Empty);
                    }
                }

                return returnValue;
            }

            ILCLogging.HandleLogging("Login complete", LogMessageType.Debug, LogMessagePriority.Low);

            return returnValue;
        }

        /// <summary>
        /// Obtains a fresh ticket by logging in and then logging out at once. Email must not be
        /// null, and m_loginObj must already exist, because no initializer is called here. When the
        /// lowercased Email is already in the session map, DoLogin gets true whatever endSessoins
        /// says, and the entry is not removed here; the final Logout removes the signed-in user's
        /// entry if it succeeds.
        /// </summary>
        public static string GetNewTicket(Lanvivio.Common.BusinessObject.Credential credential, bool endSessoins)
        {
            ILCLogging.HandleLogging("GetNewTicket", LogMessageType.Debug, LogMessagePriority.Low);

            credential.RememberMe = true;

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                credential.PlatformType = PlatformSetup.LOGIN_PLATFORM_TYPE;

                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            string returnValue;

            if (activeSessionsDir.ContainsKey(credential.Email.ToLower()))
            {
                returnValue = m_loginObj.DoLogin(credential, true);
            }
            else
            {
                returnValue = m_loginObj.DoLogin(credential, endSessoins);
            }
            ILCLogging.HandleLogging("GetNewTicket:loginErrorMessage" + returnValue, LogMessageType.Debug, LogMessagePriority.Information);
            
            // An empty DoLogin result counts as success, and only then are the ticket, deal group
            // role and password reset time read and the session closed. A non-empty result is
            // returned as is, and the credential keeps only the RememberMe and device changes.
            if (string.IsNullOrEmpty(returnValue))
            {
                if (AbstractController.m_instance != null && AbstractController.m_instance.User != null)
                {
                    AbstractController.m_instance.User.StartAnalytics();
                }

                // For SSO credentials the call context is not read, so securityCookie stays null
                // and the credential's ticket is left as it was.
                object securityCookie = null;
                if (!credential.IsSSOUser)
                {
                    securityCookie = CallContext.GetData("NewTicketNumber"); // As session is still alive, Ticket is null when obtained.so get the ticket from call context.
                }
               
                if (securityCookie != null)
                {
                    credential.Ticket = securityCookie.ToString();
                    ILCLogging.HandleLogging("GetNewTicket:Success and NOT NULL", LogMessageType.Debug, LogMessagePriority.Information);
                }
                else
                {
                    ILCLogging.HandleLogging("GetNewTicket:Success and ticket is NULL", LogMessageType.Debug, LogMessagePriority.Information);
                }
                // Role and reset time are read before Logout, because both query the signed-in
                // controller.
                if (FindUserDealGroupRole)
                {
                    CurrentUserDealGroupRole = GetCurrentUserDealGroupRole();
                }
                credential.LastPasswordResetDateTime =   GetLastPasswordResetDateTime();
                Logout();
            }

            ILCLogging.HandleLogging("Login complete", LogMessageType.Debug, LogMessagePriority.Low);

            return returnValue;
        }

        /// <summary>
        /// Returns the current local time when no controller exists; otherwise the value reported
        /// by the ClientManager.
        /// </summary>
        public static DateTime? GetLastPasswordResetDateTime()
        {
            DateTime? lastPasswordResetDateTime = new DateTime?(System.DateTime.Now);
            if (AbstractController.m_instance != null)
            {
                 lastPasswordResetDateTime = (AbstractController.m_instance as ClientManager).GetLastPasswordResetDateTime();
            }

            return lastPasswordResetDateTime;
        }
        
        /// <summary>
        /// When set, GetNewTicket and ValidateClientIdSecret fill CurrentUserDealGroupRole after a
        /// successful login; otherwise CurrentUserDealGroupRole keeps its previous value.
        /// </summary>
        public static bool FindUserDealGroupRole { get; set; }
        public static UserDealGroupRole CurrentUserDealGroupRole { get; set; }

        /// <summary>
        /// Plain value holder; fields left unset stay null, which is how a caller sees that no deal
        /// group or role was found.
        /// </summary>
        public struct UserDealGroupRole
        {
            public string UserId;
            public string DealGroupId;
            public string Role;
        }

        /// <summary>
        /// Returns an empty struct when there is no controller, when it is not a ClientManager, or
        /// when it has no deal group. With a deal group, UserId is the user's Name, and Role is
        /// filled only when the deal group's user dictionary holds that Name as a key.
        /// </summary>
        public static UserDealGroupRole GetCurrentUserDealGroupRole()
        {
            UserDealGroupRole returnValue = new UserDealGroupRole();

            if (AbstractController.m_instance != null)
            {
                ClientManager cm = AbstractController.m_instance as ClientManager;

                if (cm == null)
                {
                    return returnValue;
                }

                IDealGroup dealGroup = cm.GetDealGroup();

                if (dealGroup != null)
                {
                    returnValue.DealGroupId = dealGroup.DealGroupID.ToString();

                    IUser user = cm.User;

                    returnValue.UserId = user.Name;

                    Dictionary<string, DmsUser> users = user.GetDealGroupUsers(returnValue.DealGroupId, null);
                    if (users != null && users.ContainsKey(returnValue.UserId))
                    {
                        returnValue.Role = users[returnValue.UserId].Role;
                    }
                }
            }

            return returnValue;
        }


        /// <summary>
        /// Sends a reset request that carries only the ticket and device fields. It creates the
        /// in-process controller if none exists, and returns false only if there is still no
        /// controller after that or the ClientManager reports false.
        /// </summary>
        public static bool ResetPassword(string ticket)
        {
            Credential credential = new Credential();

            credential.Ticket = ticket;

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                credential.PlatformType = PlatformSetup.LOGIN_PLATFORM_TYPE;

                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            bool returnValue = false;

            if (AbstractController.m_instance == null)
            {
                PlatformSetup.initializeStaticClientMananger();
            }
            
            if (AbstractController.m_instance != null)
            {
                returnValue = ((ClientManager)AbstractController.m_instance).ResetPassword(credential);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true without doing anything when no controller exists. The session map entry,
        /// keyed by the user's lowercased Name, is removed only when LogOut reports success and the
        /// controller still has a user afterwards.
        /// </summary>
        public static bool Logout()
        {
            ILCLogging.HandleLogging("Logout begin", LogMessageType.Debug, LogMessagePriority.Low);

            bool returnValue = true;

            if (AbstractController.m_instance != null)
            {
                returnValue = (AbstractController.m_instance as ClientManager).LogOut();
                if (returnValue && ((ClientManager)AbstractController.m_instance).User != null)
                {
                    activeSessionsDir.Remove(((ClientManager)AbstractController.m_instance).User.Name.ToLower());
                }
            }

            ILCLogging.HandleLogging("Logout complete", LogMessageType.Debug, LogMessagePriority.Low);

            return returnValue;
        }

        /// <summary>
        /// Returns the first job in the Updating state whose WorkspaceID equals workspaceId exactly
        /// or whose WorkspaceName matches workspaceName ignoring case. A matching job in any other
        /// state is skipped, and a null list gives null.
        /// </summary>
        public static ISyncJob GetSyncJob(ISyncJob[] syncJobList, string workspaceId, string workspaceName)
        {
            if (syncJobList != null)
            {
                foreach (ISyncJob sJob in syncJobList)
                {
                    if (sJob.WorkspaceID == workspaceId || string.Compare(sJob.WorkspaceName, workspaceName, true) == 0)
                    {
                        if ((SyncJobStatus)sJob.DisplayStatus == SyncJobStatus.Updating)
                        {
                            return sJob;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same search keyed by deal group: the first job with that DealGroupID in the Updating
        /// state, else null.
        /// </summary>
        public static ISyncJob GetSyncJob(ISyncJob[] syncJobList, long dealGroupId)
        {
            if (syncJobList != null)
            {
                foreach (ISyncJob sJob in syncJobList)
                {
                    if (sJob.DealGroupID == dealGroupId)
                    {
                        if ((SyncJobStatus)sJob.DisplayStatus == SyncJobStatus.Updating)
                        {
                            return sJob;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reads one object graph with BinaryFormatter from the start of the file. Any failure,
        /// such as a missing file or data that does not deserialize, goes to
        /// ILCException.HandleException and the method returns null, so a caller cannot tell a
        /// missing file from bad data.
        /// </summary>
        public static object RetrievePersistedDataFromLocal(string filePath)
        {
            ILCLogging.HandleLogging("RetrievePersistedDataFromLocal begin", LogMessageType.Debug, LogMessagePriority.Low);

            object retVal = null;
            try
            {
                using (FileStream fs = LongPaths.File.OpenRead(filePath))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    try
                    {
                        fs.Position = 0;
                        retVal = bf.Deserialize(fs);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            ILCLogging.HandleLogging("RetrievePersistedDataFromLocal complete", LogMessageType.Debug, LogMessagePriority.Low);
            return retVal;
        }

        /// <summary>
        /// The PersistenceManager is built from the DefaultClientName configuration value and asked
        /// to delete the named file for userName.
        /// </summary>
        public static void DeletePersistedDataFromLocal(string fileName, string userName)
        {             
            var pm =
            new Lanvivio.Common.Utilities.PersistenceManager.PersistenceManager(Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("DefaultClientName"));

            //Delete file with or without status info not requierd here. so passing empty string is req'ed for the correct flow.
            pm.DeletePersistedData(fileName, userName, "");

        }

        /// <summary>
        /// Loads the user's sync job queue and rewrites each job's status for a state where no work
        /// runs. Every command in InProgress, Pending, ResumeFromPause or Suspended is set to
        /// Suspended, and the job status is then derived from its counters and commands. The same
        /// array is returned, with the statuses changed in place.
        /// </summary>
        public static ISyncJob[] GetJobsStatus(string userName)
        {
            ISyncJob[] tempSyncJobList = null;

            SynchronizationManager.Instance.InitializeSyncJobsQueue(userName);
            tempSyncJobList = SynchronizationManager.Instance.GetSyncJobList();

            if (tempSyncJobList != null && tempSyncJobList.Count() > 0)
            {
                // The foreach casts each entry to SyncJob and each command to SyncCommand, so the
                // list must hold those concrete types.
                foreach (SyncJob syncJob in tempSyncJobList)
                {
                    List<ISyncCommand> commands = syncJob.getCommandProxyList().ToList();

                    if (commands != null && commands.Count() > 0)
                    {
                        foreach (SyncCommand command in commands)
                        {
                            if ((SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.InProgress || (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.Pending
                                || (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.ResumeFromPause || (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.Suspended)
                            {
                                command.setStatus(SyncCommandStatus.Suspended);
                            }
                        }
                    }

                    // A job whose every command errored becomes Failed; a job with zero commands
                    // and zero errors also matches, and also becomes Failed.
                    if (syncJob.totalCommands == syncJob.totalErroredOut)
                    {
                        syncJob.setStatus(SyncJobStatus.Failed);
                    }
                    else if (syncJob.totalCommands != syncJob.totalErroredOut && syncJob.hasCancelled != true)
                    {
                        // With no errors, the job is Failed if any command is in Cancel, Suspended
                        // if any command is still in an active or suspended state, and Completed
                        // otherwise; an empty command list leaves its status as it was. Example:
                        // three commands, one Pending and two in none of the listed states, zero
                        // errors: the Pending one was set to Suspended above, so the job becomes
                        // Suspended.
                        if (syncJob.totalErroredOut == 0)
                        {
                            if (commands != null && commands.Count() > 0)
                            {
                                if (commands.Where(command => (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.Cancel).FirstOrDefault() == null)
                                {
                                    if (commands.Where(command => (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.InProgress 
                                        || (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.Pending 
                                        || (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.ResumeFromPause 
                                        || (SyncCommandStatus)command.DisplayStatus == SyncCommandStatus.Suspended).FirstOrDefault() != null)
                                    {                                        
                                        syncJob.setStatus(SyncJobStatus.Suspended);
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
                            // Some but not all commands errored and the job was not cancelled, so
                            // it becomes Suspended instead of Failed.
                            syncJob.setStatus(SyncJobStatus.Suspended);
                        }
                    }
                    else if (syncJob.hasCancelled == true)
                    {
                        syncJob.setStatus(SyncJobStatus.Cancelled);
                        syncJob.EndDateTime = DateTime.Now;
                    }
                    else
                    {
                        syncJob.setStatus(SyncJobStatus.Completed);
                    }
                }
            }

            return tempSyncJobList;
        }
        

        /// <summary>
        /// Returns true if any process with this name is owned by the same Windows account as the
        /// caller, comparing owner SIDs and ignoring case. Processes of other users on the machine
        /// do not count, and a process whose owner cannot be read yields an empty SID that does not
        /// match.
        /// </summary>
        public static bool IsProcessAlreadyRunning(string name)
        {
            Process[] processes = Process.GetProcessesByName(name);

            if (processes.Length == 0)
            {
                return false;
            }

            WindowsIdentity currentWindowsIdentity = WindowsIdentity.GetCurrent();

            foreach (Process process in processes)
            {
                string sid = getProcessSID(process.Id);

                if (String.Compare(currentWindowsIdentity.User.Value, sid, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds another process with the same name as the current one that is owned by the current
        /// Windows user, and returns the first one found. Returns null when this is the only
        /// instance or all the others belong to other users.
        /// </summary>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            //Loop through the running processes in with the same name
            if (processes.Length <= 1)
            {
                return null;
            }

            foreach (Process process in processes)
            {
                //Ignore the current process
                if (process.Id != current.Id)
                {
                    WindowsIdentity currentWindowsIdentity = WindowsIdentity.GetCurrent();
                    string sid = getProcessSID(process.Id);
                    if (currentWindowsIdentity != null && String.Compare(currentWindowsIdentity.User.Value, sid, true, CultureInfo.CurrentCulture) == 0)
                    {
                        return process;
                    }
                }
            }

            return null;
        }

        public static int ObtainUniquePort()
        {
            TcpChannel channel = new TcpChannel(0);
            ChannelDataStore data = channel.ChannelData as ChannelDataStore;
            int port;

            if (data != null)
            {
                Uri uri = new Uri(data.ChannelUris[0]);
                port = uri.Port;  
                channel.StopListening(null);
            }
            else
            {
                port = 8005;
            }

            return port;
        }

        /// <summary>
        /// Reads the first line of MELTEVELSharedPath.txt in the application's base directory,
        /// adding a trailing backslash to the directory first. A missing file yields an empty
        /// string, and an empty file yields null from ReadLine.
        /// </summary>
        public static string GetClusterModeSharedPath()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            if (!path.EndsWith("\\"))
                path += "\\";
            LongPaths.FileInfo sharedPathFile = new LongPaths.FileInfo(path + "MELTEVELSharedPath.txt");
            if (sharedPathFile.Exists)
            {
                return LongPaths.File.CreateStreamReader(sharedPathFile.FullName).ReadLine();
            }
            else
            {
                return String.Empty;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the login object and the remote-platform controller only when they are missing,
        /// so an existing controller of either kind is reused. The port file is read before the
        /// ClientManager is built.
        /// </summary>
        private static void initializeClientMananger()
        {
            if (m_loginObj == null)
            {
                m_loginObj = new LoginAuthenticate();
            }

            if (AbstractController.m_instance == null)
            {
                retrieveCurrentPortNumber();

                AbstractController.m_instance = new ClientManager(new DirtyObjectsRenderer(), m_loginObj);
            }
        }

        /// <summary>
        /// Builds the in-process controller. SynchronizationManager gets new X5Communicator and
        /// ARCCommunicator instances, a SessionManager is created over X5Communicator, and the
        /// controller is marked ClientType.IL_Personal. Nothing happens if a controller already
        /// exists, including one built by initializeClientMananger.
        /// </summary>
        private static void initializeStaticClientMananger()
        {
            if (m_loginObj == null)
            {
                m_loginObj = new LoginAuthenticate();
            }

            if (AbstractController.m_instance == null)
            {
                SessionManager sessionManager = new SessionManager(typeof(X5Communicator));

                SynchronizationManager.Instance.setLoginCommunicator(new X5Communicator());
                SynchronizationManager.Instance.SetArcCommunicator(new ARCCommunicator());

                AbstractController.m_instance = new ClientManager((IDirtyObjectsConsumer)new DirtyObjectsRenderer(), (IAuthenticator)m_loginObj, sessionManager);

                (AbstractController.m_instance as ClientManager).SetClientType(ClientType.IL_Personal);
            }
        }
        

        /// <summary>
        /// Launches PrivoNo.exe hidden, with the port number as its only argument, and returns
        /// whether Process.Start reported a new process. It looks first beside the executing
        /// assembly, then in the sibling project's debug or release output when the assembly path
        /// contains that word. Otherwise it logs a fatal entry and returns false.
        /// </summary>
        private static bool startNewPlatform(int portNumber)
        {
            ILCLogging.HandleLogging("startNewPlatform begin", LogMessageType.Debug, LogMessagePriority.Low);

            Process process = new Process();

            process.EnableRaisingEvents = false;

            LongPaths.FileInfo fileInfo = new LongPaths.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string path = fileInfo.DirectoryName;
            // Changing Environment.CurrentDirectory affects the whole process; it makes the
            // relative ..\..\..\PrivoNo paths below resolve from the assembly's folder.
            Environment.CurrentDirectory = fileInfo.DirectoryName;
            path = Environment.CurrentDirectory; 

            string platformExe = string.Format(CultureInfo.CurrentCulture, "{0}.exe", PRIVONO);

            if (LongPaths.File.Exists(path + @"\" + platformExe))
            {
                process.StartInfo.FileName = path + @"\" + platformExe;
                process.StartInfo.WorkingDirectory = path;
            }
            else if (path.ToLower(CultureInfo.CurrentCulture).Contains("debug") && LongPaths.File.Exists(@"..\..\..\PrivoNo\bin\debug\PrivoNo.exe"))
            {
                process.StartInfo.FileName = @"..\..\..\PrivoNo\bin\debug\PrivoNo.exe";
                // The working directory comes from swapping wsbclient for privono in the
                // lowercased path. Example: c:\src\wsbclient\bin\debug becomes
                // c:\src\privono\bin\debug, while a path without wsbclient is only lowercased.
                process.StartInfo.WorkingDirectory = path.ToLower(CultureInfo.CurrentCulture).Replace("wsbclient",
                                                                                                      PRIVONO.ToLower(
                                                                                                          CultureInfo.
                                                                                                              CurrentCulture));
            }
            else if (path.ToLower(CultureInfo.CurrentCulture).Contains("release") && LongPaths.File.Exists(@"..\..\..\PrivoNo\bin\release\PrivoNo.exe"))
            {
                process.StartInfo.FileName = @"..\..\..\PrivoNo\bin\release\PrivoNo.exe";
                process.StartInfo.WorkingDirectory = path.ToLower(CultureInfo.CurrentCulture).Replace("wsbclient",
                                                                                                      PRIVONO.ToLower(
                                                                                                          CultureInfo.
                                                                                                              CurrentCulture));

            }
            else
            {
                ILCLogging.HandleLogging("Unable to start the platform", LogMessageType.Fatal, LogMessagePriority.High);
                return false;
            }

            // The child process receives the port as plain digits, for example 50213.
            process.StartInfo.Arguments = Convert.ToString(portNumber, CultureInfo.CurrentCulture);
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            bool returnValue = process.Start();

            ILCLogging.HandleLogging("startNewPlatform complete", LogMessageType.Debug, LogMessagePriority.Low);

            return returnValue;
        }

        /// <summary>
        /// Reads the port written by saveNewPortNumber from the Windows user name plus ".dat" in
        /// the data storage folder; every line is parsed, and the last one wins. A missing file is
        /// logged and 8000 is returned; a non-numeric line is logged and the value parsed before
        /// it, or 8000, is kept.
        /// </summary>
        private static int retrieveCurrentPortNumber()
        {
            ILCLogging.HandleLogging("retrieveCurrentPortNumber begin", LogMessageType.Debug, LogMessagePriority.Low);

            FileStream fsInput = null;
            StreamReader srInput = null;
            int port = 8000;

            try
            {
                string storagePath = BusinessConfiguration.GetDataStoragePath();
                string eisPortFileName = Environment.UserName + ".dat";

                fsInput = LongPaths.File.OpenRead(LongPaths.Path.Combine(storagePath, eisPortFileName));
                srInput = new StreamReader(fsInput);

                while (srInput.Peek() > -1)
                {
                    port = int.Parse(srInput.ReadLine());
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            finally
            {
                if (srInput != null)
                {
                    srInput.Close();
                }
                if (fsInput != null)
                {
                    fsInput.Close();
                }
            }

            ILCLogging.HandleLogging("retrieveCurrentPortNumber complete", LogMessageType.Debug, LogMessagePriority.Low);

            return port;
        }

        /// <summary>
        /// Overwrites the per-user port file with the number as text and no newline, for example
        /// 50213. Errors are logged and not rethrown, which leaves a launched platform running with
        /// its port unrecorded.
        /// </summary>
        private static void saveNewPortNumber(int portNumber)
        {
            ILCLogging.HandleLogging("saveNewPortNumber begin", LogMessageType.Debug, LogMessagePriority.Low);

            FileStream fsOutput = null;
            StreamWriter swOutput = null;

            try
            {
                string storagePath = BusinessConfiguration.GetDataStoragePath();
                string eisPortFileName = Environment.UserName + ".dat";

                fsOutput = LongPaths.File.Create(LongPaths.Path.Combine(storagePath, eisPortFileName));
                swOutput = new StreamWriter(fsOutput);

                swOutput.Write(portNumber);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            finally
            {
                if (swOutput != null)
                {
                    swOutput.Close();
                }
                if (fsOutput != null)
                {
                    fsOutput.Close();
                }
            }

            ILCLogging.HandleLogging("saveNewPortNumber complete", LogMessageType.Debug, LogMessagePriority.Low);
        }

        /// <summary>
        /// Makes up to five passes and stops early once no process with the name remains. Each pass
        /// kills every match except the current process and waits 500 ms after each kill. Errors
        /// for one process, such as access denied or a process that has already exited, are logged,
        /// and the pass goes on.
        /// </summary>
        private static void killProcess(string name)
        {
            for (int c = 0; c < 5; c++)
            {
                Process[] processes = Process.GetProcessesByName(name);

                if (processes.Length == 0)
                {
                    break;
                }

                foreach (Process process in processes)
                {
                    try
                    {
                        if (process.Id != Process.GetCurrentProcess().Id)
                        {
                            process.Kill();
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    catch (System.ComponentModel.Win32Exception win32Exception)
                    {
                        ILCException.HandleException(win32Exception, LogMessageType.Error);
                    }
                    catch (NotSupportedException notSupportedException)
                    {
                        ILCException.HandleException(notSupportedException, LogMessageType.Error);
                    }
                    catch (InvalidOperationException invalidOperationException)
                    {
                        ILCException.HandleException(invalidOperationException, LogMessageType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Looks the process up in WMI's Win32_Process and calls GetOwnerSid, whose output
        /// parameter comes back in the single-element array. Returns an empty string when no
        /// process matches or anything throws, for example when the process has exited in between.
        /// </summary>
        private static string getProcessSID(int PID)
        {
            string procSID = string.Empty;
            try
            {
                ObjectQuery sidquery = new ObjectQuery("Select * from Win32_Process Where ProcessID = '" + PID + "'");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(sidquery);

                if (searcher.Get().Count == 0)
                {
                    return procSID;
                }
                foreach (ManagementObject mo in searcher.Get())
                {
                    string[] s = new string[1];
                    mo.InvokeMethod("GetOwnerSid", s);
                    procSID = s[0];
                }
            }
            catch
            {
                procSID = string.Empty;
            }
            return procSID;
        }
        #endregion

        #region Public Class Information: FinalAllocationEventArgs

        /// <summary>
        /// Carries a final allocation notification in this client's own type.
        /// GetFinalAllocationNotificationEventArgs and FinalAllocArgsSyncToPlatform copy the same
        /// seven string fields in opposite directions, so a field added here must be added to both.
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
            /// Builds a new object on each read, so changes made to the returned copy do not flow
            /// back.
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
            /// Text for logs, holding the ids, message type and version but not the sender names.
            /// </summary>
            public override string ToString()
            {
                return string.Format("DealId: {0}; DealGroupId; {1}; TransferStatusId: {2}; MessageType: {3}, Version{4}", DealId, DealGroupId, TransferStatusId, MessageType, Version);
            }
        }

        #endregion

        #region Public Event Information: FinalAllocation, Deal

        /// <summary>
        /// Raised by ReloginPlatformSetup when no user is signed in.
        /// </summary>
        public delegate bool FinalAllocationNotification();
        public static event FinalAllocationNotification ReloginPlatformSetupEventHandler;
        
        /// <summary>
        /// Raised after a notification's transfer status was updated successfully; deal may be null
        /// when the user or deal group lookup found nothing.
        /// </summary>
        public delegate void DealNotification(FinalAllocationEventArgs args, IDeal deal);
        public static event DealNotification DealNotificationEventHandler;

        /// <summary>
        /// Null when the controller is missing, is not a ClientManager, or has no user; otherwise
        /// the user's GetUserId value. ReloginPlatformSetup uses it to decide whether to ask for a
        /// relogin.
        /// </summary>
        public static string SignedInUserId
        {
            get
            {
                ClientManager cm = AbstractController.getInstance() as ClientManager;

                if (cm == null || cm.GetUser == null)
                {
                    return null;
                }

                return cm.GetUser.GetUserId();
            }
        }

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

        public static Lanvivio.Platform.ObjectImpl.Deal TestdDeal { get; set; }

        /// <summary>
        /// Looks the deal up by DealId in the group from the signed-in user's
        /// GetDealGroupForLightStreamer; null if there is no user or no group. The controller must
        /// exist, since it is cast and dereferenced directly.
        /// </summary>
        public static IDeal GetDealByNotification(FinalAllocationNotificationEventArgs args)
        {
            IDeal deal = null;
            IUser user = ((ClientManager)AbstractController.m_instance).GetUser;
            if (user != null)
            {
                IDealGroup dealGroup = user.GetDealGroupForLightStreamer();
                if (dealGroup != null)
                {
                    deal = dealGroup.GetDeal(args.DealId);
                }
            }

            return deal;
        }

        /// <summary>
        /// Hands the notification back to SynchronizationManager in its platform type, so that the
        /// next queued message is processed.
        /// </summary>
        public static void ProcessNextMessageFromSafeQueue(FinalAllocationEventArgs args)
        {
            SynchronizationManager.Instance.ProcessNextMessageFromSafeQueue(args.GetFinalAllocationNotificationEventArgs);
        }

        /// <summary>
        /// Handles SessionManager relogin notifications and does nothing unless something
        /// subscribes to ReloginPlatformSetupEventHandler. It first asks that subscriber to log in
        /// again when no user is signed in, then marks a non-null notification's transfer as
        /// SENT_TO_MELTEVEL. On success, subscribers receive the deal; on any other response the
        /// queue moves on to the next message without raising DealNotificationEventHandler.
        /// </summary>
        private static void ReloginPlatformSetup(FinalAllocationNotificationEventArgs args)
        {
            if (ReloginPlatformSetupEventHandler != null)
            {
                // An empty id means no user is signed in; the status update below goes through the
                // controller's user, so it relies on the subscriber having signed one in.
                if (string.IsNullOrEmpty(SignedInUserId))
                {
                    ReloginPlatformSetupEventHandler();
                }

                if (args != null)
                {
                    // Converted before the status update so that the same args can go to either
                    // the deal event or the queue.
                    FinalAllocationEventArgs finalAllocEventArgs = FinalAllocArgsSyncToPlatform(args);

                    //Update the status from Downloaded to DataReceivedByDownloadDMS
                    WSBResponse response = UpdateTransferStatusMessageReceived(args, null);

                    if (response.MainResponse == Response.Success)
                    {
                        //Send notification to go for copying data to DMS
                        IDeal deal = GetDealByNotification(args);

                        if (DealNotificationEventHandler != null)
                        {
                            DealNotificationEventHandler(finalAllocEventArgs, deal);
                        }
                    }
                    else
                    {
                        ProcessNextMessageFromSafeQueue(finalAllocEventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// These wrappers map each step of the final allocation transfer to a TransferStatus value:
        /// received from the platform, integration file written, and the LoanIQ success or error
        /// outcome. Only this one returns the response.
        /// </summary>
        public static WSBResponse UpdateTransferStatusMessageReceived(FinalAllocationNotificationEventArgs args, string error)
        {
            return UpdateTransferStatus(args.TransferStatusId, TransferStatus.SENT_TO_MELTEVEL.ToString(), error);
        }

        public static void UpdateTransferStatusIntegrationFileWritten(FinalAllocationEventArgs args, string error)
        {
            UpdateTransferStatus(args.TransferStatusId, TransferStatus.SENT_TO_LOAN_IQ.ToString(), error);
        }

        public static void UpdateTransferStatusLoanIQSuccess(string transferStatusId, string error)
        {
            UpdateTransferStatus(transferStatusId, TransferStatus.LOAN_IQ_SUCCESS.ToString(), error);
        }

        public static void UpdateTransferStatusLoanIQError(string transferStatusId, string error)
        {
            UpdateTransferStatus(transferStatusId, TransferStatus.LOAN_IQ_ERROR.ToString(), error);
        }

        /// <summary>
        /// Sends one DMSTransferStatus update, typed FINAL_ALLOCATION_TRANSFER in every case,
        /// through the signed-in user; error may be null for a successful step. A controller with a
        /// user is required, since neither is checked here.
        /// </summary>
        public static WSBResponse UpdateTransferStatus(string transferStatusId, string transferStatus, string error)
        {
            DMSTransferStatus transferStatusItem = new DMSTransferStatus();

            transferStatusItem.TransferStatusId = transferStatusId;
            transferStatusItem.TransferStatus = transferStatus.ToString();
            transferStatusItem.TransferMessageType = "FINAL_ALLOCATION_TRANSFER";
            transferStatusItem.Error = error;

            return ((ClientManager)AbstractController.m_instance).GetUser.UpdateDMSTransferStatus(transferStatusItem);


        }
        #endregion

        /// <summary>
        /// Captures the session and proxy of Context.currentContext so that SetCurrentContext can
        /// rebind them later; leaves the saved values unchanged when there is no current context.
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
        /// This function returns IAM Refresh token to the caller        
        /// </summary>
        public static Tuple<string, string> GetIAMRefreshToken()
        {
            // Any failure, including one from the binding step, is swallowed and null is returned,
            // so null means no token was obtained.
            Tuple<string, string> tokenInfo = null;
            try
            {
                PlatformSetup.SetCurrentContext(); // Bind the current context to the session manager to retain the user across object instantiations       
                tokenInfo = SynchronizationManager.Instance.RefreshIAMAccessToken();               
            }
            catch
            {

            }
            return tokenInfo;
        }

        /// <summary>
        /// This function returns IAM tokens to the caller
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns>Tuple<string,string> </returns>
        public static Tuple<string, string> GetIAMAccessToken(string clientId, string clientSecret)
        {
            // Replaces any existing controller with a new ClientManager on an X5Communicator
            // session manager, reusing or creating the login object, and returns the access and
            // refresh tokens from DoIAMAuthentication. Exceptions reach the caller.
            if (m_loginObj == null)
            {
                m_loginObj = new LoginAuthenticate();
            }
            DirtyObjectsRenderer dirtyObjectsRenderer = new DirtyObjectsRenderer();
            SessionManager sessionManager = new SessionManager(typeof(X5Communicator));

            SynchronizationManager.Instance.SetArcCommunicator(new ARCCommunicator());
            SynchronizationManager.Instance.setLoginCommunicator(new X5Communicator());

            AbstractController.m_instance = new ClientManager(dirtyObjectsRenderer, m_loginObj, sessionManager);

            return ((ClientManager)AbstractController.m_instance).DoIAMAuthentication(clientId, clientSecret);
        }

        /// <summary>
        /// Returns the service check's true or false, or null when building the controller or the
        /// check throws. Like GetIAMAccessToken, it replaces any existing controller.
        /// </summary>
        public static bool? IsNewIAMAuthServiceAvailable()
        {
            try
            {
                if (m_loginObj == null)
                {
                    m_loginObj = new LoginAuthenticate();
                }
                DirtyObjectsRenderer dirtyObjectsRenderer = new DirtyObjectsRenderer();
                SessionManager sessionManager = new SessionManager(typeof(X5Communicator));

                SynchronizationManager.Instance.SetArcCommunicator(new ARCCommunicator());
                SynchronizationManager.Instance.setLoginCommunicator(new X5Communicator());

                AbstractController.m_instance = new ClientManager(dirtyObjectsRenderer, m_loginObj, sessionManager);
                return (((ClientManager)AbstractController.m_instance).IsNewIAMAuthServiceAvailable());                
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                return null;
            }
            
        }

        /// <summary>
        /// Returns an empty string on success and the localized client id and secret failure text
        /// otherwise. A null credential or a missing id or secret attempts nothing and returns the
        /// empty string. Otherwise it replaces the controller, authenticates with the id and
        /// secret, and logs in with the returned tokens only when both are non-empty.
        /// </summary>
        public static string ValidateClientIdSecret(Lanvivio.Common.BusinessObject.Credential credential)
        {
            string retVal = string.Empty;
            ILCLogging.HandleLogging("ValidateClientIdSecret", LogMessageType.Debug, LogMessagePriority.Information);

            if(credential!=null && !string.IsNullOrEmpty(credential.ClientId) && !string.IsNullOrEmpty(credential.ClientSecret))
            {
                try
                {
                     if (m_loginObj == null)
                    {
                        m_loginObj = new LoginAuthenticate();
                    }
                    DirtyObjectsRenderer dirtyObjectsRenderer = new DirtyObjectsRenderer();
                    SessionManager sessionManager = new SessionManager(typeof(X5Communicator));
                    
                    SynchronizationManager.Instance.SetArcCommunicator(new ARCCommunicator());
                    SynchronizationManager.Instance.setLoginCommunicator(new X5Communicator());

                    AbstractController.m_instance = new ClientManager(dirtyObjectsRenderer, m_loginObj, sessionManager);
                
                    Tuple<string, string> tokenInfo = ((ClientManager)AbstractController.m_instance).DoIAMAuthentication(credential.ClientId, credential.ClientSecret);

                    if (CommonUtilities.UseDeviceIdForLogin())
                    {
                        credential.PlatformType = PlatformSetup.LOGIN_PLATFORM_TYPE;

                        credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
                    }


                    if (tokenInfo != null && !string.IsNullOrEmpty(tokenInfo.Item1) && !string.IsNullOrEmpty(tokenInfo.Item2))
                    {
                        Lanvivio.Common.BusinessObject.Sessions sessions = new Sessions();
                        sessions.iamAccessToken = tokenInfo.Item1;
                        sessions.iamRefreshToken = tokenInfo.Item2;

                        // LoginWithSession signs in with the IAM tokens instead of a password;
                        // only a Success status records the session.
                        LoginResponse lResp = ((ClientManager)AbstractController.m_instance).LoginWithSession(credential, sessions);
                        if (lResp.Status == LoginStatus.Success)
                        {
                            if (AbstractController.m_instance != null && AbstractController.m_instance.User != null)
                            {
                                AbstractController.m_instance.User.StartAnalytics();
                                string userId = AbstractController.m_instance.User.Name;
                                // The server's user name replaces Email when it differs other than
                                // by case, so the session map key below uses the signed-in name.
                                if (!string.IsNullOrEmpty(userId) && (String.Compare(credential.Email, userId, true) != 0))
                                {
                                    credential.Email = userId;
                                }
                            }

                            if (FindUserDealGroupRole)
                            {
                                PlatformSetup.CurrentUserDealGroupRole = PlatformSetup.GetCurrentUserDealGroupRole();
                            }
                            credential.LastPasswordResetDateTime = PlatformSetup.GetLastPasswordResetDateTime();
                            if (!string.IsNullOrEmpty(credential.Email))
                            {
                                // The indexer adds or overwrites, storing the IAM access token as
                                // this user's session value.
                                PlatformSetup.activeSessionsDir[credential.Email.ToLower()] = tokenInfo.Item1;
                            }
                        }
                        else
                        {
                            retVal = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
                        }
                    }
                    else
                    {
                        retVal = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
                    }
                }
                catch(Exception ex)
                {
                    ILCException.HandleException(ex);
                    retVal = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method will be called by MELTEVEL only to login the user in , for all the other 
        /// projects this method will not be called. 
        /// Need to consider the initializestaticclientmanager (localplatfrom) since user enters the password while logging into MELTEVEL Admin Settings manager.
        /// Login to the platfrom happens as part of this method.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="ticket"></param>
        /// <param name="localPlatform"></param>
        /// <param name="proxyID"></param>
        /// <param name="proxyPass"></param>
        /// <returns></returns>
        public static string LoginMELTEVELHack(string userId, string ticket, bool localPlatform, SecureString proxyID, 
                                            SecureString proxyPass, global::GARRORIX.AdminSettings.Platform.ObjectImplementation.CSAUser user)
        {
            // Users with a client id and secret first fetch IAM tokens and sign in through
            // LoginWithSession; other users go through DoLogin with the ticket, as in Login.
            // Afterwards a controller is created if still missing, the user is stored in the call
            // context under IUser, and an online login updates the session map, analytics and
            // saved context.
            ILCLogging.HandleLogging("Login begin", LogMessageType.Debug, LogMessagePriority.Low);

            // Subscribing here, once per process, lets SessionManager relogin notifications reach
            // ReloginPlatformSetup.
            if (!ReloginSessionMngrEventHandlerSubscribed)
            {
                ReloginSessionMngrEventHandlerSubscribed = true;
                SessionManager.ReloginSessionMngrEventHandler += ReloginPlatformSetup;
            }

            string returnValue;
            Credential credential = new Credential();

            credential.RememberMe = true;
            credential.Password = string.Empty;
            credential.Email = userId;
            credential.Ticket = ticket;

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                credential.PlatformType = PlatformSetup.LOGIN_PLATFORM_TYPE;
                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            string token = string.Empty;
            string refreshToken = string.Empty;

            //START IAM Changes while loggingIN

            if (user.IsClientIdSecretUser) // This is an 'if' check and not an if / else as for all existing users we make use of user id /password to login to the application.
                   {

                       credential.IsSSOUser = user.IsClientIdSecretUser;
                       credential.ClientId = user.ClientId;
                       credential.ClientSecret = user.ClientSecret;

                       string iamErrorMsg = string.Empty;
                       try
                       {
                           // GetIAMAccessToken replaces the controller, so for these users the
                           // initializer call further down finds one already present and builds
                           // nothing.
                           Tuple<string,string> tokens = PlatformSetup.GetIAMAccessToken(credential.ClientId,credential.ClientSecret);                    
                           if (tokens != null)
                           {
                               token = tokens.Item1;
                               refreshToken = tokens.Item2;
                           }                    
                       }
                      catch (Exception ilcExp) // No other exception handling required as we are anyways returning out the token in case of error.
                       {
                           ILCException.HandleException(ilcExp);
                           iamErrorMsg = ilcExp.Message;
                       }
                       // A missing access token ends the login early, before proxy settings or the
                       // session map are touched; the result is the failure text, followed by the
                       // exception message when one was caught.
                       if (string.IsNullOrEmpty(token))
                       {
                           
                           returnValue = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
                           if (!string.IsNullOrEmpty(iamErrorMsg))
                           {
                               returnValue = returnValue + " " + iamErrorMsg;
                           }
                           return returnValue;
                       }
                   }
                   else
                   {
                       credential.IsSSOUser = false; // default value
                   }
            //END IAM Changes while loggingIN

            if (!SecureStringHelper.IsNullOrEmpty(proxyID) && !string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyID)))
            {
                // Proxy values are copied only when the SecureString is present and unwraps to
                // non-empty text.
                credential.ProxyId = SecureStringHelper.Unwrap(proxyID);
            }

            if (!SecureStringHelper.IsNullOrEmpty(proxyPass) && !string.IsNullOrEmpty(SecureStringHelper.Unwrap(proxyPass)))
            {
                credential.ProxyPassword = SecureStringHelper.Unwrap(proxyPass);
            }

            if (localPlatform)
            {
                initializeStaticClientManangerMELTEVELHack(user.IsClientIdSecretUser);
            }
            else
            {
                initializeClientMananger();
            }

            //START IAM Changes while login
            if (user.IsClientIdSecretUser)
            {

                // Rebuilds the controller if the token step left none, so that LoginWithSession
                // has a ClientManager to run on.
                if (AbstractController.m_instance == null || AbstractController.m_instance as ClientManager == null)
                {
                    DirtyObjectsRenderer dirtyObjectsRenderer = new DirtyObjectsRenderer();
                    SessionManager sessionManager = new SessionManager(typeof(X5Communicator));
                    SynchronizationManager.Instance.SetArcCommunicator(new ARCCommunicator());
                    SynchronizationManager.Instance.setLoginCommunicator(new X5Communicator());
                    AbstractController.m_instance = new ClientManager(dirtyObjectsRenderer, m_loginObj, sessionManager);
                }
                Sessions iamSession = new Sessions()
                {
                    iamAccessToken = token,
                    iamRefreshToken = refreshToken
                };

                var resp = ((ClientManager)AbstractController.m_instance).LoginWithSession(credential, iamSession);
                // Only an explicit Failure status counts as failure; any other status gives an
                // empty, successful result.
                if (resp.Status == LoginStatus.Failure)
                {
                    returnValue = ILResources.GetString("GARRORIX_ClientIdSecret_Failure");
                }
                else
                {
                    returnValue = string.Empty;
                }
            }
                //END IAM Changes while login
            else if (activeSessionsDir.ContainsKey(userId.ToLower()))
            {
                returnValue = m_loginObj.DoLogin(credential, true);
                activeSessionsDir.Remove(userId.ToLower());
            }
            else
            {
                returnValue = m_loginObj.DoLogin(credential, false);
            }


            // Last fallback when no controller exists after login: client id and secret users get
            // an X5Communicator session manager, and others an ARCCommunicator one.
            if (AbstractController.m_instance == null || AbstractController.m_instance as ClientManager == null)
            {
                DirtyObjectsRenderer dirtyObjectsRenderer = new DirtyObjectsRenderer();
                SessionManager sessionManager = null;
                if (user.IsClientIdSecretUser)
                {
                    sessionManager = new SessionManager(typeof(X5Communicator));
                }
                else
                {
                    sessionManager = new SessionManager(typeof(ARCCommunicator));
                }

                SynchronizationManager.Instance.SetArcCommunicator(new ARCCommunicator());
                SynchronizationManager.Instance.setLoginCommunicator(new X5Communicator());
                if (m_loginObj == null)
                {
                    m_loginObj = new LoginAuthenticate();
                }
                AbstractController.m_instance = new ClientManager(dirtyObjectsRenderer, m_loginObj, sessionManager);
            }

            


            IUser u = ((ClientManager)AbstractController.m_instance).GetUser;


            // Stored even when null, so a later reader of the IUser call context slot sees the
            // outcome of this attempt.
            CallContext.SetData("IUser", u);


            if (u != null)
            {
                // Offline: the result becomes the offline text and an error entry is logged, while
                // the session map, analytics and saved context stay as they were.
                if (u.NetWorkStatus == NetWorkStatus.Offline)
                {
                    returnValue = Lanvivio.Common.ILResources.ILResources.GetString("GARRORIX_SvcNetOffline");
                    ILCLogging.HandleLogging("Login request failed due to connectivity breakage. So MELTEVEL application failed to update token in adapter file. Login is required with MELTEVEL configuration manager.", LogMessageType.Error, LogMessagePriority.Information);
                }
                else if (!string.IsNullOrEmpty(userId))
                {
                    if (!activeSessionsDir.ContainsKey(userId.ToLower()))
                    {
                        activeSessionsDir.Add(userId.ToLower(), ticket);
                    }

                    if (AbstractController.m_instance != null && AbstractController.m_instance.User != null)
                    {
                        AbstractController.m_instance.User.StartAnalytics();
                    }

                    // Same capture as SaveCurrentContext, so that GetIAMRefreshToken can rebind
                    // this session later.
                    if (Context.currentContext != null) 
                    {
                        currentSession = Context.currentContext.ClientSession;
                        currentProxy = Context.currentContext.Proxy;
                    }
                }

                return returnValue;
            }

            ILCLogging.HandleLogging("Login complete", LogMessageType.Debug, LogMessagePriority.Low);

            return returnValue;
        }

        /// <summary>
        /// Binds a new Context from the saved session and proxy and the controller's current user.
        /// Nothing happens unless all three are present, so SaveCurrentContext or a successful
        /// LoginMELTEVELHack must have run first.
        /// </summary>
        public static void SetCurrentContext()
        {
            IUser user = null;
            if (AbstractController.m_instance != null && AbstractController.m_instance.User != null)
            {
                user = AbstractController.m_instance.User;
            }
            if (user != null && currentSession!= null && currentProxy!=null)
            {
                new Context(currentSession, user as Lanvivio.Platform.ObjectImpl.User, currentProxy).bind();
            }
        }

        /// <summary>
        /// This method will be called by MELTEVEL only to login the user in , for all the other 
        /// projects this method will not be called. 
        /// Need to consider the initializestaticclientmanager (localplatfrom) since user enters the password while logging into MELTEVEL Admin Settings manager.
        /// Login to the platfrom happens as part of this method.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="localPlatform"></param>
        /// <returns></returns>
        public static string ReLoginMELTEVELHack(string userId, string password, bool localPlatform)
        {
            // Password relogin for the same callers as LoginMELTEVELHack. It uses the in-process
            // initializer with its default non-SSO setting, which builds an X5Communicator session
            // manager, and stores an empty string in the session map on an online login.
            ILCLogging.HandleLogging("Login begin", LogMessageType.Debug, LogMessagePriority.Low);

            string returnValue;
            Credential credential = new Credential();

            credential.RememberMe = true;
            credential.Password = password;
            credential.Email = userId;
            credential.Ticket = "";

            if (CommonUtilities.UseDeviceIdForLogin())
            {
                credential.PlatformType = PlatformSetup.LOGIN_PLATFORM_TYPE;
                credential.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            if (localPlatform)
            {
                initializeStaticClientManangerMELTEVELHack();
            }
            else
            {
                initializeClientMananger();
            }

            if (activeSessionsDir.ContainsKey(userId.ToLower()))
            {
                returnValue = m_loginObj.DoLogin(credential, true);
                activeSessionsDir.Remove(userId.ToLower());
            }
            else
            {
                returnValue = m_loginObj.DoLogin(credential, false);
            }

            IUser u = ((ClientManager)AbstractController.m_instance).GetUser;

            if (u != null)
            {
                if (u.NetWorkStatus == NetWorkStatus.Offline)
                {
                    returnValue = Lanvivio.Common.ILResources.ILResources.GetString("GARRORIX_SvcNetOffline");
                }
                else if (!string.IsNullOrEmpty(userId))
                {
                    if (AbstractController.m_instance != null && AbstractController.m_instance.User != null)
                    {
                        AbstractController.m_instance.User.StartAnalytics();
                    }

                    if (!activeSessionsDir.ContainsKey(userId.ToLower()))
                    {
                        activeSessionsDir.Add(userId.ToLower(), string.Empty);
                    }
                }

                return returnValue;
            }

            ILCLogging.HandleLogging("Login complete", LogMessageType.Debug, LogMessagePriority.Low);

            return returnValue;
        }

        /// <summary>
        /// Unlike initializeClientMananger, this replaces the login object and the controller
        /// unconditionally, after reading the port file.
        /// </summary>
        private static void initializeClientManangerMELTEVELHack()
        {
            m_loginObj = new LoginAuthenticate();

            retrieveCurrentPortNumber();
            AbstractController.m_instance = new ClientManager(new DirtyObjectsRenderer(),
                                                              m_loginObj);
        }


        /// <summary>
        /// Builds the in-process controller only when none exists. isSSO true selects an
        /// ARCCommunicator session manager and false an X5Communicator one; the communicators given
        /// to SynchronizationManager are the same either way.
        /// </summary>
        private static void initializeStaticClientManangerMELTEVELHack(bool isSSO = false)
        {
            if (m_loginObj == null)
            {
                m_loginObj = new LoginAuthenticate();
            }

            if (AbstractController.m_instance == null)
            {

                SynchronizationManager.Instance.SetArcCommunicator(new ARCCommunicator());
                SynchronizationManager.Instance.setLoginCommunicator(new X5Communicator());

                DirtyObjectsRenderer dirtyObjectsRenderer = new DirtyObjectsRenderer();
                SessionManager sessionManager;
                if (isSSO)
                {
                    sessionManager = new SessionManager(typeof(ARCCommunicator));
                }
                else
                {
                    sessionManager = new SessionManager(typeof(X5Communicator));
                }

                AbstractController.m_instance = new ClientManager(dirtyObjectsRenderer, m_loginObj, sessionManager);

                (AbstractController.m_instance as ClientManager).SetClientType(ClientType.IL_Personal);
            }
        }
        

    }
}
