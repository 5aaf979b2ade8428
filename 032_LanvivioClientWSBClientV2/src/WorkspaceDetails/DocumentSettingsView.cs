/*
 * Implements a modal settings dialog for one or more documents, driven by a
 * DocumentSettingsViewPresenter through the IDocumentSettingsView properties. The presenter fills
 * the editors and sets visibility flags, then calls ShowDocumentSettingWindow, which turns
 * viewLoaded on while the dialog is open. While it is on, editor change handlers assign
 * CurrentAction. Each assignment raises ProcessAction at once, so the presenter reacts before the
 * handler continues, and the rename check depends on this by reading validNewName after the event
 * returns. The presenter can read the current choices back through getters such as SelectedGroup,
 * Declaration, EffectiveDate and SelectedFilePath.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.WSBClientV2.Common;
using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.WSBClientV2.Properties;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using Lanvivio.Common.Utilities.Exceptions;
using ILResources = Lanvivio.Common.ILResources.ILResources;
using Lanvivio.Client.BaseUI.Messaging;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{
    public partial class DocumentSettingsView : XtraForm, IDocumentSettingsView, IView
    {
        #region --- Fields ---
        /// <summary>
        /// Created in the constructor with this view; the public Presenter property can replace it.
        /// </summary>
        private DocumentSettingsViewPresenter presenter;
        /// <summary>
        /// Exposed by CurrentAction so a ProcessAction handler can tell which change raised the
        /// event.
        /// </summary>
        private DocumentSettingAction currentAction;
        /// <summary>
        /// Full path from the last accepted file dialog; it keeps its earlier value when the dialog
        /// is cancelled.
        /// </summary>
        private string selectedFile;
        /// <summary>
        /// Title text proposed in the last EditValueChanging event while the dialog was open,
        /// exposed as NewName for validation.
        /// </summary>
        private string newName;
        /// <summary>
        /// Set true just before the ValidateRename event and cleared by ShowInvalidNameMessage; its
        /// value after the event decides whether the title edit is cancelled.
        /// </summary>
        private bool validNewName;
        private bool keyDownCheck;
        /// <summary>
        /// True only while ShowDocumentSettingWindow runs; handlers that check it ignore changes
        /// made by code while the presenter fills the editors.
        /// </summary>
        private bool viewLoaded;
        private GroupUIObject[] availableGroupList;
        private UserUIObject[] availableUserList;
        /// <summary>
        /// Stored only by the EnablePvP setter when IsArcExchange is true; IsPrivateUser reads it
        /// through the private getter.
        /// </summary>
        private bool enablePvP;
        #endregion
        #region --- .ctor ---
        public DocumentSettingsView()
		{
			// Designer setup must run first, since every step below overwrites controls it
			// creates.
			InitializeComponent();
			presenter = new DocumentSettingsViewPresenter(this);

            Text = Resources.DCM_Title;
            cancelButton.Text = Resources.DCM_CANCEL;
            okButton.Text = Resources.LVOV_Save;
           
            // Replaces the designer's owner-type items so each item's value is a
            // DocumentOwnershipType. The OwnerShipType getter casts EditValue to that type, and
            // UpdateOwnershipSelections compares SelectedIndex with the enum's integer values, so
            // the item order None, Group, Person must match those values.
            OwnerTypeImageComboBoxEdit.Properties.Items.Clear();
            OwnerTypeImageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DocumentOwnershipType.None), DocumentOwnershipType.None, 0));
            OwnerTypeImageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DocumentOwnershipType.Group), DocumentOwnershipType.Group, 1));
            OwnerTypeImageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DocumentOwnershipType.Person), DocumentOwnershipType.Person, 2));
            // This raises SelectedIndexChanged, but viewLoaded is still false, so no action is
            // raised; it also gives EditValue a value the OwnerShipType getter can cast.
            OwnerTypeImageComboBoxEdit.SelectedIndex = 0;
            this.ItemForIndex.Text = Resources.DCM_IndexTitle;
            this.ItemForTitle.Text = Resources.DCM_DocTitle;
            this.ItemforFormat.Text = Resources.DCM_Format;
            this.ItemForDocumentSize.Text = Resources.DCM_Size;
            OwnerShipLabel.Text = Resources.DCM_Ownership;
            ItemForChooseOwner.Text = Resources.DCM_ChooseOwner;

            effectiveDateLayoutControl.Text = Resources.DCM_EffectiveDate;
            declarationLayoutControl.Text = Resources.DCM_Declaration;
            ItemForDeclaration.Text = Resources.DCM_DeclationLabel;

            // Index 0 is Private and index 1 is Public; Declaration and IsPrivate both map indices
            // by this order.
            DeclarationRadioGroup.Properties.Items.Clear();
            DeclarationRadioGroup.Properties.Items.Add(new RadioGroupItem(PubsDeclaration.Private, Resources.DCM_PrivateSide));
            DeclarationRadioGroup.Properties.Items.Add(new RadioGroupItem(PubsDeclaration.Public, Resources.DCM_PublicSide));
            DeclarationRadioGroup.SelectedIndex = 0;
            dcmLayoutControl.AllowCustomizationMenu = false;
            ReplaceButton.Text = Resources.DCM_Replace;
            viewLoaded = false;
		}

        public DocumentSettingsViewPresenter Presenter
        {
            get { return presenter; }
            set { presenter = value; }
        }            
        #endregion

        #region --- methods ---
        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
            // return this value.
            DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// When the user picks a type while the dialog is open, this raises UpdateOwnershipType and
        /// then rearranges the owner editors; when code sets OwnerShipType, the setter does the
        /// rearranging itself.
        /// </summary>
        private void OwnerTypeImageComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!viewLoaded)
            {
                return;
            }
            CurrentAction = DocumentSettingAction.UpdateOwnershipType;
            UpdateOwnershipSelections();
        }

        /// <summary>
        /// Shows or hides the owner editors for the selected type and puts the primary choice
        /// first. For Group, the group combo comes first and the user combo is enabled only once a
        /// group has a value. For Person, the order and captions are swapped, and the group combo
        /// waits for a user. Any other index, such as -1, leaves the layout as it was.
        /// </summary>
        private void UpdateOwnershipSelections()
        {
            switch (this.OwnerTypeImageComboBoxEdit.SelectedIndex)
            {
                case (int)DocumentOwnershipType.None:
                    {
                        OwnerShipControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        break;
                    }
                case (int)DocumentOwnershipType.Group:
                    {
                        OwnerShipControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        // Clearing and re-adding the two items is what reorders them inside the
                        // group.
                        OwnerShipControlsGroup.Items.Clear();
                        OwnerShipControlsGroup.Add(ItemForGroupOwner);
                        OwnerShipControlsGroup.Add(ItemForPersonOwne);
                        ItemForGroupOwner.Text = Resources.DCM_GroupOwnerGroupTitle;
                        ItemForPersonOwne.Text = Resources.DCM_GroupOwnerUserTitle;
                        GroupOwnerImageComboEdit.Enabled = true;
                        UserOwnerImageComboEdit.Enabled = GroupOwnerImageComboEdit.EditValue != null;
                        ItemForPersonOwne.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        ItemForGroupOwner.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    }
                case (int)DocumentOwnershipType.Person:
                    {
                        OwnerShipControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        OwnerShipControlsGroup.Items.Clear();
                        OwnerShipControlsGroup.Add(ItemForPersonOwne);
                        OwnerShipControlsGroup.Add(ItemForGroupOwner);
                        ItemForGroupOwner.Text = Resources.DCM_UserOwnerGroupTitle;
                        ItemForPersonOwne.Text = Resources.DCM_UserOwnerUserTitle;
                        ItemForPersonOwne.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        ItemForGroupOwner.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        UserOwnerImageComboEdit.Enabled = true;
                        GroupOwnerImageComboEdit.Enabled = UserOwnerImageComboEdit.EditValue != null;
                        break;
                    }
            }
        }

        private void ReplaceButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog();
        }

        /// <summary>
        /// Returns true only when the user confirms and a non-empty path results, in which case
        /// ReplaceDocument is raised through CurrentAction. Cancelling returns false and leaves
        /// selectedFile unchanged. Any exception is handled, reported in a message box, and also
        /// returns false.
        /// </summary>
        private bool OpenFileDialog()
        {
            bool ret = false;
            try
            {
                System.Windows.Forms.OpenFileDialog openwin = new System.Windows.Forms.OpenFileDialog();
                openwin.Reset();
                openwin.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                openwin.Multiselect = false;
                openwin.RestoreDirectory = true;
                // With existence and name checks off, the dialog accepts any typed name, even one
                // for a file that does not exist.
                openwin.CheckFileExists = false;
                openwin.CheckPathExists = false;
                openwin.ValidateNames = false;
                DialogResult result = openwin.ShowDialog(this);
                if (result != DialogResult.OK)
                {
                    ret = false;
                    return ret;
                }
                else
                {
                    //Since the FileOpen doesn't return the open file name with complete path always. so checked
                    // and assigned explicitly.
                    selectedFile = CommonUtilities.GetFullPathIO(openwin.FileName);
                }
            }
            catch (Exception FileOpenException)
            {
                ret = false;
                ILCException.HandleException(FileOpenException);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ret;
            }
            // Only a non-empty path counts as a replacement; otherwise false is returned without
            // raising an action.
            if (!string.IsNullOrEmpty(selectedFile))
            {
                // Raising the action here lets a ProcessAction handler deal with the new file
                // before OpenFileDialog returns.
                this.CurrentAction = DocumentSettingAction.ReplaceDocument;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Unlike the title, date, declaration and owner-type handlers, this one does not check
        /// viewLoaded, so it raises UpdateOwingGroup for selections made by code as well, such as
        /// setting SelectedGroup.
        /// </summary>
        private void GroupOwnerImageComboEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DocumentSettingAction.UpdateOwingGroup;
        }

        #endregion

        #region --- IDocumentSettingsView Members ---
        /// <summary>
        /// Must be set before EnablePvP, whose setter branches on it.
        /// </summary>
        public bool IsArcExchange
        { get; set; }
        /// <summary>
        /// With IsArcExchange true, the setter shows the radio-group declaration row according to
        /// value, hides the image-combo row and stores value. Otherwise it shows the image-combo
        /// row according to value, hides the radio row and leaves the stored flag as it was. The
        /// private getter therefore reports true only after an arc-exchange assignment of true.
        /// </summary>
        public bool EnablePvP
        {
            private get { return this.enablePvP; }
            set
            {
                if (this.IsArcExchange)
                {
                    this.ItemForDeclaration.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.declarationLayoutControl.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.enablePvP = value;
                }
                else
                {
                    this.declarationLayoutControl.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.ItemForDeclaration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }

        public bool EnableEffectiveDate
        {
            set
            {
                effectiveDateLayoutControl.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Shows or hides the whole ownership section without consulting the selected type, so
        /// setting it true after OwnerShipType chose None makes the owner editors visible again.
        /// </summary>
        public bool EnableOwnership
        {
            set
            {
                this.ItemForOwnershipLabel.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.ItemForChooseOwner.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.OwnerShipControlsGroup.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }
        /// <summary>
        /// Hides the label control as well as its layout row.
        /// </summary>
        public bool ShowIndexNumber
        {
            set
            {
                IndexLabel.Visible = value;
                ItemForIndex.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }
        public bool EnableReplace
        {
            set
            { ItemForReplaceButton.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never; }
        }

        public string IndexNumber
        {
            set { IndexLabel.Text = value; }
        }

        public string DocumentFormat
        {
            set { FormatLabel.Text = value; }
        }

        /// <summary>
        /// Setting Text raises the title editor's change events, which act only while viewLoaded is
        /// true.
        /// </summary>
        public string DocumentTitle
        {
            set { TitleTextEdit.Text = value; }
        }

        public string DocumentSize
        {
            set { DocumentSizeLabel.Text = value; }
        }

        /// <summary>
        /// The getter unboxes EditValue directly, so EditValue must hold a DocumentOwnershipType,
        /// as the constructor's items provide. The setter updates the owner layout itself because
        /// the change handler does nothing before the dialog is shown.
        /// </summary>
        public DocumentOwnershipType OwnerShipType
        {
            get { return (DocumentOwnershipType)this.OwnerTypeImageComboBoxEdit.EditValue; }
            set { this.OwnerTypeImageComboBoxEdit.EditValue = value; this.UpdateOwnershipSelections(); }
        }

        /// <summary>
        /// Rebuilds the group combo from scratch. Null or empty input leaves it empty, null entries
        /// are skipped, and each item's value is the GroupUIObject itself, which is what
        /// SelectedGroup returns.
        /// </summary>
        public GroupUIObject[] AvailableGroupList
        {
            set
            {
                GroupOwnerImageComboEdit.Properties.Items.Clear();
                availableGroupList = value;
                if (availableGroupList != null && availableGroupList.Length > 0)
                {
                    foreach (GroupUIObject group in availableGroupList)
                    {
                        if (group != null)
                        {
                            GroupOwnerImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(group.GroupName, group, -1));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or the value is not a GroupUIObject.
        /// </summary>
        public GroupUIObject SelectedGroup
        {
            get { return this.GroupOwnerImageComboEdit.EditValue as GroupUIObject; }
            set { this.GroupOwnerImageComboEdit.EditValue = value; }
        }

        /// <summary>
        /// Built the same way as the group list, using UserInfo as the caption and the UserUIObject
        /// as the value.
        /// </summary>
        public UserUIObject[] AvailableUserList
        {
            set
            {
                UserOwnerImageComboEdit.Properties.Items.Clear();
                availableUserList = value;
                if (availableUserList != null && availableUserList.Length > 0)
                {
                    foreach (UserUIObject user in availableUserList)
                    {
                        if (user != null)
                        {
                            UserOwnerImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(user.UserInfo, user, -1));
                        }
                    }
                }
            }
        }

        public UserUIObject SelectedUser
        {
            get { return this.UserOwnerImageComboEdit.EditValue as UserUIObject; }
            set { this.UserOwnerImageComboEdit.EditValue = value; }
        }


        /// <summary>
        /// Null before any title edit while the dialog is open; after one, it holds the last
        /// proposed text, even if that edit was then cancelled.
        /// </summary>
        public string NewName
        {
            get { return newName; }
        }

        /// <summary>
        /// Hides the rows that only make sense for a single document: index, title, replace button,
        /// format and size. Setting SelectedIndex to -1 clears the side choice, and setting false
        /// shows the rows again without restoring that choice.
        /// </summary>
        public bool BulkSelectionMode
        {
            set
            {
                this.ItemForIndex.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.ItemForTitle.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                ItemForReplaceButton.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.ItemforFormat.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.ItemForDocumentSize.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                DeclarationRadioGroup.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Returns whether the user confirmed. When the static
        /// WorkspaceDetailsViewPresenter.IsReplaceDocument is set, the form is not shown and only
        /// the file dialog runs. Otherwise the form opens modally with its Parent as owner, and
        /// true means the ok button closed it. viewLoaded is on during either path and reset before
        /// returning.
        /// </summary>
        public bool ShowDocumentSettingWindow()
        {
            WindowState = FormWindowState.Normal;
            viewLoaded = true;
            if (WorkspaceDetailsViewPresenter.IsReplaceDocument)
            {
                bool retStatus = OpenFileDialog();
                viewLoaded = false;
                return retStatus;
            }
            DialogResult ret = ShowDialog(this.Parent);
            this.Hide();
            viewLoaded = false;
            return ret == DialogResult.OK;
        }

        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// The setter raises ProcessAction synchronously on every assignment, even when the value
        /// is unchanged, so assigning the same action twice notifies twice.
        /// </summary>
        public DocumentSettingAction CurrentAction
        {
            get { return currentAction; }
            set { currentAction = value; RequestProcessAction(); }
        }

        /// <summary>
        /// Nothing is raised when no handler is attached.
        /// </summary>
        private void RequestProcessAction()
        {
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The as-cast yields null when the editor is empty or holds something other than a
        /// DateTime.
        /// </summary>
        public DateTime? EffectiveDate
        {
            get { return effectiveDateEdit.EditValue as DateTime?; }
            set { this.effectiveDateEdit.EditValue = value; }
        }
        /// <summary>
        /// The getter never returns null: index 1 gives Public, and any other index, including -1
        /// after BulkSelectionMode, gives Private. The setter ignores null and leaves the current
        /// selection.
        /// </summary>
        public PubsDeclaration? Declaration
        {
            get
            {
                return this.DeclarationRadioGroup.SelectedIndex == 1 ? PubsDeclaration.Public : PubsDeclaration.Private;
            }
            set
            {
                if (value.HasValue)
                {
                    this.DeclarationRadioGroup.SelectedIndex = value.Value == PubsDeclaration.Public ? 1 : 0;
                }
            }
        }
        /// <summary>
        /// True only for index 0, so with no selection (-1) this reports false while Declaration
        /// still reports Private.
        /// </summary>
        public bool IsPrivate
        {
            get
            {
                if (this.DeclarationRadioGroup.SelectedIndex == 0)
                {
                    return true;
                }
                return false;
            }
            set
            {
                this.DeclarationRadioGroup.SelectedIndex = value ? 0 : 1;
            }
        }

        /// <summary>
        /// Has effect only when the arc-exchange branch of EnablePvP last stored true, so it must
        /// be assigned after EnablePvP; it then shows or hides the radio-group declaration row.
        /// </summary>
        public bool IsPrivateUser
        {
            set
            {
                if (this.EnablePvP)
                {
                    this.ItemForDeclaration.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// The path from the last accepted file dialog; null if none was accepted yet.
        /// </summary>
        public string SelectedFilePath
        {
            get { return selectedFile; }
        }
        #endregion
        private void effectiveDateEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!viewLoaded)
            {
                return;
            }
            CurrentAction = DocumentSettingAction.UpdateEffectiveDate;
        }

        private void DeclarationRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!viewLoaded)
            {
                return;
            }
            CurrentAction = DocumentSettingAction.UpdateDeclaration;
        }

        /// <summary>
        /// Runs for every proposed title change while the dialog is open. It hides any earlier
        /// error hint, records the proposed text, assumes it valid and raises ValidateRename. A
        /// handler that rejects the name calls ShowInvalidNameMessage, which clears validNewName,
        /// so the edit is cancelled before it is applied and the old title stays in the box with
        /// the error tooltip under it.
        /// </summary>
        private void TitleTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (!viewLoaded)
            {
                return;
            }
            renameToolTipController.HideHint();
            // The as-cast gives null when the proposed value is not a string.
            newName = e.NewValue as string;
            validNewName = true;
            CurrentAction = DocumentSettingAction.ValidateRename;
            e.Cancel = !validNewName;
        }
        public bool KeyDownCheck
        {
            get { return keyDownCheck; }
            set { keyDownCheck = value; }
        }

        /// <summary>
        /// Marks the pending name invalid and shows an error tooltip with the given title and
        /// message under the title box, closing on click. It rejects the edit only when called
        /// during the ValidateRename event, since EditValueChanging reads validNewName right after
        /// that event returns.
        /// </summary>
        public void ShowInvalidNameMessage(string message, string title)
        {
            validNewName = false;
            ToolTipTitleItem superTip1 = new DevExpress.Utils.ToolTipTitleItem();
            superTip1.Text = title;
            DevExpress.Utils.ToolTipItem item1 = new DevExpress.Utils.ToolTipItem();
            item1.Text = message;

            superTip1.Image = Resources.error;
            DevExpress.Utils.ToolTipItem item4 = new DevExpress.Utils.ToolTipItem();
            item4.Text = Resources.WTLV_RenameFooter;

            DevExpress.Utils.ToolTipControllerShowEventArgs args_1 = new DevExpress.Utils.ToolTipControllerShowEventArgs();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            superToolTip1.Items.Add(superTip1);
            superToolTip1.Items.Add(item1);
            args_1.SuperTip = superToolTip1;
            args_1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            renameToolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.BottomCenter;
            renameToolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            renameToolTipController.ShowHint(args_1, TitleTextEdit);
        }

        /// <summary>
        /// Reached only for changes that passed EditValueChanging, so Rename follows a
        /// ValidateRename that did not reject the name.
        /// </summary>
        private void TitleTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!viewLoaded)
            {
                return;
            }
            CurrentAction = DocumentSettingAction.Rename;
        }

        /// <summary>
        /// Like the group handler, this has no viewLoaded check and raises UpdateOwingUser for
        /// every selection change, including ones made by code.
        /// </summary>
        private void UserOwnerImageComboEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentAction = DocumentSettingAction.UpdateOwingUser;
        }
    }
}
