/*
 * Declares the main window as presenters see it. Lifecycle and list events flow out of it
 * (MainLoad, AppClosing, AppClosed, MainFormDeactivate, FilterUserList), while calls flow in to
 * switch between the workspace list and a workspace, toggle side views, and open each secondary
 * view through its Create method. It also exposes the system tray, the preview pane and the
 * workspace list presenter, plus prompts that return the user's choice.
 */
namespace Lanvivio.Client.WSBClientV2
{
    using System;
    using System.Windows.Forms;
    using BaseUI;
    using Lanvivio.Client.SystemTray;
    using Lanvivio.Client.WSBClientV2.PreviewPane;
    using Lanvivio.Client.WSBClientV2.WorkspaceList;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.CustomFieldsBusinessObject;

    public interface IMainView : IView
    {
        string UserFilter { get; }
        WorkspaceListViewPresenter WorkspaceListViewPresenter { get; }

        IPreviewPaneView PreviewDocView { get; set; }

        string CurrentSkin { set; }

        bool EnableMainForm { set; }

        event EventHandler<EventArgs> MainLoad;

        event EventHandler<EventArgs> FilterUserList;

        event EventHandler<FormClosingEventArgs> AppClosing;

        event EventHandler<FormClosedEventArgs> AppClosed;

        event EventHandler<EventArgs> RefreshWorkslist;

        event EventHandler<EventArgs> MainFormDeactivate;

        void ShowWorkspaceListView();

        void ShowWorkspaceView(bool showParticipants);

        void ToggleFreezeStatusView(bool flag);

        void ToggleFileSystemView();

        void ShowOrHideOfflineModeView();

        void HideOfflineModeView();

        /// <summary>
        /// The closing handlers are public members of the contract, so code holding only an
        /// IMainView can call them directly.
        /// </summary>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e);

        void MainForm_FormClosed(object sender, FormClosedEventArgs e);

        void OnReLogin(object sender, EventArgs e);

        void ShowWSBClient();

        bool PromptInQueue(IWorkspace workspace);

        void ShowDistributions();

        void CreateWorkspaceBrowser();

        void CreatePermissionsView();

        void ShowPMSettings();

        void CreateLinkedFolderView();

        void CreateGroupPermissionsView(ClientCommon.WorkspaceGroupArgs args);

        void CreateCustomFieldsView();

        void CreateImportContentMetadataView();

        void CreateListViewOptionsView();

        void CreateWorkspaceCreationView();

        void CreateCloseExchangeView();

        void CreateApplyCustomFieldsView();

        void CopyDocWizard();

        void CreateUnProtectedItemsView();

        void CreateCustomFieldPermissionsView();

        void CreateCloneExchangeView();

        void CreateUploadComparisonView();

        void CreateWorkspaceSettingsView();

        void CreateImportDocMetadataView();

        void CreateEditGroupMemberView();
        /// <summary>
        /// Returns the user's choice and, through the out parameter, the state of the do-not-show
        /// option. ShowConfirmationMessage below takes several button captions instead of one.
        /// </summary>
        bool ShowWarningMessage(string errorMessage, string donotShowOptionText, out bool donotShowOptionValue, string buttonOkText);

        bool ShowConfirmationMessage(string errorMessage, string donotShowOptionText, out bool donotShowOptionValue,string[] buttonsText);

        void CloseAllOpenForms();

        event EventHandler<EventArgs> SwitchViewMode;

        IWSBSystemTrayView SystemTray { get; }

        void CreateImportCustomFieldsView();

        void ShowSessionInactivityView();
    }
}
