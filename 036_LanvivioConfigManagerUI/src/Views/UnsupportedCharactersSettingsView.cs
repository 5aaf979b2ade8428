using System;
using System.Windows.Forms;

using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;
using Lanvivio.Common;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI.Views
{
    /// <summary>
    /// view for unsupported characters settings
    /// </summary>
    public partial class UnsupportedCharactersSettingsView : UserControl, IUnsupportedCharactersSettingsView
    {
        #region --- Fields ---
        /// <summary>
        /// presenter used to handle the behaviors
        /// </summary>
        private UnsupportedCharactersSettingsViewPresenter m_presenter;

        /// <summary>
        /// main options presenter
        /// </summary>
        private MainOptionsPresenter m_mainPresenter;
        #endregion

        #region --- Events ---
        /// <summary>
        /// new replacment char for user name entered
        /// </summary>
        public event EventHandler<StatusEventArgs> NewUserNameReplacementChar;

        /// <summary>
        /// new replacement char for organization name entered
        /// </summary>
        public event EventHandler<StatusEventArgs> NewOrgReplacementChar;
        /// <summary>
        /// new replacement char for phone entered
        /// </summary>
        public event EventHandler<StatusEventArgs> NewPhoneReplacementChar;

        /// <summary>
        /// new replacement char for group name entered
        /// </summary>
        public event EventHandler<StatusEventArgs> NewGroupReplacementChar;

        /// <summary>
        /// remove invalid chars for first and last name
        /// </summary>
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInFirstLastNameChanged;
        /// <summary>
        /// remove invalid chars for organization name
        /// </summary>
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInOrgNameChanged;
        /// <summary>
        /// remove invalid chars for group name
        /// </summary>
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInGroupNameChanged;
        /// <summary>
        /// remove invalid chars for telephone number
        /// </summary>
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInTelephoneNumberChanged;
        #endregion


        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainPresenter">mainPresenter</param>
        public UnsupportedCharactersSettingsView(MainOptionsPresenter mainPresenter)
        {
            // mainPresenter is read in the adapter check below, so a null argument throws there,
            // after the controls are already built.
            this.m_mainPresenter = mainPresenter;
            InitializeComponent();
            // SFDC_CLIENT gets its own title and description resources, and every other adapter
            // type falls back to the _MELTEVEL variants. The header label uses the same resource in
            // both branches.
            if (mainPresenter.AdapterType == AdapterType.SFDC_CLIENT)
            {
                this.lblHeader.Text = Resources.UCSV_Title;
                UnSupportCharactersHeaderLabel.Text = Resources.UnSupportedCharacterSettings;
                UnSupportCharactersHintLabel.Text = Resources.UCSV_Description;
            }
            else
            {
                this.lblHeader.Text = Resources.UCSV_Title_MELTEVEL;
                UnSupportCharactersHeaderLabel.Text = Resources.UnSupportedCharacterSettings;
                UnSupportCharactersHintLabel.Text = Resources.UCSV_Description_MELTEVEL;
            }
            ReplaceRemoveCharactersCheckBox.Text = Resources.UCSV_RemoveReplaceUnSupported;
            ForLabel.Text = Resources.UCSV_For;
            ReplaceWithLabel.Text = Resources.UCSV_ReplaceWith;
            RemoveUnsupportedCharsLabel.Text = Resources.UCSV_RemoveUnsupportedChars;
            FirstNameLastNameLabel.Text = Resources.UCSV_FirstLastName;
            OrganizationNameLabel.Text = Resources.UCSV_OrganizationName;
            OrLabel.Text = Resources.UCSV_Or;
            GroupLabel.Text = Resources.UCSV_Group;
            TelephoneNumberLabel.Text = Resources.UCSV_TelephoneNumber;
            OnlyAcceptsLabel.Text = Resources.UCSV_OnlyAccepts;           
            // The presenter is created last, so it receives a view whose controls already exist
            // and carry their localized text.
            m_presenter = new UnsupportedCharactersSettingsViewPresenter(this, m_mainPresenter);
        }

        #endregion

        #region properties to support the IUnsupportedCharactersSettingsView Interface

        /// <summary>
        /// gets or sets the first and last name unsupported characters replacement value
        /// </summary>
        public string FirstLastNameReplaceCharacter
        {
            // MaxLength is 1, but that limits typing only. Text assigned through this setter can
            // be longer. The value is empty when the user deletes the character.
            get { return this.FirstLastNameReplaceCharTextBox.Text; }
            set { this.FirstLastNameReplaceCharTextBox.Text = value; }
        }

        /// <summary>
        /// gets or sets the organization name unsupported characters replacement value
        /// </summary>
        public string OrganizationNameReplaceCharacter
        {
            // Setting this raises TextChanged when the text differs, so loading a value also
            // raises NewOrgReplacementChar and refreshes the error mark.
            get { return this.OrgNameReplaceCharTextBox.Text; }
            set { this.OrgNameReplaceCharTextBox.Text = value; }
        }
        /// <summary>
        /// gets or sets the group name unsupported characters replacement value
        /// </summary>
        public string GroupNameReplaceCharacter
        {
            get { return this.GroupReplaceCharTextBox.Text; }
            set { this.GroupReplaceCharTextBox.Text = value; }
        }
        /// <summary>
        /// gets or sets the telephone numeber unsupported characters replacement value
        /// </summary>
        public string TelephoneNumeberReplaceCharacter
        {
            get { return this.TelephoneReplaceCharTextBox.Text; }
            set { this.TelephoneReplaceCharTextBox.Text = value; }
        }

        /// <summary>
        /// gets or sets a value indicating whether to remove first and last name unsupported characters 
        /// </summary>
        public bool RemoveFirstLastNameInvalidCharacter
        {
            // Setting this raises CheckedChanged when the value differs. That disables the replace
            // box and raises RemoveUnSupCharsInFirstLastNameChanged, even when the presenter is
            // the one setting it.
            get { return this.RemoveUnSupCharsInFirstLastNameCheckBox.Checked; }
            set { this.RemoveUnSupCharsInFirstLastNameCheckBox.Checked = value; }
        }

        /// <summary>
        /// gets or sets a value indicating whether to remove organization name unsupported characters
        /// </summary>
        public bool RemoveOrganizationNameInvalidCharacter
        {
            get { return this.RemoveUnSupCharsInOrgNameCheckBox.Checked; }
            set { this.RemoveUnSupCharsInOrgNameCheckBox.Checked = value; }
        }

        /// <summary>
        /// gets or sets a value indicating whether to remove group name unsupported characters
        /// </summary>
        public bool RemoveGroupNameInvalidCharacter
        {
            get { return this.RemoveUnSupCharsInGroupNameCheckBox.Checked; }
            set { this.RemoveUnSupCharsInGroupNameCheckBox.Checked = value; }
        }

        /// <summary>
        /// gets or sets a value indicating whether to remove telephone name unsupported characters
        /// </summary>
        public bool RemoveTelephoneNumeberInvalidCharacter
        {
            get { return this.RemoveUnSupCharsInTelephoneNumberCheckBox.Checked; }
            set { this.RemoveUnSupCharsInTelephoneNumberCheckBox.Checked = value; }
        }

        /// <summary>
        /// gets or sets a value indicating if invalid characters will be removed or replace with an alternative character
        /// </summary>
        public bool EnableReplaceOrRemoveInvalidCharacter
        {
            // The group's Enabled state follows this through CheckedChanged. It matches only
            // because the group starts disabled and the box starts unchecked. Assigning the same
            // value raises nothing.
            get { return this.ReplaceRemoveCharactersCheckBox.Checked; }
            set { this.ReplaceRemoveCharactersCheckBox.Checked = value; }
        }

        /// <summary>
        /// invalid error message for first last name service specific character
        /// </summary>
        public string FirstLastNameReplaceCharacterError
        {
            // There is a setter only. Reading happens through ValidationErrors. An empty string
            // removes the error mark from the text box.
            set { this.UnsupportedCharactersErrorProvider.SetError(this.FirstLastNameReplaceCharTextBox, value); }
        }

        /// <summary>
        /// invalid error message for organization name service specific character
        /// </summary>
        public string OrganizationNameReplaceCharacterError
        {
            set { this.UnsupportedCharactersErrorProvider.SetError(this.OrgNameReplaceCharTextBox, value); }

        }
        /// <summary>
        /// invalid error message for group name service specific character
        /// </summary>
        public string GroupNameReplaceCharacterError
        {
            set { this.UnsupportedCharactersErrorProvider.SetError(this.GroupReplaceCharTextBox, value); }

        }
        /// <summary>
        /// invalid error message for telephone service specific character
        /// </summary>
        public string TelephoneNumeberReplaceCharacterError
        {
            set { this.UnsupportedCharactersErrorProvider.SetError(this.TelephoneReplaceCharTextBox, value); }

        }
        #endregion

        #region properties to support the IView Interface

        /// <summary>
        /// gets the name of the view
        /// </summary>
        public string ViewName
        {
            // This is the same resource the header label shows.
            get { return Resources.UnSupportedCharacterSettings; }
        }

        /// <summary>
        /// gets the view's presenter
        /// </summary>
        public BaseConfigPresenter Presenter
        {
            // This is never null once the constructor has finished.
            get { return this.m_presenter; }
        }

        /// <summary>
        /// gets any invalid settings error messages so that the specific view can be brought to the screen when
        /// presentation is canceled
        /// </summary>
        public string ValidationErrors
        {
            // ensure all messages are returned in the error
            get { return this.UnsupportedCharactersErrorProvider.GetError(this.FirstLastNameReplaceCharTextBox) +
                    this.UnsupportedCharactersErrorProvider.GetError(this.OrgNameReplaceCharTextBox) + 
                    this.UnsupportedCharactersErrorProvider.GetError(this.TelephoneReplaceCharTextBox) +
                    this.UnsupportedCharactersErrorProvider.GetError(this.GroupReplaceCharTextBox); }
        }

        /// <summary>
        /// invalid settings event to notify their are settings out of range or contradicting settings
        /// </summary>
        public event EventHandler InvalidSettings;

        #endregion

        #region ----- Event Handlers ---

        /// <summary>
        /// enables or disables the invalid characters processing group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReplaceRemoveCharactersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group disables every child control but keeps their checked states and
            // text, so the settings survive being switched off and on.
            this.InvalidCharactersProcessingGroup.Enabled = this.ReplaceRemoveCharactersCheckBox.Checked;
        }

        /// <summary>
        /// enables or disables replacement char
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveUnSupCharsInFirstLastNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Removal takes precedence over replacement, so the replacement box is disabled while
            // removal is checked. It keeps its character and any error mark.
            this.FirstLastNameReplaceCharTextBox.Enabled = !this.RemoveUnSupCharsInFirstLastNameCheckBox.Checked;

            if (this.RemoveUnSupCharsInFirstLastNameChanged != null)
            {
                // The args carry nothing from the view. Subscribers read the view properties to
                // learn the new state. Any Message they set here is ignored.
                StatusEventArgs args = new StatusEventArgs();
                this.RemoveUnSupCharsInFirstLastNameChanged(this, args);
            }
        }

        /// <summary>
        /// enables or disables replacement char
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveUnSupCharsInOrgNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Removal takes precedence over replacement. This mirrors the first and last name
            // handler.
            this.OrgNameReplaceCharTextBox.Enabled = !this.RemoveUnSupCharsInOrgNameCheckBox.Checked;

            if (this.RemoveUnSupCharsInOrgNameChanged != null)
            {
                StatusEventArgs args = new StatusEventArgs();
                this.RemoveUnSupCharsInOrgNameChanged(this, args);
            }
        }

        /// <summary>
        /// enables or disables replacement char
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveUnSupCharsInGroupNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Removal takes precedence over replacement. This mirrors the first and last name
            // handler.
            this.GroupReplaceCharTextBox.Enabled = !this.RemoveUnSupCharsInGroupNameCheckBox.Checked;

            if (this.RemoveUnSupCharsInGroupNameChanged != null)
            {
                StatusEventArgs args = new StatusEventArgs();
                this.RemoveUnSupCharsInGroupNameChanged(this, args);
            }
        }

        /// <summary>
        /// enables or disables replace char
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveUnSupCharsInTelephoneNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Removal takes precedence over replacement. This mirrors the first and last name
            // handler.
            this.TelephoneReplaceCharTextBox.Enabled = !this.RemoveUnSupCharsInTelephoneNumberCheckBox.Checked;

            if (this.RemoveUnSupCharsInTelephoneNumberChanged != null)
            {
                StatusEventArgs args = new StatusEventArgs();
                this.RemoveUnSupCharsInTelephoneNumberChanged(this, args);
            }
        }


        /// <summary>
        /// notify validation class of new char to replace unsupported characters with
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirstLastNameReplaceCharTextBox_TextChanged(object sender, EventArgs e)
        {
            // if there is a subscriber (from the view's presenter)
            if (this.NewUserNameReplacementChar != null)
            {
                // The subscriber reports its verdict by filling args.Message, and that text
                // becomes the error mark. An empty message clears the mark. With no subscriber the
                // previous mark stays as it was.
                StatusEventArgs args = new StatusEventArgs();
                this.NewUserNameReplacementChar(this, args);

                // display any error
                this.UnsupportedCharactersErrorProvider.SetError(this.FirstLastNameReplaceCharTextBox, args.Message);
            }
        }

        /// <summary>
        /// load event of the view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UnsupportedCharactersSettingsView_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// new invalid replacement char.
        /// notifies validation class of new char
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrgNameReplaceCharTextBox_TextChanged(object sender, EventArgs e)
        {
            // if there is a subscriber (from the view's presenter)
            if (this.NewOrgReplacementChar != null)
            {
                // The subscriber fills args.Message with the verdict on the organization name
                // character, and an empty message clears the mark.
                StatusEventArgs args = new StatusEventArgs();
                this.NewOrgReplacementChar(this, args);

                // display any error
                this.UnsupportedCharactersErrorProvider.SetError(this.OrgNameReplaceCharTextBox, args.Message);
            }
        }

        /// <summary>
        /// new invalid replacement char.
        /// notifies validation class of new char
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupReplaceCharTextBox_TextChanged(object sender, EventArgs e)
        {
            // if there is a subscriber (from the view's presenter)
            if (this.NewGroupReplacementChar != null)
            {
                // The subscriber fills args.Message with the verdict on the group name character,
                // and an empty message clears the mark.
                StatusEventArgs args = new StatusEventArgs();
                this.NewGroupReplacementChar(this, args);

                // display any error
                this.UnsupportedCharactersErrorProvider.SetError(this.GroupReplaceCharTextBox, args.Message);
            }
        }

        /// <summary>
        /// new invalid replacement char.
        /// notifies validation class of new char
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TelephoneReplaceCharTextBox_TextChanged(object sender, EventArgs e)
        {
            // if there is a subscriber (from the view's presenter)
            if (this.NewPhoneReplacementChar != null)
            {
                // The subscriber fills args.Message with the verdict on the telephone character.
                // An empty message clears the mark, for example when the character is one of those
                // listed as accepted.
                StatusEventArgs args = new StatusEventArgs();
                this.NewPhoneReplacementChar(this, args);

                // display any error
                this.UnsupportedCharactersErrorProvider.SetError(this.TelephoneReplaceCharTextBox, args.Message);
            }
        }

        #endregion
    }
}
