/*
 * Manages file-split distributions and distribution settings for the user of the platform's
 * current context: it builds new distributions with their template file, data file and a cloned
 * default setting, validates names, loads distributions from persisted files and filters them, and
 * writes system-code lookup reports. A per-instance partial collection of lightweight records is
 * persisted as "DistributionList" and is cleared together with DistributionNameCache, which holds
 * lower-cased names for the uniqueness checks. Loaded objects are brought online and registered
 * under a workspace id, and the partial path finds them again in ObjectRegistry by id. Report rows
 * go through the shared streamWriter field, which ExportSystemCodes opens before PrepareReport and
 * its helpers write.
 */
namespace PlatformFileSplit.ObjectImpl.Communicator
{
	using Lanvivio.Common;
	using Lanvivio.Common.BusinessObject;
	using Lanvivio.Common.BusinessObject.FileSplit;
	using Lanvivio.Common.BusinessObject.Interface;
	using Lanvivio.Common.BusinessObject.Interface.FileSplit;
	using Lanvivio.Common.FileSplit;
	using Lanvivio.Common.ILResources;
	using Lanvivio.Common.Protocol.Remoting.Proxy;
	using Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit;
	using Lanvivio.Common.Protocol.Remoting.Proxy.Tags;
	using Lanvivio.Common.Utilities;
	using Lanvivio.Common.Utilities.Exceptions;
	using Lanvivio.Common.Utilities.LongPaths;
	using Lanvivio.Platform;
	using Lanvivio.Platform.FileSplit.ObjectImpl;
	using Lanvivio.Platform.ObjectImpl;
	using Lanvivio.Platform.PersistenceHelper;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Text;
	using ExcelHelper = ExcelHelper.ExcelHelper;
	using ObjectImpl = PlatformFileSplit.ObjectImpl;
	using SystemTask = System.Threading.Tasks;
	using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;
	using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
	using Path = Lanvivio.Common.Utilities.LongPaths.Path;
	using Directory = Lanvivio.Common.Utilities.LongPaths.Directory;
	using File = Lanvivio.Common.Utilities.LongPaths.File;
	
	/// <summary>
	/// FileSplitCommunicator
	/// </summary>
	public partial class FileSplitCommunicator : IFileSplitCommunicator
	{
		/// <summary>
		/// synchronizes access to the distribution and distribution setting caches
		/// </summary>
		private object lockObj = new object();
		
		/// <summary>
		/// writer used to save the exported codes report
		/// </summary>
		private TextWriter streamWriter = null;

		/// <summary>
		/// partial information of the distributions of the current user
		/// </summary>
		private DistributionCollection distributionPartialCol;

		/// <summary>
		/// Gets or sets the Distribution Partial cache
		/// </summary>
		public DistributionCollection DistributionPartialCol
		{
			// The property and the field share one storage slot, and the code below uses both;
			// setting it to null is how RemoveDistributionPartialCache forces the next partial
			// load to read the persisted list again.
			get { return this.distributionPartialCol;  }
			set { this.distributionPartialCol = value; }
		}

		#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSplitCommunicator" /> class.
        /// </summary>
        public FileSplitCommunicator()
        {
			// Maps each business type this communicator hands out to the proxy type ProxyConverter
			// converts it to. Both the concrete setting class and the IDistributionSetting
			// interface map to DistributionSettingProxy, and the three job classes share JobProxy.
			// Every new instance repeats these registrations, including the temporary instance
			// that IsDistributionSettingExist creates.
			ProxyConverter.AddProxyTypeMap(typeof(DistributionItem), typeof(DistributionItemProxy));
            ProxyConverter.AddProxyTypeMap(typeof(ObjectImpl.Distribution), typeof(DistributionProxy));
            ProxyConverter.AddProxyTypeMap(typeof(TemplateFieldValue), typeof(TemplateFieldValueProxy));
            ProxyConverter.AddProxyTypeMap(typeof(Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting), typeof(DistributionSettingProxy));
            ProxyConverter.AddProxyTypeMap(typeof(Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistributionSetting), typeof(DistributionSettingProxy));
            ProxyConverter.AddProxyTypeMap(typeof(ObjectImpl.TemplateField), typeof(TemplateFieldProxy));
            ProxyConverter.AddProxyTypeMap(typeof(Lanvivio.Platform.UpdateJob), typeof(JobProxy));
			ProxyConverter.AddProxyTypeMap(typeof(PlatformFileSplit.ObjectImpl.Jobs.RollbackPostingJob), typeof(JobProxy));
			ProxyConverter.AddProxyTypeMap(typeof(PlatformFileSplit.ObjectImpl.Jobs.ExecutePostingJob), typeof(JobProxy));            
        }
        #endregion

        /// <summary>
        /// Builds a new in-memory distribution for the current user without persisting it. The
        /// distribution, its template file, its data file and a clone of the user's default setting
        /// for the type are each brought online and registered, children point back through Parent,
        /// and IsLoaded is set. With a null or empty name, the name, type, stage, dates and size
        /// stay at their defaults, yet the template file still receives the type and the setting is
        /// still cloned for it.
        /// </summary>
        public Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution CreateDistribution(string name, DistributionType distributionType)
        {
            ObjectImpl.Distribution distribution = new ObjectImpl.Distribution();
            distribution.IsCreated = true;
            distribution.online();
            //To override registry
            distribution.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
            // The name is trimmed before it is stored, so "  Q1 " is kept as "Q1"; the uniqueness
            // checks below also compare trimmed, lower-cased names.
            if (string.IsNullOrEmpty(name) == false)
            {
                distribution.Name = name.Trim();
                distribution.DistributionType = distributionType;
                distribution.Stage = DistributionStage.CREATED;
                distribution.CreateDateTime = DateTime.Now;
                distribution.LastUpdateDateTime = DateTime.Now;
                // Size holds display text rather than a number; a new distribution starts with the
                // text BytesToString produces for zero bytes.
                distribution.Size = CommonUtilities.BytesToString(0);
            }

            // The children are registered under distribution.Id.WorkspaceId, read after the
            // distribution itself was registered above, so the distribution must be registered
            // before its template file, data file and settings.
            distribution.TemplateFileSource = new TemplateFile();
            distribution.TemplateFileSource.Parent = distribution;
            distribution.TemplateFileSource.typeOfdistribution = distributionType;
            distribution.TemplateFileSource.online();
            //To override registry
            distribution.TemplateFileSource.register(distribution.Id.WorkspaceId);

            distribution.DataFileSource = new DataFile();
            distribution.DataFileSource.Parent = distribution;
            distribution.DataFileSource.online();
            //To override registry
            distribution.DataFileSource.register(distribution.Id.WorkspaceId);


            // The cast on the result of GetDefaultSetting throws InvalidCastException if it is not
            // the platform DistributionSetting class; the distribution receives the object
            // returned by clone(), not the default setting object itself.
            distribution.DistributionSettings = (DistributionSetting)((Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting)Lanvivio.Platform.Context.currentContext.User.GetDefaultSetting(distributionType)).clone();
            distribution.DistributionSettings.Parent = distribution;

            // Custom fields from the setting replace the distribution's own list; when the setting
            // has none, the distribution keeps whatever CustomFieldsList it already had.
            if (distribution.DistributionSettings.CustomFieldsList != null && distribution.DistributionSettings.CustomFieldsList.Count > 0)
            {
                distribution.CustomFieldsList.Clear();
                foreach (KeyValuePair<string, string> keyValuePair in distribution.DistributionSettings.CustomFieldsList)
                {
                    distribution.CustomFieldsList.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }

            distribution.DistributionSettings.online();
            //To override registry
            distribution.DistributionSettings.register(distribution.Id.WorkspaceId);

            // Marks the object as fully built, in the same way GetDistributionList marks
            // distributions it deserializes in full.
            distribution.IsLoaded = true;

            return distribution;
        }

        /// <summary>
        /// Removes a distribution's name from the name cache, deletes its persisted data from the
        /// distributions folder and drops its entry from the partial collection, which is then
        /// saved. The name leaves DistributionNameCache before the try block, so it is gone even
        /// when the deletion fails and Failure is returned; a null distribution throws
        /// NullReferenceException there, outside the try.
        /// </summary>
        public Response DeleteDistribution(Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution distribution)
        {
            Response response = Response.Failure;
            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            DistributionNameCache.Instance.Remove(distribution.Name.ToLower());
            try
            {
                PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                PersistenceHelper.DeletePersistedData(distribution.Name, Lanvivio.Platform.Context.currentContext.User.Name, CommonUtilities.GetDistributionsFolderPath());
                // RemoveDistributionPartial matches by Name alone, so of all the fields copied
                // into this entry only Name decides which cached entry is removed.
                DistributionPartial distributionPartial = new DistributionPartial();
                distributionPartial.Id = distribution.Id.Index;
                distributionPartial.WsId = distribution.Id.WorkspaceId;
                distributionPartial.Name = distribution.Name;
                distributionPartial.Stage = distribution.Stage;
                distributionPartial.Status = distribution.Status;
                distributionPartial.WorkspaceId = distribution.WorkspaceId;
                distributionPartial.BatchID = distribution.BatchID;
                distributionPartial.CreateDateTime = distribution.CreateDateTime;
                distributionPartial.LastUpdateDateTime = distribution.LastUpdateDateTime;
                distributionPartial.LastProcessingDateTime = distribution.LastProcessingDateTime;
                distributionPartial.LastLoginDateTime = distribution.LastLoginDateTime;
                distributionPartial.IsAnyError = distribution.IsAnyError;
                distributionPartial.HasAnyUpload = distribution.HasAnyUpload;
                distributionPartial.IsValid = distribution.IsValid;
                distributionPartial.DistributionType = distribution.DistributionType;
                distributionPartial.Size = distribution.Size;
                distributionPartial.IsUnfreezed = distribution.IsUnfreezed;
                this.RemoveDistributionPartial(distributionPartial);
                response = Response.Success;
            }
            catch (Exception exceptionObj)
            {
                // Any exception from deletion or saving is logged here and reaches the caller only
                // as Response.Failure.
                ILCException.HandleException(exceptionObj);
                response = Response.Failure;
            }
            return response;
        }
        /// <summary>
        /// Returns Success or a Failure with a resource error code. A null or empty name fails at
        /// once; otherwise the checks form an else-if chain in the order uniqueness, blank after
        /// trim, length over DistributionValidations.MaxLength and existence of the old name on
        /// rename, so only the first failure in that chain is kept. The invalid-character test runs
        /// afterwards and replaces any earlier code: "A//B" that is already taken ends with
        /// FileSplit_DistributionNameInvalidCharacters.
        /// </summary>
        public WSBResponse IsValidDistributionName(string oldDistributionName, string distributionName)
        {
            WSBResponse result;
            result = new WSBResponse();
            result.MainResponse = Response.Success;
            if (string.IsNullOrEmpty(distributionName))
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionEmptyNameNotAllowed";
                return result;
            }

            // Uniqueness is tested before the blank check, so a name of only spaces is looked up
            // in the cache as an empty string before the blank check can reject it.
            if (!IsDistributionNameUnique(oldDistributionName, distributionName))
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionAlreadyExistsWithNameEntered";
            }


            else if (string.IsNullOrEmpty(distributionName.Trim()))
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionEmptyNameNotAllowed";
            }
            else if (distributionName.Trim().Length > DistributionValidations.MaxLength)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionNameExceedsMaxLength";
            }

            else if (!string.IsNullOrEmpty(oldDistributionName) && oldDistributionName != distributionName && !this.IsDistributionExist(oldDistributionName))
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionDoesNotExist";
            }

            // Besides TitleValidator.NotAllowedChars, the sequence "//" and any backslash are
            // rejected; a single forward slash passes unless NotAllowedChars itself contains it.
            if (distributionName.IndexOfAny(TitleValidator.NotAllowedChars) >= 0 || distributionName.Contains("//") || distributionName.Contains("\\"))
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionNameInvalidCharacters";
            }
            return result;
        }

        /// <summary>
        /// Looks the name up lower-cased and trimmed in DistributionNameCache, so the answer
        /// reflects only names the loading methods have added; a null name throws
        /// NullReferenceException.
        /// </summary>
        private bool IsDistributionExist(string oldDistributionName)
        {
            return DistributionNameCache.Instance.Contains(oldDistributionName.ToLower().Trim());
        }

        /// <summary>
        /// Keeping exactly the same name, compared case-sensitively, always counts as unique.
        /// Otherwise the name is unique when its lower-cased, trimmed form is absent from
        /// DistributionNameCache, so renaming "Q1" to "q1" fails while "q1" is cached for "Q1".
        /// </summary>
        public static bool IsDistributionNameUnique(string oldDistributionName, string distributionName)
        {
            if (distributionName == oldDistributionName)
            {
                return true;
            }

            return !(DistributionNameCache.Instance.Contains(distributionName.ToLower().Trim()));
        }

        /// <summary>
        /// Delete Distribution Setting
        /// </summary>
        public Response DeleteDistributionSetting()
        {
            // A freshly constructed setting object performs the deletion through its own
            // DeleteDistributionSetting; no name or type is passed in from this method.
            Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting distSetting = new Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting();

            return distSetting.DeleteDistributionSetting();
        }

        /// <summary>
        /// Returns a new TemplateField that, unlike the objects built by CreateDistribution, is
        /// neither brought online nor registered.
        /// </summary>
        public TemplateField GetTemplateFieldObject()
        {
            return new TemplateField();
        }

        #region Get Distribution Methods

        /// <summary>
        /// Keeps distributions whose CreateDateTime lies strictly between CreationDateFrom and
        /// CreationDateTo, so one created exactly at either bound is excluded; the order of
        /// SearchInList is kept.
        /// </summary>
        private List<Distribution> SearchByCreationDate(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            List<Distribution> result = new List<Distribution>();
            foreach (Distribution dist in SearchInList)
            {
                if (dist.CreateDateTime > SearchObject.CreationDateFrom && dist.CreateDateTime < SearchObject.CreationDateTo)
                {
                    result.Add(dist);
                }
            }

            return result;
        }

        /// <summary>
        /// Same strict-between test on LastUpdateDateTime, done with nullable values: a lifted
        /// comparison with a null operand is false, so when either bound or the distribution's date
        /// is null nothing matches.
        /// </summary>
        private List<Distribution> SearchByLastChangeDate(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            List<Distribution> result = new List<Distribution>();
            foreach (Distribution dist in SearchInList)
            {
                DateTime? distributionDate = dist.LastUpdateDateTime;
                DateTime? fromDate = SearchObject.LastChangeDateFrom;
                DateTime? toDate = SearchObject.LastChangeDateTo;
                if (distributionDate > fromDate && distributionDate < toDate)
                {
                    result.Add(dist);
                }
            }

            return result;
        }

        /// <summary>
        /// Same strict-between test as above on LastProcessingDateTime against ProcessingDateFrom
        /// and ProcessingDateTo; a null bound or a null processing date never matches.
        /// </summary>
        private List<Distribution> SearchByProcessingDate(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            List<Distribution> result = new List<Distribution>();
            foreach (Distribution dist in SearchInList)
            {
                DateTime? distributionDate = dist.LastProcessingDateTime;
                DateTime? fromDate = SearchObject.ProcessingDateFrom;
                DateTime? toDate = SearchObject.ProcessingDateTo;
                if (distributionDate > fromDate && distributionDate < toDate)
                {
                    result.Add(dist);
                }
            }

            return result;
        }

        /// <summary>
        /// One of the six filters that GetDistributionList combines; when a DistributionName is
        /// given, a distribution with a null Name throws NullReferenceException on Contains.
        /// </summary>
        private List<Distribution> SearchByName(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            // SearchInList here is list of all the distributions 
            List<Distribution> result = new List<Distribution>();
            foreach (Distribution dist in SearchInList)
            {
                // The name match is case-sensitive and a substring test; with no DistributionName
                // in the criteria nothing matches by name.
                if (SearchObject.DistributionName != null && (dist.Name).Contains(SearchObject.DistributionName))
                {
                    result.Add(dist);
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps distributions whose Status equals the criteria's Status. Because
        /// GetDistributionList unions this result with the other filters, a matching status alone
        /// pulls a distribution into the result even when every other filter misses it.
        /// </summary>
        private List<Distribution> SearchByStatus(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            // SearchInList here is list of all the distributions
            List<Distribution> result = new List<Distribution>();
            foreach (Distribution dist in SearchInList)
            {
                if ((dist.Status).Equals(SearchObject.Status))
                {
                    result.Add(dist);
                }
            }

            return result;
        }

        /// <summary>
        /// Equals is invoked on each distribution's own WorkspaceId, so a null WorkspaceId on a
        /// distribution throws NullReferenceException instead of simply not matching.
        /// </summary>
        private List<Distribution> SearchByWorkspaceId(List<Distribution> SearchInList, SearchFilterCriteria SearchObject)
        {
            // SearchInList here is list of all the distributions
            List<Distribution> result = new List<Distribution>();
            foreach (Distribution dist in SearchInList)
            {
                if ((dist.WorkspaceId).Equals(SearchObject.WorkspaceId))
                {
                    result.Add(dist);
                }
            }

            return result;
        }

        /// <summary>
        /// Empties and drops the partial collection and clears DistributionNameCache, returning
        /// true. When the collection is already null nothing is cleared, the name cache included,
        /// and false is returned. The next GetDistributionListPartialImpl call then reads the
        /// persisted list again.
        /// </summary>
        public bool RemoveDistributionPartialCache()
        {
            // This will remove DistributionPartial Cache for current User, we need to call this whenever we need the update the Partial
            bool result = false;
            // Remove existing DistributionPartialCol for current User if we have any
            if (this.DistributionPartialCol != null)
            {
                // Clear runs before the field is nulled, so any other holder of this same
                // collection object sees it emptied as well.
                this.DistributionPartialCol.Clear();
                this.DistributionPartialCol = null;
                DistributionNameCache.Instance.Clear();
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns one IDistribution per entry of the partial collection, under lockObj. The
        /// collection is read again from the persisted "DistributionList" object when it is null,
        /// when refresh is set, when it is empty, or when its count differs from the number of
        /// distribution files. Entries with a non-zero Id are fetched from ObjectRegistry; entries
        /// with Id 0 become new lightweight distributions that are registered, and their new Id and
        /// WsId are written back into the entry.
        /// </summary>
        private IDistribution[] GetDistributionListPartialImpl(bool refresh)
        {
            List<Distribution> distributionList = new List<Distribution>();
            // The lock is taken with Monitor.Enter and released in the finally block, on every
            // return path and on any exception.
            System.Threading.Monitor.Enter(this.lockObj);
            try
            {

            if (null != DistributionPartialCol)
            {
                // An empty cached collection is treated like a stale one and forces a reload.
                if (this.DistributionPartialCol.Count == 0)
                {
                    refresh = true;
                }
                else 
                {
                    // Compares the cached count with the number of files in the user's
                    // Distributions folder; for example 3 cached entries but 4 files forces a
                    // reload.
                    if(this.DistributionPartialCol.Count > 0 && !this.IsDistributionPartialCountMatching(this.DistributionPartialCol.Count))
                    {
                        refresh = true;
                    }
                }
            }

            if ((this.DistributionPartialCol == null) || refresh)
            {
                if (refresh)
                {
                    // Clearing the cache also clears DistributionNameCache, which the loop below
                    // refills from the reloaded entries.
                    this.RemoveDistributionPartialCache();
                }

                // The field is given an empty collection before retrieval, so if retrieval fails
                // the collection is empty rather than null and the next call reloads again through
                // the Count == 0 test.
                this.distributionPartialCol = new DistributionCollection();

                // Call standard Load Method for Getting object of DistributionPartial for the current user                      
                PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                try
                {
                    // The retrieved object is cast to DistributionCollection; a null result is
                    // allowed and yields an empty array below, while another type throws
                    // InvalidCastException, which this catch does not handle and which leaves
                    // after the finally releases the lock.
                    this.DistributionPartialCol = (DistributionCollection)PersistenceHelper.retrievePersistedData("DistributionList", Lanvivio.Platform.Context.currentContext.User.Name, string.Empty);
                }
                catch (SaveRetrievePersistedDataException ex)
                {
                    ILCException.HandleException(ex);
						// A failed retrieval is logged and an empty array returned; the lock is
						// still released by the outer finally.
						return distributionList.ToArray();
				}
			}
			
			if (this.DistributionPartialCol != null)
			{
				foreach (DistributionPartial currentDistInfo in this.DistributionPartialCol)
				{
					// An Id of 0 marks an entry that has no registered object yet in this session.
					if (currentDistInfo.Id != 0)
					{
						// The registry result is cast straight to Distribution; if find returns
						// null for (WsId, Id), the IsUnfreezed assignment throws
						// NullReferenceException. The unfreeze flag is taken from the partial
						// entry, not from the registered object.
						var loadeddist = (Distribution)ObjectRegistry.getInstance().find(new ObjectId(currentDistInfo.WsId, currentDistInfo.Id));
						loadeddist.IsUnfreezed = currentDistInfo.IsUnfreezed;
						distributionList.Add(loadeddist);
						if (!DistributionNameCache.Instance.Contains(loadeddist.Name.ToLower().Trim()))
						{
							DistributionNameCache.Instance.Add(loadeddist.Name.ToLower());
						}
					}
					else
					{
						// Builds a distribution from the entry's fields only: template, data file
						// and items are not set here, and the settings object is a new one
						// carrying just the workspace id.
						var distP = new ObjectImpl.Distribution();

						distP.Name = currentDistInfo.Name;
						distP.BatchID = currentDistInfo.BatchID;
						distP.Stage = (DistributionStage)currentDistInfo.Stage;
						distP.Status = currentDistInfo.Status;
						distP.DistributionSettings = new Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting();
						distP.DistributionSettings.WorkspaceID = currentDistInfo.WorkspaceId;
						distP.WorkspaceId = currentDistInfo.WorkspaceId;
						distP.CreateDateTime = currentDistInfo.CreateDateTime;
						distP.LastUpdateDateTime = currentDistInfo.LastUpdateDateTime;
						distP.LastProcessingDateTime = currentDistInfo.LastProcessingDateTime;
						distP.LastLoginDateTime = currentDistInfo.LastLoginDateTime;
						distP.IsAnyError = currentDistInfo.IsAnyError;
						distP.HasAnyUpload = currentDistInfo.HasAnyUpload;
						distP.IsValid = currentDistInfo.IsValid;
						distP.DistributionType = currentDistInfo.DistributionType;
						distP.Size = currentDistInfo.Size;
						distP.IsUnfreezed = currentDistInfo.IsUnfreezed;
						distP.online();
						//To override registry
						distP.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);

						// Writing the registry ids back into the entry lets the next call take the
						// registry branch above instead of building another object; the change
						// lives in the in-memory collection until it is next saved.
						currentDistInfo.Id = distP.Id.Index;
						currentDistInfo.WsId = distP.Id.WorkspaceId;
						distributionList.Add(distP);
						if (!DistributionNameCache.Instance.Contains(distP.Name.ToLower().Trim()))
						{
							DistributionNameCache.Instance.Add(distP.Name.ToLower());
						}
					}
				}
			}
            }
            finally
            {
                System.Threading.Monitor.Exit(this.lockObj);
            }
            return distributionList.ToArray();
        }

		/// <summary>
		/// Checks whether the number of stored distribution files matches the given count
		/// </summary>
		/// <param name="distPartialCount">number of partial distributions to compare with</param>
		/// <returns>true if the counts match</returns>
        private bool IsDistributionPartialCountMatching(int distPartialCount)
        {
            bool result = false;
            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            string userpath = PersistenceHelper.GetFileSplitDefaultPathForUser(Lanvivio.Platform.Context.currentContext.User.Name);
            FileInfo[] distListFiles = PersistenceHelper.persistenceManager.GetFilesInDirectories(Path.Combine(userpath, "Distributions"));
            if (distListFiles != null && distListFiles.Length == distPartialCount)
            {
                result = true;
            }

            return result;
        }

		/// <summary>
		/// Get Distribution Partial List:
		/// Purpose of distribution partial list is to show list of distribution on disribution page with out loading whole distribution
		/// </summary>
		/// <param name="refresh">true to ignore the cache</param>
        public IDistribution[] GetDistributionListPartial(bool refresh)
        {
            IDistribution[] distList = this.GetDistributionListPartialImpl(refresh);
            // Repeats the count check on the returned array; when the Impl returned early with an
            // empty array after a failed retrieval, a non-empty folder makes this mismatch too.
            if (distList != null && !this.IsDistributionPartialCountMatching(distList.Length))
            {
                // On a mismatch the partial cache and the name cache are dropped, the collection
                // is saved, and an empty array is returned, so callers see no distributions for
                // this call.
                this.RemoveDistributionPartialCache();
                try
                {
					SaveDistributionPartialCol(this.DistributionPartialCol);
                }
                catch (Exception exceptionObj)
                {
                    ILCException.HandleException(exceptionObj);
                }

                return new List<IDistribution>().ToArray();
            }

            return distList;
        }

		/// <summary>
		/// Get Distribution List in form of distributions if user want to see all distribution from list than 'DisplayAll' will be true
		/// else user can enter any parameter list to find specific distribution
		/// </summary>
		/// <param name="searchCriteria">pass searchCriteria in this method</param>
		/// <param name="refresh">refresh flag</param>
		/// <returns>return all the distributions list which meet the search criteria</returns>
		public IDistribution[] GetDistributionList(SearchFilterCriteria searchCriteria, bool refresh)
        {
            // Unlike the partial path, every file in the user's Distributions folder is
            // deserialized in full, its object graph brought online and registered, and its
            // partial entry saved again. A file that fails to load is logged and skipped. The
            // result is either all loaded distributions or the union of six filters, each
            // distribution once, in the order name, creation date, last change, processing date,
            // workspace id and status.
            List<Distribution> distributionList = new List<Distribution>();

            // The lock is held for the whole load and search and released in the finally block,
            // on every return path and on any exception.
            System.Threading.Monitor.Enter(this.lockObj);
            try
            {

            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            string userpath = PersistenceHelper.GetFileSplitDefaultPathForUser(Lanvivio.Platform.Context.currentContext.User.Name);
            // Both the listing and every deserialization below run while lockObj is held, so the
            // partial and setting methods of this instance wait for the whole load.
            FileInfo[] distFiles = PersistenceHelper.persistenceManager.GetFilesInDirectories(Path.Combine(userpath, "Distributions"));
            
            // A null array from GetFilesInDirectories makes this foreach throw
            // NullReferenceException outside the per-file catch; the finally still releases the
            // lock.
            foreach (var distributionName in distFiles)
            {
                try
                {
                    PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
					object distributionDetailsObj = PersistenceHelper.retrievePersistedData(Path.Combine(userpath, "Distributions", distributionName.Name));
                    // The as-cast yields null for any other type; the Name access that follows
                    // then throws and the per-file catch logs that file as failed.
                    var distributionDetails = distributionDetailsObj as Distribution;
                    if (!DistributionNameCache.Instance.Contains(distributionDetails.Name.ToLower().Trim()))
                    {
                        DistributionNameCache.Instance.Add(distributionDetails.Name.ToLower());
                    }

                    distributionDetails.online();
                    //To override registry
                    distributionDetails.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                    if (distributionDetails.DataFileSource != null)
                    {
                        distributionDetails.DataFileSource.online();
                        //To override registry
                        distributionDetails.DataFileSource.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                        distributionDetails.DataFileSource.Parent = distributionDetails;
                    }

                    if (distributionDetails.DistributionSettings != null)
                    {
                        distributionDetails.DistributionSettings.online();
                        //To override registry
                        distributionDetails.DistributionSettings.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                        distributionDetails.DistributionSettings.Parent = distributionDetails;
                    }

                    // Each item goes offline and has clearHandlerRegistry called before online(),
                    // the same sequence GetDistributionsSettingList uses for settings; the
                    // distribution, its data file and its settings are brought online without that
                    // reset.
                    if (distributionDetails.DistributionItems != null)
                    {
                        foreach (DistributionItem myDisI in distributionDetails.DistributionItems)
                        {
                            if (myDisI != null)
                            {
                                myDisI.offline();
                                myDisI.clearHandlerRegistry();
                                myDisI.online();
                                //To override registry
                                myDisI.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                                myDisI.Parent = distributionDetails;

                                if (myDisI.TemplateFieldValues != null)
                                {
                                    foreach (TemplateFieldValue myTmpFldVal in myDisI.TemplateFieldValues)
                                    {
                                        myTmpFldVal.online();
                                        //To override registry
                                        myTmpFldVal.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                                        myTmpFldVal.Parent = myDisI;
                                        // FieldDetails is cast directly to
                                        // ObjectImpl.TemplateField; another implementation throws
                                        // InvalidCastException and the whole file is reported as
                                        // failed.
                                        ObjectImpl.TemplateField fldDetails = (ObjectImpl.TemplateField)myTmpFldVal.FieldDetails;
                                        fldDetails.online();
                                        //To override registry
                                        fldDetails.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                                    }
                                }
                            }
                        }
                    }

                    if (distributionDetails.TemplateFileSource != null)
                    {
                        distributionDetails.TemplateFileSource.online();
                        //To override registry
                        distributionDetails.TemplateFileSource.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                        distributionDetails.TemplateFileSource.Parent = distributionDetails;

                        if (distributionDetails.TemplateFileSource.TemplateFields != null)
                        {
                            foreach (var fieldDetail in distributionDetails.TemplateFileSource.TemplateFields)
                            {
                                // Template fields are cast the same way, so one field of another
                                // type also makes the whole file fail to load.
                                ObjectImpl.TemplateField tmp = (ObjectImpl.TemplateField)fieldDetail;
                                tmp.online();
                                //To override registry
                                tmp.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                            }
                        }
                    }

                    // IsLoaded marks these as full distributions; the lightweight ones built by
                    // GetDistributionListPartialImpl do not get it set there.
                    distributionDetails.IsLoaded = true;
                    distributionList.Add((Distribution)distributionDetailsObj);

                    // The partial entry mirrors the loaded distribution, including its registry Id
                    // and WsId, so GetDistributionListPartialImpl can later fetch the same object
                    // from ObjectRegistry instead of rebuilding it.
                    DistributionPartial dist = new DistributionPartial();
                    dist.Id = distributionDetails.Id.Index;
                    dist.WsId = distributionDetails.Id.WorkspaceId;
                    dist.Name = distributionDetails.Name;
                    dist.BatchID = distributionDetails.BatchID;
                    dist.Stage = distributionDetails.Stage;
                    dist.Status = distributionDetails.Status;
                    dist.WorkspaceId = distributionDetails.WorkspaceId;
                    dist.CreateDateTime = distributionDetails.CreateDateTime;
                    dist.LastUpdateDateTime = distributionDetails.LastUpdateDateTime;
                    dist.LastProcessingDateTime = distributionDetails.LastProcessingDateTime;
                    dist.LastLoginDateTime = distributionDetails.LastLoginDateTime;
                    dist.IsAnyError = distributionDetails.IsAnyError;
                    dist.HasAnyUpload = distributionDetails.HasAnyUpload;
                    dist.IsValid = distributionDetails.IsValid;
                    dist.DistributionType = distributionDetails.DistributionType;
                    dist.Size = distributionDetails.Size;
                    dist.IsUnfreezed = distributionDetails.IsUnfreezed;
                    try
                    {
                        // Passing true skips the shared-mode refresh in SaveDistributionPartial,
                        // which would otherwise reload the partial list once for every file; each
                        // call still persists the whole collection, so N files mean N writes.
                        this.SaveDistributionPartial(dist, true);
                    }
                    catch (Exception exceptionObj)
                    {
                        ILCException.HandleException(exceptionObj);
                    }
                }
                catch (Exception exceptionObj)
                {
                    // An exception from one file is logged with that file's name and the loop
                    // continues with the next file.
                    ILCException.HandleException(exceptionObj);
					Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("failed to load distribution: " + distributionName.Name, LogMessageType.Information, LogMessagePriority.Medium);
				}
            }

            // With DisplayAll the filters are skipped and every successfully loaded distribution
            // is returned in folder order.
            if (searchCriteria.DisplayAll == true)
            {
                return distributionList.ToArray();
            }

            // Filters are combined with OR: a distribution qualifies when any one of the six
            // filters matches, so a name match alone is enough even if its creation date is
            // outside the range; with no match at all an empty array is returned.
            List<Distribution> searchDistributionList = new List<Distribution>();
            List<Distribution> searchNameDistributionList = this.SearchByName(distributionList, searchCriteria);
            List<Distribution> searchDateDistributionList = this.SearchByCreationDate(distributionList, searchCriteria);
            List<Distribution> searchChangeDateDistributionList = this.SearchByLastChangeDate(distributionList, searchCriteria);
            List<Distribution> searchProcessingDateDistributionList = this.SearchByProcessingDate(distributionList, searchCriteria);
            List<Distribution> searchWSIdDistributionList = this.SearchByWorkspaceId(distributionList, searchCriteria);
            List<Distribution> searchStatusDistributionList = this.SearchByStatus(distributionList, searchCriteria);

            if (searchNameDistributionList.Count > 0 || searchDateDistributionList.Count > 0 || searchChangeDateDistributionList.Count > 0 || searchProcessingDateDistributionList.Count > 0 || searchWSIdDistributionList.Count > 0 || searchStatusDistributionList.Count > 0)
            {
                if (searchNameDistributionList.Count > 0)
                {
                    foreach (Distribution distribution in searchNameDistributionList)
                    {
                        // Contains keeps a distribution from being added twice when it matches
                        // several filters; the first filter that matched decides its position.
                        if (!searchDistributionList.Contains(distribution))
                        {
                            distribution.online();
                            //To override registry
                            distribution.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                            searchDistributionList.Add(distribution);
                        }
                    }
                }

                if (searchDateDistributionList.Count > 0)
                {
                    foreach (Distribution distribution in searchDateDistributionList)
                    {
                        if (!searchDistributionList.Contains(distribution))
                        {
                            distribution.online();
                            //To override registry
                            distribution.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                            searchDistributionList.Add(distribution);
                        }
                    }
                }

                if (searchChangeDateDistributionList.Count > 0)
                {
                    foreach (Distribution distribution in searchChangeDateDistributionList)
                    {
                        if (!searchDistributionList.Contains(distribution))
                        {
                            distribution.online();
                            //To override registry
                            distribution.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                            searchDistributionList.Add(distribution);
                        }
                    }
                }

                if (searchProcessingDateDistributionList.Count > 0)
                {
                    foreach (Distribution distribution in searchProcessingDateDistributionList)
                    {
                        if (!searchDistributionList.Contains(distribution))
                        {
                            searchDistributionList.Add(distribution);
                        }
                    }
                }

                if (searchWSIdDistributionList.Count > 0)
                {
                    foreach (Distribution distribution in searchWSIdDistributionList)
                    {
                        if (!searchDistributionList.Contains(distribution))
                        {
                            distribution.online();
                            //To override registry
                            distribution.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                            searchDistributionList.Add(distribution);
                        }
                    }
                }

                if (searchStatusDistributionList.Count > 0)
                {
                    foreach (Distribution distribution in searchStatusDistributionList)
                    {
                        if (!searchDistributionList.Contains(distribution))
                        {
                            distribution.online();
                            //To override registry
                            distribution.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                            searchDistributionList.Add(distribution);
                        }
                    }
                }
            }

            return searchDistributionList.ToArray();
            }
            finally
            {
                System.Threading.Monitor.Exit(this.lockObj);
            }
        }
        #endregion

        #region Partial Distribution Methods

        /// <summary>
        /// Save ObjectImpl.DistributionCollection
        /// </summary>
        /// <param name="distributionCol">pass distribution partial collection</param>
        public void SaveDistributionPartialCol(DistributionCollection distributionCol)
        {
            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            PersistenceHelper.persistData(distributionCol, "DistributionList", Lanvivio.Platform.Context.currentContext.User.Name, string.Empty, false, string.Empty);
        }

        /// <summary>
        /// Removes the first cached entry whose Name equals the given one, compared
        /// case-sensitively, then saves the collection. Nothing is saved when the argument is null
        /// or the cache is null or empty, but the collection is saved even when no name matched.
        /// </summary>
        public void RemoveDistributionPartial(DistributionPartial removeDistPartial)
        {
            if (removeDistPartial != null)
            {
                if (this.distributionPartialCol != null && this.DistributionPartialCol.Count > 0)
                {
                    foreach (DistributionPartial distPartial in this.DistributionPartialCol)
                    {
                        if (distPartial.Name == removeDistPartial.Name)
                        {
                            this.DistributionPartialCol.Remove(distPartial);
                            // Leaving the loop right after Remove means the enumeration does not
                            // continue over the modified collection.
                            break;
                        }
                    }

                    this.SaveDistributionPartialCol(this.DistributionPartialCol);
                }
            }
        }

        /// <summary>
        /// Save distribution partial information for current user
        /// </summary>
        /// <param name="distributionPartial">user knows parameters for partial distribution</param>
		public void SaveDistributionPartial(DistributionPartial distributionPartial, bool doNotRefreshCollection = false)
        {
            bool toCreatenew = true;

            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);

            if (Lanvivio.Platform.Context.currentContext != null 
                && Lanvivio.Platform.Context.currentContext.User != null
                && Lanvivio.Platform.Context.currentContext.User.FileSplitMode == FileSplitModeType.Shared
                && !string.IsNullOrEmpty(Lanvivio.Platform.Context.currentContext.User.FileSplitSharedModePath)
				&& doNotRefreshCollection == false)
            {
                IDistribution[] distributionList = this.GetDistributionListPartial(true);
                if (distributionList != null && distributionList.Length != 0)
                {
                    ((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).MarkDirty();
                }
            }

			if (distributionPartial != null)
            {
                if (this.DistributionPartialCol != null)
                {
                    foreach (DistributionPartial distPartial in this.DistributionPartialCol)
                    {
                        // Names are compared case-insensitively here, unlike
                        // RemoveDistributionPartial; an argument with a null Name throws on
                        // ToUpper as soon as an entry with a non-empty name is compared.
                        if (!string.IsNullOrEmpty(distPartial.Name) && (distPartial.Name.ToUpper() == distributionPartial.Name.ToUpper()))
                        {
                            distPartial.Id = distributionPartial.Id;
                            distPartial.WsId = distributionPartial.WsId;
                            distPartial.Name = distributionPartial.Name;
                            distPartial.BatchID = distributionPartial.BatchID;
                            distPartial.Stage = distributionPartial.Stage;
                            distPartial.Status = distributionPartial.Status;
                            distPartial.WorkspaceId = distributionPartial.WorkspaceId;
                            distPartial.CreateDateTime = distributionPartial.CreateDateTime;
                            distPartial.LastUpdateDateTime = distributionPartial.LastUpdateDateTime;
                            distPartial.LastProcessingDateTime = distributionPartial.LastProcessingDateTime;
                            distPartial.LastLoginDateTime = distributionPartial.LastLoginDateTime;
                            distPartial.IsAnyError = distributionPartial.IsAnyError;
                            distPartial.HasAnyUpload = distributionPartial.HasAnyUpload;
                            distPartial.IsValid = distributionPartial.IsValid;
                            distPartial.DistributionType = distributionPartial.DistributionType;
                            distPartial.Size = distributionPartial.Size;
                            distPartial.IsUnfreezed = distributionPartial.IsUnfreezed;
                            toCreatenew = false;
                            break;
                        }
                    }
                }

                if (toCreatenew)
                {
                    if (this.DistributionPartialCol == null)
                    {
                        this.DistributionPartialCol = new DistributionCollection();
                    }                
                    // The argument object itself is stored, so later changes the caller makes to
                    // it show up in the cached collection.
                    this.DistributionPartialCol.Add(distributionPartial);
                }

                // The collection is saved whenever an argument was given, even if no field
                // changed.
                this.SaveDistributionPartialCol(this.DistributionPartialCol);
            }
        }
		#endregion Partial Distribution Methods

		#region Export Codes Methods
		/// <summary>
		/// Export Codes -- requirement for Locations
		/// </summary>
		/// <param name="sysCodesLookupsType">system code lookup type - Fileselection,Group,Folder etc</param>
		/// <param name="reportFormatType">tabseperated excel, tab seperated text file or comma seperated text</param>
		/// <param name="workspaceId">current workspace id</param>
		/// <param name="folderContentPath">folder content file</param>
		/// <returns>Wherever we are exporting the report, we are creating file and storing their corresponding file path over there.
		/// with "extension" as the file type (.tsv or .csv). File will be created in specified directory
		/// given by user at the time of sync or "/File export" location is default directory.</returns>
		public string ExportSystemCodes(SystemCodesLookupsType sysCodesLookupsType, ReportFormat reportFormatType, string workspaceId, string folderContentPath)
        {
            // Picks the extension and delimiter from the format, builds a time-stamped file path,
            // then either writes a folder-contents workbook for DistributionSettings or writes
            // delimited rows through streamWriter for the matching workspaces.
            // ILCBaseApplicationException is logged and rethrown; any other exception is logged
            // and swallowed, and the path is still returned. The finally block flushes and closes
            // streamWriter whenever it is set.
            Context context = Lanvivio.Platform.Context.currentContext;
            string filePath = string.Empty;
            string extension = ".xls";
            string delimeter = "\t";
            try
            {
                Lanvivio.Common.BusinessObject.UserPreferences userOptions = context.User.RetrieveUserOption();
                switch (reportFormatType)
                {
                    // Excel output for DistributionSettings is an .xlsx written by ExcelHelper;
                    // for every other lookup type Excel output is tab-delimited text with an .xls
                    // extension. CSV is the only comma-delimited format; TSV and any unlisted
                    // format use tabs.
                    case ReportFormat.Excel: if (sysCodesLookupsType == SystemCodesLookupsType.DistributionSettings) { extension = ".xlsx"; } else { extension = ".xls"; } delimeter = "\t"; break;
                    case ReportFormat.CSV: extension = ".csv"; delimeter = ","; break;
                    case ReportFormat.TSV: extension = ".tsv"; delimeter = "\t"; break;
                    default: extension = ".xls"; delimeter = "\t"; break;
                }

                // The user's SynchReportPath is used only when it is set and the directory exists,
                // and a Reports subfolder is created beneath it when missing.
                if (userOptions != null && userOptions.General != null && userOptions.General.SynchReportPath != null && Directory.Exists(userOptions.General.SynchReportPath))
                {
                    filePath = userOptions.General.SynchReportPath;
                    filePath = Path.Combine(filePath, "Reports");
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }

                    if (sysCodesLookupsType == SystemCodesLookupsType.DistributionSettings)
                    {
                        // The file name ends with DateTime.Now.ToString() in which every '/' and
                        // ':' becomes '.', so a time part hh:mm:ss appears as hh.mm.ss; any other
                        // characters of the current culture's format are kept.
                        filePath = Path.Combine(filePath, Lanvivio.Common.ILResources.ILResources.GetString("DistributionStage_FileSelection") + " - " + DateTime.Now.ToString().Replace("/", ".").Replace(":", ".") + extension);
                    }
                    else
                    {
                        filePath = Path.Combine(filePath, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Lanvivio.Platform.Context.currentContext.User.Name) + " " + Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.Now.ToString().Replace("/", ".").Replace(":", ".") + extension);
                    }
                }
                else
                {
                    // Without a usable SynchReportPath, filePath is still empty here, so Reports
                    // is combined onto an empty base.
                    filePath = Path.Combine(filePath, "Reports");
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }

                    if (sysCodesLookupsType == SystemCodesLookupsType.DistributionSettings)
                    {
                        filePath = Path.Combine(filePath, Lanvivio.Common.ILResources.ILResources.GetString("DistributionStage_FileSelection") + " - " + DateTime.Now.ToString().Replace("/", ".").Replace(":", ".") + extension);
                    }
                    else
                    {
                        // For code lookups the path comes from PersistenceHelper.GetAppDataPath,
                        // so the Reports folder created just above is used only by the
                        // DistributionSettings report in this branch.
                        filePath = PersistenceHelper.GetAppDataPath(context.User.Name, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Lanvivio.Platform.Context.currentContext.User.Name) + " " + Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.Now.ToString().Replace("/", ".").Replace(":", ".") + extension);
                    }
                }

                if (sysCodesLookupsType == SystemCodesLookupsType.DistributionSettings)
                {
                    // The writer field is cleared so that the finally block skips the writer left
                    // over from an earlier export on this instance.
                    this.streamWriter = null;
                    return this.GenerateFolderContentsReport(folderContentPath, filePath);
                }
                else
                {
                    if (reportFormatType == ReportFormat.CSV)
                    {
                        // CSV is written with UTF8Encoding and the tab-delimited formats with
                        // UTF32Encoding.
                        streamWriter = File.CreateStreamWriter(filePath, false, new System.Text.UTF8Encoding());
                    }
                    else
                    {
                        streamWriter = File.CreateStreamWriter(filePath, false, new System.Text.UTF32Encoding());
                    }
                    // The three fixed-list types get a three-column header without the exchange
                    // columns; all other types get five columns. Every header and row ends with a
                    // trailing delimiter.
                    if (sysCodesLookupsType == SystemCodesLookupsType.DistributionStatus || sysCodesLookupsType == SystemCodesLookupsType.Permissions || sysCodesLookupsType == SystemCodesLookupsType.ProtectionOption)
                    {
                        streamWriter.WriteLine("ObjectType" + delimeter + "ObjectName" + delimeter + "ObjectId" + delimeter);
                    }
                    else
                    {
                        streamWriter.WriteLine("Exchange_ID" + delimeter + "Exchange_Name" + delimeter + "ObjectType" + delimeter + "ObjectName" + delimeter + "ObjectId" + delimeter);
                    }

                    IWorkspace[] myWSs = context.User.getWorkspaceList();
                    for (int wscount = 0; wscount < myWSs.Length; wscount++)
                    {
                        // A null workspaceId exports every workspace of the user; otherwise only
                        // the workspace whose id matches.
                        if (workspaceId == null || workspaceId == myWSs[wscount].getWorkSpaceID())
                        {
                            try
                            {
                                // Exchange rows are written directly: the display name passes
                                // through EncodeWorkspaceNamesHavingExcelFormula and
                                // EscapeCSVCellValue and is wrapped in quotes, and the workspace
                                // id fills both the exchange id and object id columns.
                                if (SystemCodesLookupsType.Exchange == sysCodesLookupsType)
                                {
                                    string wsName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(myWSs[wscount].DisplayName);
                                    wsName = Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(wsName);
                                    streamWriter.WriteLine(myWSs[wscount].getWorkSpaceID() + delimeter + "\"" + wsName + "\"" + delimeter + "Exchange" + delimeter + "\"" + wsName + "\"" + delimeter + myWSs[wscount].getWorkSpaceID() + delimeter);
                                }
                                else
                                {
                                    this.PrepareReport(myWSs[wscount] as AbstractWorkspace, sysCodesLookupsType, delimeter);
                                    if (sysCodesLookupsType == SystemCodesLookupsType.DistributionStatus || sysCodesLookupsType == SystemCodesLookupsType.Permissions || sysCodesLookupsType == SystemCodesLookupsType.ProtectionOption)
                                    {
                                        // The three fixed lists do not depend on the workspace, so
                                        // the loop stops after the first processed workspace and
                                        // writes them only once.
                                        break;
                                    }
                                }
                            }
                            catch (ILCBaseApplicationException ilcbex)
                            {
                                // An application exception aborts the whole export; any other
                                // exception for one workspace is logged and the next workspace is
                                // processed.
                                ILCException.HandleException(ilcbex, LogMessageType.Information);
                                throw ilcbex;
                            }
                            catch (Exception ex)
                            {
                                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Exception raised in Reports Manager ", LogMessageType.Error, LogMessagePriority.Severe);
                                ILCException.HandleException(ex);
                            }
                        }
                    }
                }
            }
            catch (ILCBaseApplicationException ilcbex)
            {
                ILCException.HandleException(ilcbex, LogMessageType.Information);
                throw ilcbex;
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Exception raised in Reports Manager ", LogMessageType.Error, LogMessagePriority.Severe);
                ILCException.HandleException(ex);
            }
            finally
            {
                // This also runs after the early return from the DistributionSettings branch,
                // where the writer was set to null and so is skipped.
                if (this.streamWriter != null)
                {
                    this.streamWriter.Flush();
                    this.streamWriter.Close();
                }
            }

            return filePath;
        }

        /// <summary>
        /// Generate folder content's report
        /// </summary>
        /// <param name="folderContentPath">folder content file path</param>
        /// <param name="filePath">file path in excel format</param>
        /// <returns>File Path</returns>
        private string GenerateFolderContentsReport(string folderContentPath, string filePath)
        {
            string report = string.Empty;
            // Returns an empty string when either path is empty or when building the workbook
            // fails; otherwise it returns the output path.
            if (!string.IsNullOrEmpty(folderContentPath) && !string.IsNullOrEmpty(filePath))
            {
                try
                {
                    DataTable dataTable = new DataTable("DALVIRIA Report");
                    dataTable.Columns.Add(Lanvivio.Common.ILResources.ILResources.GetString("DistributionStage_FileSelection"), typeof(string));
                    dataTable.Columns.Add(Lanvivio.Common.ILResources.ILResources.GetString("SystemCodesLookupsType_Folders"), typeof(string));
                    dataTable.Columns.Add(Lanvivio.Common.ILResources.ILResources.GetString("SystemCodesLookupsType_Groups"), typeof(string));
					
					DirectoryInfo folder = new DirectoryInfo(folderContentPath);
                    // A missing folder still produces a workbook, holding only the three column
                    // headers.
                    if (folder.Exists)
                    {
                        // Each file returned by GetFiles becomes one row with its name in the
                        // first column and the folder and group columns left empty.
                        foreach (FileInfo file in folder.GetFiles())
                        {
                            dataTable.Rows.Add(file.Name, string.Empty, string.Empty);
                        }
                    }

                    ExcelHelper.ConvertDataTableToXlsx(dataTable, filePath);
                    report = filePath;
                }
                catch (Exception ex)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Exception raised in Reports Manager ", LogMessageType.Error, LogMessagePriority.Severe);
                    ILCException.HandleException(ex);
                }
            }

            return report;
        }
		#endregion Export Codes Methods

		#region Private Methods

		/// <summary>
		/// Writes the rows for one workspace and lookup type into streamWriter, which the caller
		/// must have opened. For types other than the three fixed lists it first calls
		/// GetMultiFactorEntry and acceptWorkspaceAgreement before querying the workspace. Groups
		/// come from GetGroupsInWorkspace by workspace id when ArcEnabled, otherwise by ILuri;
		/// folders come from the top-level folders after RetrieveWorkspaceFromServer. It returns
		/// true whenever it does not throw; application exceptions are rethrown and others are
		/// logged.
		/// </summary>
		private bool PrepareReport(AbstractWorkspace workspace, SystemCodesLookupsType sysCodesLookupsType, string delimeter)
        {
            try
            {
                ICommunicator comm = workspace.getCommunicator();
                switch (sysCodesLookupsType)
                {
                    case SystemCodesLookupsType.DistributionStatus: break;
                    case SystemCodesLookupsType.Permissions: break;
                    case SystemCodesLookupsType.ProtectionOption: break;
                    // The first switch only decides whether the workspace is prepared before
                    // querying; the second switch decides which rows are written.
                    default: workspace.GetMultiFactorEntry(null, null, null);
                        comm.acceptWorkspaceAgreement(workspace.ILuri); break;
                }

                ServerReport groupReport;
                IFolder[] myFolders;
                switch (sysCodesLookupsType)
                {
                    case SystemCodesLookupsType.Groups:
                        if (workspace.ArcEnabled)
                        {
                            groupReport = comm.GetGroupsInWorkspace(workspace.getWorkSpaceID());
                        }
                        else
                        {
                            groupReport = comm.GetGroupsInWorkspace(workspace.ILuri, true);
                        }

                        this.GetEachGroupdetails(workspace, groupReport, delimeter); break;
                    case SystemCodesLookupsType.Folders:
                        workspace.RetrieveWorkspaceFromServer();
                        myFolders = workspace.getTopLevelFolders();
                        this.GetEachFolderDetails(workspace, myFolders, delimeter, string.Empty);
                        break;
                    // FoldersAndGroups writes all folder rows of the workspace before all of its
                    // group rows.
                    case SystemCodesLookupsType.FoldersAndGroups:
                        workspace.RetrieveWorkspaceFromServer();
                        myFolders = workspace.getTopLevelFolders();
                        this.GetEachFolderDetails(workspace, myFolders, delimeter, string.Empty);
                        if (workspace.ArcEnabled)
                        {
                            groupReport = comm.GetGroupsInWorkspace(workspace.getWorkSpaceID());
                        }
                        else
                        {
                            groupReport = comm.GetGroupsInWorkspace(workspace.ILuri, true);
                        }

                        this.GetEachGroupdetails(workspace, groupReport, delimeter); break;
                    case SystemCodesLookupsType.Permissions:
                        this.GetEachPermissiondetails(delimeter);
                        break;
                    case SystemCodesLookupsType.ProtectionOption:
                        this.GetEachProtectiondetails(delimeter);
                        break;
                    case SystemCodesLookupsType.DistributionStatus:
                        this.GetEachAlertdetails(delimeter);
                        break;
                }
            }
            catch (ILCBaseApplicationException ilcbex)
            {
                ILCException.HandleException(ilcbex, LogMessageType.Information);
                throw ilcbex;
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Exception raised in Filesplitcommunicator.Prepare report()", LogMessageType.Error, LogMessagePriority.Severe);
                ILCException.HandleException(ex);
            }

            return true;
        }

        /// <summary>
        /// To get each group details
        /// </summary>
        /// <param name="workspace">current workspace</param>
        /// <param name="report">server report</param>
        /// <param name="delimeter">tab as a default value</param>
        private void GetEachGroupdetails(AbstractWorkspace workspace, ServerReport report, string delimeter)
        {
            string displayValue;
            string wsDispName;
            foreach (KeyValuePair<string, string> keyValuePair in report.WorkspaceGroups)
            {
                displayValue = Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(keyValuePair.Value);
                wsDispName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(workspace.DisplayName);
                wsDispName = Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(wsDispName);
                this.streamWriter.WriteLine(workspace.getWorkSpaceID() + delimeter + "\"" + wsDispName + "\"" + delimeter + "Group" + delimeter + "\"" + displayValue + "\"" + delimeter + keyValuePair.Key + delimeter);
            }
        }

        /// <summary>
        /// To get each folder details
        /// </summary>
        /// <param name="workspace">current workspace</param>
        /// <param name="Folders">folder search criteria</param>
        /// <param name="delimeter">tab as a default value</param>
        /// <param name="folderPath">returns the folder path of current view</param>
        private void GetEachFolderDetails(IWorkspace workspace, IContent[] Folders, string delimeter, string folderPath)
        {
            string wsDispName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(workspace.DisplayName);
            wsDispName = Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(wsDispName);
            // The separator is appended once per call, so every folder at this level shares the
            // same parent prefix.
            if (folderPath.Length > 0)
            {
                folderPath += "//";
            }

            for (int count = 0; count < Folders.Length; count++)
            {
                if (Folders[count] is IFolder)
                {
                    string myFoldPath = Lanvivio.Common.Utilities.CommonUtilities.EscapeCSVCellValue(folderPath + Folders[count].getName());
                    if (Folders[count].GetType().Name == "X5Publication")
                    {
                        // CurrentID is read through an as-cast to AbstractFolder, so an IFolder of
                        // another class throws NullReferenceException here.
                        this.streamWriter.WriteLine(workspace.getWorkSpaceID() + delimeter + "\"" + wsDispName + "\"" + delimeter + "Publication" + delimeter + "\"" + myFoldPath + "\"" + delimeter + (Folders[count] as AbstractFolder).CurrentID + delimeter);
                    }
                    else
                    {
                        this.streamWriter.WriteLine(workspace.getWorkSpaceID() + delimeter + "\"" + wsDispName + "\"" + delimeter + "folder" + delimeter + "\"" + myFoldPath + "\"" + delimeter + (Folders[count] as AbstractFolder).CurrentID + delimeter);
                    }

                    if ((Folders[count] as IFolder).Children != null)
                    {
                        this.GetEachFolderDetails(workspace, (Folders[count] as IFolder).Children, delimeter, folderPath + Folders[count].getName());
                    }
                }
            }
        }

        /// <summary>
        /// To get each permission details
        /// </summary>
        /// <param name="delimeter">tab as a default value</param>
        private void GetEachPermissiondetails(string delimeter)
        {
            // Writes fixed rows pairing each permission label with its long and short code; the
            // object id column is left empty.
            this.streamWriter.WriteLine("See Permission" + delimeter + "SEE" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("See Permission" + delimeter + "S" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Control Permission" + delimeter + "CONTROL" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Control Permission" + delimeter + "C" + delimeter + string.Empty + delimeter);
        }

        /// <summary>
        /// To get each protection details
        /// </summary>
        /// <param name="delimeter">tab as a default value</param>
        private void GetEachProtectiondetails(string delimeter)
        {
            // Writes fixed rows pairing each protection label with its long and short code, in the
            // same three-column layout.
            this.streamWriter.WriteLine("Prevent Print and Protect" + delimeter + "DRMON" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Prevent Print and Protect" + delimeter + "D1" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Allow Print and Protect" + delimeter + "DRMOFF" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Allow Print and Protect" + delimeter + "D2" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Allow Print Prevent Protect" + delimeter + "DRMONALLOWPRINTING" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Allow Print Prevent Protect" + delimeter + "D3" + delimeter + string.Empty + delimeter);
        }

        /// <summary>
        /// To get each alert(email) details
        /// </summary>
        /// <param name="delimeter">tab as a default value</param>
        private void GetEachAlertdetails(string delimeter)
        {
            // Writes fixed rows pairing each alert label with its long and short code, in the same
            // three-column layout.
            this.streamWriter.WriteLine("Send Alert" + delimeter + "SENDALERTTRUE" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Send Alert" + delimeter + "SAT" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Don't Send Alert" + delimeter + "SENDALERTFALSE" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Don't Send Alert" + delimeter + "SAF" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Delay Send Alert" + delimeter + "SENDALERTDELAY" + delimeter + string.Empty + delimeter);
            this.streamWriter.WriteLine("Delay Send Alert" + delimeter + "SAD" + delimeter + string.Empty + delimeter);
        }

        private string exportDataIntoExcelFile()
        {
            return string.Empty;
        }
        #endregion

        #region Distribution Setting

        /// <summary>
        /// Creates a setting with the given name and type and fixed defaults, brings it online,
        /// registers it under the user's workspace id and saves it at once. No name validation or
        /// uniqueness check happens here, and unlike CreateDefaultDistributionSetting it sets
        /// neither IsDefault, LocalPath, Length nor DateFormat.
        /// </summary>
        public IDistributionSetting CreateDistributionSetting(string name, DistributionSettingType distSettingType)
        {
            Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting distSetting = new Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting();
            distSetting.online();
            //To override registry
            distSetting.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
            distSetting.Name = name;
            distSetting.DistSettingType = distSettingType;
            distSetting.EffectiveDate = DateTime.Now;
            distSetting.Permission = FileSplitPermissions.Control;
            distSetting.IsCreateFolder = false;
            distSetting.IsSaveLocally = false;
            distSetting.IsCreateGroup = false;
            distSetting.IsExactMatch = true;
            distSetting.OverrideUserAlertPreference = false;
            distSetting.PreventPrinting = false;
            distSetting.PreventSaving = false;
            distSetting.CreatedOn = System.DateTime.Now;
            distSetting.LastAccessTime = System.DateTime.Now;
            distSetting.SendAlertOption = SendAlertType.Later;
            distSetting.EnableOverrideAlertPreference = true;
            distSetting.SaveDistributionSetting();
            return distSetting;
        }

        /// <summary>
        /// Returns Success or a Failure with one error code, later checks overwriting earlier ones.
        /// A new name that already exists for the type fails; then the old name must exist, and
        /// only when it does are the blank and length checks made; the invalid-character check runs
        /// last and wins. Renaming "A" to itself fails with AlreadyExists, because the new name is
        /// found. Each existence check reloads every setting of the type from disk.
        /// </summary>
        public WSBResponse ValidateDistributionSettingName(string distributionSettingName, string oldSettingName, DistributionSettingType settingType)
        {
            WSBResponse result;
            result = new WSBResponse();
            result.MainResponse = Response.Success;
            if (this.IsDistributionSettingExist(distributionSettingName, settingType))
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionSettingAlreadyExistsWithNameEntered";
            }

            if (!this.IsDistributionSettingExist(oldSettingName, settingType))
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionSettingDoesNotExist";
            }
            else if (string.IsNullOrEmpty(distributionSettingName.Trim()))
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionSettingEmptyNameNotAllowed";
            }
            else if (distributionSettingName.Length > 60)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionSettingNameExceedsMaxLength";
            }

            if (distributionSettingName.IndexOfAny(TitleValidator.NotAllowedChars) >= 0 || distributionSettingName.Contains("//") || distributionSettingName.Contains("\\"))
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "FileSplit_DistributionSettingNameInvalidCharacters";
            }

            return result;
        }

        /// <summary>
        /// Compares each setting's DisplayName with the given name, both trimmed and upper-cased. A
        /// new communicator instance does the lookup, so it runs under that instance's lock and
        /// repeats the proxy registrations. When no setting file exists for the type, a default
        /// setting is created and saved first, so even this check can write to disk; a null name
        /// throws NullReferenceException on Trim.
        /// </summary>
        public bool IsDistributionSettingExist(string distributionSettingName, DistributionSettingType settingType)
        {
            FileSplitCommunicator fileSplitCommunicator = new FileSplitCommunicator();
            IDistributionSetting[] distributionsetting = fileSplitCommunicator.GetDistributionsSettingList(settingType);
            if (distributionsetting != null && distributionsetting.Length != 0)
            {
                for (int i = 0; i < distributionsetting.Length; i++)
                {
                    if (distributionsetting[i].DisplayName.Trim().ToUpper() == distributionSettingName.Trim().ToUpper())
                    {
                        return true;
                    }                    
                }
            }

            return false;
        }

        /// <summary>
        /// Makes the named setting the default of its type within the user's in-memory
        /// DistributionSettingList: it sets IsDefault on the case-sensitive name match if it is not
        /// yet default, clears it on any other default of that type, and saves only the settings it
        /// changed. It returns true only when the named setting was switched to default, so a
        /// setting that already was default yields false.
        /// </summary>
        public bool SetDefaultDistributionSetting(string distSettingName, DistributionSettingType distSettingType)
        {
            bool distSettingExist = false;
            List<IDistributionSetting> list = Lanvivio.Platform.Context.currentContext.User.DistributionSettingList;
            List<Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting> distributionsSettingList = new List<Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting>();
            if (list != null && list.Count > 0)
            {
                foreach (IDistributionSetting distSetting in list)
                {
                    if (distSetting.DistSettingType == distSettingType)
                    {
                        if (distSetting.Name.Equals(distSettingName) && !distSetting.IsDefault)
                        {
                            distSetting.IsDefault = true;
                            // The as-cast stores null for a setting of another class, and the save
                            // loop below then throws NullReferenceException on it.
                            distributionsSettingList.Add(distSetting as Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting);
                            distSettingExist = true;
                        }
                        else if (!distSetting.Name.Equals(distSettingName) && distSetting.IsDefault)
                        {
                            distSetting.IsDefault = false;
                            distributionsSettingList.Add(distSetting as Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting);
                        }
                    }
                }
            }

            foreach (Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting settingDetails in distributionsSettingList)
            {
                settingDetails.SaveDistributionSetting();
            }

            return distSettingExist;
        }

        /// <summary>
        /// Under lockObj, lists the setting files for the user and type, creating and saving a
        /// default setting first when there are none, then deserializes each file by its name
        /// without extension. Each loaded setting goes offline, has its handler registry cleared,
        /// receives LoadingDateTime from the file's last write time and is brought online and
        /// registered. Files that do not deserialize as the platform DistributionSetting are
        /// skipped.
        /// </summary>
        public IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType)
        {
            FileInfo[] distributionsList = null;
            System.Threading.Monitor.Enter(this.lockObj);
            try
            {

            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            distributionsList = PersistenceHelper.GetDistributionsSettingList(Context.currentContext.User, distSettingType);
            if ((distributionsList == null) || (distributionsList.Length == 0))
            {
                CreateDefaultDistributionSetting(distSettingType);
                distributionsList = PersistenceHelper.GetDistributionsSettingList(Context.currentContext.User, distSettingType);
            }
            

            List<Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting> distributionSettingList = new List<Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting>();
            foreach (var distributionSettingFileInfo in distributionsList)
            {
                if (null != distributionSettingFileInfo && PersistenceHelper.persistenceManager != null)
                {
                    PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                    Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting distributionSettingDetails =
                        PersistenceHelper.persistenceManager.retrievePersistedData(Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(distributionSettingFileInfo.Name), Context.currentContext.User.Name, CommonUtilities.GetFSdistSettingFolderPath(distSettingType)) as Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting;
                    
                    if (distributionSettingDetails != null)
                    {
                        distributionSettingDetails.offline();
                        distributionSettingDetails.clearHandlerRegistry();
                        // GetLastWriteTime receives DateTime.MinValue as its argument, and the
                        // result becomes the setting's LoadingDateTime.
                        distributionSettingDetails.LoadingDateTime = distributionSettingFileInfo.GetLastWriteTime(DateTime.MinValue);
                        distributionSettingDetails.online();
                        //To override registry
                        distributionSettingDetails.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
                        distributionSettingList.Add(distributionSettingDetails);
                    }
                }
            }

            return distributionSettingList.ToArray();
            }
            finally
            {
                System.Threading.Monitor.Exit(this.lockObj);
            }
        }

        /// <summary>
        /// Returns the setting whose file name without extension equals distributionName exactly,
        /// compared case-sensitively. When nothing matches, the persistence manager is null or the
        /// file does not deserialize, a new empty setting is returned rather than null. Unlike
        /// GetDistributionsSettingList, the returned setting is not brought online or registered
        /// here.
        /// </summary>
        public IDistributionSetting GetDistributionsSettingByName(DistributionSettingType distSettingType, string distributionName)
        {
            FileInfo[] distributionsList = null;
            System.Threading.Monitor.Enter(this.lockObj);
            try
            {

            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            distributionsList = PersistenceHelper.GetDistributionsSettingList(Context.currentContext.User, distSettingType);
            if ((distributionsList == null) || (distributionsList.Length == 0))
            {
                CreateDefaultDistributionSetting(distSettingType);
            }

            // The listing is read a second time unconditionally, which picks up the default
            // setting that may have just been created.
            distributionsList = PersistenceHelper.GetDistributionsSettingList(Context.currentContext.User, distSettingType);
            Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting distributionSetting = new Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting();
            foreach (var distSetting in distributionsList)
            {
                if (null != distSetting && Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(distSetting.Name) == distributionName)
                {
                    if (PersistenceHelper.persistenceManager == null)
                    {
                        break;
                    }

                    PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                    Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting distributionSettingDetails =
                        PersistenceHelper.persistenceManager.retrievePersistedData(Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(distSetting.Name), Context.currentContext.User.Name, CommonUtilities.GetFSdistSettingFolderPath(distSettingType)) as Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting;
                    if (distributionSettingDetails == null)
                    {
                        break;
                    }

                    // as we have to get the desired setting only, 
                    // copying the same
                    distributionSetting = distributionSettingDetails;
                    break;
                }
            }

            return distributionSetting;
            }
            finally
            {
                System.Threading.Monitor.Exit(this.lockObj);
            }
        }

        /// <summary>
        /// Create a new distribution Setting
        /// </summary>
        /// <param name="settingType">type of setting</param>
        /// <returns>Returns a new empty distributionSetting.</returns>
        public IDistributionSetting CreateDefaultDistributionSetting(DistributionSettingType settingType)
        {
            // Builds the default setting for the type, named by the
            // FileSplit_DistributionSetting_None resource and marked IsDefault and IsNew, with
            // empty before and after text and no mapping column for the file name, folder, group
            // and publication lookups, Length 100, Upload on and an empty WorkspaceID. It is
            // registered and saved before returning, so the second listing in the setting getters
            // finds its file.
            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting distributionSetting = new Lanvivio.Platform.FileSplit.ObjectImpl.DistributionSetting();
            distributionSetting.CreatedOn = System.DateTime.Now;
            distributionSetting.DateFormat = "dd/mm/yy";
            distributionSetting.EffectiveDate = DateTime.Now;
            distributionSetting.LastAccessTime = System.DateTime.Now;
            distributionSetting.DistSettingType = settingType;
            distributionSetting.FileNameasPDF.AfterMappingColumnText = string.Empty;
            distributionSetting.FileNameasPDF.BeforeMappingColumnText = string.Empty;
            distributionSetting.FileNameasPDF.UseMapingColumn = null;
            distributionSetting.FolderNameLookup.AfterMappingColumnText = string.Empty;
            distributionSetting.FolderNameLookup.BeforeMappingColumnText = string.Empty;
            distributionSetting.FolderNameLookup.UseMapingColumn = null;
            distributionSetting.GroupLookup.AfterMappingColumnText = string.Empty;
            distributionSetting.GroupLookup.BeforeMappingColumnText = string.Empty;
            distributionSetting.GroupLookup.UseMapingColumn = null;
            distributionSetting.PublicationTitle.AfterMappingColumnText = string.Empty;
            distributionSetting.PublicationTitle.BeforeMappingColumnText = string.Empty;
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
            distributionSetting.SendAlertOption = SendAlertType.Later;
            distributionSetting.LastAccessTime = System.DateTime.Now;
            distributionSetting.Length = 100;
            // In shared mode with a shared path set, LocalPath is that shared path; otherwise it
            // is the process's current directory at the time of this call.
            if (Lanvivio.Platform.Context.currentContext != null
                && Lanvivio.Platform.Context.currentContext.User != null
                && Lanvivio.Platform.Context.currentContext.User.FileSplitMode == FileSplitModeType.Shared
                && !string.IsNullOrEmpty(Lanvivio.Platform.Context.currentContext.User.FileSplitSharedModePath))
            {
                distributionSetting.LocalPath = Lanvivio.Platform.Context.currentContext.User.FileSplitSharedModePath;
            }
            else
            {
                distributionSetting.LocalPath = System.Environment.CurrentDirectory.ToString();
            }

            distributionSetting.Name = Lanvivio.Common.ILResources.ILResources.GetString("FileSplit_DistributionSetting_None");
            distributionSetting.Upload = true;
            distributionSetting.WorkspaceID = string.Empty;
            distributionSetting.Permission = FileSplitPermissions.Control;
            distributionSetting.IsDefaultSubject = true;
            distributionSetting.IsDefaultMessage = true;
            distributionSetting.IsDefault = true;
            distributionSetting.online();
            //To override registry
            distributionSetting.register(((AbstractBusinessObject)Lanvivio.Platform.Context.currentContext.User).Id.WorkspaceId);
            distributionSetting.SaveDistributionSetting();
            return distributionSetting;
        }
        #endregion
    }
}
