/*
 * Presents the preferences dialog and connects it to user and workspace option storage. Launching
 * loads the workspaces into workspaceMap and the view's lists, then loads user preferences, then
 * the selected workspace's preferences, and finally opens the view on a tab chosen by the sender's
 * type. The save, reload and reset handlers turn a UI workspace item back into a workspace through
 * workspaceMap and call SaveWorkspaceOption or SaveUserOption, logging the platform's response.
 * Only LoadWorkspaces fills workspaceMap, so those handlers can find a workspace only after a
 * launch has run. Two EventArgs classes carry preferences to this presenter and carry save results
 * back to the view.
 */
#pragma warning disable 1591
#pragma warning disable 1572
#pragma warning disable 1587
using System;
using System.Collections.Generic;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting;
using ClientManager = Lanvivio.Client.ClientManager;
using System.Globalization;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;

namespace Lanvivio.Client.WSBClientV2.Preferences
{
    /// <summary>
    /// Preferences view presenter class.
    /// </summary>
    /// <see cref="./Lanvivio.Client.WSBClientV2.PreferencesView"/>    
    public class PreferencesViewPresenter : WorkspacePresenter
    {
        /// <summary>
        /// map of workspaces that have been loaded
        /// </summary>
        private Dictionary<UIWorkspaceItem, IWorkspace> workspaceMap = new Dictionary<UIWorkspaceItem, IWorkspace>();

        /// <summary>
        /// selected workspace at the time of calling the view
        /// </summary>
        private IWorkspace selectedWorkspace;

        /// <summary>
        /// view for the preferences
        /// </summary>
        private IPreferencesView view;

        /// <summary>
        /// Permissions available for this user
        /// </summary>
        private IGroupPermission[] currentPermissions;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="view">view instance</param>
        /// <returns></returns>
        public PreferencesViewPresenter(IPreferencesView view)
            : base(view)
        {
            // The view reference is kept because every handler below writes its results into the
            // view. Subscribing to the CommonData singleton means this presenter handles every
            // LaunchUserOptions and ShowPreferences event raised after it is constructed.
            this.view = view;
            this.view.SaveUserPreferences += new EventHandler<UserPreferenceArgs>(OnSaveUserPreferences);
            this.view.SaveWorkspacePreferences += new EventHandler<WorkspacePreferenceArgs>(OnSaveWorkspacePreferences);
            this.view.ReloadWorkspacePreferences += new EventHandler<WorkspacePreferenceArgs>(OnReloadWorkspacePreferences);
            this.view.SetDefaultUserPreferences += new EventHandler<EventArgs>(OnSaveDefaultUserPreferences);
            this.view.SetDefaultWorkspacePreferences += new EventHandler<WorkspacePreferenceArgs>(OnSaveDefaultWorkspacePreferences);
            // These two application-wide events open the dialog. ShowPreferences is routed through
            // OnUserOptionsLaunch with a fresh args object.
            CommonData.Instance().LaunchUserOptions += new EventHandler<WorkspaceSelectionEventArgs>(OnUserOptionsLaunch);
            CommonData.Instance().ShowPreferences += new EventHandler<EventArgs>(OnPreferencesLaunch);
        }

        /// <summary>
        /// Handler for the  LaunchOption event of Common data for the preference
        /// </summary>
        /// <param name="sender">Even Sender, which triggergers the event</param>
        /// <param name="args">Argument</param>
        private void OnUserOptionsLaunch(object sender, WorkspaceSelectionEventArgs args)
        {
            // Boolean.TryParse sets the out value to false when the setting is missing or is not
            // "true" or "false" (case-insensitive). In those cases the pre-processing options stay
            // hidden.
            bool blnPreProcessSupport=false; 
            Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("PreProcessingSupport"), out blnPreProcessSupport);
            view.ShowPreProcessingOptions=blnPreProcessSupport;
           
            // A workspace passed in the event args takes priority. Otherwise the inherited
            // SelectedWorkspace is used. If that is also null, LoadWorkspaces picks the first
            // non-null workspace.
            if (args.SelectedWorkspace != null)
            {
                this.selectedWorkspace = args.SelectedWorkspace;
            }
            else
            {
                this.selectedWorkspace = SelectedWorkspace;
            }

            // The order matters. LoadWorkspaces must run first because it rebuilds workspaceMap
            // and may set selectedWorkspace. Any failed step returns without showing the view, and
            // args.Cancel is left as it was.
            if (!LoadWorkspaces())  return;
            if (!LoadUserPreferences())  return;
            // When the user has no workspaces, selectedWorkspace stays null. Workspace preferences
            // are then skipped, but the view is still launched.
            if (this.selectedWorkspace != null)
            {
                if (!LoadWorkspacePreferences(this.selectedWorkspace)) return;
            }
            // A menu sender opens the General tab with both flags on. A details or tree view opens
            // the Workspace tab using the flags from args. Any other sender falls back to General.
            // args.Cancel becomes true when Launch returns false.
            if (sender is IMenuView)
            {
                view.IndexFlag = true;
                view.ContentFlag = true;
                args.Cancel = !view.Launch(IntialTab.General);
            }
            else if (sender is IWorkspaceDetailsView || sender is IWorkspaceTreeView)
            {
                // For workspace-specific launches, the calling view decides whether the index and
                // content options are offered.
                view.IndexFlag = args.IndexOptionFlag;
                view.ContentFlag = args.ContentOptionFlag;

                args.Cancel = !view.Launch(IntialTab.Workspace);
            }
            else
            {
                view.IndexFlag = true;
                view.ContentFlag = true;
                args.Cancel = !view.Launch(IntialTab.General);
            }
        }

        /// <summary>
        /// ShowPreferences carries plain EventArgs, so a new WorkspaceSelectionEventArgs is built
        /// here. Its Cancel result is not read back after the call.
        /// </summary>
        private void OnPreferencesLaunch(object sender, EventArgs args)
        {
            OnUserOptionsLaunch(sender, new WorkspaceSelectionEventArgs());  
        }

        /// <summary>
        /// load user perferences
        /// </summary>
        /// <returns>is successful</returns>
        private bool LoadUserPreferences()
        {
            // GetUserPreferences comes from the base presenter. A null result counts as failure
            // and stops the launch before the view opens.
            UserPreferences retRes = GetUserPreferences();

            if (retRes != null)
            {
                view.CurrentUserPreferences = retRes;
                return true;
            }
            return false;
        }

        private bool LoadWorkspacePreferences(IWorkspace workspace)
        {

            try
            {
                // The entry log is paired with the exit log in the finally block, so timing is
                // recorded even when an exception is thrown. Only ILCBaseApplicationException is
                // caught and turned into false. Any other exception propagates to the caller.
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "LoadWorkspacePreferences Requested at {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
                // The view's workspace preferences are replaced with a fresh retrieval each time,
                // discarding any unsaved edits for the previous workspace.
                view.CurrentWorkspacePreferences = workspace.RetrieveWorkspaceOption();
                return true;
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "LoadWorkspacePreferences Exited at {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
            }

        }

        /// <summary>
        /// fetch the workspaces from the DAO
        /// </summary>
        /// <returns>is successful</returns>
        private bool LoadWorkspaces()
        {
            try
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "LoadWorkspaces Requested at {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
                // The workspace list comes from the ClientManager instance held in m_instance. A
                // null or empty result is not an error: it produces empty lists.
                IWorkspace[] workspaces = ((ClientManager)ClientManager.m_instance).GetWorkspaces();

                List<UIWorkspaceItem> UIWorkspaces = new List<UIWorkspaceItem>();
                List<UIWorkspaceItem> X5WorkspaceList = new List<UIWorkspaceItem>();
                List<UIWorkspaceItem> ArcWorkspaceList = new List<UIWorkspaceItem>();

                // The map is cleared only after GetWorkspaces returns. If that call throws, the
                // map from the previous launch remains in place.
                workspaceMap.Clear();
                if (workspaces != null && workspaces.Length != 0)
                {
                    foreach (IWorkspace ws in workspaces)
                    {
                        if (ws != null)
                        {
                            // Example: workspaces [null, A, B] with no prior selection. The null
                            // entry is skipped, A becomes selectedWorkspace, and
                            // view.SelectedWorkspace is set to A's item.
                            if (this.selectedWorkspace == null)  this.selectedWorkspace = ws;
                            UIWorkspaceItem item = CreateUIWorkSpaceItem(ws);
                            workspaceMap[item] = ws;
                            // IWorkspace is an interface, so == compares references. The selected
                            // workspace must be the same object returned by GetWorkspaces for the
                            // view's selection to be set.
                            if (this.selectedWorkspace == ws)  view.SelectedWorkspace = item;

                            UIWorkspaces.Add(item);
                            // Every item goes into the combined list. It also goes into exactly
                            // one of the X5 list (not Arc-enabled) or the Arc list (Arc-enabled).
                            if (!ws.ArcEnabled)
                            {
                                X5WorkspaceList.Add(item);
                            }
                            else
                            {
                                ArcWorkspaceList.Add(item);
                            }
                        }
                    }
                }
                // All three lists are assigned even when empty, so a user with no workspaces gets
                // cleared lists rather than stale ones.
                view.WorkspaceList = UIWorkspaces;
                view.X5WorkspaceList = X5WorkspaceList;
                view.ArcWorkspaceList = ArcWorkspaceList;
                return true;
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "LoadWorkspaces Exited at {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
            }
        }

        /// <summary>
        /// Create a UIWorkspace item from the instance of a workspace
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        private UIWorkspaceItem CreateUIWorkSpaceItem(IWorkspace workspace)
        {
            // LoadWorkspaces filters out nulls before calling this, so the null guard only matters
            // for other callers.
            if (workspace == null) return null;
            return new UIWorkspaceItem(workspace.DisplayName, workspace.Host, workspace.LastUpdatedDate, workspace.WorkSpaceID, GetWorkspaceType(workspace), workspace.DisableForWork, workspace.CusipId);
        }

        /// <summary>
        /// Get the type of the workspace based on some conditions
        /// If arcenabled and HTML view enabled then ARCwithHtmlView is returned
        /// If only arcenabled ARCSupported is returned
        /// else WorkSpace is returned
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        private ExchangeItemTypes GetWorkspaceType(IWorkspace workspace)
        {
            // The checks run from most to least specific. Arc + HTML view + HTML-secured gives
            // ArcHTMLViewSecure. Arc + HTML view without HTML-secured gives ArcHTMLView, even if
            // IsSecuredWorkspace is true. Arc + secured without HTML view gives ArcSecure. Plain
            // Arc gives Arc. Anything not Arc-enabled is X5, whatever its other flags.
            if(workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
                return ExchangeItemTypes.ArcHTMLViewSecure;
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
                return ExchangeItemTypes.ArcHTMLView;
            else if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
                return ExchangeItemTypes.ArcSecure;
            else if (workspace.ArcEnabled )
                return ExchangeItemTypes.Arc;
            else
                return ExchangeItemTypes.X5;
        }
        /// <summary>
        /// event handler for event on save workspace user preference
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">argument</param>
        private void OnSaveWorkspacePreferences(object sender, WorkspacePreferenceArgs args)
        {
            try
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveWorkspacePreferences Entered at {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
                // The workspace is resolved by ID against the last loaded map. If the preferences
                // are null or the workspace is unknown, nothing is saved and nothing is reported.
                WorkspacePreferences wsPref = args.CurrentWorkspacePreferences;
                IWorkspace workspace = GetWorkspace(args.SelectedWorkspace);
                if (wsPref != null && workspace != null)
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveWorkspacePreferences Requested at {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
                    // A failure response is only logged. The view receives no error and its
                    // preferences are not refreshed.
                    WSBResponse retRes = workspace.SaveWorkspaceOption(wsPref);
                    if (retRes.MainResponse == Response.Success)
                    {
                        ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveWorkspacePreferences Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
                    }
                    else
                    {
                        ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveWorkspacePreferences Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Normal);
                    }

                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
            }
            finally
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveWorkspacePreferences Exited at {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
            }

        }

        /// <summary>
        /// event handler for event on save workspace user preference
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">argument</param>
        private void OnSaveDefaultWorkspacePreferences(object sender, WorkspacePreferenceArgs args)
        {
            // The reset takes the workspace's default options and saves them. On success it
            // retrieves the defaults again to show in the view. There is no try/catch here, so
            // exceptions reach whoever raised the event.
            IWorkspace workspace = GetWorkspace(args.SelectedWorkspace);
            if (workspace != null)
            {
                WSBResponse retRes = workspace.SaveWorkspaceOption(workspace.RetrieveDefaultWorkspaceOption());
                if (retRes.MainResponse == Response.Success)
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveDefaultWorkspacePreferences Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
                    view.CurrentWorkspacePreferences = workspace.RetrieveDefaultWorkspaceOption();
                }
                else
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveDefaultWorkspacePreferences Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Normal);
                }
            }
        }

        /// <summary>
        /// Get the corresponding workspace that is represented by the UIWorkspace item
        /// null if not found
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private IWorkspace GetWorkspace(UIWorkspaceItem item)
        {
            // The lookup is a linear scan over the values comparing item.ID with WorkSpaceID, and
            // the first match wins. The item therefore does not need to be a key in the
            // dictionary.
            if (workspaceMap != null && workspaceMap.Count > 0 && item != null && item.ID != null)
            {
                foreach (IWorkspace ws in workspaceMap.Values)
                {
                    if (item.ID == ws.WorkSpaceID)
                    {
                        return ws;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// event handler for event on refresh-workspace user preference
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">argument</param>
        private void OnReloadWorkspacePreferences(object sender, WorkspacePreferenceArgs args)
        {
            IWorkspace workspace = null;
            // Unlike GetWorkspace, this looks up by dictionary key. The item must equal a key
            // created by the last LoadWorkspaces, under UIWorkspaceItem's own equality.
            if (args.SelectedWorkspace != null && workspaceMap.ContainsKey(args.SelectedWorkspace))
            {
                workspace = workspaceMap[args.SelectedWorkspace];
            }
            if (workspace != null)
            {
                // The success flag is ignored. If the load fails, the view keeps its previous
                // workspace preferences and the exception has already been logged.
                LoadWorkspacePreferences(workspace);
            }
        }

        /// <summary>
        /// event handler for event on save user preferences
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">argument</param>
        private void OnSaveUserPreferences(object sender, UserPreferenceArgs args)
        {    
            // The args object is also the reply channel. On success EnableApply is false, so Apply
            // can be disabled. On failure EnableApply is true and ErrorCode is copied so the view
            // can show it. If the preferences or the current user are null, args is left
            // untouched.
            UserPreferences preferences = args.UserPreferences;
            if (preferences != null && CurrentUser != null)
            {
                WSBResponse retRes = CurrentUser.SaveUserOption(preferences);
                if (retRes.MainResponse == Response.Success)
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveUserPreferences Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
                    args.EnableApply = false;  
                }
                else
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveUserPreferences Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Normal);
                    args.EnableApply = true;
                    args.ErrorCode = retRes.ErrorCode;
                }
            }
        }

        /// <summary>
        /// This mirrors the default-workspace flow for user options. The defaults are retrieved,
        /// saved, and on success retrieved again for the view. On failure it only logs.
        /// </summary>
        private void OnSaveDefaultUserPreferences(object sender, EventArgs args)
        {
            if (CurrentUser != null)
            {
                WSBResponse retRes = CurrentUser.SaveUserOption(CurrentUser.RetrieveDefaultUserOption());
                if (retRes.MainResponse == Response.Success)
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveDefaultUserPreferences Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Minor);
                    view.CurrentUserPreferences = CurrentUser.RetrieveDefaultUserOption();
                }
                else
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SaveDefaultUserPreferences Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Performance, LogMessagePriority.Normal);
                }
            }
        }

        /// <summary>
        /// get the workspace permissions for the logged in users
        /// </summary>
        private void LoadPermissions()
        {
        }
    }

    /// <summary>
    /// user preferences event arguments class.
    /// </summary>
    /// <see cref="./Lanvivio.Common.BusinessObject.UserPreferences"/>
    public class UserPreferenceArgs : EventArgs
    {
        /// <summary>
        /// user preferences
        /// </summary>
        private UserPreferences userPreferences;

        /// <summary>
        /// enable apply or not
        /// </summary>
        private bool enableApply;

        /// <summary>
        /// code of original error
        /// </summary>
        private string errorCode;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="userPreferences">user preferences</param>
        public UserPreferenceArgs(UserPreferences userPreferences)
        {
            // Only the preferences are set here. EnableApply starts false and ErrorCode starts
            // null until OnSaveUserPreferences writes them after the save attempt.
            this.userPreferences = userPreferences;
        }

        /// <summary>
        /// user preferences.
        /// </summary>
        /// <see cref="Lanvivio.Common.BusinessObject.UserPreferences"/>
        public UserPreferences UserPreferences
        {
            get { return userPreferences; }
            set { userPreferences = value; }
        }

        /// <summary>
        /// boolean variable to indicate if apply enable or not
        /// </summary>
        public bool EnableApply
        {
            // Written by the presenter after the save, and read back by the view once the event
            // has returned.
            get { return enableApply; }
            set { enableApply = value; }
        }

        /// <summary>
        /// code of original error
        /// </summary>
        public string ErrorCode
        {
            get
            {
                // Set only when the platform returns a failure response, to that response's
                // ErrorCode.
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }
    }

    /// <summary>
    /// Workspace arg
    /// </summary>
    public class WorkspacePreferenceArgs : EventArgs
    {
        /// <summary>
        /// SelectedWorkspace is not set by the constructor. The raiser must assign it, or the save,
        /// reload and reset handlers resolve no workspace and do nothing.
        /// </summary>
        private UIWorkspaceItem selectedWorkspace;
        private WorkspacePreferences workspacePreferences;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="userPreferences">user preferences</param>
        public WorkspacePreferenceArgs(WorkspacePreferences userPreferences)
        {
            // The constructor argument becomes CurrentWorkspacePreferences.
            this.workspacePreferences = userPreferences;
        }

        /// <summary>
        /// selected workspace from the document tree
        /// </summary>
        public UIWorkspaceItem SelectedWorkspace
        {
            get
            {
                return selectedWorkspace;
            }
            set
            {
                selectedWorkspace = value;
            }
        }

        /// <summary>
        /// Only OnSaveWorkspacePreferences reads this value. The reload and reset handlers use only
        /// SelectedWorkspace.
        /// </summary>
        public WorkspacePreferences CurrentWorkspacePreferences
        {
            get
            {
                return this.workspacePreferences;
            }
            set
            {
                this.workspacePreferences = value;
            }
        }
    }
}
