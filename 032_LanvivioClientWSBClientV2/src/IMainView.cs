using System;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.SystemTray;
using Lanvivio.Client.WSBClientV2.PreviewPane;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBClientV2
{
    /// <summary>
    /// Interface IMainView
    /// </summary>
    /// <seealso cref="Lanvivio.Client.BaseUI.IView" />
    public interface IMainView : IView
    {
        /// <summary>
        /// Gets the workspace list view presenter.
        /// </summary>
        /// <value>The workspace list view presenter.</value>
        WorkspaceListViewPresenter WorkspaceListViewPresenter { get; }

        /// <summary>
        /// Gets or sets preview doc view
        /// </summary>
        IPreviewPaneView PreviewDocView { get; set; }

        /// <summary>
        /// Sets the current skin.
        /// </summary>
        /// <value>The current skin.</value>
        string CurrentSkin { set; }

        /// <summary>
        /// Enables the main form.
        /// </summary>
        /// <value><c>true</c> if [enable main form]; otherwise, <c>false</c>.</value>
        bool EnableMainForm { set; }

        /// <summary>
        /// Gets the SystemTray.
        /// </summary>
        /// <value>The system tray.</value>
        IWSBSystemTrayView SystemTray { get; }

        /// <summary>
        /// Occurs when [main load].
        /// </summary>
        event EventHandler<EventArgs> MainLoad;

        /// <summary>
        /// Occurs when [application closing].
        /// </summary>
        event EventHandler<FormClosingEventArgs> AppClosing;

        /// <summary>
        /// Occurs when [application closed].
        /// </summary>
        event EventHandler<FormClosedEventArgs> AppClosed;

        /// <summary>
        /// Occurs when [refresh workslist].
        /// </summary>
        event EventHandler<EventArgs> RefreshWorkslist;

        /// <summary>
        /// Occurs when [main form deactivate].
        /// </summary>
        event EventHandler<EventArgs> MainFormDeactivate;

        /// <summary>
        /// Shows the workspace list view.
        /// </summary>
        void ShowWorkspaceListView();

        /// <summary>
        /// Shows the workspace view.
        /// </summary>
        void ShowWorkspaceView(bool showParticipants);

        /// <summary>
        /// Toggles the freeze status view.
        /// </summary>
        void ToggleFreezeStatusView(bool flag);

        /// <summary>
        /// Toggles the file system view.
        /// </summary>
        void ToggleFileSystemView();

        /// <summary>
        /// Shows the or hide offline mode view.
        /// </summary>
        void ShowOrHideOfflineModeView();

        /// <summary>
        /// Hides the offline mode view.
        /// </summary>
        void HideOfflineModeView();

        /// <summary>
        /// Handles the FormClosing event of the MainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e);

        /// <summary>
        /// Handles the FormClosed event of the MainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        void MainForm_FormClosed(object sender, FormClosedEventArgs e);

        /// <summary>
        /// Called when [re login].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void OnReLogin(object sender, EventArgs e);

        /// <summary>
        /// Shows the WSB client.
        /// </summary>
        void ShowWSBClient();

        /// <summary>
        /// Displaying workspace from distribution is already in queue.
        /// </summary>
        /// <param name="workspace">Workspace from distribution</param>
        /// <returns>True if promp is displayed, else False</returns>
        bool PromptInQueue(IWorkspace workspace);

        /// <summary>
        /// Shows the distributions.
        /// </summary>
        void ShowDistributions();

        /// <summary>
        /// Creates the workspace browser.
        /// </summary>
        void CreateWorkspaceBrowser();

        /// <summary>
        /// Creates the permissions view.
        /// </summary>
        void CreatePermissionsView();

        /// <summary>
        /// show pmanager settings.
        /// </summary>
        void ShowPMSettings();

        /// <summary>
        /// Creates the linked folder view.
        /// </summary>
        void CreateLinkedFolderView();

        /// <summary>
        /// Creates the group permissions view.
        /// </summary>
        void CreateGroupPermissionsView();

        /// <summary>
        /// Creates the custom fields view.
        /// </summary>
        void CreateCustomFieldsView();

        /// <summary>
        /// Creates the import content metadata view.
        /// </summary>
        void CreateImportContentMetadataView();

        /// <summary>
        /// Creates the list view options view.
        /// </summary>
        void CreateListViewOptionsView();

        /// <summary>
        /// Creates the workspace creation view.
        /// </summary>
        void CreateWorkspaceCreationView();

        /// <summary>
        /// Creates the apply custom fields view.
        /// </summary>
        void CreateApplyCustomFieldsView();

        /// <summary>
        /// Opens copy docs wizard view.
        /// </summary>
        void CopyDocWizard();

        /// <summary>
        /// Opens un protected itmes view.
        /// </summary>
        void CreateUnProtectedItemsView();

        /// <summary>
        /// Creates the custom field permissions view, in the same manner as the other Create...View
        /// members.
        /// </summary>
        void CreateCustomFieldPermissionsView();

        /// <summary>
        /// Creates the exchange requests view.
        /// </summary>
        void CreateCloneExchangeView();

        /// <summary>
        /// Creates the comparsion of local device and Lanvivio documents/exchange
        /// </summary>
        void CreateUploadComparisonView();

        /// <summary>
        /// Creates the workspace settings.
        /// </summary>
        void CreateWorkspaceSettingsView();

        /// <summary>
        /// Creates the import doc meta data.
        /// </summary>
        void CreateImportDocMetadataView();

        /// <summary>
        /// Creates the EditGroupMember WSB window
        /// </summary>
        void CreateEditGroupMemberView();

        /// <summary>
        /// Shows a warning with a single button captioned buttonOkText and a do-not-show-again
        /// option labelled donotShowOptionText. Because donotShowOptionValue is an out parameter,
        /// every implementation must assign it on every return path, including early returns. It
        /// passes the user's choice for that option back to the caller. Callers must pass captions
        /// already localised, since the view is given plain strings.
        /// </summary>
        bool ShowWarningMessage(string errorMessage, string donotShowOptionText, out bool donotShowOptionValue, string buttonOkText);

        /// <summary>
        /// Confirmation counterpart of ShowWarningMessage: buttonsText carries the button captions,
        /// and the do-not-show-again choice comes back through donotShowOptionValue as it does
        /// there. Only a true or false result is returned, so however many captions are passed, a
        /// caller can tell apart at most two outcomes. Callers and implementations must therefore
        /// agree on which caption maps to true. An empty or null buttonsText array is not handled
        /// by anything in this contract and is left to the implementing view.
        /// </summary>
        bool ShowConfirmationMessage(string errorMessage, string donotShowOptionText, out bool donotShowOptionValue, string[] buttonsText);

        /// <summary>
        /// Closes all open forms.
        /// </summary>
        void CloseAllOpenForms();

        /// <summary>
        /// Occurs when [switch view mode].
        /// </summary>
        event EventHandler<EventArgs> SwitchViewMode;

        /// <summary>
        /// Gets current user filter
        /// </summary>
        /// <value>
        /// Current user filter.
        /// </value>
        string UserFilter { get;}

        /// <summary>
        /// Filter user list
        /// </summary>
        event EventHandler<EventArgs> FilterUserList;

        /// <summary>
        /// Creates the import custom fields view.
        /// </summary>
        void CreateImportCustomFieldsView();
    }
}
