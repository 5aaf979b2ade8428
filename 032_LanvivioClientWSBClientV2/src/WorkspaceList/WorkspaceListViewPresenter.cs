/*
 * Presents the user's workspaces, working sets and templates in a list view and routes the user's
 * actions on them to shared client state. Business objects from the client manager are turned into
 * UIWorkspaceItem rows, and each row is bound to its object so that later clicks can be resolved
 * back through findBusinessObject. A click pushes the selection into the CommonData singleton and
 * then reads back the allowed actions to enable menu items. A double-click raises an open request,
 * and menu commands start a download, print or clone. A refresh first raises a save prompt that
 * can cancel it. Every list update ends by raising RefreshWorkspaceListComplete.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
namespace Lanvivio.Client.WSBClientV2.WorkspaceList
{
    /// <summary>
    /// Presenter that ties one IWorkspaceListView to the shared CommonData events and to the
    /// ClientManager controller.
    /// </summary>
    public class WorkspaceListViewPresenter : WorkspacePresenter
    {
        private readonly IWorkspaceListView workspaceListView;
        private readonly Form m_parentWindow;
        /// <summary>
        /// Rows last pushed to the view; each list update replaces the whole collection instead of
        /// editing it in place.
        /// </summary>
        private ICollection<UIWorkspaceItem> m_workspaceList = new List<UIWorkspaceItem>();
        /// <summary>
        /// Subscribes to three view events and three CommonData events; from then on the CommonData
        /// singleton holds a reference to this presenter through those handlers.
        /// </summary>
        public WorkspaceListViewPresenter(IWorkspaceListView workspaceListView)
            : base(workspaceListView)
        {
            this.workspaceListView = workspaceListView;
            m_parentWindow = MainForm.WSBMainForm;
            this.workspaceListView.OnDoubleClick += workspaceListView_OnDoubleClick;
            this.workspaceListView.OnMouseClick += workspaceListView_OnMouseClick;
            this.workspaceListView.CommandItemClick += HandleCommandItemClick;
            CommonData.Instance().RefreshWorkspaceList += OnRefreshWorkspaceList;
            CommonData.Instance().GetWorkspaceList += OnGetWorkspaceList;
            CommonData.Instance().UserItemsFilterChanged += OnUserItemsFilterChanged;
        }

        /// <summary>
        /// A null argument is ignored; otherwise the chosen filter type is handed straight to the
        /// view.
        /// </summary>
        private void OnUserItemsFilterChanged(object sender, UserItemsFilterArgs e)
        {
            if (e != null)
            {
                workspaceListView.UserItemsFilter = e.SelectedFilterType;
            }
        }
        
        /// <summary>
        /// Returns null when the UI object has no bound business object or when that object is not
        /// a workspace (a working set or template row, for example).
        /// </summary>
        public IWorkspace GetWorkspaceByUIObj(IUIObject UIObj)
        {
            return findBusinessObject(UIObj) as IWorkspace;
        }

        /// <summary>
        /// Rebuilds the list from GetUserRootItems without a save prompt, unlike the refresh
        /// handler below; nothing happens if the active controller is not a ClientManager.
        /// </summary>
        private void OnGetWorkspaceList(object sender, EventArgs e)
        {
            ClientManager client = AbstractController.m_instance as ClientManager;
            if (client != null)
            {
                UpdateUserItemList(client.GetUserRootItems());
            }
        }

        /// <summary>
        /// The save prompt is raised before anything is fetched, so if the user cancels, the
        /// current list stays exactly as it was.
        /// </summary>
        private void OnRefreshWorkspaceList(object sender, EventArgs e)
        {
            // Stays null if the controller is not a ClientManager; UpdateUserItemList then
            // receives null, GetExchangeUIItems returns an empty list, and the view is cleared.
            IBusinessObject[] bos = null;
            WorkspaceEventArgs arg = new WorkspaceEventArgs();
            CommonData.Instance().RaiseSaveWorkspacePrompt(sender, arg);
            if(arg.Cancel)
            {
                return;
            }

            try
            {
                ClientManager client = AbstractController.m_instance as ClientManager;
                if (client != null)
                {
                    bos = client.RefreshUserRootItems();
                }
            }
            catch (WSBCommunicationException wsbCommEx)
            {
                ILCException.HandleException(wsbCommEx, LogMessageType.Error);
                string errorMsg = "";

                // The localized text for the error code is preferred; an empty code skips the
                // lookup, and an empty lookup result falls back to the exception message, so the
                // box never shows blank text.
                if (!string.IsNullOrEmpty(wsbCommEx.ErrorCode))
                {
                    errorMsg = ILResources.GetString(wsbCommEx.ErrorCode);
                }

                if (string.IsNullOrEmpty(errorMsg))
                {
                    errorMsg = wsbCommEx.Message;
                }

                ILMessageBox.Show(View as Control, errorMsg, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here skips UpdateUserItemList, so a failed refresh leaves the old rows
                // on screen.
                return;
            }
            UpdateUserItemList(bos);
        }
        
        /// <summary>
        /// Reads the view's current collection, not m_workspaceList.
        /// </summary>
        public ICollection<UIWorkspaceItem> Workspaces()
        {
            return workspaceListView.Workspaces;
        }

        private void workspaceListView_OnDoubleClick(object sender, SelectedWorkspaceEventArg e)
        {
            // Only workspace rows open; rows bound to working sets or templates resolve to null
            // and are ignored.
            IWorkspace workspace = findBusinessObject(e.SlectedWorkspace) as IWorkspace;
            if (workspace == null)
            {
                return;
            }
            // Arc workspaces have their asset location set before the open request is raised.
            if (workspace.ArcEnabled)
            {
                workspace.SetAssetLocation();
            }
            
            CommonData.Instance().RaiseBeginOpenWorkspace(this, new WorkspaceEventArgs(workspace));
        }

        private void workspaceListView_OnMouseClick(object sender, SelectedWorkspaceEventArg e)
        {
            // Null when the clicked row is a working set or template; that null is still passed on
            // and placed in the selection list as is.
            IWorkspace workspace = findBusinessObject(e.SlectedWorkspace) as IWorkspace;

            // When selecting a workspace or working set, update the selector.
            // The Available Actions code in CommonData.UpdateSelections() requires this.
            CommonData.Instance().UpdateWSSelectionChange(workspace);

            CommonData.Instance().UpdateSelections(
                new List<IBusinessObject> {workspace},
                CurrentUser,
                UserGesture.List);

            // Must run after UpdateSelections, because CurrentActions is recomputed from the
            // selection set there.
            SetAvailableActions(CommonData.Instance().CurrentActions);
        }

        /// <summary>
        /// Maps the allowed actions onto menu items; if either the action set or the view is null,
        /// no menu state changes.
        /// </summary>
        private void SetAvailableActions(ICollection<Lanvivio.Common.AvailableActions> availableActions)
        {
            if (availableActions != null && workspaceListView != null)
            {
                workspaceListView.EnableMenuItem(CommandTypes.NewExchangeFromExisting, availableActions.Contains(Lanvivio.Common.AvailableActions.createArcWorkSpace));
                workspaceListView.EnableMenuItem(CommandTypes.Download, availableActions.Contains(Lanvivio.Common.AvailableActions.DownloadExternalFile));
                // Download-documents visibility starts from the DownloadExternalFile action, is
                // forced on for a selected Arc workspace, and is then forced off when no workspace
                // is selected but other items are. Example: action present, no selected workspace,
                // two items selected, so the item is hidden.
                bool enableDownloadDocuments = availableActions.Contains(Lanvivio.Common.AvailableActions.DownloadExternalFile);
                if (SelectedWorkspace != null && SelectedWorkspace.ArcEnabled)
                {
                    enableDownloadDocuments = true;
                }

                if ((SelectedWorkspace == null) && CommonData.Instance().SelectedItems != null && CommonData.Instance().SelectedItems.Count > 0)
                {
                    enableDownloadDocuments = false;
                }

                workspaceListView.ShowContextMenuItem(Lanvivio.Common.AvailableActions.DownloadExternalFile, enableDownloadDocuments);
                // Print needs both the CreateWorkspace action and a selected Arc workspace.
                workspaceListView.EnableMenuItem(CommandTypes.Print, (availableActions.Contains(Lanvivio.Common.AvailableActions.CreateWorkspace) && SelectedWorkspace != null && SelectedWorkspace.ArcEnabled));
                workspaceListView.ShowContextMenuItem(Lanvivio.Common.AvailableActions.CopyWorkspace, (SelectedWorkspace != null && SelectedWorkspace.ArcEnabled));
                workspaceListView.EnableMenuItem(CommandTypes.ViewUpdateExchangeSettings, availableActions.Contains(Lanvivio.Common.AvailableActions.GetExternalFile));
            }
        }

        /// <summary>
        /// Only UserCancelledException is handled here; any other exception thrown by a command
        /// propagates to the event's raiser.
        /// </summary>
        private void HandleCommandItemClick(object sender, CommandItemClickEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case CommandTypes.Download:
                        // The as cast gives null if SelectedItems is not a List, and a null list
                        // falls through to the download wizard.
                        List<IBusinessObject> bizObjectList = CommonData.Instance().SelectedItems as List<IBusinessObject>;
                        // Exactly one selected document takes the direct download path; zero,
                        // several or non-document items go to the download wizard instead.
                        if (bizObjectList != null && bizObjectList.Count == 1 && bizObjectList[0] is IDocument)
                        {
                            IDocument document = bizObjectList[0] as IDocument;
                            var allow = true;
                            // Disallow user to download a deleted file.
                            if (document.hasStatus(ChangeStatus.Deleted))
                            {
                                ILMessageBox.Show(Resources.DL_File_Deleted, Resources.ABV_Title);
                                allow = false;
                            }
                            else if (document.hasStatus(ChangeStatus.Created))
                            {
                                ILMessageBox.Show(Resources.DL_File_Created, Resources.ABV_Title);
                                allow = false;
                            }
                            else if (string.Compare(document.DisplayType, "PLACEHOLDER", true, CultureInfo.CurrentCulture) == 0)
                            {
                                ILMessageBox.Show(Resources.DL_File_Placeholder, Resources.ABV_Title);
                                allow = false;
                            }
                            if (allow)
                            {
                                this.DownloadSingleDocument(document);
                            }
                        }
                        else
                        {
                            SelectedPubEventArgs eventArg = new SelectedPubEventArgs(bizObjectList, SelectedWorkspace);
                            CommonData.Instance().RaiseShowDownloadWizard(sender, eventArg);
                        }
                        break;
                    case CommandTypes.Print:
                        SelectedPubEventArgs printEventArg = new SelectedPubEventArgs(CommonData.Instance().SelectedItems as List<IBusinessObject>, SelectedWorkspace);
                        CommonData.Instance().RaisePrintWizard(sender, printEventArg);
                        break;
                    case CommandTypes.NewExchangeFromExisting:
                        // PreCallCheck runs before the clone view opens; a UserCancelledException
                        // from it lands in the catch below and stops the command.
                        WorkspacePresenter.SelectedWorkspace.PreCallCheck();
                        CommonData.Instance().ShowCloneExchangeView(this, new WorkspaceEventArgs(WorkspacePresenter.SelectedWorkspace));
                        break;
                    default:
                        break;
                }
            }
            catch (UserCancelledException cancelEx) { ILCException.HandleException(cancelEx); }
        }

        /// <summary>
        /// Does nothing unless a workspace is selected and the document is non-null.
        /// </summary>
        private void DownloadSingleDocument(IDocument document)
        {
            // Make sure there is a selected workspace
            if (WorkspacePresenter.SelectedWorkspace != null && document != null)
            {
                // Find the default download folder in configuration
                string downloadPath = GetDefaultDownloadPath();
                // An empty configured path falls back to a folder picker, and cancelling the
                // picker ends the download before any thread starts.
                if (string.IsNullOrEmpty(downloadPath))
                {
                    // If no default download path is set, show the folder browser dialog
                    FolderBrowserDialog folder = new FolderBrowserDialog();
                    folder.Description = Resources.DL_Select_Folder;
                    folder.ShowNewFolderButton = true;
                    // If the dialog is cancelled, the download is not started.
                    if (folder.ShowDialog() == DialogResult.OK)
                    {
                        downloadPath = folder.SelectedPath;
                    }
                    else
                    {
                        return;
                    }
                }

                // Release the pressure from UI
                Thread t = new Thread(() =>
                {
                    try
                    {
                        this.DownloadDocumentAsync(WorkspacePresenter.SelectedWorkspace, document, downloadPath);
                    }
                    catch (UserCancelledException cancelEx) { ILCException.HandleException(cancelEx); }
                    catch (Exception ex) { ILCException.HandleException(ex, LogMessageType.Error); }
                });
                t.Start();
            }
        }

        /// <summary>
        /// Places the document in the download manager's queue after the workspace checks;
        /// placeholder documents are filtered again here, so the method does nothing for them.
        /// </summary>
        private void DownloadDocumentAsync(IWorkspace workspace, IDocument document, string folderPath)
        {
            if (workspace != null && document != null &&
                string.Compare(document.DisplayType, "PLACEHOLDER", true, CultureInfo.CurrentCulture) != 0)
            {
                // The manager's user is set only once, by the first caller that finds it empty.
                if (DownloadDocumentManager.Instance.CurrentUser == null)
                {
                    DownloadDocumentManager.Instance.CurrentUser = this.CurrentUser;
                }

                // The workspace checks below run unless a download of this workspace is in progress.
                // A document of it added while that runs skips the agreement and multi-factor steps.
                if (!DownloadDocumentManager.Instance.IsDownloadInProgressFor(workspace.WorkSpaceID))
                {
                    workspace.PreCallCheckForDownload();

                    if (!workspace.IsExchange2FAValidated())
                    {
                        // Download agreement if any
                        workspace.AcceptWorkspaceAgreement();
                        // 2FA Check - Force download through embedded UI if needed.
                        workspace.GetMultiFactorEntry();
                    }
                }

                // The download response comes from the workspace, and the queue receives it with
                // the folder chosen on the UI thread.
                IDownloadDocumentResponse response = workspace.InitializeDocumentDownload(document);
                DownloadDocumentManager.Instance.AddDocumentToQueue(response, folderPath, false);
            }
        }

        /// <summary>
        /// Clears the stored rows and logs when the array is null; the stored rows are then
        /// replaced by GetExchangeUIItems, which rebinds each workspace to a fresh row, and the
        /// completion event carries the original array.
        /// </summary>
        private void updateWorkspaceListView(IWorkspace[] workspaces)
        {
            m_workspaceList.Clear();

            if (workspaces == null)
            {
                ILCLogging.HandleLogging("No workspaces returned", LogMessageType.Error, LogMessagePriority.Normal);
            }
            else
            {
                foreach (var workspace in workspaces)
                {
                    UIWorkspaceItem info = new UIWorkspaceItem(workspace.DisplayName, workspace.Host, workspace.LastUpdatedDate, workspace.WorkSpaceID, GetWorkspaceType(workspace),workspace.DisableForWork, workspace.CusipId);
                    m_workspaceList.Add(info);
                    bind(info, workspace);
                }
            }
            m_workspaceList = GetExchangeUIItems(workspaces);
            workspaceListView.Workspaces = m_workspaceList;
            workspaceListView.ClearGridSelection();
            WorkspaceListEventArg eventArg = new WorkspaceListEventArg();
            eventArg.Workspaces = workspaces;
            CommonData.Instance().RaiseRefreshWorkspaceListComplete(this, eventArg);
        }

        /// <summary>
        /// Checks run from most to least specific. Example: an Arc workspace with HTML view on but
        /// secured HTML off is ArcHTMLView even if IsSecuredWorkspace is true; any non-Arc
        /// workspace is X5 whatever its other flags.
        /// </summary>
        private ExchangeItemTypes GetWorkspaceType(IWorkspace workspace)
        {
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
            {
                return ExchangeItemTypes.ArcHTMLViewSecure;
            }
            else if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
            {
                return ExchangeItemTypes.ArcHTMLView;
            }
            else if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
            {
                return ExchangeItemTypes.ArcSecure;
            }
            else if (workspace.ArcEnabled)
            {
                return ExchangeItemTypes.Arc;
            }
            else
            {
                return ExchangeItemTypes.X5;
            }
        }

        /// <summary>
        /// Unlike updateWorkspaceListView, the completion event carries the current user's
        /// workspace list, not the items shown, and it stays unset when there is no user.
        /// </summary>
        private void UpdateUserItemList(IBusinessObject[] userItems)
        {
            m_workspaceList = GetExchangeUIItems(userItems);
            workspaceListView.Workspaces = m_workspaceList;
            workspaceListView.ClearGridSelection();
            WorkspaceListEventArg eventArg = new WorkspaceListEventArg();
            if (CurrentUser != null)
            {
                eventArg.Workspaces = CurrentUser.getWorkspaceList();
            }

            CommonData.Instance().RaiseRefreshWorkspaceListComplete(this, eventArg);
        }

        //We need to convert the array of IBusinessObject to a list of UIWorkspaceItem
        protected List<UIWorkspaceItem> GetExchangeUIItems(ICollection<IBusinessObject> exchangeItems)
        {
            // A null collection returns this empty list before the CUSIP column is touched.
            var exchangeUIItems = new List<UIWorkspaceItem>(); 
            var showCusip = false;
            if (exchangeItems == null)
            {
                return exchangeUIItems; 
            }

            // Null entries and objects that are not workspaces, working sets or templates are
            // skipped and produce no row.
            foreach (IBusinessObject exchangeItem in exchangeItems)
            {
                if (exchangeItem != null)
                {
                    IWorkspace workspace = exchangeItem as IWorkspace;
                    if (workspace != null)
                    {
                        // Only workspaces directly in this collection set the flag; the recursive
                        // call for a working set's children sets the column from its own items,
                        // and this call's assignment at the end runs after it.
                        if (workspace.IsCusipEnabled)
                        {
                            showCusip = true;
                        }
                        UIWorkspaceItem WorkspaceInfo = new UIWorkspaceItem(workspace.DisplayName, workspace.Host, workspace.LastUpdatedDate, workspace.WorkSpaceID, GetWorkspaceType(workspace), workspace.DisableForWork, workspace.CusipId);
                        // Unbinding before binding keeps each business object mapped to only its
                        // newest row, so lookups from old rows do not resolve.
                        this.unbind(exchangeItem);
                        this.bind(WorkspaceInfo, exchangeItem);
                        exchangeUIItems.Add(WorkspaceInfo);
                    }
                    else
                    {
                        IWorkingSet workingset = exchangeItem as IWorkingSet;
                        if (workingset != null)
                        {
                            // Working-set rows have no host, date or CUSIP and are never disabled;
                            // their children are built by the same method recursively.
                            UIWorkspaceItem workingsetinfo = new UIWorkspaceItem(workingset.DisplayName, string.Empty,null, workingset.WorkingSetId, ExchangeItemTypes.WorkingSet, false, string.Empty);
                            workingsetinfo.Children = GetExchangeUIItems(workingset.GetChildrens());
                            this.unbind(exchangeItem);
                            this.bind(workingsetinfo, exchangeItem);
                            exchangeUIItems.Add(workingsetinfo);
                        }
                        else
                        {
                            IWorkspaceTemplate workspaceTemplate = exchangeItem as IWorkspaceTemplate;
                            if (workspaceTemplate != null)
                            {
                                // Templates get the Arc or X5 template type from ArcEnabled and
                                // carry no date or CUSIP.
                                UIWorkspaceItem workspaceTemplateObj = new UIWorkspaceItem(workspaceTemplate.DisplayName, workspaceTemplate.Host, null, workspaceTemplate.WorkspaceTemplateId, workspaceTemplate.ArcEnabled ? ExchangeItemTypes.ArcTemplate : ExchangeItemTypes.X5Template, false, string.Empty);
                                this.unbind(exchangeItem);
                                this.bind(workspaceTemplateObj, exchangeItem);
                                exchangeUIItems.Add(workspaceTemplateObj);
                            }
                        }
                    }
                }
            }

            // The column is shown when any workspace in this call's collection has CUSIP enabled.
            workspaceListView.ShowCusipColumn = showCusip;
            return exchangeUIItems;
        }
    }
}
