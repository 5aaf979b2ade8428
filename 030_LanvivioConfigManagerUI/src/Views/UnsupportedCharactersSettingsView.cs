/*
 * Shows per-field settings for unsupported characters in imported data, where each of four fields
 * either replaces them with one character or drops them. The constructor picks resource texts by
 * adapter type and then builds the presenter, passing this view to it. The interface properties
 * read and write control state directly, so setting one fires the same control events as a user
 * edit. Text and check changes raise the view's events with a fresh StatusEventArgs, and a
 * handler's Message is shown through the error provider. ValidationErrors later collects those
 * messages.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;
using Lanvivio.GARRORIX.AdminSettings.Platform;

namespace Lanvivio.ConfigManagerUI.Views
{
	public partial class UnsupportedCharactersSettingsView : UserControl, IUnsupportedCharactersSettingsView
    {
        /// <summary>
        /// Assigned as the last step of the constructor and returned by the Presenter property.
        /// </summary>
        UnsupportedCharactersSettingsViewPresenter m_presenter = null;
        /// <summary>
        /// Stored before InitializeComponent because the constructor reads its AdapterType to pick
        /// the header and hint texts.
        /// </summary>
        MainOptionsPresenter m_mainPresenter = null;

        // Events
        public event EventHandler<StatusEventArgs> NewUserNameReplacementChar;
        /// <summary>
        /// Raised from the TextChanged handlers of the matching replacement boxes, only when at
        /// least one handler is attached.
        /// </summary>
        public event EventHandler<StatusEventArgs> NewOrgReplacementChar;
        public event EventHandler<StatusEventArgs> NewPhoneReplacementChar;
        public event EventHandler<StatusEventArgs> NewGroupReplacementChar;

        /// <summary>
        /// Raised after the matching replacement box has been enabled or disabled. The args are
        /// passed as newly constructed and nothing from them is read back.
        /// </summary>
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInFirstLastNameChanged;
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInOrgNameChanged;
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInGroupNameChanged;
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInTelephoneNumberChanged;

        /// <summary>
        /// The mainPresenter must not be null, because its AdapterType is read before anything else
        /// uses it.
        /// </summary>
        public UnsupportedCharactersSettingsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            // Must run before the text assignments below, since the label and check box fields are
            // only created inside InitializeComponent.
            InitializeComponent();

            //load Constant strings
            if (mainPresenter.AdapterType.Equals(AdapterType.CH))
            {
                // AdapterType.CH gets the plain title and description, and every other adapter
                // type gets the MELTEVEL variants of both strings.
                this.UnSupportCharactersHeaderLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_Title;
                this.UnSupportCharactersHintLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_Description;
            }
            else
            {
                this.UnSupportCharactersHeaderLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_Title_MELTEVEL;
                this.UnSupportCharactersHintLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_Description_MELTEVEL;
            }
            // These resource strings replace the placeholder texts set in InitializeComponent.
            this.ReplaceRemoveCharactersCheckBox.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_RemoveReplaceUnSupported;
            this.ForLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_For;
            this.ReplaceWithLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_ReplaceWith;
            this.RemoveUnsupportedCharsLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_RemoveUnsupportedChars;
            this.FirstNameLastNameLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_FirstLastName;
            this.OrganizationNameLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_OrganizationName;
            this.OrLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_Or;
            this.GroupLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_Group;
            this.TelephoneNumberLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_TelephoneNumber;
            this.OnlyAcceptsLabel.Text = global::Lanvivio.ConfigManagerUI.Properties.Resources.UCSV_OnlyAccepts;

            // Built only after all controls exist and their texts are final, so the presenter gets
            // a fully built view.
            m_presenter = new UnsupportedCharactersSettingsViewPresenter(this, m_mainPresenter);
        }

        #region IUnsupportedCharactersSettingsView Members

        /// <summary>
        /// The New User Name replacement char
        /// </summary>
        public string FirstLastNameReplaceCharacter
        {
            get
            {
                // Returns the raw box text. MaxLength 1 limits typing only, so the value may be
                // empty or, after a programmatic set, longer than one character.
                return FirstLastNameReplaceCharTextBox.Text;
            }
            set
            {
                // Assigning a different text fires FirstLastNameReplaceCharTextBox_TextChanged,
                // which raises NewUserNameReplacementChar and refreshes the error icon just as a
                // user edit would.
                FirstLastNameReplaceCharTextBox.Text = value;
            }
        }
        /// <summary>
        /// The New Org name replacement char
        /// </summary>
        public string OrganizationNameReplaceCharacter
        {

            get
            {
                // Same raw-text behaviour as FirstLastNameReplaceCharacter, for the organization
                // name box.
                return OrgNameReplaceCharTextBox.Text;
            }
            set
            {
                // Fires OrgNameReplaceCharTextBox_TextChanged when the text changes, so validation
                // runs on programmatic loads too.
                OrgNameReplaceCharTextBox.Text = value;
            }
        }
        /// <summary>
        /// The New Group replacement char
        /// </summary>
        public string GroupNameReplaceCharacter
        {
            get
            {
                // Same raw-text behaviour as FirstLastNameReplaceCharacter, for the group box.
                return GroupReplaceCharTextBox.Text;
            }
            set
            {
                GroupReplaceCharTextBox.Text = value;
            }
        }
        /// <summary>
        /// New Phone replacement char
        /// </summary>
        public string TelephoneNumeberReplaceCharacter
        {
            get
            {
                return TelephoneReplaceCharTextBox.Text;
            }
            set
            {
                // Fires TelephoneReplaceCharTextBox_TextChanged when the text changes, which
                // raises NewPhoneReplacementChar.
                TelephoneReplaceCharTextBox.Text = value;
            }
        }

        /// <summary>
        /// Remove User name Invalid chars flag.
        /// </summary>
        public bool RemoveFirstLastNameInvalidCharacter
        {
            get
            {
                return RemoveUnSupCharsInFirstLastNameCheckBox.Checked;
            }
            set
            {
                // Changing Checked fires the CheckedChanged handler, which disables or enables the
                // replace box and raises RemoveUnSupCharsInFirstLastNameChanged. Assigning the
                // current value fires nothing.
                RemoveUnSupCharsInFirstLastNameCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Remove Org name Invalid chars flag.
        /// </summary>
        public bool RemoveOrganizationNameInvalidCharacter
        {
            get
            {
                return RemoveUnSupCharsInOrgNameCheckBox.Checked;
            }
            set
            {
                // Same effect as RemoveFirstLastNameInvalidCharacter, acting on the organization
                // name box.
                RemoveUnSupCharsInOrgNameCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Remove Group name Invalid chars flag.
        /// </summary>
        public bool RemoveGroupNameInvalidCharacter
        {
            get
            {
                return RemoveUnSupCharsInGroupNameCheckBox.Checked;
            }
            set
            {
                // Same effect as RemoveFirstLastNameInvalidCharacter, acting on the group box.
                RemoveUnSupCharsInGroupNameCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Remove Phone Number Invalide Chars flag.
        /// </summary>
        public bool RemoveTelephoneNumeberInvalidCharacter
        {
            get
            {
                return RemoveUnSupCharsInTelephoneNumberCheckBox.Checked;
            }
            set
            {
                // Same effect as RemoveFirstLastNameInvalidCharacter, acting on the telephone box.
                RemoveUnSupCharsInTelephoneNumberCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Check if feature is enabled.
        /// </summary>
        public bool EnableReplaceOrRemoveInvalidCharacter
        {
            get
            {
                return ReplaceRemoveCharactersCheckBox.Checked;
            }
            set
            {
                // A change runs ReplaceRemoveCharactersCheckBox_CheckedChanged, which is the only
                // place the per-field group box is enabled. That box starts disabled.
                ReplaceRemoveCharactersCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// The New User Name replacement char error
        /// </summary>
        public string FirstLastNameReplaceCharacterError
        {
            set
            {
                // Write-only. An empty string clears the icon beside the box, and a non-empty one
                // shows it with that message.
                this.UnsupportedCharactersErrorProvider.SetError(
                   FirstLastNameReplaceCharTextBox, value);
            }
        }
        /// <summary>
        /// The New Org name replacement char error
        /// </summary>
        public string OrganizationNameReplaceCharacterError
        {

            set
            {
                // Shows or clears the error icon beside the organization name replacement box.
                this.UnsupportedCharactersErrorProvider.SetError(
                   OrgNameReplaceCharTextBox, value);
            }
        }
        /// <summary>
        /// The New Group replacement char error
        /// </summary>
        public string GroupNameReplaceCharacterError
        {
            set
            {
                // Shows or clears the error icon beside the group replacement box.
                this.UnsupportedCharactersErrorProvider.SetError(
                   GroupReplaceCharTextBox, value);
            }
        }
        /// <summary>
        /// New Phone replacement char error
        /// </summary>
        public string TelephoneNumeberReplaceCharacterError
        {
            set
            {
                // Shows or clears the error icon beside the telephone replacement box.
                this.UnsupportedCharactersErrorProvider.SetError(
                   TelephoneReplaceCharTextBox, value);
            }
        }

        public string ViewName
        {
            get 
            { 
                // Display name of this settings page, taken from resources rather than from the
                // designer.
                return global::Lanvivio.ConfigManagerUI.Properties.Resources.UnSupportedCharacterSettings;
            }
        }
        #endregion

        #region IBaseOptionsView Members

        public BaseConfigPresenter Presenter
        {
            // Exposed as BaseConfigPresenter; it is the same
            // UnsupportedCharactersSettingsViewPresenter built in the constructor.
            get { return m_presenter; }
        }

        public string ValidationErrors
        {
            get
            {
                // Joins the four current error messages with no separator, in the order first/last
                // name, organization, telephone, group. If the first/last name box holds "A" and
                // the group box holds "B", the result is "AB". It is empty when every message is
                // empty.
                return

                this.UnsupportedCharactersErrorProvider.GetError(FirstLastNameReplaceCharTextBox) +
                this.UnsupportedCharactersErrorProvider.GetError(OrgNameReplaceCharTextBox) +
                this.UnsupportedCharactersErrorProvider.GetError(TelephoneReplaceCharTextBox) +
                this.UnsupportedCharactersErrorProvider.GetError(GroupReplaceCharTextBox)
                ;
            }
        }

        public event EventHandler InvalidSettings;


        #endregion

        private void ReplaceRemoveCharactersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group disables every child control but keeps their values and error
            // messages, so ValidationErrors still reports them.
            this.InvalidCharactersProcessingGroup.Enabled = this.ReplaceRemoveCharactersCheckBox.Checked;
        }

        private void RemoveUnSupCharsInFirstLastNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A field uses either replace or remove, so checking remove disables its replacement
            // box. Any error already set on that box stays.
            FirstLastNameReplaceCharTextBox.Enabled = !RemoveUnSupCharsInFirstLastNameCheckBox.Checked;
            if (RemoveUnSupCharsInFirstLastNameChanged != null)
            {
                // A fresh args object is made for each change and nothing is read from it
                // afterwards.
                StatusEventArgs status = new StatusEventArgs();
                RemoveUnSupCharsInFirstLastNameChanged(this, status);
            }
        }

        private void RemoveUnSupCharsInOrgNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking remove for organization names disables that replacement box.
            OrgNameReplaceCharTextBox.Enabled = !RemoveUnSupCharsInOrgNameCheckBox.Checked;
            if (RemoveUnSupCharsInOrgNameChanged != null)
            {
                StatusEventArgs status = new StatusEventArgs();
                RemoveUnSupCharsInOrgNameChanged(this, status);
            }
        }

        private void RemoveUnSupCharsInGroupNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking remove for group names disables that replacement box.
            GroupReplaceCharTextBox.Enabled = !RemoveUnSupCharsInGroupNameCheckBox.Checked;
            if (RemoveUnSupCharsInGroupNameChanged != null)
            {
                StatusEventArgs status = new StatusEventArgs();
                RemoveUnSupCharsInGroupNameChanged(this, status);
            }
        }

        private void RemoveUnSupCharsInTelephoneNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking remove for telephone numbers disables that replacement box.
            TelephoneReplaceCharTextBox.Enabled = !RemoveUnSupCharsInTelephoneNumberCheckBox.Checked;
            if (RemoveUnSupCharsInTelephoneNumberChanged != null)
            {
                StatusEventArgs status = new StatusEventArgs();
                RemoveUnSupCharsInTelephoneNumberChanged(this, status);
            }
        }

        private void FirstLastNameReplaceCharTextBox_TextChanged(object sender, EventArgs e)
        {
            // With no subscriber, nothing is validated and any earlier error on the box stays as
            // it was.
            if (NewUserNameReplacementChar != null)
            {
                StatusEventArgs status = new StatusEventArgs();
                // Handlers report a problem by setting status.Message. The line below shows that
                // message, so a handler that leaves Message empty clears the icon.
                NewUserNameReplacementChar(this, status);
                this.UnsupportedCharactersErrorProvider.SetError(
                    FirstLastNameReplaceCharTextBox, status.Message);
            }
        }

        private void OrgNameReplaceCharTextBox_TextChanged(object sender, EventArgs e)
        {
            if (NewOrgReplacementChar != null)
            {
                StatusEventArgs status = new StatusEventArgs();
                // Same pattern as the first/last name box: the handler's Message becomes the error
                // shown beside the organization box.
                NewOrgReplacementChar(this, status);
                this.UnsupportedCharactersErrorProvider.SetError(
                    OrgNameReplaceCharTextBox, status.Message);
            }

        }

        private void GroupReplaceCharTextBox_TextChanged(object sender, EventArgs e)
        {
            if (NewGroupReplacementChar != null)
            {
                StatusEventArgs status = new StatusEventArgs();
                // Same pattern: the handler's Message becomes the error shown beside the group
                // box.
                NewGroupReplacementChar(this, status);
                this.UnsupportedCharactersErrorProvider.SetError(
                    GroupReplaceCharTextBox, status.Message);
            }
        }

        private void TelephoneReplaceCharTextBox_TextChanged(object sender, EventArgs e)
        {
            if (NewPhoneReplacementChar != null)
            {
                StatusEventArgs status = new StatusEventArgs();
                // Same pattern: the handler's Message becomes the error shown beside the telephone
                // box.
                NewPhoneReplacementChar(this, status);
                this.UnsupportedCharactersErrorProvider.SetError(
                    TelephoneReplaceCharTextBox, status.Message);
            }
        }

    }
}
