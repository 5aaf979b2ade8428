/*
 * Report view contract with progress reporting. On ProcessAction the presenter reads the chosen
 * action, lookup type, workspace, format and folder paths. It answers by binding access codes with
 * an update date, listing workspaces or showing messages.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface IReportsView : IProgressNotificationView
    {
        event EventHandler<EventArgs> ProcessAction;

        ReportsAction CurrentAction { get; }

        SystemCodesLookupsType SelectedType { get; }

        string SelectedWorkspace { get; }

        ReportFormat ReportFormatType { get; }

        string FolderContentsPath { get; }

        string DestinationFolderPath { get; }

        ICollection<WorkspaceUIObject> WorkspaceList { set; }

        void BindAccessCodes(List<SystemCodesLookupsType> codes, string updatedDate);

        void ShowDownloadExcelFileMessage(string filePath);

        void ShowErrorMessage(string errorMessage);
    }
}
