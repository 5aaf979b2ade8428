/*
 * Runs the dialog that copies an existing workspace (called an exchange in the view) into a new
 * one. The constructor subscribes to four events: the view's action requests, the shared launch
 * request, dirty business-object notifications and the request to create the item-selection wizard
 * view. A launch checks the workspace, fills the view through Initialize, shows the dialog, and
 * then either clones through CurrentUser.CloneWorkspace or cancels the pending clone. While the
 * dialog is open, OnProcessAction sends each user action to a validator or an editor, and
 * AllowCreate turns the results into the view's AllowCreate flag. The isUpdating field is shared
 * by these handlers and mutes change events while the presenter itself is writing into the view or
 * the cloning options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using System.ComponentModel;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Workspace;
using CommonWorkspaceDetails = Lanvivio.Common.BusinessObject.Workspace.WorkspaceDetails;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public class CloneExchangePresenter : WSBProgressNotificationPresenter
    {
        #region Declaration

        /// <summary>
        /// Kept so the event handlers subscribed below can read and write the same dialog.
        /// </summary>
        private ICloneExchangeView view;

        /// <summary>
        /// Set while the presenter pushes values into the view or into the cloning options.
        /// OnCloneOptionPropertyChanged and the AssignTemplate action return early while it is set,
        /// so the events those writes raise do not feed back into them.
        /// </summary>
        private bool isUpdating = false;

        #endregion

        #region Constructors

        public CloneExchangePresenter(ICloneExchangeView view)
            : base(view)
        {
            this.view = view;
            // Every view action (selection, validation, edit, template change) arrives through
            // this one event and is dispatched on view.CurrentAction.
            view.ProcessAction += new EventHandler<EventArgs>(OnProcessAction);
            CommonData.Instance().LaunchCloneExchangeView +=new EventHandler<WorkspaceEventArgs>(OnLaunchCloneExchangeView);
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
            CommonData.Instance().CreateSelectExchangeItemsView += new EventHandler<EventArgs>(OnCreateCopyExchangeWizardView);
        }

        #endregion


        #region Clone Handling
        /// <summary>
        /// Handles one copy request from start to end. It rejects workspaces that cannot be cloned,
        /// fills and shows the dialog, and then either clones or cancels. A null workspace is
        /// ignored without any message.
        /// </summary>
        private void OnLaunchCloneExchangeView(object sender, WorkspaceEventArgs e)
        {
            if (e.CurrentWorkSpace == null)
                return;

            // A workspace that cannot be cloned only gets a "cannot copy / not permissioned"
            // error. The dialog never opens and nothing is cancelled.
            if (!e.CurrentWorkSpace.IsCloneable)
            {
                view.ShowErrorMessage(string.Empty, GetErrorMessage("CloneExchange_CannotCopy"),
                    GetErrorMessage("CloneExchange_NotPermissioned"));
                return;
            }

            if (e.CurrentWorkSpace.ArcEnabled)
            {
                e.CurrentWorkSpace.SetAssetLocation();
            }                        

            Initialize(e.CurrentWorkSpace);

            // A true result from the dialog leads to the clone call. Any other result cancels the
            // pending clone, provided a user is present.
            if (view.ShowCloneExchangeView())
            {
                if (CurrentUser != null)
                {
                    try
                    {
                        CommonWorkspaceDetails details = new CommonWorkspaceDetails();
                        details.WorkspaceName = view.NewExchangeName;
                        details.Description = view.NewExchangeDescription;
                        details.HostName = view.ExchangeHostName;

                        // The source is resolved again from the view's current selection rather
                        // than taken from e.CurrentWorkSpace. If that selection does not map to an
                        // IWorkspace, the method ends without a message.
                        IWorkspace workspaceToCopy = findBusinessObject(view.CurrentExchange) as IWorkspace;

                        if (workspaceToCopy != null)
                        {
                            WSBResponse response = CurrentUser.CloneWorkspace(workspaceToCopy, details);

                            // Success raises WorkspaceUpdated so listeners can refresh. Failure
                            // shows a message only when the error code maps to non-empty text. Any
                            // other response does nothing.
                            if (response.MainResponse == Response.Success)
                            {
                                CommonData.Instance().RaiseWorkspaceUpdated(sender, EventArgs.Empty);
                            }
                            else if (response.MainResponse == Response.Failure)
                            {
                                string errorDescription = GetErrorMessage(response.ErrorCode);

                                if (!string.IsNullOrEmpty(errorDescription))
                                {
                                    view.ShowErrorMessage(string.Empty, errorDescription, true);
                                }
                            }
                        }
                    }
                    catch (UserCancelledException uexp)
                    {
                        // A user cancellation is only logged. No message is shown and
                        // CancelCloningWorkspace is not called, unlike the general handler below.
                        ILCLogging.HandleLogging(uexp.Message, LogMessageType.Error, LogMessagePriority.Low);
                    }
                    catch (Exception exp)
                    {
                        // Any other exception is logged and shown to the user, and the pending
                        // clone is cancelled.
                        ILCLogging.HandleLogging(exp.Message, LogMessageType.Error, LogMessagePriority.Low);
                        view.ShowErrorMessage(string.Empty, GetErrorMessage("CloneExchange_CannotCopy"), exp.Message);
                        CurrentUser.CancelCloningWorkspace();
                    }
                }
            }
            else if (CurrentUser != null)
            {
                CurrentUser.CancelCloningWorkspace();
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Fills the dialog for one source workspace: the single selectable item, the length
        /// limits, the templates, the cloning options and the initial template. isUpdating stays
        /// set for the whole fill, so the PropertyChanged events from the options and the template
        /// selection raised meanwhile are ignored.
        /// </summary>
        private void Initialize(IWorkspace exchangeToCopy)
        {
            isUpdating = true;

            if (exchangeToCopy != null)
            {
                UIWorkspaceItem item = CreateUIWorkSpaceItem(exchangeToCopy);
                if (item != null)
                {
                    // unbind comes before bind, so a workspace already paired with an item from an
                    // earlier launch is paired with this fresh item. findBusinessObject later maps
                    // view.CurrentExchange back to it.
                    unbind(exchangeToCopy);
                    bind(item, exchangeToCopy);
                }
                // The list holds only the launched workspace, so the dialog offers no choice of
                // source.
                view.ClonableExchanges = new List<UIWorkspaceItem> { item };
            }
            else
            {
                view.ClonableExchanges = new List<UIWorkspaceItem>();
            }

            view.ExchangeNameMaxLength = ExchangeValidation.NameMaxLength;
            view.ExchangeDescriptionMaxLength = ExchangeValidation.DescriptionMaxLength;

            if (CurrentUser != null)
            {
                // The template list depends on the source workspace, because the workspace is
                // passed to GetCloneableWorkspaceTemplates.
                view.ExchangeTemplates = GetUIWorkspaceTemplateItems(CurrentUser.GetCloneableWorkspaceTemplates(exchangeToCopy));
            }
            else
            {
                view.ExchangeTemplates = new List<UIWorkspaceTemplateItem>();
            }

            exchangeToCopy.SetAssetLocation();

            // Runs after the source item and templates are set, because it reads
            // view.CurrentExchange to build the options and pick the template.
            ProcessExchangeSelectionChange();

            isUpdating = false;
        }

        /// <summary>
        /// Wraps templates as UI items and binds each one, so
        /// findBusinessObject(view.SelectedTemplate) can later return the IWorkspaceTemplate. A
        /// null or empty collection gives an empty list, and null entries are skipped.
        /// </summary>
        protected List<UIWorkspaceTemplateItem> GetUIWorkspaceTemplateItems(ICollection<IWorkspaceTemplate> workspaceTemplates)
        {
            if (workspaceTemplates == null || workspaceTemplates.Count < 1)
            {
                return new List<UIWorkspaceTemplateItem>();
            }

            List<UIWorkspaceTemplateItem> uiWorkspaceTemplates = new List<UIWorkspaceTemplateItem>();

            foreach (IWorkspaceTemplate template in workspaceTemplates)
            {
                if (template != null)
                {
                    // The UI item copies its display values from the template: name, business
                    // group, id, organization, host and CUSIP flag.
                    UIWorkspaceTemplateItem templateItem = new UIWorkspaceTemplateItem(template.DisplayName, template.BusinessGroup, template.WorkspaceTemplateId,
                                                            template.Organization, template.Host, template.IsCusipEnabled);
                    unbind(template);
                    bind(templateItem, template);
                    uiWorkspaceTemplates.Add(templateItem);
                }
            }

            return uiWorkspaceTemplates;
        }

        /// <summary>
        /// Loads the list of Workspaces available
        /// </summary>
        /// <returns>The cloneable workspaces as UI items</returns>
        private ICollection<UIWorkspaceItem> LoadWorkspaces()
        {
            // Starts with an empty list, so a missing user or no cloneable workspaces gives an
            // empty collection, not null.
            List<UIWorkspaceItem> workspaceList = new List<UIWorkspaceItem>();

            if (CurrentUser != null)
            {
                ICollection<IWorkspace> copyableWorkspaces = CurrentUser.GetCloneableWorkspaces();
                if (copyableWorkspaces != null && copyableWorkspaces.Count > 0)
                {
                    foreach (IWorkspace workspace in copyableWorkspaces)
                    {
                        UIWorkspaceItem item = CreateUIWorkSpaceItem(workspace);
                        if (item != null)
                        {
                            unbind(workspace);
                            bind(item, workspace);
                            workspaceList.Add(item);
                        }
                    }
                }
            }

            return workspaceList;
        }

        /// <summary>
        /// Returns null for a null workspace. Otherwise the item takes its display values from the
        /// workspace and its type from GetWorkspaceType.
        /// </summary>
        private UIWorkspaceItem CreateUIWorkSpaceItem(IWorkspace workspace)
        {
            if (workspace == null)
            {
                return null;
            }

            return new UIWorkspaceItem(workspace.DisplayName, workspace.Host, workspace.LastUpdatedDate, workspace.WorkSpaceID, GetWorkspaceType(workspace),
                                        workspace.DisableForWork, workspace.CusipId);
        }

        /// <summary>
        /// The checks run from most specific to least specific, so their order decides the result.
        /// Arc plus HTML view plus secured HTML view gives ArcHTMLViewSecure. Arc plus HTML view
        /// plus IsSecuredWorkspace, without the secured HTML flag, gives ArcHTMLView, because the
        /// HTML check comes before the secure check. Any non-Arc workspace gives X5, whatever its
        /// other flags are.
        /// </summary>
        private ExchangeItemTypes GetWorkspaceType(IWorkspace workspace)
        {
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
            {
                return ExchangeItemTypes.ArcHTMLViewSecure;
            }
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
            {
                return ExchangeItemTypes.ArcHTMLView;
            }
            if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
            {
                return ExchangeItemTypes.ArcSecure;
            }
            if (workspace.ArcEnabled)
            {
                return ExchangeItemTypes.Arc;
            }
            return ExchangeItemTypes.X5;
        }


        /// <summary>
        /// Dispatches the view's current action. Most branches end in AllowCreate so the Create
        /// button follows every change.
        /// </summary>
        private void OnProcessAction(object sender, EventArgs e)
        {
            IWorkspace currentExchange = findBusinessObject(view.CurrentExchange) as IWorkspace;
            CloningAction currentAction = view.CurrentAction;

            switch (currentAction)
            {
                // The template's geo mount point is checked first. Only a matching or unchecked
                // template goes on to name validation. A mismatch disables Create directly.
                case CloningAction.ExchangeSelected:
                    if (ValidateExchangeTemplate())
                    {
                        ValidateWorkspaceName();
                        AllowCreate();
                    }
                    else
                    {
                        view.AllowCreate = false;
                    }
                    break;
                case CloningAction.ValidateHostName:
                    ValidateHostName();
                    AllowCreate();
                    break;
                // Description problems are shown, but they set no flag that AllowCreate reads.
                case CloningAction.ValidateExchangeDescription:
                    ValidateDescription();
                    AllowCreate();
                    break;
                case CloningAction.EditSelections:
                    if (currentExchange != null)
                    {
                        // Opens the item-selection view through CommonData and reads e1.Cancel
                        // right after the call returns. The edit is then kept with
                        // SaveCloningSelection or rolled back with CancelCloningSelection for that
                        // option type.
                        EditCloningOptionSelectionArgs e1 = new EditCloningOptionSelectionArgs(view.EditOptionType, currentExchange, view.EditOption != null ? view.EditOption.HasErrors : false,
                                                            findBusinessObject(view.SelectedTemplate) as IWorkspaceTemplate, false);
                        CommonData.Instance().ShowSelectExchangeItemsView(this, e1);
                        if (e1.Cancel)
                        {
                            currentExchange.CancelCloningSelection(view.EditOptionType);
                        }
                        else
                        {
                            currentExchange.SaveCloningSelection(view.EditOptionType);
                        }
                        AllowCreate();
                    }
                    break;
                case CloningAction.ShowExchangeSettingsCopyStatus:
                    if (currentExchange != null)
                    {
                        // Uses the same arguments as EditSelections except that the last one is
                        // true. Nothing is saved or cancelled afterwards, and AllowCreate is not
                        // called.
                        EditCloningOptionSelectionArgs e1 = new EditCloningOptionSelectionArgs(view.EditOptionType, currentExchange, view.EditOption != null ? view.EditOption.HasErrors : false,
                                        findBusinessObject(view.SelectedTemplate) as IWorkspaceTemplate, true);
                        CommonData.Instance().ShowSelectExchangeItemsView(this, e1);
                    }
                    break;
                case CloningAction.AssignTemplate:
                    // Skipped while isUpdating is set, so setting view.SelectedTemplate from
                    // Initialize, ProcessExchangeSelectionChange or the revert below does not
                    // re-enter this branch.
                    if (isUpdating) return;

                    if (currentExchange != null)
                    {
                        if(isUpdating) return;
                        IWorkspaceCloningOptions wscOptions = currentExchange.GetApplicableCloningOptions();
                        if (wscOptions != null)
                        {
                            isUpdating = true;
                            try
                            {
                                IWorkspaceTemplate currentTemplate = findBusinessObject(view.SelectedTemplate) as IWorkspaceTemplate;

                                // Loads the template details so TemplateSettings, including its
                                // GeoMountPoint, can be compared.
                                currentTemplate.GetTemplateDetails();

                                string GeoMountPoint = currentExchange.GetGeoMountPoint(currentExchange.WorkSpaceID);

                                // The comparison ignores case, so "Geo1" and "GEO1" match. Unlike
                                // ValidateExchangeTemplate, an empty workspace mount point is not
                                // exempt here: a template with a non-empty mount point still
                                // counts as a mismatch.
                                if (currentTemplate.TemplateSettings != null &&
                                    string.Compare(currentTemplate.TemplateSettings.GeoMountPoint, GeoMountPoint, true) != 0)
                                {
                                    string message = string.Format(GetErrorMessage("WorkspaceSetCloningTemplate_GeoMountPointMismatch"), GeoMountPoint);
                                    view.ShowErrorMessage(string.Empty, message, true);

                                    // On a mismatch the selection reverts to the options' current
                                    // source template, and the template is not applied.
                                    view.SelectedTemplate = findUIObject(wscOptions.SourceTemplate) as UIWorkspaceTemplateItem;
                                }
                                else
                                {
                                    // Only a Failure response with mapped text shows a warning.
                                    // The bool argument here is false, where the other error calls
                                    // pass true.
                                    WSBResponse response = wscOptions.SetTemplate(currentTemplate);
                                    if (response.MainResponse == Response.Failure)
                                    {
                                        string errorDescription = GetErrorMessage(response.ErrorCode);

                                        if (!string.IsNullOrEmpty(errorDescription))
                                        {
                                            view.ShowErrorMessage(GetErrorMessage("Warning"), errorDescription, false);
                                        }
                                    }
                                }
                            }
                            catch (Exception exp)
                            {
                                ILCLogging.HandleLogging(exp.Message, LogMessageType.Error, LogMessagePriority.Low);
                                // Returning from the catch skips AllowCreate. The finally block
                                // still clears isUpdating.
                                return;
                            }
                            finally
                            {
                                isUpdating = false;
                            }
                        }
                    }
                    AllowCreate();
                    break;
            }
        }

        /// <summary>
        /// Create is enabled only when every selected option is free of errors, the name and host
        /// are not marked invalid, and a template is selected. The description is not part of this
        /// check.
        /// </summary>
        private void AllowCreate()
        {
            if (ValidateCloneOptions() && !view.InvalidExchangeName && !view.InvalidHostName && view.SelectedTemplate != null)
            {
                view.AllowCreate = true;
            }
            else
            {
                view.AllowCreate = false;
            }
        }

        /// <summary>
        /// Returns true when no template is selected. It returns false, after showing the mismatch
        /// message and disabling Create, only when the template's settings and a non-empty
        /// workspace mount point differ, ignoring case. For example, "EU" against "eu" passes.
        /// </summary>
        private bool ValidateExchangeTemplate()
        {
            bool validTemplate = true;
            if (view.SelectedTemplate != null)
            {
                IWorkspaceTemplate currentTemplate = findBusinessObject(view.SelectedTemplate) as IWorkspaceTemplate;
                if (currentTemplate != null)
                {
                    currentTemplate.GetTemplateDetails();
                }

                IWorkspace currentWorkspace = findBusinessObject(view.CurrentExchange) as IWorkspace;
                string GeoMountPoint = string.Empty;

                if (currentWorkspace != null)
                {
                    GeoMountPoint = currentWorkspace.GetGeoMountPoint(currentWorkspace.WorkSpaceID);
                }

                if (currentTemplate != null && currentTemplate.TemplateSettings != null && !string.IsNullOrEmpty(GeoMountPoint) &&
                                    string.Compare(currentTemplate.TemplateSettings.GeoMountPoint, GeoMountPoint, true) != 0)
                {
                    string message = string.Format(GetErrorMessage("WorkspaceSetCloningTemplate_GeoMountPointMismatch"), GeoMountPoint);
                    view.ShowErrorMessage(string.Empty, message, true);
                    view.AllowCreate = false;
                    validTemplate = false;
                }
            }

            return validTemplate;
        }

        /// <summary>
        /// A null or empty option list counts as valid. Options with errors block Create only while
        /// they are selected.
        /// </summary>
        private bool ValidateCloneOptions()
        {
            if (view.CloningOptions != null && view.CloningOptions.Count > 0)
            {
                foreach (CloningOptionUIObject cloneOption in view.CloningOptions)
                {
                    if (cloneOption != null && cloneOption.Selected && cloneOption.HasErrors)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void ValidateDescription()
        {
            // Only shows the error text. It sets no invalid flag, so an invalid description does
            // not disable Create.
            WSBResponse descriptionCheck = CurrentUser.ValidateWorkspaceDescription(view.NewExchangeDescription);
            
            if (!string.IsNullOrEmpty(descriptionCheck.ErrorCode))
            {
                view.ShowExchangeDescriptionErrorMessage(ILResources.GetString(descriptionCheck.ErrorCode));
            }
        }

        private void ValidateWorkspaceName()
        {
            // Sets InvalidExchangeName, which AllowCreate reads, so a rejected name disables
            // Create until it is validated again.
            WSBResponse nameCheck = CurrentUser.ValidateWorkspaceName(view.NewExchangeName);

            if (!string.IsNullOrEmpty(nameCheck.ErrorCode))
            {
                view.ShowExchangeNameErrorMessage(ILResources.GetString(nameCheck.ErrorCode));
                view.InvalidExchangeName = true;
            }
            else
            {
                view.InvalidExchangeName = false;
            }
        }

        private void ValidateHostName()
        {
            WSBResponse descriptionCheck = CurrentUser.ValidateHostName(view.ExchangeHostName);

            // An empty host name is accepted. The error shows only for a non-empty value that
            // fails the check; the view's ShowHostNameErrorMessage then sets the InvalidHostName
            // flag read in AllowCreate.
            if (!string.IsNullOrEmpty(descriptionCheck.ErrorCode) && !string.IsNullOrEmpty( view.ExchangeHostName))
            {
                view.ShowHostNameErrorMessage(ILResources.GetString(descriptionCheck.ErrorCode));
            }
        }

        /// <summary>
        /// Rebuilds the option list before choosing the template. When there are no options or no
        /// source template, SelectedTemplate becomes null, and AllowCreate then disables Create.
        /// </summary>
        private void ProcessExchangeSelectionChange()
        {
            IWorkspace exchange = findBusinessObject(view.CurrentExchange) as IWorkspace;

            if (exchange != null)
            {                
                UpdateExchangeCloningOptions();

                IWorkspaceCloningOptions cloneOptions = exchange.GetApplicableCloningOptions();
                if (cloneOptions == null || cloneOptions.SourceTemplate == null)
                {
                    view.SelectedTemplate = null;
                }
                else
                {
                    view.SelectedTemplate = findUIObject(cloneOptions.SourceTemplate) as UIWorkspaceTemplateItem;
                }
                AllowCreate();
            }
        }

        /// <summary>
        /// Replaces the view's whole option list with fresh UI objects built from the current
        /// exchange's applicable options. It is called both on selection and when cloning options
        /// are reported dirty.
        /// </summary>
        private void UpdateExchangeCloningOptions()
        {
            IWorkspaceCloningOptions options = (findBusinessObject(view.CurrentExchange) as IWorkspace).GetApplicableCloningOptions();
            List<CloningOptionUIObject> uiOptionsSelection = new List<CloningOptionUIObject>();
            WorkspaceCloningOption[] copyOptions = options.GetCloningOptions();
            if (copyOptions != null && copyOptions.Length > 0)
            {
                foreach (WorkspaceCloningOption option in copyOptions)
                {
                    // The display text comes from a resource key built from the enum name. For
                    // example, option type Foo reads "WorkspaceCloningOptionType_Foo".
                    string optionText = ILResources.GetString("WorkspaceCloningOptionType_" + option.CloningOptionType.ToString());
                    // Partial options are marked as one-of-many, which is passed to the UI object
                    // as isOneOfMany.
                    bool isOneOfMany = (option.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Partial);
                    CloningOptionUIObject optionUIObject = new CloningOptionUIObject(optionText, isOneOfMany, option.CloningOptionType, option.CloneOptionsSelection, option.IsEditable,
                                                            option.IsApplicable, option.HasError, GetErrorMessage(option.ErrorCode));
                    // Each new UI object reports its changes back here, so that ticking an option
                    // writes to the business object.
                    optionUIObject.PropertyChanged +=new PropertyChangedEventHandler(OnCloneOptionPropertyChanged);
                    uiOptionsSelection.Add(optionUIObject);
                }                
            }
            view.CloningOptions = uiOptionsSelection; 

        }

        /// <summary>
        /// Writes a ticked or unticked option back to the exchange's cloning options. Selected maps
        /// to Full and unselected maps to None, so Partial is never set from here. The handler runs
        /// for any property name, not only Selected.
        /// </summary>
        private void OnCloneOptionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            CloningOptionUIObject eventSender = sender as CloningOptionUIObject;
            IWorkspaceCloningOptions cloneOptions = (findBusinessObject(view.CurrentExchange) as IWorkspace).GetApplicableCloningOptions();
            WorkspaceCloningOptionSelectionType selectionType = eventSender.Selected ? WorkspaceCloningOptionSelectionType.Full : WorkspaceCloningOptionSelectionType.None;
            // isUpdating guards the write, so PropertyChanged events raised during
            // SetCloningOption are ignored.
            isUpdating = true;
            cloneOptions.SetCloningOption(eventSender.OptionType, selectionType);
            isUpdating = false;
            AllowCreate();

        }

        /// <summary>
        /// Reacts only when the dirty list contains a cloning options object. The rebuild then
        /// reads the current exchange's options, not the dirty object itself. It runs once for each
        /// such object in the list, and isUpdating mutes the option events raised during the
        /// rebuild.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<Lanvivio.Common.BusinessObject.Interface.IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
            {
                return;
            }
            isUpdating = true;
            foreach (IBusinessObject bizObject in bizObjectList)
            {
                if (bizObject != null)
                {
                    if (bizObject is Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig.IWorkspaceCloningOptions)
                    {
                        UpdateExchangeCloningOptions();
                    }
                }
            }
            isUpdating = false;
        }

        /// <summary>
        /// Forwards the shared request straight to the view, which creates the wizard view itself.
        /// </summary>
        private void OnCreateCopyExchangeWizardView(object sender, EventArgs args)
        {
            view.CreateCopyExchangeWizardView();
        }

        #endregion
    }
}
