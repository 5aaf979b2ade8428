/*
 * Creates, validates, lists and caches file-split distributions and distribution settings for the
 * current user, and writes lookup reports. GetDistributionList is the main path. Under lockObj it
 * scans the user's Distributions folder and reuses cached objects when a file's timestamp is
 * unchanged. It loads the other files in parallel, preferring a newer backup copy or a matching
 * database row, then re-registers each object graph. Finally it refreshes the partial collection
 * and the shared name cache. The partial collection, distributionsCache and lockObj are
 * per-instance state shared by the listing, save and remove methods, while DistributionNameCache
 * is a singleton read by the name checks. Report export opens streamWriter in ExportSystemCodes,
 * and the Get...details helpers write to it, so they only work while that method has it open.
 */
namespace PlatformFileSplit.ObjectImpl.Communicator
{
    #region Namespace
    using System;
    using System.Collections.Generic;
    using Lanvivio.Platform.PersistenceHelper;
    using Lanvivio.Common.Utilities;
    using PlatformFileSplit.ObjectImpl.Jobs;
    using System.CodeDom.Compiler;
    using Lanvivio.Platform;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Text;
    using System.Data;
    using Lanvivio.Common.BusinessObject.WorkspaceSyncronization;
    

    using Lanvivio.Common.BusinessObject.FileSplit;
    using Lanvivio.Platform.FileSplit.ObjectImpl;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Protocol.Exceptions;
    using System.IO;
    using Lanvivio.Common.BusinessObject.Interface.FileSplit;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Protocol.Commands.FileSplit;
    using Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit;
    using Lanvivio.Common.Protocol.Remoting.Proxy;
    using Lanvivio.Common.Protocol.Remoting.Proxy.Tags;
    using Lanvivio.Common;
    using Lanvivio.Platform.Commands;

    #endregion


    /// <summary>
    /// IFileSplitCommunicator
    /// </summary>
    public class FileSplitCommunicator : IFileSplitCommunicator
    {
        /// <summary>
        /// Report writer opened by ExportSystemCodes and written by the Get...details helpers
        /// through this field rather than a parameter; the finally block of ExportSystemCodes
        /// flushes and closes it.
        /// </summary>
        private TextWriter streamWriter = null;

        /// <summary>
        /// Lightweight summaries (ids, name, stage, status, dates, size) of the listed
        /// distributions; null until built, and matched by name in the save and remove methods.
        /// </summary>
        private DistributionCollection distributionPartialCol = null;

        /// <summary>
        /// GetDistributionListPartialImpl and RemoveDistributionPartialCache test this for null or
        /// empty before deciding whether to rebuild or clear it.
        /// </summary>
        public DistributionCollection DistributionPartialCol
        {
            get { return distributionPartialCol; }
            set { distributionPartialCol = value; }
        }

        /// <summary>
        /// Held by GetDistributionList, GetDistributionListPartialImpl and both settings readers;
        /// Monitor locks are re-entrant, so the same thread may take it again from a nested call.
        /// </summary>
        private object lockObj = new object();
        /// <summary>
        /// One tuple per loaded distribution file: the object, its full path, and the file's
        /// LastWriteTime when loaded. GetDistributionList reuses Item1 only while the path matches
        /// case-insensitively and the write time is still equal to Item3.
        /// </summary>
        private List<Tuple<IDistribution, string, DateTime>> distributionsCache = new List<Tuple<IDistribution, string, DateTime>>();

        #region Constructor
        /// <summary>
        /// Registers the proxy type used when each listed business type is converted for remoting;
        /// both DistributionSetting and its interface map to one proxy, and the three job types
        /// share JobProxy. The registration runs on every construction, including the temporary
        /// instance made in IsDistributionSettingExist.
        /// </summary>
        public FileSplitCommunicator()
        {
            ProxyConverter.AddProxyTypeMap(typeof(DistributionItem), typeof(DistributionItemProxy));
            ProxyConverter.AddProxyTypeMap(typeof(Distribution), typeof(DistributionProxy));
            ProxyConverter.AddProxyTypeMap(typeof(TemplateFieldValue), typeof(TemplateFieldValueProxy));
            ProxyConverter.AddProxyTypeMap(typeof(DistributionSetting), typeof(DistributionSettingProxy));
            ProxyConverter.AddProxyTypeMap(typeof(IDistributionSetting), typeof(DistributionSettingProxy));
            ProxyConverter.AddProxyTypeMap(typeof(TemplateField), typeof(TemplateFieldProxy));
            ProxyConverter.AddProxyTypeMap(typeof(Lanvivio.Platform.UpdateJob), typeof(JobProxy));            
            ProxyConverter.AddProxyTypeMap(typeof(RollbackPostingJob), typeof(JobProxy));
            ProxyConverter.AddProxyTypeMap(typeof(ExecutePostingJob), typeof(JobProxy));
        }
        #endregion

        #region Public Methods

        #region Distribution & Distribution Settings

        /// <summary>
        /// To create a new distribution
        /// </summary>
        /// <returns>IDistribution</returns>
        public IDistribution CreateDistribution(string name, Lanvivio.Common.Utilities.DistributionType distributionType)
        {
            // Builds a new in-memory distribution for the current user, with fresh template and
            // data file sources and a clone() of the user's default setting for this type. Nothing
            // is saved here; the returned object is only registered.
            Distribution distribution = new Distribution();
            distribution.IsCreated = true;
            distribution.online();
            // The distribution registers under the current user's workspace id; the child objects
            // below register under distribution.Id.WorkspaceId, which is read after this call.
            distribution.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
            // With a null or empty name, Name, DistributionType, Stage, both dates and Size keep
            // their defaults; a whitespace-only name passes this check and trims to an empty
            // string.
            if (!string.IsNullOrEmpty(name))
            {
                distribution.Name = name.Trim();
                distribution.DistributionType = distributionType;
                distribution.Stage = DistributionStage.DistributionStage_ExportRequest;
                distribution.CreateDateTime = DateTime.Now;
                distribution.LastUpdateDateTime = DateTime.Now;
                // Size holds display text, so a new distribution starts with the formatted text
                // for zero bytes.
                distribution.Size = CommonUtilities.BytesToString(0);
            }
            distribution.TemplateFileSource = new TemplateFile();
            distribution.TemplateFileSource.Parent = distribution;
            // The template source receives the requested distribution type even when the name
            // check above skipped setting it on the distribution.
            distribution.TemplateFileSource.typeOfdistribution = distributionType;
            distribution.TemplateFileSource.online();
            distribution.TemplateFileSource.register(distribution.Id.WorkspaceId);

            distribution.DataFileSource = new DataFile();
            distribution.DataFileSource.Parent = distribution;
            distribution.DataFileSource.online();
            distribution.DataFileSource.register(distribution.Id.WorkspaceId);

            // GetDefaultSetting is cast to DistributionSetting so clone() can be called, and the
            // clone is cast back; the distribution then owns the copy through its Parent link.
            distribution.DistributionSettings = (DistributionSetting)((DistributionSetting)Lanvivio.Platform.Context.currentContext.User.GetDefaultSetting(distributionType)).clone();
            distribution.DistributionSettings.Parent = distribution;

            // The workspace id comes from the setting's WorkspaceID string, falling back to its
            // Workspace object when the string is empty.
            string currentWorkspaceID = distribution.DistributionSettings.WorkspaceID;

            //Proxy get null distribution settings of work space
            if (string.IsNullOrEmpty(currentWorkspaceID) && distribution.DistributionSettings.Workspace != null)
            {
                currentWorkspaceID = distribution.DistributionSettings.Workspace.getWorkSpaceID();
            }

            // When no workspace id is found, the three capability flags below keep whatever values
            // the cloned default setting carried.
            if (!string.IsNullOrEmpty(currentWorkspaceID))
            {
                WorkspaceSettings settings = null;
                // A missing workspace leaves settings null; both later blocks check the workspace
                // for null separately.
                IWorkspace workspace = Lanvivio.Platform.Context.currentContext.User.GetWorkspaceById(currentWorkspaceID);

                if (workspace != null)
                {
                    settings = workspace.GetWorkspaceSettings();
                }
                if (workspace != null)
                {
                    // Effective dates are enabled only on OK_Response; any other response value
                    // turns the flag off.
                    if (workspace.IsEffectiveDateEnabled() == Lanvivio.Common.Response.OK_Response)
                    {
                        distribution.DistributionSettings.IsEffectiveDateEnabled = true;
                    }
                    else
                    {
                        distribution.DistributionSettings.IsEffectiveDateEnabled = false;
                    }

                    // Folder permissions need both loaded workspace settings and
                    // FolderPermissioningEnabled; otherwise the flag is set to false.
                    if (settings != null && settings.FolderPermissioningEnabled)
                    {
                        distribution.DistributionSettings.IsFolderPermissionEnabled = true;
                    }
                    else
                    {
                        distribution.DistributionSettings.IsFolderPermissionEnabled = false;
                    }

                    // This flag is only ever raised here: custom fields must be enabled in the
                    // workspace settings and the workspace must report Enabled status, and in any
                    // other case the cloned value stays.
                    if (settings != null && settings.CustomFieldEnabled)
                    {
                        if (workspace.GetCustomFieldsStatus() == CustomFieldStatus.Enabled)
                        {
                            distribution.DistributionSettings.IsCustomFieldsAvailable = true;
                        }
                    }
                }
            }

            // The distribution's custom-field list is replaced by the setting's list only when
            // that list has entries; a null or empty setting list leaves the distribution's list
            // untouched.
            if (distribution.DistributionSettings.CustomFieldsList != null && distribution.DistributionSettings.CustomFieldsList.Count > 0)
            {
                distribution.CustomFieldsList.Clear();

                // Copy Custom Fields from DistributionSettings to Distribution
                foreach (KeyValuePair<string, string> item in distribution.DistributionSettings.CustomFieldsList)
                {
                    distribution.CustomFieldsList.Add(item.Key, item.Value);
                }
            }

            // The setting registers last, after its flags and Parent link are in place.
            distribution.DistributionSettings.online();
            distribution.DistributionSettings.register(distribution.Id.WorkspaceId);

            distribution.IsLoaded = true;
            return distribution;
        }

        public Response DeleteDistribution(IDistribution distribution)
        {
            // Starts as an error and becomes OK only after both the persisted data and the partial
            // entry are removed.
            Response response = Response.error_Response;

            PersistenceHelper.SetConfiguration(PlatfromType.App);
            // The lower-cased name leaves the name cache before the try, so it is no longer
            // reserved even if deletion then fails, and an exception on this line reaches the
            // caller instead of becoming error_Response.
            DistributionNameCache.Instance.Remove(distribution.Name.ToLower());
            try
            {
                PersistenceHelper.SetConfiguration(PlatfromType.App);
                // The persisted file is addressed by distribution name, user name and the
                // distributions folder path.
                PersistenceHelper.DeletePersistedData(distribution.Name, Context.currentContext.User.Name, CommonUtilities.GetDistributionsFolderPath());

                // RemoveDistributionPartial matches only on Name, so the other fields copied into
                // this partial do not affect which entry is removed.
                DistributionPartial removeDistPartial = new DistributionPartial();
                removeDistPartial.Id = distribution.Id.Index;
                removeDistPartial.WsId = distribution.Id.WorkspaceId;
                removeDistPartial.Name = distribution.Name;
                removeDistPartial.Stage = distribution.Stage;
                removeDistPartial.Status = distribution.Status;
                removeDistPartial.WorkspaceId = distribution.WorkspaceId;
                removeDistPartial.BatchID = distribution.BatchID;
                removeDistPartial.CreateDateTime = distribution.CreateDateTime;
                removeDistPartial.LastUpdateDateTime = distribution.LastUpdateDateTime;
                removeDistPartial.LastProcessingDateTime = distribution.LastProcessingDateTime;
                removeDistPartial.LastLoginDateTime = distribution.LastLoginDateTime;
                removeDistPartial.IsAnyError = distribution.IsAnyError;
                removeDistPartial.HasAnyUpload = distribution.HasAnyUpload;
                removeDistPartial.IsValid = distribution.IsValid;
                removeDistPartial.DistributionType = distribution.DistributionType;
                removeDistPartial.Size = distribution.Size;
                removeDistPartial.IsUnfreezed = distribution.IsUnfreezed;

                RemoveDistributionPartial(removeDistPartial);
                response = Response.OK_Response;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as error_Response instead of propagating.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                response = Response.error_Response;

            }
            return response;
        }

        public WSBResponse IsValidDistributionName(string oldDistributionName, string distributionName)
        {
            // Starts as OK; each failing check overwrites MainResponse and ErrorCode, so when
            // several checks fail the one evaluated last decides the code. The character check
            // below sits outside the else-if chain and runs last.
            WSBResponse serverResponse = new WSBResponse();
            serverResponse.MainResponse = Response.OK_Response;

            // Early return is needed because every later check calls methods on distributionName.
            if (string.IsNullOrEmpty(distributionName))
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionEmptyNameNotAllowed";
                return serverResponse;
            }

            // Uniqueness comes first, so a whitespace-only name reaches the name cache before the
            // trimmed-empty check. Example: renaming "Q1" to "Q1 Report" while "q1 report" is
            // cached gives AlreadyExists.
            if (!IsDistributionNameUnique(oldDistributionName, distributionName))
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionAlreadyExistsWithNameEntered";
            }
            else if (string.IsNullOrEmpty(distributionName.Trim()))
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionEmptyNameNotAllowed";
            }
            else if (distributionName.Trim().Length > DistributionValidations.MaxLength)
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionNameExceedsMaxLength";
            }
            else if (!string.IsNullOrEmpty(oldDistributionName) && oldDistributionName != distributionName)
            {
                if (!IsDistributionExist(oldDistributionName))
                {
                    serverResponse.MainResponse = Response.error_Response;
                    serverResponse.ErrorCode = "FileSplit_DistributionDoesNotExist";
                }
            }

            // Rejects any character in NotAllowedChars, a double forward slash, or a backslash; a
            // single forward slash passes unless NotAllowedChars lists it.
            if (distributionName.IndexOfAny(Lanvivio.Common.FileSplit.TitleValidator.NotAllowedChars) >= 0
                || distributionName.Contains(@"//")
                || distributionName.Contains("\\"))
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionNameInvalidCharacters";
            }

            return serverResponse;
        }

        /// <summary>
        /// To determine whether distribution already exists.
        /// </summary>
        /// <param name="oldDistributionName"></param>
        /// <returns></returns>
        private bool IsDistributionExist(string oldDistributionName)
        {
            // Looks up the lower-cased, trimmed name in the cache, which the listing methods fill
            // with lower-cased names; a null name throws.
            return DistributionNameCache.Instance.Contains(oldDistributionName.ToLower().Trim());
        }

        /// <summary>
        /// To determine whether distribution name is unique
        /// </summary>
        /// <param name="oldDistributionName"></param>
        /// <param name="distributionName"></param>
        /// <returns></returns>
        public static bool IsDistributionNameUnique(string oldDistributionName, string distributionName)
        {
            // An exact, case-sensitive match of old and new names is accepted without consulting
            // the cache. Example: renaming "Sales" to "sales" skips this shortcut, finds "sales"
            // in the cache, and reports the name as taken.
            if (distributionName == oldDistributionName)
            {
                return true;
            }
            return !DistributionNameCache.Instance.Contains(distributionName.ToLower().Trim());
        }

        public Response DeleteDistributionSetting()
        {
            // The instance is newly constructed with no name or type set here, so the result
            // depends entirely on DistributionSetting.DeleteDistributionSetting.
            DistributionSetting dSetting = new DistributionSetting();
            return dSetting.DeleteDistributionSetting();
        }

        #endregion

        #region Template Field
        /// <summary>
        /// To create a new template field
        /// </summary>
        /// <returns>TemplateField</returns>
        public TemplateField GetTemplateFieldObject()
        {
            // Unlike the other factories in this class, the field is returned without online() or
            // register().
            return new TemplateField();
        }

        #endregion

        #region search distribution
        /// <summary>
        /// To search distribution by date
        /// </summary>
        /// <returns></returns>
        private List<Distribution> SearchByCreationDate(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            // Both bounds are strict: an item whose CreateDateTime equals CreationDateFrom or
            // CreationDateTo exactly is left out.
            List<Distribution> distList = new List<Distribution>();
            foreach (Distribution dtItem in SearchInList)
            {
                if (dtItem.CreateDateTime > SearchObject.CreationDateFrom && dtItem.CreateDateTime < SearchObject.CreationDateTo)
                {
                    distList.Add(dtItem);
                }
            }
            return distList;
        }

        /// <summary>
        /// To search distribution by last change date
        /// </summary>
        /// <returns></returns>
        private List<Distribution> SearchByLastChangeDate(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            // Same strict-bound filter as SearchByCreationDate, applied to LastUpdateDateTime and
            // the last-change range.
            List<Distribution> distList = new List<Distribution>();
            foreach (Distribution dtItem in SearchInList)
            {
                if (dtItem.LastUpdateDateTime > SearchObject.LastChangeDateFrom && dtItem.LastUpdateDateTime < SearchObject.LastChangeDateTo)
                {
                    distList.Add(dtItem);
                }
            }
            return distList;
        }

        /// <summary>
        /// To search distribution by processing date
        /// </summary>
        /// <returns></returns>
        private List<Distribution> SearchByProcessingDate(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            // Same strict-bound filter applied to LastProcessingDateTime and the processing range.
            List<Distribution> distList = new List<Distribution>();
            foreach (Distribution dtItem in SearchInList)
            {
                if (dtItem.LastProcessingDateTime > SearchObject.ProcessingDateFrom && dtItem.LastProcessingDateTime < SearchObject.ProcessingDateTo)
                {
                    distList.Add(dtItem);
                }
            }
            return distList;
        }

        /// <summary>
        /// To search distribution by name
        /// </summary>
        /// <returns></returns>
        private List<Distribution> SearchByName(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            List<Distribution> distList = new List<Distribution>();
            foreach (Distribution dtItem in SearchInList)
            {
                // String.Contains is ordinal and case-sensitive, so searching "sales" does not
                // match "Q1 Sales"; an empty DistributionName matches every item.
                if (dtItem.Name.Contains(SearchObject.DistributionName))
                {
                    distList.Add(dtItem);
                }
            }
            return distList;
        }

        private List<Distribution> SearchByStatus(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            List<Distribution> distList = new List<Distribution>();
            foreach (Distribution dtItem in SearchInList)
            {
                // Matches through the Status type's Equals against the criteria's Status.
                if (dtItem.Status.Equals(SearchObject.Status))
                {
                    distList.Add(dtItem);
                }
            }
            return distList;
        }

        private List<Distribution> SearchByWorkspaceId(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            List<Distribution> distList = new List<Distribution>();
            foreach (Distribution dtItem in SearchInList)
            {
                // Matches through Equals on each distribution's WorkspaceId against the criteria's
                // WorkspaceId.
                if (dtItem.WorkspaceId.Equals(SearchObject.WorkspaceId))
                {
                    distList.Add(dtItem);
                }
            }
            return distList;
        }
        #endregion

        /// <summary>
        /// Clears and drops the partial collection and also empties the process-wide name cache;
        /// returns true only when a collection existed, and with none present the name cache is
        /// left as it is.
        /// </summary>
        public bool RemoveDistributionPartialCache()
        {
            bool removed = false;
            if (DistributionPartialCol != null)
            {
                DistributionPartialCol.Clear();
                DistributionPartialCol = null;
                DistributionNameCache.Instance.Clear();
                removed = true;
            }
            return removed;
        }

        /// <summary>
        /// To get distribution list
        /// </summary>
        private IDistribution[] GetDistributionListPartialImpl(bool refresh)
        {
            // Turns the partial collection into full distributions under lockObj; Monitor.Enter
            // precedes the try, so the finally releases only a lock that was actually taken.
            List<Distribution> distributions = new List<Distribution>();
            Monitor.Enter(lockObj);
            try
            {

            // After this block the collection is either the existing non-empty one or a brand-new
            // empty one. With refresh true it is always new and empty, so the loop below finds
            // nothing and an empty array is returned.
            if ((DistributionPartialCol == null || DistributionPartialCol.Count == 0) || refresh)
            {
                // always get the updated list to update the status
                if (refresh)
                {
                    // RemoveDistributionPartialCache also clears DistributionNameCache, so every
                    // reserved name is dropped along with the collection.
                    RemoveDistributionPartialCache();
                }
                this.distributionPartialCol = new DistributionCollection();
            }
            if (DistributionPartialCol != null)
            {
                foreach (DistributionPartial item in DistributionPartialCol)
                {
                    if (item != null)
                    {
                        // A non-zero Id means the distribution was registered earlier; it is
                        // fetched from ObjectRegistry by (WsId, Id) and cast, and only IsUnfreezed
                        // is refreshed from the partial.
                        if (item.Id != 0)
                        {
                            Distribution dist = (Distribution)ObjectRegistry.getInstance().find(new ObjectId(item.WsId, item.Id));
                            dist.IsUnfreezed = item.IsUnfreezed;
                            distributions.Add(dist);
                            // Presence is tested with the trimmed lower-case name, but the
                            // untrimmed lower-case name is what gets added.
                            if (!DistributionNameCache.Instance.Contains(dist.Name.ToLower().Trim()))
                            {
                                DistributionNameCache.Instance.Add(dist.Name.ToLower());
                            }
                        }
                        else
                        {
                            // An Id of zero means the entry was never registered: a lightweight
                            // distribution is rebuilt from the summary fields, with an empty
                            // setting carrying only the WorkspaceID.
                            Distribution dist = new Distribution();
                            dist.Name = item.Name;
                            dist.BatchID = item.BatchID;
                            dist.Stage = item.Stage;
                            dist.Status = item.Status;
                            dist.DistributionSettings = new DistributionSetting();
                            dist.DistributionSettings.WorkspaceID = item.WorkspaceId;
                            dist.WorkspaceId = item.WorkspaceId;
                            dist.CreateDateTime = item.CreateDateTime;
                            dist.LastUpdateDateTime = item.LastUpdateDateTime;
                            dist.LastProcessingDateTime = item.LastProcessingDateTime;
                            dist.LastLoginDateTime = item.LastLoginDateTime;
                            dist.IsAnyError = item.IsAnyError;
                            dist.HasAnyUpload = item.HasAnyUpload;
                            dist.IsValid = item.IsValid;
                            dist.DistributionType = item.DistributionType;
                            dist.Size = item.Size;
                            dist.IsUnfreezed = item.IsUnfreezed;
                            dist.online();
                            dist.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                            // Writing the assigned Index and WorkspaceId back into the partial
                            // makes the next call take the registry path above for this entry.
                            item.Id = dist.Id.Index;
                            item.WsId = dist.Id.WorkspaceId;
                            distributions.Add(dist);
                            if (!DistributionNameCache.Instance.Contains(dist.Name.ToLower().Trim()))
                            {
                                DistributionNameCache.Instance.Add(dist.Name.ToLower());
                            }
                        }
                    }
                }
            }
            }
            finally
            {
                Monitor.Exit(lockObj);
            }
            return distributions.ToArray();
        }
        public IDistribution[] GetDistributionListPartial(bool refresh)
        {
            return GetDistributionListPartialImpl(refresh);
        }

        /// <summary>
        /// Two passes are needed: entries whose file (Item2) no longer exists are collected first,
        /// because removing from distributionsCache while enumerating it would throw
        /// InvalidOperationException.
        /// </summary>
        private void CleanupUnusedDistributionsCache()
        {
            if (distributionsCache != null && distributionsCache.Count > 0)
            {
                List<Tuple<IDistribution, string, DateTime>> itemsForRemovals = new List<Tuple<IDistribution, string, DateTime>>();

                foreach (Tuple<IDistribution, string, DateTime> cachedEntry in distributionsCache)
                {
                    if (cachedEntry != null)
                    {
                        if (!LongPaths.File.Exists(cachedEntry.Item2))
                        {
                            itemsForRemovals.Add(cachedEntry);
                        }
                    }
                }

                if (itemsForRemovals != null && itemsForRemovals.Count > 0)
                {
                    try
                    {
                        foreach (Tuple<IDistribution, string, DateTime> cachedEntry in itemsForRemovals)
                        {
                            distributionsCache.Remove(cachedEntry);
                            // Names are removed as stored on the distribution, not lower-cased,
                            // which matches the original-casing entries GetDistributionList adds
                            // near its end.
                            if (DistributionNameCache.Instance.Contains(cachedEntry.Item1.Name))
                            {
                                DistributionNameCache.Instance.Remove(cachedEntry.Item1.Name);
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Looks for the newest top-level *.dat file in the backup folder named by uniqueFileId and
        /// returns it only when it is strictly newer than the distribution file. Example:
        /// distribution written at 10:00 with backups at 09:00 and 11:00 returns the 11:00 file;
        /// with only the 09:00 backup the result is empty. Empty inputs, a missing distribution
        /// file or a missing folder also give an empty string.
        /// </summary>
        private string GetLatestBackupPosting(string parentPath, string uniqueFileId, string distributionFilePath)
        {
            string backupFilePath = string.Empty;
            if (!string.IsNullOrEmpty(parentPath) && !string.IsNullOrEmpty(uniqueFileId)
                && !string.IsNullOrEmpty(distributionFilePath) && LongPaths.File.Exists(distributionFilePath))
            {
                LongPaths.FileInfo distFileInfo = new LongPaths.FileInfo(distributionFilePath);
                string backUpFileInDir = LongPaths.Path.Combine(parentPath, CommonUtilities.GetDistributionsBackupFolderPath(), uniqueFileId);
                if (LongPaths.Directory.Exists(backUpFileInDir))
                {
                    bool isAnyBackupAvailable = false;

                    var filSplitDirectoryInfo = new LongPaths.DirectoryInfo(backUpFileInDir);
                    var backupInfoFiles = filSplitDirectoryInfo.GetFiles("*.dat", SearchOption.TopDirectoryOnly);
                    if (backupInfoFiles != null && backupInfoFiles.Length > 0)
                    {
                        foreach (LongPaths.FileInfo backupInfoFile in backupInfoFiles)
                        {
                            if (backupInfoFile != null)
                            {
                                if (backupInfoFile.LastWriteTime > distFileInfo.LastWriteTime)
                                {
                                    isAnyBackupAvailable = true;
                                    // distFileInfo doubles as the running newest file; because it
                                    // starts as the distribution file, only strictly newer backups
                                    // replace it.
                                    distFileInfo = backupInfoFile;
                                }
                            }
                        }
                    }

                    if (isAnyBackupAvailable)
                    {
                        // The case-insensitive comparison keeps the distribution file itself from
                        // ever being returned as its own backup.
                        if (string.Compare(distributionFilePath, distFileInfo.FullName, true) != 0)
                        {
                            backupFilePath = distFileInfo.FullName;
                        }
                    }
                }
            }

            return backupFilePath;
        }

        /// <summary>
        /// Cheap gate for the listing: true only in Shared mode when at least one *.dat exists
        /// anywhere under the backup folder, so per-file backup lookups are skipped otherwise.
        /// </summary>
        private  bool IsAnyBackupPostingAvailable(FileSplitModeType fileSplitModeType,string parentPath)
        {
            bool isBackupPostingAvailable = false;
            if (fileSplitModeType == FileSplitModeType.Shared && !string.IsNullOrEmpty(parentPath))
            {
                string backupDir = LongPaths.Path.Combine(parentPath, CommonUtilities.GetDistributionsBackupFolderPath());

                if (LongPaths.Directory.Exists(backupDir))
                {
                    var files = LongPaths.Directory.GetFiles(backupDir, "*.dat", SearchOption.AllDirectories);
                    
                    if (files != null && files.Length > 0)
                    {
                        isBackupPostingAvailable = true;
                    }
                }
            }
            return isBackupPostingAvailable;
        }

        /// <summary>
        /// Gets the distributions from the persisted files and maps them to IDistribution objects
        /// </summary>
        /// <param name="searchCriteria">search filter criteria</param>
        /// <param name="refresh">refresh flag</param>
        /// <returns>[] IDistribution</returns>
        public IDistribution[] GetDistributionList(SearchFilterCriteria searchCriteria, Boolean refresh)
        {
            // Stays null if an exception reaches the outer catch before a result is assigned;
            // callers then get null instead of an array.
            IDistribution[] distributionArr = null;
            List<Distribution> distributions = new List<Distribution>();
            try
            {
                Monitor.Enter(lockObj);

                PersistenceHelper.SetConfiguration(PlatfromType.App);
                // The database queue is initialized on every call and stopped in the finally
                // block, so each listing is one queue session.
                DBPersistenceQueueManager.Instance.Initialize();
                // Refresh discards the object cache and name cache and clears DBFileLastUpdated
                // before the IsDBFetchRequired check below, so every file is examined again.
                if (refresh)
                {
                    if (distributionsCache != null)
                    {
                        distributionsCache.Clear();
                    }
                    else
                    {
                        distributionsCache = new List<Tuple<IDistribution, string, DateTime>>(); ;
                    }

                    DistributionNameCache.Instance.Clear();
                    DBPersistenceQueueManager.Instance.DBFileLastUpdated = null;
                }

                if (DBPersistenceQueueManager.Instance.IsDBFetchRequired())
                {
                    // Each database-cache tuple is later compared as (file path, write time,
                    // length, distribution).
                    DBPersistenceManager.Instance.DistributionsFromDBCache = DBPersistenceQueueManager.Instance.GetAllDistributionsFromDB();
                }

                // Local mode applies when there is no current context or user; only Shared mode
                // can enable backup handling.
                FileSplitModeType modeToBeUsed = FileSplitModeType.Local;

                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    modeToBeUsed = Context.currentContext.User.FileSplitMode;
                }

                // commonPath is the user's file-split root; both the Distributions folder and the
                // backup folder are resolved beneath it.
                string commonPath = PersistenceHelper.GetFileSplitDefaultPathForUser(Context.currentContext.User.Name);
                bool isAnyBackupPosting = IsAnyBackupPostingAvailable(modeToBeUsed, commonPath);

                LongPaths.FileInfo[] distributionfileNames = PersistenceHelper.persistenceManager.GetFilesInDirectories(LongPaths.Path.Combine(commonPath, "Distributions"));

                // datEntriesList records every file seen (later used to purge database rows),
                // duplicateDistributions holds cached objects reused unchanged, filesToBeExamined
                // holds files to load, and backupEntriesList pairs a file with its newer backup.
                List<string> datEntriesList = new List<string>();
                List<IDistribution> duplicateDistributions = new List<IDistribution>();
                List<LongPaths.FileInfo> filesToBeExamined = new List<LongPaths.FileInfo>();
                List<Tuple<string, string>> backupEntriesList = new List<Tuple<string, string>>();

                if (distributionfileNames != null && distributionfileNames.Length > 0)
                {
                    foreach (LongPaths.FileInfo fileInfo in distributionfileNames)
                    {
                        if (fileInfo != null)
                        {
                            bool examineFile = false;
                            datEntriesList.Add(fileInfo.FullName);
                            // Reuse test, example: a cache entry for A.dat with Item3 at 10:00 is
                            // reused while the file still shows 10:00, but the file is examined
                            // again once it shows 10:05. With refresh every file is examined.
                            if (!refresh)
                            {
                                var existingCacheEntry = distributionsCache.Find(x => string.Compare(fileInfo.FullName, x.Item2, true) == 0);

                                if (existingCacheEntry != null)
                                {
                                    if (DateTime.Compare(existingCacheEntry.Item3, fileInfo.LastWriteTime) == 0)
                                    {
                                        duplicateDistributions.Add(existingCacheEntry.Item1);
                                    }
                                    else
                                    {
                                        examineFile = true;
                                    }
                                }
                                else
                                {
                                    examineFile = true;
                                }
                            }
                            else
                            {
                                examineFile = true;
                            }

                            if (examineFile)
                            {
                                filesToBeExamined.Add(fileInfo);
                            }
                        }
                    }
                }

                // ConcurrentBag is used because the parallel loop adds from several threads; its
                // enumeration order is not the file order, and the final order comes from the sort
                // at the end.
                ConcurrentBag<Tuple<Distribution, LongPaths.FileInfo>> tempDistCollection = new ConcurrentBag<Tuple<Distribution, LongPaths.FileInfo>>();

                if (filesToBeExamined != null && filesToBeExamined.Count > 0)
                {
                    // At most five files are deserialized at the same time.
                    ParallelOptions options = new ParallelOptions { MaxDegreeOfParallelism = 5 };

                    Parallel.ForEach(filesToBeExamined, options, dInfo =>
                    {
                        try
                        {
                            bool cacheHit = false;
                            bool dBEntry = false;
                            string backupFilePath = string.Empty;
                            Distribution newDistribution = null;

                            if (isAnyBackupPosting)
                            {
                                string uniqueFileId = UniqueFileIdUtility.GetFileUniqueId(dInfo.FullName);
                                if (!string.IsNullOrEmpty(uniqueFileId))
                                {
                                    backupFilePath = GetLatestBackupPosting(commonPath, uniqueFileId, dInfo.FullName);
                                }

                                if (!string.IsNullOrEmpty(backupFilePath))
                                {
                                    // List<T> is not thread-safe, so adds from the parallel
                                    // workers are serialized with this lock.
                                    lock (backupEntriesList)
                                    {
                                        backupEntriesList.Add(new Tuple<string, string>(dInfo.FullName, backupFilePath));
                                    }
                                }
                            }

                            // The database cache is consulted only when no newer backup was found,
                            // so a file with a backup is always loaded from that backup.
                            if (DBPersistenceManager.Instance.DistributionsFromDBCache != null && DBPersistenceManager.Instance.DistributionsFromDBCache.Count > 0 && string.IsNullOrEmpty(backupFilePath))
                            {
                                if (DBPersistenceManager.Instance.DistributionsFromDBCache.Exists(x => (string.Compare(x.Item1, dInfo.FullName, true) == 0)))
                                {
                                    // dBEntry records that the database already knows this path
                                    // even when the row turns out stale; it is passed on to
                                    // AddInsertCommand.
                                    dBEntry = true;

                                    var dbEntry = DBPersistenceManager.Instance.DistributionsFromDBCache.Find(x => (string.Compare(x.Item1, dInfo.FullName, true) == 0));

                                    // A database hit needs both the same LastWriteTime and the
                                    // same byte length; e.g. equal times with lengths 2048 and
                                    // 2050 count as a miss and the file is reloaded.
                                    if (DateTime.Compare(dInfo.LastWriteTime, dbEntry.Item2) == 0 && dInfo.Length == dbEntry.Item3)
                                    {
                                        cacheHit = true;
                                        newDistribution = dbEntry.Item4;
                                    }
                                }
                            }

                            if (cacheHit && newDistribution != null)
                            {
                                tempDistCollection.Add(new Tuple<Distribution, LongPaths.FileInfo>(newDistribution, dInfo));
                            }
                            else
                            {
                                object file = null;

                                if (!string.IsNullOrEmpty(backupFilePath) && LongPaths.File.Exists(backupFilePath))
                                {
                                    file = PersistenceHelper.retrievePersistedDataWithRetry(backupFilePath);
                                }
                                else
                                {
                                    // Without a usable backup the file is read from the
                                    // Distributions folder by its file name.
                                    file = PersistenceHelper.retrievePersistedDataWithRetry(LongPaths.Path.Combine(commonPath, "Distributions", dInfo.Name));
                                }

                                if (file != null)
                                {
                                    // The as-cast yields a null Item1 for an object that is not a
                                    // Distribution; such entries are skipped by the null check
                                    // when the bag is processed.
                                    tempDistCollection.Add(new Tuple<Distribution, LongPaths.FileInfo>(file as Distribution, dInfo));
                                    // Only loads from the real file are queued for the database,
                                    // so backup content is not written to it.
                                    if (string.IsNullOrEmpty(backupFilePath))
                                    {
                                        DBPersistenceQueueManager.Instance.AddInsertCommand(file as Distribution, dInfo.FullName, dBEntry);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure loading one file is logged, and that distribution is
                            // simply missing from this listing.
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                        }

                        return;
                    });
                }

                // After loading, each newer backup is copied over its distribution file, and the
                // backup's directory is deleted only when the copy succeeded. This listing already
                // used the backup content, so the copy brings the disk in line with it.
                if (backupEntriesList != null && backupEntriesList.Count > 0)
                {
                    try
                    {
                        foreach (var entry in backupEntriesList)
                        {
                            string fileSplitInfoFile = entry.Item1;
                            string backupInfoFile = entry.Item2;

                            if (LongPaths.File.Exists(fileSplitInfoFile) && LongPaths.File.Exists(backupInfoFile))
                            {
                                // A locked distribution file is left alone, so its backup stays in
                                // place for a later listing to apply.
                                if (!CommonUtilities.IsFileLocked(fileSplitInfoFile))
                                {
                                    bool copySucceeded = false;

                                    try
                                    {
                                        LongPaths.File.Copy(backupInfoFile, fileSplitInfoFile, true);
                                        copySucceeded = true;
                                    }
                                    catch { }

                                    try
                                    {
                                        if (copySucceeded)
                                        {
                                            string dirToDelete = LongPaths.Path.GetDirectoryName(backupInfoFile);

                                            if (LongPaths.Directory.Exists(dirToDelete))
                                            {
                                                // The whole uniqueFileId folder is deleted
                                                // recursively, including any older backups inside
                                                // it.
                                                LongPaths.Directory.Delete(dirToDelete, true);
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                    }
                }

                // Summaries gathered here are merged into the partial collection after the loop.
                List<DistributionPartial> distributionPartialList = new List<DistributionPartial>();

                if (tempDistCollection.Count > 0)
                {
                    foreach (var distItem in tempDistCollection)
                    {
                        try
                        {
                            if (distItem == null || distItem.Item1 == null)
                            {
                                continue;
                            }

                            if (!DistributionNameCache.Instance.Contains(distItem.Item1.Name.ToLower().Trim()))
                            {
                                DistributionNameCache.Instance.Add(distItem.Item1.Name.ToLower());
                            }

                            // Replacing any entry for the same path (case-insensitive) keeps one
                            // cache entry per file, now stamped with the write time seen during
                            // the scan.
                            var existingCacheEntry = distributionsCache.Find(x => string.Compare(distItem.Item2.FullName, x.Item2, true) == 0);
                            if (existingCacheEntry != null)
                            {
                                distributionsCache.Remove(existingCacheEntry);
                            }
                            distributionsCache.Add(new Tuple<IDistribution, string, DateTime>(distItem.Item1, distItem.Item2.FullName, distItem.Item2.LastWriteTime));

                            // Deserialized objects must be put online, registered under the user's
                            // workspace id and re-linked to their parents; the same is repeated
                            // for the data source, settings, items with their field values and
                            // field details, and the template source with its fields.
                            distItem.Item1.online();
                            distItem.Item1.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                            if (distItem.Item1.DataFileSource != null)
                            {
                                distItem.Item1.DataFileSource.online();
                                distItem.Item1.DataFileSource.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                distItem.Item1.DataFileSource.Parent = distItem.Item1;
                            }
                            if (distItem.Item1.DistributionSettings != null)
                            {
                                distItem.Item1.DistributionSettings.online();
                                distItem.Item1.DistributionSettings.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                distItem.Item1.DistributionSettings.Parent = distItem.Item1;
                            }
                            if (distItem.Item1.DistributionItems != null)
                            {
                                foreach (DistributionItem item in distItem.Item1.DistributionItems)
                                {
                                    if (item != null)
                                    {
                                        // Items are taken offline and their handler registry
                                        // cleared before going online again, unlike the other
                                        // objects in the graph.
                                        item.offline();
                                        item.clearHandlerRegistry();
                                        item.online();
                                        item.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                        item.Parent = distItem.Item1;
                                        if (item.TemplateFieldValues != null)
                                        {
                                            foreach (TemplateFieldValue tfv in item.TemplateFieldValues)
                                            {
                                                tfv.online();
                                                tfv.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                                tfv.Parent = item;
                                                TemplateField field = (TemplateField)tfv.FieldDetails;
                                                field.online();
                                                field.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                            }
                                        }
                                    }
                                }
                            }
                            if (distItem.Item1.TemplateFileSource != null)
                            {
                                distItem.Item1.TemplateFileSource.online();
                                distItem.Item1.TemplateFileSource.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                distItem.Item1.TemplateFileSource.Parent = distItem.Item1;
                                if (distItem.Item1.TemplateFileSource.TemplateFields != null)
                                {
                                    foreach (ITemplateField item in distItem.Item1.TemplateFileSource.TemplateFields)
                                    {
                                        TemplateField field = (TemplateField)item;
                                        field.online();
                                        field.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);

                                    }
                                }
                            }

                            // The stored path is always the real distribution file, even when the
                            // content came from a backup.
                            distItem.Item1.persistedDataFilePath = distItem.Item2.FullName;
                            {
                                // The summary is built after register, so Id.Index and
                                // Id.WorkspaceId hold the registered identity used by
                                // GetDistributionListPartialImpl's registry lookup.
                                DistributionPartial distributionPartial = new DistributionPartial();
                                distributionPartial.Id = distItem.Item1.Id.Index;
                                distributionPartial.WsId = distItem.Item1.Id.WorkspaceId;
                                distributionPartial.Name = distItem.Item1.Name;
                                distributionPartial.BatchID = distItem.Item1.BatchID;
                                distributionPartial.Stage = distItem.Item1.Stage;
                                distributionPartial.Status = distItem.Item1.Status;
                                distributionPartial.WorkspaceId = distItem.Item1.WorkspaceId;
                                distributionPartial.CreateDateTime = distItem.Item1.CreateDateTime;
                                distributionPartial.LastUpdateDateTime = distItem.Item1.LastUpdateDateTime;
                                distributionPartial.LastProcessingDateTime = distItem.Item1.LastProcessingDateTime;
                                distributionPartial.LastLoginDateTime = distItem.Item1.LastLoginDateTime;
                                distributionPartial.IsAnyError = distItem.Item1.IsAnyError;
                                distributionPartial.HasAnyUpload = distItem.Item1.HasAnyUpload;
                                distributionPartial.IsValid = distItem.Item1.IsValid;
                                distributionPartial.DistributionType = distItem.Item1.DistributionType;
                                distributionPartial.Size = distItem.Item1.Size;
                                distributionPartial.IsUnfreezed = distItem.Item1.IsUnfreezed;

                                distributionPartialList.Add(distributionPartial);
                                distributions.Add(distItem.Item1);

                                // This adds the name in its original casing, so the name cache can
                                // hold both "Sales" and "sales" for one distribution.
                                if (!DistributionNameCache.Instance.Contains(distItem.Item1.Name))
                                {
                                    DistributionNameCache.Instance.Add(distItem.Item1.Name);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // A failure in one distribution is logged and the loop continues with
                            // the rest.
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                        }
                    }
                }

                if (distributionPartialList != null && distributionPartialList.Count > 0)
                {
                    try
                    {
                        // doNotRefreshCollection is true because the refresh path would call
                        // GetDistributionListPartial(true), which clears the partial collection
                        // and the name cache just rebuilt here.
                        SaveDistributionPartial(distributionPartialList, true);
                    }
                    catch (Exception ex)
                    {
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                    }
                }

                // Reused cached objects are appended after the freshly loaded ones without being
                // registered again, and only their original-casing names are added.
                if (duplicateDistributions != null && duplicateDistributions.Count > 0)
                {
                    foreach (IDistribution item in duplicateDistributions)
                    {
                        distributions.Add(item as Distribution);

                        if (!DistributionNameCache.Instance.Contains(item.Name))
                        {
                            DistributionNameCache.Instance.Add(item.Name);
                        }
                    }
                }

                // Queued database inserts from the parallel loop are written now, before stale
                // rows are pruned below.
                DBPersistenceQueueManager.Instance.ProcessDBInserts();

                // Runs after loading, so cache entries whose files were deleted since the last
                // listing are dropped.
                CleanupUnusedDistributionsCache();

                List<string> dbEntriesList = new List<string>();
                if (DBPersistenceManager.Instance.DistributionsFromDBCache != null && DBPersistenceManager.Instance.DistributionsFromDBCache.Count > 0)
                {
                    foreach (var dbEntry in DBPersistenceManager.Instance.DistributionsFromDBCache)
                    {
                        dbEntriesList.Add(dbEntry.Item1);
                    }
                }

                // Database rows whose paths are no longer among the files on disk are removed.
                RemoveUnusedDBEntries(dbEntriesList, datEntriesList);


                // With criteria and DisplayAll false, all six filters run on the full list and
                // their results are merged in a fixed order, skipping duplicates. The merge is a
                // union, so a distribution matching any one filter is returned. When nothing
                // matches the result is an empty array, not null.
                if (searchCriteria != null && searchCriteria.DisplayAll == false)
                {
                    List<Distribution> interSectList = new List<Distribution>();
                    List<Distribution> RetListName = SearchByName(distributions, searchCriteria);
                    List<Distribution> RetListCrDate = SearchByCreationDate(distributions, searchCriteria);
                    List<Distribution> RetListLastChgDate = SearchByLastChangeDate(distributions, searchCriteria);
                    List<Distribution> RetListProcDate = SearchByProcessingDate(distributions, searchCriteria);
                    List<Distribution> RetListWrkspId = SearchByWorkspaceId(distributions, searchCriteria);
                    List<Distribution> RetListStatus = SearchByStatus(distributions, searchCriteria);
                    if (RetListName.Count > 0 || RetListCrDate.Count > 0 || RetListLastChgDate.Count > 0 || RetListProcDate.Count > 0 || RetListWrkspId.Count > 0 || RetListStatus.Count > 0)
                    {
                        if (RetListName.Count > 0)
                        {
                            foreach (Distribution item in RetListName)
                            {
                                if (interSectList.Contains(item) == false)
                                {
                                    item.online();
                                    item.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                    interSectList.Add(item);
                                }
                            }
                        }
                        if (RetListCrDate.Count > 0)
                        {
                            foreach (Distribution item in RetListCrDate)
                            {
                                if (interSectList.Contains(item) == false)
                                {
                                    item.online();
                                    item.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                    interSectList.Add(item);
                                }
                            }
                        }
                        if (RetListLastChgDate.Count > 0)
                        {
                            foreach (Distribution item in RetListLastChgDate)
                            {
                                if (interSectList.Contains(item) == false)
                                {
                                    item.online();
                                    item.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                    interSectList.Add(item);
                                }
                            }
                        }
                        if (RetListProcDate.Count > 0)
                        {
                            foreach (Distribution item in RetListProcDate)
                            {
                                if (interSectList.Contains(item) == false)
                                {
                                    // Processing-date matches are added without the online and
                                    // register calls the other five branches make.
                                    interSectList.Add(item);
                                }
                            }
                        }
                        if (RetListWrkspId.Count > 0)
                        {
                            foreach (Distribution item in RetListWrkspId)
                            {
                                if (interSectList.Contains(item) == false)
                                {
                                    item.online();
                                    item.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                    interSectList.Add(item);
                                }
                            }
                        }
                        if (RetListStatus.Count > 0)
                        {
                            foreach (Distribution item in RetListStatus)
                            {
                                if (interSectList.Contains(item) == false)
                                {
                                    item.online();
                                    item.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                    interSectList.Add(item);
                                }
                            }
                        }
                    }
                    if (interSectList != null && interSectList.Count > 0)
                    {
                        // Results are ordered newest LastUpdateDateTime first; the unfiltered
                        // branch below uses the same ordering.
                        distributionArr = interSectList.OrderByDescending(c => c.LastUpdateDateTime).ToArray();
                    }
                    else
                    {
                        distributionArr = interSectList.ToArray();
                    }
                }
                else
                {
                    if (distributions != null && distributions.Count > 0)
                    {
                        distributionArr = distributions.OrderByDescending(c => c.LastUpdateDateTime).ToArray();
                    }
                    else
                    {
                        distributionArr = distributions.ToArray();
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown; distributionArr then keeps whatever value it
                // had, possibly null.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
            finally
            {
                // Runs on every path: the database queue session ends and lockObj is released.
                DBPersistenceQueueManager.Instance.StopProcessing();
                Monitor.Exit(lockObj);
            }

            return distributionArr;
        }

        private void RemoveUnusedDBEntries(List<string> dbEntriesList, List<string> datEntriesList)
        {
            if (dbEntriesList != null && dbEntriesList.Count > 0 && datEntriesList != null)
            {
                // Except compares case-insensitively and also removes duplicates. Example:
                // database paths ...\A.dat and ...\B.dat against disk path ...\a.dat pass only
                // B.dat on. An empty disk list passes every database path. The sequence is lazy
                // and is enumerated inside the callee.
                var result = dbEntriesList.Except(datEntriesList, StringComparer.OrdinalIgnoreCase);
                DBPersistenceQueueManager.Instance.RemoveUnusedDBEntries(result);
            }
        }

        /// <summary>
        /// To remove distributionPartial
        /// </summary>
        public void RemoveDistributionPartial(DistributionPartial removeDistPartial)
        {
            // Requires a non-empty collection; matching is on exact, case-sensitive Name.
            if (removeDistPartial != null && this.distributionPartialCol != null && DistributionPartialCol.Count > 0)
            {
                foreach (DistributionPartial distPartial in this.DistributionPartialCol)
                {
                    if (distPartial.Name == removeDistPartial.Name)
                    {
                        this.DistributionPartialCol.Remove(distPartial);
                        // Only the first match is removed, and breaking out right away avoids
                        // continuing to enumerate a collection that was just modified.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Update Distribution partial
        /// </summary>
        /// <param name="distributionPartialList">List of DistributionPartial</param>
        public void SaveDistributionPartial(List<DistributionPartial> distributionPartialList, bool doNotRefreshCollection = false)
        {
            PersistenceHelper.SetConfiguration(PlatfromType.App);
            // In Shared mode with a shared path, and unless the caller opts out, the collection is
            // first rebuilt through GetDistributionListPartial(true), and the user object is
            // marked dirty when that returns entries.
            if (Context.currentContext != null && Context.currentContext.User != null && Context.currentContext.User.FileSplitMode == FileSplitModeType.Shared && !string.IsNullOrEmpty(Context.currentContext.User.FileSplitSharedModePath) && !doNotRefreshCollection)
            {
                IDistribution[] distributionList = GetDistributionListPartial(true);
                if (distributionList != null && distributionList.Length>0)
                {
                    (Context.currentContext.User as AbstractBusinessObject).MarkDirty();
                }
            }
            if (distributionPartialList != null && distributionPartialList.Count > 0)
            {
                // Merging happens only when a collection already exists; otherwise the incoming
                // list is not added.
                if (this.DistributionPartialCol != null)
                {
                    foreach (DistributionPartial distPartial in distributionPartialList)
                    {
                        bool addNew = true;

                        if (distPartial != null)
                        {
                            // Entries match by case-insensitive name and are updated in place,
                            // Name included, so the stored casing follows the incoming partial;
                            // otherwise the partial is appended.
                            var existingDistPartial = this.DistributionPartialCol.FirstOrDefault(x => string.Compare(x.Name, distPartial.Name, true) == 0);
                            if (existingDistPartial != null)
                            {
                                existingDistPartial.Id = distPartial.Id;
                                existingDistPartial.WsId = distPartial.WsId;
                                existingDistPartial.Name = distPartial.Name;
                                existingDistPartial.BatchID = distPartial.BatchID;
                                existingDistPartial.Stage = distPartial.Stage;
                                existingDistPartial.Status = distPartial.Status;
                                existingDistPartial.WorkspaceId = distPartial.WorkspaceId;
                                existingDistPartial.CreateDateTime = distPartial.CreateDateTime;
                                existingDistPartial.LastUpdateDateTime = distPartial.LastUpdateDateTime;
                                existingDistPartial.LastProcessingDateTime = distPartial.LastProcessingDateTime;
                                existingDistPartial.LastLoginDateTime = distPartial.LastLoginDateTime;
                                existingDistPartial.IsAnyError = distPartial.IsAnyError;
                                existingDistPartial.HasAnyUpload = distPartial.HasAnyUpload;
                                existingDistPartial.IsValid = distPartial.IsValid;
                                existingDistPartial.DistributionType = distPartial.DistributionType;
                                existingDistPartial.Size = distPartial.Size;
                                existingDistPartial.IsUnfreezed = distPartial.IsUnfreezed;
                                addNew = false;
                            }

                            if (addNew)
                            {
                                if (this.DistributionPartialCol == null)
                                {
                                    this.DistributionPartialCol = new DistributionCollection();
                                }
                                this.DistributionPartialCol.Add(distPartial);
                            }
                        }
                    }
                }
            }
        }

        public void SaveDistributionPartial(DistributionPartial distributionPartial, bool doNotRefreshCollection = false)
        {
            // Single-item variant: same optional refresh, but matching compares upper-cased names,
            // skips stored entries with empty names, and creates the collection when none exists.
            bool addNew = true;
            PersistenceHelper.SetConfiguration(PlatfromType.App);

            if (Context.currentContext != null && Context.currentContext.User != null && Context.currentContext.User.FileSplitMode == FileSplitModeType.Shared && !string.IsNullOrEmpty(Context.currentContext.User.FileSplitSharedModePath) && !doNotRefreshCollection)
            {
                IDistribution[] distributionList = GetDistributionListPartial(true);
                if (distributionList != null && distributionList.Length>0)
                {
                    (Context.currentContext.User as AbstractBusinessObject).MarkDirty();
                }
            }
            if (distributionPartial != null)
            {
                if (this.DistributionPartialCol != null)
                {
                    foreach (var dstItem in this.DistributionPartialCol)
                    {
                        if (!string.IsNullOrEmpty(dstItem.Name) && dstItem.Name.ToUpper() == distributionPartial.Name.ToUpper())
                        {
                            dstItem.Id = distributionPartial.Id;
                            dstItem.WsId = distributionPartial.WsId;
                            dstItem.Name = distributionPartial.Name;
                            dstItem.BatchID = distributionPartial.BatchID;
                            dstItem.Stage = distributionPartial.Stage;
                            dstItem.Status = distributionPartial.Status;
                            dstItem.WorkspaceId = distributionPartial.WorkspaceId;
                            dstItem.CreateDateTime = distributionPartial.CreateDateTime;
                            dstItem.LastUpdateDateTime = distributionPartial.LastUpdateDateTime;
                            dstItem.LastProcessingDateTime = distributionPartial.LastProcessingDateTime;
                            dstItem.LastLoginDateTime = distributionPartial.LastLoginDateTime;
                            dstItem.IsAnyError = distributionPartial.IsAnyError;
                            dstItem.HasAnyUpload = distributionPartial.HasAnyUpload;
                            dstItem.IsValid = distributionPartial.IsValid;
                            dstItem.DistributionType = distributionPartial.DistributionType;
                            dstItem.Size = distributionPartial.Size;
                            dstItem.IsUnfreezed = distributionPartial.IsUnfreezed;

                            addNew = false;
                            // Only the first matching entry is updated.
                            break;
                        }
                    }
                }

                if (addNew)
                {
                    if (this.DistributionPartialCol == null)
                    {
                        this.DistributionPartialCol = new DistributionCollection();
                    }
                    this.DistributionPartialCol.Add(distributionPartial);
                }
            }
        }

        private bool IsSendMeCopyEnabled()
        {
            // Defaults to true and is overridden only when the user's preferences and their
            // General section are available.
            bool isEnablePostingSendMeACopy = true;

            if (Context.currentContext != null && Context.currentContext.User != null && Context.currentContext.User != null)
            {
                UserPreferences userSettings = Context.currentContext.User.RetrieveUserOption();
                if (userSettings != null && userSettings.General != null)
                {
                    isEnablePostingSendMeACopy = userSettings.General.EnablePostingSendMeACopy;
                }
            }

            return isEnablePostingSendMeACopy;
        }

        #region Report

        /// <summary>
        /// To Export System Codes
        /// </summary>
        /// <param name="sysCodesLookupsType"></param>
        /// <param name="reportFormatType"></param>
        /// <returns></returns>
        public string ExportSystemCodes(SystemCodesLookupsType sysCodesLookupsType, ReportFormat reportFormatType, string workspaceId, string folderContentPath)
        {
            // Writes a report for the chosen lookup type and returns its path. FileSelection goes
            // to an xlsx folder listing; every other type opens streamWriter, writes a header row,
            // then rows for each selected workspace. The returned path is set even when writing
            // fails partway.
            Context context = Context.currentContext;
            string currentWorkspaceDetailspath = string.Empty;
            string fileExtension = ".xls";
            string delimeter;
            try
            {
                UserPreferences userPref = context.User.RetrieveUserOption();
                // Format mapping: Xls uses tabs with .xls, or .xlsx for FileSelection; Csv uses
                // commas with .csv; Tsv uses tabs with .tsv; any other value falls back to tabs
                // with .xls. Every branch assigns delimeter, as definite assignment requires.
                switch (reportFormatType)
                {
                    case ReportFormat.Xls:
                        if (sysCodesLookupsType == SystemCodesLookupsType.FileSelection)
                        {
                            fileExtension = ".xlsx";
                        }
                        else
                        {
                            fileExtension = ".xls";
                        }
                        delimeter = "\t";
                        break;
                    case ReportFormat.Csv:
                        fileExtension = ".csv";
                        delimeter = ",";
                        break;
                    case ReportFormat.Tsv:
                        fileExtension = ".tsv";
                        delimeter = "\t";
                        break;
                    default:
                        fileExtension = ".xls";
                        delimeter = "\t";
                        break;
                }
                // With a report path that exists, output goes to its Reports subfolder, created
                // when missing. The file name ends with the current local time whose "/" and ":"
                // are replaced by "." because those characters cannot appear in file names; e.g.
                // 10:05:07 becomes 10.05.07.
                if ((userPref != null) && (userPref.General != null) && (userPref.General.SynchReportPath != null) && LongPaths.Directory.Exists(userPref.General.SynchReportPath))
                {
                    currentWorkspaceDetailspath = userPref.General.SynchReportPath;
                    currentWorkspaceDetailspath = LongPaths.Path.Combine(currentWorkspaceDetailspath, "Reports");

                    if (!LongPaths.Directory.Exists(currentWorkspaceDetailspath))
                    {
                        LongPaths.Directory.CreateDirectory(currentWorkspaceDetailspath);
                    }

                    if (sysCodesLookupsType == SystemCodesLookupsType.FileSelection)
                    {
                        currentWorkspaceDetailspath = LongPaths.Path.Combine(currentWorkspaceDetailspath, Lanvivio.Common.ILResources.ILResources.GetString("DistributionStage_FileSelection") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + fileExtension);
                    }
                    else
                    {
                        currentWorkspaceDetailspath = LongPaths.Path.Combine(currentWorkspaceDetailspath, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Context.currentContext.User.Name) + " " + Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + fileExtension);
                    }
                }
                else
                {
                    // Without a usable report path, Combine of an empty string and "Reports" gives
                    // a relative folder under the current working directory. FileSelection reports
                    // go there, while the other types take a path from GetAppDataPath instead.
                    currentWorkspaceDetailspath = LongPaths.Path.Combine(currentWorkspaceDetailspath, "Reports");
                    if (!LongPaths.Directory.Exists(currentWorkspaceDetailspath))
                    {
                        LongPaths.Directory.CreateDirectory(currentWorkspaceDetailspath);
                    }
                    if (sysCodesLookupsType == SystemCodesLookupsType.FileSelection)
                    {
                        currentWorkspaceDetailspath = LongPaths.Path.Combine(currentWorkspaceDetailspath, Lanvivio.Common.ILResources.ILResources.GetString("DistributionStage_FileSelection") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + fileExtension);
                    }
                    else
                    {
                        currentWorkspaceDetailspath = PersistenceHelper.GetAppDataPath(context.User.Name, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Context.currentContext.User.Name) + " " + Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + fileExtension);
                    }
                }
                if (sysCodesLookupsType == SystemCodesLookupsType.FileSelection)
                {
                    // Nulling the field keeps the finally block from closing a writer left over
                    // from an earlier export; the folder report writes its own file.
                    streamWriter=null;
                    return GenerateFolderContentsReport(folderContentPath, currentWorkspaceDetailspath);
                }
                if (reportFormatType == ReportFormat.Csv)
                {
                    // CSV output is written as UTF-8; every other format uses UTF-32.
                    streamWriter = LongPaths.File.CreateStreamWriter(currentWorkspaceDetailspath, false, new UTF8Encoding());
                }
                else
                {
                    streamWriter = LongPaths.File.CreateStreamWriter(currentWorkspaceDetailspath, false, new UTF32Encoding());
                }

                // The three parameter types get a three-column header; all others get five
                // columns. Every header and data row ends with a trailing delimiter.
                if (sysCodesLookupsType == SystemCodesLookupsType.ProtectPrintParameters || sysCodesLookupsType == SystemCodesLookupsType.PermissionParameters || sysCodesLookupsType == SystemCodesLookupsType.RetractParameters)
                {
                    streamWriter.WriteLine("ObjectType" + delimeter + "ObjectName" + delimeter + "ObjectId" + delimeter);
                }
                else
                {
                    streamWriter.WriteLine("Exchange_ID" + delimeter + "Exchange_Name" + delimeter + "ObjectType" + delimeter + "ObjectName" + delimeter + "ObjectId" + delimeter);
                }

                IWorkspace[] workspaceList = context.User.getWorkspaceList();
                for (int workspaceCnt = 0; workspaceCnt < workspaceList.Length; workspaceCnt++)
                {
                    // A null workspaceId selects every workspace; otherwise only the workspace
                    // whose id matches.
                    if ((workspaceId == null || workspaceId == workspaceList[workspaceCnt].getWorkSpaceID()))
                    {
                        try
                        {
                            if (SystemCodesLookupsType.Exchanges == sysCodesLookupsType)
                            {
                                // Workspace names pass through formula encoding and CSV escaping
                                // before being quoted; Exchanges rows repeat the workspace id as
                                // the ObjectId.
                                string wrkspName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(workspaceList[workspaceCnt].DisplayName);
                                wrkspName = CommonUtilities.EscapeCSVCellValue(wrkspName);
                                streamWriter.WriteLine(workspaceList[workspaceCnt].getWorkSpaceID() + delimeter + "\"" + wrkspName + "\""
                                    + delimeter + "Exchange" + delimeter + "\"" + wrkspName + "\""
                                    + delimeter + workspaceList[workspaceCnt].getWorkSpaceID() + delimeter);
                            }
                            else
                            {
                                // PrepareReport returns true unless it throws, so for the three
                                // parameter types the loop stops after the first selected
                                // workspace, since their fixed rows would otherwise be written
                                // once per workspace.
                                if (PrepareReport(workspaceList[workspaceCnt] as AbstractWorkspace, sysCodesLookupsType, delimeter))
                                {
                                    if (sysCodesLookupsType == SystemCodesLookupsType.ProtectPrintParameters || sysCodesLookupsType == SystemCodesLookupsType.PermissionParameters || sysCodesLookupsType == SystemCodesLookupsType.RetractParameters)
                                        break;
                                }
                            }
                        }
                        catch (Lanvivio.Common.Utilities.Exceptions.ILCBaseApplicationException ex)
                        {
                            // Application exceptions are logged as information and rethrown; the
                            // outer handler logs them again and rethrows, while other exceptions
                            // only skip the current workspace.
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Inform);
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Exception raised in Reports Manager ", LogMessageType.Error, LogMessagePriority.High);
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                        }
                    }
                }
            }
            catch (Lanvivio.Common.Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Inform);
                throw ex;
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Exception raised in Reports Manager ", LogMessageType.Error, LogMessagePriority.High);
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
            finally
            {
                // Runs on every path, so whatever rows were written before a failure are flushed
                // to the file.
                if (streamWriter != null)
                {
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
            return currentWorkspaceDetailspath;
        }

        /// <summary>
        /// Lists the top-level files of folderContentPath, one row each with the file name in the
        /// first column and the other two empty, and saves it as xlsx. Returns filePath on success,
        /// or an empty string on failure or empty inputs; a missing folder still yields a sheet
        /// with only the headers.
        /// </summary>
        private string GenerateFolderContentsReport(string folderContentPath, string filePath)
        {
            string des = string.Empty;
            if (!string.IsNullOrEmpty(folderContentPath) && !string.IsNullOrEmpty(filePath))
            {
                try
                {
                    var dt = new DataTable("DALVIRIA Report");
                    dt.Columns.Add(Lanvivio.Common.ILResources.ILResources.GetString("DistributionStage_FileSelection"), typeof(string));
                    dt.Columns.Add(Lanvivio.Common.ILResources.ILResources.GetString("SystemCodesLookupsType_Folders"), typeof(string));
                    dt.Columns.Add(Lanvivio.Common.ILResources.ILResources.GetString("SystemCodesLookupsType_Groups"), typeof(string));

                    var objDirectoryInfo = new LongPaths.DirectoryInfo(folderContentPath);
                    if (objDirectoryInfo.Exists)
                    {
                        var listFiles = objDirectoryInfo.GetFiles();

                        foreach (LongPaths.FileInfo fileInfo in listFiles)
                        {
                            dt.Rows.Add(fileInfo.Name, "", "");
                        }
                    }
                    ExcelHelper.ExcelHelper.ConvertDataTableToXlsx(dt, filePath);
                    des = filePath;
                }
                catch (Exception ex)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Exception raised in Reports Manager ", LogMessageType.Error, LogMessagePriority.High);
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                }
            }

            return des;
        }

        /// <summary>
        /// Prepare Report
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="sysCodesLookupsType"></param>
        /// <returns></returns>
        private bool PrepareReport(AbstractWorkspace workspace, SystemCodesLookupsType sysCodesLookupsType, string delimeter)
        {
            // Appends rows for one workspace to streamWriter. Server-backed types first call
            // GetMultiFactorEntry and accept the workspace agreement; the three parameter types
            // write fixed rows with no server call. Types not handled by the switch write nothing.
            // The result is always true unless an application exception is rethrown.
            IContent[] content;
            try
            {
                ICommunicator communicator = workspace.getCommunicator();

                if (sysCodesLookupsType != SystemCodesLookupsType.PermissionParameters && sysCodesLookupsType != SystemCodesLookupsType.ProtectPrintParameters && sysCodesLookupsType != SystemCodesLookupsType.RetractParameters)
                {
                    workspace.GetMultiFactorEntry(null, null, null);
                    communicator.acceptWorkspaceAgreement(workspace.ILuri);
                }
                ServerReport report;
                switch (sysCodesLookupsType)
                {
                    case SystemCodesLookupsType.Group:
                        // ArcEnabled workspaces are queried by workspace id, others by ILuri with
                        // the flag set to true; the Folders_and_Groups case below chooses the same
                        // way.
                        if (workspace.ArcEnabled)
                        {
                            report = communicator.GetGroupsInWorkspace(workspace.getWorkSpaceID());
                        }
                        else
                        {
                            report = communicator.GetGroupsInWorkspace(workspace.ILuri, true);
                        }
                        GetEachGroupdetails(workspace, report, delimeter);
                        break;
                    case SystemCodesLookupsType.Folders:
                        // The workspace is refreshed from the server before its top-level folders
                        // are read, so the listing reflects server state.
                        workspace.RetrieveWorkspaceFromServer();
                        content = workspace.getTopLevelFolders();
                        GetEachFolderDetails(workspace, content, delimeter, "");
                        break;
                    case SystemCodesLookupsType.Folders_and_Groups:
                        // Folders are written before groups for this type.
                        workspace.RetrieveWorkspaceFromServer();
                        content = workspace.getTopLevelFolders();
                        GetEachFolderDetails(workspace, content, delimeter, "");

                        if (workspace.ArcEnabled)
                        {
                            report = communicator.GetGroupsInWorkspace(workspace.getWorkSpaceID());
                        }
                        else
                        {
                            report = communicator.GetGroupsInWorkspace(workspace.ILuri, true);
                        }
                        GetEachGroupdetails(workspace, report, delimeter);
                        break;
                    case SystemCodesLookupsType.PermissionParameters:
                        GetEachPermissiondetails(delimeter);
                        break;
                    case SystemCodesLookupsType.ProtectPrintParameters:
                        GetEachProtectiondetails(delimeter);
                        break;
                    case SystemCodesLookupsType.RetractParameters:
                        GetEachAlertdetails(delimeter);
                        break;
                }

            }
            catch (Lanvivio.Common.Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Inform);
                throw ex;
            }
            catch (System.Exception ex)
            {
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Exception raised in Filesplitcommunicator.Prepare report()", LogMessageType.Error, LogMessagePriority.High);
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
            return true;
        }

        /// <summary>
        /// This method append each group details to the file tobe exported
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="report"></param>
        private void GetEachGroupdetails(AbstractWorkspace workspace, ServerReport report, string delimeter)
        {
            // One row per WorkspaceGroups entry: the value is the group name in ObjectName and the
            // key goes in ObjectId; the workspace name is re-encoded for every row.
            string grp, wrkspName;

            foreach (KeyValuePair<string, string> keyVal in report.WorkspaceGroups)
            {
                grp = CommonUtilities.EscapeCSVCellValue(keyVal.Value);
                wrkspName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(workspace.DisplayName);
                wrkspName = CommonUtilities.EscapeCSVCellValue(wrkspName);
                streamWriter.WriteLine(workspace.getWorkSpaceID() + delimeter + "\"" + wrkspName + "\"" + delimeter + "Group" + delimeter + "\"" + grp + "\"" + delimeter + keyVal.Key + delimeter);
            }
        }

        /// <summary>
        /// This method append each Folder details to the file tobe exported
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="Folders"></param>
        /// <param name="folderPath">Path of the parent folder, empty for top level folders</param>
        private void GetEachFolderDetails(IWorkspace workspace, IContent[] Folders, string delimeter, string folderPath)
        {
            // Walks the folder tree depth-first, writing a parent's row before its children.
            // Nested names are joined with "//", so child "Q1" under top-level "Finance" is
            // written as "Finance//Q1". Content that is not an IFolder is skipped along with
            // anything beneath it.
            string wspName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(workspace.DisplayName);
            wspName = CommonUtilities.EscapeCSVCellValue(wspName);
            if (folderPath.Length > 0)
            {
                folderPath = folderPath + "//";
            }
            for (int counter = 0; counter < Folders.Length; counter++)
            {
                if (Folders[counter] is IFolder)
                {
                    string foldname = CommonUtilities.EscapeCSVCellValue(folderPath + Folders[counter].getName());
                    // The runtime type name decides the ObjectType column: the publication type is
                    // written as "Publication", every other folder as "folder".
                    if (((object)Folders[counter]).GetType().Name == "X5Publication")
                    {
                        streamWriter.WriteLine(workspace.getWorkSpaceID() + delimeter + "\"" + wspName + "\"" + delimeter + "Publication" + delimeter + "\"" + foldname + "\"" + delimeter + (Folders[counter] as AbstractFolder).CurrentID + delimeter);
                    }
                    else
                    {
                        streamWriter.WriteLine(workspace.getWorkSpaceID() + delimeter + "\"" + wspName + "\"" + delimeter + "folder" + delimeter + "\"" + foldname + "\"" + delimeter + (Folders[counter] as AbstractFolder).CurrentID + delimeter);
                    }
                    if ((Folders[counter] as IFolder).Children != null)
                    {
                        GetEachFolderDetails(workspace, (Folders[counter] as IFolder).Children, delimeter, folderPath + Folders[counter].getName());
                    }
                }
            }
        }

        /// <summary>
        /// This method append each Permission details to the file tobe exported
        /// </summary>
        private void GetEachPermissiondetails(string delimeter)
        {
            // Fixed rows listing each permission under its long and short code, with an empty
            // ObjectId column.
            streamWriter.WriteLine("See Permission" + delimeter + "SEE" + delimeter + delimeter);
            streamWriter.WriteLine("See Permission" + delimeter + "S" + delimeter + delimeter);
            streamWriter.WriteLine("Control Permission" + delimeter + "CONTROL" + delimeter + delimeter);
            streamWriter.WriteLine("Control Permission" + delimeter + "C" + delimeter + delimeter);
        }

        /// <summary>
        /// This method append each Protection details to the file tobe exported
        /// </summary>
        private void GetEachProtectiondetails(string delimeter)
        {
            // Fixed rows listing each protection option under its long and short code, with an
            // empty ObjectId column.
            streamWriter.WriteLine("Prevent Print and Protect" + delimeter + "DRMON" + delimeter + delimeter);
            streamWriter.WriteLine("Prevent Print and Protect" + delimeter + "D1" + delimeter + delimeter);
            streamWriter.WriteLine("Allow Print and Protect" + delimeter + "DRMOFF" + delimeter + delimeter);
            streamWriter.WriteLine("Allow Print and Protect" + delimeter + "D2" + delimeter + delimeter);
            streamWriter.WriteLine("Allow Print Prevent Protect" + delimeter + "DRMONALLOWPRINTING" + delimeter + delimeter);
            streamWriter.WriteLine("Allow Print Prevent Protect" + delimeter + "D3" + delimeter + delimeter);
        }

        /// <summary>
        /// This method append each Alert details to the file tobe exported
        /// </summary>
        private void GetEachAlertdetails(string delimeter)
        {
            // Fixed rows listing each alert option under its long and short code, with an empty
            // ObjectId column.
            streamWriter.WriteLine("Send Alert" + delimeter + "SENDALERTTRUE" + delimeter + delimeter);
            streamWriter.WriteLine("Send Alert" + delimeter + "SAT" + delimeter + delimeter);
            streamWriter.WriteLine("Don't Send Alert" + delimeter + "SENDALERTFALSE" + delimeter + delimeter);
            streamWriter.WriteLine("Don't Send Alert" + delimeter + "SAF" + delimeter + delimeter);
            streamWriter.WriteLine("Delay Send Alert" + delimeter + "SENDALERTDELAY" + delimeter + delimeter);
            streamWriter.WriteLine("Delay Send Alert" + delimeter + "SAD" + delimeter + delimeter);

        }

        /// <summary>
        /// Returns an empty string
        /// </summary>
        /// <returns></returns>
        private string exportDataIntoExcelFile()
        {
            return string.Empty;
        }

        #endregion

        #endregion

        #region Distribution Settings


        /// <summary>
        /// Creates, registers and immediately saves a named setting with fixed defaults; unlike
        /// CreateDistribution, the object is persisted before it is returned.
        /// </summary>
        public IDistributionSetting CreateDistributionSetting(string name, Lanvivio.Common.Utilities.DistributionSettingType distSettingType)
        {
            DistributionSetting distSetting = new DistributionSetting();
            distSetting.online();
            distSetting.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
            distSetting.Name = name;
            distSetting.DistSettingType = distSettingType;
            distSetting.EffectiveDate = DateTime.Now;
            distSetting.Permission = FileSplitPermissions.Full_Control;
            distSetting.IsCreateFolder = false;
            distSetting.IsSaveLocally = false;
            distSetting.IsCreateGroup = false;
            distSetting.PreventPrinting = false;
            distSetting.PreventSaving = false;
            distSetting.CreatedOn = DateTime.Now;
            distSetting.IsExactMatch = true;
            distSetting.LastAccessTime = DateTime.Now;
            distSetting.SendAlertOption = SendAlertType.AlertNever;
            distSetting.OverrideUserAlertPreference = false;
            distSetting.EnableOverrideAlertPreference = true;
            // The alert copy default follows the user's EnablePostingSendMeACopy preference, and
            // is true when no preference is available.
            distSetting.SendMeAlertCopy = IsSendMeCopyEnabled();
            distSetting.SaveDistributionSetting();
            return distSetting;
        }

        public WSBResponse ValidateDistributionSettingName(string distributionSettingName, string oldSettingName, DistributionSettingType settingType)
        {
            // Starts as OK; later failing checks overwrite the code, so a missing old name
            // replaces AlreadyExists and the character check, evaluated last, replaces any earlier
            // code.
            WSBResponse serverResponse = new WSBResponse();
            serverResponse.MainResponse = Response.OK_Response;

            // Each existence check builds a new communicator and reads every setting file of this
            // type, so this method reads them twice.
            if (IsDistributionSettingExist(distributionSettingName, settingType))
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionSettingAlreadyExistsWithNameEntered";
            }

            if (!IsDistributionSettingExist(oldSettingName, settingType))
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionSettingDoesNotExist";
            }
            else if (string.IsNullOrEmpty(distributionSettingName.Trim()))
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionSettingEmptyNameNotAllowed";
            }
            else if (distributionSettingName.Length > 60)
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionSettingNameExceedsMaxLength";
            }

            if (distributionSettingName.IndexOfAny(Lanvivio.Common.FileSplit.TitleValidator.NotAllowedChars) >= 0
                || distributionSettingName.Contains(@"//")
                || distributionSettingName.Contains("\\"))
            {
                serverResponse.MainResponse = Response.error_Response;
                serverResponse.ErrorCode = "FileSplit_DistributionSettingNameInvalidCharacters";
            }

            return serverResponse;
        }

        /// <summary>
        /// To determine whether distribution setting name already present.
        /// </summary>
        /// <param name="distributionSettingName"></param>
        /// <returns></returns>
        public bool IsDistributionSettingExist(string distributionSettingName, DistributionSettingType settingType)
        {
            // Uses a fresh instance, which repeats the constructor's proxy registration. Listing
            // may create and save a default setting when none exists, so this check can write a
            // file. Names are compared trimmed and upper-cased against DisplayName.
            FileSplitCommunicator fileSplitCommunicator = new FileSplitCommunicator();
            IDistributionSetting[] arrDistSetting = fileSplitCommunicator.GetDistributionsSettingList(settingType);

            if (arrDistSetting != null && arrDistSetting.Length > 0)
            {
                for (int i = 0; i < arrDistSetting.Length; i++)
                {
                    if (arrDistSetting[i].DisplayName.Trim().ToUpper() == distributionSettingName.Trim().ToUpper())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool SetDefaultDistributionSetting(string distSettingName, Lanvivio.Common.Utilities.DistributionSettingType distSettingType)
        {
            // Within the given type, the setting whose Name equals distSettingName
            // (case-sensitive) becomes the default and any other default of that type is cleared;
            // only changed settings are saved.
            Boolean isSuccesful = false;
            List<IDistributionSetting> distSettings = Context.currentContext.User.DistributionSettingList;
            List<DistributionSetting> distSettingsChanged = new List<DistributionSetting>();

            if (distSettings != null && distSettings.Count > 0)
            {
                foreach (IDistributionSetting ids in distSettings)
                {
                    if (ids.DistSettingType == distSettingType)
                    {
                        if (ids.Name.Equals(distSettingName))
                        {
                            if (!ids.IsDefault)
                            {
                                ids.IsDefault = true;
                                distSettingsChanged.Add(ids as DistributionSetting);
                                // The result is true only when the named setting was not already
                                // the default. Example: A is default and B is chosen, so B is set,
                                // A is cleared, both are saved and true is returned; choosing A
                                // again returns false.
                                isSuccesful = true;
                            }
                        }
                        else
                        {
                            if (ids.IsDefault)
                            {
                                ids.IsDefault = false;
                                distSettingsChanged.Add(ids as DistributionSetting);
                            }
                        }
                    }
                }
            }

            foreach (DistributionSetting ds in distSettingsChanged)
            {
                ds.SaveDistributionSetting();
            }
            return isSuccesful;
        }

        public IDistributionSetting[] GetDistributionsSettingList(Lanvivio.Common.Utilities.DistributionSettingType distSettingType)
        {
            LongPaths.FileInfo[] distributionSettings = null;

            Monitor.Enter(lockObj);
            try
            {

            PersistenceHelper.SetConfiguration(PlatfromType.App);
            // When no setting file exists for the type, a default is created and saved, then the
            // folder is listed again.
            distributionSettings = PersistenceHelper.GetDistributionsSettingList(Context.currentContext.User, distSettingType);

            if (distributionSettings == null || distributionSettings.Length == 0)
            {
                CreateDefaultDistributionSetting(distSettingType);
                distributionSettings = PersistenceHelper.GetDistributionsSettingList(Context.currentContext.User, distSettingType);
            }

            List<DistributionSetting> distSettingsList = new List<DistributionSetting>();
            if (distributionSettings != null && distributionSettings.Length > 0)
            {
                foreach (LongPaths.FileInfo distributionSetting in distributionSettings)
                {
                    {
                        if (distributionSetting != null && PersistenceHelper.persistenceManager != null)
                        {
                            PersistenceHelper.SetConfiguration(PlatfromType.App);
                            // Each setting loads by its file name without extension from the
                            // type's settings folder; anything that is not a DistributionSetting
                            // is skipped.
                            DistributionSetting dSetting = PersistenceHelper.persistenceManager.retrievePersistedDataWithRetry(LongPaths.Path.GetFileNameWithoutExtension(distributionSetting.Name), Context.currentContext.User.Name, CommonUtilities.GetFSdistSettingFolderPath(distSettingType)) as DistributionSetting;

                            if (dSetting != null)
                            {
                                // The loaded setting goes offline and its handler registry is
                                // cleared before it goes online again, with LoadingDateTime taken
                                // from the file's last write time.
                                dSetting.offline();
                                dSetting.clearHandlerRegistry();
                                LongPaths.FileInfo info = distributionSetting as LongPaths.FileInfo;
                                dSetting.LoadingDateTime = info.GetLastWriteTime(DateTime.MinValue);
                                dSetting.online();
                                dSetting.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);
                                distSettingsList.Add(dSetting);
                            }
                        }
                    }
                }
            }

                return distSettingsList.ToArray();
            }
            finally
            {
                Monitor.Exit(lockObj);
            }
        }
        public IDistributionSetting GetDistributionsSettingByName(Lanvivio.Common.Utilities.DistributionSettingType distSettingType,string distributionName)
        {
            // Returns the setting whose file name without extension equals distributionName
            // case-sensitively. When no file matches or loading fails it returns a new,
            // unregistered DistributionSetting, never null. A loaded setting is returned without
            // the online and register steps the list method performs.
            LongPaths.FileInfo[] distributionSettings = null;

            Monitor.Enter(lockObj);
            try
            {

            PersistenceHelper.SetConfiguration(PlatfromType.App);
            distributionSettings = PersistenceHelper.GetDistributionsSettingList(Context.currentContext.User, distSettingType);

            if (distributionSettings == null || distributionSettings.Length == 0)
            {
                CreateDefaultDistributionSetting(distSettingType);
            }

            // The folder is always listed again here, whether or not a default was just created.
            distributionSettings = PersistenceHelper.GetDistributionsSettingList(Context.currentContext.User, distSettingType);
            DistributionSetting dSetting=new DistributionSetting();

            if (distributionSettings != null && distributionSettings.Length > 0)
            {
                foreach (LongPaths.FileInfo distributionSetting in distributionSettings)
                {
                    if (distributionSetting != null)
                    {
                        if (LongPaths.Path.GetFileNameWithoutExtension(distributionSetting.Name) == distributionName)
                        {
                            PersistenceHelper.SetConfiguration(PlatfromType.App);
                            if (PersistenceHelper.persistenceManager != null)
                            {DistributionSetting distsetting = PersistenceHelper.persistenceManager.retrievePersistedDataWithRetry(LongPaths.Path.GetFileNameWithoutExtension(distributionSetting.Name), Context.currentContext.User.Name, CommonUtilities.GetFSdistSettingFolderPath(distSettingType)) as DistributionSetting;
                                if (distsetting != null)
                                {
                                    dSetting = distsetting;
                                }
                            }
                            break;
                        }
                    }
                }
            }
                return dSetting;
            }
            finally
            {
                Monitor.Exit(lockObj);
            }
        }

        /// <summary>
        /// Builds, registers and saves the fallback setting used when a type has no settings; it is
        /// marked as the default, and its name comes from the localized resource.
        /// </summary>
        public IDistributionSetting CreateDefaultDistributionSetting(Lanvivio.Common.Utilities.DistributionSettingType settingType)
        {
            PersistenceHelper.SetConfiguration(PlatfromType.App);
            DistributionSetting distributionSetting = new DistributionSetting();
            distributionSetting.CreatedOn = DateTime.Now;
            distributionSetting.DateFormat = "dd/mm/yy";
            distributionSetting.EffectiveDate = DateTime.Now;
            distributionSetting.LastAccessTime = DateTime.Now;
            distributionSetting.DistSettingType = settingType;
            // The before and after texts of all four mapping lookups are emptied and their mapping
            // column is unset.
            distributionSetting.FileNameasPDF.AfterMappingColumnText = "";
            distributionSetting.FileNameasPDF.BeforeMappingColumnText = "";
            distributionSetting.FileNameasPDF.UseMapingColumn = null;
            distributionSetting.FolderNameLookup.AfterMappingColumnText = "";
            distributionSetting.FolderNameLookup.BeforeMappingColumnText = "";
            distributionSetting.FolderNameLookup.UseMapingColumn = null;
            distributionSetting.GroupLookup.AfterMappingColumnText = "";
            distributionSetting.GroupLookup.BeforeMappingColumnText = "";
            distributionSetting.GroupLookup.UseMapingColumn = null;
            distributionSetting.PublicationTitle.AfterMappingColumnText = "";
            distributionSetting.PublicationTitle.BeforeMappingColumnText = "";
            distributionSetting.PublicationTitle.UseMapingColumn = null;
            distributionSetting.IsCreateFolder = false;
            distributionSetting.IsCreateGroup = false;
            distributionSetting.IsExactMatch = true;
            distributionSetting.OverrideUserAlertPreference = false;
            distributionSetting.IsDefault = true;
            distributionSetting.IsNew = true;
            distributionSetting.PreventPrinting = false;
            distributionSetting.IsSaveLocally = false;
            distributionSetting.PreventSaving = false;
            distributionSetting.EnableOverrideAlertPreference = true;
            distributionSetting.SendAlertOption = SendAlertType.AlertNever;
            distributionSetting.LastAccessTime = DateTime.Now;
            distributionSetting.Length = 100;

            // In Shared mode with a shared path the local path is that shared path; otherwise it
            // is the process's current directory.
            if (Context.currentContext != null && Context.currentContext.User != null && Context.currentContext.User.FileSplitMode == FileSplitModeType.Shared && !string.IsNullOrEmpty(Context.currentContext.User.FileSplitSharedModePath))
            {
                distributionSetting.LocalPath = Context.currentContext.User.FileSplitSharedModePath;
            }
            else
            {
                distributionSetting.LocalPath = System.Environment.CurrentDirectory.ToString();
            }
            
            distributionSetting.Name = Lanvivio.Common.ILResources.ILResources.GetString("FileSplit_DistributionSetting_None");
            distributionSetting.Upload = true;
            distributionSetting.WorkspaceID = "";
            distributionSetting.Permission = FileSplitPermissions.Full_Control;
            distributionSetting.IsDefaultSubject = true;
            distributionSetting.IsDefaultMessage = true;
            distributionSetting.IsDefault = true;
            distributionSetting.SendMeAlertCopy = IsSendMeCopyEnabled();

            distributionSetting.online();
            distributionSetting.register(((AbstractBusinessObject)Context.currentContext.User).Id.WorkspaceId);

            distributionSetting.SaveDistributionSetting();

            return distributionSetting;
        }

        public void CreateDistributionsDB()
        {
            // Delegates database creation to the DBPersistenceManager singleton.
            DBPersistenceManager.Instance.CreateDistributionsDB();
        }

        #endregion
    }
}
