using System;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash
{
    /// <summary>
    /// Values of CurrentAction raised through ProcessAction.
    /// </summary>
    public enum SplashSettingsAction
    {
        SplashTypeChange,
        ImagePathChange,
        ImageUrlChange,
        PrivateNoteChange,
        PublicNoteChange,
        SplashButtonTypeChange,
        PreviewTypeChange,    
        ShowPreview,
        TestUrl,
        UnKnown
    }

    /// <summary>
    /// Picks whether the preview shows the private note or the public note.
    /// </summary>
    public enum PreviewType
    {
        Private,
        Public
    }

    /// <summary>
    /// Editor for the splash screen shown when a workspace opens.
    /// </summary>
    public interface ISplashSettingsView : IView
    {
        String ImagePath { get;set;}
        String ImageURL { get; set;}

        SplashOptionsType ExchangeSplashType { get; set; }

        SplashButtonType ExchangeSplashButtonType { get; set; }

        PreviewType ExchangePreviewType { get; set; }

        String PrivateTextNote { get; set; }
        String PublicTextNote { get; set; }

        /// <summary>
        /// To hide the public splash note in case of X5.1
        /// </summary>
        Boolean HidePublicNote { set; }

        event EventHandler<EventArgs> ProcessAction;

        SplashSettingsAction CurrentAction { get; }

        /// <summary>
        /// To disable user changes. when loading saved settings.
        /// </summary>
        Boolean AllowChanges { set;}

        void ShowErrorMessage(string title, string message);

        /// <summary>
        /// Show preview of splash if user wants to see.
        /// </summary>
        /// <param name="wad"></param>
        /// <param name="workspaceName"></param>
        void ShowPreview(WorkspaceAgreementData wad,String workspaceName);

        void ShowPreview(WorkspaceAgreementData wad, String workspaceName,bool showControlBox,bool isAgreeButtonEnabled,bool isCancelButtonEnabled);

        /// <summary>
        /// To enable/disable the splash settings button.
        /// </summary>
        Boolean EnableSplashSettings { set;}


        /// <summary>
        /// EnableSplashSettings toggles the settings button. This property toggles the editing
        /// controls themselves.
        /// </summary>
        Boolean EnableSplashControls { set; }
    }

}
