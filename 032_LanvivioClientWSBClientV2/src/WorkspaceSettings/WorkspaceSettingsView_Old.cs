/*
 * Modal WinForms dialog for viewing and editing workspace settings, acting as the view that
 * WorkspaceSettingsPresenter is given. User requests such as page navigation, Save and Cancel go
 * back to the presenter by assigning CurrentAction, whose setter raises ProcessAction. Four
 * nav-bar links choose a page, and the presenter then fills the ten-column table in one of two
 * ways: ShowWorkspaceDataForView adds one label/editor row per data item, and
 * ShowWorkspaceSettings walks a setting tree depth first and indents dependent settings. Editors
 * are either data-bound to their item or tagged with it, so edits go straight into the item
 * objects. uiControlMapping lets RefreshData update editors that already exist, and the dialog
 * reports success when it closes while the current action is Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Client.WSBClientV2.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings
{
    public class WorkspaceSettingsView_Old : BaseProgressNotificationForm, IWorkspaceSettingsView
    {
        /// <summary>
        /// Owner passed to ShowDialog, so the dialog stays modal to this control's form and centres
        /// on it.
        /// </summary>
        Control parentForm;
        private WorkspaceSettingsPresenter presenter;
        /// <summary>
        /// The last action the user requested. FormClosing reads it to choose between Cancel and a
        /// successful Save.
        /// </summary>
        private WorkspaceSettingAction currentAction;
        /// <summary>
        /// Copied into the WorkSpaceDescription memo's MaxLength when that editor is created. It
        /// must be set before ShowWorkspaceDataForView runs to have any effect.
        /// </summary>
        private int exchangeDescriptionMaxLength;

        private IContainer components;
        private SplitContainer splitContainerOuter;
        private SplitContainer splitContainerMain;
        private DevExpress.XtraNavBar.NavBarControl navBarWorkspaceSettings;
        private DevExpress.XtraNavBar.NavBarGroup navBarWorkspaceGroup;
        private DevExpress.XtraNavBar.NavBarItem navBarGeneralSettings;
        private DevExpress.XtraNavBar.NavBarItem navBarDocumentSettings;
        private DevExpress.XtraNavBar.NavBarItem navBarUsersGroupsSettings;
        private DevExpress.XtraNavBar.NavBarItem navBarAdvancedSettings;
        private TableLayoutPanel tblWSSettings;
        private SimpleButton SaveButton;
        private SimpleButton CancelButton;

        /// <summary>
        /// Raised on every assignment to CurrentAction, even when the value does not change.
        /// Handlers read CurrentAction to learn what was requested.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// Links each setting item built by ShowWorkspaceSettings to its editor, so RefreshData can
        /// update that editor in place. Rows built from WorkspaceData are never added here.
        /// </summary>
        Dictionary<UIWorkspaceSettingItem, Control> uiControlMapping = new Dictionary<UIWorkspaceSettingItem, Control>();

        /// <summary>
        /// Controls are built and localised first, and the presenter is created last with this
        /// view. Anything the presenter does with the view during construction therefore finds
        /// finished controls.
        /// </summary>
        public WorkspaceSettingsView_Old(Control parentForm)
        {
            InitializeComponent();
            InitResources();
            this.parentForm = parentForm;
            presenter = new WorkspaceSettingsPresenter(this);
        }

        /// <summary>
        /// Replaces the designer captions with localised resource strings. It must run after
        /// InitializeComponent has created the controls.
        /// </summary>
        private void InitResources()
        {
            this.Text = Resources.WSV_Title;
            SaveButton.Text = Resources.WSV_Save;
            CancelButton.Text = Resources.WSV_Cancel;
            navBarAdvancedSettings.Caption = Resources.WSV_AdvancedSettings;
            navBarDocumentSettings.Caption = Resources.WSV_DocumentSettings;
            navBarGeneralSettings.Caption = Resources.WSV_GeneralSettings;
            navBarUsersGroupsSettings.Caption = Resources.WSV_UserGroupSettings;
        }

        /// <summary>
        /// Shows the dialog modally with the workspace name as the group caption and General
        /// Settings highlighted. It returns true when the form ends with DialogResult.OK, which
        /// FormClosing sets after a Save.
        /// </summary>
        public bool ShowWorkspaceSettingsView()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            navBarWorkspaceGroup.Caption = presenter.GetWorkspaceName();
            SetSelectedItem(navBarGeneralSettings);
            this.WindowState = FormWindowState.Normal;
            return this.ShowDialog(parentForm) == DialogResult.OK;
        }

        /// <summary>
        /// Called from Load, before the dialog first appears. It switches the ten designer-made
        /// Percent columns to AutoSize so that columns fit their content, and GrowOnly keeps the
        /// panel from shrinking as rows are rebuilt. The loop assumes exactly ten ColumnStyles
        /// exist; fewer would throw ArgumentOutOfRangeException.
        /// </summary>
        private void InitializeTableLayoutPanel()
        {
            tblWSSettings.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            tblWSSettings.AutoSize = true;
            tblWSSettings.AutoSizeMode = AutoSizeMode.GrowOnly;
            tblWSSettings.Padding = new Padding(2, 2, 4, 5);
            tblWSSettings.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            int counter = 1;
            //Defines the stylings for the columns within the tableLayoutPanel
            while (counter <= 10)
            {
                tblWSSettings.ColumnStyles[counter - 1].SizeType = SizeType.AutoSize;
                counter++;
            }
        }

        /// <summary>
        /// Rebuilds the table from flat data items, one row each. Layout is suspended so the whole
        /// rebuild is laid out once, and null entries are skipped without using a row.
        /// </summary>
        public void ShowWorkspaceDataForView(ICollection<WorkspaceData> workspaceDataList)
        {
            tblWSSettings.SuspendLayout();
            ClearTableLayoutControls();
            int counter = 1;
            if (workspaceDataList != null && workspaceDataList.Count > 0)
            {
                foreach (WorkspaceData wsDataItem in workspaceDataList)
                {
                    if (wsDataItem != null)
                    {
                        AddWorkspaceDataToTable(wsDataItem, ref counter);
                        counter++;
                    }
                }
            }
            tblWSSettings.ResumeLayout();
        }

        /// <summary>
        /// counter is the 1-based row number, so its row index is counter - 1. A new row is added
        /// only when counter passes RowCount, and its Percent style is immediately switched to a
        /// fixed height: 100 for a memo, 30 otherwise. The label fills columns 0–4 and the editor
        /// fills columns 5–9. Any exception goes to ILCException.HandleException rather than up to
        /// the caller.
        /// </summary>
        private void AddWorkspaceDataToTable(WorkspaceData wsDataItem, ref int counter)
        {
            try
            {
                Control secondControl = null;
                LabelControl lblTitle = null;
                AddWorkspaceDataControls(wsDataItem, ref lblTitle, ref secondControl);
                if (counter > tblWSSettings.RowCount)
                {
                    tblWSSettings.RowCount++;
                    tblWSSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
                }
                tblWSSettings.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                if (secondControl is MemoEdit)
                {
                    tblWSSettings.RowStyles[counter - 1].Height = 100;
                }
                else
                {
                    tblWSSettings.RowStyles[counter - 1].Height = 30;
                }
                tblWSSettings.Controls.Add(lblTitle, 0, counter - 1);
                tblWSSettings.SetColumnSpan(lblTitle, 5);
                tblWSSettings.Controls.Add(secondControl, 5, counter - 1);
                tblWSSettings.SetColumnSpan(secondControl, 5);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds the label from the "WD_" + PropertyName resource and an editor that matches
        /// PropertyType. Each editor is bound to PropertyValue, so edits change the item directly.
        /// Read-only items get a disabled editor.
        /// </summary>
        private void AddWorkspaceDataControls(WorkspaceData wsDataItem, ref LabelControl lblTitle, ref Control secondControl)
        {
            lblTitle = new LabelControl();
            lblTitle.AutoSize = true;
            lblTitle.Text = ILResources.GetString("WD_" + wsDataItem.PropertyName);
            switch (wsDataItem.PropertyType)
            {
                case PropertyType.FreeText:
                    {
                        TextEdit textEdit = new TextEdit();
                        textEdit.Dock = DockStyle.Fill;
                        textEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        textEdit.DataBindings.Add(new Binding("Text", wsDataItem, "PropertyValue"));
                        if (wsDataItem.IsReadOnly)
                        {
                            textEdit.Enabled = false;
                        }
                        secondControl = textEdit;
                        break;
                    }
                case PropertyType.MultiLineText:
                    {
                        MemoEdit memoEdit = new MemoEdit();
                        memoEdit.Dock = DockStyle.Fill;
                        memoEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        memoEdit.Height = 100;
                        memoEdit.DataBindings.Add(new Binding("Text", wsDataItem, "PropertyValue"));
                        if (wsDataItem != null
                            && wsDataItem.PropertyName == "WorkSpaceDescription")
                        {
                            // Applies the length limit only to the workspace description memo.
                            memoEdit.Properties.MaxLength = exchangeDescriptionMaxLength;
                        }
                        if (wsDataItem.IsReadOnly)
                        {
                            memoEdit.Enabled = false;
                        }
                        secondControl = memoEdit;
                        break;
                    }
                case PropertyType.SingleSelection:
                    {
                        ComboBoxEdit cmbEdit = new ComboBoxEdit();
                        cmbEdit.Dock = DockStyle.Fill;
                        cmbEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        cmbEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                        // Options are loaded and the binding is made only when OptionValues has
                        // entries. With no options, the combo shows nothing and stays unbound.
                        if (wsDataItem.OptionValues != null && wsDataItem.OptionValues.Length > 0)
                        {
                            cmbEdit.Properties.Items.AddRange(wsDataItem.OptionValues);
                            cmbEdit.DataBindings.Add(new Binding("Text", wsDataItem, "PropertyValue"));
                        }
                        if (wsDataItem.IsReadOnly)
                        {
                            cmbEdit.Enabled = false;
                        }
                        secondControl = cmbEdit;
                        break;
                    }
             }
        }

        /// <summary>
        /// Empties the mapping, removes every control, and removes rows until RowCount is 0. This
        /// brings the table back to zero rows, so the next counter of 1 adds row index 0 afresh.
        /// Rows and their styles are removed together so that RowStyles keeps pace with RowCount.
        /// </summary>
        private void ClearTableLayoutControls()
        {
            if (uiControlMapping != null)
            {
                uiControlMapping.Clear();
            }
            uiControlMapping = new Dictionary<UIWorkspaceSettingItem, Control>();
            while (tblWSSettings.Controls.Count > 0)
            {
                tblWSSettings.Controls.RemoveAt(0);
            }
            while (tblWSSettings.RowCount > 0)
            {
                tblWSSettings.RowStyles.RemoveAt(0);
                if (tblWSSettings.RowCount > 0)
                {
                    tblWSSettings.RowCount--;
                }
            }
        }

        public void ShowErrorMessage(string message)
        {
            ILMessageBox.Show(message,
                ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns true only for OK. Cancel, or closing the box, gives false.
        /// </summary>
        public bool ShowConfirmationMessage(string message)
        {
            DialogResult result = ILMessageBox.Show(message,
                ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            return (result == DialogResult.OK);
        }

        /// <summary>
        /// The setter always raises ProcessAction synchronously, so the presenter has handled the
        /// request before the assignment returns.
        /// </summary>
        public WorkspaceSettingAction CurrentAction
        {
            get { return currentAction; }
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

        /// <summary>
        /// Each nav handler bolds its link before setting the action, so the highlight changes
        /// before the presenter rebuilds the page.
        /// </summary>
        private void navBarDocumentSettings_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SetSelectedItem(navBarDocumentSettings);
            CurrentAction = WorkspaceSettingAction.DocAndFolSettings;
        }

        private void navBarGeneralSettings_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SetSelectedItem(navBarGeneralSettings);
            CurrentAction = WorkspaceSettingAction.WorkspaceData;
        }

        private void navBarUsersGroupsSettings_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SetSelectedItem(navBarUsersGroupsSettings);
            CurrentAction = WorkspaceSettingAction.UserAndGroupSettings;
        }

        private void navBarAdvancedSettings_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SetSelectedItem(navBarAdvancedSettings);
            CurrentAction = WorkspaceSettingAction.AdvancedSettings;
        }

        /// <summary>
        /// Depth-first walk: each item's dependent settings are placed directly below it, before
        /// its next sibling. After each item, counter moves past the last row that item used, so
        /// the next item starts on a fresh row.
        /// </summary>
        private void PopulateWorkspaceSettings(ICollection<UIWorkspaceSettingItem> workspaceSettings, ref int counter)
        {
            foreach (UIWorkspaceSettingItem wsSettingItem in workspaceSettings)
            {
                AddWorkspaceSettingItemToTable(wsSettingItem, ref counter);
                counter = counter + 1;
                if (wsSettingItem.DependencySettings != null && wsSettingItem.DependencySettings.Count > 0)
                {
                    PopulateWorkspaceSettings(wsSettingItem.DependencySettings, ref counter);
                }
            }
        }

        /// <summary>
        /// Resets all four links to regular and then bolds the chosen one. The order matters:
        /// bolding first would be undone when the chosen link is reset.
        /// </summary>
        private void SetSelectedItem(DevExpress.XtraNavBar.NavBarItem selectedItem)
        {
            navBarAdvancedSettings.Appearance.Font = new Font(navBarAdvancedSettings.Appearance.Font, FontStyle.Regular);
            navBarDocumentSettings.Appearance.Font = new Font(navBarDocumentSettings.Appearance.Font, FontStyle.Regular);
            navBarUsersGroupsSettings.Appearance.Font = new Font(navBarUsersGroupsSettings.Appearance.Font, FontStyle.Regular);
            navBarGeneralSettings.Appearance.Font = new Font(navBarGeneralSettings.Appearance.Font, FontStyle.Regular);
            selectedItem.Appearance.Font = new Font(selectedItem.Appearance.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Rebuilds the table from a setting tree. Layout is suspended so the whole rebuild is laid
        /// out once, and a null or empty collection leaves an empty table.
        /// </summary>
        public void ShowWorkspaceSettings(ICollection<UIWorkspaceSettingItem> workspaceSettings)
        {
            uiControlMapping.Clear();
            uiControlMapping = new Dictionary<UIWorkspaceSettingItem, Control>();

            tblWSSettings.SuspendLayout();
            ClearTableLayoutControls();
            int counter = 1;
            if (workspaceSettings != null && workspaceSettings.Count > 0)
            {
                PopulateWorkspaceSettings(workspaceSettings, ref counter);
            }
            tblWSSettings.ResumeLayout();
        }

        /// <summary>
        /// Places one setting in 1 to 3 rows, starting at the column indent the presenter gives for
        /// this item. An optional group-description row comes first, then the editor row, then an
        /// optional description row. It leaves counter on the last row used. Example: counter 1
        /// with both descriptions puts the group text in row 0, the editor in row 1 and the
        /// description in row 2, leaving counter at 3; the caller then moves it to 4.
        /// </summary>
        private void AddWorkspaceSettingItemToTable(UIWorkspaceSettingItem wsSettingItem, ref int counter)
        {
            int wsSettingNameColIndex = presenter.GetWorkspaceSettingIndent(wsSettingItem);
            //header-label
            string description = ILResources.GetString(String.Concat("WS_", wsSettingItem.SettingName, "_GRP_DESC"));
            // A resource that is missing, empty or only whitespace adds no row.
            if (!string.IsNullOrEmpty(description) && description.Trim().Length > 0)
            {//Add Description in the second row as label
                LabelControl lblGrpDescription = new LabelControl();
                lblGrpDescription.AutoSizeMode = LabelAutoSizeMode.Vertical;
                lblGrpDescription.Dock = DockStyle.Fill;
                lblGrpDescription.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
                lblGrpDescription.Text = description;

                if (counter > tblWSSettings.RowCount)
                {
                    tblWSSettings.RowCount++;
                    tblWSSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
                }

                tblWSSettings.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                tblWSSettings.RowStyles[counter - 1].Height = 30;

                tblWSSettings.Controls.Add(lblGrpDescription, wsSettingNameColIndex, counter - 1);
                // Spans from the indent column to the last column, so deeper items get narrower
                // text.
                tblWSSettings.SetColumnSpan(lblGrpDescription, tblWSSettings.ColumnCount - wsSettingNameColIndex);

                counter = counter + 1;
            }

            //setting label
            LabelControl lblTitle = null;
            Control secondControl = null;
            AddWorkspaceSettingControlToTable(wsSettingItem, ref lblTitle, ref secondControl);
            if (counter > tblWSSettings.RowCount)
            {
                tblWSSettings.RowCount++;
                tblWSSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            }

            tblWSSettings.RowStyles[counter - 1].SizeType = SizeType.Absolute;
            if (secondControl is MemoEdit)
            {
                tblWSSettings.RowStyles[counter - 1].Height = 100;
            }
            else
            {
                tblWSSettings.RowStyles[counter - 1].Height = 30;
            }

            //If we have to add title, we split the row. Title label will be added to first cell and setting control will be added to second cell.
            if (lblTitle != null)
            {
                // Splits the columns after the indent in half, rounding down, and gives the editor
                // the remainder. Example: indent 2 gives (10-2)/2 = 4, so the label sits at column
                // 2 spanning 4 and the editor at column 6 spanning 4. Indent 3 gives 3, so the
                // label sits at column 3 spanning 3 and the editor at column 6 spanning 4.
                int spareColumnCount = (tblWSSettings.ColumnCount - wsSettingNameColIndex) / 2;
                tblWSSettings.Controls.Add(lblTitle, wsSettingNameColIndex, counter - 1);
                tblWSSettings.SetColumnSpan(lblTitle, spareColumnCount);
                tblWSSettings.Controls.Add(secondControl, (spareColumnCount + wsSettingNameColIndex), counter - 1);
                tblWSSettings.SetColumnSpan(secondControl, tblWSSettings.ColumnCount - (spareColumnCount + wsSettingNameColIndex));
            }
            else
            {//Don't add label - just stretch it thru the remaining columns.
                tblWSSettings.Controls.Add(secondControl, wsSettingNameColIndex, counter - 1);
                tblWSSettings.SetColumnSpan(secondControl, tblWSSettings.ColumnCount - wsSettingNameColIndex);
            }

            // Dictionary.Add throws if the same item object appears twice in the tree.
            uiControlMapping.Add(wsSettingItem, secondControl);

            //description
            string dNString = ILResources.GetString(String.Concat("WS_", wsSettingItem.SettingName, "_DESC"));
            if (!string.IsNullOrEmpty(dNString) && dNString.Trim().Length > 0)
            {//Add Description in the second row as label
                counter = counter + 1;
                LabelControl lblDescription = new LabelControl();
                lblDescription.AutoSizeMode = LabelAutoSizeMode.Vertical;
                lblDescription.Appearance.TextOptions.VAlignment = VertAlignment.Top;
                lblDescription.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
                lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lblDescription.Dock = DockStyle.Fill;
                lblDescription.Text = dNString;
                if (counter > tblWSSettings.RowCount)
                {
                    tblWSSettings.RowCount++;
                    tblWSSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
                }
                tblWSSettings.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                // The description row gets a fixed 40-pixel height; longer wrapped text is clipped
                // to it.
                tblWSSettings.RowStyles[counter - 1].Height = 40;

                tblWSSettings.Controls.Add(lblDescription, wsSettingNameColIndex, counter - 1);
                tblWSSettings.SetColumnSpan(lblDescription, tblWSSettings.ColumnCount - wsSettingNameColIndex);
            }
        }

        /// <summary>
        /// Chooses the editor from SettingType. Text types bind to SettingValue directly. Combos
        /// and check boxes carry the item in Tag and write back through their change handlers.
        /// Check boxes use their own caption, so lblTitle stays null for them and the editor spans
        /// the whole row.
        /// </summary>
        private void AddWorkspaceSettingControlToTable(UIWorkspaceSettingItem wsSettingItem, ref LabelControl lblTitle, ref Control secondControl)
        {
            switch (wsSettingItem.SettingType)
            {
                case PropertyType.FreeText:
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.None;
                    lblTitle.Text = ILResources.GetString(String.Concat("WS_", wsSettingItem.SettingName));
                    TextEdit textEdit = new TextEdit();
                    textEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    textEdit.DataBindings.Add(new Binding("Text", wsSettingItem, "SettingValue"));
                    textEdit.Enabled = wsSettingItem.Enable;
                    secondControl = textEdit;
                    break;
                case PropertyType.MultiLineText:
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.None;
                    lblTitle.Text = ILResources.GetString(String.Concat("WS_", wsSettingItem.SettingName));
                    MemoEdit memoEdit = new MemoEdit();
                    memoEdit.Dock = DockStyle.Fill;
                    memoEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    memoEdit.Height = 100;
                    memoEdit.DataBindings.Add(new Binding("Text", wsSettingItem, "SettingValue"));
                    memoEdit.Enabled = wsSettingItem.Enable;
                    secondControl = memoEdit;
                    break;
                case PropertyType.SingleSelection:
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.None;
                    lblTitle.Text = ILResources.GetString(String.Concat("WS_", wsSettingItem.SettingName));
                    ComboBoxEdit cmbEdit = new ComboBoxEdit();
                    cmbEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    cmbEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                    cmbEdit.Tag = wsSettingItem;
                    // OptionText holds the shown strings and OptionValues the stored values; the
                    // two are matched by position.
                    if (wsSettingItem.OptionText != null && wsSettingItem.OptionText.Length > 0)
                    {
                        cmbEdit.Properties.Items.AddRange(wsSettingItem.OptionText);
                        if (!string.IsNullOrEmpty(wsSettingItem.SettingValue) && wsSettingItem.OptionValues != null && wsSettingItem.OptionValues.Length > 0)
                        {
                            // Selects the option whose stored value equals SettingValue. With no
                            // match the combo stays unselected, and with duplicate matches the
                            // last one wins.
                            for (int i = 0; i < wsSettingItem.OptionValues.Length; i++)
                            {
                                if (wsSettingItem.OptionValues[i] == wsSettingItem.SettingValue)
                                {
                                    cmbEdit.SelectedIndex = i;
                                }
                            }
                        }
                        // Attached after the initial selection, so loading the value does not
                        // write it back. Disabled combos never write back.
                        if (wsSettingItem.Enable)
                        {
                            cmbEdit.SelectedIndexChanged += new EventHandler(cmbEdit_SelectedIndexChanged);
                        }
                    }
                    cmbEdit.Enabled = wsSettingItem.Enable;
                    secondControl = cmbEdit;
                    break;
                case PropertyType.BOOLEAN_GROUP:
                    CheckEdit chkEdit = new CheckEdit();
                    chkEdit.Dock = DockStyle.Fill;
                    chkEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    chkEdit.Properties.CheckStyle = CheckStyles.Standard;
                    chkEdit.Tag = wsSettingItem;
                    chkEdit.Text = ILResources.GetString(String.Concat("WS_", wsSettingItem.SettingName));
                    // "t" in either case means checked, and any other value means unchecked.
                    chkEdit.Checked = (wsSettingItem.SettingValue.ToLower() == "t") ? true : false;
                    // Check edits that share a RadioGroupIndex act as mutually exclusive options,
                    // so GroupSettingId groups them.
                    chkEdit.Properties.RadioGroupIndex = (int)wsSettingItem.GroupSettingId;
                    // Attached after Checked is set, so the initial value is not written back as a
                    // change.
                    chkEdit.CheckedChanged += new EventHandler(chkSettingEdit_CheckedChanged);
                    chkEdit.Enabled = wsSettingItem.Enable;
                    secondControl = chkEdit;
                    break;
                case PropertyType.BOOLEAN:
                    chkEdit = new CheckEdit();
                    chkEdit.Dock = DockStyle.Fill;
                    chkEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    chkEdit.Tag = wsSettingItem;
                    chkEdit.Text = ILResources.GetString(String.Concat("WS_", wsSettingItem.SettingName));
                    chkEdit.Checked = (wsSettingItem.SettingValue.ToLower() == "t") ? true : false;
                    chkEdit.CheckedChanged += new EventHandler(chkSettingEdit_CheckedChanged);
                    chkEdit.Enabled = wsSettingItem.Enable;
                    secondControl = chkEdit;
                    break;
            }
        }

        /// <summary>
        /// Maps the chosen index back to the stored value in OptionValues. Editors without an item
        /// in Tag are ignored.
        /// </summary>
        private void cmbEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBoxEdit)
            {
                UIWorkspaceSettingItem wsif = (sender as ComboBoxEdit).Tag as UIWorkspaceSettingItem;
                if (wsif == null)
                {
                    return;
                }
                if (wsif.OptionValues != null && wsif.OptionValues.Length > 0)
                {
                    wsif.SettingValue = wsif.OptionValues[((ComboBoxEdit)sender).SelectedIndex];
                }
            }
        }

        private void chkSettingEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null && sender is CheckEdit)
            {
                UIWorkspaceSettingItem wsdItem = (sender as CheckEdit).Tag as UIWorkspaceSettingItem;
                if (wsdItem == null)
                {
                    return;
                }
                // Writes uppercase "T"/"F". Readers compare in lowercase, so both cases are
                // accepted.
                wsdItem.SettingValue = (sender as CheckEdit).Checked ? "T" : "F";
            }
        }

        /// <summary>
        /// Updates existing editors without rebuilding the table. Only enablement changes, plus
        /// check state for check boxes; text and combo values are not re-read. It recurses into
        /// dependent settings even when the parent itself has no editor.
        /// </summary>
        public void RefreshData(UIWorkspaceSettingItem wsSettingItem)
        {
            if (wsSettingItem == null)
            {
                return;
            }
            if (uiControlMapping.ContainsKey(wsSettingItem))
            {
                Control editControl = uiControlMapping[wsSettingItem];
                if (editControl is CheckEdit)
                {
                    (editControl as CheckEdit).Checked = (wsSettingItem.SettingValue.ToLower() == "t") ? true : false;
                    (editControl as CheckEdit).Enabled = wsSettingItem.Enable;
                }
                else if (editControl is TextEdit)
                {
                    (editControl as TextEdit).Enabled = wsSettingItem.Enable;
                }
                else if (editControl is MemoEdit)
                {
                    (editControl as MemoEdit).Enabled = wsSettingItem.Enable;
                }
                else if (editControl is ComboBoxEdit)
                {
                    (editControl as ComboBoxEdit).Enabled = wsSettingItem.Enable;
                }
            }

            if (wsSettingItem.DependencySettings != null && wsSettingItem.DependencySettings.Count > 0)
            {
                foreach (UIWorkspaceSettingItem item in wsSettingItem.DependencySettings)
                {
                    RefreshData(item);
                }
            }
        }

        /// <summary>
        /// The form is disabled while the presenter handles Cancel, which blocks further clicks.
        /// CancelButton also carries DialogResult.Cancel, so the dialog then closes, and
        /// FormClosing raises Cancel a second time.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            CurrentAction = WorkspaceSettingAction.Cancel;
            Enabled = true;
        }

        /// <summary>
        /// Shows the save warning before the action is raised. The form stays disabled while the
        /// presenter handles Save synchronously.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            ILMessageBox.Show(ILResources.GetString("WS_Save_Warning"),
               ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Enabled = false;
            CurrentAction = WorkspaceSettingAction.Save;
            Enabled = true;
        }

        /// <summary>
        /// Column styling runs once, when the form loads.
        /// </summary>
        private void WorkspaceSettingsView_Load(object sender, EventArgs e)
        {
            InitializeTableLayoutPanel();
        }

        /// <summary>
        /// Closing with any action except Save raises Cancel first. A ProcessAction handler can
        /// keep the dialog open by leaving CurrentAction at None. A close during Save marks the
        /// result as OK, so ShowWorkspaceSettingsView returns true.
        /// </summary>
        private void WorkspaceSettingsView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CurrentAction != WorkspaceSettingAction.Save)
            {
                CurrentAction = WorkspaceSettingAction.Cancel;
                if (CurrentAction == WorkspaceSettingAction.None)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Closing this way still goes through FormClosing, so the Save/Cancel handling applies.
        /// </summary>
        public void CloseForm()
        {
            Close();
        }

        /// <summary>
        /// Write-only; it is read only when the description memo is built.
        /// </summary>
        public int ExchangeDescriptionMaxLength
        {
            set { exchangeDescriptionMaxLength = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// An outer horizontal split puts the content above the Save/Cancel strip. Inside it, the
        /// main split puts the nav bar on the left and a scrollable panel with the ten
        /// equal-percent table columns on the right. The table starts with one row, which
        /// ClearTableLayoutControls removes on the first rebuild. The English captions here are
        /// replaced by InitResources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WorkspaceSettingsView_Old));
            this.splitContainerOuter = new SplitContainer();
            this.splitContainerMain = new SplitContainer();
            this.navBarWorkspaceSettings = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarWorkspaceGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGeneralSettings = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarDocumentSettings = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarUsersGroupsSettings = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarAdvancedSettings = new DevExpress.XtraNavBar.NavBarItem();
            this.tblWSSettings = new TableLayoutPanel();
            this.SaveButton = new SimpleButton();
            this.CancelButton = new SimpleButton();
            this.splitContainerOuter.Panel1.SuspendLayout();
            this.splitContainerOuter.Panel2.SuspendLayout();
            this.splitContainerOuter.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((ISupportInitialize)(this.navBarWorkspaceSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerOuter
            // 
            this.splitContainerOuter.Dock = DockStyle.Fill;
            this.splitContainerOuter.Location = new Point(0, 0);
            this.splitContainerOuter.Name = "splitContainerOuter";
            this.splitContainerOuter.Orientation = Orientation.Horizontal;
            this.splitContainerOuter.Panel1.Controls.Add(this.splitContainerMain);
            this.splitContainerOuter.Panel2.Controls.Add(this.SaveButton);
            this.splitContainerOuter.Panel2.Controls.Add(this.CancelButton);
            this.splitContainerOuter.Size = new Size(711, 642);
            this.splitContainerOuter.SplitterDistance = 605;
            this.splitContainerOuter.TabIndex = 0;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = DockStyle.Fill;
            this.splitContainerMain.Location = new Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.navBarWorkspaceSettings);
            this.splitContainerMain.Panel2.AutoScroll = true;
            this.splitContainerMain.Panel2.Controls.Add(this.tblWSSettings);
            this.splitContainerMain.Size = new Size(711, 605);
            this.splitContainerMain.SplitterDistance = 207;
            this.splitContainerMain.TabIndex = 0;
            // 
            // navBarWorkspaceSettings
            // 
            this.navBarWorkspaceSettings.ActiveGroup = this.navBarWorkspaceGroup;
            this.navBarWorkspaceSettings.ContentButtonHint = null;
            this.navBarWorkspaceSettings.Dock = DockStyle.Fill;
            this.navBarWorkspaceSettings.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarWorkspaceGroup});
            this.navBarWorkspaceSettings.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarGeneralSettings,
            this.navBarDocumentSettings,
            this.navBarUsersGroupsSettings,
            this.navBarAdvancedSettings});
            this.navBarWorkspaceSettings.Location = new Point(0, 0);
            this.navBarWorkspaceSettings.Name = "navBarWorkspaceSettings";
            this.navBarWorkspaceSettings.OptionsNavPane.ExpandedWidth = 190;
            this.navBarWorkspaceSettings.Size = new Size(207, 605);
            this.navBarWorkspaceSettings.TabIndex = 3;
            // 
            // navBarWorkspaceGroup
            // 
            this.navBarWorkspaceGroup.Appearance.ForeColor = Color.Black;
            this.navBarWorkspaceGroup.Appearance.Options.UseForeColor = true;
            this.navBarWorkspaceGroup.Caption = "<Exchange Name>";
            this.navBarWorkspaceGroup.Expanded = true;
            this.navBarWorkspaceGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarGeneralSettings),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarDocumentSettings),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarUsersGroupsSettings),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarAdvancedSettings)});
            this.navBarWorkspaceGroup.Name = "navBarWorkspaceGroup";
            // 
            // navBarGeneralSettings
            // 
            this.navBarGeneralSettings.Appearance.ForeColor = Color.Black;
            this.navBarGeneralSettings.Appearance.Options.UseForeColor = true;
            this.navBarGeneralSettings.AppearancePressed.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.navBarGeneralSettings.AppearancePressed.Options.UseFont = true;
            this.navBarGeneralSettings.Caption = "General Settings";
            this.navBarGeneralSettings.Name = "navBarGeneralSettings";
            this.navBarGeneralSettings.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarGeneralSettings_LinkClicked);
            // 
            // navBarDocumentSettings
            // 
            this.navBarDocumentSettings.Appearance.ForeColor = Color.Black;
            this.navBarDocumentSettings.Appearance.Options.UseForeColor = true;
            this.navBarDocumentSettings.AppearancePressed.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.navBarDocumentSettings.AppearancePressed.Options.UseFont = true;
            this.navBarDocumentSettings.Caption = "Document Settings";
            this.navBarDocumentSettings.Name = "navBarDocumentSettings";
            this.navBarDocumentSettings.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarDocumentSettings_LinkClicked);
            // 
            // navBarUsersGroupsSettings
            // 
            this.navBarUsersGroupsSettings.Appearance.ForeColor = Color.Black;
            this.navBarUsersGroupsSettings.Appearance.Options.UseForeColor = true;
            this.navBarUsersGroupsSettings.AppearancePressed.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.navBarUsersGroupsSettings.AppearancePressed.Options.UseFont = true;
            this.navBarUsersGroupsSettings.Caption = "Users & Groups Settings";
            this.navBarUsersGroupsSettings.Name = "navBarUsersGroupsSettings";
            this.navBarUsersGroupsSettings.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarUsersGroupsSettings_LinkClicked);
            // 
            // navBarAdvancedSettings
            // 
            this.navBarAdvancedSettings.Appearance.ForeColor = Color.Black;
            this.navBarAdvancedSettings.Appearance.Options.UseForeColor = true;
            this.navBarAdvancedSettings.AppearancePressed.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.navBarAdvancedSettings.AppearancePressed.Options.UseFont = true;
            this.navBarAdvancedSettings.Caption = "Advanced Settings";
            this.navBarAdvancedSettings.Name = "navBarAdvancedSettings";
            this.navBarAdvancedSettings.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarAdvancedSettings_LinkClicked);
            // 
            // tblWSSettings
            // 
            this.tblWSSettings.ColumnCount = 10;
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tblWSSettings.Dock = DockStyle.Top;
            this.tblWSSettings.Location = new Point(0, 0);
            this.tblWSSettings.Name = "tblWSSettings";
            this.tblWSSettings.RowCount = 1;
            this.tblWSSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblWSSettings.Size = new Size(500, 39);
            this.tblWSSettings.TabIndex = 2;
            // 
            // SaveButton
            // 
            this.SaveButton.Dock = DockStyle.Right;
            this.SaveButton.Location = new Point(511, 0);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new Size(100, 33);
            this.SaveButton.TabIndex = 3;
            this.SaveButton.Text = "save";
            this.SaveButton.Click += new EventHandler(this.SaveButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = DialogResult.Cancel;
            this.CancelButton.Dock = DockStyle.Right;
            this.CancelButton.Location = new Point(611, 0);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(100, 33);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "cancel";
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // WorkspaceSettingsView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(711, 642);
            this.Controls.Add(this.splitContainerOuter);
            this.Icon = Resources.IL;
            this.Name = "WorkspaceSettingsView";
            this.Text = "View/Update Exchange Settings";
            this.Load += new EventHandler(this.WorkspaceSettingsView_Load);
            this.FormClosing += new FormClosingEventHandler(this.WorkspaceSettingsView_FormClosing);
            this.splitContainerOuter.Panel1.ResumeLayout(false);
            this.splitContainerOuter.Panel2.ResumeLayout(false);
            this.splitContainerOuter.ResumeLayout(false);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            ((ISupportInitialize)(this.navBarWorkspaceSettings)).EndInit();
            this.ResumeLayout(false);
        }
    }            
}
