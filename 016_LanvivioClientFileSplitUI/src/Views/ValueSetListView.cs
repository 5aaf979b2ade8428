/*
 * Shows the saved value sets as a list and reports every user request through the single
 * ProcessAction event. RaiseAction records the action in CurrentAction before raising it, and a
 * handler then reads CurrentAction together with NewName or the selected set to learn what was
 * asked. Results come back through Data, SetNewObject, ErrorMessage and ShowErrorMessage. A name
 * typed in the shared rename dialog is checked through its ValidateName event, and a rejected name
 * is shown as a bubble on that dialog. Setting LoadDefault raises a Load action, so the list can
 * be refilled for the new kind of set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Controls;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    /// <summary>
    /// The list of saved value sets shown at the side of the local settings dialog, with buttons to
    /// add, rename and delete a set. The choice of LoadDefault decides which kind of set is listed.
    /// </summary>
    public class ValueSetListView : XtraUserControl, IValueSetListView
    {
        #region Private Fields
        private ValueSetListViewPresenter presenter;
        /// <summary>
        /// The last action raised; the next RaiseAction overwrites it, so it is only meaningful
        /// while a ProcessAction handler is running.
        /// </summary>
        private ValueSetsListViewAction currentAction;
        private SettingOption loadDefault;
        private BindingList<DistributionSettingsUIObject> data;
        /// <summary>
        /// Filled before the ValidateName and Rename actions are raised, so handlers can read the
        /// candidate name through NewName.
        /// </summary>
        private string newName;
        private RenameControl renameControl;
        private LabelControl savedSetsLabel;
        private ImageListBoxControl valueSetsListBox;
        private FlowLayoutPanel buttonsPanel;
        private SimpleButton newButton;
        private SimpleButton renameButton;
        private SimpleButton deleteButton;
        #endregion

        #region Constructor
        public ValueSetListView()
        {
            InitializeComponent();
            // A single rename dialog is reused for every rename; its ValidateName hook is removed
            // again in RemoveHandlers.
            this.renameControl = new RenameControl();
            this.renameControl.ValidateName += OnValidateNameRequested;
            // The presenter is created last, so the list, the buttons and the rename dialog
            // already exist when it is given this view.
            presenter = new ValueSetListViewPresenter(this);
        }
        #endregion

        #region IValueSetListView Members
        public event EventHandler<EventArgs> ProcessAction;

        public ValueSetsListViewAction CurrentAction
        {
            get { return currentAction; }
        }

        /// <summary>
        /// Which kind of value set the list holds; the list is reloaded when it changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SettingOption LoadDefault
        {
            get { return loadDefault; }
            set
            {
                loadDefault = value;
                // Raised on every assignment, including one that repeats the current value.
                RaiseAction(ValueSetsListViewAction.Load);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<DistributionSettingsUIObject> Data
        {
            set
            {
                data = value;
                // The selection handler is detached while the list is rebound, because rebinding
                // can move the selection; otherwise a reload would raise a selection-change action
                // of its own.
                this.valueSetsListBox.SelectedIndexChanged -= OnSelectedIndexChanged;
                this.valueSetsListBox.DataSource = data;
                this.valueSetsListBox.DisplayMember = "Name";
                this.valueSetsListBox.SelectedIndexChanged += OnSelectedIndexChanged;
                // Rename and Delete need at least one set to act on, whereas New always stays
                // enabled.
                this.renameButton.Enabled = data != null && data.Count > 0;
                this.deleteButton.Enabled = data != null && data.Count > 0;
            }
        }

        /// <summary>
        /// The value set selected in the list, or null when the list is empty.
        /// </summary>
        public DistributionSettingsUIObject distributionSettingsUIObject
        {
            // The as-cast gives null when nothing is selected.
            get { return this.valueSetsListBox.SelectedItem as DistributionSettingsUIObject; }
        }

        public string NewName
        {
            get { return newName; }
        }

        /// <summary>
        /// Shows a rejected name as a bubble on the rename dialog.
        /// </summary>
        public string ErrorMessage
        {
            // Write-only; every assignment shows the bubble with the given text.
            set { this.renameControl.ShowBubble(value, Resources.VSLV_InvalidNameTitle); }
        }

        public void SetNewObject(DistributionSettingsUIObject newObject)
        {
            // BindingList.Contains compares with Equals, so an object that is not in the bound
            // list leaves the selection unchanged. Selecting an object raises a selection-change
            // action through the attached handler.
            if (data != null && newObject != null && data.Contains(newObject))
            {
                this.valueSetsListBox.SelectedItem = newObject;
            }
        }

        public void ShowErrorMessage(string errorMessage)
        {
            ILMessageBox.Show(errorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Stops the list from raising selection actions once its dialog is closing.
        /// </summary>
        public void RemoveHandlers()
        {
            this.valueSetsListBox.SelectedIndexChanged -= OnSelectedIndexChanged;
            this.renameControl.ValidateName -= OnValidateNameRequested;
        }
        #endregion

        #region Private Methods
        private void RaiseAction(ValueSetsListViewAction action)
        {
            currentAction = action;
            // With no subscriber, the action is still recorded in CurrentAction but nobody is
            // notified.
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            RaiseAction(ValueSetsListViewAction.SelecetionChange);
        }

        private void OnValidateNameRequested(object sender, EventArgs e)
        {
            // The candidate name is copied before raising, because the handler reads it through
            // NewName.
            newName = this.renameControl.NewName;
            RaiseAction(ValueSetsListViewAction.ValidateName);
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            RaiseAction(ValueSetsListViewAction.New);
        }

        private void renameButton_Click(object sender, EventArgs e)
        {
            DistributionSettingsUIObject selected = distributionSettingsUIObject;
            // Pressing Rename with nothing selected does nothing.
            if (selected == null)
            {
                return;
            }

            // Marks the dialog as editing an existing set and pre-fills it with that set's current
            // name.
            this.renameControl.IsNewitem = false;
            this.renameControl.NewName = selected.Name;
            // Only OK leads to a Rename action; cancelling the dialog raises nothing.
            if (this.renameControl.ShowDialog(this) == DialogResult.OK)
            {
                newName = this.renameControl.NewName;
                RaiseAction(ValueSetsListViewAction.Rename);
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // The action carries no object of its own; handlers read the selected set through
            // distributionSettingsUIObject.
            if (distributionSettingsUIObject != null)
            {
                RaiseAction(ValueSetsListViewAction.Delete);
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// WinForms docks controls in reverse order of addition, so the label (added last) takes
        /// the top and the button panel takes the bottom before the list, added first, fills the
        /// space left between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.savedSetsLabel = new LabelControl();
            this.valueSetsListBox = new ImageListBoxControl();
            this.buttonsPanel = new FlowLayoutPanel();
            this.newButton = new SimpleButton();
            this.renameButton = new SimpleButton();
            this.deleteButton = new SimpleButton();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // savedSetsLabel
            // 
            this.savedSetsLabel.Dock = DockStyle.Top;
            this.savedSetsLabel.Name = "savedSetsLabel";
            this.savedSetsLabel.Padding = new Padding(4);
            this.savedSetsLabel.Text = Resources.VSLV_SavedSets;
            // 
            // valueSetsListBox
            // 
            this.valueSetsListBox.Dock = DockStyle.Fill;
            this.valueSetsListBox.Name = "valueSetsListBox";
            this.valueSetsListBox.TabIndex = 0;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.newButton);
            this.buttonsPanel.Controls.Add(this.renameButton);
            this.buttonsPanel.Controls.Add(this.deleteButton);
            this.buttonsPanel.Dock = DockStyle.Bottom;
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new Size(208, 33);
            this.buttonsPanel.TabIndex = 1;
            // 
            // newButton
            // 
            this.newButton.Name = "newButton";
            this.newButton.Size = new Size(62, 23);
            this.newButton.Text = Resources.VSLV_New;
            this.newButton.Click += new EventHandler(this.newButton_Click);
            // 
            // renameButton
            // 
            this.renameButton.Name = "renameButton";
            this.renameButton.Size = new Size(62, 23);
            this.renameButton.Text = Resources.VSLV_Rename;
            this.renameButton.Click += new EventHandler(this.renameButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new Size(62, 23);
            this.deleteButton.Text = Resources.VSLV_Delete;
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            // 
            // ValueSetListView
            // 
            this.Controls.Add(this.valueSetsListBox);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.savedSetsLabel);
            this.Name = "ValueSetListView";
            this.Size = new Size(208, 400);
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
