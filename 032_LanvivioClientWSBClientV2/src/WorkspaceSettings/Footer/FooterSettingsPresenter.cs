/*
 * Connects the footer settings view to the footer data object of the current workspace. The
 * constructor subscribes to the shared CommonData load and preview-creation events and to the
 * view's ProcessAction event. On load, it fetches the workspace's footer data, clears the view's
 * dynamic controls and pushes the image and text data back into the view. While that push runs,
 * isLoading mutes ProcessAction. Each later user edit arrives as ProcessAction carrying
 * CurrentAction. The matching handler passes the view's current value and slot number to the
 * footer data and shows an error when the response is a failure.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public class FooterSettingsPresenter : WorkspacePresenter
    {
        /// <summary>
        /// The view being driven; it is also the source of the current value and slot number that
        /// every Process method reads.
        /// </summary>
        IFooterSettingsView footerView;
        /// <summary>
        /// Null until a workspace with footer data is loaded or a dirty footer object arrives;
        /// every update handler returns early while it is null.
        /// </summary>
        IFooterData currentFooterData = null;
        IFooterPreview footerPreview = null;

        /// <summary>
        /// True only while UpdateFooterDataToView pushes data into the view, so any ProcessAction
        /// raised by that push is ignored rather than written back to the footer data.
        /// </summary>
        bool isLoading = false;

        public FooterSettingsPresenter(IFooterSettingsView footerView)
            : base(footerView)
        {
            CommonData.Instance().LoadFooterSettings += OnLoadFooterSettings;

            footerView.ProcessAction += OnFooterViewProcessAction;

            // Each CreateFooterPreview event builds a fresh FooterPreview and replaces any earlier
            // one held in footerPreview.
            CommonData.Instance().CreateFooterPreview += OnCreateFooterPreview;

            this.footerView = footerView;
        }

        private void OnCreateFooterPreview(object sender, EventArgs e)
        {
            footerPreview = new FooterPreview();
        }

        private void OnFooterViewProcessAction(object sender, EventArgs e)
        {
            //do not validate and update values because Loading data causes ProcessAction event to be raised
            if (isLoading)
                return;

            // CurrentAction was set by the view just before it raised ProcessAction. FooterPreview
            // does not touch the footer data; it only raises the shared RequestFooterPreview
            // request. None and any other value are ignored.
            switch (footerView.CurrentAction)
            {
                case FooterSettingsAction.ImagePathChange:
                    ProcessImagePathChange();
                    break;
                case FooterSettingsAction.ImageUrlChange:
                    ProcessImageUrlChange();
                    break;
                case FooterSettingsAction.FooterTextChange:
                    ProcessFooterTextChange();
                    break;
                case FooterSettingsAction.FooterTextUrlChange:
                    ProcessFooterTextUrlChange();
                    break;
                case FooterSettingsAction.FooterPreview:
                    CommonData.Instance().RequestFooterPreview(this, EventArgs.Empty);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only failures are reported; the title is empty and the text comes from the base class
        /// lookup of the response's error code.
        /// </summary>
        private void ProcessWSBResponse(WSBResponse response)
        {
            if (response.MainResponse == Response.Failure)
            {
                footerView.ShowErrorMessage(string.Empty, GetErrorMessage(response.ErrorCode));
            }
        }

        private void ProcessImagePathChange()
        {
            if (currentFooterData == null)
                return;

            // Updates the image at the slot of the view's current image control, then rechecks the
            // preview button, because the view enables it only when some image has a path or some
            // text is non-empty.
            WSBResponse response = currentFooterData.UpdateImage(footerView.CurrentImagePath, footerView.CurrentImageNo);
            ProcessWSBResponse(response);
            footerView.EnableFooterPreview();
        }

        private void ProcessImageUrlChange()
        {
            if (currentFooterData == null)
                return;

            // URL changes do not recheck the preview button, since the view's check ignores URLs.
            WSBResponse response = currentFooterData.UpdateImageURL(footerView.CurrentImageURL, footerView.CurrentImageNo);
            ProcessWSBResponse(response);
        }

        private void ProcessFooterTextChange()
        {
            if (currentFooterData == null)
                return;

            // A text change can make the preview valid or invalid, so the preview button is
            // rechecked after the update.
            WSBResponse response = currentFooterData.UpdateText(footerView.CurrentFooterText, footerView.CurrentFooterTextNo);
            ProcessWSBResponse(response);
            footerView.EnableFooterPreview();
        }

        private void ProcessFooterTextUrlChange()
        {
            if (currentFooterData == null)
                return;

            // Like image URLs, a text URL change leaves the preview button as it is.
            WSBResponse response = currentFooterData.UpdateTextURL(footerView.CurrentFooterTextURL, footerView.CurrentFooterTextNo);
            ProcessWSBResponse(response);
        }

        /// <summary>
        /// Handler for the shared load event. If there is no current workspace or it returns no
        /// footer data, nothing changes and the previous data and controls stay.
        /// </summary>
        private void OnLoadFooterSettings(object sender, EventArgs e)
        {
            if (CommonData.Instance().CurrentWorkspace != null)
            {
                currentFooterData = CommonData.Instance().CurrentWorkspace.GetFooterData();
                
                if (currentFooterData != null)
                {
                    // Clearing first resets the view's slot counters, so the setters below number
                    // the new controls from 1 instead of appending after old ones.
                    footerView.ClearFooterSettingControls();

                    UpdateFooterDataToView();

                    // Runs after the controls are rebuilt so the check sees the loaded values.
                    footerView.EnableFooterPreview();
                }
            }
        }

        /// <summary>
        /// Sets read-only state, then images, then text, with isLoading held true across all three.
        /// </summary>
        private void UpdateFooterDataToView()
        {
            if (currentFooterData == null)
                return;

            isLoading = true;

            //set read only
            footerView.AllowChanges = currentFooterData.Editable;

            // With a null or empty array the view adds one blank image control; otherwise it adds
            // one control per entry up to the last entry that has data.
            footerView.FooterImageData = currentFooterData.GetFooterImageData();

            footerView.FooterTextData = currentFooterData.GetFooterTextData();

            isLoading = false;
        }

        /// <summary>
        /// Takes a collection of changed business objects, makes each footer item the current
        /// footer data and pushes it to the view. Unlike OnLoadFooterSettings it does not call
        /// ClearFooterSettingControls or EnableFooterPreview.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
                return;

            foreach (IBusinessObject bizObject in bizObjectList)
            {
                // When several footer items are present the view is refreshed for each, and the
                // last one stays current.
                if (bizObject != null && bizObject is IFooterData)
                {
                    currentFooterData = bizObject as IFooterData;

                    UpdateFooterDataToView();
                }
            }
        }
    }
}
