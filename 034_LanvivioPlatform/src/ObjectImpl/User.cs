/*
 * Holds one user's session state and runs bulk imports of workspace data. Profile values, session
 * timeout and file-split mode are loaded lazily from SynchronizationManager on first read and
 * cached in fields. For a bulk import, GetDataSourceForBulkImport must run first to create the
 * file source. StartBulkImport then groups the source's rows by workspace, refuses to start if any
 * of those workspaces is already in the sync queue, and imports each group. When at least one
 * group is created, a monitor thread polls sync jobs and writes a status report. This object's Id
 * is tracked in the current user's RunningJobIds until the import or its monitor thread ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Security.Cryptography;
using System.Management;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using WshShellClass = IWshRuntimeLibrary.WshShellClass;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Platform.ObjectImpl.DataSource;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.UserManagement;
using IWshRuntimeLibrary;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.LongPaths;
using Directory = System.IO.Directory;
using File = System.IO.File;
using Path = System.IO.Path;
using FileSystemInfo = System.IO.FileSystemInfo;
using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Microsoft.VisualBasic;
using System.Runtime.Remoting;
using Logging = Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.ObjectImpl
{
    public partial class User : AbstractBusinessObject, IUser
    {
        #region Private variables

        private static FileSplitCommunicator communicator;
        private string userAgent = String.Empty;
        private WshShellClass WshShell;
        private const string FILEEXT = ".dat";
        /// <summary>
        /// Filled by StartBulkImport with CREATE results only and read by monitorJobThread on
        /// another thread; the thread reads this field on every poll, not the list passed to
        /// StartReportThread, so it sees whatever list the field holds at that moment.
        /// </summary>
        private List<ImportResult> importedResults;
        private List<IDistributionSetting> distributionSettingList = new List<IDistributionSetting>();
        private object thisLock = new object();

        internal Stack<ITransactionalAction> transactionalActionsStack = new Stack<ITransactionalAction>();
        /// <summary>
        /// Workspace ids for which two-factor entry was recorded; AddWorkspaceTo2FAEnteredList adds
        /// only secured workspaces and no duplicates, and ClearEntered2FAExchangeIds resets
        /// validation and empties it.
        /// </summary>
        internal List<string> Entered2FAExchangeIds = new List<string>();
        private string connectedTo;

        /// <summary>
        /// Keyed by workspace id; a workspace with no entry reads as false through
        /// GetIsRollbackRequired.
        /// </summary>
        private Dictionary<string, bool> listOfFreezeIndexRollbackRequired = new Dictionary<string, bool>();

        private string fullName;
        private string fingerprint;
        private bool enableMultiThreadDownload = true;
        private bool isFileSplitModeAction = false;
        
        private const string URLSCHEME = "URLScheme";

        private string userURI;
        private string fileSplitSharedModePath = string.Empty;
        /// <summary>
        /// DateTime.MinValue is the "not loaded yet" marker checked by LastLoginDate.
        /// </summary>
        private DateTime lastLoginDate = DateTime.MinValue;
        /// <summary>
        /// An empty value makes the LanguagePreference getter call SetUserProfileData(this) before
        /// returning.
        /// </summary>
        private string languagePreference = string.Empty;
        private string timeZone = string.Empty;
        private string firstName = string.Empty;
        private string lastName = string.Empty;
        private AdminSettings userManagementSettings;

        #region CLWorker
        private string servicesMaintenanceEndTime = string.Empty;
        private string servicesScheduleMaintenanceTime = string.Empty;
        #endregion
        private ICollection<string> excludedDomains;
        private ICollection<WorkspaceUserRoleType> excludedRoles;

        private List<string> ilFolderNames = new List<string>();
        public const string SkinName = "The Asphalt World";

        /// <summary>
        /// Null until GetDataSourceForBulkImport runs; StartBulkImport reports Failure while it is
        /// null.
        /// </summary>
        private AbstractFileSource bulkImportFileSource;
        private Dictionary<string, DmsUser> dealGroupDMSUsers;
        private string[] invalidMimeTypes;
        private string downloadDomain;
        private List<string> allowableDownloadDomainClients;
        private List<string> downloadURLs;
        private bool isLongFolderNamesEnabled;
        private bool isLargeFolderNamesDCNEnabled;
        private Dictionary<string, User.KeepSessionAlive> refreshSessionPool;
        /// <summary>
        /// Null means not fetched yet; SessionTimeout fetches it on first read.
        /// </summary>
        private int? sessionTimeout;
        private bool isTransactionalActionsStarted;
        /// <summary>
        /// Null means the mode has not been resolved yet; FileSplitMode calls GetFileSplitMode in
        /// that case.
        /// </summary>
        private FileSplitModeType? fileSplitMode;
        private string name;
        private string challengeQuestion;
        private WorkspaceEntryResponse workspaceEntryState;
        private int numOfAttempts;
        private IWorkspace[] workspaceList;
        private IWorkspaceTemplate[] workspaceTemplates;
        private IWorkspace[] allWorkspaceList;
        private IWorkingSet[] workingSetList;
        private NetWorkStatus netWorkStatus;
        private ILServicesStatus servicesStatus;
        private IWorkingSet[] workingSets;
        private UserPreferences preferences;
        private IDealGroup dealGroup;
        private static bool m_isConnectedToInternet;
        private string username;
        private string password;
        private bool isDisposed;
        private List<ObjectId> runningJobIds;
        #endregion

        #region Public methods

        #region UserPreference
        public DateTime LastLoginDate
        {
            get
            {
                // MinValue doubles as the "not loaded" marker, so if the manager itself returns
                // MinValue the date is requested again on every read.
                if (lastLoginDate != DateTime.MinValue)
                    return lastLoginDate;
                lastLoginDate = SynchronizationManager.Instance.GetLastLoginDate();
                return lastLoginDate;

            }
        }

        public string LanguagePreference
        {
            get
            {
                try
                {
                    // Any exception from the profile load goes to HandleException and is not
                    // rethrown, so the getter can still return an empty string.
                    if (string.IsNullOrEmpty(languagePreference))
                        SynchronizationManager.Instance.SetUserProfileData(this);
                }
                catch (System.Exception ex)
                {
                    ILCException.HandleException(ex);
                }

                return languagePreference;
            }
            set
            {
                languagePreference = value;
            }
        }
        public string TimeZone
        {
            get
            {
                try
                {
                    // Same lazy load as LanguagePreference; one SetUserProfileData call may serve
                    // both getters, and a failure leaves an empty time zone.
                    if (string.IsNullOrEmpty(timeZone))
                        SynchronizationManager.Instance.SetUserProfileData(this);
                }
                catch (System.Exception ex)
                {
                    ILCException.HandleException(ex);
                }

                return timeZone;
            }
            set
            {
                timeZone = value;
            }
        }
        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
            }
        }
        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
            }
        }
        #endregion UserPreference
       
        public void SetCurrentCulture()
        {
            // Culture is per thread, so this changes only the calling thread and the ILResources
            // culture; monitorJobThread calls it again on its own thread. An unrecognised culture
            // name makes the CultureInfo constructor throw, and nothing here catches it.
            if (!string.IsNullOrEmpty(languagePreference) && languagePreference.Length > 0)
            {
                CultureInfo ci = new CultureInfo(languagePreference);
                System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                ILResources.SetCulture(ci); ;
            }
        }
        #region  BulkImport
        /// <summary>
        /// Get Datasource for BulkImport
        /// </summary>
        /// <param name="dataSourceType">DataSource Type</param>
        /// <param name="operationType">Operation Type</param>
        /// <param name="impObjectType">Object Type</param>
        public IImportTask GetDataSourceForBulkImport(DataSourceType dataSourceType, OperationType operationType, ImportObjectTypes impObjectType)
        {
            // Only EXCEL and CSV create a new source; any other type leaves the field holding
            // whatever source an earlier call created.
            if (dataSourceType == DataSourceType.EXCEL)
                bulkImportFileSource = new DataSource.ExcelFileSource();
            else if (dataSourceType == DataSourceType.CSV)
                bulkImportFileSource = new DataSource.CSVFileSource();

            // The same object is configured for a bulk operation, brought online, registered under
            // Id.WorkspaceId and returned; StartBulkImport later reads it back through the field.
            bulkImportFileSource.OperationType = operationType;
            bulkImportFileSource.OperationMethod = OperationMethod.Bulk;
            bulkImportFileSource.ImportObjectType = impObjectType;
            bulkImportFileSource.online();
            bulkImportFileSource.register(Id.WorkspaceId);
            return bulkImportFileSource;
        }

        /// <summary>
        /// ReplaceMissingWorkspaceIdOrName
        /// </summary>
        public void ReplaceMissingWorkspaceIdOrName(ref DataTable dataTable, String[] fields)
        {
            // fields[0] is the workspace id column and fields[1] the name column. A row (null,
            // "Alpha") gets the id of the workspace found by
            // getWorkspaceIfExistOrStartWith("Alpha"). A row ("42", anything) has its name
            // overwritten with workspace 42's name. Rows where neither lookup succeeds, or both
            // columns are null, stay unchanged. Callers must pass at least two fields.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (dataRow[fields[0]] == DBNull.Value)
                {
                    if (dataRow[fields[1]] != DBNull.Value)
                    {
                        IWorkspace ws = getWorkspaceIfExistOrStartWith(dataRow[fields[1]].ToString());
                        if (ws != null)
                            dataRow[fields[0]] = ws.getWorkSpaceID();
                    }
                }
                else if (dataRow[fields[0]] != DBNull.Value)
                {
                    IWorkspace ws = getWorkspace(dataRow[fields[0]].ToString());
                    if (ws != null)
                        dataRow[fields[1]] = ws.getName();
                }
            }

        }
        /// <summary>
        /// Start Bulk Import  
        /// </summary>
        public WSBResponse StartBulkImport()
        {
            WSBResponse bulkImportResponse = new WSBResponse();
            bool reportThreadStarted = false;
            // The result starts as Failure and becomes Success as soon as any workspace group
            // returns a non-null result.
            bulkImportResponse.MainResponse = Response.Failure;

            Logging.ILCLogging.HandleLogging("StartBulkImport at platform started at: " + DateTime.Now, LogMessageType.GENERALMESSAGE, LogMessagePriority.HIGH);

            try
            {
                if (bulkImportFileSource != null)
                {
                    //Check Workspace Name and Id in file
                    string[] workspaceFields = bulkImportFileSource.getWorkspaceFields();
                    // Without an id or a name column the rows cannot be tied to a workspace, so
                    // the import stops with a coded error.
                    if (workspaceFields.Length == 0)
                    {
                        WSBCommunicationException e = new WSBCommunicationException("Workspace Id or Workspace Name should require.");
                        e.ErrorCode = "IL_PM_Batch_Import_001";
                        throw e;
                    }
                    // Example: fields ["WorkspaceId","WorkspaceName"] give "[WorkspaceId]
                    // ASC,[WorkspaceName] ASC", and a single field gives just "[WorkspaceId] ASC".
                    string order = workspaceFields.Length == 2 ? "[" + workspaceFields[0] + "] ASC,[" + workspaceFields[1] + "] ASC" : "[" + workspaceFields[0] + "] ASC";
                    DataSetHelper dataHelper = new DataSetHelper(bulkImportFileSource.FilteredDataset().Tables[0]);
                    // Reduces the filtered rows to the distinct workspace id/name combinations,
                    // one row per workspace group.
                    DataTable groupedDataTable = dataHelper.SelectDistinct(workspaceFields, order);

                    // Filling in is only possible when both columns exist, because each column is
                    // used to look up the other.
                    if (workspaceFields.Length == 2)
                    {
                        ReplaceMissingWorkspaceIdOrName(ref groupedDataTable, workspaceFields);
                    }

                    /* Group table by ws id and name*/
                    groupedDataTable = dataHelper.SelectDistinct(groupedDataTable, workspaceFields, order);

                    //Check the import field
                    string[] requireImportFields = bulkImportFileSource.getRequireImportFields();

                    //Remove row with empty ws id 
                    DataSetHelper.RemoveRowWithEmptyField(ref groupedDataTable);
                    /* check any of the ws having update already inprogress in queue */
                    /* this check is added to avoid multiple processing of the same ws */
                    foreach (DataRow bulkImportRow in groupedDataTable.Rows)
                    {
                        // Every group is checked before anything is imported, so a single queued
                        // workspace throws and no group is processed.
                        AbstractWorkspace currentWorkspace = (AbstractWorkspace)getWorkspace(bulkImportRow[workspaceFields[0]].ToString());
                        if (currentWorkspace != null)
                        {
                            if (currentWorkspace.IsInSynchQueue())
                            {
                                WSBCommunicationException e = new WSBCommunicationException("Some of workspace are already in update queue.");
                                e.ErrorCode = "IL_PM_Batch_Import_002";
                                throw e;
                            }
                        }
                    }

                    // A fresh list per call; monitorJobThread reads this field, not its parameter.
                    importedResults = new List<ImportResult>();
                    foreach (DataRow dataRow in groupedDataTable.Rows)
                    {
                        ImportResult importedResultDataRow = StartBulkImportProcess(workspaceFields, order, dataHelper, requireImportFields, dataRow);
                        if (importedResultDataRow != null)
                        {
                            // Only created results are kept for the status report; other operation
                            // types still count toward Success.
                            if (importedResultDataRow.OperationType == OperationType.CREATE)
                            {
                                importedResults.Add(importedResultDataRow);
                            }
                            bulkImportResponse.MainResponse = Response.Success;
                        }
                    }

                    // The report thread starts only when something was created; the flag tells the
                    // finally block to leave the job id for the thread to remove.
                    if(importedResults.Count > 0)
                    {
                        StartReportThread(importedResults);
                        reportThreadStarted = true;
                    }
                }
                else
                    bulkImportResponse.MainResponse = Response.Failure;
            }
            catch (WSBCommunicationException wsbException)
            {
                // These exception types reach the caller unchanged; any other exception is logged
                // and turned into a Failure response.
                throw wsbException;
            }
            catch (MultiFactorAuthenticationException ex)
            {
                throw ex;
            }
            catch (PermissionException pex)
            {
                throw pex;
            }
            catch (WebServiceCommunicationException wce)
            {
                throw wce;
            }
            catch (SessionExpiredException sessionEx)
            {
                throw sessionEx;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                bulkImportResponse.MainResponse = Response.Failure;
            }
            finally
            {
                // The job id is removed from the running list here, unless a report thread was
                // started, in which case StartReportThread keeps it tracked as running.
                if (!reportThreadStarted && Context.currentContext != null && Context.currentContext.User != null)
                {
                    if (Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(this.Id))
                    {
                        Context.currentContext.User.RunningJobIds.Remove(this.Id);
                    }
                }
            }
            
            // Reached only when no exception escaped the catch blocks above.
            Logging.ILCLogging.HandleLogging("StartBulkImport at platform end at: " + DateTime.Now, LogMessageType.GENERALMESSAGE, LogMessagePriority.HIGH);
            return bulkImportResponse;
        }

        public void StartReportThread(List<ImportResult> jobWorkspaces)
        {
            // The thread is created without setting IsBackground, so it is a foreground thread and
            // keeps the process alive until monitorJobThread returns.
            Thread actionThread = new Thread(new ParameterizedThreadStart(monitorJobThread));

            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                // The id is added before the thread starts, so it is tracked as running for the
                // thread's whole lifetime.
                if (Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(this.Id) == false)
                {
                    Context.currentContext.User.RunningJobIds.Add(this.Id);
                }
            }

            // The caller's Context is passed in because the new thread does not share it;
            // monitorJobThread binds it there.
            actionThread.Start(Context.currentContext);

        }
        public void monitorJobThread(object objContext)
        {
            // A non-Context argument throws InvalidCastException here, before the loop and outside
            // its try block.
            Context ctx = (Context)objContext;
            ctx.bind();

            if (ctx.User != null)
            {
                ctx.User.SetCurrentCulture();
            }
            IList<SyncJob> syncJobs = null;
            // The loop ends only through the two return statements below; it sleeps one second
            // before each poll, including the first.
            while (true)
            {
                Thread.Sleep(1000);
                try
                {
                    syncJobs = (IList<SyncJob>)SynchronizationManager.Instance.GetSyncJobProxyList();
                    foreach (SyncJob syncJob in syncJobs)
                    {
                       
                        // Only jobs in a final state can change the tracked results; running jobs
                        // are skipped.
                        if ((SyncJobStatus)syncJob.DisplayStatus == SyncJobStatus.Failed 
                            || (SyncJobStatus)syncJob.DisplayStatus == SyncJobStatus.Completed
                            || (SyncJobStatus)syncJob.DisplayStatus == SyncJobStatus.Failed)
                        {
                            // Recomputed for each final job. With tracked ids 5, 7 and 0: job 5
                            // finishing marks 5, but 7 is still open, so nothing happens. Once job
                            // 7 is final, both are marked and the report is written. Results with
                            // SyncJobId 0 never block completion.
                            bool isJobCompleted = true;
                            foreach (ImportResult importedResult in importedResults)
                            {
                                if (syncJob.SyncJobId == importedResult.SyncJobId)
                                {
                                    importedResult.IsSyncJobCompleted = true;
                                }
                                if (importedResult.IsSyncJobCompleted == false && importedResult.SyncJobId != 0)
                                {
                                    isJobCompleted = false;
                                }
                            }
                            if (isJobCompleted)
                            {
                                // The status report is written only once, when every tracked job
                                // has reached a final state. After that the job id is no longer
                                // tracked as running, the context is unbound and the thread ends.
                                this.CreateUserStatusReport();

                                if (ctx.User != null)
                                    ctx.User.RemoveRunningJobId(this.Id);
                                ctx.unbind();
                                return;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    // After an error the job id is no longer tracked as running, the context is
                    // unbound and the thread ends.
                    if (ctx.User != null)
                        ctx.User.RemoveRunningJobId(this.Id);
                    ctx.unbind();
                    return;
                }
            }

        }
        #endregion

        #region Is2FA is security state
        /// <summary>
        /// -. Loop for list of workspace ids if 2FA Completed workspace using the AbstractWorkspace
        /// -. Set Is2FA status to false
        /// -. Clear the Ented2FA List
        /// </summary>
        public void ClearEntered2FAExchangeIds()
        {
            // Each listed workspace that can still be found has its two-factor validation forced
            // back to false, so it must be entered again.
            if (Entered2FAExchangeIds != null && Entered2FAExchangeIds.Count > 0)
            {
                foreach (string workspaceId in this.Entered2FAExchangeIds)
                {
                    if (!string.IsNullOrEmpty(workspaceId))
                    {
                        IWorkspace workspace = this.GetWorkspaceById(workspaceId);
                        if (workspace != null)
                        {
                            //Set 2FA forcefully to false
                            (workspace as AbstractWorkspace).is2FAValidated = false;
                        }
                    }
                }
            }
            // The list is emptied even when no workspace was found for some ids.
            Entered2FAExchangeIds.Clear();
        }

        public bool ClearAllWorkspacesFromCache()
        {
            bool isCachedWorkspacesCleared = false;
            try
            {
                // Disposes every cached workspace, drops the array and clears the manager's
                // memoized workspace cache, then does the same for workspaceList, and finally
                // clears ObjectRegistry.
                if (allWorkspaceList != null && allWorkspaceList.Length > 0)
                {
                    for (int i = 0; i < allWorkspaceList.Length; i++)
                    {
                        IWorkspace wp = allWorkspaceList[i];
                        if (wp != null)
                        {
                            ((AbstractWorkspace)wp).Dispose();
                            wp = null;
                        }
                    }
                    this.allWorkspaceList = null;
                    SynchronizationManager.Instance.CleanUpAllWorkspaces(); // Clearing memoized cache

                }
                if (workspaceList != null && workspaceList.Length > 0)
                {
                    for (int i = 0; i < workspaceList.Length; i++)
                    {
                        IWorkspace wp = workspaceList[i];
                        if (wp != null)
                        {
                            ((AbstractWorkspace)wp).Dispose();
                            wp = null;
                        }
                    }
                    this.workspaceList = null;
                }
                ObjectRegistry.ClearRegistry();
                isCachedWorkspacesCleared = true;
            }
            catch (System.Exception ex)
            {
                // An exception in any Dispose or cleanup call skips the remaining steps, including
                // ClearRegistry, and the method returns false.
                ILCException.HandleException(ex);
            }
            return isCachedWorkspacesCleared;
        }
        /// <summary>
        /// Set Is2FA status again to True, it will avoid to ask 2FA after keep session alive call
        /// </summary>
        /// <param name="workspaceId"></param>
        public void AddWorkspaceTo2FAEnteredList(string workspaceId)
        {
            // Only secured workspaces are recorded, and each id at most once, so a later
            // ClearEntered2FAExchangeIds resets each one once.
            if (!string.IsNullOrEmpty(workspaceId))
            {
                IWorkspace workspace = this.GetWorkspaceById(workspaceId);
                if (workspace != null && workspace.IsSecuredWorkspace)
                {
                    if (!Entered2FAExchangeIds.Contains(workspaceId))
                        Entered2FAExchangeIds.Add(workspaceId);
                }
            }
        }

        public void SetIsRollbackRequired(string workspaceId, bool isRollbackRequired)
        {
            // Inserts or overwrites the flag for the workspace; a null id throws from the
            // dictionary.
            if (this.listOfFreezeIndexRollbackRequired.ContainsKey(workspaceId))
            {
                this.listOfFreezeIndexRollbackRequired[workspaceId] = isRollbackRequired;
            }
            else
            {
                this.listOfFreezeIndexRollbackRequired.Add(workspaceId, isRollbackRequired);
            }
        }

        public bool GetIsRollbackRequired(string workspaceId)
        {
            // Workspaces never set read as false rather than throwing.
            bool isRollbackRequired = false;
            if (this.listOfFreezeIndexRollbackRequired.ContainsKey(workspaceId))
            {
                isRollbackRequired = listOfFreezeIndexRollbackRequired[workspaceId];
            }
            return isRollbackRequired;
        }
        public void RemoveIsRollbackRequiredFromDictionary(string workspaceId)
        {
            // Removing an id that was never set is a no-op.
            if (this.listOfFreezeIndexRollbackRequired.ContainsKey(workspaceId))
            {
                this.listOfFreezeIndexRollbackRequired.Remove(workspaceId);
            }
        }
        #endregion

        #region File Download Security

        public string[] InvalidMimeTypes
        {
            get
            {
                return invalidMimeTypes;
            }
            set
            {
                invalidMimeTypes = value;
            }
        }

        public string DownloadDomain
        {
            get
            {
                return downloadDomain;
            }
            set
            {
                downloadDomain = value;
            }
        }

        public string OrganizationId
        {
            get;
            set;
        }

        public List<string> AllowableDownloadDomainClients
        {
            get
            {
                return allowableDownloadDomainClients;
            }
            set
            {
                allowableDownloadDomainClients = value;
            }
        }

        public List<string> DownloadURLs
        {
            get
            {
                return downloadURLs;
            }
            set
            {
                downloadURLs = value;
            }
        }


        #endregion FileDonwload Security

        #region Long folder name

       

        public bool IsLongFolderNamesEnabled
        {
            get
            {
                return this.isLongFolderNamesEnabled;
            }
            set
            {
                this.isLongFolderNamesEnabled = value;
            }
        }


        /// <summary>
        /// Backed by the isLargeFolderNamesDCNEnabled field, separate from
        /// IsLongFolderNamesEnabled.
        /// </summary>
        public bool IsLongFolderNamesDCNEnabled
        {
            get
            {
                return this.isLargeFolderNamesDCNEnabled;
            }
            set
            {
                this.isLargeFolderNamesDCNEnabled = value;
            }
        }

        /// <summary>
        /// Reflects only IsLongFolderNamesEnabled; the DCN flag does not affect the result.
        /// </summary>
        public bool IsLongFolderNamesFeatureSupported()
        {
            return this.IsLongFolderNamesEnabled;
        }
        #endregion Long folder name

        #region Refresh Session

        public bool EnableMultiThreadDownload
        {
            get
            {
                return enableMultiThreadDownload;
            }
            set
            {
                enableMultiThreadDownload = value;
            }
        }

        public int? SessionTimeout
        {
            get
            {
                // Fetched once and cached; assigning null forces a fresh fetch on the next read,
                // and a null result from the manager is fetched again each time.
                if (sessionTimeout == null)
                {
                    sessionTimeout = SynchronizationManager.Instance.GetSessionTimeout();

                }
                return sessionTimeout;
            }
            set
            {
                sessionTimeout = value;
            }
        }
        /// <summary>
        /// FingerPrint will store and return FingerPrint.
        /// </summary>
        public string FingerPrint
        {
            get
            {
                return fingerprint;
            }
            set
            {
                fingerprint = value;
            }
        }

        public bool IsTransactionalActionsStarted
        {
            get
            {
                return this.isTransactionalActionsStarted;
            }
        }
        /// <summary>
        /// DistributionSettingList will store list of available distribution setting id.
        /// </summary>
        public List<IDistributionSetting> DistributionSettingList
        {
            get
            {
                return distributionSettingList;
            }
            set
            {
                distributionSettingList = value;
            }
        }

        public FileSplitModeType FileSplitMode
        {
            get
            {
                
                // An unresolved mode is loaded once; non-shared modes are then returned from the
                // cache without further checks.
                if (this.fileSplitMode == null)
                {
                    GetFileSplitMode();
                }
                else if (this.fileSplitMode == FileSplitModeType.Shared)
                {
                    // Shared mode is rechecked on every read: if the path's root drive is missing,
                    // or the path is not writable, GetFileSplitMode runs again.
                    if (new DirectoryInfo(FileSplitSharedModePath).Root.Exists)
                    {
                        if (CommonUtilities.HasWriteAccess(FileSplitSharedModePath).Equals(false))
                        {
                            GetFileSplitMode();
                        }
                    }
                    else
                    {
                        GetFileSplitMode();
                    }
                }
                // Value throws InvalidOperationException if fileSplitMode is still null after
                // GetFileSplitMode.
                return fileSplitMode.Value;
            }
        }

        public string FileSplitSharedModePath
        {
            get
            {
                 // Starts empty and has no setter here, so it reads empty unless another part of
                 // this class assigns the field.
                 return fileSplitSharedModePath;
            }
        }

        #endregion Refresh Session

        #endregion Public methods

        public void SetUserURI(string p_userURI)
        {
            this.userURI = p_userURI;
        }

        public string GetUserURI()
        {
            return this.userURI;
        }
        public string getUserID()
        {
            // Returns the text after the last dot, e.g. "a.b.1234" gives "1234"; with no dot
            // LastIndexOf returns -1, so the whole URI is returned. Null or empty URIs give
            // String.Empty.
            if(userURI!=null && userURI!=String.Empty)
                return this.userURI.Substring(userURI.LastIndexOf(".") + 1);
            return String.Empty;
        }
    }
}
