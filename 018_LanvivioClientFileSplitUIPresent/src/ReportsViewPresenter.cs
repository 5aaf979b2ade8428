namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    using System;
    using System.Collections.Generic;
    using Lanvivio.Client.FileSplit.UI.Common;
    using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
    using Lanvivio.Client.FileSplit.UI.Interface;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Utilities;

    /// <summary>
    /// This class is the presenter for the Reports view
    /// </summary>
    public class ReportsViewPresenter : FileSplitProgressNotificationPresenter
    {
        #region Private Data

        private readonly IReportsView mView;
        private ICollection<IWorkspace> workspaces;

        #endregion
        
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportsViewPresenter" /> class.
        /// </summary>
        /// <param name="mView">The m view.</param>
        public ReportsViewPresenter(IReportsView mView)
            : base(mView)
        {
            this.mView = mView;
            Initialize();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Subscribes to a shared instance, so the reload handler keeps this presenter alive as
            // long as that instance is.
            mView.ProcessAction += OnProcessAction;
            Fecilitator.Instance.ReloadWorkspaces += OnReloadWorkspaces;
        }

        /// <summary>
        /// Called when [reload workspaces].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnReloadWorkspaces(object sender, EventArgs e)
        {
            LoadWorkspaces();
        }

        /// <summary>
        /// Called when [process action].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnProcessAction(object sender, EventArgs e)
        {
            switch (mView.CurrentAction)
            {
                case ReportsAction.Export:
                    OnExport();
                    break;
                case ReportsAction.Exit:
                    OnExit();
                    break;
                case ReportsAction.Load:
                    OnLoad();
                    break;
                case ReportsAction.ImportFileNames:
                    // The template export passes no workspace id; an empty result is reported as
                    // an error instead of being offered for download.
                    string finalSourceFileName = CurrentUser.ExportSystemCodes(SystemCodesLookupsType.WorkspaceFileNameFormat, ReportFormat.Excel, null, mView.FolderContentsPath);
                    if (string.IsNullOrEmpty(finalSourceFileName))
                    {
                        mView.ShowErrorMessage(GetErrorMessage("TemplateFile_ImportFileNamesError"));
                        return;
                    }
                    else
                    {
                        mView.ShowDownloadExcelFileMessage(finalSourceFileName);
                        break;
                    }
            }
        }

        private void OnLoad()
        {
            //bind Access code
            List<SystemCodesLookupsType> accessCodeList = new List<SystemCodesLookupsType>();
            accessCodeList.Add(SystemCodesLookupsType.AccessCode);
            accessCodeList.Add(SystemCodesLookupsType.CategoryCode);
            accessCodeList.Add(SystemCodesLookupsType.DeclarationCode);                        
            accessCodeList.Add(SystemCodesLookupsType.DistributionType);
            accessCodeList.Add(SystemCodesLookupsType.DistinguishedRecipientCode);
            accessCodeList.Add(SystemCodesLookupsType.DocumentLevelCode);
            accessCodeList.Add(SystemCodesLookupsType.DistinguishedRecipientSingleValue);
            // The current local time string is passed as the last-updated date.
            mView.BindAccessCodes(accessCodeList, DateTime.Now.ToString());

            LoadWorkspaces();
        }

        private void OnExport()
        {
            string finalSourceFileName;
            // Only these three code types are exported per workspace; all others are exported
            // without a workspace id.
            if ((mView.SelectedType == SystemCodesLookupsType.CategoryCode)
                    || (mView.SelectedType == SystemCodesLookupsType.DeclarationCode)
                    || (mView.SelectedType == SystemCodesLookupsType.DistinguishedRecipientSingleValue))
            {
                if (mView.SelectedWorkspace != null)
                {
                    // workspaces is filled only by LoadWorkspaces; if the lookup finds nothing,
                    // the list is reloaded once and the export is skipped if it still fails.
                    IWorkspace workspace = GetWorkspaceById(mView.SelectedWorkspace, workspaces);
                    if (workspace == null)
                    {
                        LoadWorkspaces();
                        workspace = GetWorkspaceById(mView.SelectedWorkspace, workspaces);
                        if (workspace == null)
                        {
                            return;
                        }
                    }
                    finalSourceFileName = CurrentUser.ExportSystemCodes(mView.SelectedType, mView.ReportFormatType, workspace.WorkSpaceID, mView.FolderContentsPath);
                }
                else
                {
                    finalSourceFileName = CurrentUser.ExportSystemCodes(mView.SelectedType, mView.ReportFormatType, null, mView.FolderContentsPath);
                }
            }
            else
            {
                finalSourceFileName = CurrentUser.ExportSystemCodes(mView.SelectedType, mView.ReportFormatType, null, mView.FolderContentsPath);
            }            

            // The export is written as tab-separated text and converted to Excel in the
            // destination folder.
            CopyFilesToDestination(finalSourceFileName, mView.DestinationFolderPath);
        }

        /// <summary>
        /// Exits this instance.
        /// </summary>
        private void OnExit()
        {
            //do nothing
        }

        /// <summary>
        /// Converts the exported file to an Excel file in the destination folder.
        /// </summary>
        /// <param name="sourceFile">The source file.</param>
        /// <param name="destinationFolder">The destination folder.</param>
        private void CopyFilesToDestination(string sourceFile, string destinationFolder)
        {
            ExcelHelper.ExcelHelper.ConvertTSVtoExcel(sourceFile, destinationFolder);
        }
        /// <summary>
        /// Loads the workspaces.
        /// </summary>
        private void LoadWorkspaces()
        {
            if (CurrentUser == null)
            {
                return;
            }

            workspaces = GetWorkspaces();
            // With no workspaces the view's list is left as it was, not cleared.
            if (workspaces == null || workspaces.Count < 1)
            {
                return;
            }

            ICollection<WorkspaceUIObject> workspaceCollection = new List<WorkspaceUIObject>();
            foreach (IWorkspace workspace in workspaces)
            {
                if (workspace != null)
                {
                    WorkspaceUIObject comboboxUIObject = new WorkspaceUIObject(workspace.DisplayName, workspace.WorkSpaceID, GetWorkspaceType(workspace));
                    workspaceCollection.Add(comboboxUIObject);
                }
            }

            mView.WorkspaceList = workspaceCollection;
        }

        /// <summary>
        /// Gets the type of the workspace.
        /// </summary>
        /// <param name="workspace">The workspace to determine the type of.</param>
        private WorkspaceType GetWorkspaceType(IWorkspace workspace)
        {
            // Checks run from most to least specific; unlike GetExchangeType, a secured workspace
            // that also has HTML view maps to ArcHTMLView here.
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
            {
                return WorkspaceType.ArcHTMLViewSecure;                
            }
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
            {
                return WorkspaceType.ArcHTMLView;                
            }
            if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
            {
                return WorkspaceType.ArcSecure;                
            }
            if (workspace.ArcEnabled)
            {
                return WorkspaceType.Arc;                
            }
            return WorkspaceType.X5;

        }

        #endregion
    }
}
