using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBUpdater.UpdateDetails;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBUpdater.UpdatePermission
{
    /// <summary>
    ///     Interface for the Update Permission Panel.
    /// </summary>
    public interface IUpdatePermissionView : IView
    {
        #region Properties

        /// <summary>
        ///     Gets the presenter.
        /// </summary>
        UpdatePermissionPresenter Presenter { get; }

        /// <summary>
        ///     Gets the update details presenter.
        /// </summary>
        UpdateDetailsPresenter UpdateDetailsPresenter { get; }

        /// <summary>
        ///     Sets and gets the panel state.
        /// </summary>
        bool EnablePanel { set; }

        /// <summary>
        ///     Sets if the panel is disabled or still hidden.
        /// </summary>
        bool HidePanel { set; }

        /// <summary>
        ///     Sets if the workspace is an .arc workspace.
        /// </summary>
        bool ArcWorkspace { set; }

        /// <summary>
        ///     Sets if the workspace  is an secure .arc workspace.
        /// </summary>
        bool SecureArcWorkspace { set; }

        /// <summary>
        ///     Sets if the workspace is an HTML Enabled .arc workspace.
        /// </summary>
        bool HtmlEnabledArcWorkspace { set; }

        /// <summary>
        ///     Sets if the workspace is an HTML Enabled Secure .arc workspace.
        /// </summary>
        bool HtmlEnabledSecureArcWorkspace { set; }

        /// <summary>
        ///     Workspace name needs to be set for ArcWorkspace.
        /// </summary>
        string WorkspaceName { set; }

        /// <summary>
        ///     Gets if the user has permission to upload documents.
        /// </summary>
        bool HasPermission { get; }

        /// <summary>
        ///     Sets if the user is currently updating a workspace.
        /// </summary>
        bool IsUpdating { set; }     

        /// <summary>
        ///     Gets the permission group.
        /// </summary>
        KeyValuePair<string, string> PermissionGroup { get; set; }

        /// <summary>
        ///     Gets or sets if alert should be sent after an update is completed.
        /// </summary>
        bool SendAlert { get; set; }

        /// <summary>
        ///     set if DRM is enabled
        /// </summary>
        bool DRMEnabled { set; }

        /// <summary>
        ///     Gets the Permissions.
        /// </summary>
        ICollection<Permissions> JobPermissions { get; set; }

        /// <summary>
        ///     Gets or sets a flag to show pdf office conversion
        /// </summary>
        bool OfcPDFConversion { get; set; }

        /// <summary>
        ///     Gets or sets a flag to show pdf image conversion
        /// </summary>
        bool ImagePDFConversion { get; set; }

        /// <summary>
        ///     Gets or sets a flag to show pdf conversion options
        /// </summary>
        bool ShowPDFConversionOptions { set; }

        /// <summary>
        ///     Gets or sets a flag to show or dont show  pdf conversion messages
        /// </summary>
        bool DonotShowConversionMessage { get; set; }

        #endregion Properties

        #region Events

        /// <summary>
        /// This is the only event on the contract. The remaining members in this region are
        /// properties or methods that the presenter reads or pushes.
        /// </summary>
        event System.EventHandler<System.EventArgs> ConvertToPdf;

        /// <summary>
        /// This is write-only, so the view cannot report it back. Whether alerts are actually
        /// requested is read through SendAlert.
        /// </summary>
        bool SendAlertEnabled { set; }

        bool OverrideAlertPreference { get; set; }

        /// <summary>
        /// Each UseDefault flag pairs with the free-text property below it: UseDefaultAlertSubject
        /// with AlertSubject, UseDefaultAlertNote with AlertNote.
        /// </summary>
        bool UseDefaultAlertSubject { get; set; }

        bool UseDefaultAlertNote { get; set; }

        string AlertSubject { get; set; }

        string AlertNote { get; set; }

        /// <summary>
        /// This is write-only: the presenter pushes the validation text for the subject field and
        /// never reads it back. AlertNoteError follows the same rule for the note.
        /// </summary>
        string AlertSubjectError { set; }
        
        string AlertNoteError { set; }       

        #endregion

        /// <summary>
        /// A single flag turns the custom field controls on or off together.
        /// </summary>
        void EnableCustomFieldControls(bool enableControls);
    }
}
