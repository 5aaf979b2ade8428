using System;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    /// <summary>
    /// Footer editor whose images and links are chosen in their own controls; the view only
    /// reports the preview request and shows what the presenter loads.
    /// </summary>
    public interface IFooterSettingsViewV2 : IView
    {
        event EventHandler<EventArgs> ProcessAction;

        FooterSettingsAction CurrentAction { get; }

        FooterImageData[] FooterImageData { set; }

        FooterTextData[] FooterTextData { set; }

        Boolean AllowChanges { set; }

        void ShowErrorMessage(string title, string message);

        void ClearFooterSettingControls();

        void EnableFooterPreview();
    }
}
