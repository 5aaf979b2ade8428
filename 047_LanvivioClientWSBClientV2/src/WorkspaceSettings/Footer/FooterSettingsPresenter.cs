using System;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using WSBRes = Lanvivio.Client.WSBClientV2.Properties.Resources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    /// <summary>
    /// Class FooterSettingsPresenter.
    /// </summary>
    public class FooterSettingsPresenterV2 : WorkspacePresenter
    {
        #region Data Members
        IFooterSettingsViewV2 footerView;
        IFooterData currentFooterData;
        IFooterPreview footerPreview;
        /// <summary>
        /// True while loaded data is pushed into the view, so that view actions raised by this are
        /// ignored.
        /// </summary>
        bool isLoading;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FooterSettingsPresenterV2"/> class.
        /// </summary>
        /// <param name="footerView">The footer view.</param>
        public FooterSettingsPresenterV2(IFooterSettingsViewV2 footerView)
            : base(footerView)
        {
            // All three subscriptions are on the shared CommonData instance.
            CommonData.Instance().LoadFooterSettings += new EventHandler<EventArgs>(OnLoadFooterSettings);
            footerView.ProcessAction += new EventHandler<EventArgs>(OnFooterViewProcessAction);
            CommonData.Instance().CreateFooterPreview += new EventHandler<EventArgs>(OnCreateFooterPreview);
            this.footerView = footerView;
        }

        /// <summary>
        /// Called when [create footer preview].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnCreateFooterPreview(object sender, EventArgs e)
        {
            // Building a FooterPreview also builds its presenter, which subscribes to
            // ShowFooterPreview. Each call adds a new window with its own subscription.
            footerPreview = new FooterPreview();
        }

        /// <summary>
        /// Called when [footer view process action].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnFooterViewProcessAction(object sender, EventArgs e)
        {
            // Actions raised while settings are being loaded are not treated as user actions.
            if (this.isLoading)
            {
                return;
            }

            switch (this.footerView.CurrentAction)
            {
                case FooterSettingsAction.FooterPreview:
                    // The request goes through CommonData, so whichever preview presenter is
                    // subscribed shows it.
                    CommonData.Instance().RequestFooterPreview(this, EventArgs.Empty);
                    break;
            };
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Rebuilds the view from the current workspace. With no workspace or no footer data, the
        /// view is left as it was.
        /// </summary>
        private void OnLoadFooterSettings(object sender, EventArgs e)
        {
            if (CommonData.Instance().CurrentWorkspace != null)
            {
                this.currentFooterData = CommonData.Instance().CurrentWorkspace.GetFooterData();
                if (this.currentFooterData != null)
                {
                    // Cleared before isLoading is set, so actions raised by clearing still reach
                    // OnFooterViewProcessAction.
                    footerView.ClearFooterSettingControls();

                    this.isLoading = true;

                    this.footerView.AllowChanges = this.currentFooterData.Editable;
                    this.footerView.FooterImageData = this.currentFooterData.GetFooterImageData();
                    this.footerView.FooterTextData = this.currentFooterData.GetFooterTextData();

                    this.isLoading = false;

                    // Preview is offered only once data has been loaded into the view.
                    footerView.EnableFooterPreview();
                }
            }
        }
        #endregion

        #region Business Logic
        /// <summary>
        /// Fires when the footer text changes
        /// </summary>
        /// <param name="orderNumber">The order number.</param>
        /// <param name="textId">The text id.</param>
        /// <param name="text">The text.</param>
        public void FooterTextChange(int orderNumber, long textId, string text)
        {
            // Changes made before any footer data is loaded are dropped.
            if (this.currentFooterData == null)
            {
                return;
            }

            // The text is stored by order number.
            WSBResponse response = this.currentFooterData.UpdateText(text, orderNumber);
            if (response.MainResponse == Response.Failure)
            {
                // On failure the error is shown, and the change is not retried.
                footerView.ShowErrorMessage(string.Empty, this.GetErrorMessage(response.ErrorCode));
            }

            // Preview is enabled after every change, whether it failed or not.
            footerView.EnableFooterPreview();
        }

        /// <summary>
        /// Fires when the footer text url Changes
        /// </summary>
        /// <param name="orderNumber">The order number.</param>
        /// <param name="textId">The text id.</param>
        /// <param name="url">The URL.</param>
        public void FooterTextURLChange(int orderNumber, long textId, string url)
        {
            if (this.currentFooterData == null)
            {
                return;
            }

            // The URL is stored by order number.
            WSBResponse response = this.currentFooterData.UpdateTextURL(url, orderNumber);
            if (response.MainResponse == Response.Failure)
            {
                footerView.ShowErrorMessage(string.Empty, this.GetErrorMessage(response.ErrorCode));
            }

            footerView.EnableFooterPreview();
        }

        /// <summary>
        /// Fires when the footer image url changes
        /// </summary>
        /// <param name="orderNumber">The order number.</param>
        /// <param name="textId">The text id.</param>
        /// <param name="url">The URL.</param>
        public void FooterImageURLChange(int orderNumber, long textId, string url)
        {
            if (this.currentFooterData == null)
            {
                return;
            }

            // The URL is stored by order number.
            WSBResponse response = this.currentFooterData.UpdateImageURL(url, orderNumber);
            if (response.MainResponse == Response.Failure)
            {
                footerView.ShowErrorMessage(string.Empty, this.GetErrorMessage(response.ErrorCode));
            }

            footerView.EnableFooterPreview();
        }

        /// <summary>
        /// Fires when the footer image changes
        /// </summary>
        /// <param name="orderNumber">The order number.</param>
        /// <param name="imageId">The image id.</param>
        /// <param name="imagePath">The image path.</param>
        public void FooterImageChange(int orderNumber, long imageId, string imagePath)
        {
            if (this.currentFooterData == null)
            {
                return;
            }

            // The image is passed by path and stored by order number.
            WSBResponse response = this.currentFooterData.UpdateImage(imagePath, orderNumber);
            if (response.MainResponse == Response.Failure)
            {
                footerView.ShowErrorMessage(string.Empty, this.GetErrorMessage(response.ErrorCode));
            }

            // Preview is enabled after every change, whether it failed or not.
            footerView.EnableFooterPreview();
        }
        #endregion
    }
}
