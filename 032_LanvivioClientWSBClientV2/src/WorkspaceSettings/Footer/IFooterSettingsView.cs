/*
 * Footer settings editor. Each edit raises a data-less ProcessAction, and CurrentAction tells
 * whether an image or text changed or a preview is wanted. The Current* getters give the edited
 * value and its slot number. AllowChanges can block edits.
 */
using System;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    /// <summary>
    /// None is declared last and so has the value 5, which makes a default FooterSettingsAction
    /// equal to ImagePathChange, which is 0.
    /// </summary>
    public enum FooterSettingsAction
    {
        ImagePathChange,
        ImageUrlChange,
        FooterTextChange,
        FooterTextUrlChange,
        FooterPreview,
        None
    }

    public interface IFooterSettingsView : IView
    {
        String CurrentImagePath { get; }
        String CurrentImageURL { get; }
        Int32 CurrentImageNo { get; }

        String CurrentFooterText { get; }
        String CurrentFooterTextURL { get; }
        Int32 CurrentFooterTextNo { get; }

        event EventHandler<EventArgs> ProcessAction;

        FooterSettingsAction CurrentAction { get; }

        FooterImageData[] FooterImageData
        {
            set;
        }

        FooterTextData[] FooterTextData
        {
            set;
        }

        /// <summary>
        /// To disable user changes. when laoding saved settings.
        /// </summary>
        Boolean AllowChanges { set; }


        void ShowErrorMessage(string title, string message);

        void ClearFooterSettingControls();

        void EnableFooterPreview();
    }

}
