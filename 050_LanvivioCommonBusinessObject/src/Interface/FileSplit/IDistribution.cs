using Lanvivio.Common.Utilities;
using System;
namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// One split and distribute run: it moves through DistributionStage values, produces
    /// IDistributionItems and runs as jobs.
    /// </summary>
    public interface IDistribution : IFileSplitBusinessObject, IBusinessObject
    {
        /// <summary>
        /// Gets the name of the distribution
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Identifier of the run batch.
        /// </summary>
        string BatchID { get; }
        /// <summary>
        /// Fixed when the distribution is created; see CreateDistribution.
        /// </summary>
        DistributionType DistributionType { get; }
        /// <summary>
        /// Workspace the items are distributed to.
        /// </summary>
        string WorkspaceId { get; }
        /// <summary>
        /// True when at least one item is flagged for upload.
        /// </summary>
        bool HasAnyUpload { get; }
        /// <summary>
        /// True when the distribution is already persisted.
        /// </summary>
        bool IsDistributionExisting { get; }
        /// <summary>
        /// True when the distribution was newly created.
        /// </summary>
        bool IsDistributionCreated { get; }
        /// <summary>
        /// True when the distribution holds unsaved changes.
        /// </summary>
        bool IsDistributionModified { get; }
        /// <summary>
        /// Mirrors the IsFlupEnabled flag exposed on items and settings.
        /// </summary>
        bool IsFlupEnabled { get; }

        /// <summary>
        /// Tells whether the given action can be taken at the current stage.
        /// </summary>
        bool IsActionAvailable(AvailableActions action);
        /// <summary>
        /// Renames the posting shared with the workspace, which is separate from Rename.
        /// </summary>
        WSBResponse RenameSharedPosting(string newName);

        /// <summary>
        /// Gets the template source file
        /// </summary>
        /// <returns>an instance of ITemplateFileSource</returns>
        ITemplateFile GetTemplateFileSource();

        /// <summary>
        /// Combines the persisted custom fields with those read from the server.
        /// </summary>
        void MergePersistedCFsWithExchangeCFs();

        /// <summary>
        /// Gets the data source file
        /// </summary>
        /// <returns>an instance of IDataSource</returns>
        IDataSource DataFileSource
        {
            // Get only; the source is changed through its own Update methods.
            get;
        }

        /// <summary>
        /// Gets the stage of the distribution object
        /// </summary>
        DistributionStage Stage { get; }

        /// <summary>
        /// Renames the distribution
        /// </summary>
        /// <param name="newName">new name to set</param>
        /// <returns>instance of IWSBResponse</returns>
        WSBResponse Rename(string newName);

        /// <summary>
        /// returns whether the distribution is valid
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Changes the stage of the distribution
        /// </summary>
        /// <param name="distributionStage">new stage</param>
        /// <returns>an instance of IJob</returns>
        IJob UpdateStage(DistributionStage distributionStage);

        /// <summary>
        /// Sets the value set to the distribution
        /// </summary>
        /// <param name="settingName">name of the setting to follow</param>
        /// <returns>wsbresponse</returns>
        WSBResponse SetValueSet(string settingName);

        /// <summary>
        /// Gets the current stage progress
        /// </summary>
        /// <returns>an instance of StageProgress</returns>
        StageProgress GetStageProgress();

        /// <summary>
        /// Reverts edits made in the current stage only.
        /// </summary>
        WSBResponse DiscardCurrentStageChanges();


        /// <summary>
        /// Saves the distribution as draft
        /// </summary>
        /// <returns>response</returns>
        WSBResponse SaveAsDraft(bool canIgnorePartialSave = false);

        /// <summary>
        /// Saves the current distribution as new
        /// </summary>
        /// <returns>instance of IDistribution</returns>
        IDistribution SaveAsNew();

        /// <summary>
        /// gets the distribution items
        /// </summary>
        /// <returns>array of IDistributionItems</returns>
        IDistributionItem[] GetDistributionItems();

        /// <summary>
        /// Loads items afresh, whereas GetDistributionItems returns those already held.
        /// </summary>
        IDistributionItem[] RetrieveDistributionItems();

        /// <summary>
        /// Deletes the specified distribution item
        /// </summary>
        /// <param name="distributionItem">distribution to be deleted</param>
        /// <returns>instance of IWSBResponse</returns>
        WSBResponse DeleteDistributionItem(System.Collections.Generic.List<IDistributionItem> distributionItem);

        /// <summary>
        /// Edits the distribution item
        /// </summary>
        /// <param name="distributionItem">item to be edited</param>
        /// <returns>instance of IWSBResponse</returns>
        WSBResponse EditDistributionItem(IDistributionItem distributionItem);

        /// <summary>
        /// Discards the changes made to the Distribution Item
        /// </summary>
        /// <param name="distributionItem"></param>
        /// <returns></returns>
        WSBResponse DiscardDistributionItemChanges(IDistributionItem distributionItem);

        /// <summary>
        /// Does the mail merge to the output of the distribution
        /// </summary>
        /// <returns>instance of IWSBResponse</returns>
        WSBResponse DoMailMerge();

        /// <summary>
        /// Performs the following tasks
        /// 1. Add custom field objects to this distribution and template fields if they are not already part of this distribution
        /// 2. Removes the custom field objects if they are part of this distribution and template fields
        /// </summary>
        void PopulateCustomFieldDictionary();

        /// <summary>
        /// Saves the current distribution to the specified distribution file
        /// </summary>
        /// <param name="targetFolder">path to the target distribution to be created</param>
        /// <returns>IWSBResponse</returns>
        WSBResponse SaveDocuments(string targetFolder);

        /// <summary>
        /// Gets the current status of the distribution
        /// </summary>
        DistributionStatus Status { get; }

        /// <summary>
        /// Gets the time when the distribution was created
        /// </summary>
        Nullable<DateTime> CreateDateTime { get; }

        /// <summary>
        /// Gets the time when the distribution was last updated
        /// </summary>
        Nullable<DateTime> LastUpdateDateTime { get; }

        /// <summary>
        /// Gets the time when the distribution was last processed
        /// </summary>
        Nullable<DateTime> LastProcessingDateTime { get; }

        /// <summary>
        /// Gets the last login time
        /// </summary>
        Nullable<DateTime> LastLoginDateTime { get; }

        /// <summary>
        /// Gets, whether any error is occurred while processing or not.
        /// </summary>
        bool IsAnyError { get; }

        /// <summary>
        /// Together with IsUnfreezedCheck, controls whether a frozen distribution may be edited
        /// again.
        /// </summary>
        bool IsUnfreezed { get; set; }

        /// <summary>
        /// Companion flag to IsUnfreezed.
        /// </summary>
        bool IsUnfreezedCheck { get; set; }

        /// <summary>
        /// Gets the size of the distribution
        /// </summary>
        string Size { get; }

        /// <summary>
        /// Gets the distribution setting selected for this distribution
        /// </summary>
        /// <returns>an instance of the IDistributionSetting</returns>
        IDistributionSetting GetDistributionSettings();

        /// <summary>
        /// Executes this distribution
        /// </summary>
        /// <returns>IWSBResponse</returns>
        IJob Execute();

        /// <summary>
        /// Retrieves the persisted distribution job
        /// </summary>
        /// <returns></returns>
        IJob LoadDistributionJob();

        /// <summary>
        /// Resumes a paused distribution. It can be used to resume the distribution after question resolved.
        /// </summary>
        /// <returns> A instance of IWSBResponse</returns>
        WSBResponse ResumePostingExecution();

        /// <summary>
        /// Rolls Back the job
        /// </summary>
        /// <returns>An instance of IJob</returns>
        IJob RollBack();

        /// <summary>
        /// Gets the Alert Job
        /// </summary>
        /// <returns></returns>
        IJob AlertActivation();

        /// <summary>
        /// True when source content differs from what was last processed.
        /// </summary>
        bool HasContentChanged();

        /// <summary>
        /// Tells whether replacing existing documents can be offered.
        /// </summary>
        bool IsReplaceOptionAvailable();

        /// <summary>
        /// Only meaningful when IsReplaceOptionAvailable returns true.
        /// </summary>
        bool ReplaceExistingDocuments { get; set; }

        /// <summary>
        /// Applies the item permissions as a job.
        /// </summary>
        IJob PermissionActivation();

        /// <summary>
        /// Prepares temporary working details before processing.
        /// </summary>
        void SetTempDetails();

        /// <summary>
        /// Reports alert delivery status for the documents as a job.
        /// </summary>
        IJob DocumentAlertStatusReport();

        /// <summary>
        /// Fails when the source holds more rows than allowed.
        /// </summary>
        WSBResponse ValidateFileSplitTotalRowsLimit();

        /// <summary>
        /// Checks that must pass before a server call is made.
        /// </summary>
        bool PreCallCheck();

        /// <summary>
        /// Pairs of identifiers that clash with each other.
        /// </summary>
        Tuple<string, string>[] GetConflictedIdentifiers();

        /// <summary>
        /// False while the distribution cannot be persisted.
        /// </summary>
        bool CanSaveDistribution();

        /// <summary>
        /// True when saving failed, in which case GetBackupPersistencePath gives the fallback copy.
        /// </summary>
        bool IsPersistenceFailed();

        /// <summary>
        /// Location of the backup written when persistence fails.
        /// </summary>
        string GetBackupPersistencePath();
    }
}
