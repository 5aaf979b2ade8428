/*
 * Runs the create-workspace dialog. When the CommonData singleton raises its launch event, the
 * presenter loads templates into the view and shows it. If the user submits, it creates the
 * workspace through the current user and raises the begin-open event with the result. While the
 * dialog is open, the view's ProcessAction event routes workspace-name and host-name checks to the
 * current user, and returned error codes become localized messages. The CommonData singleton and
 * the base presenter's CurrentUser are the state it shares.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public class CreateWorkspacePresenter : WorkspacePresenter
    {
        /// <summary>
        /// The same object passed to the base constructor, kept here with its create-specific type.
        /// </summary>
        private ICreateWorkspaceView view;

        public CreateWorkspacePresenter(ICreateWorkspaceView view)
            : base(view)
        {
            this.view = view;

            // Subscribes to the singleton's launch event; nothing in this class detaches the
            // handler.
            CommonData.Instance().LaunchWorkspaceCreationView += new EventHandler<EventArgs>(OnLaunchWorkspaceCreationView);
            view.ProcessAction += new EventHandler<EventArgs>(OnProcessAction);
        }

        void OnProcessAction(object sender, EventArgs e)
        {
            // CurrentAction is read when the event fires; any other action value does nothing.
            switch (view.CurrentAction)
            {
                case CreateExchangeAction.ValidateExchangeName:
                    ValidateWorkspaceName();
                    break;
                case CreateExchangeAction.ValidateHostName:
                    ValidateHostName();
                    break;
            }
        }

        #region ILS-8026
        /// <summary>
        /// Validate workspace name.
        /// </summary>
        private void ValidateWorkspaceName()
        {
            // A non-empty ErrorCode means the name failed, and the code doubles as the resource
            // key for the localized message.
            var validateResponse = base.CurrentUser.ValidateWorkspaceName(view.WorkspaceName);

            if (!string.IsNullOrEmpty(validateResponse.ErrorCode))
            {
                string errorMessage = ILResources.GetString(validateResponse.ErrorCode);
                view.ShowExchangeNameErrorMessage(errorMessage);
                // Create stays disabled until a later name validation returns no error code.
                view.AllowCreate = false;
            }
            else 
            {
                view.AllowCreate = true;    
            }
        }

        #endregion

        #region ILS-10970
        /// <summary>
        /// Validate host name.
        /// </summary>
        private void ValidateHostName()
        {
            // Unlike name validation, a host-name error only shows a message and leaves
            // AllowCreate unchanged.
            var validateResponse = CurrentUser.ValidateHostName(view.HostName);

            if (!string.IsNullOrEmpty(validateResponse.ErrorCode))
            {
                string errorMessage = ILResources.GetString(validateResponse.ErrorCode);
                view.ShowHostNameErrorMessage(errorMessage);
            }
        }
        #endregion

       void OnLaunchWorkspaceCreationView(object sender, EventArgs e)
        {
            // Templates are refreshed on every launch, before the view is shown.
            Initialize();

            bool isSubmitted = view.ShowCreateWorkspaceView();
            

            if (isSubmitted && CurrentUser != null)
            {
                IWorkspace _currentWsp = null;
                try
                {
                    // The submit event is tracked before creation is attempted, so it is recorded
                    // even when CreateWorkspace throws.
                    CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.UserAction, new Dictionary<string, object>() {
                        {"Action", "Create Exchange Submit"},
                        {"Feature", "Create Exchange"},
                        {"Template ID", view.TemplateID}
                    });
                    _currentWsp = CurrentUser.CreateWorkspace(view.TemplateID, view.WorkspaceName, view.HostName, view.Description, view.CUSIPnumber);
                    CurrentUser.TrackAnalytics(AnalyticsEventType_DALVIRIA.UserAction, new Dictionary<string, object>() {
                        {"Feature", "Create Exchange"},
                        {"Template ID", view.TemplateID},
                        {"Exchange ID", _currentWsp.WorkSpaceID},
                        {"Result", "Success"}
                    });
                }
                catch (CreateWorkspaceException ex)
                {
                    // A creation failure is shown to the user, and the method returns before
                    // anything is opened.
                    view.ShowErrorMessage(ex.Message);
                    return;
                }
                catch (UserCancelledException wse)
                {
                    // A user cancellation is only logged at INFO level and is not shown; other
                    // exception types are not caught here.
                    ILCLogging.HandleLogging(wse.Message, LogMessageType.INFO);
                    return;
                }

                // Opening happens only when CreateWorkspace returned a workspace.
                if (_currentWsp != null)
                {
                    // The asset location is set before begin-open is raised, so handlers get the
                    // workspace after this call.
                    _currentWsp.SetAssetLocation();
                    CommonData.Instance().RaiseBeginOpenWorkspace(this, new WorkspaceEventArgs(_currentWsp));

                }

            }

        }

        private void Initialize()
        {
            // Without a current user the view still receives an empty list rather than null.
            if (CurrentUser != null)          
            {
                //Initialize Workspace Templates list
                var workspaceTemplates = CurrentUser.RefreshTemplateList();

                view.WorkspaceTemplates = GetUIWorkspaceTemplateItems(workspaceTemplates);
            }
            else
            {
                view.WorkspaceTemplates = new List<UIWorkspaceTemplateItem>();
            }
        }

        protected List<UIWorkspaceTemplateItem> GetUIWorkspaceTemplateItems(ICollection<IWorkspaceTemplate> workspaceTemplates)
        {
            // Null or empty input yields a new empty list, never null.
            if (workspaceTemplates == null || workspaceTemplates.Count < 1)
            {
                return new List<UIWorkspaceTemplateItem>();
            }

            var list = new List<UIWorkspaceTemplateItem>();
            //ILS-9389:Workspace Template does not diaplay translated value in Create Exchange dialog
            foreach (IWorkspaceTemplate workspaceTemplate in workspaceTemplates)
            {
                // Null entries are skipped, so three templates with one null produce two items.
                if (workspaceTemplate != null)
                {
                    var item = new UIWorkspaceTemplateItem(workspaceTemplate.DisplayName,
                        workspaceTemplate.BusinessGroup, workspaceTemplate.WorkspaceTemplateId, workspaceTemplate.Organization, workspaceTemplate.Host, workspaceTemplate.IsCusipEnabled);
                    // For each template, unbind runs before bind, and then the item is added.
                    unbind(workspaceTemplate);
                    bind(item, workspaceTemplate);
                    list.Add(item);
                }
            }

            return list;
        }
    }
}
