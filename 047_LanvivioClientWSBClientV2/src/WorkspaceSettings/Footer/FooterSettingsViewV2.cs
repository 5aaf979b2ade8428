/*
 * Edits the footer settings of a workspace: three image rows, each an image picker with a link
 * URL, and three text rows, each a displayed text with a link URL, plus a preview button. Data
 * from the FooterImageData and FooterTextData setters fills the rows in array order, and each
 * row's controls get the entry's order number and id. Every later user edit is passed to the
 * presenter with that row's order number and id. The preview button does not build anything
 * itself: it sets CurrentAction, which raises ProcessAction for whoever handles the view.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using System;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class FooterSettingsViewV2 : UserControl, IFooterSettingsViewV2, Lanvivio.Client.BaseUI.IView
    {
        /// <summary>
        /// Created in the constructor with this view; every change handler below forwards its edit
        /// to it.
        /// </summary>
        private FooterSettingsPresenterV2 presenter;
        /// <summary>
        /// Starts as None and changes only through the private CurrentAction setter.
        /// </summary>
        private FooterSettingsAction currentAction=FooterSettingsAction.None;
        public FooterSettingsViewV2() {
            InitializeComponent();
            // Runs after InitializeComponent because it writes into labels and a button that only
            // exist once the designer code has created them.
            InitializeResources();
            // Created last, so the presenter receives a view whose controls and localized texts
            // are already in place.
            presenter= new FooterSettingsPresenterV2(this);
        }
        private void InitializeResources()
        {
            // These resource strings overwrite the texts that InitializeComponent assigned to the
            // same controls.
            this.lblInfo.Text = Properties.Resources.FSV_InfoLabel;
            this.lblDesc.Text= Properties.Resources.FSV_DescLabel;
            this.lblImages.Text= Properties.Resources.FSV_ImagesLabel;
            this.lblImageLinkURL.Text= Properties.Resources.FSV_ImagesLinkURLLabel;
            this.lblDisplayedText.Text= Properties.Resources.FSV_DisplayedTextLabel;
            this.lblTextLinkURL.Text= Properties.Resources.FSV_TextLinkURLLabel;
            this.btnPreview.Text = Properties.Resources.FSV_PreviewFooterButton;

        }
        /// <summary>
        /// Resets all twelve row controls but leaves currentAction and the preview button's Enabled
        /// state unchanged.
        /// </summary>
        public void ClearFooterSettingControls()
        {
            selectImageControl1.Clear();
            selectImageControl2.Clear();
            selectImageControl3.Clear();
            imageLinkURLControl1.Clear();
            imageLinkURLControl2.Clear();
            imageLinkURLControl3.Clear();
            displayedTextControl1.Clear();
            displayedTextControl2.Clear();
            displayedTextControl3.Clear();
            textLinkURLControl1.Clear();
            textLinkURLControl2.Clear();
            textLinkURLControl3.Clear();
               
        }
        /// <summary>
        /// Enables preview when any image slot has a selected path or loaded image data, or any
        /// text link URL control holds a value. Displayed texts and image link URLs alone do not
        /// count. For example, if only displayedTextControl1 is filled, preview stays disabled; if
        /// selectImageControl2 holds ImageData but no path, preview is enabled.
        /// </summary>
        public void EnableFooterPreview()
        {
            bool isValidFooterImageSetting = false;
            //At least one footer image or text link setting is entered
            //then enable the preview button
            if (!string.IsNullOrEmpty(selectImageControl1.SelectedImagePath) || selectImageControl1.ImageData != null)
                isValidFooterImageSetting = true;
            else if (!string.IsNullOrEmpty(selectImageControl2.SelectedImagePath) || selectImageControl2.ImageData != null)
                isValidFooterImageSetting = true;
            else if (!string.IsNullOrEmpty(selectImageControl3.SelectedImagePath) || selectImageControl3.ImageData != null)
                isValidFooterImageSetting = true;

            // This chain runs whether or not the image chain matched, and it can only turn the
            // flag on, never back off.
            if (!string.IsNullOrEmpty(textLinkURLControl1.SelectedValue))
                isValidFooterImageSetting = true;
            else if (!string.IsNullOrEmpty(textLinkURLControl2.SelectedValue))
                isValidFooterImageSetting = true;
            else if (!string.IsNullOrEmpty(textLinkURLControl3.SelectedValue))
                isValidFooterImageSetting = true;


            btnPreview.Enabled = isValidFooterImageSetting;
               
        }
        #region Properties
        /// <summary>
        /// Determines action that should be taken in footer
        /// </summary>
        public FooterSettingsAction CurrentAction
        {
            get
            {
                return currentAction;
            }
            // Every assignment raises ProcessAction, even when the value is unchanged, so two
            // clicks on Preview raise the event twice.
            private set
            {
                currentAction = value;
                this.RequestProcessAction();

            }
        }


        private void RequestProcessAction()
        {
            // With no subscribers, setting CurrentAction only stores the value.
            if (this.ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// determines whether changes to the settings are allowed by changing
        /// the view between enabled and disabled
        /// </summary>
        public bool AllowChanges
        {
            // Write-only; turning the whole UserControl on or off also makes every child control
            // unusable or usable again as a group.
            set { this.Enabled = value; }
        }

        /// <summary>
        /// Set displayed footer image data
        /// </summary>
        public FooterImageData[] FooterImageData
        {
            // A null or empty array leaves every slot as it was, so earlier values stay unless
            // ClearFooterSettingControls ran first. Non-null entries fill slots in array order,
            // and null entries are skipped without using a slot. For example, [null, A, B, C, D]
            // puts A in slot 1, B in slot 2 and C in slot 3; D is counted but ignored.
            set {
                if(value!=null && value.Length != 0)
                {
                    // Counts only non-null entries, which is why a null entry does not leave a gap
                    // in the slots.
                    int footerImageEntryCounter = 0;
                   foreach(var footerImageData in value)
                    {
                        if (footerImageData != null)
                        {
                            if(footerImageEntryCounter==0)
                            {
                                selectImageControl1.ImageId = footerImageData.ImageId;
                                selectImageControl1.OrderNumber = footerImageData.OrderNumber;
                                selectImageControl1.ImageData = footerImageData.FooterImage;
                                selectImageControl1.ImageURL = footerImageData.FooterImageURL;
                                selectImageControl1.ImageURLPath = footerImageData.FooterImagePath;
                                selectImageControl1.SetImageTitle(footerImageData.FooterImageTitle);
                                imageLinkURLControl1.OrderNumber = footerImageData.OrderNumber;
                                // The link control for an image reuses the image's ImageId as its
                                // TextId, so its change handler reports the image id to
                                // FooterImageURLChange.
                                imageLinkURLControl1.TextId = footerImageData.ImageId;
                                imageLinkURLControl1.IsText = false;
                                // FooterImageURL fills both the image control's ImageURL and this
                                // link control's shown value.
                                imageLinkURLControl1.SetSelectedValue(footerImageData.FooterImageURL);

                            }
                            else if(footerImageEntryCounter == 1)
                            {
                                selectImageControl2.ImageId = footerImageData.ImageId;
                                selectImageControl2.OrderNumber = footerImageData.OrderNumber;
                                selectImageControl2.ImageData = footerImageData.FooterImage;
                                selectImageControl2.ImageURL = footerImageData.FooterImageURL;
                                selectImageControl2.ImageURLPath = footerImageData.FooterImagePath;
                                selectImageControl2.SetImageTitle(footerImageData.FooterImageTitle);
                                imageLinkURLControl2.OrderNumber = footerImageData.OrderNumber;
                                imageLinkURLControl2.TextId = footerImageData.ImageId;
                                imageLinkURLControl2.IsText = false;
                                imageLinkURLControl2.SetSelectedValue(footerImageData.FooterImageURL);
                            }
                            else if((footerImageEntryCounter == 2))
                            {
                                selectImageControl3.ImageId = footerImageData.ImageId;
                                selectImageControl3.OrderNumber = footerImageData.OrderNumber;
                                selectImageControl3.ImageData = footerImageData.FooterImage;
                                selectImageControl3.ImageURL = footerImageData.FooterImageURL;
                                selectImageControl3.ImageURLPath = footerImageData.FooterImagePath;
                                selectImageControl3.SetImageTitle(footerImageData.FooterImageTitle);                                
                                imageLinkURLControl3.OrderNumber = footerImageData.OrderNumber;
                                imageLinkURLControl3.TextId = footerImageData.ImageId;
                                imageLinkURLControl3.IsText = false;
                                imageLinkURLControl3.SetSelectedValue(footerImageData.FooterImageURL);
                            }

                            // Keeps rising past 2, so any entries after the third fall through all
                            // three branches.
                            footerImageEntryCounter++;

                        }
                    }

                }
            }

        }

        /// <summary>
        /// Set Footer Text Url
        /// </summary>
        public FooterTextData[] FooterTextData
        {
            // Follows the same rules as the image setter: null or empty input changes nothing,
            // null entries are skipped, and only the first three non-null entries are shown.
            set {
                if (value != null && value.Length != 0)
                {
                    int footerTextEntryCounter = 0;
                    foreach (var footerTextData in value)
                    {
                        if (footerTextData != null)
                        {
                            if (footerTextEntryCounter == 0)
                            {                                
                                displayedTextControl1.OrderNumber = footerTextData.OrderNumber;
                                displayedTextControl1.TextId = footerTextData.TextId;
                                // Both controls of a text row share the entry's OrderNumber and
                                // TextId; only the displayed-text control is marked IsText true.
                                displayedTextControl1.IsText = true; 
                                displayedTextControl1.SetSelectedValue(footerTextData.FooterText);

                                textLinkURLControl1.OrderNumber = footerTextData.OrderNumber;
                                textLinkURLControl1.TextId = footerTextData.TextId;
                                textLinkURLControl1.IsText = false;
                                // The row's link control shows FooterURLText, while the
                                // displayed-text control above it shows FooterText.
                                textLinkURLControl1.SetSelectedValue(footerTextData.FooterURLText);

                            }
                            else if (footerTextEntryCounter == 1)
                            {                                
                                displayedTextControl2.OrderNumber = footerTextData.OrderNumber;
                                displayedTextControl2.TextId = footerTextData.TextId;
                                displayedTextControl2.IsText = true;
                                displayedTextControl2.SetSelectedValue(footerTextData.FooterText);

                                textLinkURLControl2.OrderNumber = footerTextData.OrderNumber;
                                textLinkURLControl2.TextId = footerTextData.TextId;
                                textLinkURLControl2.IsText = false;
                                textLinkURLControl2.SetSelectedValue(footerTextData.FooterURLText);
                                                    
                                
                            }
                            else if ((footerTextEntryCounter == 2))
                            {                                
                                displayedTextControl3.OrderNumber = footerTextData.OrderNumber;
                                displayedTextControl3.TextId = footerTextData.TextId;
                                displayedTextControl3.IsText = true;
                                displayedTextControl3.SetSelectedValue(footerTextData.FooterText);

                                textLinkURLControl3.OrderNumber = footerTextData.OrderNumber;
                                textLinkURLControl3.TextId = footerTextData.TextId;
                                textLinkURLControl3.IsText = false;
                                textLinkURLControl3.SetSelectedValue(footerTextData.FooterURLText);
                            }

                            footerTextEntryCounter++;

                        }
                    }

                }
            }
        }
        #endregion 

        #region Event Handlers
        #region IFooterSettingsViewV2 Members
        /// <summary>
        /// Indicates that some user action is requested. Need to handled through client
        /// </summary>
        public  event EventHandler<EventArgs> ProcessAction;        
        #endregion      

        /// <summary>
        /// Preview happens only through the CurrentAction setter, which raises ProcessAction.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            CurrentAction = FooterSettingsAction.FooterPreview;
        }

        private void displayedTextControl1_ControlTextChanged(object sender, EventArgs e)
        {
            // OrderNumber and TextId come from the FooterTextData setter; if no data was loaded,
            // they keep the designer values of 0.
            presenter.FooterTextChange(displayedTextControl1.OrderNumber, displayedTextControl1.TextId, displayedTextControl1.SelectedValue);
        }

        private void displayedTextControl2_ControlTextChanged(object sender, EventArgs e)
        {
        presenter.FooterTextChange(displayedTextControl2.OrderNumber, displayedTextControl2.TextId, displayedTextControl2.SelectedValue);
        }

        private void displayedTextControl3_ControlTextChanged(object sender, EventArgs e)
        {
            presenter.FooterTextChange(displayedTextControl3.OrderNumber, displayedTextControl3.TextId, displayedTextControl3.SelectedValue);
        }

        /// <summary>
        /// Shows the message with the given title, the product caption from ILResources, an error
        /// icon and a single OK button whose label comes from resources.
        /// </summary>
        public void ShowErrorMessage(string title, string message)
        {
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, title, MessageBoxButtons.OK, MessageBoxIcon.Error, new string[] { ILResources.MB_BtnOk });
        }

        /// <summary>
        /// Text link URL edits go to FooterTextURLChange, while the displayed-text edits above go
        /// to FooterTextChange.
        /// </summary>
        private void textLinkURLControl1_ControlTextChanged(object sender, EventArgs e)
        {
            presenter.FooterTextURLChange(textLinkURLControl1.OrderNumber, textLinkURLControl1.TextId, textLinkURLControl1.SelectedValue);
        }

        private void textLinkURLControl2_ControlTextChanged(object sender, EventArgs e)
        {
            presenter.FooterTextURLChange(textLinkURLControl2.OrderNumber, textLinkURLControl2.TextId, textLinkURLControl2.SelectedValue);
        }

        private void textLinkURLControl3_ControlTextChanged(object sender, EventArgs e)
        {
            presenter.FooterTextURLChange(textLinkURLControl3.OrderNumber, textLinkURLControl3.TextId, textLinkURLControl3.SelectedValue);
        }

        /// <summary>
        /// Image link URL edits go to FooterImageURLChange with the image id that the image setter
        /// stored as TextId.
        /// </summary>
        private void imageLinkURLControl1_ControlTextChanged(object sender, EventArgs e)
        {
            presenter.FooterImageURLChange(imageLinkURLControl1.OrderNumber, imageLinkURLControl1.TextId, imageLinkURLControl1.SelectedValue);
        }

        private void imageLinkURLControl2_ControlTextChanged(object sender, EventArgs e)
        {            
            presenter.FooterImageURLChange(imageLinkURLControl2.OrderNumber, imageLinkURLControl2.TextId, imageLinkURLControl2.SelectedValue);
        }

        private void imageLinkURLControl3_ControlTextChanged(object sender, EventArgs e)
        {
            presenter.FooterImageURLChange(imageLinkURLControl3.OrderNumber, imageLinkURLControl3.TextId, imageLinkURLControl3.SelectedValue);
        }

        private void selectImageControl1_ControlImageChanged(object sender, EventArgs e)
        {
            // Sends the chosen file path, SelectedImagePath, not the ImageData that was loaded
            // from the saved settings.
            presenter.FooterImageChange(selectImageControl1.OrderNumber, selectImageControl1.ImageId, selectImageControl1.SelectedImagePath);

        }

        private void selectImageControl2_ControlImageChanged(object sender, EventArgs e)
        {
            presenter.FooterImageChange(selectImageControl2.OrderNumber, selectImageControl2.ImageId, selectImageControl2.SelectedImagePath);

        }

        private void selectImageControl3_ControlImageChanged(object sender, EventArgs e)
        {
            presenter.FooterImageChange(selectImageControl3.OrderNumber, selectImageControl3.ImageId, selectImageControl3.SelectedImagePath);
        }
        #endregion 
    }


}
