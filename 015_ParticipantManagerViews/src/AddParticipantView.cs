/*
 * A dialog for adding participants to a workspace, or for viewing or editing one, that acts as the
 * view half of AddParticipantPresenter. Each constructor builds the controls, creates the
 * presenter with the view itself, and then talks to it in two ways: through events the presenter
 * subscribes to (AddUser, SearchEmail, RoleChange and the Validate* events) and through properties
 * the presenter reads or sets. Validation results are kept as per-control errors on
 * dxErrorProvider1. enableSave combines those errors with a check that the required fields are
 * non-empty, and the result decides whether the two Add buttons are enabled. Group membership is
 * edited by building a new array from the current members and binding it to the member list. The
 * placeholder-user checkbox hides the e-mail input and drops it from both the required-field rule
 * and the error rule.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvivio.Common;
using ParticipantManager.Presenters;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using ParticipantManager.Views.Properties;
using Lanvivio.Client.ClientCommon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ParticipantManager.Views
{
    /// <summary>
    /// 
    /// </summary>
    public partial class AddParticipantView : Form, IAddParticipant, IView
    {
        /// <summary>
        /// Occurs when [add user].
        /// </summary>
        public event EventHandler<AllowCancelEventArg> AddUser;
        /// <summary>
        /// Occurs when [search email].
        /// </summary>
        public event EventHandler<EventArgs> SearchEmail;
        /// <summary>
        /// Occurs when [role change].
        /// </summary>
        public event EventHandler<EventArgs> RoleChange;
        /// <summary>
        /// Occurs when [email changed].
        /// </summary>
        public event EventHandler<EventArgs> EmailChanged;
        /// <summary>
        /// Occurs when [validate email].
        /// </summary>
        public event EventHandler<StatusEventArgs> ValidateEmail;
        /// <summary>
        /// Occurs when [validate phone].
        /// </summary>
        public event EventHandler<StatusEventArgs> ValidatePhone;
        /// <summary>
        /// Occurs when [validate name].
        /// </summary>
        public event EventHandler<StatusEventArgs> ValidateName;
        /// <summary>
        /// Occurs when [validate organization].
        /// </summary>
        public event EventHandler<StatusEventArgs> ValidateOrganization;
        /// <summary>
        /// Occurs when [reset default values].
        /// </summary>
        public event EventHandler<EventArgs> ResetDefaultValues;

        /// <summary>
        /// Created in both constructors after InitializeComponent and given this view, so it can
        /// hook the events above and drive the properties below.
        /// </summary>
        private AddParticipantPresenter m_presenter;
        private bool m_editMode;
        /// <summary>
        /// Backing flag for IsLanguageFieldsEnabled. EnableLanguageFields forces it back to false
        /// when the fields cannot be shown, so reading the property tells whether they are actually
        /// visible.
        /// </summary>
        private bool isLanguageFieldsEnabled;
        /// <summary>
        /// Set only through ShowMemberRoles. ShowMemberRolesList shows the member-role list only
        /// when this flag is true and the member-of list has at least one item.
        /// </summary>
        private bool memberRolesEnabled;
        private bool enableKeyContact;
        /// <summary>
        /// Backing field for Declaration; in this class it is only read and written through that
        /// property.
        /// </summary>
        private UserDeclarationType declaration;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="workspace"></param>
        public AddParticipantView(IWorkspace workspace)
        {
            // Creates every control, so it has to come before the resource captions and MaxLength
            // assignments below.
            InitializeComponent();
            // In this constructor the presenter is created before the captions are localized. The
            // two-argument constructor creates it last, after the visibility setup.
            m_presenter = new AddParticipantPresenter(this, workspace);
            // Replaces the designer captions with localized resource strings. This constructor
            // leaves labelLang and the sort and alphabet name labels with their designer text.
            Text = Resources.APV_Title;
            labelEmail.Text = Resources.APV_Email;
            labelFName.Text = Resources.APV_FName;
            labelLName.Text = Resources.APV_LName;
            labelPhone.Text = Resources.APV_Phone;
            labelOrg.Text = Resources.APV_Organization;
            labelRole.Text = Resources.APV_Role;
            checkKey.Text = Resources.APV_KeyContact;
            PlaceholderUserCheckEdit.Text = Resources.APV_PlaceholderUserLabel;
            btnLookup.Text = Resources.APV_Search;
            labelWrkspcGrps.Text = Resources.APV_WrkspcGroups;
            labelMemGrps.Text = Resources.APV_MemberGroups;
            btnAddGroup.Text = Resources.APV_Add;
            btnRemoveGroup.Text = Resources.APV_Remove;
            btnAddContinue.Text = Resources.APV_AddContinue;
            btnAddClose.Text = Resources.APV_AddClose;
            btnClose.Text = Resources.APV_Cancel;
            LabelMemberRole.Text = Resources.EGM_MemberRoles;

            // adding this reference here so Language Versioning
            // will see where resource E/F/G/J are referenced that
            // didn't require new ones in Common.Entities
            editFName.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            // Overrides the designer limits (29 for names, 48 for organization) with the lengths
            // from the shared validation rules, so what can be typed matches what the validators
            // accept.
            editLName.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            SortFirstNameTextEdit.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            SortLastNameTextEdit.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            AlphabetFirstNameTextEdit.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            AlphabetLastNameTextEdit.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            editOrg.Properties.MaxLength = ParticipantFieldValidation.OrganizationValidation.Length;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.FormClosing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.FormClosingEventArgs"/> that contains the event data.</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises FormClosing to any subscribers. Setting Cancel to false
            // afterwards undoes any handler's attempt to cancel, so once closing starts the form
            // always closes.
            base.OnFormClosing(e);
            e.Cancel = false;
        }

        /// <summary>
        /// Processes a dialog box key.
        /// </summary>
        /// <returns>
        /// true if the key was processed by the control; otherwise, false.
        /// </returns>
        /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys"/> values that represents the key to process.</param>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape sets DialogResult to Cancel, which closes the modal dialog. The key is still
            // passed on to the base implementation.
            if (keyData == Keys.Escape)
                DialogResult = DialogResult.Cancel;
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="participant"></param>
        public AddParticipantView(IWorkspace workspace, IUIParticipant participant)
        {
            // Constructor used when a participant object is supplied. It also sets up the language
            // and member-role controls before creating the presenter, so the presenter starts from
            // that layout.
            InitializeComponent();
            Text = Resources.APV_Title;
            labelEmail.Text = Resources.APV_Email;
            labelFName.Text = Resources.APV_FName;
            labelLName.Text = Resources.APV_LName;
            labelPhone.Text = Resources.APV_Phone;
            labelOrg.Text = Resources.APV_Organization;
            labelRole.Text = Resources.APV_Role;
            labelLang.Text = Resources.APV_Langauge;
            checkKey.Text = Resources.APV_KeyContact;
            PlaceholderUserCheckEdit.Text = Resources.APV_PlaceholderUserLabel;
            btnLookup.Text = Resources.APV_Search;
            labelWrkspcGrps.Text = Resources.APV_WrkspcGroups;
            labelMemGrps.Text = Resources.APV_MemberGroups;
            btnAddGroup.Text = Resources.APV_Add;
            btnRemoveGroup.Text = Resources.APV_Remove;
            btnAddContinue.Text = Resources.APV_AddContinue;
            btnAddClose.Text = Resources.APV_AddClose;
            btnClose.Text = Resources.APV_Cancel;
            SortLastNameLabel.Text = Resources.APV_SortLastName;
            SortFirstNameLabel.Text = Resources.APV_SortFirstName;
            AlphabetLastNameLabel.Text = Resources.APV_AlphabetLastName;
            AlphabetFirstNameLabel.Text = Resources.APV_AlphabetFirstName;

            // adding this reference here so Language Versioning
            // will see where resource E/F/G/J are referenced that
            // didn't require new ones in Common.Entities
            editFName.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            editLName.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            SortFirstNameTextEdit.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            SortLastNameTextEdit.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            AlphabetFirstNameTextEdit.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            AlphabetLastNameTextEdit.Properties.MaxLength = ParticipantFieldValidation.NameValidation.Length;
            editOrg.Properties.MaxLength = ParticipantFieldValidation.OrganizationValidation.Length;

            // Language visible only for ARC enabled
            if (workspace.ArcEnabled)
            {
                // Only when the workspace is ARC enabled: if no language is selected yet, the
                // first entry is selected.
                if (comboLang.SelectedIndex < 0)
                {
                    comboLang.SelectedIndex = 0;
                }
                comboLang.Visible = true;
                labelLang.Visible = true;
                // The phone length limit depends on ARC mode: maxArcLength when enabled, maxLength
                // otherwise.
                editPhone.Properties.MaxLength = ParticipantPhoneValidation.maxArcLength;
            } 
            else
            {
                labelLang.Visible = false;
                comboLang.Visible = false;
                editPhone.Properties.MaxLength = ParticipantPhoneValidation.maxLength;
            }
            // Shows the member-role controls for now. Later calls to ShowMemberRolesList can hide
            // them again, depending on memberRolesEnabled and whether the member list has items.
            LabelMemberRole.Visible = true;
            MemberRolegroupList.Visible = true;

            // Created last in this constructor, after the captions, length limits and visibility
            // above are in place.
            m_presenter = new AddParticipantPresenter(this, workspace, participant);
            LabelMemberRole.Text = Resources.EGM_MemberRoles;
        }


        /// <summary>
        /// 
        /// </summary>
        public AddParticipantPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string[] Roles
        {
            set
            {
                // Replaces the existing role choices rather than appending to them.
                comboRole.Properties.Items.Clear();
                comboRole.Properties.Items.AddRange(value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string[] Languages
        {
            set
            {
                comboLang.Properties.Items.Clear();
                comboLang.Properties.Items.AddRange(value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public IUIWorkspaceUserGroup[] Groups
        {
            set
            {
                // Binds the array directly, replacing the designer's BindingSource. A horizontal
                // scrollbar is shown only when the list has items.
                imglistAllGroups.DataSource = value;
                imglistAllGroups.HorizontalScrollbar = (imglistAllGroups.ItemCount > 0);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="existingUser"></param>
        public void EditMode(bool existingUser)
        {
            // Locks every participant detail field and takes it out of the tab order. The e-mail
            // box stays editable unless existingUser is true, so for a new user the address can
            // still be changed and searched.
            editFName.Properties.ReadOnly = true;
            editFName.TabStop = false;
            editLName.Properties.ReadOnly = true;
            editLName.TabStop = false;
            editPhone.Properties.ReadOnly = true;
            editPhone.TabStop = false;
            editOrg.Properties.ReadOnly = true;
            editOrg.TabStop = false;
            comboLang.Properties.ReadOnly = true;
            comboLang.TabStop = false;
            SortFirstNameTextEdit.Properties.ReadOnly = true;
            SortFirstNameTextEdit.TabStop = false;
            SortLastNameTextEdit.Properties.ReadOnly = true;
            SortLastNameTextEdit.TabStop = false;
            AlphabetFirstNameTextEdit.Properties.ReadOnly = true;
            AlphabetFirstNameTextEdit.TabStop = false;
            AlphabetLastNameTextEdit.Properties.ReadOnly = true;
            AlphabetLastNameTextEdit.TabStop = false;

            PlaceholderUserCheckEdit.Enabled = false;
            PlaceholderUserCheckEdit.TabStop = false;

            // For an existing user the e-mail is locked as well, and the Search button below is
            // disabled.
            if (existingUser)
            {
                editEMail.Properties.ReadOnly = true;
                editEMail.TabStop = false;
            }

          
            btnLookup.Enabled = !existingUser;
            if (existingUser)
            {
                // Editing an existing user turns the dialog into a save form. It gets a new title,
                // the Add & Continue button is hidden, Add & Close becomes Save Changes, and the
                // language and member-role controls are hidden.
                Text = Resources.APV_EditTitle;
                btnAddContinue.Visible = false;
                btnAddClose.Text = Resources.APV_SaveChanges;
                comboLang.Visible = false;
                labelLang.Visible = false;

                LabelMemberRole.Visible = false;
                MemberRolegroupList.Visible = false;
            }
            // Recomputes the Add buttons for the new state, including the member-role list
            // visibility.
            enableSave();
        }

        /// <summary>
        /// 
        /// </summary>
        public void ResetEditMode()
        {
            // Reverses EditMode: it makes every field editable and tabbable again, re-enables
            // Search, and restores the add title and button captions.
            editEMail.Properties.ReadOnly = false;
            editEMail.TabStop = true;

            editFName.Properties.ReadOnly = false;
            editFName.TabStop = true;

            editLName.Properties.ReadOnly = false;
            editLName.TabStop = true;

            editPhone.Properties.ReadOnly = false;
            editPhone.TabStop = true;
            
            editOrg.Properties.ReadOnly = false;
            editOrg.TabStop = true;

            comboLang.Properties.ReadOnly = false;
            comboLang.TabStop = true;

            btnLookup.Enabled = true;

            SortFirstNameTextEdit.Properties.ReadOnly = false;
            SortFirstNameTextEdit.TabStop = true;
            SortLastNameTextEdit.Properties.ReadOnly = false;
            SortLastNameTextEdit.TabStop = true;
            AlphabetFirstNameTextEdit.Properties.ReadOnly = false;
            AlphabetFirstNameTextEdit.TabStop = true;
            AlphabetLastNameTextEdit.Properties.ReadOnly = false;
            AlphabetLastNameTextEdit.TabStop = true;

            PlaceholderUserCheckEdit.Enabled = true;
            PlaceholderUserCheckEdit.TabStop = true;

            btnAddContinue.Visible = true;
            Text = Resources.APV_Title;
            btnAddClose.Text = Resources.APV_AddClose;
            // Clears the name, phone, organization, sort and alphabet text. The e-mail text, role,
            // language, key contact and group membership are left as they are.
            editFName.Text = string.Empty;
            editLName.Text = string.Empty;
            editPhone.Text = string.Empty;
            editOrg.Text = string.Empty;
            SortFirstNameTextEdit.Text = string.Empty;
            SortLastNameTextEdit.Text = string.Empty;
            AlphabetFirstNameTextEdit.Text = string.Empty;
            AlphabetLastNameTextEdit.Text = string.Empty;
        }

        /// <summary>
        /// Gets or sets the declaration.
        /// </summary>
        /// <value>The declaration.</value>
        public UserDeclarationType Declaration
        {
            get { return declaration; }
            set { declaration = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string EMail
        {
            // The text getters trim surrounding spaces, so a typed " Ann " is returned as "Ann".
            // Phone is the exception and is returned untrimmed.
            get { return editEMail.Text.Trim(); }
            set { editEMail.Text = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string FirstName
        {
            get { return editFName.Text.Trim(); }
            set { editFName.Text = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string LastName
        {
            get { return editLName.Text.Trim(); }
            set { editLName.Text = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string SortFirstName
        {
            get { return SortFirstNameTextEdit.Text.Trim(); }
            set { SortFirstNameTextEdit.Text = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string SortLastName
        {
            get { return SortLastNameTextEdit.Text.Trim(); }
            set { SortLastNameTextEdit.Text = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string AlphabetFirstName
        {
            get { return AlphabetFirstNameTextEdit.Text.Trim(); }
            set { AlphabetFirstNameTextEdit.Text = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string AlphabetLastName
        {
            get { return AlphabetLastNameTextEdit.Text.Trim(); }
            set { AlphabetLastNameTextEdit.Text = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Phone
        {
            get { return editPhone.Text; }
            set { editPhone.Text = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Organization
        {
            get { return editOrg.Text.Trim(); }
            set { editOrg.Text = value; }
        }
        
        /// <summary>
        /// 
        /// </summary>
        public string Role
        {
            // Returns null when nothing is selected or the selected item is not a string. Setting
            // a value that is not in the list gives no selection.
            get { return comboRole.SelectedItem as string; }
            set { comboRole.SelectedItem = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string Language
        {
            get { return comboLang.SelectedItem as string; }
            set { comboLang.SelectedItem = value; }
        }

        /// <summary>
        /// Flag to enable language fields, this is only for ja-JP culture users
        /// </summary>
        public bool IsLanguageFieldsEnabled
        {
            get { return isLanguageFieldsEnabled; }
            // Storing the flag immediately applies visibility through EnableLanguageFields, which
            // may set the flag back to false.
            set { isLanguageFieldsEnabled= value; EnableLanguageFields();}
        }

        /// <summary>
        /// Member Roles enabled flag
        /// </summary>
        public bool ShowMemberRoles
        {
            set
            {
              // Stores the flag and then reapplies member-role visibility using the current member
              // list count.
              memberRolesEnabled = value;
              ShowMemberRolesList(imglistMembersOf.ItemCount > 0);
            }
        }

        /// <summary>
        /// Show or hide participant language related fields based on IsLanguageFieldsEnabled property value
        /// </summary>
        private void EnableLanguageFields()
        {
            // The fields are shown only when the flag is set and the thread culture name is
            // exactly "ja-JP". For example, with the flag set under "en-US" the fields are hidden
            // and IsLanguageFieldsEnabled then reads false.
            if (isLanguageFieldsEnabled && (System.Threading.Thread.CurrentThread.CurrentCulture.ToString() == "ja-JP"))
            {
                UpdateJPFieldsVisibility(true);
            }
            else
            {
                UpdateJPFieldsVisibility(false);
                isLanguageFieldsEnabled = false;
            }
        }

        /// <summary>
        /// Toggles all four sort and alphabet editors and their labels together. Hiding them leaves
        /// their text in place, and the matching properties still return it.
        /// </summary>
        private void UpdateJPFieldsVisibility(bool show)
        {
            SortLastNameTextEdit.Visible = show;
            SortFirstNameTextEdit.Visible = show;
            SortLastNameLabel.Visible = show;
            SortFirstNameLabel.Visible = show;
            AlphabetLastNameTextEdit.Visible = show;
            AlphabetFirstNameTextEdit.Visible = show;
            AlphabetLastNameLabel.Visible = show;
            AlphabetFirstNameLabel.Visible = show;
        }

        public bool ShowPlaceholderUser
        {
            set
            {
                // Controls only visibility. Whether the checkbox can be changed is set separately
                // by EnablePlaceholderUser, EditMode and ResetEditMode.
                PlaceholderUserCheckEdit.Visible = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool KeyContact
        {
            // Bound directly to the checkbox. Changing it raises CheckedChanged, which runs
            // enableSave.
            get { return checkKey.Checked; }
            set { checkKey.Checked = value; }
        }

        public bool IsPlaceholderUser
        {
            get { return PlaceholderUserCheckEdit.Checked; }
            set { PlaceholderUserCheckEdit.Checked = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public IUIWorkspaceUserGroup[] MemberOf
        {
            // Returns null when the member list's source is not an IUIWorkspaceUserGroup array.
            // That is the case before any groups are assigned (the designer's BindingSource) and
            // after clearFields sets it to null.
            get { return imglistMembersOf.DataSource as IUIWorkspaceUserGroup[]; }
            set
            {
                // A null or empty array is ignored, so it cannot clear an existing member list.
                // clearFields clears it by setting the data source directly.
                if (value == null || value.Length == 0)
                    return;
                imglistMembersOf.DataSource = value;
                imglistMembersOf.HorizontalScrollbar = (imglistAllGroups.ItemCount > 0);
                // Member roles appear only once the participant belongs to at least one group and
                // memberRolesEnabled is set.
                ShowMemberRolesList(imglistMembersOf.ItemCount > 0);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public bool EnableKeyContact
        {
            set
            {
                // Disabling the key-contact option also unchecks it, so a disabled checkbox never
                // reports true through KeyContact.
                enableKeyContact = value;
                checkKey.Enabled = value;
                if (!value)
                    checkKey.Checked = false;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public bool EnablePlaceholderUser
        {
            set
            {
                PlaceholderUserCheckEdit.Enabled = value;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public bool EnableLookup
        {
            set
            {
                btnLookup.Enabled = value;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public void ShowDupUserMessage()
        {
            // Modal, informational message owned by this form.
            ILMessageBox.Show(this, Resources.APV_DupUser, Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// 
        /// </summary>
        private void clearFields()
        {
            // Resets every input for the next entry. Assigning Text raises each editor's change
            // event, so EmailChanged and the name and organization checks run here as well.
            editEMail.Text = string.Empty;
            editLName.Text = string.Empty; 
            editFName.Text = string.Empty;
            editOrg.Text = string.Empty;
            editPhone.Text = string.Empty;
            // With a null source, MemberOf returns null and btnAddGroup_Click starts from an empty
            // list.
            imglistMembersOf.DataSource = null;
            comboRole.SelectedIndex = -1;
            comboLang.SelectedIndex = -1;

            checkKey.Checked = false;
            PlaceholderUserCheckEdit.Checked = false;
            SortFirstNameTextEdit.Text = string.Empty;
            SortLastNameTextEdit.Text = string.Empty;
            AlphabetFirstNameTextEdit.Text = string.Empty;
            AlphabetLastNameTextEdit.Text = string.Empty;
            // Raised last, after all fields are blank, so a subscriber can fill in default values
            // without them being cleared again.
            if (ResetDefaultValues != null)
                ResetDefaultValues(this, EventArgs.Empty);
        }

        /// <summary>
        /// A placeholder user has no e-mail, so only the name, organization and phone errors count.
        /// A leftover e-mail error is ignored then. Otherwise any error set on the provider blocks
        /// adding.
        /// </summary>
        private bool HasInputErrors()
        {
            if (PlaceholderUserCheckEdit.Checked)
            {
                return !string.IsNullOrEmpty(dxErrorProvider1.GetError(editLName))
                       || !string.IsNullOrEmpty(dxErrorProvider1.GetError(editFName))
                       || !string.IsNullOrEmpty(dxErrorProvider1.GetError(editOrg))
                       || !string.IsNullOrEmpty(dxErrorProvider1.GetError(editPhone));
            }
            else
            {
                return dxErrorProvider1.HasErrors;                
            }
        }
        /// <summary>
        /// Decides whether both Add buttons are enabled: every required field must be non-empty and
        /// there must be no input errors. The check uses raw Text, so whitespace-only input passes
        /// here and is caught by the trimming checks in the Validating handlers. For example, a
        /// placeholder user with names, organization and phone filled but no e-mail is enabled.
        /// </summary>
        private void enableSave()
        {
            bool enable;

            if (PlaceholderUserCheckEdit.Checked)
            {
                enable = !String.IsNullOrEmpty(editLName.Text) &&
                         !String.IsNullOrEmpty(editFName.Text) &&
                         !String.IsNullOrEmpty(editOrg.Text) &&
                         !String.IsNullOrEmpty(editPhone.Text);
            }
            else
            {
                enable =  !String.IsNullOrEmpty(editEMail.Text) &&
                         !String.IsNullOrEmpty(editLName.Text) &&
                         !String.IsNullOrEmpty(editFName.Text) &&
                         !String.IsNullOrEmpty(editOrg.Text) &&
                         !String.IsNullOrEmpty(editPhone.Text);
            }


            // Also refreshes member-role visibility, since the group buttons and the role checks
            // call this method after changing the member list.
            ShowMemberRolesList(imglistMembersOf.ItemCount > 0);

            // HasInputErrors is evaluated once for each button; both buttons always get the same
            // result.
            btnAddClose.Enabled = !HasInputErrors() && enable;

            btnAddContinue.Enabled = !HasInputErrors() && enable;
        }

        /// <summary>
        /// The designer gives this button DialogResult OK, so the click normally closes the modal
        /// dialog. The AddUser subscriber can veto that by setting Cancel.
        /// </summary>
        private void btnAddClose_Click(object sender, EventArgs e)
        {
            if (HasInputErrors())
                return;
            if (AddUser != null)
            {
                AllowCancelEventArg ce = new AllowCancelEventArg();
                AddUser(sender, ce);
                if (ce.Cancel)
                {
                    // Resetting DialogResult to None keeps the dialog open after a vetoed add, so
                    // the user can correct the input.
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            // Reached when AddUser is not subscribed or did not cancel.
            Close();
        }

        /// <summary>
        /// on New Participant View Add & Continue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddContinue_Click(object sender, EventArgs e)
        {
            // Same validation and AddUser flow as Add & Close. On success, the form stays open
            // with blank fields for the next participant; on veto, the input is kept.
            if (HasInputErrors())
                return;
            if (AddUser != null)
            {
                AllowCancelEventArg ce = new AllowCancelEventArg();
                AddUser(sender, ce);
                if (ce.Cancel)
                {
                    return;
                }
            }
            // Clears the form and raises ResetDefaultValues, then returns focus to the e-mail box
            // ready for the next entry.
            clearFields();
            editEMail.Focus();
        }

        /// <summary>
        /// Forwards every change to the e-mail text, for example so the presenter can enable or
        /// disable Search.
        /// </summary>
        private void editEMail_EditValueChanged(object sender, EventArgs e)
        {
            if (EmailChanged != null)
                EmailChanged(sender, e);
        }
        /// <summary>
        /// Validates characters userdata characters. Checks for ASCII characters only. 
        /// No leading or trailing spaces are allowed. Not empty or null.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editValueChanged(object sender, EventArgs e)
        {
            // Runs on every edit of the first or last name. It passes the text, not the control,
            // as the sender to ValidateName and sets or clears the invalid-character error. It
            // does not call enableSave; the buttons are updated when the field is validated.
            TextEdit editBox = sender as TextEdit;
            if (editBox == null)
                return;

            if (ValidateName == null)
                return;

            StatusEventArgs ce = new StatusEventArgs();
            ValidateName(editBox.Text, ce);
            if (!ce.Status)
            {
                dxErrorProvider1.SetError(editBox, Resources.APV_InvalChar);
            }
            else
            {
                // The error is cleared only when one is present. This also removes a "must have
                // one character" error once the name is valid.
                if (!string.IsNullOrEmpty(dxErrorProvider1.GetError(editBox)))
                {
                    dxErrorProvider1.SetError(editBox, string.Empty);
                }
            }
        }

        /// <summary>
        /// Live check of the organization text on each edit. Unlike the name handler, it passes the
        /// editor itself as the sender.
        /// </summary>
        private void org_ValueChanged(object sender, EventArgs e)
        {
            if (ValidateOrganization != null)
            {
                StatusEventArgs ce = new StatusEventArgs();
                ValidateOrganization(sender, ce);
                if (!ce.Status)
                {
                    dxErrorProvider1.SetError(editOrg, Resources.APV_OrgInvalChar);
                }
                else
                {
                    if (!string.IsNullOrEmpty(dxErrorProvider1.GetError(editOrg)))
                    {
                        dxErrorProvider1.SetError(editOrg, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Sets or clears the e-mail error from the subscriber's verdict. e.Cancel is never set, so
        /// focus can always leave the field. Without a subscriber, the existing error is left
        /// unchanged.
        /// </summary>
        private void editEMail_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ValidateEmail != null)
            {
                StatusEventArgs ne = new StatusEventArgs();
                ValidateEmail(sender, ne);
                if (!ne.Status)
                {
                    dxErrorProvider1.SetError(this.editEMail, Resources.APV_InvalidEmail);
                }
                else
                {
                    dxErrorProvider1.SetError(this.editEMail, string.Empty);
                }
            }
            // Runs whether or not validation happened, so leaving the field always refreshes the
            // Add buttons.
            enableSave();
        }

        /// <summary>
        /// Same pattern as e-mail validation, applied to the phone field with its own message.
        /// </summary>
        private void editPhone_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ValidatePhone != null)
            {
                StatusEventArgs ne = new StatusEventArgs();
                ValidatePhone(sender, ne);
                if (!ne.Status)
                {
                    dxErrorProvider1.SetError(this.editPhone, Resources.APV_InvalidPhone);
                }
                else
                {
                    dxErrorProvider1.SetError(this.editPhone, string.Empty);
                }
            }
            enableSave();
        }

        private void editOrg_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // No leading and trailing spaces allows.  Not empty.  ASCII only allowed.
            if (Organization.Length == 0)
            {
                // An organization that is empty after trimming gets the required-field error, and
                // the character check is skipped.
                dxErrorProvider1.SetError(this.editOrg, Resources.APV_MustHaveOneChar);
                return;
            }

            if (ValidateOrganization != null)
            {
                StatusEventArgs ne = new StatusEventArgs();
                ValidateOrganization(sender, ne);
                if (!ne.Status)
                {
                    dxErrorProvider1.SetError(this.editOrg, Resources.APV_OrgInvalChar);
                }
                else
                {
                    if (!string.IsNullOrEmpty(dxErrorProvider1.GetError(editOrg)))
                    {
                        dxErrorProvider1.SetError(this.editOrg, string.Empty);
                    }
                }
            }
            enableSave();
        }

        /// <summary>
        /// Validates characters userdata characters. Checks for ASCII characters only. 
        /// No leading or trailing spaces are allowed. Not empty or null.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void edit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Shared Validating handler for the first and last name boxes; the sender identifies
            // which one.
            TextEdit editBox = sender as TextEdit;
            if (editBox == null)
                return;

            // Without a ValidateName subscriber it returns before the empty check and before
            // enableSave, so no name error is set.
            if (ValidateName == null)
                return;

            // Whitespace-only input such as "   " counts as empty and gets the required-field
            // error.
            if (editBox.Text.Trim().Length == 0)
            {
                dxErrorProvider1.SetError(editBox, Resources.APV_MustHaveOneChar);
                return;
            }
            
            // No leading and trailing spaces allows.  Not empty.  ASCII only allowed.
            StatusEventArgs ce = new StatusEventArgs();
            // The untrimmed text is passed, so the subscriber sees any leading or trailing spaces.
            ValidateName(editBox.Text, ce);
            if (!ce.Status)
            {
                dxErrorProvider1.SetError(editBox, Resources.APV_InvalChar);
            }
            else
            {
                if (!string.IsNullOrEmpty(dxErrorProvider1.GetError(editBox)))
                {
                    dxErrorProvider1.SetError(editBox, string.Empty);
                }
            }
            enableSave();
        }

        /// <summary>
        /// Copies the current members into a new list, then appends each selected workspace group
        /// whose Group is not already among the members (compared with ==). Groups that are already
        /// members are skipped rather than duplicated.
        /// </summary>
        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            IUIWorkspaceUserGroup[] lgrps = imglistMembersOf.DataSource as IUIWorkspaceUserGroup[];
            List<IUIWorkspaceUserGroup> alist = new List<IUIWorkspaceUserGroup>();
            if (lgrps != null)
            {
                foreach (IUIWorkspaceUserGroup uiwsuger in lgrps)
                {
                    alist.Add(uiwsuger);
                }
            }
            foreach (IUIWorkspaceUserGroup ui in imglistAllGroups.SelectedItems)
            {
                bool found = false;
                if (lgrps != null)
                {
                    foreach (IUIWorkspaceUserGroup uiw in lgrps)
                    {
                        if (uiw.Group == ui.Group)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                    alist.Add(ui);
            }
            // A new array is bound, so the list rebinds, and MemberOf returns this array
            // afterwards.
            imglistMembersOf.DataSource = alist.ToArray();
            enableSave();
        }

        private void btnRemoveGroup_Click(object sender, EventArgs e)
        {
            // Removes the selected member entries from a copy of the current array. List Contains
            // and Remove match by the item's equality, so the selected objects themselves are
            // removed.
            DevExpress.XtraEditors.BaseListBoxControl.SelectedItemCollection lst = imglistMembersOf.SelectedItems;
            IUIWorkspaceUserGroup[] lgrps = imglistMembersOf.DataSource as IUIWorkspaceUserGroup[];
            List<IUIWorkspaceUserGroup> alist = new List<IUIWorkspaceUserGroup>();
            if (lgrps != null)
            {
                foreach (IUIWorkspaceUserGroup uiwsuger in lgrps)
                {
                    alist.Add(uiwsuger);
                }
            }
            foreach (IUIWorkspaceUserGroup ui in lst)
            {
                if (alist.Contains(ui))
                    alist.Remove(ui);
            }
            imglistMembersOf.DataSource = alist.ToArray();
            enableSave();
        }

        private void imglistAllGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Add is enabled only while at least one workspace group is selected.
            btnAddGroup.Enabled = imglistAllGroups.SelectedItems.Count > 0;
        }

        private void imglistMembersOf_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Remove is enabled only while at least one member group is selected.
            btnRemoveGroup.Enabled = imglistMembersOf.SelectedItems.Count > 0;
        }

        private void btnLookup_Click(object sender, EventArgs e)
        {
            // Shows the wait cursor while the synchronous SearchEmail handler runs, then restores
            // the default cursor.
            Cursor = Cursors.WaitCursor;
            if (SearchEmail != null)
                SearchEmail(sender, e);
            Cursor = Cursors.Default;
        }

        private void comboRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised before enableSave, so any field changes the handler makes are counted when
            // the buttons are recomputed.
            if (RoleChange != null)
                RoleChange(sender, e);
            enableSave();
        }

        private void checkKey_CheckedChanged(object sender, EventArgs e)
        {
            enableSave();
        }

        private void PlaceholderUserCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // A placeholder user has no e-mail identity, so the e-mail input, its label and Search
            // are hidden while the box is checked.
            editEMail.Visible = !PlaceholderUserCheckEdit.Checked;
            btnLookup.Visible = !PlaceholderUserCheckEdit.Checked;
            labelEmail.Visible = !PlaceholderUserCheckEdit.Checked;

            // Reuses the RoleChange event, so the subscriber handles placeholder changes the same
            // way as role changes.
            if (RoleChange != null)
                RoleChange(sender, e);

            enableSave();
        }

        private void ShowMemberRolesList(bool enable)
        {
            // The list is shown only when both conditions hold: the member-of list has items and
            // member roles are turned on.
            LabelMemberRole.Visible = enable && memberRolesEnabled;
            MemberRolegroupList.Visible = enable && memberRolesEnabled;
        }

        /// <summary>
        /// All members roles configured in the WorkspaceUserGroupDefinition
        /// </summary>
        public string[] MemberRoles
        {
            set
            {
                // Rebuilds the checklist from scratch. Null yields an empty list, and null or
                // empty role names are skipped, so every role starts unchecked.
                string[] roles = value;
                MemberRolegroupList.Items.Clear();
                if (roles != null)
                {
                    foreach (string role in roles)
                    {
                        if (!string.IsNullOrEmpty(role))
                        {
                            MemberRolegroupList.Items.Add(role, false);
                        }
                    }
                }
                MemberRolegroupList.HorizontalScrollbar = (MemberRolegroupList.Items.Count > 0);
            }
        }

        /// <summary>
        /// All member roles configured in the WorkspaceUserGroupDefinition
        /// and checked for selected role(s)
        /// </summary>
        public string[] SelectedMemberRoles
        {
            get
            {
                List<string> selectedRoles = new List<string>();
                // Only items whose state is fully Checked are returned, and their Value is read as
                // a string.
                foreach (CheckedListBoxItem item in MemberRolegroupList.CheckedItems)
                {
                    if (item != null && item.CheckState == CheckState.Checked)
                    {
                        selectedRoles.Add(item.Value as string);
                    }
                }
                return selectedRoles.ToArray();
            }
            set
            {
                // Only checks the listed roles and never unchecks others. A null array throws when
                // the foreach begins.
                foreach (string role in value)
                {
                    if (!string.IsNullOrEmpty(role))
                    {
                        // FindItem gives a negative index for a role that is not in the list, so
                        // unknown roles are ignored.
                        int i = MemberRolegroupList.FindItem(role);
                        if (i >= 0)
                        {
                            MemberRolegroupList.SetItemChecked(i, true);
                        }
                    }
                }
            }
        }

        private void MemberRolegroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void MemberRolegroupList_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Checking or unchecking a member role recomputes the Add buttons.
            enableSave();
        }
    }
}
