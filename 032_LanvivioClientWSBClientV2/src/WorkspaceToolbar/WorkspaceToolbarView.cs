/*
 * A toolbar user control that shows an exchange list, a "show" filter and two command buttons, and
 * reports user actions through events and a presenter built on this view. LoadWorkspaceList fills
 * the exchange combo with a leading "all items" row (value -1) followed by one row per workspace,
 * so combo index i maps to m_workspaceList[i - 1] and presenter.DisabledRows[i - 1]. The selection
 * handler, the item painter and the disabled-row check all rely on that offset of one.
 * previousIndex records the last accepted combo index, so a change event for a row that is already
 * selected does nothing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceToolbar
{
    public partial class WorkspaceToolbarView : UserControl, IWorkspaceToolbarView
    {
        #region Data members
        /// <summary>
        /// Holds the list passed to LoadWorkspaceList by reference; the selection handler indexes
        /// into it with the combo index minus one.
        /// </summary>
        ArrayList m_workspaceList = null;
        WorkspaceToolbarViewPresenter presenter;
         #endregion
        #region Constructors
        /// <summary>
        /// The designer controls must exist before the presenter and the text assignments below can
        /// use them.
        /// </summary>
        public WorkspaceToolbarView()
        {
            InitializeComponent();

            presenter = new WorkspaceToolbarViewPresenter(this);
            LabelExchange.Text = Properties.Resources.WTV_Exchange;           
            AddToQueueButton.Text = Properties.Resources.WTV_barButtonItem_AddToQueue;
            PermissionNewContentButton.Text = Properties.Resources.WTV_PermissionNewContent;

            layoutControl1.AllowCustomizationMenu = false;                                                
            InitFilterItems();
            // Appends one image after the images loaded from the resource stream in
            // InitializeComponent.
            imageCollection1.AddImage(global::Lanvivio.Client.WSBClientV2.Properties.Resources.HtmlEnabledSecuredArcWorkspace);
        }
        #endregion
        #region Events
        public event EventHandler< CommandItemClickEventArgs> CommandItemClick;

   
        public event EventHandler<SelectedWorkspaceEventArg> SelectionChanged;
        public event EventHandler<UserItemsFilterArgs> FilterSelectionChanged;
        /// <summary>
        /// Reads and writes the same field that the selection handler compares against.
        /// </summary>
        public int PreviousIndex
        {
            get
            {
                return previousIndex;
            }
            set
            {
                previousIndex = value;
            }
        }
        #endregion
        #region Methods

        int previousIndex = -1;
        public WorkspaceToolbarViewPresenter Presenter
        {
            get
            {
                return presenter;
            }
        }
        /// <summary>
        /// Rebuilds the exchange combo from the given list and resets the selection state.
        /// </summary>
        public void LoadWorkspaceList(ArrayList workspaces)
        {

            //copy the list for use when the sleected index changed and return its value
            m_workspaceList = workspaces;
            // Resetting to -1 matches the SelectedIndex of -1 set below, so the change event it
            // may raise returns at the previousIndex check.
            previousIndex = -1;

            //  close the dropdown
            // pre-hide the droplist
           ExchangeListImageComboEdit.SelectedIndex = -1;

           ExchangeListImageComboEdit.Properties.Items.Clear();
                      

            // Row 0 has value -1 and image -1; the selection handler treats this row as "return to
            // main folder".
            ExchangeListImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(FilterTypes.AllItems), -1, -1));
            if (m_workspaceList != null)
            {
                foreach (UIWorkspaceItem item in m_workspaceList)
                {
                    // Three item types are remapped to other image slots; every other type is
                    // shifted by 8, so a type whose value is 3 uses image index 11.
                    int imageIndex = (int)item.Type;
                    switch (imageIndex)
                    {
                        case (int)ExchangeItemTypes.LIGHT_COLLABORATION: imageIndex = (int)ExchangeItemTypes.ACEXCHANGE; break;
                        case (int)ExchangeItemTypes.QUESTIONNAIRE: imageIndex = (int)ExchangeItemTypes.QUESTIONNAIRE_EXCHANGE; break;
                        case (int)ExchangeItemTypes.SIMPLE_WORKSPACE: imageIndex = (int)ExchangeItemTypes.SIMPLEWORKSPACE; break;
                        default: imageIndex += 8; break;
                    }
                    ExchangeListImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(item.Name, item.ID, imageIndex));
                }
            }
            AddToQueueButton.Enabled = false;      // may not have anything in the queue
            // Resets the filter combo to its first entry, which InitFilterItems fills with
            // AllItems.
            UserItemsFilterImageComboEdit.SelectedIndex = 0;
        }

        public void UpdateSelectedWorkspaceName(string selectedWorkspace, ExchangeItemTypes exchangeType)
        {
            if (selectedWorkspace.Contains("&"))
            {
                selectedWorkspace.Replace("&", "&&");
            }

            ExchangeListImageComboEdit.EditValue = selectedWorkspace;
            // Stores the resulting index so that a later change event for the same row returns
            // early in the selection handler.
            previousIndex = ExchangeListImageComboEdit.SelectedIndex;
        }

        public void SetSelectedIndex(int selecedIndex)
        {
            ExchangeListImageComboEdit.SelectedIndex = selecedIndex;
        }

        /// <summary>
        /// For the update and save commands, the filter label and combo are hidden while the queue
        /// button is enabled and shown while it is disabled.
        /// </summary>
        public void EnableToolbarItem(CommandTypes ToolbarID, bool value)
        {
            switch (ToolbarID)
            {
                case CommandTypes.UpdateWorkspace:
                case CommandTypes.Update:
                case CommandTypes.Save:

                    this.AddToQueueButton.Enabled = value;

                    this.ItemForLabelUserItems.Visibility = !value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.UserItemsLayoutItem.Visibility = !value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                    break;

                case CommandTypes.SetPermissionToNewContent:
                       
                       // The permission button's layout item starts hidden in the designer; this
                       // case is the only place in this class that shows it again.
                       this.ItemForSetPermissionToNewContent.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                      this.PermissionNewContentButton.Enabled = value;
                      break;
                default:
                     // Any command not listed above only shows a message box; no control state
                     // changes.
                     ILMessageBox.Show("Menu Command Enabler not implemented: " + ToolbarID.ToString()); break;
            }
        }

        /// <summary>
        /// Each filter item stores its FilterTypes value as its edit value, which lets the filter
        /// handler cast EditValue straight back to FilterTypes.
        /// </summary>
        void InitFilterItems()
        {
            UserItemsFilterImageComboEdit.Properties.Items.Clear();
            UserItemsFilterImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(FilterTypes.AllItems), FilterTypes.AllItems, (int)FilterTypes.AllItems));
            UserItemsFilterImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(FilterTypes.Created), FilterTypes.Created, (int)FilterTypes.Created));
            UserItemsFilterImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(FilterTypes.Subscribed), FilterTypes.Subscribed, (int)FilterTypes.Subscribed));
            UserItemsFilterImageComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(FilterTypes.Disabled), FilterTypes.Disabled, (int)FilterTypes.Disabled));
            // When this runs from the constructor, FilterSelectionChanged has no subscribers yet,
            // so the null check in the filter handler keeps the event from being raised.
            UserItemsFilterImageComboEdit.SelectedIndex = 0;
            this.LabelUserItems.Text = Properties.Resources.WLV_Show;
        }

        #endregion

        #region Event Handlers

        private void imageComboBoxEdit1_SelectedValueChanged(object sender, EventArgs e)
        {
            // The first row with value -1 raises the change-to-main-folder command and skips the
            // workspace lookup.
            if (ExchangeListImageComboEdit.SelectedIndex == 0 && Convert.ToInt32 (ExchangeListImageComboEdit.EditValue) == -1)
            {
                // return to main folder
                CommandItemClickEventArgs args = new CommandItemClickEventArgs(CommandTypes.VIRTUAL_CHANGE_TO_MAIN_FOLDER);
                CommandItemClick(this, args);
                return;
            }
            if (ExchangeListImageComboEdit.SelectedIndex == previousIndex)
            {
                return;
            }
            // Turns the combo index into a list index; for example, combo row 3 maps to
            // m_workspaceList[2] and DisabledRows[2].
            int cbIndex = ExchangeListImageComboEdit.SelectedIndex - 1;                        
            if (cbIndex >= 0 && presenter.DisabledRows[cbIndex] == 1)
            {
                //restore the cadence - this can happen since clicking row beneath cursor doesn't close selection window, only the arrow key seen by simulateKey slection does
                this.ExchangeListImageComboEdit.SelectedIndex = this.previousIndex;
                return;
            }
            if (cbIndex < 0)
            {
                // A combo index of 0 or -1 that passed the earlier checks falls back to the first
                // workspace in the list.
                cbIndex = 0;
            }
            SelectedWorkspaceEventArg selectedWorkspaceEventArg = new SelectedWorkspaceEventArg();
            selectedWorkspaceEventArg.SlectedWorkspace = m_workspaceList[cbIndex] as UIWorkspaceItem;            
            SelectionChanged(this, selectedWorkspaceEventArg);
        }

        private void imageComboBoxEdit1_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // Row 0, the "all items" row, is never grayed out; every other row reads its disabled
            // flag at e.Index - 1.
            if (e.Index > 0)
            {
                if (presenter.DisabledRows[e.Index - 1] == 1)
                {
                    e.Appearance.BackColor = Color.LightGray;
                }
            }
        }

        #region ISetPermissionToRequestAccess

        /// <summary>
        /// Returns true only when the user picks Yes. When folderPermissions is set, the dialog
        /// also shows a title and custom Continue and Cancel captions.
        /// </summary>
        public bool CheckSetPermissionRequired(string message, string messageTitle, bool folderPermissions)
        {
            if (folderPermissions)
            {                
                return DialogResult.Yes ==
                                ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, messageTitle, MessageBoxButtons.YesNo
                                   , MessageBoxIcon.Question, new string[] { Properties.Resources.FP_Continue, Properties.Resources.FP_Cancel });

            }
            else
            {
                return DialogResult.Yes ==
                               ILMessageBox.Show( message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.YesNo
                                  , MessageBoxIcon.Question);
            }
        }

        #endregion

        private void imageComboBoxEdit1_Popup(object sender, EventArgs e)
        {
            // PopupForm is not public, so reflection reads it from PopupBaseEdit to reach the
            // popup list box.
            PopupListBoxForm listBoxForm = typeof(PopupBaseEdit).GetProperty("PopupForm",
                                System.Reflection.BindingFlags.Instance
                                | System.Reflection.BindingFlags.NonPublic).GetValue
                                (ExchangeListImageComboEdit, null) as PopupListBoxForm;

            // Attaching the controller to the popup list box is what makes GetActiveObjectInfo
            // fire for the rows of the dropdown.
            listBoxForm.ListBox.ToolTipController = exchangeNameToolTipController;
        }

        private void exchangeNameToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl is DevExpress.XtraEditors.Popup.PopupListBox)
            {
                DevExpress.XtraEditors.Popup.PopupListBox popupListBox =
                 e.SelectedControl as DevExpress.XtraEditors.Popup.PopupListBox;

                // A negative index means the pointer is not over a row, so no tooltip is set.
                int index = popupListBox.IndexFromPoint(e.ControlMousePosition);
                if (index >= 0)
                {
                    var edit = popupListBox.OwnerEdit as DevExpress.XtraEditors.ImageComboBoxEdit;
                    if (edit == null) return;
                    var item = edit.Properties.Items[index];

                    // The item object is the tooltip key and its string form is the text, so the
                    // row under the pointer shows its full text.
                    DevExpress.Utils.ToolTipControlInfo info
                        = new DevExpress.Utils.ToolTipControlInfo(item, Convert.ToString(item));
                    e.Info = info;
                }
            }
        }

        private void AddToQueueButton_Click(object sender, EventArgs e)
        {
            // The queue button raises the UpdateWorkspace command, the same command that
            // EnableToolbarItem uses to enable the button.
            CommandItemClickEventArgs commandItemClickEventArgs = new CommandItemClickEventArgs(CommandTypes.UpdateWorkspace);
            CommandItemClick(this, commandItemClickEventArgs);
        }

        private void UserItemsFilterImageComboEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterSelectionChanged != null && UserItemsFilterImageComboEdit.EditValue != null)
            {
                // The cast works because InitFilterItems stored FilterTypes values as the item
                // values; the sender passed on is the filter combo, not this view.
                FilterSelectionChanged(sender, new UserItemsFilterArgs((FilterTypes)UserItemsFilterImageComboEdit.EditValue));
            }
        }

        private void PermissionNewContentButton_Click(object sender, EventArgs e)
        {
                // Raises the same command that EnableToolbarItem uses to show and enable this
                // button.
                CommandItemClickEventArgs commandItemClickEventArgs = new CommandItemClickEventArgs(CommandTypes.SetPermissionToNewContent);
                CommandItemClick(this, commandItemClickEventArgs);

        }
        #endregion

    }
 }
