/*
 * Presenter that links a splash settings view to the splash data of the current workspace. Data is
 * loaded only when the shared CommonData raises LoadSplashSettings or when a dirty-object
 * notification carries an ISplashData. In either case the data is copied into the view while
 * isLoading is set. Each action raised by the view is routed to one update call on the cached
 * data, and its WSBResponse is checked for failure. Preview and URL testing read the view, the
 * cached data and the cached image bytes without sending any update.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Management;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;

using Lanvivio.Client.ClientCommon;

using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.SharePointCommunicator;

using DevExpress.XtraEditors;

using Aspose.Cells;
using System.Diagnostics;


namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash
{
    public class SplashSettingsPresenter : WorkspacePresenter
    {
        private ISplashSettingsView splashView;

        /// <summary>
        /// Null until a load succeeds; every update method returns early while it is null, so edits
        /// made in the view before loading are dropped.
        /// </summary>
        private ISplashData currentSplashData;
        /// <summary>
        /// Image bytes cached at load time and used only for the preview; ProcessImagePathChange
        /// does not refresh them, so the preview keeps the last loaded image until the data is
        /// reloaded.
        /// </summary>
        private byte[] currentSplashImage;
        /// <summary>
        /// OnSplashViewProcessAction ignores every action while this is true, so actions raised
        /// while UpdateSplashDataToView fills the view are not sent back as updates.
        /// </summary>
        private bool isLoading;

        public SplashSettingsPresenter(ISplashSettingsView splashView)
            : base(splashView)
        {

            this.splashView = splashView;

            // The constructor loads nothing itself; the view is filled only when one of these
            // subscribed events fires.
            CommonData.Instance().LoadSplashSettings += new EventHandler<EventArgs>(this.OnLoadSplashSettings);

            splashView.ProcessAction += new EventHandler<EventArgs>(this.OnSplashViewProcessAction);

            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(this.OnDirtyObject);

        }

        #region --------------------- Event Handler ----------------------------

        private void OnSplashViewProcessAction(Object sender, EventArgs e)
        {
            if (isLoading)
                return;

            // The action is read from the view's CurrentAction property rather than from the event
            // arguments, so the view must set it before raising ProcessAction.
            switch (splashView.CurrentAction)
            {
                case SplashSettingsAction.SplashTypeChange:
                    ProcessSplashTypeChange();
                    break;
                case SplashSettingsAction.ImagePathChange:
                    ProcessImagePathChange();
                    break;
                case SplashSettingsAction.ImageUrlChange:
                    ProcessImageUrlChange();
                    break;
                case SplashSettingsAction.PrivateNoteChange:
                    ProcessPrivateNoteChange();
                    break;
                case SplashSettingsAction.PublicNoteChange:
                    ProcessPublicNoteChange();
                    break;
                case SplashSettingsAction.SplashButtonTypeChange:
                    ProcessSplashButtonTypeChange();
                    break;
                case SplashSettingsAction.PreviewTypeChange:
                    ProcessPreviewTypeChange();
                    break;
                case SplashSettingsAction.ShowPreview:
                    ProcessShowPreview();
                    break;
                case SplashSettingsAction.TestUrl:
                    ProcessTestUrl();
                    break;
                default:
                    return;
            }
        }


        /// <summary>
        /// Process WSB response values for catch and display errors
        /// </summary>
        /// <param name="response">Response from WSB</param>
        private void ProcessWSBResponse(WSBResponse response)
        {
            // Only Response.Failure is surfaced to the user; any other response is treated as
            // success.
            if (response.MainResponse == Response.Failure)
            {
                // The caption is empty, and the text comes from GetErrorMessage for the response's
                // error code.
                splashView.ShowErrorMessage(string.Empty, GetErrorMessage(response.ErrorCode));
            }
        }


        #endregion --------------------- Event Handler ----------------------------

        #region --------------------- Process Settings Update ------------------

        private void ProcessSplashTypeChange()
        {
            if (currentSplashData == null)
                return;

            // For example, choosing Never disables the settings before the update is sent; any
            // other option enables them, whatever the result of the update.
            if (splashView.ExchangeSplashType == SplashOptionsType.Never)
                splashView.EnableSplashSettings = false;
            else
                splashView.EnableSplashSettings = true;
            
            WSBResponse response = currentSplashData.UpdateSplashOption(splashView.ExchangeSplashType);

            ProcessWSBResponse(response);

        }

        private void ProcessImagePathChange()
        {
            if (currentSplashData == null)
                return;

            WSBResponse response = currentSplashData.UpdateImagePath(splashView.ImagePath);
            
            ProcessWSBResponse(response);

        }

        private void ProcessImageUrlChange()
        {
            if (currentSplashData == null)
                return;

            WSBResponse response = currentSplashData.UpdateImageURL(splashView.ImageURL);

            ProcessWSBResponse(response);

        }

        private void ProcessPrivateNoteChange()
        {
            if (currentSplashData == null)
                return;

            // The second argument selects the note: true here writes the private text, and false
            // in ProcessPublicNoteChange writes the public text.
            WSBResponse response = currentSplashData.UpdateSplashText(splashView.PrivateTextNote, true);
            
            ProcessWSBResponse(response);

        }

        private void ProcessPublicNoteChange()
        {
            if (currentSplashData == null)
                return;

            WSBResponse response = currentSplashData.UpdateSplashText(splashView.PublicTextNote, false);
            
            ProcessWSBResponse(response);

        }

        private void ProcessSplashButtonTypeChange()
        {
            if (currentSplashData == null)
                return;

            // The button type chosen in the view is sent as the new button title.
            WSBResponse response = currentSplashData.UpdateSplashButtonTitle(splashView.ExchangeSplashButtonType);
            
            ProcessWSBResponse(response);

        }


        #endregion -------------------- Process Settings Update ------------------


        /// <summary>
        /// This action has no effect here; the preview type is read only when ProcessShowPreview
        /// runs.
        /// </summary>
        private void ProcessPreviewTypeChange()
        { }

        /// <summary>
        /// Builds a throwaway WorkspaceAgreementData from the unsaved view values, so the preview
        /// shows what is on screen rather than what was stored.
        /// </summary>
        private void ProcessShowPreview()
        {
            // Create the splashData with the current splash data
            WorkspaceAgreementData splashData = new WorkspaceAgreementData();

            // The enum's ToString gives the button title as the member name.
            splashData.SplashButtonTitle = splashView.ExchangeSplashButtonType.ToString();

            // The private note is shown only when data is loaded, a private note is available and
            // the preview type is Private; every other case, including no loaded data, shows the
            // public note.
            if (currentSplashData != null && currentSplashData.IsPrivateNoteAvailable)
            {
                if (splashView.ExchangePreviewType == PreviewType.Private)
                    splashData.SplashText = splashView.PrivateTextNote;
                else
                    splashData.SplashText = splashView.PublicTextNote;
            }
            else
                splashData.SplashText = splashView.PublicTextNote;

            splashData.SplashUrl = splashView.ImageURL;
            splashData.SplashImage = currentSplashImage;


            // Ask the view to show the preview
            splashView.ShowPreview(splashData, CommonData.Instance().CurrentWorkspace.DisplayName, true, false, false);

        }

        private void ProcessTestUrl()
            {
            if (currentSplashData != null)
            {
                Uri splashUri;
                // The URL comes from the data's SplashImageURL, not the view. Only absolute http
                // or https URLs are opened, so a relative value such as "images/a.png" or an ftp
                // address does nothing.
                if (Uri.TryCreate(currentSplashData.SplashImageURL, UriKind.Absolute, out splashUri) &&
                    (splashUri.Scheme == Uri.UriSchemeHttp || splashUri.Scheme == Uri.UriSchemeHttps))
                    Process.Start(splashUri.AbsoluteUri);
            }

        }


        #region ---------------------------- Show Data ------------------------------

        private void OnLoadSplashSettings(Object sender, EventArgs e)
        {
            // With no current workspace nothing changes. If GetSplashData returns null, the cached
            // data becomes null, the view keeps its old values and later edits are ignored.
            if (CommonData.Instance().CurrentWorkspace != null)
            {
                currentSplashData = CommonData.Instance().CurrentWorkspace.GetSplashData();
                if (currentSplashData != null)
                    UpdateSplashDataToView();
            }
        }


        private void UpdateSplashDataToView()
        {
            if (currentSplashData == null)
                return;

            isLoading = true;

            // control enable flags
            splashView.AllowChanges = currentSplashData.Editable;
            // The public note is hidden when no private note is available, following the flag as
            // named.
            splashView.HidePublicNote = !currentSplashData.IsPrivateNoteAvailable;

            // feed data to view
            splashView.ExchangeSplashType = currentSplashData.SplashOption;
            
            // The image path field shows the stored image title, not a file path read from disk.
            splashView.ImagePath = currentSplashData.SplashImageTitle; 
            currentSplashImage = currentSplashData.SplashImage;
            splashView.ImageURL = currentSplashData.SplashImageURL;

            splashView.ExchangeSplashButtonType = currentSplashData.SplashButtonTitle;

            splashView.PublicTextNote = currentSplashData.SplashPublicText;
            splashView.PrivateTextNote = currentSplashData.SplashPrivateText;

            // validate data for control initial enable flag and preview item
            if (String.IsNullOrEmpty(splashView.ImagePath) && String.IsNullOrEmpty(splashView.ImageURL) &&
                String.IsNullOrEmpty(splashView.PublicTextNote) && String.IsNullOrEmpty(splashView.PrivateTextNote))
                splashView.EnableSplashSettings = false;
            else
                splashView.EnableSplashSettings = true;

            // The settings flag above depends on whether any content exists, while this flag
            // depends only on the stored option. For example, an option other than Never with all
            // four fields empty leaves the controls enabled and the settings disabled.
            if (currentSplashData.SplashOption == SplashOptionsType.Never)
                splashView.EnableSplashControls = false;
            else
                splashView.EnableSplashControls = true;

            isLoading = false;
        }

        #endregion --------------------------- Show Data -------------------------


        protected virtual void OnDirtyObject(System.Collections.Generic.ICollection<IBusinessObject> bizObjectList)
        {

            // A null or empty notification leaves the current data and the view unchanged.
            if ((bizObjectList == null) || (bizObjectList.Count < 1))

                return;



            foreach (IBusinessObject bizObject in bizObjectList)
            {

                // The is test also rules out null. When several splash objects arrive, each one
                // replaces the cached data and refreshes the view in turn, so the last one wins.
                if ((bizObject != null) && (bizObject is ISplashData))
                {

                    currentSplashData = bizObject as ISplashData;

                    UpdateSplashDataToView();

                }

            }

        }

    }

}
