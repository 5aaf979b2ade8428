/*
 * Wraps an IDistribution core and implements the same interface by passing each property, setter
 * and method straight to it, so the surrogate holds no distribution state of its own. Setters
 * write through to the core, and reads always reflect the core's current values. Operations such
 * as Execute, RollBack or UpdateStage return the IJob or WSBResponse the core produces, unchanged.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.Surrogate.FileSplit
{
    [Serializable]
    public class DistributionSurrogate : AbstractSurrogate, IDistribution
    {
        #region Constructors
        /// <summary>
        /// Leaves core to whatever the base parameterless constructor sets. Until a core is in
        /// place, every member here fails on the null from the Core cast.
        /// </summary>
        public DistributionSurrogate()
        {
        }

        /// <summary>
        /// Passes the wrapped object to the base constructor. It needs to implement IDistribution,
        /// since otherwise the Core cast yields null.
        /// </summary>
        public DistributionSurrogate(IBusinessObject core) : base(core)
        { }
        #endregion

        #region Private Methods
        /// <summary>
        /// Re-evaluates the as cast on each access, so a core that is not an IDistribution gives
        /// null and any forwarded member throws NullReferenceException.
        /// </summary>
        IDistribution Core { get { return core as IDistribution; } }
        #endregion

        #region IDistribution Overrides
        public string Name { get { return Core.Name; } }
        public string BatchID { get { return Core.BatchID; } }
        public Lanvivio.Common.Utilities.DistributionType DistributionType { get { return Core.DistributionType; } }
        public Lanvivio.Common.Utilities.DistributionStage Stage { get { return Core.Stage; } }

        public Lanvivio.Common.WSBResponse Rename(string newName)
        {
            return Core.Rename(newName);
        }

        public bool IsValid { get { return Core.IsValid; } }

        public IJob UpdateStage(DistributionStage distributionStage)
        {
            return Core.UpdateStage(distributionStage);
        }

        public WSBResponse DiscardCurrentStageChanges()
        {
            return Core.DiscardCurrentStageChanges();
        }

        /// <summary>
        /// The default false applies only to calls made through a DistributionSurrogate reference.
        /// Calls through IDistribution use the default declared on the interface, since C# binds
        /// optional values to the static type of the call.
        /// </summary>
        public WSBResponse SaveAsDraft(bool canIgnorePartialSave=false)
        {
            return Core.SaveAsDraft(canIgnorePartialSave);
        }

        public WSBResponse DeleteDistributionItem(List<Common.BusinessObject.Interface.FileSplit.IDistributionItem> distributionItem)
        {
            return Core.DeleteDistributionItem(distributionItem);
        }

        public WSBResponse EditDistributionItem(IDistributionItem distributionItem)
        {
            return Core.EditDistributionItem(distributionItem);
        }

        public WSBResponse SetValueSet(string settingName)
        {
            return Core.SetValueSet(settingName);
        }
        public WSBResponse DiscardDistributionItemChanges(IDistributionItem distributionItem)
        {
            return Core.DiscardDistributionItemChanges(distributionItem);
        }

        public WSBResponse SaveDocuments(string targetFolder)
        {
            return Core.SaveDocuments(targetFolder);
        }

        public string WorkspaceId { get { return Core.WorkspaceId; } }

        /// <summary>
        /// Implemented explicitly, so DataFileSource is visible only through an IDistribution
        /// reference, not on a variable typed as DistributionSurrogate.
        /// </summary>
        IDataSource IDistribution.DataFileSource
        {
            get { return Core.DataFileSource; }
        }
        public DistributionStatus Status { get { return Core.Status; } }
        public DateTime? CreateDateTime { get { return Core.CreateDateTime; } }
        public DateTime? LastUpdateDateTime { get { return Core.LastUpdateDateTime; } }
        public DateTime? LastProcessingDateTime { get { return Core.LastProcessingDateTime; } }
        public DateTime? LastLoginDateTime { get { return Core.LastLoginDateTime; } }

        public bool IsAnyError { get { return Core.IsAnyError; } }
        /// <summary>
        /// Both setters write straight into the core and the surrogate keeps no copy, so another
        /// reference to the same core sees the change at once.
        /// </summary>
        public bool IsUnfreezedCheck { get { return Core.IsUnfreezedCheck; } set { Core.IsUnfreezedCheck = value; } }
        public bool IsUnfreezed { get { return Core.IsUnfreezed; } set { Core.IsUnfreezed = value; } }
        public string Size { get { return Core.Size; } }

        /// <summary>
        /// Reaches two levels into the core, so it throws if the core's DataFileSource is null.
        /// Setting it changes the selected sheet on that data source object, not on the surrogate.
        /// </summary>
        public string SelectedSheet
        {
            get { return Core.DataFileSource.SelectedSheet; }
            set { Core.DataFileSource.SelectedSheet = value; }
        }

        public WSBResponse DoMailMerge()
        {
            return Core.DoMailMerge();
        }

        public IDistributionItem[] GetDistributionItems()
        {
            return Core.GetDistributionItems();
        }

        public Common.BusinessObject.Interface.FileSplit.IDistributionItem[] RetrieveDistributionItems()
        {
            return Core.RetrieveDistributionItems();
        }

        /// <summary>
        /// Returns the Job 
        /// </summary>
        /// <returns></returns>
        public IJob Execute()
        {
            // Returns the core's job unchanged; the surrogate does not wrap or track it.
            return Core.Execute();
        }

        public IJob LoadDistributionJob()
        {
            return Core.LoadDistributionJob();
        }

        public void SetTempDetails()
        {
            Core.SetTempDetails();
        }

        public IJob RollBack()
        {
            return Core.RollBack();
        }

        public IJob DocumentAlertStatusReport()
        {
            return Core.DocumentAlertStatusReport();
        }

        public bool PreCallCheck()
        {
            return Core.PreCallCheck();
        }

        public Tuple<String, String>[] GetConflictedIdentifiers()
        {
            return Core.GetConflictedIdentifiers();
        }

        public IJob AlertActivation()
        {
            return Core.AlertActivation();
        }

        public IDistributionSetting GetDistributionSettings()
        {
            return Core.GetDistributionSettings();
        }

        public bool HasContentChanged()
        {
            return Core.HasContentChanged();
        }

        public ITemplateFile GetTemplateFileSource()
        {
            return Core.GetTemplateFileSource();
        }

        public void PopulateCustomFieldDictionary()
        {
            Core.PopulateCustomFieldDictionary();
        }

        public bool HasAnyUpload { get { return Core.HasAnyUpload; } }
        public bool IsDistributionExisting { get { return Core.IsDistributionExisting; } }
        public bool IsDistributionCreated { get { return Core.IsDistributionCreated; } }
        public bool IsFlupEnabled { get { return Core.IsFlupEnabled; } }
        public bool IsDistributionModified { get { return Core.IsDistributionModified; } }
        /// <summary>
        /// Whether an action is available is decided entirely by the core; the surrogate adds no
        /// rule of its own.
        /// </summary>
        public bool IsActionAvailable(AvailableActions action) { return Core.IsActionAvailable(action); }


        public WSBResponse RenameSharedPosting(string newName)
        {
            return Core.RenameSharedPosting(newName);
        }

        public WSBResponse ResumePostingExecution()
        {
            return Core.ResumePostingExecution();
        }

        /// <summary>
        /// The returned distribution comes straight from the core and is not wrapped in a new
        /// surrogate.
        /// </summary>
        public IDistribution SaveAsNew()
        {
            return Core.SaveAsNew();
        }

        public StageProgress GetStageProgress()
        {
            return Core.GetStageProgress();
        }

        public bool IsReplaceOptionAvailable()
        {
            return Core.IsReplaceOptionAvailable();
        }

        /// <summary>
        /// Writes through to the core, so a read right after a set returns whatever the core then
        /// reports, which need not be the value just set.
        /// </summary>
        public bool ReplaceExistingDocuments
        {
            get { return Core.ReplaceExistingDocuments; }
            set { Core.ReplaceExistingDocuments = value; }
        }

        public void MergePersistedCFsWithExchangeCFs()
        {
            Core.MergePersistedCFsWithExchangeCFs();
        }

        public IJob PermissionActivation()
        {
            return Core.PermissionActivation();
        }

        public WSBResponse ValidateFileSplitTotalRowsLimit()
        {
            return Core.ValidateFileSplitTotalRowsLimit();
        }

        public bool CanSaveDistribution()
        {
            return Core.CanSaveDistribution();
        }

        public bool IsPersistenceFailed()
        {
            return Core.IsPersistenceFailed();
        }

        /// <summary>
        /// Like the rest, this member adds no checks, so a null core surfaces here as a
        /// NullReferenceException rather than a domain error.
        /// </summary>
        public string GetBackupPersistencePath()
        {
            return Core.GetBackupPersistencePath();
        } 
        #endregion
    }
}
