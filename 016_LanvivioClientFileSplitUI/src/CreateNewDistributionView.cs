#define TRACE
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Controls;

using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;

namespace Lanvivio.Client.FileSplit.UI
{
    /// <summary>
    /// This class defines the functionality costumed for New Distribution View
    /// </summary>
    public partial class CreateNewDistributionView : XtraForm, INewDistributionView
    {
        #region Events

        /// <summary>
        /// Process Action event
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// New Name Changed event
        /// </summary>
        public event EventHandler<EventArgs> NewNameChanged;

        /// <summary>
        /// New Name Changing event
        /// </summary>
        public event EventHandler<EventArgs> NewNameChanging;

        /// <summary>
        /// OnDistributionTypeChanged
        /// </summary>
        public event EventHandler<EventArgs> DistributionTypeChanged;

        #endregion

        #region Fields

        private DistributionAction currentAction;
        private NewDistributionViewPresenter mPresenter;
        private bool validName;
        private bool validateChar;

        #endregion 

        #region Properties

        /// <summary>
        /// Sets Error Message
        /// </summary>
        public string ErrorMessage
        {
            set
            {
                // The message becomes the balloon body, and the title is always the invalid-name
                // text.
                ShowSuperTip(value, Resources.NDV_InvalidName);
            }
        }

        /// <summary>
        /// Sets valid name flag
        /// </summary>
        public bool ValidName
        {
            set
            {
                validName = value;
                if (validName)
                {
                    this.renameToolTipController.HideHint();
                }
                this.createButton.Enabled = validName;
            }
        }

        #endregion

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public CreateNewDistributionView()
        {
            this.InitializeComponent();
            this.mPresenter = new NewDistributionViewPresenter(this);
            // This stops the user from rearranging the layout through its right-click menu.
            this.newDistribViewLayout.AllowCustomizationMenu = false;
        }

        #region Methods

        /// <summary>
        /// Gets or sets the type of the current action.
        /// </summary>
        public DistributionAction CurrentAction
        {
            get
            {
                return this.currentAction;
            }
            set
            {
                this.currentAction = value;
                // ProcessAction is raised on every assignment, even when the value is unchanged.
                RequestProcessAction();
            }
        }
        
        /// <summary>
        /// Get (internally set) the type of the new distribution to be created.
        /// </summary>
        public DistributionType NewDistributionType
        {
            get
            {
                return this.GetDistributionType();
            }
        }

        /// <summary>
        /// Get (internally set) the new distribution name to be created.
        /// </summary>
        public string NewDistributionName
        {
            get
            {
                return this.newNameTextEdit.Text;
            }
        }

        /// <summary>
        /// Sets the maximum length of the distribution name
        /// </summary>
        public int PostingNameMaxLength
        {
            set
            {
                // This limits how many characters can be typed into the name box.
                this.newNameTextEdit.Properties.MaxLength = value;
            }
        }

        /// <summary>
        /// Click event.
        /// </summary>
        private void createButton_Click(object sender, EventArgs e)
        {
            // The action is set before DialogResult so the ProcessAction handlers run while the
            // dialog is still open. Setting DialogResult then closes the modal form.
            this.CurrentAction = DistributionAction.CreateDistribution;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Triggers the Process Action event.
        /// </summary>
        private void RequestProcessAction()
        {
            if (this.ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the selected distribution type
        /// </summary>
        /// <returns></returns>
        private DistributionType GetDistributionType()
        {
            DistributionType distType=DistributionType.Unknown;

            // The cases must follow the order of the radio items in the designer. No selection
            // (-1) or any other index gives Unknown.
            switch (this.distribTypeRadioGroup.SelectedIndex)
            {
                case 0:
                    distType=DistributionType.SpreadSheet;
                    break;
                case 1:
                    distType = DistributionType.FlatFile;
                    break;
                case 2:
                    distType = DistributionType.Custom;
                    break;
                case 3:
                    distType = DistributionType.Letter;
                    break;
            }

            return distType;
        }

        /// <summary>
        /// Method to validate inputted distribution name.
        /// </summary>
        /// <returns></returns>
        public bool ValidateInput()
        {
            // The ProcessAction handlers run synchronously inside this setter, so the value
            // returned is whatever validName holds once they have finished.
            this.CurrentAction = DistributionAction.ValidateName;

            return this.validName;
        }

        /// <summary>
        /// Method to participate on event when the text changes
        /// </summary>
        private void newNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateInput();
        }

        /// <summary>
        /// Method to participate on event when the text is about to change
        /// </summary>
        private void newNameTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // EditValueChanged always validates, so once the flag is on each edit is validated
            // twice.
            if (this.validateChar)
            {
                ValidateInput();
            }
        }

        /// <summary>
        /// Raises the distribution type changed event
        /// </summary>
        private void distribTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DistributionTypeChanged != null)
            {
                DistributionTypeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Captions are taken from resources here and replace the designer text.
        /// </summary>
        private void CreateNewDistributionView_Load(object sender, EventArgs e)
        {
            this.distribNameLabel.Text = Resources.NDV_DistribName;
            this.createOptionsLabel.Text = Resources.NDV_CreateOptions;
            this.cancelButton.Text = Resources.NDV_Cancel;
            this.createButton.Text = Resources.NDV_Create;
            this.requiredLabel.Text = Resources.NDV_Required;
            this.Text = Resources.NDV_Title;

            // Create stays disabled until the ValidName setter enables it.
            this.createButton.Enabled = false;
        }

        /// <summary>
        /// Method to show tooltip over de distribution textbox.
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="title">Title</param>
        private void ShowSuperTip(string message, string title)
        {
            // Any error message also marks the name invalid, so ValidateInput returns false after
            // it. It does not touch the Create button; only the ValidName setter does that.
            this.validName = false;

            ToolTipTitleItem toolTipTitle = new ToolTipTitleItem();
            toolTipTitle.Text = title;

            ToolTipItem tooltipItem = new ToolTipItem();
            tooltipItem.Text = message;
            // The error icon goes on the title item, not on the message.
            toolTipTitle.Image = Resources.error;

            ToolTipItem toolTipFooter = new ToolTipItem();
            toolTipFooter.Text = Resources.NDV_RenameFooter;

            ToolTipControllerShowEventArgs showArgs = new ToolTipControllerShowEventArgs();
            SuperToolTip tip = new SuperToolTip();
            tip.Items.Add(toolTipTitle);
            tip.Items.Add(tooltipItem);
            showArgs.SuperTip = tip;

            showArgs.ToolTipType = ToolTipType.SuperTip;

            this.renameToolTipController.ToolTipLocation = ToolTipLocation.BottomLeft;
            this.renameToolTipController.CloseOnClick = DefaultBoolean.True;
            showArgs.ToolTipLocation = ToolTipLocation.BottomLeft;

            // This is the bottom centre of the name box. Its Location is relative to the layout
            // control, which fills the form from (0, 0), so it can be treated as a form client
            // point. With Location (189, 23), width 465 and height 20 it is (421, 43).
            Point point = new Point(this.newNameTextEdit.Location.X + this.newNameTextEdit.Width / 2, this.newNameTextEdit.Location.Y + this.newNameTextEdit.Height);
            this.renameToolTipController.ShowHint(showArgs, PointToScreen(point));
        }

        private void newNameTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key other than backspace (char code 8) turns on validation in EditValueChanging.
            // Nothing here clears the flag, so it stays on for the life of the form.
            if ((int)e.KeyChar != 8)
            {
                this.validateChar = true;
            }
        }

        private void CreateNewDistributionView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the name is valid, the ValidName setter has already hidden the balloon.
            if (!this.validName)
            {
                this.renameToolTipController.HideHint();
            }
        }
        #endregion
    }
}
