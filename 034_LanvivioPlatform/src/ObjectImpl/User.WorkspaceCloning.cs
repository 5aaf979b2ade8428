/*
 * Covers the user's workspace cloning, transactional action tracking, keep-alive refresh sessions,
 * download-domain handling and copy-document reporting. Most data is read through
 * getWorkspaceList, GetWorkspaceTemplates and SynchronizationManager.Instance, and most methods
 * report their outcome as a WSBResponse or Response. Shared state ties the calls together:
 * StartTransactionalActions must run before PushNextTransactionalAction records anything, and
 * Commit or Cancel then empties that stack. Refresh sessions live in refreshSessionPool under
 * their GUID, guarded by thisLock, until StopRefreshSession removes them. dealGroup stays cached
 * until RemoveDealGroupFromCache clears it.
 */
#pragma warning disable 1591

#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Courier;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common.BusinessObject.Action;
#endregion

namespace Lanvivio.Platform.ObjectImpl
{
	public partial class User : AbstractBusinessObject, IUser, IDisposable
	{
        /// <summary>
        /// Collects ARC-enabled workspaces that have an empty ILSourceuri, belong to one of the
        /// user's templates and give the current user a cloneable role. Every template is checked
        /// against every workspace, so a workspace is added once for each template whose ID it
        /// matches. The result is never null; when nothing qualifies, an empty array is returned.
        /// </summary>
        public IWorkspace[] GetCloneableWorkspaces()
		{
			List<AbstractWorkspace> cloneableWorkspaces = new List<AbstractWorkspace>();
			IWorkspace[] workspaceList = getWorkspaceList();
			IWorkspaceTemplate[] workspaceTemplates = GetWorkspaceTemplates();

			if (workspaceList != null && workspaceTemplates != null)
			{
				foreach (WorkspaceTemplate template in workspaceTemplates)
				{
					foreach (AbstractWorkspace workSpace in workspaceList)
					{
						if (workSpace.ArcEnabled)
						{
                            if (String.IsNullOrEmpty(workSpace.ILSourceuri))
                            {
                                // Loads the workspace data before the template ID and role are
                                // read, because both checks below depend on those values.
                                workSpace.Load5xWorksapceData();
                                // Asks the communicator for the current user's role only when none
                                // is known yet, so workspaces whose role is already set make no
                                // extra call.
                                if (workSpace.WorkspaceUserRole == WorkspaceUserRoleType.UNKNOWN)
                                {
                                    workSpace.getCommunicator().GetLoginUserRole(workSpace, Context.currentContext.User.GetUserId());
                                }
                                if (workSpace.WorkspaceTemplateId.Equals(template.WorkspaceTemplateId))
                                {
                                    // Only NormalUser, ADMINISTRATOR and SecuredWorkspaceAdmin
                                    // count as cloneable roles; any other role, including one
                                    // still UNKNOWN after the lookup, excludes the workspace.
                                    if (workSpace.WorkspaceUserRole == WorkspaceUserRoleType.NormalUser || workSpace.WorkspaceUserRole == WorkspaceUserRoleType.ADMINISTRATOR || workSpace.WorkspaceUserRole == WorkspaceUserRoleType.SecuredWorkspaceAdmin)
                                    {
                                        cloneableWorkspaces.Add(workSpace);
                                    }
                                }
                            }
						}
					}
				}
			}

			AbstractWorkspace[] arrCloneableWorkspaces = cloneableWorkspaces.ToArray();
			if (arrCloneableWorkspaces.Length > 0)
				Array.Sort(arrCloneableWorkspaces, delegate(AbstractWorkspace t1, AbstractWorkspace t2) { return t1.getName().CompareTo(t2.getName()); });
			return arrCloneableWorkspaces;
		}

		/// <summary>
		/// Cancels Cloning of all workspaces whose CloningStatus is InProgress.
		/// </summary>
		public WSBResponse CancelCloningWorkspace()
		{
			// Cancellation is delegated to each workspace, which decides for itself whether it has
			// a clone in progress.
			AbstractWorkspace[] workspaceList = getWorkspaceList() as AbstractWorkspace[];
			WSBResponse response = new WSBResponse();
			// Success is set before the loop and never changed, so the response does not reflect
			// what the individual workspaces did.
			response.MainResponse = Response.Success;
			foreach (AbstractWorkspace workspace in workspaceList)
			{
				workspace.CancelCloningWorkspace();
			}
			return response;
		}

        /// <summary>
        /// Validates the source workspace's clone template and the user's role, records analytics,
        /// clones the workspace, saves the copy and appends it to the workspaceList field. Only
        /// PermissionException is turned into a failure response; any other exception leaves the
        /// method.
        /// </summary>
        public WSBResponse CloneWorkspace(IWorkspace workspace, Common.BusinessObject.Workspace.WorkspaceDetails workspaceDetails)
        {
            WSBResponse response = new WSBResponse();
            try
            {
                Boolean bIsClonedDynamicTemplate = false;
                // The clone is allowed only when the workspace's CloneWorkspaceTemplateId appears
                // among the templates this workspace can be cloned with; a null or empty list
                // leaves the flag false.
                WorkspaceTemplate[] workspaceTemplateList = GetCloneableWorkspaceTemplates(workspace) as WorkspaceTemplate[];
                if (workspaceTemplateList != null && workspaceTemplateList.Length > 0)
                {
                    foreach (WorkspaceTemplate template in workspaceTemplateList)
                    {
                        if (template.WorkspaceTemplateId == (workspace as AbstractWorkspace).CloneWorkspaceTemplateId)
                        {
                            bIsClonedDynamicTemplate = true;
                            break;
                        }
                    }
                }

                // CanUserCreate Exchange Check Validation
                (workspace as AbstractWorkspace).getCommunicator().GetLoginUserRole((workspace as AbstractWorkspace), Context.currentContext.User.getUserID());

                // Read with && binding tighter than ||: the clone fails when the template was not
                // found, or when the role is none of ADMINISTRATOR, SecuredWorkspaceAdmin and
                // NormalUser. For example, a found template with role ADMINISTRATOR makes the
                // first role test false and passes. Both failures return the same
                // "Clone_WS_Template_Deleted" code.
                if (!bIsClonedDynamicTemplate || (((workspace as AbstractWorkspace).WorkspaceUserRole != WorkspaceUserRoleType.ADMINISTRATOR) && (workspace as AbstractWorkspace).WorkspaceUserRole != WorkspaceUserRoleType.SecuredWorkspaceAdmin) &&
                    ((workspace as AbstractWorkspace).WorkspaceUserRole != WorkspaceUserRoleType.NormalUser))
                {
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = "Clone_WS_Template_Deleted";
                    return response;
                }
                // The `as` cast yields null if the options are of another type. The null check
                // below then skips the option loop, and null is passed on to CloneExchange.
                WorkspaceClone.WorkspaceCloningOptions cloningOptions = workspace.GetApplicableCloningOptions() as WorkspaceClone.WorkspaceCloningOptions;

                // Base analytics properties for the copy event; the loop below adds one entry for
                // each partially selected option.
                Dictionary<string, object> analyticsMap = new Dictionary<string, object>() 
                {                                                                   
                    {"Feature", "Copy Exchange"},
                    {"Source Exchange ID", workspace.getWorkSpaceID()},
                    {"Template ID", (workspace as AbstractWorkspace).CloneWorkspaceTemplateId} 
                };

                if (cloningOptions != null && cloningOptions.WorkspaceCloningOptionList != null && cloningOptions.WorkspaceCloningOptionList.Count > 0)
                {
                    foreach (Common.BusinessObject.Workspace.WorkspaceCloningOption option in cloningOptions.WorkspaceCloningOptionList)
                    {
                        // Only Partial selections are recorded, keyed by the localized option
                        // name. If two such options resolve to the same resource string,
                        // Dictionary.Add throws ArgumentException, which the PermissionException
                        // handler does not catch.
                        if (option.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Partial)
                        {
                            string optionKey = ILResources.GetString("WorkspaceCloningOptionType_" + option.CloningOptionType.ToString());
                            analyticsMap.Add(optionKey, true);
                        }
                    }
                }

                TrackAnalytics(AnalyticsEventType_DALVIRIA.CopyExchange, analyticsMap);

                // The clone is flagged as a cloned exchange before UpdateWorkspace runs, so the
                // saved copy carries that flag. The save result becomes the method's response.
                AbstractWorkspace newWorkspace = (workspace as AbstractWorkspace).CloneExchange(cloningOptions, workspaceDetails);
                newWorkspace.IsExchangeCloned = true;

                response.MainResponse = newWorkspace.UpdateWorkspace();

                // Rebuilds the workspaceList field as a new array, with the clone appended at the
                // end, because arrays cannot grow in place; a null field yields an array that
                // holds only the clone.
                List<AbstractWorkspace> newList = new List<AbstractWorkspace>();
                if (workspaceList != null)
                {
                    foreach (AbstractWorkspace aWorkspace in workspaceList)
                    {
                        newList.Add(aWorkspace);
                    }
                }
                newList.Add(newWorkspace);
                workspaceList = newList.ToArray();
            }
            catch (PermissionException pe)
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = pe.ErrorCode;
                ILCException.HandleException(pe);
            }

            return response;
        }

        /// <summary>
        /// Returns null for workspaces that are not ARC-enabled; for others it creates a fresh
        /// instance and copies the listed source properties onto it.
        /// </summary>
        public IWorkspace GetNewWorkspaceCopy(IWorkspace workspace)
        {
            AbstractWorkspace newWorkspace = null;
            if (workspace.ArcEnabled)
            {
                // The assembly path and class name come from the "ArcWorkspaceAssembly" and
                // "ArcWorkspaceClassName" configuration values. A missing file or a wrong type
                // makes this throw, and the method does not catch it.
                newWorkspace = (AbstractWorkspace)Assembly.Load(AssemblyName.GetAssemblyName(BusinessConfiguration.GetConfigurationValue("ArcWorkspaceAssembly"))).CreateInstance(BusinessConfiguration.GetConfigurationValue("ArcWorkspaceClassName"));
                // FreezeIndex(true) is called before any properties are copied onto the new
                // instance.
                newWorkspace.FreezeIndex(true);
                newWorkspace.ILArcEnabled = (workspace as AbstractWorkspace).ArcEnabled;
                newWorkspace.ArcEnabled = (workspace as AbstractWorkspace).ArcEnabled;
                newWorkspace.ILname = (workspace as AbstractWorkspace).ILname;
                newWorkspace.ILuri = (workspace as AbstractWorkspace).ILuri;
                newWorkspace.ILhost = (workspace as AbstractWorkspace).ILhost;
                newWorkspace.IsCusipEnabled = (workspace as AbstractWorkspace).IsCusipEnabled;
                newWorkspace.IndustryTemplateId = (workspace as AbstractWorkspace).IndustryTemplateId;
                newWorkspace.CusipId = (workspace as AbstractWorkspace).CusipId;
                newWorkspace.ILLastUpdatedDate = (workspace as AbstractWorkspace).ILLastUpdatedDate;
                newWorkspace.IsSecuredWorkspace = (workspace as AbstractWorkspace).IsSecuredWorkspace;
                newWorkspace.IsHTMLViewEnabledWorkspace = (workspace as AbstractWorkspace).IsHTMLViewEnabledWorkspace;
                newWorkspace.IsHTMLViewEnabledSecuredWorkspace = (workspace as AbstractWorkspace).IsHTMLViewEnabledSecuredWorkspace;
                // The copy is brought online and then registered under the next region ID the
                // object registry hands out.
                newWorkspace.online();
                newWorkspace.register(ObjectRegistry.getInstance().NextRegionId);
            }
            return newWorkspace;
        }

        #region Transactional Action Related
        /// <summary>
        /// Opens a new transaction: the flag enables pushes, and clearing the stack drops anything
        /// left from an earlier unfinished run. The initial Failure is always overwritten, so the
        /// result is always Success.
        /// </summary>
        public WSBResponse StartTransactionalActions()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            this.isTransactionalActionsStarted = true;
            this.transactionalActionsStack.Clear();
            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Undoes recorded actions in LIFO order, so the most recent action is reversed first. Each
        /// action is reversed by its acting object and then released, and the stack ends empty.
        /// </summary>
        public WSBResponse CancelTransactionalActions()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (this.transactionalActionsStack != null && this.transactionalActionsStack.Count > 0)
            {
                while (this.transactionalActionsStack.Count > 0)
                {
                    ITransactionalAction transaction = this.transactionalActionsStack.Pop();
                    if (transaction != null && transaction.ActingObject != null)
                    {
                        (transaction.ActingObject as AbstractBusinessObject).OnReverseAction(transaction);
                    }
                    // OnRelease runs for every popped entry, including those whose ActingObject is
                    // null and so were not reversed.
                    transaction.OnRelease();
                }
            }
            this.isTransactionalActionsStarted = false;
            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Ends the transaction. If undo/redo is enabled and every recorded action is undoable, the
        /// whole batch becomes one undo entry. Otherwise the undo and redo stacks are cleared,
        /// because a non-undoable change would break earlier history.
        /// </summary>
        public WSBResponse CommitTransactionalActions()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (UndoRedoManager.Instance.IsUndoRedoEnabled() && UndoRedoManager.Instance.AreAllTransactionalActionsUndoable(this.transactionalActionsStack))
            {
                UndoableTransactionalActionStack toBeUndoneActionStack = new UndoableTransactionalActionStack(); //represents the set of transactions that need to be undone
                toBeUndoneActionStack.ActingObject = this;
                // Stack.ToArray lists the top first, and the Stack constructor pushes items in
                // enumeration order, so the array is reversed to keep the original order. Example:
                // pushed A, B, C; ToArray gives C, B, A; reversed gives A, B, C; the new stack has
                // C on top again.
                ITransactionalAction[] oneLotOfTransactions = this.transactionalActionsStack.ToArray();
                Array.Reverse(oneLotOfTransactions);
                toBeUndoneActionStack.TransactionalActionsStack = new Stack<ITransactionalAction>(oneLotOfTransactions);
                UndoRedoManager.Instance.AddToUndoStack(toBeUndoneActionStack);
            }
            else
            {
                UndoRedoManager.Instance.ClearUndoRedoStacks();
            }
            // The stack is cleared in both branches, so a commit never leaves actions behind for a
            // later Cancel.
            this.transactionalActionsStack.Clear();
            this.isTransactionalActionsStarted = false;
            response.MainResponse = Response.Success;
            return response;
        }
        internal void PopLastTransactionalAction()
        {
            // Drops the most recent action without reversing or releasing it; nothing happens
            // outside a transaction or when the stack is empty.
            if (this.IsTransactionalActionsStarted && this.transactionalActionsStack.Count > 0)
            {
                this.transactionalActionsStack.Pop();
            }
        }

        internal void PushNextTransactionalAction(AbstractAction action)
        {
            // Records the action only while a transaction is open and only if it implements
            // ITransactionalAction; other actions are ignored silently.
            if (this.isTransactionalActionsStarted && this.transactionalActionsStack != null && action is ITransactionalAction)
            {
                this.transactionalActionsStack.Push(action as ITransactionalAction);
            }
        }

        #endregion
        
        #region IDisposable Members
        public void Dispose(bool disposing)
		{
            // Only the flag is set, so a second call returns early and the method releases no
            // resources.
            if (isDisposed)
                return;

            isDisposed = true;
		}

		public void Dispose()
		{
			// GC.SuppressFinalize tells the runtime that no finalizer needs to run for this object
			// once Dispose has been called.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
        #endregion
        #region Public APIs


        //expose method
        public string StartRefreshSession()
        {
            // An empty GUID is returned when there is no current context, or when an exception
            // occurs before the session starts.
            string GUID = "";
            int refreshInterval = 0;

            // Holding the same lock as StopRefreshSession keeps the sessionTimeout cache and the
            // session pool consistent when several threads call these methods.
            lock (thisLock)
            {
                try
                {
                    // Get the session expiry
                    if (!sessionTimeout.HasValue)
                    {
                        // The timeout is fetched once and reused for every later session of this
                        // user.
                        sessionTimeout = SynchronizationManager.Instance.GetSessionTimeout();
                    }
                    // The timeout's value is handed to KeepSessionAlive unchanged as its refresh
                    // interval.
                    refreshInterval = (int)sessionTimeout;

                    if (Context.currentContext != null)
                    {
                        // Create a new KeepSessionAlive object based on the current Context
                        KeepSessionAlive session = new KeepSessionAlive(this, Context.currentContext.ClientSession, Context.currentContext.Proxy);

                        // Start Thread
                        GUID = session.StartRefreshSession(refreshInterval);

                        // Cache the session - since we will need to kill it once we stop
                        if (refreshSessionPool == null)
                        {
                            refreshSessionPool = new Dictionary<string, KeepSessionAlive>();
                        }

                        // A GUID that is already in the pool is not added again, so the session
                        // stored first stays the one that StopRefreshSession will stop.
                        if (!refreshSessionPool.ContainsKey(GUID))
                            refreshSessionPool.Add(GUID, session);
                    }

                }
                catch (System.Exception e)
                {
                    // Any exception is handled here and not rethrown; if it happens after the
                    // session has started, its GUID is still returned even though the session may
                    // not be in the pool.
                    ILCException.HandleException(e);
                }
            }
            return GUID;
        }

        //expose method
        public void StopRefreshSession(string GUID)
        {
            // A null or empty GUID, or one that is not in the pool, is ignored; a known GUID has
            // its session stopped and then removed from the pool.
            lock (thisLock)
            {
                // Stop the session thread and also remove from the cache
                try
                {
                    // GUID supplied and we have that GUI in the cache we look it up and kill it 
                    if (!string.IsNullOrEmpty(GUID) && refreshSessionPool != null)
                        // Kill only the requested GUID
                        if (refreshSessionPool.Count > 0 && refreshSessionPool.ContainsKey(GUID))
                        {
                            KeepSessionAlive session = refreshSessionPool[GUID];

                            if (session != null)
                                session.StopRefreshSession();

                            refreshSessionPool.Remove(GUID);
                        }
                }
                catch (System.Exception er)
                {
                    ILCException.HandleException(er);
                }
            }
        }

		public BusinessGroup[] GetAllBusinessGroups()
		{
			return SynchronizationManager.Instance.GetAllBusinessGroups();
		}

        /// <summary>
        /// method to processCourierAccount
        /// </summary>
        /// <param name="account">account</param>
        /// <returns>account</returns>
        public CourierExchangeAccount ProcessCourierAccount(CourierExchangeAccount account)
		{
            return SynchronizationManager.Instance.ProcessCourierAccount(account);
		}

		public CourierExchangeAccount[] GetCourierAccounts()
		{
			return SynchronizationManager.Instance.GetCourierAccounts();
		}

		public CourierPolicy[] GetCourierPolicy()
		{
			return SynchronizationManager.Instance.GetCourierPolicy();
		}

        /// <summary>
        /// method to GetDealGroup
        /// </summary>
        /// <returns>IDealGroup</returns>
        public IDealGroup GetDealGroup()
		{
            // Fetched once and cached until RemoveDealGroupFromCache clears it.
            if(dealGroup == null)
            {
                dealGroup = SynchronizationManager.Instance.GetDealGroup();
            }
            return dealGroup;
		}

        /// <summary>
        /// method to GetDealGroupForLightStreamer
        /// </summary>
        /// <returns>IDealGroup</returns>
        public IDealGroup GetDealGroupForLightStreamer()
        {
            // Unlike GetDealGroup, this fetches a new deal group on every call and leaves the
            // cache alone.
            return SynchronizationManager.Instance.GetDealGroup();
        }

        public string LightStreamerConnect()
        {
            return SynchronizationManager.Instance.LSConnectSubscribe();
        }

        /// <summary>
        /// method to RemoveDealGroupFromCache
        /// </summary>
        /// <returns>Response</returns>
        public Response RemoveDealGroupFromCache()
        {
            // Clears the cached group's own cache before dropping the reference, and also resets
            // dealGroupDMSUsers. Always reports Success, even when nothing was cached.
            if (dealGroup != null)
            {
                (dealGroup as DealGroup).ClearCache();
                dealGroup = null;
            }
            dealGroupDMSUsers = null;
            return Response.Success;
        }

        #region Upload/Download Methods

        /// <summary>
        /// The current client ID is compared to each allowed client ignoring case, for example
        /// "ClientA" matches "clienta". Returns false when the ID or the list is empty.
        /// </summary>
        private bool IsAllowableClientIDForDownload()
        {
            bool clientIdFound = false;

            if (!string.IsNullOrEmpty(ConnectionParameters.GetClientId()) && AllowableDownloadDomainClients != null && AllowableDownloadDomainClients.Count > 0)
            {
                foreach (string client in allowableDownloadDomainClients)
                {
                    if (string.Compare(client, ConnectionParameters.ClientId, true) == 0)
                    {
                        clientIdFound = true;
                        break;
                    }
                }
            }
            return clientIdFound;
        }

        public bool IsDownloadContentRequest(string uri)
        {
            bool response = false;
            // Needs a download domain, an allowed client and a URL list; the URI qualifies when it
            // contains any listed URL fragment, ignoring case.
            if (!string.IsNullOrEmpty(DownloadDomain) && IsAllowableClientIDForDownload() && DownloadURLs != null && DownloadURLs.Count > 0)
            {
                foreach (string url in DownloadURLs)
                {
                    if (uri.ToLower().Contains(url.ToLower()))
                    {
                        response = true;
                        break;
                    }
                }
            }
            return response;
        }

        public string ReformatURIForDownloadDomain(string uri)
        {
            string response = uri;

            // Unlike IsDownloadContentRequest, this does not check the client allow-list, so
            // callers are expected to check that first.
            if (!string.IsNullOrEmpty(DownloadDomain) && DownloadURLs != null && DownloadURLs.Count > 0 && !string.IsNullOrEmpty(ConnectionParameters.ArcHostName))
            {
                foreach (string url in DownloadURLs)
                {
                    // search URL to be changed
                    if (uri.ToLower().Contains(url.ToLower()))
                    {
                        // Every occurrence of the ARC host name is replaced by the download
                        // domain. The replacement is case-sensitive, while the match above ignores
                        // case. Example: with host "arc1" and domain "dl1", ".../arc1/download/x"
                        // becomes ".../dl1/download/x".
                        response = uri.Replace(ConnectionParameters.ArcHostName, DownloadDomain);
                        break;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Ping the Download URL
        /// </summary>
        /// <returns></returns>
        public bool PingDownloadContentURL()
        {
            bool response = true; // default is True as there may be "ILServices" that does not match the "PingDownloadURLFormat" - so we always return TRUE as default as before we were not doing any ping

            if (!string.IsNullOrEmpty(DownloadDomain))
            {
                // The domain is lowercased and used as is when no ping format is configured.
                string pingUrl = DownloadDomain.ToLower();

                string _pingDownloadFormat = BusinessConfiguration.GetConfigurationValue("PingDownloadURLFormat");

                if (!string.IsNullOrEmpty(_pingDownloadFormat))
                {
                    // The format receives the URL scheme as placeholder 0 and the lowercased
                    // domain as placeholder 1.
                    pingUrl = string.Format(_pingDownloadFormat,
                                            ConnectionParameters.UrlScheme,
                                            pingUrl);
                }
                System.Net.WebProxy proxy = null;
                // A proxy is used only when the current context provides one; otherwise null is
                // passed to PingURL.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                response = SynchronizationManager.Instance.PingURL(pingUrl, proxy);
            }

            return response;
        }

        public bool ReportDownloadDomainPingFailure()
        {
            return SynchronizationManager.Instance.ReportDownloadDomainPingFailure();
        }

        public Response PingDownloadDomainAndReportFailure()
        {
            try
            {
                // get user session information from webservice
                SynchronizationManager.Instance.GetSystemSettings();

                // if it failed - report it to service
                if (!PingDownloadContentURL())
                {
                    // The report's own boolean result is ignored; only an exception turns the
                    // outcome into Failure.
                    ReportDownloadDomainPingFailure();
                }
            }
            catch (System.Exception e)
            {
                ILCException.HandleException(e);
                return Response.Failure;
            }

            return Response.Success;
        }

        public Response PingUrlForNetworkCheck()
        {
            Response response = Response.Failure;

           System.Net.WebProxy proxy = null;
           
           if (Context.currentContext != null && Context.currentContext.Proxy != null)
           {
               proxy = Context.currentContext.Proxy.CurrentProxy;
           }

           // The proxy is set on the shared MaintenanceModeUtility instance before the check, so
           // the reachability test uses the current context's proxy, or none.
           MaintenanceModeUtility.Instance.SetProxy(proxy);
           if(!MaintenanceModeUtility.Instance.IsILServicesNotReachable()) 
           {
               response= Response.Success;
           }
            return response;
        }

        /// <summary>
        /// Gets Document List for DownLoad
        /// </summary>
        /// <param name="documentParameterList"></param>
        /// <returns></returns>
        public DocumentInfo[] GetDocumentListForDownLoad(DocumentParameter documentParameterList)
        {
            List<DocumentInfo> documentList = new List<DocumentInfo>();

            // When the user is not online, no request is made and an empty array is returned.
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                documentList = SynchronizationManager.Instance.GetDocumentListForDownLoad(documentParameterList);
            }
          return documentList.ToArray();
        }

        public IJob BulkUpdateWorkspaces(IWorkspace[] workspaceList)
        {
            // Creates the bulk-update job for this user, brings it online, registers it under
            // Id.WorkspaceId, starts it and returns it to the caller.
            UDBulkUpdateWorkspacesJob job = new UDBulkUpdateWorkspacesJob() { User = this, WorkspaceList = workspaceList };
            job.online();
            job.register(Id.WorkspaceId);
            job.Process();
            return job;
        }

        /// <summary>
        /// Updates each workspace in turn and queues the matching sync job after each successful
        /// update. Returns true for any non-empty list, whatever the individual results are, and
        /// false for null or empty input.
        /// </summary>
        internal bool BulkUpdateWorkspacesImpl(IWorkspace[] workspaceList, IJob job)
        {
            bool response = false;
            if (workspaceList != null && workspaceList.Length > 0)
            {
                int counter = 1;
                int total = workspaceList.Length;
                foreach (IWorkspace workspace in workspaceList)
                {
                    if (job != null)
                    {
                        string desc = String.Format(ILResources.GetString("CDW_AddingExchangesToQueue"), counter, total);
                        // Integer division rounds down, so with 3 workspaces the steps report 33,
                        // 66 and 100. Progress is reported before each workspace is updated.
                        int percentComplete = ((counter * 100) / total);
                        (job as AbstractJob).UpdateStatus(desc, percentComplete, Common.ProcessingStatus.InProgress, "", null);
                    }
                    Response syncInternalResponse = workspace.UpdateWorkspace();
                    if (syncInternalResponse == Response.Success)
                    {
                        ISyncJob syncInternalRecord = null;
                        ISyncJob[] syncInternalRecords = getSyncJobProxyList();
                        if (syncInternalRecords != null)
                        {
                            // The sync job is looked up by the workspace's ID; a failed update, or
                            // no matching job, queues nothing.
                            syncInternalRecord = GetSyncJob(syncInternalRecords, workspace.getWorkSpaceID());
                        }

                        if (syncInternalRecord != null)
                        {
                            syncInternalRecord.addToQueue();
                        }
                    }
                    counter++;
                }
                response = true;
            }
            return response;
        }

        /// <summary>
        /// Builds a message with two parts: the missing custom fields and the custom fields left
        /// blank. Each part uses a single-item or multi-item resource string; the parts are joined
        /// with one space, and the result is empty when neither applies.
        /// </summary>
        public string GetCopyDocDetailedComment(List<string> notFoundCFs, List<CopyDocumentReviewResultCF> cfList)
        {
            string output = "";
            string output1 = "";
            string output2 = "";

            if (notFoundCFs != null && notFoundCFs.Count > 0)
            {
                if (notFoundCFs.Count == 1)
                {
                    output1 = String.Format(ILResources.GetString("CDW_CFProcessingError_Long_1_Single"), notFoundCFs[0]);
                }
                else if (notFoundCFs.Count > 1)
                {
                    string concatNotFoundCFs = "";
                    for (int i = 0; i < notFoundCFs.Count; i++)
                    {
                        // Items are joined with ", ", except the last one, which gets the "And"
                        // resource string. Example for A, B, C: "A, " then "A, B, " and then, at
                        // the last item, the trailing ", " is trimmed to "A, B" and the resource
                        // text plus "C" is appended. TrimEnd would also remove commas or spaces at
                        // the end of a name.
                        if (i == notFoundCFs.Count - 1)
                        {
                            if (concatNotFoundCFs.EndsWith(", "))
                            {
                                concatNotFoundCFs = concatNotFoundCFs.TrimEnd(new char[] { ',', ' ' });
                            }
                            concatNotFoundCFs += ILResources.GetString("CDW_CFProcessingError_Long_And") + notFoundCFs[i];
                        }
                        else
                        {
                            concatNotFoundCFs = concatNotFoundCFs + notFoundCFs[i] + ", ";
                        }
                    }
                    output1 = String.Format(ILResources.GetString("CDW_CFProcessingError_Long_1"), concatNotFoundCFs);
                }
            }
            if (cfList != null && cfList.Count > 0)
            {
                List<string> blankCustomFields = new List<string>();
                // Null entries are skipped. A parent with an empty value is listed by its name,
                // and a child with an empty value as "Parent\Child"; only one level of children is
                // inspected.
                foreach (CopyDocumentReviewResultCF cf in cfList)
                {
                    if (cf != null)
                    {
                        if (String.IsNullOrEmpty(cf.CustomFieldValue))
                        {
                            blankCustomFields.Add(cf.CustomFieldName);
                        }
                        if (cf.ChildCustomField != null && cf.ChildCustomField.Count > 0)
                        {
                            foreach (CopyDocumentReviewResultCF childCF in cf.ChildCustomField)
                            {
                                if (childCF != null)
                                {
                                    if (String.IsNullOrEmpty(childCF.CustomFieldValue))
                                    {
                                        blankCustomFields.Add(cf.CustomFieldName + "\\" + childCF.CustomFieldName);
                                    }
                                }
                            }
                        }
                    }
                }

                if (blankCustomFields.Count > 0)
                {
                    if (blankCustomFields.Count == 1)
                    {
                        output2 = String.Format(ILResources.GetString("CDW_CFProcessingError_Long_2_Single"), blankCustomFields[0]);
                    }
                    else if (blankCustomFields.Count > 1)
                    {
                        string concatBlankCustomFields = "";
                        for (int i = 0; i < blankCustomFields.Count; i++)
                        {
                            if (i == blankCustomFields.Count - 1)
                            {
                                if (concatBlankCustomFields.EndsWith(", "))
                                {
                                    concatBlankCustomFields = concatBlankCustomFields.TrimEnd(new char[] { ',', ' ' });
                                }
                                concatBlankCustomFields += ILResources.GetString("CDW_CFProcessingError_Long_And") + blankCustomFields[i];
                            }
                            else
                            {
                                concatBlankCustomFields = concatBlankCustomFields + blankCustomFields[i] + ", ";
                            }
                        }
                        output2 = String.Format(ILResources.GetString("CDW_CFProcessingError_Long_2"), concatBlankCustomFields);
                    }
                }
            }

            if (!String.IsNullOrEmpty(output1))
            {
                output = output + output1;
            }
            if (!String.IsNullOrEmpty(output2))
            {
                if (!String.IsNullOrEmpty(output))
                {
                    output = output + " " + output2;
                }
                else
                {
                    output = output + output2;
                }
            }
            return output;
        }

        public IJob GetCopyDocumentReviewResults(List<CopyDocumentInputData> inputData)
        {
            // Follows the same pattern as BulkUpdateWorkspaces: creates the job, brings it online,
            // registers it under Id.WorkspaceId, starts it and returns it.
            UDGenerateReviewResultsJob job = new UDGenerateReviewResultsJob() { User = this, InputData = inputData };
            job.online();
            job.register(Id.WorkspaceId);
            job.Process();
            return job;
        }

        #endregion
        #endregion
    }

}
