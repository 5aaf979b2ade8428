/*
 * Implements a modal dialog view that lets the user step through a list of distribution items and
 * edit the current one in a settings panel and, for Excel-based distributions, a template-fields
 * panel. The form creates its presenter with itself and reports each step to listeners by
 * assigning CurrentAction, which raises ProcessAction every time. Loading, position changes,
 * browsing, saving and cancelling each set a different action. A hidden data navigator holds the
 * position in CurrentItems, and selecting an item moves that position and rebinds the settings
 * panel and the heading label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Helpers;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Controls;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI
{
    public class EditDistributionItem : BaseProgressNotificationForm, IEditDistributionItemView
    {
        /// <summary>
        /// Starts as an empty list, so PositionChanged can read Count before a caller assigns
        /// CurrentItems.
        /// </summary>
        private BindingList<DistributionItemUIObject> currentItems = new BindingList<DistributionItemUIObject>();
        private DistributionUIObject currentDistribution;
        private EditDistributionItemPresenter mPresenter;
        private DistributionAction currentAction;

        /// <summary>
        /// Owner passed to ShowDialog, so the dialog stays modal over that control.
        /// </summary>
        private Control parentForm;
        private DistributionItemUIObject currentItem;

        private BindingList<TemplateFieldValueUIObject> templateFieldValueItems;
        private DistributionType currentDistributionType;

        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl editDistributionItemLayout;
        private DevExpress.XtraLayout.LayoutControlGroup editDistribItemLayoutGroup;
        private DevExpress.XtraEditors.DataNavigator itemsDataNavigator;
        private DevExpress.XtraLayout.LayoutControlItem dataNavigatorLayout;
        private DevExpress.XtraEditors.LabelControl uniqueIdentifierName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private EditDistributionItemFieldsControl itemFieldsControl;
        private DevExpress.XtraLayout.LayoutControlItem fieldslayout;
        private EditDistributionItemSettingsControl itemSettingsControl;
        private DevExpress.XtraLayout.LayoutControlItem settingsLayout;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraLayout.LayoutControlItem saveButtonLayout;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonLayout;
        private DevExpress.XtraLayout.EmptySpaceItem bottomEmptySpace;

        public EditDistributionItem(Control parentForm)
        {
            InitializeComponent();

            this.parentForm = parentForm;
            // The presenter gets this form as its view before any handler can raise ProcessAction.
            mPresenter = new EditDistributionItemPresenter(this);
            itemSettingsControl.BrowseFolder += OnItemBrowseFolderRequested;
            // Stops users from opening the layout control's runtime customization menu.
            editDistributionItemLayout.AllowCustomizationMenu = false;
        }

        public BindingList<DistributionItemUIObject> CurrentItems
        {
            get { return currentItems; }
            set
            {
                // Assigning the same list again changes nothing and does not rebind the navigator.
                if (currentItems == value)
                    return;
                currentItems = value;
                // A null list is stored, but the navigator keeps its previous data source.
                if (currentItems != null)
                {
                    itemsDataNavigator.DataSource = currentItems;
                   
                }
            }
        }

        private void ItemsDataNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            switch (e.Button.ButtonType)
            {
                case DevExpress.XtraEditors.NavigatorButtonType.Append:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.CancelEdit:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.EndEdit:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.NextPage:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.PrevPage:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.Remove:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.First:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.Prev:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.Next:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.Last:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.Edit:
                    break;
                case DevExpress.XtraEditors.NavigatorButtonType.Custom:
                    break;
            }
        }


        private void EditDistributionItem_Load(object sender, EventArgs e)
        {
            // Raised on Load, so the dialog reports the start of editing before the form is first
            // shown.
            CurrentAction = DistributionAction.StartEditDistributionItem;
        }

        /// <summary>
        /// Listeners get only the sender; they read the requested step from CurrentAction.
        /// </summary>
        private void RequestProcessAction()
        {
            ProcessAction?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised on every CurrentAction assignment, even when the value does not change.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// Method to process brings the edit distribution control and set the current distribution item to the editDistributionItemControl
        /// </summary>
        /// <param name="editItem">current Distribution item. This is item which has to be edited</param>
        public void StartEditDistributionItem(DistributionItemUIObject editItem)
        {
            // Blocks until Save, Cancel or the title-bar close button sets a DialogResult.
            ShowDialog(parentForm);
        }


        /// <summary>
        /// Sets  the current distribution item to be shown in the editDistributionItemControl
        /// </summary>
        public DistributionItemUIObject CurrentItem
        {
            set
            {
                currentItem = value;
                // Stores the item and then moves the navigator to it, so getting this property
                // returns the item set here until a navigator move replaces it.
                SelectCurrentItem(currentItem);
            }
            get
            {
                return currentItem;
            }

        }
        public DistributionUIObject CurrentDistribution
        {
            get { return currentDistribution; }
            set
            {
                // Only the reference is stored; nothing on the form is redrawn.
                if (currentDistribution == value)
                    return;
                currentDistribution = value;
            }
        }

        public BindingList<TemplateFieldValueUIObject> TemplateFieldValueItems
        {
            get { return templateFieldValueItems; }
            set
            {
                if (templateFieldValueItems == value)
                    return;
                templateFieldValueItems = value;
                // Forwards the list to the fields panel, which is visible only for Excel-based
                // distributions.
                itemFieldsControl.CurrentData = templateFieldValueItems;
            }
        }

        /// <summary>
        /// Write-only pass-through; the settings panel owns the workspace choices.
        /// </summary>
        public ICollection<WorkspaceUIObject> WorkspacesList
        {
            set { itemSettingsControl.WorkspaceList = value; }
        }

        public ICollection<GroupUIObject> GroupList
        {
            set { itemSettingsControl.GroupList = value; }
        }

        public DistributionAction CurrentAction
        {
            get { return currentAction; }
            set
            {
                currentAction = value;
                // Assignment and notification happen together, so code that reads CurrentAction
                // inside a handler sees the action that raised it.
                RequestProcessAction();
            }
        }

        /// <summary>
        /// ItemsDataNavigator_PositionChanged method enables control items when the distribution item gets changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsDataNavigator_PositionChanged(object sender, EventArgs e)
        {
            //if operation is save, do nothing
            if (CurrentAction == DistributionAction.SaveCurrentEditDistributionItemOnly)
                return;

            //Check if navigator position is on border and other conditions
            if (itemsDataNavigator.Position < currentItems.Count && itemsDataNavigator.Position >= 0)
            {
                //Get the selected item
                DistributionItemUIObject eventCurrentItem = currentItems[itemsDataNavigator.Position];

                // Position was checked against 0 and Count above, so only a null element in the
                // list is skipped here.
                if (eventCurrentItem != null)
                {
                    // Writes the field, not the CurrentItem property, so SelectCurrentItem is not
                    // called again from inside this handler.
                    currentItem = eventCurrentItem;

                    //If Flup check is enabled, set it
                    if (!eventCurrentItem.IsFlupEnabled)
                    {                                              
                        // Raised only when the item has Flup disabled, and always before
                        // BindItemControl, so listeners see the two actions in that order.
                        CurrentAction = DistributionAction.EnableFlupControlChanges;
                    }                  

                    //Bind the selected item to the item control
                    CurrentAction = DistributionAction.BindItemControl;
                    // The settings panel is bound after BindItemControl has been raised.
                    itemSettingsControl.CurrentData = eventCurrentItem;
                    uniqueIdentifierName.Text = eventCurrentItem.MappingColumnName;
                    // The label turns red only when neither a matching nor a unique document was
                    // found; if either one was found, it shows the plain column name in black.
                    if (!eventCurrentItem.MatchingDocumentFound &&
                        !eventCurrentItem.UniqueDocumentFound)
                    {
                        uniqueIdentifierName.ForeColor = Color.Red;
                        uniqueIdentifierName.Text =  eventCurrentItem.MappingColumnName + Resources.ED_UniqueIdNotFound;
                    }
                    else
                    {
                        uniqueIdentifierName.ForeColor = Color.Black;
                        uniqueIdentifierName.Text = eventCurrentItem.MappingColumnName;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the current distribution item to be used for editing
        /// </summary>
        /// <param name="currentDistributionItem"></param>
        private void SelectCurrentItem(DistributionItemUIObject currentDistributionItem)
        {
            // A null list or item leaves the navigator and label as they are.
            if (currentItems != null && currentDistributionItem != null)
            {
                // The old position is kept so the code below can tell whether the navigator
                // actually moved.
                int navigatorPosition = itemsDataNavigator.Position;

                //Changing position to redraw page. Position change and redraw is not happening automatically
                //After few Position changes, they are happening but its not fully reliable 
                itemsDataNavigator.Position = currentItems.IndexOf(currentDistributionItem); 
                                               
                // The label is set here as well as in the binding code below, so it shows the
                // right name even when only PositionChanged does the binding.
                uniqueIdentifierName.Text = currentDistributionItem.MappingColumnName;
                if (!currentDistributionItem.MatchingDocumentFound && !currentDistributionItem.UniqueDocumentFound)
                {
                    uniqueIdentifierName.ForeColor = Color.Red;
                    uniqueIdentifierName.Text = currentDistributionItem.MappingColumnName + " - " + Resources.ED_UniqueIdNotFound;
                }
                else
                {
                    uniqueIdentifierName.ForeColor = Color.Black;
                    uniqueIdentifierName.Text = currentDistributionItem.MappingColumnName;
                }
                //navigator position is 0 and initial position are the same
                //or navigator position is not zero i.e not the first item and initial position different
                if ((itemsDataNavigator.Position == 0) || (navigatorPosition == itemsDataNavigator.Position))
                {
                    // For example, with three items and the navigator on 2, selecting the item at
                    // 2 does not move it, so the binding is done here; selecting the item at 1
                    // moves it and leaves the binding to PositionChanged. Position 0 is always
                    // rebound here too.
                    if (currentItems.Count >= 1)
                    {
                        // Indexes with the new position, which IndexOf gave when the item was in
                        // the list.
                        DistributionItemUIObject eventCurrentItem = currentItems[itemsDataNavigator.Position];

                        if (eventCurrentItem != null)
                        {
                            // As in PositionChanged, the field is written directly so this method
                            // does not call itself again.
                            currentItem = eventCurrentItem;

                            //If Flup check is enabled, set it
                            if (!eventCurrentItem.IsFlupEnabled)
                            {
                                CurrentAction = DistributionAction.EnableFlupControlChanges;
                            }

                            //Bind the selected item to the item control
                            CurrentAction = DistributionAction.BindItemControl;
                            itemSettingsControl.CurrentData = eventCurrentItem;
                            uniqueIdentifierName.Text = eventCurrentItem.MappingColumnName;

                            if (!eventCurrentItem.MatchingDocumentFound && !eventCurrentItem.UniqueDocumentFound)
                            {
                                uniqueIdentifierName.ForeColor = Color.Red;
                                uniqueIdentifierName.Text = eventCurrentItem.MappingColumnName + " - " + Resources.ED_UniqueIdNotFound;
                            }
                            else
                            {
                                uniqueIdentifierName.ForeColor = Color.Black;
                                uniqueIdentifierName.Text = eventCurrentItem.MappingColumnName;
                            }
                        }
                    }
                }
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Set before DialogResult so that PositionChanged, which skips this action, does not
            // rebind while the dialog closes.
            CurrentAction = DistributionAction.SaveCurrentEditDistributionItemOnly;
            // Assigning DialogResult closes the modal dialog and returns OK to the ShowDialog
            // caller.
            DialogResult = DialogResult.OK;
        }

        private void OnItemBrowseFolderRequested(object sender, EventArgs args)
        {
            // Raised when the settings panel's BrowseFolder event fires; the dialog stays open.
            CurrentAction = DistributionAction.ItemBrowseFolder;
        }


        /// <summary>
        /// Escape also reaches this handler, because this button is the form's CancelButton.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            CurrentAction = DistributionAction.CancelEditDistributionItem;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Covers closing from the title bar or by code, where no button handler has set an action.
        /// </summary>
        private void EditDistributionItem_FormClosing(object sender, FormClosingEventArgs e)
        {
            // prevents control box from closing the common dialog
            if ((e.CloseReason == CloseReason.UserClosing) || (e.CloseReason == CloseReason.None))
            {
                // Only a dialog that is not closing with OK reports a cancel, so a save is never
                // followed by a cancel action from here.
                if (DialogResult != DialogResult.OK)
                {
                    // reset the disable... in case the common dialog was popped for index location.
                    CurrentAction = DistributionAction.CancelEditDistributionItem;
                }
            }
        }

        /// <summary>
        /// While the form is disabled its title-bar close button is hidden, so the user cannot
        /// close the dialog from the title bar until it is enabled again.
        /// </summary>
        private void EditDistributionItem_EnabledChanged(object sender, EventArgs e)
        {
            // 630910 in order to prevent closing the common dialog when indexing a document
            ControlBox = Enabled;
        }

        public void ShowUniqueIdentifierErrorMessage(string errorMessage)
        {
            // A null or empty message shows no box at all.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                ILMessageBox.Show(errorMessage, 
                    Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }

        public DistributionType CurrentDistributionType
        {
            set
            {
                currentDistributionType = value;
                // The fields panel is shown only for Excel-based distributions; every other type
                // hides it and the settings panel keeps its place.
                if (currentDistributionType == DistributionType.ExcelBased)
                {
                    fieldslayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    fieldslayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// The label uses AutoEllipsis, so a long column name or error suffix is cut off; the
        /// tooltip shows the full text.
        /// </summary>
        private void uniqueIdentifierName_TextChanged(object sender, EventArgs e)
        {
            uniqueIdentifierName.ToolTip = uniqueIdentifierName.Text;
        }

        /// <summary>
        /// Runs after the first display, so the settings panel opens at its top after data was
        /// bound during Load.
        /// </summary>
        private void EditDistributionItem_Shown(object sender, EventArgs e)
        {
            itemSettingsControl.ScrollToTop();
        }

        /// <summary>
        /// The components container is disposed only when it exists and only on an explicit
        /// Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the identifier label across the top, fields on the left, settings on
        /// the right, and Save and Cancel at the bottom right. The navigator is created with its
        /// edit buttons hidden, and both the control and its layout item are hidden, so its
        /// position changes only from code. The Cancel button carries DialogResult.Cancel and the
        /// form's close and enable events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.editDistributionItemLayout = new DevExpress.XtraLayout.LayoutControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.uniqueIdentifierName = new DevExpress.XtraEditors.LabelControl();
            this.itemsDataNavigator = new DevExpress.XtraEditors.DataNavigator();
            this.editDistribItemLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.bottomEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.itemSettingsControl = new EditDistributionItemSettingsControl();
            this.itemFieldsControl = new EditDistributionItemFieldsControl();
            this.dataNavigatorLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.fieldslayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.settingsLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.saveButtonLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonLayout = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)(this.editDistributionItemLayout)).BeginInit();
            this.editDistributionItemLayout.SuspendLayout();
            ((ISupportInitialize)(this.editDistribItemLayoutGroup)).BeginInit();
            ((ISupportInitialize)(this.bottomEmptySpace)).BeginInit();
            ((ISupportInitialize)(this.dataNavigatorLayout)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.fieldslayout)).BeginInit();
            ((ISupportInitialize)(this.settingsLayout)).BeginInit();
            ((ISupportInitialize)(this.saveButtonLayout)).BeginInit();
            ((ISupportInitialize)(this.cancelButtonLayout)).BeginInit();
            this.SuspendLayout();
            // 
            // editDistributionItemLayout
            // 
            this.editDistributionItemLayout.Controls.Add(this.cancelButton);
            this.editDistributionItemLayout.Controls.Add(this.saveButton);
            this.editDistributionItemLayout.Controls.Add(this.itemSettingsControl);
            this.editDistributionItemLayout.Controls.Add(this.itemFieldsControl);
            this.editDistributionItemLayout.Controls.Add(this.uniqueIdentifierName);
            this.editDistributionItemLayout.Controls.Add(this.itemsDataNavigator);
            this.editDistributionItemLayout.Dock = DockStyle.Fill;
            this.editDistributionItemLayout.Location = new Point(0, 0);
            this.editDistributionItemLayout.Name = "editDistributionItemLayout";
            this.editDistributionItemLayout.Root = this.editDistribItemLayoutGroup;
            this.editDistributionItemLayout.Size = new Size(780, 458);
            this.editDistributionItemLayout.TabIndex = 1;
            this.editDistributionItemLayout.Text = "layoutControl1";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(680, 430);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(94, 22);
            this.cancelButton.StyleController = this.editDistributionItemLayout;
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new Point(575, 430);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new Size(94, 22);
            this.saveButton.StyleController = this.editDistributionItemLayout;
            this.saveButton.TabIndex = 10;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new EventHandler(this.SaveButton_Click);
            // 
            // uniqueIdentifierName
            // 
            this.uniqueIdentifierName.AutoEllipsis = true;
            this.uniqueIdentifierName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.uniqueIdentifierName.Location = new Point(7, 7);
            this.uniqueIdentifierName.Name = "uniqueIdentifierName";
            this.uniqueIdentifierName.Size = new Size(767, 13);
            this.uniqueIdentifierName.StyleController = this.editDistributionItemLayout;
            this.uniqueIdentifierName.TabIndex = 7;
            this.uniqueIdentifierName.TextChanged += new EventHandler(this.uniqueIdentifierName_TextChanged);
            // 
            // itemsDataNavigator
            // 
            this.itemsDataNavigator.Buttons.Append.Visible = false;
            this.itemsDataNavigator.Buttons.CancelEdit.Visible = false;
            this.itemsDataNavigator.Buttons.EndEdit.Visible = false;
            this.itemsDataNavigator.Buttons.NextPage.Visible = false;
            this.itemsDataNavigator.Buttons.PrevPage.Visible = false;
            this.itemsDataNavigator.Buttons.Remove.Visible = false;
            this.itemsDataNavigator.Location = new Point(7, 400);
            this.itemsDataNavigator.Name = "itemsDataNavigator";
            this.itemsDataNavigator.Size = new Size(611, 19);
            this.itemsDataNavigator.StyleController = this.editDistributionItemLayout;
            this.itemsDataNavigator.TabIndex = 6;
            this.itemsDataNavigator.Text = "dataNavigator1";
            this.itemsDataNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            this.itemsDataNavigator.TextStringFormat = "Item {0} of {1}";
            this.itemsDataNavigator.Visible = false;
            this.itemsDataNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.ItemsDataNavigator_ButtonClick);
            this.itemsDataNavigator.PositionChanged += new EventHandler(this.ItemsDataNavigator_PositionChanged);
            // 
            // editDistribItemLayoutGroup
            // 
            this.editDistribItemLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.editDistribItemLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.dataNavigatorLayout,
                this.layoutControlItem1,
                this.fieldslayout,
                this.settingsLayout,
                this.saveButtonLayout,
                this.cancelButtonLayout,
                this.bottomEmptySpace});
            this.editDistribItemLayoutGroup.Location = new Point(0, 0);
            this.editDistribItemLayoutGroup.Name = "editDistribItemLayoutGroup";
            this.editDistribItemLayoutGroup.Size = new Size(780, 458);
            this.editDistribItemLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.editDistribItemLayoutGroup.Text = "editDistribItemLayoutGroup";
            this.editDistribItemLayoutGroup.TextVisible = false;
            // 
            // bottomEmptySpace
            // 
            this.bottomEmptySpace.CustomizationFormText = "bottomEmptySpace";
            this.bottomEmptySpace.Location = new Point(0, 423);
            this.bottomEmptySpace.Name = "bottomEmptySpace";
            this.bottomEmptySpace.Size = new Size(568, 33);
            this.bottomEmptySpace.Text = "bottomEmptySpace";
            this.bottomEmptySpace.TextSize = new Size(0, 0);
            // 
            // itemSettingsControl
            // 
            this.itemSettingsControl.Location = new Point(326, 31);
            this.itemSettingsControl.MinimumSize = new Size(325, 347);
            this.itemSettingsControl.Name = "itemSettingsControl";
            this.itemSettingsControl.Size = new Size(448, 358);
            this.itemSettingsControl.TabIndex = 9;
            // 
            // itemFieldsControl
            // 
            this.itemFieldsControl.Location = new Point(7, 31);
            this.itemFieldsControl.Name = "itemFieldsControl";
            this.itemFieldsControl.Size = new Size(308, 358);
            this.itemFieldsControl.TabIndex = 8;
            // 
            // dataNavigatorLayout
            // 
            this.dataNavigatorLayout.Control = this.itemsDataNavigator;
            this.dataNavigatorLayout.CustomizationFormText = "layoutControlItem3";
            this.dataNavigatorLayout.Location = new Point(0, 393);
            this.dataNavigatorLayout.Name = "dataNavigatorLayout";
            this.dataNavigatorLayout.Size = new Size(778, 30);
            this.dataNavigatorLayout.Text = "dataNavigatorLayout";
            this.dataNavigatorLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.dataNavigatorLayout.TextSize = new Size(0, 0);
            this.dataNavigatorLayout.TextToControlDistance = 0;
            this.dataNavigatorLayout.TextVisible = false;
            this.dataNavigatorLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.uniqueIdentifierName;
            this.layoutControlItem1.ControlAlignment = ContentAlignment.MiddleCenter;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(778, 24);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // fieldslayout
            // 
            this.fieldslayout.Control = this.itemFieldsControl;
            this.fieldslayout.CustomizationFormText = "layoutControlItem2";
            this.fieldslayout.Location = new Point(0, 24);
            this.fieldslayout.Name = "fieldslayout";
            this.fieldslayout.Size = new Size(319, 369);
            this.fieldslayout.Text = "fieldslayout";
            this.fieldslayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.fieldslayout.TextSize = new Size(0, 0);
            this.fieldslayout.TextToControlDistance = 0;
            this.fieldslayout.TextVisible = false;
            // 
            // settingsLayout
            // 
            this.settingsLayout.Control = this.itemSettingsControl;
            this.settingsLayout.CustomizationFormText = "layoutControlItem3";
            this.settingsLayout.Location = new Point(319, 24);
            this.settingsLayout.Name = "settingsLayout";
            this.settingsLayout.Size = new Size(459, 369);
            this.settingsLayout.Text = "settingsLayout";
            this.settingsLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.settingsLayout.TextSize = new Size(0, 0);
            this.settingsLayout.TextToControlDistance = 0;
            this.settingsLayout.TextVisible = false;
            // 
            // saveButtonLayout
            // 
            this.saveButtonLayout.Control = this.saveButton;
            this.saveButtonLayout.CustomizationFormText = "saveButtonLayout";
            this.saveButtonLayout.Location = new Point(568, 423);
            this.saveButtonLayout.MaxSize = new Size(105, 33);
            this.saveButtonLayout.MinSize = new Size(105, 33);
            this.saveButtonLayout.Name = "saveButtonLayout";
            this.saveButtonLayout.Size = new Size(105, 33);
            this.saveButtonLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.saveButtonLayout.Text = "saveButtonLayout";
            this.saveButtonLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.saveButtonLayout.TextSize = new Size(0, 0);
            this.saveButtonLayout.TextToControlDistance = 0;
            this.saveButtonLayout.TextVisible = false;
            // 
            // cancelButtonLayout
            // 
            this.cancelButtonLayout.Control = this.cancelButton;
            this.cancelButtonLayout.CustomizationFormText = "cancelButtonLayout";
            this.cancelButtonLayout.Location = new Point(673, 423);
            this.cancelButtonLayout.MaxSize = new Size(105, 33);
            this.cancelButtonLayout.MinSize = new Size(105, 33);
            this.cancelButtonLayout.Name = "cancelButtonLayout";
            this.cancelButtonLayout.Size = new Size(105, 33);
            this.cancelButtonLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelButtonLayout.Text = "cancelButtonLayout";
            this.cancelButtonLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.cancelButtonLayout.TextSize = new Size(0, 0);
            this.cancelButtonLayout.TextToControlDistance = 0;
            this.cancelButtonLayout.TextVisible = false;
            // 
            // EditDistributionItem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(780, 458);
            this.Controls.Add(this.editDistributionItemLayout);
            this.Icon = Resources.wsb32;
            this.Name = "EditDistributionItem";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Posting Item";
            this.Load += new EventHandler(this.EditDistributionItem_Load);
            this.EnabledChanged += new EventHandler(this.EditDistributionItem_EnabledChanged);
            this.Shown += new EventHandler(this.EditDistributionItem_Shown);
            this.FormClosing += new FormClosingEventHandler(this.EditDistributionItem_FormClosing);
            ((ISupportInitialize)(this.editDistributionItemLayout)).EndInit();
            this.editDistributionItemLayout.ResumeLayout(false);
            ((ISupportInitialize)(this.editDistribItemLayoutGroup)).EndInit();
            ((ISupportInitialize)(this.bottomEmptySpace)).EndInit();
            ((ISupportInitialize)(this.dataNavigatorLayout)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.fieldslayout)).EndInit();
            ((ISupportInitialize)(this.settingsLayout)).EndInit();
            ((ISupportInitialize)(this.saveButtonLayout)).EndInit();
            ((ISupportInitialize)(this.cancelButtonLayout)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
