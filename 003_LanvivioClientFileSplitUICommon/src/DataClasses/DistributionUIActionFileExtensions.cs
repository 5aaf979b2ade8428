/*
 * Declares the shared vocabulary of the distribution screens. It holds an action code for each
 * step a distribution editor can request, an interface that adds an exchange identity to a UI
 * object, and small enums for workspace kinds, setting choices and how distribution settings are
 * shown. None of these types carry behaviour of their own.
 */
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    /// <summary>
    /// Only the first member has an explicit value, so each later member is one more than the one
    /// above it: CreateDistribution is 1 and AlertStatusReport is 48. Inserting or reordering
    /// members changes the number of every member that follows.
    /// </summary>
    public enum DistributionAction
    {
        BeginDistribution = 0,
        CreateDistribution,
        UpdateTemplateFilePath,
        UpdateTemplateFileFirstPage,
        UpdateTemplateFilePagesInDoc,
        UpdateDataFilePath,
        UpdateDataFileWorkSheetNumber,
        UpdateDataFileFirstLinetoImport,
        UpdateDataFileLastLinetoImport,
        UpdateDataFileColumnIdentifier,
        UpdateDataFileUniqueExcelField,
        UpdateDataFileHeaderLineNo,
        Edit,
        Delete,
        Rollback,
        Rename,
        RenameSharedPosting,
        ValidateName,
        ActivateAlerts,
        ViewOptions,
        Select,
        LoadDistribution,
        UpdateStage,
        SaveAsDraft,
        SaveDistributionItem,
        CancelChanges,
        UpdateTemplateField,
        LoadDistributionItems,
        EditCurrentDistributionItem,
        DeleteCurrentDistributionItem,
        EditDistributionSetting,
        ExecuteDistribution,
        ResumePostingExecution,
        DistributionSelected,
        BrowseExampleFolder,
        LoadGroups,
        ShowAll,
        LoadSettings,
        CheckIsContentChanged,
        SaveAsNew,
        DownloadFileNamesToExcel,
        DelimiterStringChanged,
        ValidateDelimiterString,
        SplittingTypeChanged,
        ReplaceDocumentsOptionChanged,
        ActivatePermissions,
        RefreshPostingList,
        ValidateAndShowUnFreezeMessage,
        AlertStatusReport
    }

    /// <summary>
    /// Extends IUIObject with an exchange identifier and name, both readable and writable.
    /// </summary>
    public interface IBusinessUIObject : IUIObject
    {
        string ExchangeID
        {
            get;
            set;
        }
        string ExchangeName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Arc is fixed at 0 and the rest follow in order, so ArcHTMLViewSecure is 4.
    /// </summary>
    public enum WorkspaceType
    {
        Arc = 0,
        X5,
        ArcSecure,
        ArcHTMLView,
        ArcHTMLViewSecure
    }

    public enum SettingOption
    {
        One = 0,
        Two
    }

    public enum ShowDistributionSettings
    {
        Wizard = 0,
        LocalSetting
    }

}
