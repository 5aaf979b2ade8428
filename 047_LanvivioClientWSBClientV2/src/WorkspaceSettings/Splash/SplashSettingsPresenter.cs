/*
 * Binds a splash settings view to the current workspace's splash data in both directions. When the
 * common data raises its load-splash event, or a dirty-object notification carries an ISplashData,
 * the presenter copies the data into the view. View actions are sent by CurrentAction to handlers
 * that push the edited value into the splash data and show an error when the response reports one.
 * The isLoading flag is set while the presenter writes to the view, and any view action raised
 * during that time is ignored. Preview builds an agreement object from the view's current values
 * and the cached file bytes, and Test URL opens an http or https address.
 */
#region Using

using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.Collections.Generic;
using System.Diagnostics;

#endregion

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash
{
    /// <summary>
    /// Splash Settings Presenter
    /// </summary>
    public class SplashSettingsPresenter : WorkspacePresenter
    {
        private ISplashSettingsView splashView;
        /// <summary>
        /// Assigned by the load handler and by dirty-object notifications; every update handler
        /// returns without doing anything while it is null.
        /// </summary>
        public ISplashData currentSplashData;

        /// <summary>
        /// File bytes copied from the splash data on each view update; the preview treats them as
        /// an image, a PDF or a Word document depending on the source and the file extension.
        /// </summary>
        private byte[] currentSplashImage;
        /// <summary>
        /// True only while UpdateSplashDataToView writes to the view, so setting view properties
        /// cannot send changes back into the data.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// Constructor
        /// </summary>
        public SplashSettingsPresenter(ISplashSettingsView splashView)
            : base(splashView)
        {
            this.splashView = splashView;
            // The load event fills the whole view, view actions carry edits back to the data, and
            // dirty objects refresh the view after the data changes elsewhere.
            CommonData.Instance().LoadSplashSettings += OnLoadSplashSettings;
            splashView.ProcessAction += OnSplashViewProcessAction;
            DirtyObjectsRenderer.dirtyObjectHandler += this.OnDirtyObject;
        }

        #region Event Handlers

        /// <summary>
        /// On SplashView Process Action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSplashViewProcessAction(object sender, EventArgs e)
        {
            // Actions raised by the presenter's own view updates arrive here and are dropped.
            if (isLoading)
            {
                return;
            }

            // Each handler reads its value from the view at call time, so the action only says
            // which field changed. Unlisted actions are ignored.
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
                    break;
            }
        }
        /// <summary>
        /// Only an ERROR main response is shown to the user, with an empty title and a message
        /// looked up from the error code; any other response is silent.
        /// </summary>
        private void ProcessWSBResponse(WSBResponse response)
        {
            if (response.MainResponse == Response.ERROR)
            {
                splashView.ShowErrorMessage(string.Empty, GetErrorMessage(response.ErrorCode));
            }
        }

        private void ProcessSplashTypeChange()
        {
            if (currentSplashData == null)
            {
                return;
            }
            // Choosing None disables the settings panel and any other option enables it. The
            // option is sent to the data in both cases.
            if (splashView.ExchangeSplashType == SplashOptionsType.None)
            {
                splashView.EnableSplashSettings = false;
            }
            else
            {
                splashView.EnableSplashSettings = true;
            }
            var response = currentSplashData.UpdateSplashOption(splashView.ExchangeSplashType);

            ProcessWSBResponse(response);
        }

        private void ProcessImagePathChange()
        {
            if (currentSplashData == null)
            {
                return;
            }
            var response = currentSplashData.UpdateImagePath(splashView.ImagePath);

            ProcessWSBResponse(response);            
        }

        private void ProcessImageUrlChange()
        {
            if (currentSplashData == null)
            {
                return;
            }
            var response = currentSplashData.UpdateImageURL(splashView.ImageURL);

            ProcessWSBResponse(response);            
        }

        private void ProcessPrivateNoteChange()
        {
            if (currentSplashData == null)
            {
                return;
            }
            // The true flag marks the text as the private note; the public handler below passes
            // false for the same call.
            var response = currentSplashData.UpdateSplashText(splashView.PrivateTextNote, true);

            ProcessWSBResponse(response);            
        }

        private void ProcessPublicNoteChange()
        {
            if (currentSplashData == null)
            {
                return;
            }
            var response =  currentSplashData.UpdateSplashText(splashView.PublicTextNote, false);

            ProcessWSBResponse(response);            
        }

        private void ProcessSplashButtonTypeChange()
        {
            if (currentSplashData == null)
            {
                return;
            }
            var response = currentSplashData.UpdateSplashButtonTitle(splashView.ExchangeSplashButtonType);

            ProcessWSBResponse(response);
        }

        private void ProcessPreviewTypeChange()
        {
        }

        private void ProcessShowPreview()
        {
            // The preview uses the view's current values and cached bytes rather than re-reading
            // saved data, so edits show before they are stored.
            WorkspaceAgreementData splashData = new WorkspaceAgreementData();
            splashData.SplashButtonTitle = splashView.ExchangeSplashButtonType.ToString();

            // When a private note is available, the preview type picks the text: Private shows the
            // private note and anything else shows the public one. Without a private note, or with
            // no data loaded, the private text field is always used.
            if (currentSplashData != null && currentSplashData.IsPrivateNoteAvailable)
            {
                if (splashView.ExchangePreviewType == PreviewType.Private)
                {
                    splashData.SplashText = splashView.PrivateTextNote;
                }
                else
                {
                    splashData.SplashText = splashView.PublicTextNote;
                }
            }
            else
            {
                splashData.SplashText = splashView.PrivateTextNote;
            }
            splashData.SplashUrl = splashView.ImageURL;
            // With an image source the bytes go in as the image. With a document source the
            // extension of ImagePath decides, compared case-insensitively: "Terms.PDF" fills the
            // PDF slot, "Terms.docx" fills the Word slot, and any other extension sets no
            // document.
            if (splashView.ExchangeSplashAgreementSource == SplashAgreementSource.Image)
            {
                splashData.SplashImage = currentSplashImage;
            }
            else
            {
                if (!string.IsNullOrEmpty(splashView.ImagePath))
                {
                    if (string.Compare(Path.GetExtension(splashView.ImagePath), ".pdf", true) == 0)
                    {
                        splashData.SplashPDFDoc = currentSplashImage;
                    }
                    else if (string.Compare(Path.GetExtension(splashView.ImagePath), ".docx", true) == 0)
                    {
                        splashData.SplashWordDoc = currentSplashImage;
                    }
                }
            }

            // The path passed to the preview is the updated path from the view that matches the
            // current source, or empty when that path is not set.
            string path = string.Empty;
            
            if (splashView.ExchangeSplashAgreementSource == SplashAgreementSource.Image && !string.IsNullOrEmpty((splashView as SplashSettingsViewV2).updatedImagePath))
            {
                path = (splashView as SplashSettingsViewV2).updatedImagePath;
            }
            else if (splashView.ExchangeSplashAgreementSource == SplashAgreementSource.Doc && !string.IsNullOrEmpty((splashView as SplashSettingsViewV2).updatedDocPath))
            {
                path = (splashView as SplashSettingsViewV2).updatedDocPath;
            }

            splashView.ShowPreview(splashData, CommonData.Instance().CurrentWorkspace.DisplayName, true, false, false, path);

        }

        private void ProcessTestUrl()
        {
            if (currentSplashData != null)
            {
                Uri splashUri;
                // Reads the stored URL from the data rather than the view. Only an absolute http
                // or https address is handed to Process.Start; relative text or other schemes such
                // as "file:" are ignored.
                if (Uri.TryCreate(currentSplashData.SplashImageURL, UriKind.Absolute, out splashUri)
                    && (splashUri.Scheme == Uri.UriSchemeHttp || splashUri.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(splashUri.AbsoluteUri);
                }
            }
        }

        /// <summary>
        /// On LoadSplashSettings Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoadSplashSettings(object sender, EventArgs e)
        {
            // Skipped when no workspace is current. Otherwise the data is fetched afresh and the
            // whole view is filled, including the editability and source fields that dirty
            // refreshes leave alone.
            if (CommonData.Instance().CurrentWorkspace != null)
            {
                currentSplashData = CommonData.Instance().CurrentWorkspace.GetSplashData();

                if (currentSplashData != null)
                {
                    UpdateSplashDataToView(false);
                    // If the view reports that its default texts were updated, both notes are
                    // written back. isLoading is already false here, and the handlers are called
                    // directly rather than through a view action.
                    if ((splashView as SplashSettingsViewV2).DefaultTextUpdated)
                    {
                        ProcessPrivateNoteChange();
                        ProcessPublicNoteChange();
                    }
                }
            }
        }

        /// <summary>
        /// OnDirtyObject
        /// </summary>
        /// <param name="bizObjectList"></param>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            // A null or empty list leaves the presenter unchanged.
            if (bizObjectList == null || bizObjectList.Count < 1)
            {
                return;
            }

            foreach (IBusinessObject bizObject in bizObjectList)
            {
                if (bizObject == null)
                {
                    continue;
                }

                // Each ISplashData in the list replaces the current data and refreshes the view,
                // so when several are present the last one is what the view ends up showing.
                if (bizObject is ISplashData)
                {
                    currentSplashData = bizObject as ISplashData;
                    UpdateSplashDataToView(true);
                }
            }
        }

        #endregion

        #region Update View from model

        /// <summary>
        /// UpdateSplashDataToView
        /// </summary>
        private void UpdateSplashDataToView(bool isFromDirty = false)
        {
            // Nothing is written to the view until splash data has been loaded.
            if (currentSplashData == null)
            {
                return;
            }

            isLoading = true;

            // A full load also sets editability, public-note visibility, the agreement source and
            // ImagePath. A dirty refresh leaves those unchanged and updates only the option,
            // bytes, URL, button type and texts.
            if (!isFromDirty)
            {
                splashView.AllowChanges = currentSplashData.Editable;
                splashView.HidePublicNote = !currentSplashData.IsPrivateNoteAvailable;

                splashView.ExchangeSplashType = currentSplashData.SplashOption;
                if (!string.IsNullOrEmpty(currentSplashData.SplashImageTitle))
                {
                    // The source is chosen from the stored title's extension, for example
                    // "Agreement.DOCX" gives Doc and "logo.png" gives Image. With an empty title,
                    // the source and ImagePath keep whatever the view already held.
                    if (String.Compare(Path.GetExtension(currentSplashData.SplashImageTitle), ".pdf", true) == 0 ||
                       String.Compare(Path.GetExtension(currentSplashData.SplashImageTitle), ".docx", true) == 0)
                        splashView.ExchangeSplashAgreementSource = SplashAgreementSource.Doc;
                    else
                        splashView.ExchangeSplashAgreementSource = SplashAgreementSource.Image;

                    splashView.ImagePath = currentSplashData.SplashImageTitle;
                }

                currentSplashImage = currentSplashData.SplashImage;

                splashView.ImageURL = currentSplashData.SplashImageURL;
                splashView.ExchangeSplashButtonType = currentSplashData.SplashButtonTitle;

                splashView.PublicTextNote = currentSplashData.SplashPublicText;
                splashView.PrivateTextNote = currentSplashData.SplashPrivateText;
            }
            else
            {
                splashView.ExchangeSplashType = currentSplashData.SplashOption;
                currentSplashImage = currentSplashData.SplashImage;
                splashView.ImageURL = currentSplashData.SplashImageURL;
                splashView.ExchangeSplashButtonType = currentSplashData.SplashButtonTitle;

                splashView.PublicTextNote = currentSplashData.SplashPublicText;
                splashView.PrivateTextNote = currentSplashData.SplashPrivateText;
            }

            // The settings panel is enabled when any of image path, URL, public text or private
            // text is non-empty. This is decided from content and overrides the option-based
            // choice made on a splash type change.
            if (string.IsNullOrEmpty(splashView.ImagePath) && string.IsNullOrEmpty(splashView.ImageURL)
                && string.IsNullOrEmpty(splashView.PublicTextNote) && string.IsNullOrEmpty(splashView.PrivateTextNote))
            {
                splashView.EnableSplashSettings = false;
            }
            else
            {
                splashView.EnableSplashSettings = true;
            }
            // The splash controls follow the stored option instead: they are disabled only for
            // None.
            if (currentSplashData.SplashOption == SplashOptionsType.None)
            {
                splashView.EnableSplashControls = false;
            }
            else
            {
                splashView.EnableSplashControls = true;
            }

            // Cleared at the end so later user edits reach the handlers again.
            isLoading = false;
        }

        #endregion
    }
}
