/*
 * A modal dialog that collects a new distribution's name and type, and leaves checking and
 * creating to a presenter through events. The constructor passes the view to the presenter. Every
 * assignment to CurrentAction raises ProcessAction, and the presenter can answer through the
 * ValidName and ErrorMessage setters. Edits to the name call ValidateInput, which returns
 * validName as it stands once the ProcessAction handlers have run. Create sets the create action
 * before DialogResult closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lanvivio.Common.Utilities;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.ClientCommon.BaseClass;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Properties;

namespace Lanvivio.Client.FileSplit.UI
{
    public partial class CreateNewDistributionView : DevExpress.XtraEditors.XtraForm, INewDistributionView, IView
    {
        #region EVENTS

        /// <summary>
        /// Used with the Presenter
        /// </summary>
        public event System.EventHandler<System.EventArgs> ProcessAction;
        public event System.EventHandler<System.EventArgs> NewNameChanged;
        public event System.EventHandler<System.EventArgs> NewNameChanging;
        public event System.EventHandler<System.EventArgs> DistributionTypeChanged;
        #endregion EVENTS

        #region PRIVATE VARIABLES

        /// <summary>
        /// Backing field for CurrentAction, read by the presenter while ProcessAction is being
        /// handled.
        /// </summary>
        DistributionAction currentAction;
        NewDistributionViewPresenter mPresenter;
        /// <summary>
        /// Last name-validity result: set by ValidName, cleared by ShowSuperTip, and read by
        /// ValidateInput and the closing handler.
        /// </summary>
        bool validName;
        /// <summary>
        /// Becomes true on the first key press that is not a backspace and is never reset here, so
        /// EditValueChanging only validates after real typing.
        /// </summary>
        bool validateChar;

        #endregion PRIVATE VARIABLES

        /// <summary>
        /// Write-only: shows the error tooltip under the name box and marks the name invalid, but
        /// does not disable Create itself.
        /// </summary>
        public string ErrorMessage
        {
            set 
            {
                ShowSuperTip(value, Resources.NDV_InvalidName);
            }
        }

        /// <summary>
        /// A valid name hides any open tooltip; Create is enabled only while the name is valid.
        /// </summary>
        public bool ValidName
        {
            set 
            {
                validName = value;
                if (validName)
                {
                    renameToolTipController.HideHint();
                }
                createButton.Enabled = validName;
            }
        }


        #region CONSTRUCTOR

        public CreateNewDistributionView()
        {
            InitializeComponent();
            // Created after InitializeComponent so the controls exist when the presenter
            // subscribes or sets properties.
            this.mPresenter = new NewDistributionViewPresenter(this);
            this.newDistribViewLayout.AllowCustomizationMenu = false;
        }

        #endregion CONSTRUCTOR

        #region PUBLIC

        public DistributionAction CurrentAction
        {
            get { return currentAction; }
            // Raises ProcessAction on every set, even when the value is unchanged.
            set
            {
                currentAction = value;
                RequestProcessAction();
            }
        }

        public DistributionType NewDistributionType
        {
            get { return GetDistributionType(); }
        }

        public string NewDistributionName
        {
            get { return newNameTextEdit.Text; }
        }

        /// <summary>
        /// Caps how many characters the name box accepts.
        /// </summary>
        public int PostingNameMaxLength 
        {
            set { this.newNameTextEdit.Properties.MaxLength = value; }
        }

        #endregion PUBLIC

        #region EVENTS

        private void createButton_Click(object sender, EventArgs e)
        {
            // The action is set first so the presenter handles creation before the DialogResult
            // assignment closes the modal form.
            CurrentAction = DistributionAction.OnCreateNewDist;
            DialogResult = DialogResult.OK;
        }

        #endregion EVENTS

        #region PRIVATE

        private void RequestProcessAction()
        {
            // Request the presenter to process the view´s supplied action.
            if (ProcessAction != null)
                ProcessAction(this, EventArgs.Empty);
        }

        /// <summary>
        /// Indices 0 to 3 follow the order of the radio items in the designer; any other index,
        /// such as -1 when nothing is selected, gives NONE.
        /// </summary>
        private DistributionType GetDistributionType()
        {
            DistributionType distributionType = DistributionType.NONE;
            switch (this.distribTypeRadioGroup.SelectedIndex)
            {
                case 0:
                    distributionType = DistributionType.EXCEL;
                    break;
                case 1:
                    distributionType = DistributionType.TEXTUAL;
                    break;
                case 2:
                    distributionType = DistributionType.DELIMITER_AUTOINCREMENT;
                    break;
                case 3:
                    distributionType = DistributionType.IMPORT;
                    break;
            }
            return distributionType;
        }

        
        #endregion PRIVATE

        #region IVIEW MEMBER

        /// <summary>
        /// Raising the event runs its handlers synchronously, so validName reflects whatever they
        /// set before it is returned.
        /// </summary>
        public bool ValidateInput()
        {
            CurrentAction = DistributionAction.OnValidateInput;
            return this.validName;
        }

        #endregion IVIEW MEMBER

        private void newNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateInput();
        }

        private void newNameTextEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Pasting or setting text without a key press skips this check; EditValueChanged still
            // validates afterwards.
            if (this.validateChar)
            {
                ValidateInput();
            }
        }

        private void distribTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DistributionTypeChanged != null)
            {
                this.DistributionTypeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Replaces the designer texts with resource strings; Create stays disabled until the name
        /// is reported valid.
        /// </summary>
        private void CreateNewDistributionView_Load(object sender, EventArgs e)
        {
            this.distribNameLabel.Text = Resources.NDV_DistribName;
            this.createOptionsLabel.Text = Resources.NDV_CreateOptions;
            this.cancelButton.Text = Resources.NDV_Cancel;
            this.createButton.Text = Resources.NDV_Create;
            this.requiredLabel.Text = Resources.NDV_Required;
            this.Text = Resources.NDV_Title;

            this.createButton.Enabled = false;
        }

        private void ShowSuperTip(string message, string title)
        {
            // Showing an error always marks the name invalid, whoever calls this.
            this.validName = false;

            DevExpress.Utils.ToolTipTitleItem toolTipTitle = new DevExpress.Utils.ToolTipTitleItem();
            toolTipTitle.Text = title;

            DevExpress.Utils.ToolTipItem tpiMessage = new DevExpress.Utils.ToolTipItem();
            tpiMessage.Text = message;

            toolTipTitle.Image = Resources.error;
            DevExpress.Utils.ToolTipItem tpiFooter = new DevExpress.Utils.ToolTipItem();
            tpiFooter.Text = Resources.NDV_RenameFooter;

            DevExpress.Utils.ToolTipControllerShowEventArgs toolTipArgs = new DevExpress.Utils.ToolTipControllerShowEventArgs();
            DevExpress.Utils.SuperToolTip superTip = new DevExpress.Utils.SuperToolTip();
            superTip.Items.Add(toolTipTitle);
            superTip.Items.Add(tpiMessage);
            toolTipArgs.SuperTip = superTip;
            toolTipArgs.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.renameToolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.BottomCenter;

            this.renameToolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            toolTipArgs.ToolTipLocation = DevExpress.Utils.ToolTipLocation.BottomCenter;

            //Adjust Location
            System.Drawing.Point location = new Point(
                this.newNameTextEdit.Location.X + this.newNameTextEdit.Width / 2,
                this.newNameTextEdit.Location.Y + this.newNameTextEdit.Height
            );

            //Show the SuperTip
            this.renameToolTipController.ShowHint(toolTipArgs, this.PointToScreen(location));
        }

        private void newNameTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Allow normal deletion of text within the control
            if (e.KeyChar != 8)
            {
                this.validateChar = true;
            }
        }

        private void CreateNewDistributionView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with an invalid name hides the error tooltip so it does not stay on screen
            // after the dialog is gone.
            if (!this.validName)
            {
                this.renameToolTipController.HideHint();
            }
        }
    }
}
