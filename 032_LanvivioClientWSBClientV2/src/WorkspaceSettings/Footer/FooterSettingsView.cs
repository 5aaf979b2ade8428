/*
 * WinForms control for editing up to five footer images and three footer text links, each held in
 * its own child control inserted into a right-to-left flow panel just before its "add" link. A
 * child's change event records that child as current and sets CurrentAction, whose setter raises
 * ProcessAction. The presenter then reads CurrentImagePath, CurrentImageNo and similar members,
 * which reflect only that current child. The presenter refills the view through the
 * FooterImageData and FooterTextData setters after ClearFooterSettingControls resets the slot
 * counters. Child validation requests are answered with URL checks, and save-status changes are
 * passed on to outside listeners.
 */
using System;
using System.Windows.Forms;

using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class FooterSettingsView : UserControl, IFooterSettingsView, Lanvivio.Client.BaseUI.IView
    {
        /// <summary>
        /// Created last in the constructor; its constructor subscribes to this view's
        /// ProcessAction, so the view must exist first.
        /// </summary>
        FooterSettingsPresenter presenter = null;

        /// <summary>
        /// Number of image controls added since the last clear. It is also the slot number given to
        /// the next control and is compared with the limit of five.
        /// </summary>
        private int footerImageCount;
        private int footerTextCount;

        /// <summary>
        /// The child control that most recently raised an event or was added. All Current*
        /// properties read from it, so the presenter only ever sees that one control's values.
        /// </summary>
        FooterImageControl currentFooterImageControl;
        FooterTextControl currentFooterTextControl;

        /// <summary>
        /// Last save status reported by an image control through OnValidateSave; isEnableTextSave
        /// plays the same role for text controls.
        /// </summary>
        bool isEnableSave;
        bool isEnableTextSave;

        /// <summary>
        /// Public delegate fields rather than events. Each receives a new StatusEventArgs copying
        /// the child's status.
        /// </summary>
        public EventHandler<StatusEventArgs> ValidateFooterSettingsSave;
        public EventHandler<StatusEventArgs> ValidateFooterSettingsTextSave;

        public FooterSettingsView()
        {
            // The designer's built-in texts are replaced below with resource strings once the
            // controls exist.
            InitializeComponent();

            FooterLabel.Text = Properties.Resources.FSV_FooterTitle;
            AddImageHyperLinkEdit.Text = Properties.Resources.FSV_AddAnotherImage;
            AddTextHyperLinkEdit.Text = Properties.Resources.FSV_AddAnotherText;
            ImageLimitLabel.Text = Properties.Resources.FSV_ImageLimitNote;
            ImageSizeNoteLabel.Text = Properties.Resources.FSV_ImageSizeNote;
            PreviewFooterButton.Text = Properties.Resources.FSV_PreviewFooter;
            TextLimitNoteLabel.Text = Properties.Resources.FSV_TextLimitNote;

            presenter = new FooterSettingsPresenter(this);
        }

        /// <summary>
        /// If we have data for all at least one child control then only enable Preview mode button
        /// </summary>
        public void EnableFooterPreview()
        {
            // One image with a path or one text with non-empty text is enough. For example, with
            // two image controls where only one has a path, the button is enabled. URLs alone
            // never enable it.
            bool isValidForPreviewButtonEnable = false;

            for (int index = FooterFlowLayoutPanel.Controls.Count - 1; index >= 0; --index)
            {
                Console.WriteLine("Control types and names are {0},{1}", FooterFlowLayoutPanel.Controls[index].GetType().ToString(), FooterFlowLayoutPanel.Controls[index].Text);

                // Compares exact types, so only FooterImageControl and FooterTextControl children
                // count; the fixed labels, links and button are skipped.
                if(FooterFlowLayoutPanel.Controls[index].GetType() == typeof(FooterImageControl))
                {
                    if(!string.IsNullOrEmpty(((FooterImageControl)FooterFlowLayoutPanel.Controls[index]).ImagePath))
                    {
                        isValidForPreviewButtonEnable = true;
                    }
                }
                else if (FooterFlowLayoutPanel.Controls[index].GetType() == typeof(FooterTextControl))
                {
                    if (!string.IsNullOrEmpty(((FooterTextControl)FooterFlowLayoutPanel.Controls[index]).FooterText))
                    {
                        isValidForPreviewButtonEnable = true;
                    }
                }
            }

            PreviewFooterButton.Enabled = isValidForPreviewButtonEnable;
        }

        /// <summary>
        /// Remove all child controls
        /// </summary>
        public void ClearFooterSettingControls()
        {
            // Walks backwards so RemoveAt does not shift indexes still to be visited. Only image
            // and text children are removed; the fixed controls stay.
            for (int index = FooterFlowLayoutPanel.Controls.Count - 1; index >= 0; --index)
            {
                Console.WriteLine("Control types and names are {0},{1}", FooterFlowLayoutPanel.Controls[index].GetType().ToString(), FooterFlowLayoutPanel.Controls[index].Text);

                if (FooterFlowLayoutPanel.Controls[index].GetType() == typeof(FooterImageControl))
                {
                    FooterFlowLayoutPanel.Controls.RemoveAt(index);
                }
                else if (FooterFlowLayoutPanel.Controls[index].GetType() == typeof(FooterTextControl))
                {
                    FooterFlowLayoutPanel.Controls.RemoveAt(index);
                }
            }

            // Resets the counters so the next added controls are numbered from 1. The add links'
            // visibility is set again by the next add call.
            footerImageCount = 0;
            footerTextCount = 0;
        }

        private void AddImageHyperLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            AddImageUserControl(new FooterImageControl());
        }

        /// <summary>
        /// Add a new user control for footer image
        /// </summary>
        /// <param name="newFooterControl"></param>
        private void AddImageUserControl(FooterImageControl newFooterControl)
        {
            if(newFooterControl == null)
                return;

            //find the position of link and insert the user control in that position, we are using the Flow Layout pannel so
            //the dynamically added controls will be arranged in accrodance with FlowDirection property
            int index = FooterFlowLayoutPanel.Controls.GetChildIndex(AddImageHyperLinkEdit, false);
            
            //increment the count(increase the footer image count) since we are adding a new image
            footerImageCount++;

            // The slot number always comes from this counter, replacing any ImageNo set by the
            // caller.
            newFooterControl.ImageNo = footerImageCount;
            
            newFooterControl.ImagePathChanged += OnImagePathChanged;

            newFooterControl.ImageUrlChanged += OnImageUrlChanged;

            newFooterControl.ValidateURL += OnValidateURL;

            newFooterControl.ValidateSave += OnValidateSave;
 
            // Add appends at the end; SetChildIndex then moves the control to the link's former
            // index, putting it just before the link in the panel's order.
            FooterFlowLayoutPanel.Controls.Add(newFooterControl);

            FooterFlowLayoutPanel.Controls.SetChildIndex(newFooterControl, index);

            currentFooterImageControl = newFooterControl;

            // For example, with four images the fifth add brings the count to 5 and hides the
            // link, so no sixth image can be added through it.
            if(footerImageCount >= 5)
            {
                AddImageHyperLinkEdit.Visible = false;
            }
            else
            {
                AddImageHyperLinkEdit.Visible = true;
            }
        }

        private void AddTextHyperLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            AddFooterTextUserControl(new FooterTextControl());
        }

        private void AddFooterTextUserControl(FooterTextControl newFooterControl)
        {
            //null check
            if (newFooterControl == null)
                return;

            //find the position of link and insert the user control in that position, we are using the Flow Layout pannel so
            //the dynamically added controls will be arranged in accrodance with FlowDirection property
            int index = FooterFlowLayoutPanel.Controls.GetChildIndex(AddTextHyperLinkEdit, false);

            //increment the count since we are adding a new text link
            footerTextCount++;

            // Slot number from the counter, which the presenter passes as CurrentFooterTextNo.
            newFooterControl.FooterTextNo = footerTextCount;

            newFooterControl.FooterTextChanged += OnFooterTextChanged;

            newFooterControl.FooterTextUrlChanged += OnFooterTextUrlChanged;

            newFooterControl.ValidateEmail += OnValidateTextURL;

            newFooterControl.ValidateSave += OnValidateTextSave;

            FooterFlowLayoutPanel.Controls.Add(newFooterControl);

            FooterFlowLayoutPanel.Controls.SetChildIndex(newFooterControl, index);

            currentFooterTextControl = newFooterControl;

            // Same rule as images, with a limit of three text links.
            if (footerTextCount >= 3)
            {
                AddTextHyperLinkEdit.Visible = false;
            }
            else
            {
                AddTextHyperLinkEdit.Visible = true;
            }
        }

        private void PreviewFooterButton_Click(object sender, EventArgs e)
        {
            // The setter raises ProcessAction; the presenter turns this into the shared
            // RequestFooterPreview call.
            this.CurrentAction = FooterSettingsAction.FooterPreview;
        }

        #region IFooterSettingsView Members

        #region Helper Properties

        /// <summary>
        /// Null reads as no control; the setter ignores null but expects a current image control to
        /// exist.
        /// </summary>
        public string CurrentImagePath
        {
            get
            {
                if (currentFooterImageControl != null)
                    return currentFooterImageControl.ImagePath;
                
                else
                    return null;
            }
            set
            {
                if (value != null)
                    currentFooterImageControl.ImagePath = value;
            }
        }

        public string CurrentImageURL
        {
            get
            {
                if (currentFooterImageControl != null)
                    return currentFooterImageControl.ImageURL;
                
                else
                    return null;
            }
            set
            {
                if (value != null)
                    currentFooterImageControl.ImageURL = value;
            }
        }

        /// <summary>
        /// Falls back to slot 1 when no image control has been added yet.
        /// </summary>
        public int CurrentImageNo
        {
            get
            {
                if (currentFooterImageControl != null)
                    return currentFooterImageControl.ImageNo;

                else
                    return 1; //return value initial number of footer image
            }
        }

        public string CurrentFooterText
        {
            get
            {
                if (currentFooterTextControl != null)
                    return currentFooterTextControl.FooterText;
                
                else
                    return null;
            }
            set
            {
                if (value != null)
                    currentFooterTextControl.FooterText = value;
            }
        }

        public string CurrentFooterTextURL
        {
            get
            {
                if (currentFooterTextControl != null)
                    return currentFooterTextControl.FooterTextURL;
                
                else
                    return null;
            }
        }

        public int CurrentFooterTextNo
        {
            get
            {
                if (currentFooterTextControl != null)
                    return currentFooterTextControl.FooterTextNo;

                else
                    return 1; //return value initial number of footer text field
            }
        }

        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// The private setter raises ProcessAction on every assignment, even with an unchanged
        /// value, so repeated edits of the same kind are each processed.
        /// </summary>
        private FooterSettingsAction currentAction = FooterSettingsAction.None;

        public FooterSettingsAction CurrentAction
        {
            get { return currentAction; }
            private set
            {
                currentAction = value;
                RequestProcessAction();
            }
        }

        private void RequestProcessAction()
        {
            if (ProcessAction != null)
                ProcessAction(this, EventArgs.Empty);
        }

        #endregion Helper Properties

        /// <summary>
        /// Null or empty input adds one blank control. Otherwise entries are added up to the last
        /// one with data. For example, with [A has data, null, B without data, C has data, D
        /// without data] the last position is 4: A, B and C are added, the null is skipped and D is
        /// dropped.
        /// </summary>
        public FooterImageData[] FooterImageData
        {
            set
            {
                if (value == null || value.Length < 1)
                {
                    AddImageUserControl(new FooterImageControl());
                    return;
                }
                    
                //count of added user control for image
                this.footerImageCount = 0;

                int lastFooterDataAvailable = IdentifyLastFooterDataAvailable(value);

                int totalRowProcessed = 0;

                foreach (FooterImageData imageData in value)
                {
                    totalRowProcessed++;

                    if (imageData == null)
                        continue;

                    FooterImageControl imageControl = new FooterImageControl(imageData.FooterImageTitle, imageData.FooterImageURL);

                    // AddImageUserControl then overwrites ImageNo with its counter, so the slot is
                    // the control's position among the added entries.
                    imageControl.ImageNo = imageData.OrderNumber;

                    AddImageUserControl(imageControl);

                    if (totalRowProcessed == lastFooterDataAvailable)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the 1-based position of the last non-null entry whose HasData is true, or 1 when
        /// there is none or the array is null.
        /// </summary>
        private int IdentifyLastFooterDataAvailable(FooterImageData[] imageDataColl)
        {
            int totalDataAvailable = 1;
            int datacount = 1;

            if (imageDataColl != null)
            {
                foreach(FooterImageData _data in imageDataColl)
                {
                    if (_data != null && _data.HasData)
                    {
                        totalDataAvailable = datacount;
                    }

                    datacount++;
                }
            }

            return totalDataAvailable;
        }

        public FooterTextData[] FooterTextData
        {
            set
            {
                if (value == null || value.Length < 1)
                {
                    AddFooterTextUserControl(new FooterTextControl());
                    return;
                }
                    
                //count of added user control for text
                this.footerTextCount = 0;

                // Same trimming as images: entries after the last one with data are not added.
                int lastFooterTextDataAvailable = IdentifyLastFooterTextDataAvailable(value);

                int totalRowProcessed = 0;

                foreach (FooterTextData textData in value)
                {
                    totalRowProcessed++;

                    if (textData == null)
                        continue;

                    // Text controls get no number from the data; the counter numbers them in
                    // order.
                    AddFooterTextUserControl((new FooterTextControl(textData.FooterText, textData.FooterURLText)));

                    if (totalRowProcessed == lastFooterTextDataAvailable)
                    {
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Same rule as IdentifyLastFooterDataAvailable, applied to text entries.
        /// </summary>
        private int IdentifyLastFooterTextDataAvailable(FooterTextData[] textDataColl)
        {
            int totalDataAvailable = 1;
            int datacount = 1;

            if (textDataColl != null)
            {
                foreach (FooterTextData _data in textDataColl)
                {
                    if (_data != null && _data.HasData)
                    {
                        totalDataAvailable = datacount;
                    }

                    datacount++;
                }
            }

            return totalDataAvailable;
        }

        public void ShowErrorMessage(string title, string message)
        {
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder,
                             title, MessageBoxButtons.OK, MessageBoxIcon.Error, new string[] { ILResources.MB_BtnOk });
        }

        public bool AllowChanges
        {
            // Disabling the whole control also disables every child inside it.
            set { this.Enabled = value; }
        }

        #endregion

        private void OnImageUrlChanged(object sender, EventArgs e)
        {
            // Each child handler first records the sender as current so the presenter reads that
            // control's values.
            currentFooterImageControl = sender as FooterImageControl;

            if (currentFooterImageControl != null)
                this.CurrentAction = FooterSettingsAction.ImageUrlChange;
        }

        private void OnValidateURL(object sender, StatusEventArgs e)
        {
            currentFooterImageControl = sender as FooterImageControl;

            // Answers the child's request in place by setting the status from the URL check.
            e.Status = CommonUtilities.IsValidURL(currentFooterImageControl.ImageURL);
        }

        private void OnValidateTextURL(object sender, StatusEventArgs e)
        {
            currentFooterTextControl = sender as FooterTextControl;

            e.Status = CommonUtilities.IsValidURL(currentFooterTextControl.FooterTextURL);
        }

        private void OnValidateSave(object sender, StatusEventArgs e)
        {
            currentFooterImageControl = sender as FooterImageControl;

            // Stores the status and passes a copy to any ValidateFooterSettingsSave listener.
            isEnableSave = e.Status;

            if (ValidateFooterSettingsSave != null)
            {
                StatusEventArgs eStatus = new StatusEventArgs();
                eStatus.Status = e.Status;
                
                ValidateFooterSettingsSave(this, eStatus);
            }
        }

        private void OnValidateTextSave(object sender, StatusEventArgs e)
        {
            currentFooterTextControl = sender as FooterTextControl;

            // Stores the text control's status and passes a copy to any
            // ValidateFooterSettingsTextSave listener.
            isEnableTextSave = e.Status;

            if (ValidateFooterSettingsTextSave != null)
            {
                StatusEventArgs eStatus = new StatusEventArgs();
                eStatus.Status = e.Status;

                ValidateFooterSettingsTextSave(this, eStatus);
            }
        }

        private void OnImagePathChanged(object sender, EventArgs e)
        {
            currentFooterImageControl = sender as FooterImageControl;

            if (currentFooterImageControl != null)
                this.CurrentAction = FooterSettingsAction.ImagePathChange;
        }

        private void OnFooterTextChanged(object sender, EventArgs e)
        {
            currentFooterTextControl = sender as FooterTextControl;

            if (currentFooterTextControl != null)
                this.CurrentAction = FooterSettingsAction.FooterTextChange;
        }

        private void OnFooterTextUrlChanged(object sender, EventArgs e)
        {
            currentFooterTextControl = sender as FooterTextControl;

            if (currentFooterTextControl != null)
                this.CurrentAction = FooterSettingsAction.FooterTextUrlChange;
        }
        
        private void FooterFlowLayoutPanel_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
