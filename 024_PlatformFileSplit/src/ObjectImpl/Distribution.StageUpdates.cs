/*
 * Moves a file-split distribution between its stages as a background job, and saves, trims and
 * exports that distribution. ProcessUpdateStageJob remembers the current stage in oldStage and
 * loads the distribution. A move to a higher stage validates input and then builds or splits the
 * documents; a move to a lower stage resets custom fields or document flags. On a validation
 * failure the job puts stage back to oldStage and stops. The stage, the item list, the upload
 * flag, the size text and CurrentJob are shared between the steps, so CurrentJob must be set
 * before the job runs. SaveAsDraft persists the object under a lock and records a short summary on
 * the user, DeleteDistributionItem drops chosen items and revalidates the rest, and SaveDocuments
 * copies the generated files from the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using BusinessCommon = Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.PersistenceHelper;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;




namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
     {
        #region IDistribution members

        /// <summary>
        /// These field-backed properties are among the values that SaveAsDraft copies into the
        /// DistributionPartial summary it saves for the user.
        /// </summary>
        public DistributionStatus Status { get => status; set => status = value; }
        public DateTime? CreateDateTime { get => createDateTime; set => createDateTime = value; }
        public DateTime? LastUpdateDateTime { get => lastUpdateDateTime; set => lastUpdateDateTime = value; }
        public DateTime? LastProcessingDateTime { get => lastProcessingDateTime; set => lastProcessingDateTime = value; }
        public DateTime? LastLoginDateTime { get => lastLoginDateTime; set => lastLoginDateTime = value; }
        public bool IsAnyError { get => isAnyError; set => isAnyError = value; }
        public string Size { get => size; set => size = value; }

        #endregion
        #region "public methods"

        //This procedure is used for a distribution update stage request.
        public void ProcessUpdateStageJob(DistributionStage distributionStage)
        {
            StageProgress stageProgress = new StageProgress();
            // The log entry records the stage before the change. The matching entry in the finally
            // block records the stage after the change, which may be the restored old stage.
            postingLog = postingLog + System.Environment.NewLine + " Started updating stage job. Current stage =" + Stage.ToString() + " Datetime:" + DateTime.Now.ToString();
            // oldStage is kept for two reasons. Every failure path copies it back into stage. The
            // comparisons of stage with oldStage further down also use it to decide whether the
            // move goes up or down.
            this.oldStage = stage;
            // sessionId stays empty until StartRefreshSession returns. The finally block stops the
            // refresh session only when one was actually started.
            string sessionId = string.Empty;
            try
            {
                //A Job is always triggered when an updatestage request is triggered.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress);
             
                // The distribution is loaded before its items, settings or stage are read. The
                // refresh session keeps the user session alive while the long steps run.
                LoadDistribution();
                sessionId = Context.currentContext.User.StartRefreshSession();

                //The Distribution Items are Discarded from Back-end.
                if (distributionStage < stage && stage == DistributionStage.Document && distributionItems != null && distributionItems.Count > 0)
                {
                    distributionItems = new List<DistributionItem>();
                   
                }
                 stage = distributionStage;
                string message = string.Empty;

                #region Update to an upper stage
                // A stage equal to the old one is not higher, so it takes the lower-stage branch
                // below.
                if (stage > oldStage)
                {
                    if (distributionStage == DistributionStage.Document)
                    {
                        // The custom field dictionary is rebuilt from CustomFieldsList before the
                        // Document stage validates or creates any items.
                        DistributionSettings.PopulateCustomFieldDictionary(this.CustomFieldsList);
                        //For distribution type in file split based on Custom, do not do any validation.
                        if (distributionType == DistributionType.Custom)
                        {
                            // The Custom type needs only its template file on disk. If the file is
                            // missing, the distribution is marked invalid, the stage is rolled
                            // back and the job fails.
                            if (!LongPaths.File.Exists(templateFileSource.FilePath))
                            {
                                IsValid = false;
                                this.stage = this.oldStage;
                                CurrentJob.UpdateStatus(ILResources.GetString("FileSplit_TemplateFileNotFound"), 0, ProcessingStatus.Failed, "FileSplit_TemplateFileNotFound");
                                return;
                            }
                        }
                        else
                        {
                            #region Arc Validations
                            // The workspace is looked up by the WorkspaceID in the settings. The
                            // row limit and alert subject checks run only when that workspace
                            // exists and has ArcEnabled set.
                            AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(DistributionSettings.WorkspaceID);
                            if (workspace != null && workspace.ArcEnabled)
                            {
                                // Only the two row-limit error codes are turned into a Failed job
                                // status. For any other failure code the status is left as it was,
                                // but the stage is still rolled back and the object marked dirty.
                                WSBResponse response = ValidateFileSplitTotalRowsLimit();
                                if (response.MainResponse == Response.Failure)
                                {
                                    if (response.ErrorCode == "FileSplit_TotalRowsExceedsLimit")
                                    {
                                        CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_TotalRowsExceedsLimit");
                                    }
                                    else if (response.ErrorCode == "FileSplit_Flup_TotalRowsExceedsLimit")
                                    {
                                        CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_Flup_TotalRowsExceedsLimit");
                                    }
                                    this.stage = this.oldStage;
                                    MarkDirty();
                                    return;
                                }

                                // A subject is required only when the subject is not the default
                                // and alerts are not silent. A subject made only of whitespace
                                // counts as empty.
                                if (!DistributionSettings.IsDefaultSubject && DistributionSettings.SendAlertOption != SendAlertType.Silent)
                                {
                                    if (string.IsNullOrEmpty(DistributionSettings.Subject) || string.IsNullOrEmpty(DistributionSettings.Subject.Trim()))
                                    {
                                        this.stage = this.oldStage;
                                        CurrentJob.UpdateStatus(ILResources.GetString("FileSplit_AlertSubjectIsEmpty"), 0, ProcessingStatus.Failed, "FileSplit_AlertSubjectIsEmpty");
                                        return;
                                    }
                                }

                            // Each active published document custom field is checked, and then its
                            // direct children are checked. IsValid returns a non-empty string when
                            // the value is bad. The first bad value rolls back the stage and fails
                            // the job.
                            if (DistributionSettings.IsCustomFieldsAvailable)
                            {
                                // Validate the custom fields
                                foreach (ICustomField customFieldInterface in workspace.GetActivePublishedCustomFields(CustomFieldType.Document))
                                {
                                    CustomField customField = (CustomField)customFieldInterface;
                                    if (!string.IsNullOrEmpty(customField.IsValid(customField.FieldValue)))
                                    {
                                        this.stage = this.oldStage;
                                        CurrentJob.UpdateStatus(ILResources.GetString("FileSplit_InvalidCF"), 0, ProcessingStatus.Failed, "FileSplit_InvalidCF");
                                        return;
                                    }
                                    if (customField.Childrens != null && customField.Childrens.Length > 0)
                                    {
                                        foreach (ICustomField childCF in customField.Childrens)
                                            {
                                            CustomField chdCF = (CustomField)childCF;
                                            if (!string.IsNullOrEmpty(chdCF.IsValid(chdCF.FieldValue)))
                                                {
                                                this.stage = this.oldStage;
                                                CurrentJob.UpdateStatus(ILResources.GetString("FileSplit_InvalidCF"), 0, ProcessingStatus.Failed, "FileSplit_InvalidCF");
                                                return;
                                                }
                                            }
                                        }
                                }
                            }
                        }
                            #endregion
                        }
                        //Initial creation of Distribution items.
                        CreateDistributionItems();

                        // Letter distributions build their files while items are created, so their
                        // size, workspace and upload flag are worked out here, not at Preview.
                        if (distributionType == DistributionType.Letter)
                        {
                            // Existing file names are linked to the new items before the size is
                            // measured, so CalculateSize can see them.
                            WireExistingFileNameWithItem();
                            // The creation counter and the total both use the item count, so the
                            // message shows every item as done. For example, 40 items gives 40 of
                            // 40 at 100 percent.
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 100, ProcessingStatus.InProgress);

                            this.size = CommonUtilities.BytesToString(CalculateSize());
                            //Reset the existing value for has any upload - to ve evaluated again.
                            hasAnyUpload = false;
                            // When items carry workspace names or ids, the last non-null value
                            // wins. hasAnyUpload becomes true if any item is marked Upload and has
                            // a generated file path.
                            foreach (DistributionItem distItem in distributionItems)
                            {
                                if (distItem.WorkspaceName != null)
                                {
                                    workspaceName = distItem.WorkspaceName;
                                }
                                if(distItem.WorkspaceId!= null)
                                {
                                    DistributionSettings.WorkspaceID = distItem.WorkspaceId;
                                }
                                if (distItem.Upload && !string.IsNullOrEmpty(distItem.GeneratedFilePath))
                                {
                                    hasAnyUpload = true;
                                }
                            }
                        }
                    }
                    else if (distributionStage == DistributionStage.Data)
                    {
                        if (distributionType == DistributionType.FlatFile ) 
                        {
                            // With the Separator option the delimiter must appear in the template.
                            // Otherwise the file is treated as fixed pages per document and the
                            // page count is checked instead.
                            if (TemplateFileSource.SplittingType == SplittingOptions.Separator)
                            {
                                // A missing delimiter marks both the template source and the
                                // distribution invalid and dirty, rolls back the stage and fails
                                // the job with the template error code.
                                if (!TemplateFileSource.CheckDelimiter(TemplateFileSource.Delimiter))
                                {
                                    this.TemplateFileSource.ErrorCode = "FileSplit_TemplateFileNoDelimiters";
                                    this.TemplateFileSource.IsValid = false;

                                    this.TemplateFileSource.MarkDirty();
                                    this.IsValid = false;
                                    this.stage = this.oldStage;
                                    MarkDirty();

                                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_TemplateFileNoDelimiters");
                                    return;
                                }
                                else
                                {
                                    // On success the template error is cleared, so an earlier
                                    // failed check does not stay attached to the source.
                                    this.TemplateFileSource.ErrorCode = null;
                                    this.TemplateFileSource.IsValid = true;
                                    this.TemplateFileSource.MarkDirty();
                                    this.IsValid = true;
                                }
                            }
                            else
                            {
                                // Checks that the pages needed fit in the template. Pages needed
                                // are the first page plus the pages per document times the number
                                // of rows, minus one. For example, first page 1, 2 pages each and
                                // rows 2 to 11 (10 rows) need up to page 20. With 18 total pages
                                // the check fails.
                                if (this.templateFileSource.FirstPage + this.templateFileSource.PagesInEachDocument * (this.dataFileSource.LastRow - this.dataFileSource.FirstRowToImport + 1) - 1 > this.templateFileSource.TotalPages)
                                {
                                    this.stage = this.oldStage;
                                    MarkDirty();
                                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_TotalPagesAllocatedHigher");
                                    return;
                                }
                                else
                                {
                                    // Only this page-allocation error code is cleared from the
                                    // data source. Other error codes are left as they are.
                                    if (this.dataFileSource.ErrorCode == "FileSplit_TotalPagesAllocatedHigher")
                                    {
                                        this.dataFileSource.ErrorCode = null;
                                        this.dataFileSource.MarkDirty();
                                        this.IsValid = true;
                                    }
                                }
                            }
                        }
                        else if (distributionType == DistributionType.SpreadSheet)
                        {
                            // Spreadsheet templates are matched against the Excel header names
                            // read from the data source.
                            templateFileSource.MatchFields(dataFileSource.ExcelHeaders);
                        }
                        else
                        {
                            //Check the no. of rows
                            if (this.dataFileSource.LastRow - dataFileSource.FirstRowToImport >= Int32.Parse(BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitTotalRowsLimit"))) 
                            {
                                this.stage = this.oldStage;
                                MarkDirty();
                                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_TotalRowsExceedsLimit");
                                return;
                            }
                        }

                    }
                    else if (distributionStage == DistributionStage.Preview)
                    {
                        // Conflict entries are reset each time Preview is entered, so conflicts
                        // from an earlier preview are not carried over.
                        this.ConflictEntries = new Dictionary<string, List<int>>();

                        // When the template file is absent, no documents are generated. The job
                        // still runs the validity check and completes.
                        if (LongPaths.File.Exists(templateFileSource.FilePath))
                        {
                            if (distributionType == DistributionType.SpreadSheet)
                            {
                                // The template dataset is refreshed before the mail merge, because
                                // the merge uses it.
                                UpdateTemplateFileDataSet();
                                DoMailMerge();
                                CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 100, ProcessingStatus.InProgress);
                            }
                            else if (distributionType == DistributionType.FlatFile )
                            {

                                // Static splitting cuts the PDF by text. Any other splitting
                                // option cuts it by variable-length delimiters.
                                if (templateFileSource.SplittingType == SplittingOptions.Static) 
                                {
                                    SplitPDFDocByText();
                                }
                                else
                                {

                                    SplitPDFByVarLenDelimiter();

                                }

                                CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 100, ProcessingStatus.InProgress);
                            }
                            else if (distributionType == DistributionType.Custom)
                            {
                                // Custom distributions are split at delimiters in the PDF.
                                SplitPDFDocByDelimiter();
                                CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 100, ProcessingStatus.InProgress);
                                //Split pdf based on delimiters.

                            }

                            // Size, workspace values and the upload flag are worked out again
                            // after splitting, because the split may have changed the items and
                            // their generated files.
                            this.size = CommonUtilities.BytesToString(CalculateSize());
                            //Reset the existing value for has any upload - to ve evaluated again.
                            hasAnyUpload = false;
                            foreach (DistributionItem distItem in distributionItems)
                            {
                                if (distItem.WorkspaceName != null)
                                {
                                    workspaceName = distItem.WorkspaceName;
                                }
                                if (distItem.WorkspaceId != null)
                                {
                                    DistributionSettings.WorkspaceID = distItem.WorkspaceId;
                                }
                                if (distItem.Upload && !string.IsNullOrEmpty(distItem.GeneratedFilePath))
                                {
                                    hasAnyUpload = true;
                                }
                                // An item with no matching document and no generated file is
                                // marked MatchingDocNotFound. Its error message starts with its
                                // mapping column name.
                                if (!distItem.isMatchingDocumentFound && string.IsNullOrEmpty(distItem.GeneratedFilePath))
                                {
                                    distItem.Status = DistributionItemStatus.MatchingDocNotFound;
                                    distItem.AddErrorMessage(distItem.MappingColumnName + " - " + ILResources.GetString("FileSplit_UniqueIdNotFound"));
                                }
                                // The first save error from any item is kept, so any item that
                                // fails to save makes the job end Failed.
                                string itemMessage = SaveFileLocally(distItem);
                                if (string.IsNullOrEmpty(message))
                                {
                                    message = itemMessage;
                                }
                            }
                        }
                    }
                }
                #endregion
                #region Update to an lower stage
                else
                {
                    // Going down (or staying at the same stage), only non-Custom types rebuild the
                    // custom field dictionary. This happens when leaving Data for FlatFile or
                    // Letter, or leaving Settings for SpreadSheet.
                    if (this.DistributionType != DistributionType.Custom)
                    {  // Between Configure settings and Document select
                        if ((this.oldStage == DistributionStage.Data && (this.DistributionType == DistributionType.FlatFile || this.DistributionType == DistributionType.Letter)) || (this.oldStage == DistributionStage.Settings && this.DistributionType == DistributionType.SpreadSheet))
                        {
                            // Repopulate the custom fields for resetting the distribution
                            if (this.DistributionSettings != null && this.CustomFieldsList != null)
                            {
                                this.DistributionSettings.PopulateCustomFieldDictionary(this.CustomFieldsList);
                            }
                        }
                    }
                }
                #endregion
                // Flag resets and temp cleanup happen only on a real move down. Letter
                // distributions are skipped.
                if (stage < oldStage)
                {
                    // Remove the unique document found, matching document found flags.
                    // This will enable Document <----> Data update process.

                    if (this.DistributionType != DistributionType.Letter)
                    {
                        // Only a move down from Preview resets the flags. Items without a matching
                        // document lose their unique-document flags, the other items get them set
                        // to true, and then the temp files are removed.
                        if (oldStage == DistributionStage.Preview)
                        {
                            foreach (DistributionItem distItem in distributionItems)
                            {
                                if (oldStage > stage && distItem.MatchingDocumentFound == false)
                                {
                                    distItem.UniqueDocumentFound = false;
                                    distItem.isUniqueDocumentFound = false;
                                }
                                else
                                {
                                    distItem.UniqueDocumentFound = true;
                                    distItem.isUniqueDocumentFound = true;
                                }
                            }
                            CleanupTempFiles();
                        }
                    }
                }

                // Validity is checked again for the new stage, and the object is marked dirty so
                // the change is saved.
                CheckStageValidity();
                MarkDirty();
                // message holds the first error returned by SaveFileLocally at Preview. If it is
                // set, the job ends Failed with that message, but the stage is not rolled back.
                if (string.IsNullOrEmpty(message))
                {
                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Completed);
                }
                else
                {
                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, message);
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                // On an application exception or an IO exception, the stage is rolled back and the
                // job fails at 1 percent. An IO failure is reported with the disk-space error
                // code.
                this.stage = this.oldStage;
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, ex);
            }
            catch (System.IO.IOException ex)
            {
                this.stage = this.oldStage;
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, "FileSplit_DiskSpaceError", ex);
            }
            finally
            {
                // The finally block runs on every path, including the early returns, so the
                // refresh session is always stopped once it has started.
                if (!string.IsNullOrEmpty(sessionId))
                {
                    Context.currentContext.User.StopRefreshSession(sessionId);
                }
                postingLog = postingLog + System.Environment.NewLine + " Completed updating stage job. Current stage =" + Stage.ToString() + " Datetime:" + DateTime.Now.ToString();
            }
        }

        /// <summary>
        /// This procedure is called on exception on preview page. All the changes done current stage will be discard.
        /// </summary>
        /// <returns></returns>
        public WSBResponse DiscardCurrentStageChanges()
        {
            // Always returns Success. The only work done is removing the partial distribution
            // cache held on the user.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            Context.currentContext.User.RemoveDistributionPartialCache();
            return response;
        }

        public void PopulateCustomFieldDictionary()
        {
            // Nothing is done when there are no settings, so this can be called on a distribution
            // that is only partly set up.
            if (this.DistributionSettings != null)
            {
                this.DistributionSettings.PopulateCustomFieldDictionary(this.CustomFieldsList);
            }
        }

        //This procedure is used to save the current state of the distribution in the database.

        public WSBResponse SaveAsDraft(bool canIgnorePartialSave = false)
        {
            WSBResponse response = new WSBResponse();
            bool lockTaken = false;
            try
            {
                ILCLogging.HandleLogging("Started to SaveAsDraft for posting " + this.Name, LogMessageType.DEBUG, LogMessagePriority.LOW);
                // Before the Document stage, the custom field dictionary is rebuilt so the saved
                // settings match the current field list.
                if(this.Stage< DistributionStage.Document)
                {
                    this.DistributionSettings.PopulateCustomFieldDictionary(this.CustomFieldsList);
                }
                //Check whether the distribution is a valid distribution (Alerts, file extension etc)
                CheckStageValidity();

                // The update time is set before persisting, so both the saved object and the
                // partial summary carry the new value.
                this.lastUpdateDateTime = System.DateTime.Now;
                string userName = Context.currentContext.User.Name;
                //Lock the flow so that SaveAsDraft for different distributions cannot run in parallel.
                System.Threading.Monitor.Enter(this.lockObj, ref lockTaken);
                // The persistence layer is switched to the FileSplit configuration for this save.
                // The finally block switches it back to ILCLIENT, even when the save throws.
                PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);

                //The CreateDate won't be used here.
                if (!canIgnorePartialSave)
                {
                    PersistenceHelper.persistData(this, this.Name, userName, "", false, CommonUtilities.GetDistributionsFolderPath());
                }
                // Names are cached lower-cased and trimmed, so names that differ only in case or
                // outer spaces share one entry.
                if (DistributionNameCache.Instance.Contains(this.Name.ToLower().Trim()) == false)
                {
                    DistributionNameCache.Instance.Add(this.Name.ToLower().Trim());
                }
                // The summary copies the id index and workspace id from Id, along with the stage,
                // status, dates, flags, type and size text.
                DistributionPartial newDistribution = new DistributionPartial();
                newDistribution.Id = this.Id.Index;
                newDistribution.WsId = this.Id.WorkspaceId;
                newDistribution.Name = this.Name;
                newDistribution.BatchID = this.BatchID;
                newDistribution.Stage = this.Stage;
                newDistribution.Status = this.Status;
                newDistribution.WorkspaceId = this.WorkspaceId;
                newDistribution.CreateDateTime = this.CreateDateTime;
                newDistribution.LastUpdateDateTime = this.LastUpdateDateTime;
                newDistribution.LastProcessingDateTime = this.LastProcessingDateTime;
                newDistribution.LastLoginDateTime = this.LastLoginDateTime;
                newDistribution.IsAnyError = this.IsAnyError;
                newDistribution.HasAnyUpload = this.HasAnyUpload;
                newDistribution.IsValid = this.IsValid;
                newDistribution.DistributionType = this.DistributionType;
                newDistribution.Size = this.Size;
                // IsUnfreezed is taken from the user's rollback-required flag for this workspace.
                newDistribution.IsUnfreezed = Context.currentContext.User.GetIsRollbackRequired(this.WorkspaceId);

                // A failure to save the summary is only handled and logged. The draft save still
                // goes on and can report Success.
                try
                {
                    Context.currentContext.User.SaveDistributionPartial(newDistribution);
                }
                catch (System.Exception ex)
                {
                    ILCException.HandleException(ex);
                }

                // The object is marked dirty, but its change flags and those of its sources are
                // cleared, so the draft counts as saved.
                MarkDirty();
                this.HasChanges = false;

                if (this.templateFileSource != null)
                {
                    this.templateFileSource.HasChanges = false;
                }
                if (this.dataFileSource != null)
                {
                    this.dataFileSource.HasChanges = false;
                }

                if (!canIgnorePartialSave)
                {
                    if (this.distributionItems != null && this.distributionItems.Count > 0)
                    {
                        foreach (DistributionItem item in this.distributionItems)
                        {
                            if (item != null)
                            {
                                item.HasChanges = false;
                            }
                        }
                    }
                }
                // IsCreated is cleared after the first successful save.
                this.IsCreated = false;

                response.MainResponse = Response.Success;
            }
            catch (System.Exception ex)
            {
                // Any exception from the steps above returns Failure with the save-as-draft error
                // code and marks the distribution invalid.
                response.MainResponse = Response.Failure;
                response.ErrorCode = "FileSplit_SaveAsDraftFailed";
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exception thrown while saving as draft with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.LOW);
                isValid = false;
            }
            finally
            {
                PersistenceHelper.SetConfiguration(PlatfromType.ILCLIENT);
            }
            //Reset the Lock so that some other SaveAsDraft can continue

            if (lockTaken)
            {
                // The lock is released after the finally block has restored the persistence
                // configuration.
                System.Threading.Monitor.Exit(this.lockObj);
            }

            return response;
        }


        /// <summary>
        /// Deletes all the distribution items from distribution which has issue.
        /// This procedure will be called after aggregation of the cell reference collection over same rows.
        /// </summary>
        /// <param name="distributionItemList">List of Distribution Items which are having Mapping issues</param>
        /// <returns>WSBResponse object to depict status(Success/Failure) of the action</returns>
        public WSBResponse DeleteDistributionItem(List<IDistributionItem> distributionItemList)
        {
            WSBResponse response = new WSBResponse();
            List<DistributionItem> removableItems = new List<DistributionItem>();
            // Items to remove are collected first and removed in a second loop, because removing
            // from distributionItems while enumerating it would throw.
            foreach (DistributionItem item in distributionItems)
            {
                // An item matches when its Id string equals the Id string of any passed item,
                // ignoring case. Items not found in distributionItems are simply ignored.
                if (distributionItemList.Where((IDistributionItem distributionitem) => string.Compare(item.Id.ToString(), distributionitem.Id.ToString(), true) == 0).Select(distributionitem => item).FirstOrDefault() != null)
                    removableItems.Add(item);
            }
            // The object is marked dirty only when at least one item was removed.
            if (removableItems != null && removableItems.Count > 0)
            {
                foreach (DistributionItem removableItem in removableItems)
                {
                    distributionItems.Remove(removableItem);
                }
                MarkDirty();
            }
            //Since this procedure is called as the first step of resolving Nonunique UserName issue.
            //The validation process happens in the document stage.
            //We do a lightweight validation for the rows present in distribution items.
            foreach (DistributionItem distItem in distributionItems)
            {
                // The remaining items are revalidated and the stage validity is checked again, so
                // the item statuses reflect the smaller list.
                distItem.ValidateDistributionItem();
            }
            CheckStageValidity();
            //This procedure is always expected to pass because of the assumptions already made in this procedure.
            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Save the documents in temp folder to the specified location.
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        public WSBResponse SaveDocuments(string targetFolder)
        {
            WSBResponse response = new WSBResponse();
            // The target folder is created if needed, even when there is no temp folder to copy
            // from.
            if (!LongPaths.Directory.Exists(targetFolder))
            {
                LongPaths.Directory.CreateDirectory(targetFolder);
            }

            // Each file in the mail-merge temp folder is copied by name into the target folder,
            // overwriting existing files. A file that fails to copy is logged and skipped.
            if (LongPaths.Directory.Exists(this.mailMegeTempFilePath))
            {
                foreach (string fileItem in LongPaths.Directory.GetFiles(this.mailMegeTempFilePath))
                {
                    string fileName = LongPaths.Path.GetFileName(fileItem);
                    string destFileName = LongPaths.Path.Combine(targetFolder, fileName);
                    try
                    {
                        LongPaths.File.Copy(fileItem, destFileName, true);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.ERROR);
                    }
                }
                // Success means the temp folder existed. It does not mean every file was copied.
                response.MainResponse = Response.Success;
            }
            else
            {
                // Failure is returned only when the temp folder does not exist.
                response.MainResponse = Response.Failure; ;
            }

            return response;
        }



        #endregion
    }

   
}
