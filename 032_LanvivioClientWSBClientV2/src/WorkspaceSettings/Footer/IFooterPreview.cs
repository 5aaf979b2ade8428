/*
 * Footer preview view. The caller sets the image and text footer arrays and calls
 * ShowFooterPreview. ClearFooterData clears what was set.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public interface IFooterPreview : IView
    {
        FooterImageData[] FooterImageData
        {
            set;
        }

        FooterTextData[] FooterTextData
        {
            set;
        }

        void ShowFooterPreview();

        void ClearFooterData();
    }
}
