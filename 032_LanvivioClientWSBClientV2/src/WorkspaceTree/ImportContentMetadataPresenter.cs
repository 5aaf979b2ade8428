/*
 * Runs the bulk content-metadata import dialog. The view reports a user action, OnProcessAction
 * dispatches it, OnOpenFile loads and validates a CSV or Excel file and keeps its import result,
 * and OnFinish reads that result's commit job to report success or an error. A shared launch event
 * supplies the current workspace and opens the dialog; if no workspace was given, the import task
 * comes from the current user instead. The dialog needs a file selection before apply, because
 * OnFinish does nothing until OnOpenFile has stored a result. Dirty-object notifications also
 * arrive here, and a helper refreshes tree node items from changed folders and workspaces.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Client.BaseUI.Messaging;
    using Lanvivio.Client.ClientCommon;
    using Lanvivio.Client.WSBClientV2.Common;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.DataSource;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Protocol.Remoting;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class ImportContentMetadataPresenter : WSBProgressNotificationPresenter
    {
        /// <summary>
        /// Import task built for the latest selected file; its ErrorCode is read when loading the
        /// data file fails.
        /// </summary>
        private IImportTask m_fileSource;
        /// <summary>
        /// Null until a file loads and reset at the start of each selection, so OnFinish only ever
        /// acts on the most recent file.
        /// </summary>
        private IImportBaseResult importResult;
        /// <summary>
        /// Passed unchanged to whichever import-task factory OnOpenFile uses.
        /// </summary>
        private ImportObjectTypes importObjectContext;
        private IImportContentMetadataView mView;
        /// <summary>
        /// Set only by the launch event; while null, OnOpenFile asks the current user for the
        /// import task instead.
        /// </summary>
        private IWorkspace currentWorkspace;

        /// <summary>
        /// Subscribes to the view's ProcessAction and to two shared events. Each presenter created
        /// adds its own handlers, so one launch event reaches every presenter built so far.
        /// </summary>
        public ImportContentMetadataPresenter(IImportContentMetadataView view, ImportObjectTypes importObjectContext) : base(view)
        {
            this.mView = view;
            this.mView.ProcessAction += new EventHandler<EventArgs>(this.OnProcessAction);
            this.importObjectContext = importObjectContext;
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(this.OnDirtyObject);
            CommonData.Instance().LaunchImportDocMetadataView += new EventHandler<WorkspaceEventArgs>(this.OnLaunchImportDocMetadataView);
        }

        /// <summary>
        /// Maps the view's current action to a handler; actions other than SelectFile and
        /// ApplyChanges fall through. A UserCancelledException is logged as a business message and
        /// not rethrown.
        /// </summary>
        private void OnProcessAction(object sender, EventArgs e)
        {
            try
            {
                switch (this.mView.CurrentAction)
                {
                    case ImportContentMetadatAction.SelectFile:
                        this.OnOpenFile(sender, e);
                        break;

                    case ImportContentMetadatAction.ApplyChanges:
                        this.OnFinish(sender, e);
                        break;
                }
            }
            catch (UserCancelledException exception)
            {
                ILCLogging.HandleLogging(exception.Message, LogMessageType.Busines);
            }
        }

        /// <summary>
        /// With no stored result this returns silently and the dialog stays open. On failure it
        /// shows the job's error code mapped to a message, or the generic
        /// BulkImport_CommitChangesFailed text when the job gave no code. On success it shows the
        /// completion box and then closes the dialog through HideView.
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            try
            {
                if (this.importResult != null)
                {
                    WSBResponse jobResult = this.importResult.GetCommitImportJob().JobResult;
                    // Only Response.Failure is treated as failure; any other main response counts
                    // as success.
                    if (jobResult.MainResponse == Response.Failure)
                    {
                        if (!string.IsNullOrEmpty(jobResult.ErrorCode))
                        {
                            this.mView.ErrorMessage = base.GetErrorMessage(jobResult.ErrorCode);
                            // The return keeps the generic commit message below from replacing the
                            // specific one just shown.
                            return;
                        }
                        this.mView.ErrorMessage = base.GetErrorMessage("BulkImport_CommitChangesFailed");
                    }
                    else
                    {
                        this.mView.ShowCompletionMessage();
                        this.mView.HideView();
                    }
                }
            }
            catch (UserCancelledException exception)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exception);
            }
        }

        /// <summary>
        /// Does nothing when no file is selected. Otherwise it checks the extension, builds an
        /// import task, points it at the file, and uses the validation job to decide whether Finish
        /// may be pressed.
        /// </summary>
        public void OnOpenFile(object sender, EventArgs e)
        {
            try
            {
                if (this.mView.SelectedFile != null)
                {
                    // The result of an earlier file is dropped, so only this file can be applied.
                    this.importResult = null;
                    // Finish stays disabled on every path except a successful validation further
                    // down.
                    this.mView.EnableFinishButton = false;
                    // The extension is lower-cased so that, for example, "Data.XLSX" gives ".xlsx"
                    // and passes. A name with no extension gives "" and is rejected as invalid.
                    string str = new Lanvivio.Common.Utilities.LongPaths.FileInfo(this.mView.SelectedFile).Extension.ToLower();
                    if ((string.Compare(str, ".csv") != 0) && ((string.Compare(str, ".xls") != 0) && (string.Compare(str, ".xlsx") != 0)))
                    {
                        this.mView.ErrorMessage = base.GetErrorMessage("BulkImport_InvalidFile");
                    }
                    else
                    {
                        // EXCEL is the default and covers both .xls and .xlsx; only ".csv"
                        // switches the type to CSV.
                        DataSourceType csv = Lanvivio.Common.DataSourceType.EXCEL;
                        if (str == ".csv")
                        {
                            csv = Lanvivio.Common.DataSourceType.CSV;
                        }
                        OperationType bulkContentMetadataImport = Lanvivio.Common.OperationType.BulkContentMetadataImport;
                        // Uses a workspace-bound task when the dialog was launched for a
                        // workspace; otherwise it builds one from the user held by
                        // AbstractController.
                        if (this.currentWorkspace != null)
                        {
                            this.m_fileSource = this.currentWorkspace.CreateImportTask(csv, bulkContentMetadataImport, this.importObjectContext);
                        }
                        else
                        {
                            IUser user = AbstractController.m_instance.User;
                            this.m_fileSource = user.GetDataSourceForBulkImport(csv, bulkContentMetadataImport, this.importObjectContext);
                        }
                        // If the factory returns null, nothing is shown and importResult stays
                        // null, so Finish does nothing.
                        if (this.m_fileSource != null)
                        {
                            // Load failure with the 32-bit driver code shows a separate message
                            // box carrying the link from CommonUtilities. Any other code goes to
                            // the view and clears the report path. A failure with no code shows
                            // BulkImport_DataFileUnableToLoad.
                            if (this.m_fileSource.UpdateDataFilePath(this.mView.SelectedFile).MainResponse == Response.Failure)
                            {
                                if (!string.IsNullOrEmpty(this.m_fileSource.ErrorCode))
                                {
                                    if (this.m_fileSource.ErrorCode == "BulkImport_Install32BitDataDriver")
                                    {
                                        string msOffice32BitSystemDataDriverURL = CommonUtilities.GetMSOffice32BitSystemDataDriverURL();
                                        ILWinMessageBox.Show(null, base.GetErrorMessage(this.m_fileSource.ErrorCode), Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Hand, msOffice32BitSystemDataDriverURL);
                                    }
                                    else
                                    {
                                        this.mView.ErrorMessage = base.GetErrorMessage(this.m_fileSource.ErrorCode);
                                        this.mView.ErrorReportPath = "";
                                    }
                                }
                                else
                                {
                                    this.mView.ErrorMessage = base.GetErrorMessage("BulkImport_DataFileUnableToLoad");
                                }
                            }
                            else
                            {
                                // Stored as soon as the file loads. The Finish button, not this
                                // field, decides whether the user can apply.
                                this.importResult = this.m_fileSource.ImportResult();
                                if (!string.IsNullOrEmpty(this.importResult.ErrorCode))
                                {
                                    this.mView.ErrorMessage = base.GetErrorMessage(this.importResult.ErrorCode);
                                }
                                else
                                {
                                    // A present validation job with a Success response enables
                                    // Finish and hides the error panel. A missing job or any other
                                    // response shows the panel with the result's error report
                                    // path.
                                    IJob validateImportJob = this.importResult.GetValidateImportJob();
                                    if ((validateImportJob != null) && (validateImportJob.JobResult.MainResponse == Response.Success))
                                    {
                                        this.mView.EnableFinishButton = true;
                                        this.mView.ErrorReportPath = "";
                                        this.mView.ShowError = false;
                                    }
                                    else
                                    {
                                        this.mView.ErrorReportPath = this.importResult.ErrorReportPath;
                                        this.mView.EnableFinishButton = false;
                                        this.mView.ShowError = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (UserCancelledException exception)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exception);
            }
        }

        /// <summary>
        /// A null or empty list is ignored, and null entries are skipped. Each remaining object is
        /// passed to the inherited findUIObject.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if ((bizObjectList != null) && (bizObjectList.Count >= 1))
            {
                foreach (IBusinessObject obj2 in bizObjectList)
                {
                    if (obj2 != null)
                    {
                        findUIObject(obj2);
                    }
                }
            }
        }

        /// <summary>
        /// True when any non-null list entry has a non-null Id equal (==) to the selected object's
        /// Id. Example: selected Id X and list [null, Id Y, Id X] gives true on the third entry. A
        /// null selection, a null Id, or an empty list gives false.
        /// </summary>
        private static bool SelectedObjectIsDirty(IBusinessObject selectedBizObject, ICollection<IBusinessObject> bizObjectList)
        {
            if (((selectedBizObject != null) && (selectedBizObject.Id != null)) && ((bizObjectList != null) && (bizObjectList.Count >= 1)))
            {
                foreach (IBusinessObject obj2 in bizObjectList)
                {
                    if (((obj2 != null) && (obj2.Id != null)) && (obj2.Id == selectedBizObject.Id))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks up the tree item for each changed object through base.findUIObject and copies its
        /// current values onto it. Objects with no item, or that are neither folder nor workspace,
        /// are skipped. Each item appears once in the returned list even if several objects map to
        /// it.
        /// </summary>
        private List<UITreeNodeItem> ProcessDirtyObjects(ICollection<IBusinessObject> bizObjectList)
        {
            List<UITreeNodeItem> list = new List<UITreeNodeItem>();
            if ((bizObjectList != null) && (bizObjectList.Count >= 1))
            {
                foreach (IBusinessObject obj2 in bizObjectList)
                {
                    if ((obj2 != null) && (obj2.Id != null))
                    {
                        UITreeNodeItem treeNodeItem = base.findUIObject(obj2) as UITreeNodeItem;
                        if (treeNodeItem != null)
                        {
                            if (obj2 is IFolder)
                            {
                                IFolder folder = obj2 as IFolder;
                                treeNodeItem.DisplayName = folder.DisplayName;
                                treeNodeItem.Name = folder.getName();
                                treeNodeItem.Type = folder.DisplayType;
                                // A folder counts as having children if it has any container
                                // children, whether deleted or not.
                                treeNodeItem.HasChildern = folder.HasNotDeletedContainerChildrens || folder.HasDeletedContainerChildrens;
                                treeNodeItem.DisplayStatus = (ChangeStatus) folder.DisplayStatus;
                                // A folder whose display status equals 0x400 is also passed to
                                // unbind, after its item is updated; the item is still returned.
                                if (((long) (ChangeStatus) ((IBusinessObject) folder).DisplayStatus) == 0x400L)
                                {
                                    this.unbind(obj2);
                                }
                                if (!list.Contains(treeNodeItem))
                                {
                                    list.Add(treeNodeItem);
                                }
                            }
                            else if (obj2 is IWorkspace)
                            {
                                IWorkspace workspace = obj2 as IWorkspace;
                                treeNodeItem.DisplayName = workspace.DisplayName;
                                treeNodeItem.Type = WorkspacePresenter.GetExchangeType(workspace);
                                // Workspace items always report children, whatever the workspace
                                // holds.
                                treeNodeItem.HasChildern = true;
                                treeNodeItem.DisplayStatus = (ChangeStatus) workspace.DisplayStatus;
                                if (!list.Contains(treeNodeItem))
                                {
                                    list.Add(treeNodeItem);
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Clears the Finish button, report path and error panel before opening, so nothing from an
        /// earlier run shows. An event without a workspace stops after this reset and keeps the
        /// previously stored workspace. The dialog is modal, so this handler blocks until it
        /// closes.
        /// </summary>
        private void OnLaunchImportDocMetadataView(object sender, WorkspaceEventArgs e)
        {
            this.mView.EnableFinishButton = false;
            this.mView.ErrorReportPath = "";
            this.mView.ShowError = false;
            if (e.CurrentWorkSpace != null)
            {
                this.currentWorkspace = e.CurrentWorkSpace;
                if (this.currentWorkspace != null)
                {
                    this.mView.ShowImportContentMetadataView();
                }
            }
        }

        private delegate void UpdateProgress(object sender, EventArgs e);
    }
}
