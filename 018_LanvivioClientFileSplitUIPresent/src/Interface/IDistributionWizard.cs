/*
 * View contract for the distribution wizard, which also gets progress reporting through
 * IProgressNotificationView. As in the other views, the wizard raises ProcessAction and the
 * presenter branches on CurrentAction, reading edits such as CurrentEditItem,
 * DeletePostingItemsList, NewDistributionStage and NewName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface IDistributionWizard : IProgressNotificationView
    {
        event EventHandler<EventArgs> ProcessAction;

        DistributionAction CurrentAction { get; }

        WSBResponse ActionResponse { set; }

        DistributionUIObject CurrentDistribution { get; set; }

        DistributionSettingsUIObject CurrentDistributionSetting { set; }

        DataFileUIObject CurrentDataFile { get; set; }

        TemplateFileUIObject CurrentTemplateFile { get; set; }

        TemplateFieldUIObject CurrentTemplateField { get; }

        /// <summary>
        /// TemplateFields is readable as well as writable, so edits made in the wizard's bound list
        /// are visible to the presenter.
        /// </summary>
        BindingList<TemplateFieldUIObject> TemplateFields { get; set; }

        BindingList<string> ExcelHeaders { set; }

        BindingList<DistributionItemUIObject> DistributionItems { set; }

        DistributionItemUIObject CurrentEditItem { get; }

        List<DistributionItemUIObject> DeletePostingItemsList { get; }

        DistributionStage NewDistributionStage { get; }

        string NewName { get; }

        bool ValidName { set; }

        bool IsDistributionContentChanged { set; }

        /// <summary>
        /// ReplaceExistingDocuments and SharedMode are the only flags here that the presenter can
        /// both set and read back; the others are write-only.
        /// </summary>
        bool ReplaceExistingDocuments { get; set; }

        bool ShowReplaceDocuments { set; }

        bool ShowGroupColumn { set; }

        bool SharedMode { get; set; }

        string SharedModeLocation { set; }

        /// <summary>
        /// ShowWizard and every message method that returns bool give the presenter a result to
        /// branch on; the void ones only display.
        /// </summary>
        bool ShowWizard();

        void LaunchEditDistributionItem();

        void ShowErrorMessage(string errorMessage);

        bool ShowWarningMessage(string errorMessage);

        void ShowDelimiterErrorMessage(string errorMessage);

        void ShowDownloadExcelFileMessage(string filePath);

        bool ShowILServiceOfflineWarningMessage(string warningMessage);

        bool ShowMessageCreatedPostingExist(string errorMessage);

        bool ShowMessageForUpdateLog(SyncJobStatus syncJobStatus);

        bool ShowMessagePostingModified(string errorMessage);

        bool ShowRecreateMessage(string errorMessage);

        bool ShowWorkspaceFrozenMessage();
    }
}
