/*
 * Carries the per-user session, workspace and limit operations and routes actions to them.
 * addSessionAndLimitHandlers binds each action type to a private handler, which casts the action,
 * unpacks its fields and calls the matching public method, so the same work is reachable directly
 * or through action dispatch. The two size properties are the state the limit checks read;
 * GetWorkspaces reads and replaces the user's workspaceList. Most work is passed on to the shared
 * SynchronizationManager instance, a workspace, a distribution or the file split communicator.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl
{
    public partial class User : AbstractBusinessObject, IUser
    {
        /// <summary>
        /// Largest file in bytes the user may upload, and the largest for a DCN exchange. Zero or
        /// less means no limit.
        /// </summary>
        public long MaxSupportedLargeFileSize { get; set; }

        /// <summary>
        /// Read by CheckFilesExceedsMaxLimit in place of MaxSupportedLargeFileSize whenever isDCN
        /// is true.
        /// </summary>
        public long DcnMaxSupportedLargeFileSize { get; set; }

        /// <summary>
        /// Each handler returns object, so bool, long and Response results are boxed, and handlers
        /// for void methods return null.
        /// </summary>
        private void addSessionAndLimitHandlers()
        {
            addHandler(typeof(UserActionAcceptCurrentWSAgreement), handleAcceptCurrentWSAgreement);
            addHandler(typeof(UserActionCreateWorkspaceSingle), handleCreateWorkspaceSingle);
            addHandler(typeof(UserActionGetWorkspacesByIds), handleGetWorkspacesById);
            addHandler(typeof(UserActionCheckFileExccedsMaxLimit), handleCheckFileExceedsMaxLimit);
            addHandler(typeof(UserActionCheckFilesExceedsMaxLimit), handleCheckFilesExceedsMaxLimit);
            addHandler(typeof(UserActionGetMaxSupportedFileSize), handleGetMaxSupportedFileSize);
            addHandler(typeof(UserActionGetMaxSupportedDCNFileSize), handleGetMaxSupportedDCNFileSize);
            addHandler(typeof(UserActionSetConnectionLimit), handleSetConnectionLimit);
            addHandler(typeof(UserActionSessionAliveCall), handleSessionAliveCall);
            addHandler(typeof(UserActionGetFileSplitEmptyDB), handleGetFileSplitEmptyDB);
            addHandler(typeof(UserActionProcessSyncJob), handleProcessSyncJob);
            addHandler(typeof(UserActionStartDistribution), handleStartDistribution);
            addHandler(typeof(UserActionGetSystemCodesList), handleGetSystemCodesList);
            addHandler(typeof(UserActionGetSystemCodesLookups), handleGetSystemCodesLookup);
            addHandler(typeof(UserActionSetDomainExclusion), handleSetDomainExclusion);
            addHandler(typeof(UserActionSetRoleExclusion), handleSetRoleExclusion);
        }

        /// <summary>
        /// Accepts the current agreement of the workspace with the given id. The result is always
        /// false; a failure is only logged.
        /// </summary>
        public bool AcceptCurrentWorkspaceAgreement(string workspaceId)
        {
            try
            {
                // A null or empty id skips the lookup entirely.
                if (!string.IsNullOrEmpty(workspaceId))
                {
                    // If the found workspace is not an AbstractWorkspace, the cast below yields
                    // null, and the exception that follows is caught and logged like any other
                    // failure.
                    IWorkspace workspace = GetWorkspaceById(workspaceId);
                    if (workspace != null)
                    {
                        (workspace as AbstractWorkspace).ExplicitAcceptWorkspaceAgreement();
                    }
                }
            }
            catch (Exception x)
            {
                // The exception is logged and not rethrown, so the caller cannot tell a failure
                // from a success.
                ILCException.HandleException(x);
            }
            return false;
        }

        public IWorkspace CreateWorkspaceSingle(string templateId, string workspaceName, string hostName)
        {
            // Passes the arguments through unchanged; the single-workspace name adds no extra
            // step.
            return CreateWorkspace(templateId, workspaceName, hostName);
        }

        /// <summary>
        /// Loads the given workspaces and adds the ones not yet held to the user's list; each new
        /// one goes online under a new region.
        /// </summary>
        public IWorkspace[] GetWorkspaces(string[] workspaceIds, bool onlyDocCreateRight)
        {
            // Starts from a copy of the workspaces already held, so newly loaded ones are appended
            // rather than replacing them.
            List<AbstractWorkspace> existingWorkspaceList = new List<AbstractWorkspace>();
            if (this.workspaceList != null)
            {
                foreach (IWorkspace workspace in this.workspaceList)
                {
                    existingWorkspaceList.Add(workspace as AbstractWorkspace);
                }
            }
            // The manager loads the requested ids for this user, with onlyDocCreateRight passed on
            // as given.
            AbstractWorkspace[] workspaces = SynchronizationManager.Instance.GetWorkspaces(this, workspaceIds, onlyDocCreateRight);
            if (workspaces != null)
            {
                ObjectRegistry objectRegistry = ObjectRegistry.getInstance();
                foreach (AbstractWorkspace ws in workspaces)
                {
                    // Matching is by workspace id, so a workspace already held is neither brought
                    // online nor registered again. An id repeated in the loaded array is skipped
                    // after its first copy has been added.
                    if (ws != null && existingWorkspaceList.Find(x => x.getWorkSpaceID() == ws.getWorkSpaceID()) == null)
                    {
                        // Brought online before it is registered. Each added workspace takes its
                        // own NextRegionId value.
                        ws.online();
                        ws.register(objectRegistry.NextRegionId);
                        existingWorkspaceList.Add(ws);
                    }
                }
            }
            // When nothing was held and nothing was loaded, workspaceList is left as it was and
            // may still be null.
            if (existingWorkspaceList.Count > 0)
            {
                workspaceList = existingWorkspaceList.ToArray();
            }
            // Returns every held workspace, not just the requested ones. Example: holding A and B
            // and asking for B and C returns A, B and C, and only C goes online.
            return workspaceList;
        }

        /// <summary>
        /// True when the file exists and is larger than the limit that applies (the DCN limit when
        /// isDCN is set).
        /// </summary>
        public bool CheckFileExceedsMaxLimit(string filePath, bool isDCN)
        {
            // Reuses the list check with a one-item array. A null or empty path is skipped there,
            // so the result is false.
            string[] exceeding = CheckFilesExceedsMaxLimit(new string[] { filePath }, isDCN);
            return exceeding.Length > 0;
        }

        /// <summary>
        /// The existing files larger than the limit that applies; empty when there is no limit.
        /// </summary>
        public string[] CheckFilesExceedsMaxLimit(string[] files, bool isDCN)
        {
            List<string> invalidFiles = new List<string>();
            try
            {
                // The limit that applies is chosen once for the whole batch.
                long maxSupportedLargeFileSize = isDCN ? this.DcnMaxSupportedLargeFileSize : this.MaxSupportedLargeFileSize;
                // A null array or a limit of zero or less returns an empty array without touching
                // the file system.
                if (files != null && maxSupportedLargeFileSize > 0)
                {
                    foreach (string item in files)
                    {
                        // Empty entries and paths that do not exist are never reported. The
                        // LongPaths types are used in place of System.IO for both checks.
                        if (!string.IsNullOrEmpty(item) && Lanvivio.Common.Utilities.LongPaths.File.Exists(item))
                        {
                            Lanvivio.Common.Utilities.LongPaths.FileInfo file = new Lanvivio.Common.Utilities.LongPaths.FileInfo(item);
                            // The comparison is strict. With a limit of 100, a file of 100 bytes
                            // passes and one of 101 bytes is reported.
                            if (file.Exists && file.Length > maxSupportedLargeFileSize)
                            {
                                invalidFiles.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, files collected before the failure are still returned; the rest
                // go unchecked.
                ILCException.HandleException(ex);
            }
            return invalidFiles.ToArray();
        }

        public long GetMaxSupportedFileSize()
        {
            return this.MaxSupportedLargeFileSize;
        }

        public long GetMaxSupportedDCNFileSize()
        {
            return this.DcnMaxSupportedLargeFileSize;
        }

        public void SetConnectionLimit(int limit)
        {
            // The limit is set on the shared SynchronizationManager instance, not on this user
            // object.
            SynchronizationManager.Instance.SetConnectionLimit(limit);
        }

        /// <summary>
        /// Keeps the server session alive by asking for the session token.
        /// </summary>
        public void SessionAliveCall()
        {
            try
            {
                // The returned token is discarded; only the call to the server matters.
                SynchronizationManager.Instance.GetSessionToken();
            }
            catch (Exception x)
            {
                // A failed keep-alive is logged and not thrown, so callers never see it.
                ILCException.HandleException(x);
            }
        }

        public void CreateDistributionsDB()
        {
            IFileSplitCommunicator currentCommunicator = GetFileSplitCommunicator();
            // When no communicator is available, nothing is created and no error is raised.
            if (currentCommunicator != null)
            {
                currentCommunicator.CreateDistributionsDB();
            }
        }

        public bool ProcessSyncJob(long syncJobId, AsyncLoggingToFile asyncLoggingToFile, List<string> logEntries)
        {
            // The logging sink and the log entry list are passed through for the manager to use;
            // its result is returned unchanged.
            return SynchronizationManager.Instance.ProcessSyncJob(syncJobId, asyncLoggingToFile, logEntries);
        }

        /// <summary>
        /// Starts the execution of the distribution.
        /// </summary>
        public Response StartDistribution(IDistribution distribution)
        {
            if (distribution == null)
            {
                return Response.Failure;
            }
            // Success depends only on Execute returning a non-null value; what that value holds is
            // not examined.
            return distribution.Execute() != null ? Response.Success : Response.Failure;
        }

        /// <summary>
        /// Starts the roll back of the distribution.
        /// </summary>
        public Response RollBackDistribution(IDistribution distribution)
        {
            if (distribution == null)
            {
                return Response.Failure;
            }
            // As with starting, any non-null result from RollBack counts as success.
            return distribution.RollBack() != null ? Response.Success : Response.Failure;
        }

        /// <summary>
        /// The kinds of system codes that can be looked up.
        /// </summary>
        public List<string> GetSystemCodesList()
        {
            // Enum.GetNames gives one string per member name, ordered by the members' underlying
            // values. A new list is built on every call.
            return new List<string>(Enum.GetNames(typeof(SystemCodesLookupsType)));
        }

        /// <summary>
        /// Exports the system codes of the given kind and returns the path of the file written.
        /// </summary>
        public string GetSystemCodesLookup(SystemCodesLookupsType sysCodesLookupsType)
        {
            // The export format is always TSV, and the last two arguments are always passed as
            // null.
            return ExportSystemCodes(sysCodesLookupsType, ReportFormat.TSV, null, null);
        }

        private object handleAcceptCurrentWSAgreement(AbstractAction baseAction)
        {
            UserActionAcceptCurrentWSAgreement action = baseAction as UserActionAcceptCurrentWSAgreement;
            // An action of another type returns a boxed false instead of calling the method. This
            // is the only handler here that checks its cast.
            return (action != null) ? AcceptCurrentWorkspaceAgreement(action.WorkspaceId) : false;
        }

        private object handleCreateWorkspaceSingle(AbstractAction baseAction)
        {
            UserActionCreateWorkspaceSingle action = baseAction as UserActionCreateWorkspaceSingle;
            return CreateWorkspaceSingle(action.TemplateId, action.WorkspaceName, action.HostName);
        }

        private object handleGetWorkspacesById(AbstractAction baseAction)
        {
            UserActionGetWorkspacesByIds action = baseAction as UserActionGetWorkspacesByIds;
            // The returned array is the user's whole workspace list, as GetWorkspaces builds it.
            return GetWorkspaces(action.WorkspaceIds, action.OnlyDocCreateRight);
        }

        private object handleCheckFileExceedsMaxLimit(AbstractAction baseAction)
        {
            UserActionCheckFileExccedsMaxLimit action = baseAction as UserActionCheckFileExccedsMaxLimit;
            // The action's IsDCN flag selects which limit the check compares against.
            return CheckFileExceedsMaxLimit(action.File, action.IsDCN);
        }

        private object handleCheckFilesExceedsMaxLimit(AbstractAction baseAction)
        {
            UserActionCheckFilesExceedsMaxLimit action = baseAction as UserActionCheckFilesExceedsMaxLimit;
            return CheckFilesExceedsMaxLimit(action.Files, action.IsDCN);
        }

        private object handleGetMaxSupportedFileSize(AbstractAction baseAction)
        {
            return GetMaxSupportedFileSize();
        }

        private object handleGetMaxSupportedDCNFileSize(AbstractAction baseAction)
        {
            return GetMaxSupportedDCNFileSize();
        }

        private object handleSetConnectionLimit(AbstractAction baseAction)
        {
            // The limit is applied to the shared manager, and the handler returns null because the
            // method has no result.
            SetConnectionLimit((baseAction as UserActionSetConnectionLimit).Limit);
            return null;
        }

        private object handleSessionAliveCall(AbstractAction baseAction)
        {
            SessionAliveCall();
            return null;
        }

        private object handleGetFileSplitEmptyDB(AbstractAction baseAction)
        {
            // Despite the action's name, nothing is returned; the database is created through the
            // communicator when one exists.
            CreateDistributionsDB();
            return null;
        }

        private object handleProcessSyncJob(AbstractAction baseAction)
        {
            UserActionProcessSyncJob action = baseAction as UserActionProcessSyncJob;
            return ProcessSyncJob(action.SyncJobId, action.AsyncLoggingToFile, action.LogEntries);
        }

        private object handleStartDistribution(AbstractAction baseAction)
        {
            // The Response value is boxed as the handler's result.
            return StartDistribution((baseAction as UserActionStartDistribution).Distribution);
        }

        private object handleGetSystemCodesList(AbstractAction baseAction)
        {
            return GetSystemCodesList();
        }

        private object handleGetSystemCodesLookup(AbstractAction baseAction)
        {
            // Returns the path of the exported TSV file for the requested lookup kind.
            return GetSystemCodesLookup((baseAction as UserActionGetSystemCodesLookups).SysCodesLookupsType);
        }

        private object handleSetDomainExclusion(AbstractAction baseAction)
        {
            // Passes the action's Domains to SetDomainExclusion and returns null.
            SetDomainExclusion((baseAction as UserActionSetDomainExclusion).Domains);
            return null;
        }

        private object handleSetRoleExclusion(AbstractAction baseAction)
        {
            // Passes the action's Roles to SetRoleExclusion and returns null.
            SetRoleExclusion((baseAction as UserActionSetRoleExclusion).Roles);
            return null;
        }
    }
}
