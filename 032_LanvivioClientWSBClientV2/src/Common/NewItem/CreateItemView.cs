/*
 * Collects a new item's name and an indexed/unindexed choice in a modal dialog and returns them as
 * InputDetails. GetUserInput resets the editor, applies the options, shows the form and reads back
 * the fields the button handlers filled in. Each keystroke and each Create click send the
 * candidate name out through ProcessAction. The name counts as valid unless a handler calls
 * ShowBubble during that call, which clears validNewName and shows an error tooltip under the text
 * box. A rejected keystroke is swallowed, and a rejected Create leaves the dialog open.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.Common.NewItem
{
    public partial class CreateItemView : XtraForm, ICreateItemView, IView
    {
        public CreateItemView()
        {
            InitializeComponent();
            createViewLayoutControl.AllowCustomizationMenu = false;
            // The presenter is given this view at construction; the Presenter setter can replace
            // it later.
            presenter = new CreateItemViewPresenter(this);
            // Resource strings replace the designer's fixed "Create" and "Cancel" captions.
            this.createItemButton.Text = Properties.Resources.CIV_Create;
            this.cancelCreateButton.Text = Properties.Resources.CIV_Cancel;
        }

        #region Instance variables

        private bool indexed;
        /// <summary>
        /// True only while a keystroke is being validated, so a ProcessAction handler can read
        /// KeyDownCheck to tell that check apart from the Create-button check.
        /// </summary>
        private bool keyDownCheck;
        private string newItemNameText;
        private CreateItemViewPresenter presenter;
        private bool showIndexOption;
        /// <summary>
        /// Reset to true before each validation; only ShowBubble sets it false.
        /// </summary>
        private bool validNewName;

        #endregion

        #region Properties

        public CreateItemViewPresenter Presenter
        {
            get
            {
                return presenter;
            }
            set
            {
                presenter = value;
            }
        }

        public bool ShowIndexOption
        {
            get
            {
                return showIndexOption;
            }
            set
            {
                showIndexOption = value;
                this.indexTypeRadioGroup.Enabled = value;
            }
        }

        public bool Indexed 
        { 
            get 
            { 
                return indexed; 
            }
            // Radio index 0 is the Indexed item and 1 the UnIndexed one. Setting the index also
            // fires indexTypeRadioGroup_SelectedIndexChanged, which writes the same value back to
            // indexed.
            set
            {
                indexed = value;
                if (value == true)
                {
                    indexTypeRadioGroup.SelectedIndex = 0;
                }
                else
                {
                    indexTypeRadioGroup.SelectedIndex = 1;
                }
            }
        }

        public string NewItemName 
        { 
            get 
            { 
                return newItemNameText; 
            } 
            set
            {
                newItemNameText = value;
            }
        }

        public bool KeyDownCheck
        {
            get
            {
                return keyDownCheck;
            }
            set
            {
                keyDownCheck = value;
            }
        }

        #endregion

        #region Pulic Methods

        public event EventHandler<ActionEventArgs> ProcessAction;

        /// <summary>
        /// Returns null when the user cancels; on OK returns the trimmed name stored by the Create
        /// handler plus the current indexed flag. The form is hidden rather than disposed, so the
        /// same instance can be shown again.
        /// </summary>
        public InputDetails GetUserInput(bool showIndex, NewItemType newItemType, bool isIndexed)
        {
            InputDetails inputs = null;
            Activate();
            newItemTextEdit.Focus();
            // Clears the previous name so a reused dialog starts empty.
            newItemTextEdit.Text = "";
            newItemTextEdit.Refresh();
            newItemTextEdit.Select();
            ShowIndexOption = showIndex;
            Indexed = isIndexed;

            // For any other item type the label keeps whatever text it last had, and the caption
            // copies it.
            if (newItemType == NewItemType.Folder)
            {
                this.newItemLayout.Text = Properties.Resources.CIV_Folder;
            }
            else if (newItemType == NewItemType.Publication)
            {
                this.newItemLayout.Text = Properties.Resources.CIV_Publication;
            }

            this.Text = this.newItemLayout.Text;

            // Blocks until a button handler sets DialogResult.
            DialogResult result = this.ShowDialog(Parent);

            // Any result other than OK or Cancel also falls through and returns null.
            if (result == DialogResult.Cancel)
            {
                this.Hide();
                return inputs;
            }
            else if (result == DialogResult.OK)
            {
                inputs = new InputDetails(newItemNameText, indexed);
            }

            this.Hide();
            return inputs;
        }

        /// <summary>
        /// Meant to be called by a ProcessAction handler while validation runs; clearing
        /// validNewName then makes the caller reject the keystroke or keep the dialog open.
        /// </summary>
        public void ShowBubble(string message, string title)
        {
            validNewName = false;
            ShowSuperTip(message, title);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Keeps indexed in step with user clicks; any index other than 0 or 1, such as -1 with
        /// nothing selected, leaves it unchanged.
        /// </summary>
        private void indexTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (indexTypeRadioGroup.SelectedIndex == 0)
                indexed = true;
            else if (indexTypeRadioGroup.SelectedIndex == 1)
                indexed = false;
        }

        private void cancelCreateButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Enter also lands here because this button is the form's AcceptButton.
        /// </summary>
        private void createItemButton_Click(object sender, EventArgs e)
        {
     
            newItemNameText = this.newItemTextEdit.Text;
            // Trimming means "  Docs " is validated and returned as "Docs".
            newItemNameText = newItemNameText.Trim();

            validNewName = true;
            ValidateNewItemName(newItemNameText);

            if (validNewName)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void ShowSuperTip(string message, string title)
        {
            ToolTipTitleItem titleItem1 = new ToolTipTitleItem();
            titleItem1.Text = title;
            ToolTipItem item1 = new ToolTipItem();
            item1.Text = message;
            titleItem1.Image = Properties.Resources.error;

            ToolTipControllerShowEventArgs args1 = new ToolTipControllerShowEventArgs();
            SuperToolTip t1 = new SuperToolTip();
            t1.Items.Add(titleItem1);
            t1.Items.Add(item1);
            args1.SuperTip = t1;
            args1.ToolTipType = ToolTipType.SuperTip;
            newNametoolTipController.ToolTipLocation = ToolTipLocation.RightBottom;
            // The hint stays open when clicked; it goes away on the next keystroke or when the
            // form deactivates.
            newNametoolTipController.CloseOnClick = DefaultBoolean.False;
            Point point = new Point(newItemTextEdit.Location.X, newItemTextEdit.Location.Y + newItemTextEdit.Height);
            this.newNametoolTipController.ShowHint(args1, newItemTextEdit.PointToScreen(point));
        }
                
        /// <summary>
        /// Validates the name as it would read with the typed character appended at the end, e.g.
        /// text "Repo" plus '/' is checked as "Repo/". Backspace is never checked or blocked.
        /// </summary>
        private void newItemTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Back)
            {
                return;
            }

            string newName = newItemTextEdit.Text + e.KeyChar;

            // Clears the previous error before the new check, so a stale tooltip does not remain
            // after a valid key.
            this.newNametoolTipController.HideHint();

            validNewName = true;
            KeyDownCheck = true;
            ValidateNewItemName(newName);
            KeyDownCheck = false;

            if (!validNewName && e.KeyChar != (char)Keys.Back)
            {
                // Marking the event handled stops the character from reaching the text box.
                e.Handled = true; 
            }
        }

        private void ValidateNewItemName(String newName)
        {
            // With no subscriber nothing is checked and every name passes.
            if (this.ProcessAction != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.NewName = newName;
                args.Command = Action.ValidateNewName;
                this.ProcessAction(this, args);
            }
        }

        private void CreateItemView_Deactivate(object sender, EventArgs e)
        {
            // Hides the tooltip so it does not stay over other windows once the dialog loses
            // focus.
            this.newNametoolTipController.HideHint();
        }

        #endregion
    }
}
