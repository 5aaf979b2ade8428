/*
 * Builds a modal DevExpress dialog that shows and edits workspace settings on six tabs. Four of
 * the tabs are table layouts filled at run time with one label-and-editor row per item. Each
 * assignment to CurrentAction raises ProcessAction, which is how Load, Save and Cancel requests
 * reach whoever subscribed, such as the WorkspaceSettingsPresenter built with this view. The
 * public Show methods rebuild a table from item collections. GetTableLayoutPanel picks that table
 * from CurrentAction, so CurrentAction must name the right tab before ShowWorkspaceSettings is
 * called. Editors write back through data bindings or change handlers, and uiControlMapping
 * remembers each item's editor so RefreshData can update it later.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer;
using Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;

#endregion

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings {
    /// <summary>
    ///     Class specifies View/Update Workspace Settings.
    /// </summary>
    public class WorkspaceSettingsView : BaseProgressNotificationForm, IWorkspaceSettingsView {
        #region private variables

        /// <summary>
        ///     Parent form..
        /// </summary>
        private readonly Control parentForm;

        /// <summary>
        /// Created in the constructor with this view. AddWorkspaceSettingItemToTable asks it for
        /// each item's indent level, which is the column where that item's controls start.
        /// </summary>
        private WorkspaceSettingsPresenter presenter;

        /// <summary>
        ///     Work space settings current action.
        /// </summary>
        private WorkspaceSettingAction currentAction;

        /// <summary>
        ///     is ExchangeDescriptionMaxLength.
        /// </summary>
        private int exchangeDescriptionMaxLength;

        /// <summary>
        /// True only while CloseForm is inside Close(), so the FormClosing handler can tell a
        /// programmatic close from one started by the user.
        /// </summary>
        private bool formClosing;

        /// <summary>
        /// One shared help link built in the constructor. It is placed in a table only when a
        /// WORKFLOW_ENABLED item with a group description is laid out below the first row.
        /// </summary>
        LinkLabel advHelpLink = null;

        #endregion

        /// <summary>
        /// Maps each setting item to the editor control created for it.
        /// AddWorkspaceSettingItemToTable fills it with Dictionary.Add, so adding an item equal to
        /// one already present throws. RefreshData reads it. It is emptied only in LoadAllSettings.
        /// </summary>
        private Dictionary<UIWorkspaceSettingItem, Control> uiControlMapping = new Dictionary<UIWorkspaceSettingItem, Control>();

        /// <summary>
        ///     Initializes a new instance of the <see cref="WorkspaceSettingsView" /> class.
        /// </summary>
        /// <param name="parentForm">Parent Form</param>
        public WorkspaceSettingsView(Control parentForm) {
            // Must run before InitResources and the help-link setup, because both use controls
            // created here, including splashSettingsView and tblLayoutAdvSettings.
            InitializeComponent();
            InitResources();
            this.parentForm = parentForm;
            // The presenter gets this view. LoadAllSettings later raises ProcessAction, which
            // reaches nothing unless a handler is attached by then.
            presenter = new WorkspaceSettingsPresenter(this);
            advHelpLink = new LinkLabel();
            advHelpLink.Text = Resources.WSV_HelpTopicLink;
            // The width comes from the advanced table's width at construction time, less 50
            // pixels, and is not recomputed when the form resizes.
            advHelpLink.Width = tblLayoutAdvSettings.Width - 50;
            advHelpLink.BorderStyle = BorderStyle.None;
            advHelpLink.BackColor = this.BackColor;
            // Clicking the link opens the configured help file through LaunchHelpFileWithTopic.
            advHelpLink.Click += LaunchHelpFileWithTopic;
        }

        #region UI Event Handlers

        /// <summary>
        ///     Loads the resources.
        /// </summary>
        private void InitResources() {
            // Overwrites the designer's fixed captions with localized resource strings.
            Text = Resources.WSV_Title;
            SaveButton.Text = Resources.WSV_Save;
            CancelButton.Text = Resources.WSV_Cancel;
            tabAdvancedSettings.Text = Resources.WSV_AdvancedSettings;
            tabDocumentSettings.Text = Resources.WSV_DocumentSettings;
            tabGeneralSettings.Text = Resources.WSV_GeneralSettings;
            tabUserGroupSettings.Text = Resources.WSV_UserGroupSettings;
            SplashTabPage.Text = Resources.WSV_SplashTitle;
            FooterTabPage.Text = Resources.WSV_Footer;
            
            // Only the splash view's validation event is wired here. Its status turns the Save
            // button on or off.
            this.splashSettingsView.ValidateSplashSettingsSave += new EventHandler<StatusEventArgs>(this.OnValidateSplashSettingsSave);
        }

        #endregion

        #region IWorkspaceSettingsView Members

        /// <summary>
        ///     Shows the workspace settings view.
        /// </summary>
        /// <returns>True if success, false otherwise.</returns>
        public bool ShowWorkspaceSettingsView() {
            // Settings are loaded before ShowDialog, so the tables are filled before the form's
            // Load event runs InitializeAllTableLayoutPanels.
            StartPosition = FormStartPosition.CenterParent;
            LoadAllSettings();
            WindowState = FormWindowState.Normal;
            // Blocks until the dialog closes. It returns true only for DialogResult.OK, which the
            // FormClosing handler sets when CurrentAction is Save.
            return ShowDialog(parentForm) == DialogResult.OK;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Load exchange settings to all tab controls.
        /// </summary>
        private void LoadAllSettings() {
            // A fresh mapping means editors from an earlier load cannot clash with the new items
            // on Dictionary.Add.
            uiControlMapping.Clear();
            uiControlMapping = new Dictionary<UIWorkspaceSettingItem, Control>();
            // Each of the four assignments raises ProcessAction once, in this order. A handler can
            // read CurrentAction to learn which tab's data is wanted. CurrentAction is left as
            // AdvancedSettings afterward.
            CurrentAction = WorkspaceSettingAction.WorkspaceData;
            CurrentAction = WorkspaceSettingAction.DocAndFolSettings;
            CurrentAction = WorkspaceSettingAction.UserAndGroupSettings;
            CurrentAction = WorkspaceSettingAction.AdvancedSettings;
            // After loading, the dialog always opens on the General Settings tab.
            tabControlMain.SelectedTabPage = this.tabGeneralSettings;
        }

        /// <summary>
        /// Initializes the table layout panels' controls.
        /// </summary>
        private void InitializeAllTableLayoutPanels() {
            // Called from the Load handler and applied to all four generated tables. The Splash
            // and Footer tabs hold their own views.
            InitializeTableLayoutPanel(tblWSSettings);
            InitializeTableLayoutPanel(tblLayoutDocSettings);
            InitializeTableLayoutPanel(tblLayoutUserGrpSettings);
            InitializeTableLayoutPanel(tblLayoutAdvSettings);
        }

        /// <summary>
        /// Initializes the table layout panel.
        /// </summary>
        /// <param name="tblLayoutPanel">The table layout panel.</param>
        private void InitializeTableLayoutPanel(TableLayoutPanel tblLayoutPanel) {
            // AddRows lets rows be created on demand. GrowOnly autosize means a panel grows with
            // its rows and never shrinks after rows are removed.
            tblLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            tblLayoutPanel.AutoSize = true;
            tblLayoutPanel.AutoSizeMode = AutoSizeMode.GrowOnly;
            tblLayoutPanel.Padding = new Padding(10, 10, 4, 5);
            tblLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            // Makes columns 1..ColumnCount AutoSize through the 0-based index i-1. ColumnStyles
            // must hold at least ColumnCount entries. For tblWSSettings, ColumnCount is 2, so only
            // its first two styles change.
            for (int i = 1; i <= tblLayoutPanel.ColumnCount; i++) {
                tblLayoutPanel.ColumnStyles[i - 1].SizeType = SizeType.AutoSize;
            }
            // Column 0 is then fixed at 150 pixels, overriding the AutoSize set by the loop. That
            // gives every table a constant-width first column.
            if (tblLayoutPanel.ColumnCount > 0) {
                tblLayoutPanel.ColumnStyles[0].SizeType = SizeType.Absolute;
                tblLayoutPanel.ColumnStyles[0].Width = 150;
            }
        }

        /// <summary>
        /// Shows the workspace data for view.
        /// </summary>
        /// <param name="workspaceDataList">The workspace data List.</param>
        public void ShowWorkspaceDataForView(ICollection<WorkspaceData> workspaceDataList) {
            // Layout is suspended while rows are rebuilt and resumed at the end, so the table is
            // laid out once rather than per control.
            tblWSSettings.SuspendLayout();
            ClearTableLayoutControls(tblWSSettings);

            // A 1-based row number. The row index used in the table is counter - 1.
            var counter = 1;

            if (workspaceDataList != null && workspaceDataList.Count > 0) {
                foreach (WorkspaceData wsDataItem in workspaceDataList) {
                    // Null items are skipped without using up a row.
                    if (wsDataItem == null) {
                        continue;
                    }
                    // A property named "Version" (any case) is never shown. For items [Name,
                    // Version, Owner], Name goes to row 0 and Owner to row 1.
                    if (wsDataItem != null && string.Compare(wsDataItem.PropertyName, "Version", true) == 0) {
                        continue;
                    }
                    // The counter is passed by ref but not changed inside. It advances here, even
                    // when AddWorkspaceDataToTable fails and catches an exception.
                    AddWorkspaceDataToTable(wsDataItem, ref counter);
                    counter++;
                }
            }
            tblWSSettings.ResumeLayout();
        }

        /// <summary>
        /// Adds the workspace data to the table.
        /// </summary>
        /// <param name="wsDataItem">The workspace data item.</param>
        /// <param name="counter">The counter.</param>
        private void AddWorkspaceDataToTable(WorkspaceData wsDataItem, ref int counter) {
            try {
                Control secondControl = null;
                LabelControl lblTitle = null;
                AddWorkspaceDataControls(wsDataItem, ref lblTitle, ref secondControl);

                // After ClearTableLayoutControls, RowCount is 0, so the first item adds row 1.
                // Each later item adds one more row with a matching RowStyle.
                if (counter > this.tblWSSettings.RowCount) {
                    tblWSSettings.RowCount = tblWSSettings.RowCount + 1;
                    tblWSSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }

                // Every data row gets an absolute height: 80 for a memo editor, 24 for anything
                // else.
                tblWSSettings.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                if (secondControl is MemoEdit) {
                    tblWSSettings.RowStyles[counter - 1].Height = 80F;
                }
                else {
                    tblWSSettings.RowStyles[counter - 1].Height = 24F;
                }

                // The label always goes in column 0 and the editor in column 1.
                tblWSSettings.Controls.Add(lblTitle, 0, counter - 1);
                tblWSSettings.Controls.Add(secondControl, 1, counter - 1);
            }
            catch (Exception ex) {
                // Any failure while building or placing one row is handed to
                // ILCException.HandleException, and the remaining items are still shown.
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Adds the Workspace Data controls.
        /// </summary>
        /// <param name="wsDataItem">The workspace data item.</param>
        /// <param name="lblTitle">The label title.</param>
        /// <param name="secondControl">The second control of the data item.</param>
        private void AddWorkspaceDataControls(WorkspaceData wsDataItem, ref LabelControl lblTitle, ref Control secondControl) {
            // The caption is the localized resource "WD_" plus the property name.
            lblTitle = new LabelControl {AutoSize = false, Text = ILResources.GetString("WD_" + wsDataItem.PropertyName)};
            switch (wsDataItem.PropertyType) {
                case PropertyType.Text:
                    // A read-only text property is shown as a bound label instead of an editor.
                    // The break skips the TextEdit path.
                    if (wsDataItem.IsReadOnly) {
                        var label = new LabelControl();
                        label.DataBindings.Add(new Binding("Text", wsDataItem, "PropertyValue"));
                        secondControl = label;
                        break;
                    }
                    var textEdit = new TextEdit();
                    textEdit.DataBindings.Add(new Binding("Text", wsDataItem, "PropertyValue"));
                    if (wsDataItem.IsReadOnly) {
                        textEdit.Enabled = false;
                    }
                    // A positive limit from GetMaxLength caps input. -1 leaves the editor's
                    // default limit in place.
                    int maxLength = GetMaxLength(wsDataItem.MaxLength);
                    if (maxLength > 0) {
                        textEdit.Properties.MaxLength = maxLength;
                    }
                    textEdit.Width = 300;
                    secondControl = textEdit;
                    break;
                case PropertyType.Memo:
                    var rtbTextEdit = new MemoEdit {Height = 100};
                    rtbTextEdit.DataBindings.Add(new Binding("Text", wsDataItem, "PropertyValue"));
                    // The description memo is first limited by ExchangeDescriptionMaxLength. A
                    // positive MaxLength on the item, applied below, replaces that limit.
                    if (wsDataItem != null && wsDataItem.PropertyName == "WorkSpaceDescription") {
                        rtbTextEdit.Properties.MaxLength = exchangeDescriptionMaxLength;
                    }
                    if (wsDataItem.IsReadOnly) {
                        rtbTextEdit.Enabled = false;
                    }
                    maxLength = GetMaxLength(wsDataItem.MaxLength);
                    if (maxLength > 0) {
                        rtbTextEdit.Properties.MaxLength = maxLength;
                    }
                    rtbTextEdit.Width = 300;
                    secondControl = rtbTextEdit;
                    break;
                case PropertyType.Int:
                    var cmbEdit = new ComboBoxEdit();
                    // HideTextEditor stops free typing, so only listed option values can be
                    // chosen.
                    cmbEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                    // The binding is added only when options exist. Without options the combo is
                    // empty and unbound.
                    if (wsDataItem.OptionValues != null && wsDataItem.OptionValues.Length != 0) {
                        cmbEdit.Properties.Items.AddRange(wsDataItem.OptionValues);
                        cmbEdit.DataBindings.Add(new Binding("Text", wsDataItem, "PropertyValue"));
                    }
                    if (wsDataItem.IsReadOnly) {
                        cmbEdit.Enabled = false;
                    }
                    cmbEdit.Width = 100;
                    secondControl = cmbEdit;
                    break;
            }
        }

        /// <summary>
        /// Clears the table layout controls.
        /// </summary>
        /// <param name="tblLayoutPanel">The table layout panel.</param>
        private void ClearTableLayoutControls(TableLayoutPanel tblLayoutPanel) {
            // Removes controls one at a time from index 0 until the table is empty.
            while (tblLayoutPanel.Controls.Count > 0) {
                tblLayoutPanel.Controls.RemoveAt(0);
            }

            // Drops one RowStyle per pass while lowering RowCount to 0. This assumes RowStyles has
            // at least RowCount entries: RowCount 3 with 3 styles ends with both at 0.
            while (tblLayoutPanel.RowCount > 0) {
                tblLayoutPanel.RowStyles.RemoveAt(0);
                if (tblLayoutPanel.RowCount > 0) {
                    tblLayoutPanel.RowCount = tblLayoutPanel.RowCount - 1;
                }
            }
        }

        /// <summary>
        ///     Displays the error message.
        /// </summary>
        /// <param name="message">Message to be displayed.</param>
        public void ShowErrorMessage(string message) {
            // The error box uses the shared application caption and a single OK button.
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        ///     Displays the confirmation message.
        /// </summary>
        /// <param name="message">Message to displayed.</param>
        /// <returns>True if Ok, false otherwise.</returns>
        public bool ShowConfirmationMessage(string message) {
            // Returns true only when the user clicks OK. Cancel or closing the box gives false.
            return ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                   DialogResult.OK;
        }

        /// <summary>
        ///     Gets or sets the current action.
        /// </summary>
        /// <value>
        ///     The current action.
        /// </value>
        public WorkspaceSettingAction CurrentAction {
            // Reading has no side effects. Writing always raises ProcessAction, even when the
            // value is unchanged.
            get { return currentAction; }
            set {
                // The field is set before the event fires, so handlers read the new value. A
                // handler that assigns CurrentAction again re-enters this setter and raises the
                // event once more.
                currentAction = value;
                RequestProcessAction();
            }
        }

        /// <summary>
        ///     Occurs when [process action].
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        ///     Requests a process action.
        /// </summary>
        private void RequestProcessAction() {
            // With no subscribers, setting CurrentAction only stores the value.
            if (ProcessAction != null) {
                ProcessAction.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void cmbEdit_SelectedIndexChanged(object sender, EventArgs e) {
            if (sender is ComboBoxEdit) {
                // The Tag is set only for combos that were given OptionText, so combos without
                // options are ignored.
                UIWorkspaceSettingItem wsSettingItem = (sender as ComboBoxEdit).Tag as UIWorkspaceSettingItem;
                if (wsSettingItem == null) {
                    return;
                }
                if (wsSettingItem.OptionValues != null && wsSettingItem.OptionValues.Length != 0) {
                    // The displayed items come from OptionText while the stored value comes from
                    // OptionValues at the same index, so the two arrays must be parallel. With
                    // OptionText [Yes, No] and OptionValues [1, 0], choosing index 1 stores "0".
                    // SelectedIndex must lie within OptionValues.
                    wsSettingItem.SettingValue = wsSettingItem.OptionValues[(sender as ComboBoxEdit).SelectedIndex];
                }
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkSettingEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void chkSettingEdit_CheckedChanged(object sender, EventArgs e) {
            if (sender != null && sender is CheckEdit) {
                UIWorkspaceSettingItem wsSettingItem = (sender as CheckEdit).Tag as UIWorkspaceSettingItem;
                if (wsSettingItem == null) {
                    return;
                }
                // Stores "T" or "F". Readers compare the lower-cased value with "t", so either
                // case counts as true.
                wsSettingItem.SettingValue = (sender as CheckEdit).Checked ? "T" : "F";
            }
        }

        /// <summary>
        /// Adds the work space setting control to table.
        /// </summary>
        /// <param name="wsSettingItem">The work space setting item.</param>
        /// <param name="lblTitle">The label title.</param>
        /// <param name="secondControl">The second control.</param>
        private void AddWorkspaceSettingControlToTable(UIWorkspaceSettingItem wsSettingItem, ref LabelControl lblTitle, ref Control secondControl) {
            // Text, Key, Memo and Int settings create a label plus an editor. Bool and Flag
            // settings create only a check box with its own caption, leaving lblTitle null. Other
            // types leave both outputs untouched.
            switch (wsSettingItem.SettingType) {
                case PropertyType.Text:
                    lblTitle = new LabelControl();
                    // Captions use the resource key "WS_" plus the setting name.
                    lblTitle.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    lblTitle.Font = new Font(lblTitle.Font, FontStyle.Bold);
                    var textEdit = new TextEdit();
                    // A -1 from GetMaxLength leaves the editor's default length.
                    int maxLength = GetMaxLength(wsSettingItem.MaxLength);
                    if (maxLength > 0) {
                        textEdit.Properties.MaxLength = maxLength;
                    }
                    textEdit.DataBindings.Add(new Binding("Text", wsSettingItem, "SettingValue"));
                    textEdit.Enabled = wsSettingItem.Enable;
                    secondControl = textEdit;

                    break;
                case PropertyType.Key:
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.Default;
                    lblTitle.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    lblTitle.Font = new Font(lblTitle.Font, FontStyle.Bold);
                    var txtIntEdit = new TextEdit();
                    int keyMaxLength = GetMaxLength(wsSettingItem.MaxLength);
                    if (keyMaxLength > 0) {
                        txtIntEdit.Properties.MaxLength = keyMaxLength;
                    }
                    txtIntEdit.DataBindings.Add(new Binding("Text", wsSettingItem, "SettingValue"));
                    txtIntEdit.Enabled = wsSettingItem.Enable;
                    // Key settings accept only digits, backspace and '.' at the keyboard, through
                    // txtNumEdit_KeyPress.
                    txtIntEdit.KeyPress += new KeyPressEventHandler(txtNumEdit_KeyPress);
                    secondControl = txtIntEdit;
                    break;
                case PropertyType.Memo:
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.Default;
                    lblTitle.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    lblTitle.Font = new Font(lblTitle.Font, FontStyle.Bold);
                    var textRTBEdit = new MemoEdit {
                    Dock = DockStyle.Fill,
                    Anchor = AnchorStyles.Top | AnchorStyles.Left, Height = 100
                    };
                    textRTBEdit.DataBindings.Add(new Binding("Text", wsSettingItem, "SettingValue"));
                    textRTBEdit.Enabled = wsSettingItem.Enable;
                    secondControl = textRTBEdit;
                    break;
                case PropertyType.Int:
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.Default;

                    // GEO_MOUNTPOINT gets a label with empty text. The placement code then treats
                    // it as having no title, so the label is never added to the table.
                    if (wsSettingItem.SettingName.ToUpper() != "GEO_MOUNTPOINT") {
                        lblTitle.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    }
                    var cmbEdit = new ComboBoxEdit();
                    cmbEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                    if (wsSettingItem.OptionText != null && wsSettingItem.OptionText.Length != 0) {
                        cmbEdit.Properties.Items.AddRange(wsSettingItem.OptionText);
                        // Preselects the option whose value equals the stored value. If several
                        // match, the last one wins. With no match the combo has no selection.
                        if (!string.IsNullOrEmpty(wsSettingItem.SettingValue) && wsSettingItem.OptionValues != null && wsSettingItem.OptionValues.Length != 0) {
                            for (int i = 0; i < wsSettingItem.OptionValues.Length; i++) {
                                if (wsSettingItem.OptionValues[i] == wsSettingItem.SettingValue) {
                                    cmbEdit.SelectedIndex = i;
                                }
                            }
                        }
                        // The Tag and handler are attached only after the initial selection is
                        // set, so preselecting does not write back to the item.
                        cmbEdit.Tag = wsSettingItem;
                        cmbEdit.SelectedIndexChanged += new EventHandler(cmbEdit_SelectedIndexChanged);
                    }
                    cmbEdit.Enabled = wsSettingItem.Enable;
                    secondControl = cmbEdit;
                    break;
                case PropertyType.Bool:
                    var chkY = new CheckEdit();
                    chkY.Dock = DockStyle.Fill;
                    chkY.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    chkY.Font = new Font(chkY.Font, FontStyle.Bold);
                    // Bool items are drawn as round check marks. RadioGroupIndex from
                    // GroupSettingId makes check edits that share the index behave as one radio
                    // group.
                    chkY.Properties.CheckStyle = CheckStyles.Circle3D;
                    chkY.Tag = wsSettingItem;
                    chkY.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    // SettingValue must not be null here. Checked is set before the handler is
                    // attached, so the initial state is not written back.
                    chkY.Checked = wsSettingItem.SettingValue.ToLower() == "t";
                    chkY.Properties.RadioGroupIndex = (int)wsSettingItem.GroupSettingId;
                    chkY.CheckedChanged += new EventHandler(chkSettingEdit_CheckedChanged);
                    chkY.Enabled = wsSettingItem.Enable;
                    secondControl = chkY;
                    break;
                case PropertyType.Flag:
                    var chkF = new CheckEdit();
                    chkF.Dock = DockStyle.Fill;
                    chkF.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    chkF.Font = new Font(chkF.Font, FontStyle.Bold);
                    chkF.Tag = wsSettingItem;
                    // The watermarking flag uses the "_APPLYTO" resource for its caption instead
                    // of the plain setting key.
                    if (wsSettingItem.SettingName == "DOC_WATERMARKING") {
                        chkF.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName + "_APPLYTO");
                    }
                    else {
                        chkF.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    }
                    // Same rule as for Bool items: "t" in any case means checked. Unlike Bool
                    // items, flags are not grouped.
                    chkF.Checked = wsSettingItem.SettingValue.ToLower() == "t";
                    chkF.CheckedChanged += new EventHandler(chkSettingEdit_CheckedChanged);
                    chkF.Enabled = wsSettingItem.Enable;
                    secondControl = chkF;
                    break;
            }
        }

        /// <summary>
        /// Gets the max length.
        /// </summary>
        /// <param name="maxLength">Length of the max.</param>
        /// <returns>max length.</returns>
        private int GetMaxLength(string maxLength) {
            // -1 is the "no limit" result. Callers apply only positive values.
            var iMaxLength = -1;
            // Null, blank and "-1" all give -1 without parsing.
            if (!string.IsNullOrEmpty(maxLength) && maxLength.Trim().Length > 0 && maxLength.Trim() != "-1") {
                // int.TryParse allows surrounding spaces and a sign. " 20 " gives 20, while "abc"
                // fails and leaves 0.
                int.TryParse(maxLength, out iMaxLength);
                // Zero, negative or unparsable input becomes -1. For example "0" gives -1 and "50"
                // gives 50.
                if (iMaxLength <= 0) {
                    iMaxLength = -1;
                }
            }
            return iMaxLength;
        }

        /// <summary>
        /// Handles the KeyPress event of the txtNumEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs" /> instance containing the event data.</param>
        private void txtNumEdit_KeyPress(object sender, KeyPressEventArgs e) {
            // A key is swallowed unless it is a digit (char.IsDigit also accepts non-ASCII
            // digits), backspace (code 8) or '.'. Pasted text does not raise KeyPress.
            e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.';
        }

        /// <summary>
        /// Adds the work space setting item to table.
        /// </summary>
        /// <param name="wsSettingItem">The work space setting item.</param>
        /// <param name="counter">The counter.</param>
        private void AddWorkspaceSettingItemToTable(UIWorkspaceSettingItem wsSettingItem, ref int counter) {
            // The target table follows CurrentAction. For any action other than the four tab
            // actions, the item is skipped and nothing is added to the mapping.
            TableLayoutPanel tblLayoutPanel = GetTableLayoutPanel();
            if (tblLayoutPanel == null) {
                return;
            }
            // Should get the indent level.
            int GroupIndentLevel = presenter.GetWorkspaceSettingIndent(wsSettingItem);         

            // An optional header for the group that begins with this item. A null or blank
            // resource means no header row.
            string groupDescriptionText = ILResources.GetString("WS_" + wsSettingItem.SettingName + "_GRP_DESC");

            if (!string.IsNullOrEmpty(groupDescriptionText) && groupDescriptionText.Trim().Length > 0) {
                LabelControl groupDescLabel = new LabelControl();
                groupDescLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
                if (!string.IsNullOrEmpty(groupDescriptionText)) {
                    // The label is sized to the measured width of its text in its own font, so the
                    // horizontal autosize does not clip it.
                    SizeF fontSize = groupDescLabel.CreateGraphics().MeasureString(groupDescriptionText, groupDescLabel.Font);
                    groupDescLabel.Width = (int)(fontSize.Width);
                }

                groupDescLabel.Text = groupDescriptionText;

                // Makes sure the row for counter exists before its RowStyle is indexed.
                if (counter > tblLayoutPanel.RowCount) {
                    tblLayoutPanel.RowCount = tblLayoutPanel.RowCount + 1;
                    tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }

                // The help link and separator go only between groups, never above the first row.
                if (counter > 1) {
                    if (wsSettingItem.SettingName == "WORKFLOW_ENABLED") {
                        tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                        tblLayoutPanel.RowStyles[counter - 1].Height = (float)14;
                        // On a 10-column table at indent 0, the link sits in column 1 and spans 9
                        // columns on its own 14-pixel row. The counter then moves to a new row.
                        tblLayoutPanel.Controls.Add(advHelpLink, GroupIndentLevel + 1, counter - 1);
                        tblLayoutPanel.SetColumnSpan(advHelpLink, tblLayoutPanel.ColumnCount - GroupIndentLevel - 1);
                        // A new row is always appended here, so the following counter - 1 index
                        // exists without another check.
                        tblLayoutPanel.RowCount = tblLayoutPanel.RowCount + 1;
                        tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        counter = counter + 1;
                    }
                    // Only top-level groups (indent 0) get a full-width separator image on its own
                    // 14-pixel row.
                    if (GroupIndentLevel == 0) {
                        var lineSeparator = new PictureBox();
                        lineSeparator.Image = Properties.Resources.LineSeparator;
                        lineSeparator.Width = tblLayoutPanel.Width - 50;
                        tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                        tblLayoutPanel.RowStyles[counter - 1].Height = (float)14;
                        tblLayoutPanel.Controls.Add(lineSeparator, GroupIndentLevel, counter - 1);
                        tblLayoutPanel.SetColumnSpan(lineSeparator, tblLayoutPanel.ColumnCount - GroupIndentLevel);
                        tblLayoutPanel.RowCount = tblLayoutPanel.RowCount + 1;
                        tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        counter = counter + 1;
                    }                    
                }
                // The header row is 5 pixels taller than the label.
                tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                tblLayoutPanel.RowStyles[counter - 1].Height = groupDescLabel.Height + 5;

                // The header starts at the indent column and uses the row of counter. The setting
                // itself is written to the same counter value below.
                tblLayoutPanel.Controls.Add(groupDescLabel, GroupIndentLevel, counter - 1);
            }

            LabelControl lblTitle = null;
            Control secondControl = null;
            AddWorkspaceSettingControlToTable(wsSettingItem, ref lblTitle, ref secondControl);

            // The setting's row is created only if the header code has not already made it.
            if (counter > tblLayoutPanel.RowCount) {
                tblLayoutPanel.RowCount = tblLayoutPanel.RowCount + 1;
                tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
            // MemoEdit and ComboBoxEdit derive from TextEdit, so the memo test must come first to
            // get 80 pixels. Combos and text editors get 24, and check boxes 20.
            if (secondControl is MemoEdit) {
                tblLayoutPanel.RowStyles[counter - 1].Height = 80F;
            }
            else if ((secondControl is ComboBoxEdit || secondControl is TextEdit)) {
                tblLayoutPanel.RowStyles[counter - 1].Height = 24F;
            }
            else {
                tblLayoutPanel.RowStyles[counter - 1].Height = 20F;
            }
            // Indented items without a title (check boxes) get a four-space placeholder label when
            // indented twice or more, or once when they have dependents. Because the placeholder
            // text is not empty, the label branch below places them.
            if (lblTitle == null) {
                if (GroupIndentLevel > 1 || (GroupIndentLevel > 0 && wsSettingItem.DependencySettings != null)) {
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.Default;
                    lblTitle.Text = String.Empty.PadRight(4, ' ');
                }            
            }
            // With 10 columns and indent 1, labelSpaces is 4. The label sits at column 1 spanning
            // 4 columns, and the editor at column 5 spanning 10 - 6 = 4, one column fewer than the
            // general case.
            if (wsSettingItem.SettingName == "DOC_WATERMARKING_TEXT_LABEL_LIST") {
                int labelSpaces = (tblLayoutPanel.ColumnCount - GroupIndentLevel) / 2;
                tblLayoutPanel.Controls.Add(lblTitle, GroupIndentLevel, counter - 1);
                tblLayoutPanel.SetColumnSpan(lblTitle, labelSpaces);
                tblLayoutPanel.Controls.Add(secondControl, labelSpaces + GroupIndentLevel, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (labelSpaces + GroupIndentLevel+1));
            }
            else if (lblTitle != null && !string.IsNullOrEmpty(lblTitle.Text)) {
                int labelSpaces = (tblLayoutPanel.ColumnCount - GroupIndentLevel) / 2;
                tblLayoutPanel.Controls.Add(lblTitle, GroupIndentLevel, counter - 1);
                tblLayoutPanel.SetColumnSpan(lblTitle, labelSpaces);
                tblLayoutPanel.Controls.Add(secondControl, labelSpaces + GroupIndentLevel, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (labelSpaces + GroupIndentLevel));
            }
            else if (wsSettingItem.SettingName == "DOC_WATERMARKING_TEXT_LABEL") {
                counter = counter - 1;
                tblLayoutPanel.Controls.Add(secondControl, GroupIndentLevel + 7, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (GroupIndentLevel+7));
            }
            else if (wsSettingItem.SettingType == PropertyType.Text) {
                tblLayoutPanel.Controls.Add(secondControl, GroupIndentLevel + 3, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (GroupIndentLevel + 3));
            }
            else if (wsSettingItem.SettingName == "DOC_WATERMARKING_LOCKED") {
                counter = counter - 1;
                tblLayoutPanel.Controls.Add(secondControl, GroupIndentLevel + 4, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (GroupIndentLevel + 4));
            }
            else if (wsSettingItem.SettingName == "DOC_WATERMARKING") {
                tblLayoutPanel.Controls.Add(secondControl, GroupIndentLevel + 1, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, 4);
            }
            else if (wsSettingItem.ParentSettingItem != null) {
                tblLayoutPanel.Controls.Add(secondControl, GroupIndentLevel, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - GroupIndentLevel);
            }
            else {
                tblLayoutPanel.Controls.Add(secondControl, GroupIndentLevel + 1, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (GroupIndentLevel + 1));
            }

            // Records the editor so RefreshData can update it. Adding the same item twice without
            // LoadAllSettings in between throws.
            uiControlMapping.Add(wsSettingItem, secondControl);

            // An optional help line under the setting. When present, the counter moves to the next
            // row, which the caller's own increment then passes.
            string SettingDescriptionText = ILResources.GetString("WS_" + wsSettingItem.SettingName + "_DESC");
            if (!string.IsNullOrEmpty(SettingDescriptionText)  && SettingDescriptionText.Trim().Length > 0) {
                counter = counter + 1;
                LabelControl wsSettingDescLbl = new LabelControl();
                wsSettingDescLbl.Text = SettingDescriptionText;
                Padding descLabelPadding = wsSettingDescLbl.Padding;
                descLabelPadding.Left = 4;
                wsSettingDescLbl.Padding = descLabelPadding;

                if (counter > tblLayoutPanel.RowCount) {
                    tblLayoutPanel.RowCount = tblLayoutPanel.RowCount + 1;
                    tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }

                int noOfLines = 1;
                if (!string.IsNullOrEmpty(SettingDescriptionText)) {
                    // Counts lines by '\n'. A two-line description gives 2.
                    noOfLines = SettingDescriptionText.Split('\n').Length;
                }

                tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                // Height is lines × editor height plus the editor's top and bottom padding. Two
                // lines under a 20-pixel editor with no padding give a 40-pixel row.
                tblLayoutPanel.RowStyles[counter - 1].Height = ((noOfLines * secondControl.Height) + secondControl.Padding.Top + secondControl.Padding.Bottom);
                // The watermarking-lock description also gets 3 pixels of top padding. Its
                // placement and span are the same as in the other branch.
                if (wsSettingItem.SettingName == "DOC_WATERMARKING_LOCKED") {
                    Padding wsSettingDescLabelPadding = wsSettingDescLbl.Padding;
                    wsSettingDescLabelPadding.Top = 3;
                    wsSettingDescLabelPadding.Left=4;
                    wsSettingDescLbl.Padding = wsSettingDescLabelPadding;
                    tblLayoutPanel.Controls.Add(wsSettingDescLbl, GroupIndentLevel, counter - 1);
                    tblLayoutPanel.SetColumnSpan(wsSettingDescLbl, tblLayoutPanel.ColumnCount - GroupIndentLevel);                
                }
                else {
                    tblLayoutPanel.Controls.Add(wsSettingDescLbl, GroupIndentLevel, counter - 1);
                    tblLayoutPanel.SetColumnSpan(wsSettingDescLbl, tblLayoutPanel.ColumnCount - GroupIndentLevel);
                }
            }
        }

        /// <summary>
        /// Populates the work space settings.
        /// </summary>
        /// <param name="workspaceSettings">The workspace settings.</param>
        /// <param name="counter">The counter.</param>
        private void PopulateWorkspaceSettings(ICollection<UIWorkspaceSettingItem> workspaceSettings, ref int counter) {
            // Depth-first: each item is placed before its dependencies, sharing one counter. For A
            // with children A1 and A2, then B, the rows come out A, A1, A2, B, with any header or
            // description rows in between.
            foreach (var item in workspaceSettings) {
                AddWorkspaceSettingItemToTable(item, ref counter);
                // After AddWorkspaceSettingItemToTable the counter points at the last row it used,
                // so this step moves it to a fresh row.
                counter = counter + 1;

                if (item.DependencySettings != null && item.DependencySettings.Count > 0) {
                    PopulateWorkspaceSettings(item.DependencySettings, ref counter);
                }
            }
        }

        /// <summary>
        /// Shows the work space settings.
        /// </summary>
        /// <param name="workspaceSettings">The work space settings.</param>
        public void ShowWorkspaceSettings(ICollection<UIWorkspaceSettingItem> workspaceSettings) {
            // Which tab is rebuilt depends on CurrentAction at call time. Actions such as Save or
            // Cancel give null, and the call does nothing.
            TableLayoutPanel tblLayoutPanel = GetTableLayoutPanel();
            if (tblLayoutPanel != null) {
                tblLayoutPanel.SuspendLayout();
                // Clears rows and controls but not uiControlMapping, which only LoadAllSettings
                // resets.
                ClearTableLayoutControls(tblLayoutPanel);

                var counter = 1;
                if (workspaceSettings != null && workspaceSettings.Count > 0) {
                    PopulateWorkspaceSettings(workspaceSettings, ref counter);
                }

                tblLayoutPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// Maps the four tab actions to their tables and returns null for every other action.
        /// </summary>
        private TableLayoutPanel GetTableLayoutPanel() {
            TableLayoutPanel tblLayoutPanel = null;
            switch (CurrentAction) {
                case WorkspaceSettingAction.WorkspaceData:
                    tblLayoutPanel = tblWSSettings;
                    break;
                case WorkspaceSettingAction.DocAndFolSettings:
                    tblLayoutPanel = tblLayoutDocSettings;
                    break;
                case WorkspaceSettingAction.UserAndGroupSettings:
                    tblLayoutPanel = tblLayoutUserGrpSettings;
                    break;
                case WorkspaceSettingAction.AdvancedSettings:
                    tblLayoutPanel = tblLayoutAdvSettings;
                    break;
            }
            return tblLayoutPanel;
        }

        /// <summary>
        ///     Closes the form.
        /// </summary>
        public void CloseForm() {
            // Close raises FormClosing synchronously while the flag is true, so the handler
            // returns at once and does not raise Cancel or change DialogResult.
            formClosing = true;
            Close();
            formClosing = false;
        }

        #endregion

        #region SmartPart Methods        

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void CancelButton_Click(object sender, EventArgs e) {
            // Cancel is only reported through ProcessAction. The button itself does not close the
            // form.
            CurrentAction = WorkspaceSettingAction.Cancel;
        }

        /// <summary>
        /// Handles the Click event of the btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void SaveButton_Click(object sender, EventArgs e) {
            // The form is disabled while the save request runs synchronously inside the setter, so
            // no other input is taken, and it is re-enabled afterward.
            Enabled = false;
            CurrentAction = WorkspaceSettingAction.Save;
            Enabled = true;
        }

        /// <summary>
        /// Handles the Load event of the WorkspaceSettingsView_New control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void WorkspaceSettingsView_New_Load(object sender, EventArgs e) {
            // Load fires inside ShowDialog, after LoadAllSettings has raised its requests, so
            // these styles apply to tables that may already hold rows.
            InitializeAllTableLayoutPanels();
        }

        /// <summary>
        /// Handles the FormClosing event of the WorkspaceSettingsView_New control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        private void WorkspaceSettingsView_New_FormClosing(object sender, FormClosingEventArgs e) {
            // A close started through CloseForm skips all checks below.
            if (formClosing) {
                return;
            }
            // Any close other than after Save is reported as Cancel. A handler that resets
            // CurrentAction to None vetoes the close and keeps the dialog open.
            if (CurrentAction != WorkspaceSettingAction.Save) {
                CurrentAction = WorkspaceSettingAction.Cancel;
                if (CurrentAction == WorkspaceSettingAction.None) {
                    e.Cancel = true;
                    return;
                }
            }
            else {
                // With Save as the current action, a user close ends the dialog with OK, so
                // ShowWorkspaceSettingsView returns true.
                DialogResult = DialogResult.OK;
            }
        }

        #endregion

        /// <summary>
        /// Brings an item's editor and those of all its dependencies, recursively, in line with the
        /// item's current Enable state and, for check boxes, its value. Items with no editor in the
        /// mapping are skipped, but their dependencies are still visited.
        /// </summary>
        public void RefreshData(UIWorkspaceSettingItem wsSettingItem) {
            if (wsSettingItem == null) {
                return;
            }
            if (uiControlMapping.ContainsKey(wsSettingItem)) {
                Control controlToRefresh = uiControlMapping[wsSettingItem];
                // Only check boxes get their value refreshed, compared case-insensitively with
                // "t". MemoEdit and ComboBoxEdit derive from TextEdit and take the TextEdit
                // branch, and every branch except the check box only sets Enabled.
                if (controlToRefresh is CheckEdit) {
                    (controlToRefresh as CheckEdit).Checked = wsSettingItem.SettingValue.ToLower() == "t";
                    (controlToRefresh as CheckEdit).Enabled = wsSettingItem.Enable;
                }
                else if (controlToRefresh is TextEdit) {
                    (controlToRefresh as TextEdit).Enabled = wsSettingItem.Enable;
                }
                else if (controlToRefresh is MemoEdit) {
                    (controlToRefresh as MemoEdit).Enabled = wsSettingItem.Enable;
                }
                else if (controlToRefresh is ComboBoxEdit) {
                    (controlToRefresh as ComboBoxEdit).Enabled = wsSettingItem.Enable;
                }
            }

            // Recurses through the whole dependency tree in order, without checking for cycles.
            if (wsSettingItem.DependencySettings != null && wsSettingItem.DependencySettings.Count > 0) {
                foreach (UIWorkspaceSettingItem item in wsSettingItem.DependencySettings) {
                    RefreshData(item);
                }
            }
        }


        /// <summary>
        /// Gets or sets the CreateExchangeDescription Max Length Value.
        /// </summary>
        /// <value>
        /// Length of the work Space Description Max.
        /// </value>
        public int ExchangeDescriptionMaxLength {
            // Write-only. It takes effect only for the WorkSpaceDescription memo built after the
            // value is set, and a positive item MaxLength still replaces it.
            set { exchangeDescriptionMaxLength = value; }
        }

        private void TableLayout_MouseMove(object sender, MouseEventArgs e) {
            TableLayoutPanel tblPanel = sender as TableLayoutPanel;
            if (tblPanel != null) tblPanel.Focus();
        }


        /// <summary>
        /// Handles the Load event of the splash settings view.
        /// </summary>
        /// <param name="sender">Object on which the event has occurred.</param>
        /// <param name="e">Event Arguments.</param>
        private void ExchangeSplashSettingsView_Load(object sender, EventArgs e) {
            return;
        }

        

        /// <summary>
        /// Method to validate the Footer Settings.
        /// </summary>
        /// <param name="Sender">Object on which the event has occurred.</param>
        /// <param name="e">Event Arguments.</param>
        private void OnValidateFooterSettingsSave(object Sender, StatusEventArgs e) {
            this.SaveButton.Enabled = e.Status;
        }

        /// <summary>
        /// Method to validate the Footer Settings text.
        /// </summary>
        /// <param name="Sender">Object on which the event has occurred.</param>
        /// <param name="e">Event Arguments.</param>
        private void OnValidateFooterSettingsTextSave(object Sender, StatusEventArgs e) {
            this.SaveButton.Enabled = e.Status;
        }

        /// <summary>
        /// Method to validate the Splash Settings.
        /// </summary>
        /// <param name="Sender">Object on which the event has occurred.</param>
        /// <param name="e">Event Arguments.</param>
        private void OnValidateSplashSettingsSave(object Sender, StatusEventArgs e) {
            // The splash view reports whether its input is valid, and Save follows that status.
            this.SaveButton.Enabled = e.Status;
        }

        /// <summary>
        /// Opens the configured help file with its associated program. A blank path or missing file
        /// returns quietly.
        /// </summary>
        public void LaunchHelpFileWithTopic(object sender, EventArgs e) {
            try {
                string helpFilePath = GetHelpFilePath(true);

                if (String.IsNullOrEmpty(helpFilePath)) {
                    return;
                }

                if (!System.IO.File.Exists(helpFilePath)) {
                    return;
                }

                // Only a Win32Exception from the start call, such as a missing file association,
                // is caught and logged.
                System.Diagnostics.Process.Start(helpFilePath);
            }
            catch (System.ComponentModel.Win32Exception ex) {
                ILCException.HandleException(ex, LogMessageType.Error);
            }
        }
        private string GetHelpFilePath(bool ignoreCulture) {
            try {
                // The file name comes from the HelpFileName app setting and is resolved against
                // the application's startup folder.
                string helpFileName = ConfigurationManager.AppSettings["HelpFileName"];
                if (!string.IsNullOrEmpty(helpFileName)) {
                    return Lanvivio.Common.Utilities.LongPaths.Path.Combine(System.Windows.Forms.Application.StartupPath, helpFileName);
                }
            }
            catch (ConfigurationErrorsException ex) {
                ILCException.HandleException(ex, LogMessageType.Error);
            }
            catch (System.ComponentModel.Win32Exception ex) {
                ILCException.HandleException(ex, LogMessageType.Error);
            }
            catch (FileNotFoundException ex) {
                ILCException.HandleException(ex, LogMessageType.Error);

                // Only a FileNotFoundException also shows an error box. Every failure path returns
                // an empty string.
                ILMessageBox.Show(this, Properties.Resources.E3_001_006, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return string.Empty;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer component container, disposed in Dispose when present.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraLayout.LayoutControl bottomLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCancelButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSaveButton;
        private DevExpress.XtraLayout.LayoutControl topLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraTab.XtraTabControl tabControlMain;
        private DevExpress.XtraTab.XtraTabPage tabGeneralSettings;
        private DevExpress.XtraTab.XtraTabPage tabDocumentSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraTab.XtraTabPage tabUserGroupSettings;
        private DevExpress.XtraTab.XtraTabPage tabAdvancedSettings;
        private DevExpress.XtraLayout.LayoutControl layoutCtlGenSettings;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private System.Windows.Forms.Panel pnlGenSettings;
        private System.Windows.Forms.TableLayoutPanel tblWSSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private System.Windows.Forms.Panel pnlDocSettings;
        private System.Windows.Forms.TableLayoutPanel tblLayoutDocSettings;
        private System.Windows.Forms.Panel pnlUsersGrpSettings;
        private System.Windows.Forms.TableLayoutPanel tblLayoutUserGrpSettings;
        private System.Windows.Forms.Panel pnlAdvSettings;
        private System.Windows.Forms.TableLayoutPanel tblLayoutAdvSettings;
        private DevExpress.XtraTab.XtraTabPage SplashTabPage;
        private DevExpress.XtraTab.XtraTabPage FooterTabPage;
        private SplashSettingsViewV2 splashSettingsView;
        private FooterSettingsViewV2 footerSettingsViewV21;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Disposes the designer components only on an explicit dispose, then always lets the
            // base form dispose itself.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkspaceSettingsView));
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.bottomLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSaveButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.topLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.tabControlMain = new DevExpress.XtraTab.XtraTabControl();
            this.tabGeneralSettings = new DevExpress.XtraTab.XtraTabPage();
            this.layoutCtlGenSettings = new DevExpress.XtraLayout.LayoutControl();
            this.pnlGenSettings = new System.Windows.Forms.Panel();
            this.tblWSSettings = new System.Windows.Forms.TableLayoutPanel();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabDocumentSettings = new DevExpress.XtraTab.XtraTabPage();
            this.pnlDocSettings = new System.Windows.Forms.Panel();
            this.tblLayoutDocSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tabUserGroupSettings = new DevExpress.XtraTab.XtraTabPage();
            this.pnlUsersGrpSettings = new System.Windows.Forms.Panel();
            this.tblLayoutUserGrpSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tabAdvancedSettings = new DevExpress.XtraTab.XtraTabPage();
            this.pnlAdvSettings = new System.Windows.Forms.Panel();
            this.tblLayoutAdvSettings = new System.Windows.Forms.TableLayoutPanel();
            this.SplashTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.splashSettingsView = new SplashSettingsViewV2();
            this.FooterTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.footerSettingsViewV21 = new FooterSettingsViewV2();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bottomLayoutControl)).BeginInit();
            this.bottomLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topLayoutControl)).BeginInit();
            this.topLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabGeneralSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCtlGenSettings)).BeginInit();
            this.layoutCtlGenSettings.SuspendLayout();
            this.pnlGenSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.tabDocumentSettings.SuspendLayout();
            this.pnlDocSettings.SuspendLayout();
            this.tabUserGroupSettings.SuspendLayout();
            this.pnlUsersGrpSettings.SuspendLayout();
            this.tabAdvancedSettings.SuspendLayout();
            this.pnlAdvSettings.SuspendLayout();
            this.SplashTabPage.SuspendLayout();
            this.FooterTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(861, 12);
            this.SaveButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(86, 31);
            this.SaveButton.StyleController = this.bottomLayoutControl;
            this.SaveButton.TabIndex = 6;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // bottomLayoutControl
            // 
            this.bottomLayoutControl.Controls.Add(this.CancelButton);
            this.bottomLayoutControl.Controls.Add(this.SaveButton);
            this.bottomLayoutControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomLayoutControl.Location = new System.Drawing.Point(0, 697);
            this.bottomLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bottomLayoutControl.Name = "bottomLayoutControl";
            this.bottomLayoutControl.Root = this.layoutControlGroup1;
            this.bottomLayoutControl.Size = new System.Drawing.Size(959, 55);
            this.bottomLayoutControl.TabIndex = 8;
            this.bottomLayoutControl.Text = "bottomLayoutControl";
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(771, 12);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(86, 31);
            this.CancelButton.StyleController = this.bottomLayoutControl;
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem,
            this.ItemForCancelButton,
            this.ItemForSaveButton});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(959, 55);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.CustomizationFormText = "emptySpaceItem";
            this.emptySpaceItem.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(759, 35);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForCancelButton
            // 
            this.ItemForCancelButton.Control = this.CancelButton;
            this.ItemForCancelButton.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ItemForCancelButton.CustomizationFormText = "layoutControlItem1";
            this.ItemForCancelButton.Location = new System.Drawing.Point(759, 0);
            this.ItemForCancelButton.MinSize = new System.Drawing.Size(49, 31);
            this.ItemForCancelButton.Name = "ItemForCancelButton";
            this.ItemForCancelButton.Size = new System.Drawing.Size(90, 35);
            this.ItemForCancelButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCancelButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancelButton.TextVisible = false;
            // 
            // ItemForSaveButton
            // 
            this.ItemForSaveButton.Control = this.SaveButton;
            this.ItemForSaveButton.CustomizationFormText = "layoutControlItem2";
            this.ItemForSaveButton.Location = new System.Drawing.Point(849, 0);
            this.ItemForSaveButton.MinSize = new System.Drawing.Size(16, 30);
            this.ItemForSaveButton.Name = "ItemForSaveButton";
            this.ItemForSaveButton.Size = new System.Drawing.Size(90, 35);
            this.ItemForSaveButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSaveButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSaveButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSaveButton.TextVisible = false;
            // 
            // topLayoutControl
            // 
            this.topLayoutControl.Controls.Add(this.tabControlMain);
            this.topLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.topLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.topLayoutControl.Name = "topLayoutControl";
            this.topLayoutControl.Root = this.layoutControlGroup2;
            this.topLayoutControl.Size = new System.Drawing.Size(959, 697);
            this.topLayoutControl.TabIndex = 9;
            this.topLayoutControl.Text = "topLayoutControl";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Location = new System.Drawing.Point(12, 12);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedTabPage = this.tabGeneralSettings;
            this.tabControlMain.Size = new System.Drawing.Size(935, 673);
            this.tabControlMain.TabIndex = 4;
            this.tabControlMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabGeneralSettings,
            this.tabDocumentSettings,
            this.tabUserGroupSettings,
            this.tabAdvancedSettings,
            this.SplashTabPage,
            this.FooterTabPage});
            // 
            // tabGeneralSettings
            // 
            this.tabGeneralSettings.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tabGeneralSettings.Appearance.PageClient.Options.UseBackColor = true;
            this.tabGeneralSettings.AutoScroll = true;
            this.tabGeneralSettings.Controls.Add(this.layoutCtlGenSettings);
            this.tabGeneralSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabGeneralSettings.Name = "tabGeneralSettings";
            this.tabGeneralSettings.Size = new System.Drawing.Size(933, 643);
            this.tabGeneralSettings.Text = "General Settings";
            // 
            // layoutCtlGenSettings
            // 
            this.layoutCtlGenSettings.Controls.Add(this.pnlGenSettings);
            this.layoutCtlGenSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutCtlGenSettings.Location = new System.Drawing.Point(0, 0);
            this.layoutCtlGenSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutCtlGenSettings.Name = "layoutCtlGenSettings";
            this.layoutCtlGenSettings.Root = this.layoutControlGroup3;
            this.layoutCtlGenSettings.Size = new System.Drawing.Size(933, 643);
            this.layoutCtlGenSettings.TabIndex = 0;
            // 
            // pnlGenSettings
            // 
            this.pnlGenSettings.AutoScroll = true;
            this.pnlGenSettings.Controls.Add(this.tblWSSettings);
            this.pnlGenSettings.Location = new System.Drawing.Point(12, 12);
            this.pnlGenSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlGenSettings.Name = "pnlGenSettings";
            this.pnlGenSettings.Size = new System.Drawing.Size(909, 619);
            this.pnlGenSettings.TabIndex = 4;
            // 
            // tblWSSettings
            // 
            this.tblWSSettings.ColumnCount = 2;
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblWSSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblWSSettings.Location = new System.Drawing.Point(0, 0);
            this.tblWSSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tblWSSettings.Name = "tblWSSettings";
            this.tblWSSettings.RowCount = 1;
            this.tblWSSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblWSSettings.Size = new System.Drawing.Size(909, 48);
            this.tblWSSettings.TabIndex = 5;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4});
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(933, 643);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.pnlGenSettings;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(913, 623);
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // tabDocumentSettings
            // 
            this.tabDocumentSettings.Controls.Add(this.pnlDocSettings);
            this.tabDocumentSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabDocumentSettings.Name = "tabDocumentSettings";
            this.tabDocumentSettings.Size = new System.Drawing.Size(933, 643);
            this.tabDocumentSettings.Text = "Document Settings";
            // 
            // pnlDocSettings
            // 
            this.pnlDocSettings.AutoScroll = true;
            this.pnlDocSettings.Controls.Add(this.tblLayoutDocSettings);
            this.pnlDocSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlDocSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlDocSettings.Name = "pnlDocSettings";
            this.pnlDocSettings.Size = new System.Drawing.Size(933, 643);
            this.pnlDocSettings.TabIndex = 5;
            // 
            // tblLayoutDocSettings
            // 
            this.tblLayoutDocSettings.ColumnCount = 10;
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutDocSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblLayoutDocSettings.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutDocSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tblLayoutDocSettings.Name = "tblLayoutDocSettings";
            this.tblLayoutDocSettings.RowCount = 1;
            this.tblLayoutDocSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutDocSettings.Size = new System.Drawing.Size(933, 48);
            this.tblLayoutDocSettings.TabIndex = 5;
            // 
            // tabUserGroupSettings
            // 
            this.tabUserGroupSettings.Controls.Add(this.pnlUsersGrpSettings);
            this.tabUserGroupSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabUserGroupSettings.Name = "tabUserGroupSettings";
            this.tabUserGroupSettings.Size = new System.Drawing.Size(933, 643);
            this.tabUserGroupSettings.Text = "Users && Groups Settings";
            // 
            // pnlUsersGrpSettings
            // 
            this.pnlUsersGrpSettings.AutoScroll = true;
            this.pnlUsersGrpSettings.Controls.Add(this.tblLayoutUserGrpSettings);
            this.pnlUsersGrpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUsersGrpSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlUsersGrpSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlUsersGrpSettings.Name = "pnlUsersGrpSettings";
            this.pnlUsersGrpSettings.Size = new System.Drawing.Size(933, 643);
            this.pnlUsersGrpSettings.TabIndex = 5;
            // 
            // tblLayoutUserGrpSettings
            // 
            this.tblLayoutUserGrpSettings.ColumnCount = 10;
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutUserGrpSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblLayoutUserGrpSettings.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutUserGrpSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tblLayoutUserGrpSettings.Name = "tblLayoutUserGrpSettings";
            this.tblLayoutUserGrpSettings.RowCount = 1;
            this.tblLayoutUserGrpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutUserGrpSettings.Size = new System.Drawing.Size(933, 48);
            this.tblLayoutUserGrpSettings.TabIndex = 5;
            // 
            // tabAdvancedSettings
            // 
            this.tabAdvancedSettings.Controls.Add(this.pnlAdvSettings);
            this.tabAdvancedSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabAdvancedSettings.Name = "tabAdvancedSettings";
            this.tabAdvancedSettings.Size = new System.Drawing.Size(933, 643);
            this.tabAdvancedSettings.Text = "Advanced Settings";
            // 
            // pnlAdvSettings
            // 
            this.pnlAdvSettings.AutoScroll = true;
            this.pnlAdvSettings.Controls.Add(this.tblLayoutAdvSettings);
            this.pnlAdvSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdvSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlAdvSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlAdvSettings.Name = "pnlAdvSettings";
            this.pnlAdvSettings.Size = new System.Drawing.Size(933, 643);
            this.pnlAdvSettings.TabIndex = 5;
            // 
            // tblLayoutAdvSettings
            // 
            this.tblLayoutAdvSettings.ColumnCount = 10;
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblLayoutAdvSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblLayoutAdvSettings.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutAdvSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tblLayoutAdvSettings.Name = "tblLayoutAdvSettings";
            this.tblLayoutAdvSettings.RowCount = 1;
            this.tblLayoutAdvSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutAdvSettings.Size = new System.Drawing.Size(933, 48);
            this.tblLayoutAdvSettings.TabIndex = 5;
            // 
            // SplashTabPage
            // 
            this.SplashTabPage.Controls.Add(this.splashSettingsView);
            this.SplashTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SplashTabPage.Name = "SplashTabPage";
            this.SplashTabPage.Size = new System.Drawing.Size(933, 643);
            this.SplashTabPage.Text = "Splash";
            // 
            // splashSettingsView
            // 
            this.splashSettingsView.AllowChanges = true;
            this.splashSettingsView.DefaultTextUpdated = false;
            this.splashSettingsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splashSettingsView.ExchangePreviewType = PreviewType.Public;
            this.splashSettingsView.ExchangeSplashAgreementSource = SplashAgreementSource.Text;
            this.splashSettingsView.ExchangeSplashButtonType = SplashButtonType.None;
            this.splashSettingsView.ExchangeSplashType = SplashOptionsType.None;
            this.splashSettingsView.HidePublicNote = false;
            this.splashSettingsView.ImagePath = "";
            this.splashSettingsView.ImageURL = "";
            this.splashSettingsView.Location = new System.Drawing.Point(0, 0);
            this.splashSettingsView.Margin = new System.Windows.Forms.Padding(5);
            this.splashSettingsView.Name = "splashSettingsView";
            this.splashSettingsView.PrivateTextNote = resources.GetString("splashSettingsView.PrivateTextNote");
            this.splashSettingsView.PublicTextNote = resources.GetString("splashSettingsView.PublicTextNote");
            this.splashSettingsView.Size = new System.Drawing.Size(933, 643);
            this.splashSettingsView.TabIndex = 0;
            // 
            // FooterTabPage
            // 
            this.FooterTabPage.Controls.Add(this.footerSettingsViewV21);
            this.FooterTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FooterTabPage.Name = "FooterTabPage";
            this.FooterTabPage.Size = new System.Drawing.Size(933, 643);
            this.FooterTabPage.Text = "Footer";
            // 
            // footerSettingsViewV21
            // 
            this.footerSettingsViewV21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerSettingsViewV21.Location = new System.Drawing.Point(0, 0);
            this.footerSettingsViewV21.Margin = new System.Windows.Forms.Padding(7);
            this.footerSettingsViewV21.Name = "footerSettingsViewV21";
            this.footerSettingsViewV21.Padding = new System.Windows.Forms.Padding(10);
            this.footerSettingsViewV21.Size = new System.Drawing.Size(933, 643);
            this.footerSettingsViewV21.TabIndex = 0;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Root";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Size = new System.Drawing.Size(959, 697);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.tabControlMain;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(244, 38);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(939, 677);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // WorkspaceSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(959, 752);
            this.Controls.Add(this.topLayoutControl);
            this.Controls.Add(this.bottomLayoutControl);
            this.IconOptions.Icon = Properties.Resources.IL;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MaximizeBox = false;
            this.Name = "WorkspaceSettingsView";
            this.Text = "View/Update Exchange Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkspaceSettingsView_New_FormClosing);
            this.Load += new System.EventHandler(this.WorkspaceSettingsView_New_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bottomLayoutControl)).EndInit();
            this.bottomLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topLayoutControl)).EndInit();
            this.topLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabGeneralSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutCtlGenSettings)).EndInit();
            this.layoutCtlGenSettings.ResumeLayout(false);
            this.pnlGenSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.tabDocumentSettings.ResumeLayout(false);
            this.pnlDocSettings.ResumeLayout(false);
            this.tabUserGroupSettings.ResumeLayout(false);
            this.pnlUsersGrpSettings.ResumeLayout(false);
            this.tabAdvancedSettings.ResumeLayout(false);
            this.pnlAdvSettings.ResumeLayout(false);
            this.SplashTabPage.ResumeLayout(false);
            this.FooterTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
