/*
 * Connects the footer preview view to the shared CommonData singleton, subscribing to its
 * ShowFooterPreview event on construction and unsubscribing in RemoveHandlers. When the event
 * fires, it reads the current workspace's footer data, clears the view, passes images and then
 * text, and shows the view modally.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities.Exceptions;
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    /// <summary>
    /// Class to handle FooterPreview show event.
    /// </summary>
    public class FooterPreviewPresenter : BasePresenter
    {
        private IFooterPreview footerView;

        /// <summary>
        /// FooterPreview constructor
        /// </summary>
        /// <param name="footerView">A view of type IFooterPreview.</param>
        public FooterPreviewPresenter(IFooterPreview footerView) :
            base((IView)footerView)
        {
            this.footerView = footerView;

            // The singleton keeps this presenter, and through it the view, reachable until
            // RemoveHandlers runs.
            CommonData.Instance().ShowFooterPreview += OnShowFooterPreview;
        }

        /// <summary>
        /// Detaches the CommonData event, for when the preview window is disposed.
        /// </summary>
        public void RemoveHandlers()
        {
            CommonData.Instance().ShowFooterPreview -= OnShowFooterPreview;
        }

        private void OnShowFooterPreview(object sender, EventArgs e)
        {
            // Only UserCancelledException is caught here; any other exception reaches whatever
            // raised the event.
            try
            {
                IWorkspace currentWorkspace = CommonData.Instance().CurrentWorkspace;
                // With no current workspace or no footer data, nothing is cleared or shown.
                if (currentWorkspace == null)
                {
                    return;
                }

                // Process the footer.
                IFooterData footerData = currentWorkspace.GetFooterData();
                if (footerData == null)
                {
                    return;
                }

                // Must come before the setters, because they append to the existing controls.
                this.footerView.ClearFooterData();

                // Images are added before text, so they appear first in the panel.
                this.footerView.FooterImageData = footerData.GetFooterImageData();
                this.footerView.FooterTextData = footerData.GetFooterTextData();

                if (this.footerView != null)
                {
                    this.footerView.ShowFooterPreview();
                }
            }
            catch (UserCancelledException ex)
            {
                // Its Ok to cancel
                ILCException.HandleException(ex);
            }
        }
    }
}
