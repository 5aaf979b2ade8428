/*
 * A modal dialog for editing the items of a distribution: it shows one item at a time through a
 * hidden data navigator, with a settings panel and an optional template-field panel. Every
 * assignment to CurrentAction raises ProcessAction, and the form signals each step to whoever
 * handles that event: loading items on Load, loading groups and editing when an item is selected,
 * browsing, saving and cancelling. The item list and the field values come in through the view
 * properties and are pushed into the navigator and the child controls. Selecting an item, either
 * by moving the navigator or by setting CurrentItem, updates the settings panel and the identifier
 * label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;

using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Client.FileSplit.UI.Controls;

namespace Lanvivio.Client.FileSplit.UI
{
    public partial class EditDistributionItem : BaseProgressNotificationForm, IEditDistributionItemView
    {
        private DistributionUIObject                currentDistribution;
        /// <summary>
        /// Built in the constructor with this form as its view.
        /// </summary>
        private EditDistributionItemPresenter       mPresenter;

        /// <summary>
        /// Starts as an empty list, so the navigator handler can read Count before a list is
        /// assigned.
        /// </summary>
        private BindingList<DistributionItemUIObject> currentItems = new BindingList<DistributionItemUIObject>();
        /// <summary>
        /// Holds the most recent action. Event handlers read it back through CurrentAction after
        /// each assignment.
        /// </summary>
        private DistributionAction                    currentAction;
        /// <summary>
        /// The owner passed to ShowDialog in StartEditDistributionItem.
        /// </summary>
        private Control                               parentForm;
        private DistributionItemUIObject              currentItem;
        private BindingList<TemplateFieldValueUIObject> templateFieldValueItems;
        private DistributionType                        currentDistributionType;


        public EditDistributionItem(Control parentForm)
        {
            // Controls must exist before the settings control's event is hooked below.
            InitializeComponent();
            this.parentForm = parentForm;
            mPresenter = new EditDistributionItemPresenter(this);
            itemSettingsControl.BrowseFolder += new EventHandler<EventArgs>(OnItemBrowseFolderRequested);

            // Turns off the layout control's right-click customization menu, so users can't
            // rearrange the panels.
            editDistributionItemLayout.AllowCustomizationMenu = false;

        }

        void itemsDataNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
        }

        private void EditDistributionItem_Load(object sender, EventArgs e)
        {
            // The first action raised on Load asks for the items; they normally arrive through
            // CurrentItems.
            CurrentAction = DistributionAction.LoadDistributionItems;
        }

        public BindingList<DistributionItemUIObject> CurrentItems
        {
            get { return currentItems; }
            // A new non-null list becomes the navigator's data source. Assigning null stores null,
            // but the navigator keeps its previous source.
            set
            {
                if (currentItems != value)
                {
                    currentItems = value;
                    if (currentItems != null)
                    {
                        itemsDataNavigator.DataSource = currentItems;
                    }
                }
            }
        }

        public DistributionAction CurrentAction
        {
            get { return currentAction; }
            // Raises ProcessAction on every assignment, even if the value is unchanged, so setting
            // the same action twice signals twice.
            set
            {
                currentAction = value;
                RequestProcessAction();
            }
        }

        private void RequestProcessAction()
        {
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> ProcessAction;

        public void StartEditDistributionItem(DistributionItemUIObject editItem)
        {
            // Blocks until the dialog closes; the dialog is owned by the control passed to the
            // constructor.
            ShowDialog(this.parentForm);
        }

        public DistributionItemUIObject CurrentItem
        {
            get
            {
                return this.currentItem;
            }
            set
            {
                // Unlike the navigator handler, which writes the field directly, this setter also
                // moves the navigator to the item.
                currentItem = value;
                SelectCurrentItem(currentItem);
            }
        }

        public DistributionUIObject CurrentDistribution
        {
            get
            {
                return this.currentDistribution;
            }
            set
            {
                if (currentDistribution != value)
                {
                    currentDistribution = value;
                }
            }
        }

        public BindingList<TemplateFieldValueUIObject> TemplateFieldValueItems
        {
            get
            {
                return this.templateFieldValueItems;
            }
            // The field list is passed to the fields panel only when a different instance is
            // assigned.
            set
            {
                if (templateFieldValueItems != value)
                {
                    this.templateFieldValueItems = value;
                    itemFieldsControl.CurrentData = this.templateFieldValueItems;
                }
            }
        }



        public DistributionType CurrentDistributionType
        {
            set
            {
                this.currentDistributionType = value;
                // Only WorkspaceWithIndex shows the template-field panel; every other type hides
                // it.
                if (currentDistributionType == DistributionType.WorkspaceWithIndex)
                {
                    fieldslayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    fieldslayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }

        }

        public ICollection<WorkspaceUIObject> WorkspacesList
        {
            set
            {
                itemSettingsControl.WorkspaceList = value;
            }
        }

        public ICollection<GroupUIObject> GroupList
        {
            set
            {
                itemSettingsControl.GroupList = value;
            }
        }

        private void itemsDataNavigator_PositionChanged(object sender, EventArgs e)
        {
            // During a save, position changes are ignored, so a rebind caused by the save doesn't
            // raise load or edit actions.
            if (this.CurrentAction != DistributionAction.SaveDistributionItem)
            {
                if ((itemsDataNavigator.Position < currentItems.Count) &&
                    (itemsDataNavigator.Position >= 0))
                {
                    DistributionItemUIObject selectedItem = currentItems[itemsDataNavigator.Position];
                    if (selectedItem != null)
                    {
                        currentItem = selectedItem;
                        // Items with IsFlupEnabled false first raise LoadGroups.
                        // EditCurrentDistributionItem is raised next, so handlers see the two
                        // actions in that order.
                        if (!selectedItem.IsFlupEnabled)
                        {
                            this.CurrentAction = DistributionAction.LoadGroups;
                        }

                        CurrentAction = DistributionAction.EditCurrentDistributionItem;
                        itemSettingsControl.CurrentData = selectedItem;
                        uniqueIdentifierName.Text = selectedItem.MappingColumnName;

                        // The label turns red when neither a matching nor a unique document was
                        // found. This branch doesn't consider GeneratedFilePath and adds no " - "
                        // separator.
                        if (!selectedItem.MatchingDocumentFound && !selectedItem.UniqueDocumentFound)
                        {
                            uniqueIdentifierName.ForeColor = Color.Red;
                            uniqueIdentifierName.Text = selectedItem.MappingColumnName + Resources.ED_UniqueIdNotFound;
                        }
                        else
                        {
                            uniqueIdentifierName.ForeColor = Color.Black;
                            uniqueIdentifierName.Text = selectedItem.MappingColumnName;
                        }
                    }
                }
            }
        }

        private void SelectCurrentItem(DistributionItemUIObject currentDistributionItem)
        {
            if ((currentItems != null) && (currentDistributionItem != null))
            {
                // The old position is kept to tell whether setting Position actually moved the
                // navigator.
                int prevPosition = itemsDataNavigator.Position;
                itemsDataNavigator.Position = currentItems.IndexOf(currentDistributionItem);

                uniqueIdentifierName.Text = currentDistributionItem.MappingColumnName;
                // The item is flagged red only if it has no matching document, no unique document
                // and no generated file path.
                if (!currentDistributionItem.MatchingDocumentFound && !currentDistributionItem.UniqueDocumentFound && string.IsNullOrEmpty(currentDistributionItem.GeneratedFilePath))
                {
                    uniqueIdentifierName.ForeColor = Color.Red;
                    uniqueIdentifierName.Text = currentDistributionItem.MappingColumnName + " - " + Resources.ED_UniqueIdNotFound;
                }
                else
                {
                    uniqueIdentifierName.ForeColor = Color.Black;
                    uniqueIdentifierName.Text = currentDistributionItem.MappingColumnName;
                }

                // If the position didn't change, the navigator handler gets no change to react to,
                // so the selection steps are repeated here. Example: CurrentItem set to the item
                // at index 0 while the navigator is already at 0 still raises the edit actions.
                if ((itemsDataNavigator.Position == 0) || (prevPosition == itemsDataNavigator.Position))
                {
                    if (currentItems.Count >= 1)
                    {
                        DistributionItemUIObject selectedItem = currentItems[itemsDataNavigator.Position];
                        if (selectedItem != null)
                        {
                            currentItem = selectedItem;
                            if (!selectedItem.IsFlupEnabled)
                            {
                                this.CurrentAction = DistributionAction.LoadGroups;
                            }

                            CurrentAction = DistributionAction.EditCurrentDistributionItem;
                            itemSettingsControl.CurrentData = selectedItem;
                            uniqueIdentifierName.Text = selectedItem.MappingColumnName;

                            if (!selectedItem.MatchingDocumentFound && !selectedItem.UniqueDocumentFound && string.IsNullOrEmpty(currentDistributionItem.GeneratedFilePath))
                            {
                                uniqueIdentifierName.ForeColor = Color.Red;
                                uniqueIdentifierName.Text = selectedItem.MappingColumnName + " - " + Resources.ED_UniqueIdNotFound;
                            }
                            else
                            {
                                uniqueIdentifierName.ForeColor = Color.Black;
                                uniqueIdentifierName.Text = selectedItem.MappingColumnName;
                            }
                        }
                    }
                }
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // The action is set before DialogResult closes the form, so the position-change guard
            // is already active and FormClosing sees OK and raises no cancel.
            CurrentAction = DistributionAction.SaveDistributionItem;
            DialogResult = DialogResult.OK;
        }

        private void OnItemBrowseFolderRequested(object sender, EventArgs args)
        {
            CurrentAction = DistributionAction.BrowseExampleFolder;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Raises CancelChanges before closing with a Cancel result.
            CurrentAction = DistributionAction.CancelChanges;
            DialogResult = DialogResult.Cancel;
        }

        private void EditDistributionItem_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Covers closing from the title bar, or when no close reason is set. Any result other
            // than OK counts as a cancel.
            if ((e.CloseReason == CloseReason.UserClosing) ||
                (e.CloseReason == CloseReason.None))
            {
                if (DialogResult != DialogResult.OK)
                {
                    CurrentAction = DistributionAction.CancelChanges;
                }
            }
        }

        private void EditDistributionItem_EnabledChanged(object sender, EventArgs e)
        {
            // The title-bar close box is shown only while the form is enabled, so the dialog can't
            // be closed from there while it is disabled.
            this.ControlBox = this.Enabled;
        }

        public void ShowUniqueIdentifierErrorMessage(string errorMessage)
        {
            // A null or empty message shows no box.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ILMessageBox.Show(errorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void uniqueIdentifierName_TextChanged(object sender, EventArgs e)
        {
            // The label truncates long text with an ellipsis, so the tooltip carries the full
            // text.
            uniqueIdentifierName.ToolTip = uniqueIdentifierName.Text;
        }

        private void EditDistributionItem_Shown(object sender, EventArgs e)
        {
            // Runs once the dialog is visible, so the settings panel opens scrolled to its top.
            itemSettingsControl.ScrollToTop();
        }
    }
}
