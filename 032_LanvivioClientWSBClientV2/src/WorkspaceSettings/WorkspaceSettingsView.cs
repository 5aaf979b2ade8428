/*
 * Builds a modal dialog that shows workspace data and workspace settings on tabs, creating the
 * editors for each tab at run time inside TableLayoutPanels. Every assignment to CurrentAction
 * raises ProcessAction synchronously, and GetTableLayoutPanel reads CurrentAction to pick the
 * target table, so ShowWorkspaceSettings fills whichever tab CurrentAction names at the moment it
 * is called. LoadAllSettings steps CurrentAction through the four data tabs before the dialog
 * opens. Each setting item is recorded in uiControlMapping together with its editor so that
 * RefreshData can update it later. Save, Cancel and the form's closing all go through
 * CurrentAction, and the formClosing flag lets CloseForm bypass the closing logic.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer;
using Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings
{
    /// <summary>
    /// Dialog form that implements IWorkspaceSettingsView. Its owning window is passed in, and the
    /// form builds its own presenter from itself.
    /// </summary>
    public class WorkspaceSettingsView : BaseProgressNotificationForm, IWorkspaceSettingsView
    {
        #region Private Members

        /// <summary>
        /// Owner window passed to ShowDialog, so that the CenterParent start position centres the
        /// dialog over it.
        /// </summary>
        private Control parentForm;
        /// <summary>
        /// Built in the constructor with this view. This form asks it for a setting's indent column
        /// and for whether anything changed before a save.
        /// </summary>
        private WorkspaceSettingsPresenter presenter;
        /// <summary>
        /// Backing field of CurrentAction. Besides naming the requested action, it selects the
        /// table that GetTableLayoutPanel returns.
        /// </summary>
        private WorkspaceSettingAction currentAction;
        /// <summary>
        /// Starts at 0 and is set only through the write-only ExchangeDescriptionMaxLength
        /// property. It is applied to the WorkSpaceDescription memo, unless a positive per-item
        /// MaxLength overrides it afterwards.
        /// </summary>
        private int exchangeDescriptionMaxLength;
        /// <summary>
        /// Maps each setting item to the editor built for it, and RefreshData reads it.
        /// Dictionary.Add throws on a duplicate item, so each item may be laid out only once
        /// between clears in LoadAllSettings.
        /// </summary>
        private Dictionary<UIWorkspaceSettingItem, Control> uiControlMapping = new Dictionary<UIWorkspaceSettingItem, Control>();
        /// <summary>
        /// True only while CloseForm is running. The FormClosing handler then returns at once,
        /// without turning the close into a Cancel action.
        /// </summary>
        private bool formClosing = false;
        /// <summary>
        /// Built once in the constructor and reused. It is placed in the row above the
        /// WORKFLOW_ENABLED heading.
        /// </summary>
        private LinkLabel advHelpLink;
        #endregion

        #region Designer Members

        /// <summary>
        /// Designer container, disposed in Dispose when disposing is true.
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
        private Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.FooterSettingsView ExchangeFooterSettingsView;
        private Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash.SplashSettingsView splashSettingsView;

        #endregion

        #region View Contract

        /// <summary>
        /// Raised on every assignment to CurrentAction, including an assignment of the current
        /// value.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        #endregion View Contract

        /// <summary>
        /// Controls are created first because both InitResources and the help link setup read
        /// designer fields that are null until InitializeComponent runs.
        /// </summary>
        public WorkspaceSettingsView(Control parentForm)
        {
            InitializeComponent();
            InitResources();
            this.parentForm = parentForm;
            // The presenter is created after all controls exist, because it receives this view.
            presenter = new WorkspaceSettingsPresenter(this);
            advHelpLink = new LinkLabel();
            advHelpLink.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.WSV_HelpTopicLink;
            // Sized from the advanced table's width at construction time. With the designer width
            // of 610, this gives 560 pixels.
            advHelpLink.Width = tblLayoutAdvSettings.Width - 50;
            advHelpLink.BorderStyle = BorderStyle.None;
            advHelpLink.BackColor = this.BackColor;
            // Clicking the link opens the advanced settings topic through LaunchHelpFileWithTopic.
            advHelpLink.Click += new EventHandler(LaunchHelpFileWithTopic);
        }

        #region Private Methods

        /// <summary>
        /// Applies the localized texts to the title, the buttons and the six tabs, then subscribes
        /// to the validation events of the footer and splash views.
        /// </summary>
        private void InitResources()
        {
            // general properties
            this.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.WSV_Title;
            SaveButton.Text = WSBClientV2.Properties.Resources.WSV_Save;
            CancelButton.Text = WSBClientV2.Properties.Resources.WSV_Cancel;
            this.tabAdvancedSettings.Text = WSBClientV2.Properties.Resources.WSV_AdvancedSettings;
            this.tabDocumentSettings.Text = WSBClientV2.Properties.Resources.WSV_DocumentSettings;
            this.tabGeneralSettings.Text = WSBClientV2.Properties.Resources.WSV_GeneralSettings;
            this.tabUserGroupSettings.Text = WSBClientV2.Properties.Resources.WSV_UserGroupSettings;
            this.SplashTabPage.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.WSV_SplashTitle;
            this.FooterTabPage.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.WSV_Footer;

            // All three handlers write the event's Status straight into SaveButton.Enabled. The
            // results are not combined, so whichever event fires last decides whether Save is
            // available.
            ExchangeFooterSettingsView.ValidateFooterSettingsSave += OnValidateFooterSettingsSave;
            ExchangeFooterSettingsView.ValidateFooterSettingsTextSave += OnValidateFooterSettingsTextSave;
            splashSettingsView.ValidateSplashSettingsSave += OnValidateSplashSettingsSave;
        }

        /// <summary>
        /// Returns true only when the dialog ends with DialogResult.OK. The FormClosing handler
        /// sets that result when CurrentAction is Save at close time.
        /// </summary>
        public bool ShowWorkspaceSettingsView()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            // Tables are filled before ShowDialog. The Load handler, which applies the column and
            // padding styles, runs inside ShowDialog, after this content already exists.
            this.LoadAllSettings();
            WindowState = FormWindowState.Normal;
            return this.ShowDialog(parentForm) == DialogResult.OK;
        }

        /// <summary>
        /// Each assignment raises ProcessAction synchronously, so every tab's content must be
        /// produced during its own assignment, while GetTableLayoutPanel still points at that tab's
        /// table. When this returns, CurrentAction is left at AdvancedSettings.
        /// </summary>
        private void LoadAllSettings()
        {
            // The map is emptied and then replaced, so editors built before a reload no longer
            // receive RefreshData updates.
            this.uiControlMapping.Clear();
            this.uiControlMapping = new Dictionary<UIWorkspaceSettingItem, Control>();
            this.CurrentAction = WorkspaceSettingAction.WorkspaceData;
            this.CurrentAction = WorkspaceSettingAction.DocAndFolSettings;
            this.CurrentAction = WorkspaceSettingAction.UserAndGroupSettings;
            this.CurrentAction = WorkspaceSettingAction.AdvancedSettings;
            // The general tab is selected last, so the dialog opens on it whichever tab was filled
            // last.
            this.tabControlMain.SelectedTabPage = this.tabGeneralSettings;
        }

        /// <summary>
        /// Applies the same row growth, padding and column sizing to the four tables that receive
        /// rows at run time.
        /// </summary>
        private void InitializeAllTableLayoutPanels()
        {
            this.InitializeTableLayoutPanel(this.tblWSSettings);
            this.InitializeTableLayoutPanel(this.tblLayoutDocSettings);
            this.InitializeTableLayoutPanel(this.tblLayoutUserGrpSettings);
            this.InitializeTableLayoutPanel(this.tblLayoutAdvSettings);
        }

        /// <summary>
        /// First makes every column auto-size, then fixes column 0 at 150 pixels. The loop covers
        /// ColumnCount columns only. tblWSSettings has ColumnCount 2 but ten column styles, so only
        /// its first two styles are changed.
        /// </summary>
        private void InitializeTableLayoutPanel(TableLayoutPanel tblLayoutPanel)
        {
            tblLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            tblLayoutPanel.AutoSize = true;
            // GrowOnly keeps the panel from shrinking when ClearTableLayoutControls removes rows.
            tblLayoutPanel.AutoSizeMode = AutoSizeMode.GrowOnly;
            tblLayoutPanel.Padding = new Padding(10, 10, 4, 5);
            tblLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;

            // The loop counter is 1-based, so each style is addressed at index - 1.
            for (int index = 1; index <= tblLayoutPanel.ColumnCount; index++)
            {
                tblLayoutPanel.ColumnStyles[index - 1].SizeType = SizeType.AutoSize;
            }

            if (tblLayoutPanel.ColumnCount > 0)
            {
                tblLayoutPanel.ColumnStyles[0].SizeType = SizeType.Absolute;
                tblLayoutPanel.ColumnStyles[0].Width = 150;
            }
        }
        #endregion Private Methods

        #region WorkspaceData

        /// <summary>
        /// Always writes to tblWSSettings, whatever CurrentAction is. The table is cleared first.
        /// Null items, and items whose PropertyName equals "Version" ignoring case, are skipped
        /// without using up a row.
        /// </summary>
        public void ShowWorkspaceDataForView(ICollection<WorkspaceData> workspaceDataList)
        {
            this.tblWSSettings.SuspendLayout();
            this.ClearTableLayoutControls(this.tblWSSettings);

            // Counter is the 1-based row number of the next row. It advances only for items that
            // are actually added.
            int counter = 1;
            if (workspaceDataList != null && workspaceDataList.Count > 0)
            {
                foreach (WorkspaceData wsDataItem in workspaceDataList)
                {
                    if (wsDataItem != null)
                    {
                        // The third argument makes the comparison ignore case, so "version" and
                        // "VERSION" are skipped as well.
                        if (wsDataItem == null || string.Compare(wsDataItem.PropertyName, "Version", true) != 0)
                        {
                            // Counter is passed by reference, but AddWorkspaceDataToTable does not
                            // change it. The caller advances it on the next line.
                            AddWorkspaceDataToTable(wsDataItem, ref counter);
                            counter++;
                            continue;
                        }
                    }
                }
            }
            // Pairs with SuspendLayout above, so the table lays out once after all rows are added.
            tblWSSettings.ResumeLayout();
        }

        /// <summary>
        /// Builds a title label and an editor, makes sure row counter exists, fixes that row's
        /// height and places the label in column 0 and the editor in column 1. Any exception is
        /// passed to ILCException.HandleException and not thrown further here.
        /// </summary>
        private void AddWorkspaceDataToTable(WorkspaceData wsDataItem, ref int counter)
        {
            try
            {
                Control secondControl = null;
                LabelControl lblTitle = null;
                this.AddWorkspaceDataControls(wsDataItem, ref lblTitle, ref secondControl);

                // After a clear, RowCount is 0, so counter 1 adds the first row. Each later item
                // adds one more row.
                if (counter > tblWSSettings.RowCount)
                {
                    tblWSSettings.RowCount++;
                    tblWSSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }

                // Row heights are absolute: 80 pixels for a multi-line memo and 24 for everything
                // else.
                tblWSSettings.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                if (secondControl is MemoEdit)
                {
                    tblWSSettings.RowStyles[counter - 1].Height = 80;
                }
                else
                {
                    tblWSSettings.RowStyles[counter - 1].Height = 24;
                }
                tblWSSettings.Controls.Add(lblTitle, 0, counter - 1);
                tblWSSettings.Controls.Add(secondControl, 1, counter - 1);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Picks the editor from PropertyType, and the label text comes from the resource key "WD_"
        /// plus PropertyName. Each editor is bound to PropertyValue, so edits are written back to
        /// the WorkspaceData item through WinForms data binding. A type not listed here leaves
        /// secondControl null.
        /// </summary>
        private void AddWorkspaceDataControls(WorkspaceData wsDataItem, ref LabelControl lblTitle, ref Control secondControl)
        {
            lblTitle = new LabelControl();
            lblTitle.AutoSize = false;
            lblTitle.Text = ILResources.GetString("WD_" + wsDataItem.PropertyName);
            switch (wsDataItem.PropertyType)
            {
                case PropertyType.FreeText:
                    {
                        LabelControl txtReadOnlyEdit;
                        // A read-only free-text value is shown as a bound label, so it cannot be
                        // edited at all.
                        if (wsDataItem.IsReadOnly)
                        {
                            txtReadOnlyEdit = new LabelControl();
                            txtReadOnlyEdit.DataBindings.Add("Text", wsDataItem, "PropertyValue");
                            secondControl = txtReadOnlyEdit;
                            break;
                        }
                        else
                        {
                            TextEdit txtEdit = new TextEdit();
                            txtEdit.DataBindings.Add("Text", wsDataItem, "PropertyValue");
                            if (wsDataItem.IsReadOnly)
                            {
                                txtEdit.Enabled = false;
                            }

                            // Applied only when positive. Blank, "-1", zero or text that does not
                            // parse leaves the editor's default limit in place.
                            int maxLength = GetMaxLength(wsDataItem.MaxLength);
                            if (maxLength > 0)
                            {
                                txtEdit.Properties.MaxLength = maxLength;
                            }
                            txtEdit.Width = 300;
                            secondControl = txtEdit;
                            break;
                        }
                    }
                case PropertyType.MultiLineText:
                    {
                        MemoEdit memoEdit = new MemoEdit();
                        memoEdit.Height = 100;
                        memoEdit.DataBindings.Add("Text", wsDataItem, "PropertyValue");
                        // The description-specific limit is set first. A positive MaxLength on the
                        // item then replaces it on the lines below.
                        if (null != wsDataItem && wsDataItem.PropertyName == "WorkSpaceDescription")
                        {
                            memoEdit.Properties.MaxLength = this.exchangeDescriptionMaxLength;
                        }
                        if (wsDataItem.IsReadOnly)
                        {
                            memoEdit.Enabled = false;
                        }
                        int maxLength = GetMaxLength(wsDataItem.MaxLength);
                        if (maxLength > 0)
                        {
                            memoEdit.Properties.MaxLength = maxLength;
                        }
                        memoEdit.Width = 300;
                        secondControl = memoEdit;
                        break;
                    }
                case PropertyType.REF:
                case PropertyType.SingleSelection:
                    {
                        ComboBoxEdit cmbEdit = new ComboBoxEdit();
                        // DisableTextEditor limits the combo to its list, so the bound text can
                        // only become one of the OptionValues.
                        cmbEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                        // Without options, the combo is added empty and unbound, and it does not
                        // reflect PropertyValue.
                        if (wsDataItem.OptionValues != null && wsDataItem.OptionValues.Length > 0)
                        {
                            cmbEdit.Properties.Items.AddRange(wsDataItem.OptionValues);
                            cmbEdit.DataBindings.Add("Text", wsDataItem, "PropertyValue");
                        }
                        if (wsDataItem.IsReadOnly)
                        {
                            cmbEdit.Enabled = false;
                        }
                        cmbEdit.Width = 100;
                        secondControl = cmbEdit;
                        break;
                    }
            }
        }

        #endregion WorkspaceData

        /// <summary>
        /// Removes the controls, then removes one row style for each row until RowCount reaches 0.
        /// Later additions then start again from row 1.
        /// </summary>
        private void ClearTableLayoutControls(TableLayoutPanel tblLayoutPanel)
        {
            while (tblLayoutPanel.Controls.Count > 0)
            {
                tblLayoutPanel.Controls.RemoveAt(0);
            }

            while (tblLayoutPanel.RowCount > 0)
            {
                tblLayoutPanel.RowStyles.RemoveAt(0);

                if (tblLayoutPanel.RowCount > 0)
                {
                    tblLayoutPanel.RowCount--;
                }
            }
        }

        public void ShowErrorMessage(string message)
        {
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns true only when the user presses OK. Cancel or closing the box gives false.
        /// </summary>
        public bool ShowConfirmationMessage(string message)
        {
            return ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        /// <summary>
        /// After assigning, the code reads CurrentAction again, as FormClosing does. A
        /// ProcessAction handler may therefore change the value during the event, and callers see
        /// the changed value.
        /// </summary>
        public WorkspaceSettingAction CurrentAction
        {
            get
            {
                return currentAction;
            }
            set
            {
                currentAction = value;
                RequestProcessAction();
            }
        }

        /// <summary>
        /// With no subscribers, assigning CurrentAction only stores the value.
        /// </summary>
        private void RequestProcessAction()
        {
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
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
        /// The combo lists OptionText but the item stores the OptionValues entry at the same index.
        /// For example, with OptionText {"Yes","No"} and OptionValues {"1","0"}, choosing "No"
        /// stores "0".
        /// </summary>
        private void cmbEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBoxEdit)
            {
                UIWorkspaceSettingItem wsSettingItem = (sender as ComboBoxEdit).Tag as UIWorkspaceSettingItem;
                if (wsSettingItem == null)
                {
                    return;
                }

                if (wsSettingItem.OptionValues != null && wsSettingItem.OptionValues.Length > 0)
                {
                    wsSettingItem.SettingValue = wsSettingItem.OptionValues[(sender as ComboBoxEdit).SelectedIndex];
                }
            }
        }

        /// <summary>
        /// Writes "T" or "F" into SettingValue. These are the same strings the editors are
        /// initialized from, compared case-insensitively.
        /// </summary>
        private void chkSettingEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null && sender is CheckEdit)
            {
                UIWorkspaceSettingItem wsSettingItem = (sender as CheckEdit).Tag as UIWorkspaceSettingItem;
                if (wsSettingItem == null)
                {
                    return;
                }

                wsSettingItem.SettingValue = (sender as CheckEdit).Checked ? "T" : "F";
            }
        }

        /// <summary>
        /// Creates the editor for one setting according to SettingType. Text and selection types
        /// get a separate title label from "WS_" plus SettingName. Check box types carry that text
        /// on the check box itself and leave lblTitle null, which the caller uses to choose a
        /// layout. Each editor is enabled from the item's Enable flag.
        /// </summary>
        private void AddWorkspaceSettingControlToTable(UIWorkspaceSettingItem wsSettingItem, ref LabelControl lblTitle, ref Control secondControl)
        {
            switch (wsSettingItem.SettingType)
            {
                case PropertyType.FreeText:
                    lblTitle = new LabelControl();
                    lblTitle.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    lblTitle.Font = new Font(lblTitle.Font, FontStyle.Bold);
                    TextEdit txtEdit = new TextEdit();

                    // A non-positive result from GetMaxLength leaves the editor's default limit
                    // unchanged.
                    int maxLength = GetMaxLength(wsSettingItem.MaxLength);
                    if (maxLength > 0)
                    {
                        txtEdit.Properties.MaxLength = maxLength;
                    }
                    txtEdit.DataBindings.Add("Text", wsSettingItem, "SettingValue");
                    txtEdit.Enabled = wsSettingItem.Enable;
                    secondControl = txtEdit;
                    break;
                case PropertyType.NumberText:
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.Default;
                    lblTitle.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    lblTitle.Font = new Font(lblTitle.Font, FontStyle.Bold);
                    TextEdit txtNumEdit = new TextEdit();
                    int maxLength1 = GetMaxLength(wsSettingItem.MaxLength);
                    if (maxLength1 > 0)
                    {
                        txtNumEdit.Properties.MaxLength = maxLength1;
                    }
                    txtNumEdit.DataBindings.Add("Text", wsSettingItem, "SettingValue");
                    txtNumEdit.Enabled = wsSettingItem.Enable;
                    // Restricts typed keys to digits, backspace and '.'.
                    txtNumEdit.KeyPress += new KeyPressEventHandler(this.txtNumEdit_KeyPress);
                    secondControl = txtNumEdit;
                    break;
                case PropertyType.MultiLineText:
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.Default;
                    lblTitle.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    lblTitle.Font = new Font(lblTitle.Font, FontStyle.Bold);
                    MemoEdit memoEdit = new MemoEdit();
                    memoEdit.Dock = DockStyle.Fill;
                    memoEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    memoEdit.Height = 100;
                    memoEdit.DataBindings.Add("Text", wsSettingItem, "SettingValue");
                    memoEdit.Enabled = wsSettingItem.Enable;
                    secondControl = memoEdit;
                    break;
                case PropertyType.SingleSelection:
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.Default;
                    // GEO_MOUNTPOINT gets a label with no text. The caller treats an empty title
                    // like a missing one when choosing the layout branch.
                    if (wsSettingItem.SettingName.ToUpper() != "GEO_MOUNTPOINT")
                    {
                        lblTitle.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    }
                    ComboBoxEdit cmbEdit = new ComboBoxEdit();
                    cmbEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    if (wsSettingItem.OptionText != null && wsSettingItem.OptionText.Length > 0)
                    {
                        cmbEdit.Properties.Items.AddRange(wsSettingItem.OptionText);
                        // Selects the option whose value equals the stored SettingValue. If
                        // several match, the last one wins. This runs before the change handler is
                        // attached, so it does not write the value back.
                        if (!string.IsNullOrEmpty(wsSettingItem.SettingValue) && wsSettingItem.OptionValues != null && wsSettingItem.OptionValues.Length > 0)
                        {
                            for (int index = 0; index < wsSettingItem.OptionValues.Length; index++)
                            {
                                if (wsSettingItem.OptionValues[index] == wsSettingItem.SettingValue)
                                {
                                    cmbEdit.SelectedIndex = index;
                                }
                            }
                        }
                        // The Tag is what cmbEdit_SelectedIndexChanged reads. A combo without
                        // OptionText gets neither the Tag nor the handler, so it cannot change the
                        // setting.
                        cmbEdit.Tag = wsSettingItem;
                        cmbEdit.SelectedIndexChanged += new EventHandler(cmbEdit_SelectedIndexChanged);
                    }
                    cmbEdit.Enabled = wsSettingItem.Enable;
                    secondControl = cmbEdit;
                    break;
                case PropertyType.BOOLEAN_GROUP:
                case PropertyType.BOOLEAN:
                    CheckEdit chkEdit = new CheckEdit();
                    chkEdit.Dock = DockStyle.Fill;
                    chkEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    chkEdit.Font = new Font(chkEdit.Font, FontStyle.Bold);
                    chkEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
                    chkEdit.Tag = wsSettingItem;
                    chkEdit.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    // Only "t" in either case checks the box. Any other value leaves it unchecked.
                    chkEdit.Checked = wsSettingItem.SettingValue.ToLower() == "t" ? true : false;
                    // DevExpress check edits that share a RadioGroupIndex behave as one radio
                    // group. Settings with the same GroupSettingId therefore exclude one another.
                    chkEdit.Properties.RadioGroupIndex = (int)wsSettingItem.GroupSettingId;
                    // Attached after Checked is set, so the initial state does not trigger a write
                    // to SettingValue.
                    chkEdit.CheckedChanged += new EventHandler(chkSettingEdit_CheckedChanged);
                    chkEdit.Enabled = wsSettingItem.Enable;
                    secondControl = chkEdit;
                    break;
                case PropertyType.WatermarkAction:
                    CheckEdit chkEditWM = new CheckEdit();
                    chkEditWM.Dock = DockStyle.Fill;
                    chkEditWM.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    chkEditWM.Font = new Font(chkEditWM.Font, FontStyle.Bold);
                    chkEditWM.Tag = wsSettingItem;
                    if (wsSettingItem.SettingName == "DOC_WATERMARKING")
                    {
                        // For DOC_WATERMARKING, the check box text comes from the key with
                        // "_APPLYTO" appended instead of the plain key.
                        chkEditWM.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName + "_APPLYTO");
                    }
                    else
                    {
                        chkEditWM.Text = ILResources.GetString("WS_" + wsSettingItem.SettingName);
                    }
                    chkEditWM.Checked = wsSettingItem.SettingValue.ToLower() == "t" ? true : false;
                    chkEditWM.CheckedChanged += new EventHandler(chkSettingEdit_CheckedChanged);
                    chkEditWM.Enabled = wsSettingItem.Enable;
                    secondControl = chkEditWM;
                    break;
            }
        }

        /// <summary>
        /// Returns a positive limit or -1. Null, blank and "-1" give -1 without parsing. "50" gives
        /// 50, while "0" and unparsable text such as "abc" both become -1, because TryParse yields
        /// 0 on failure.
        /// </summary>
        private int GetMaxLength(string maxLength)
        {
            int maxLengthInt = -1;
            if (!string.IsNullOrEmpty(maxLength) && maxLength.Trim().Length > 0 && maxLength.Trim() != "-1")
            {
                Int32.TryParse(maxLength, out maxLengthInt);
                if (maxLengthInt <= 0)
                {
                    maxLengthInt = -1;
                }
            }
            return maxLengthInt;
        }

        /// <summary>
        /// Blocks every key except digits, backspace (character 8) and '.' by marking the key press
        /// as handled.
        /// </summary>
        void txtNumEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Lays out one setting in the table that CurrentAction selects, starting at the column
        /// indent that the presenter returns. An optional group heading comes first, preceded by a
        /// help link row and a separator row where they apply. Then come the setting's own row and,
        /// if a description resource exists, a description row. Counter is advanced for each extra
        /// row it uses.
        /// </summary>
        private void AddWorkspaceSettingItemToTable(UIWorkspaceSettingItem wsSettingItem, ref int counter)
        {
            TableLayoutPanel tblLayoutPanel = GetTableLayoutPanel();
            if (tblLayoutPanel == null)
            {
                return;
            }

            int indent = presenter.GetWorkspaceSettingIndent(wsSettingItem);

            // Add Workspace Setting Category Heading
            string groupDisplayName = ILResources.GetString("WS_" + wsSettingItem.SettingName + "_GRP_DESC");
            // A heading is shown only when the resource "WS_" plus SettingName plus "_GRP_DESC"
            // has non-blank text.
            if (!string.IsNullOrEmpty(groupDisplayName) && groupDisplayName.Trim().Length > 0)
            {
                LabelControl labelCategoryHeading = new LabelControl();
                labelCategoryHeading.AutoSizeMode = LabelAutoSizeMode.None;

                if (!string.IsNullOrEmpty(groupDisplayName))
                {
                    // AutoSizeMode is None, so the label width is set from the measured text width
                    // in the label's font.
                    SizeF headingTextSize = labelCategoryHeading.CreateGraphics().MeasureString(groupDisplayName, labelCategoryHeading.Font);
                    labelCategoryHeading.Width = (int)headingTextSize.Width;
                }

                labelCategoryHeading.Text = groupDisplayName;

                if (counter > tblLayoutPanel.RowCount)
                {
                    tblLayoutPanel.RowCount++;
                    tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }
                // Skipped on the first row, so the first group on a tab gets neither a help link
                // nor a separator above it.
                if (counter > 1)
                {
                    if (wsSettingItem.SettingName == "WORKFLOW_ENABLED")
                    {
                        // Add help link
                        tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                        tblLayoutPanel.RowStyles[counter - 1].Height = 14;
                        // The link goes in its own 14-pixel row, starting one column right of the
                        // indent and spanning the rest. A fresh row is then appended and counter
                        // advanced, so the heading lands below the link.
                        tblLayoutPanel.Controls.Add(advHelpLink, indent + 1, counter - 1);
                        tblLayoutPanel.SetColumnSpan(advHelpLink, tblLayoutPanel.ColumnCount - indent - 1);

                        tblLayoutPanel.RowCount++;
                        tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        counter++;
                    }

                    // Add a line separator for the Category
                    if (indent == 0)
                    {
                        PictureBox lineSeparator = new PictureBox();
                        lineSeparator.Image = Lanvivio.Client.WSBClientV2.Properties.Resources.LineSeparator;
                        lineSeparator.Width = tblLayoutPanel.Width - 50;

                        tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                        tblLayoutPanel.RowStyles[counter - 1].Height = 14;
                        tblLayoutPanel.Controls.Add(lineSeparator, indent, counter - 1);
                        tblLayoutPanel.SetColumnSpan(lineSeparator, tblLayoutPanel.ColumnCount - indent);
                        tblLayoutPanel.RowCount++;
                        tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        counter++;
                    }

                }

                // Counter is not advanced after the heading. The setting's own controls below
                // therefore go into this same row index, and their step overwrites the row height
                // set here.
                tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                tblLayoutPanel.RowStyles[counter - 1].Height = labelCategoryHeading.Height + 5;
                tblLayoutPanel.Controls.Add(labelCategoryHeading, indent, counter - 1);
            }

            LabelControl lblTitle = null;
            Control secondControl = null;
            this.AddWorkspaceSettingControlToTable(wsSettingItem, ref lblTitle, ref secondControl);

            if (counter > tblLayoutPanel.RowCount)
            {
                tblLayoutPanel.RowCount++;
                tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            // MemoEdit is tested first because it derives from TextEdit. Memos get 80 pixels,
            // combos and text edits 24, and check boxes 20.
            tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
            if (secondControl is MemoEdit)
            {
                tblLayoutPanel.RowStyles[counter - 1].Height = 80;
            }
            else if (secondControl is ComboBoxEdit || secondControl is TextEdit)
            {
                tblLayoutPanel.RowStyles[counter - 1].Height = 24;
            }
            else
            {
                tblLayoutPanel.RowStyles[counter - 1].Height = 20;
            }

            // Untitled settings nested more than one level deep, or nested settings that have
            // dependents, get a four-space label. Its text is not empty, so they take the titled
            // layout branch and are pushed right.
            if (lblTitle == null)
            {
                if (indent > 1 || (indent > 0 && wsSettingItem.DependencySettings != null))
                {
                    lblTitle = new LabelControl();
                    lblTitle.AutoSizeMode = LabelAutoSizeMode.Default;
                    lblTitle.Text = string.Empty.PadRight(4, ' ');
                }
            }

            // Works like the titled branch, but the editor spans one column fewer. With 10 columns
            // and indent 2: colSpan is 4, the label spans columns 2–5 and the editor starts at
            // column 6 and spans 3.
            if (wsSettingItem.SettingName == "DOC_WATERMARKING_TEXT_LABEL_LIST")
            {
                int colSpan = (tblLayoutPanel.ColumnCount - indent) / 2;
                tblLayoutPanel.Controls.Add(lblTitle, indent, counter - 1);
                tblLayoutPanel.SetColumnSpan(lblTitle, colSpan);
                tblLayoutPanel.Controls.Add(secondControl, colSpan + indent, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (colSpan + indent + 1));
            }
            else if (lblTitle != null && (!string.IsNullOrEmpty(lblTitle.Text)))
            {
                // Splits the columns from the indent onward in half. With 10 columns and indent 0,
                // the label spans columns 0–4 and the editor spans columns 5–9.
                int colSpan = (tblLayoutPanel.ColumnCount - indent) / 2;
                tblLayoutPanel.Controls.Add(lblTitle, indent, counter - 1);
                tblLayoutPanel.SetColumnSpan(lblTitle, colSpan);
                tblLayoutPanel.Controls.Add(secondControl, colSpan + indent, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (colSpan + indent));
            }
            else if (wsSettingItem.SettingName == "DOC_WATERMARKING_TEXT_LABEL")
            {
                // Counter is stepped back so the editor shares the previous setting's row, at
                // column indent+7. The caller's increment afterwards brings counter back, and the
                // next setting reuses the row index this one skipped.
                counter = counter - 1;
                tblLayoutPanel.Controls.Add(secondControl, indent + 7, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (indent + 7));
            }
            else if (wsSettingItem.SettingType == PropertyType.FreeText)
            {
                tblLayoutPanel.Controls.Add(secondControl, indent + 3, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (indent + 3));
            }
            else if (wsSettingItem.SettingName == "DOC_WATERMARKING_LOCKED")
            {
                // Shares the previous setting's row in the same way as the text label case, but
                // starts at column indent+4.
                counter = counter - 1;
                tblLayoutPanel.Controls.Add(secondControl, indent + 4, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (indent + 4));
            }
            else if (wsSettingItem.SettingName == "DOC_WATERMARKING")
            {
                // The watermarking check box spans exactly four columns, which leaves room on its
                // row for the settings that step counter back.
                tblLayoutPanel.Controls.Add(secondControl, indent + 1, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, 4);
            }
            else if (wsSettingItem.ParentSettingItem != null)
            {
                tblLayoutPanel.Controls.Add(secondControl, indent, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - indent);
            }
            else
            {
                tblLayoutPanel.Controls.Add(secondControl, indent + 1, counter - 1);
                tblLayoutPanel.SetColumnSpan(secondControl, tblLayoutPanel.ColumnCount - (indent + 1));
            }

            // Every laid-out setting is recorded here, so RefreshData can reach its editor.
            // Dictionary.Add throws if the same item is laid out twice before LoadAllSettings
            // clears the map.
            this.uiControlMapping.Add(wsSettingItem, secondControl);

            // A non-blank "WS_" plus SettingName plus "_DESC" resource adds one more row under the
            // setting.
            string description = ILResources.GetString("WS_" + wsSettingItem.SettingName + "_DESC");
            if (!string.IsNullOrEmpty(description) && description.Trim().Length > 0)
            {
                counter++;
                LabelControl lblDescription = new LabelControl();
                lblDescription.Text = description;
                Padding padding = lblDescription.Padding;
                padding.Left = 4;
                lblDescription.Padding = padding;

                if (counter > tblLayoutPanel.RowCount)
                {
                    tblLayoutPanel.RowCount++;
                    tblLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }

                // The line count is the number of '\n'-separated parts, so "a\nb" counts as 2.
                int numRows = 1;
                if (!string.IsNullOrEmpty(description))
                {
                    numRows = description.Split(new char[] { '\n' }).Length;
                }

                tblLayoutPanel.RowStyles[counter - 1].SizeType = SizeType.Absolute;
                // Height is line count times the editor's height, plus the editor's top and bottom
                // padding. Two lines under a 20-pixel editor with no padding give 40 pixels.
                tblLayoutPanel.RowStyles[counter - 1].Height = (numRows * secondControl.Height) + secondControl.Padding.Top + secondControl.Padding.Bottom;
                if (wsSettingItem.SettingName == "DOC_WATERMARKING_LOCKED")
                {
                    Padding newPadding = lblDescription.Padding;
                    // The locked setting's description gets 3 pixels of top padding, in addition
                    // to the left padding of 4 that every description gets.
                    newPadding.Top = 3;
                    newPadding.Left = 4;
                    lblDescription.Padding = newPadding;
                    tblLayoutPanel.Controls.Add(lblDescription, indent, counter - 1);
                    tblLayoutPanel.SetColumnSpan(lblDescription, tblLayoutPanel.ColumnCount - indent);
                }
                else
                {
                    tblLayoutPanel.Controls.Add(lblDescription, indent, counter - 1);
                    tblLayoutPanel.SetColumnSpan(lblDescription, tblLayoutPanel.ColumnCount - indent);
                }
            }
        }

        /// <summary>
        /// Walks the items depth-first, and each item's DependencySettings are laid out directly
        /// below it. A single counter is shared by reference across the recursion, so rows continue
        /// in sequence.
        /// </summary>
        private void PopulateWorkspaceSettings(ICollection<UIWorkspaceSettingItem> workspaceSettings, ref int counter)
        {
            foreach (UIWorkspaceSettingItem wsSettingItem in workspaceSettings)
            {
                AddWorkspaceSettingItemToTable(wsSettingItem, ref counter);
                counter++;
                if (wsSettingItem.DependencySettings != null && wsSettingItem.DependencySettings.Count > 0)
                {
                    PopulateWorkspaceSettings(wsSettingItem.DependencySettings, ref counter);
                }
            }
        }

        /// <summary>
        /// Fills whichever table CurrentAction names. For actions with no table, such as Save or
        /// Cancel, nothing is cleared or drawn. Null or empty input leaves the table cleared.
        /// </summary>
        public void ShowWorkspaceSettings(ICollection<UIWorkspaceSettingItem> workspaceSettings)
        {
            TableLayoutPanel tblLayoutPanel = GetTableLayoutPanel();
            if (tblLayoutPanel != null)
            {
                tblLayoutPanel.SuspendLayout();
                ClearTableLayoutControls(tblLayoutPanel);

                int counter = 1;
                if (workspaceSettings != null && workspaceSettings.Count > 0)
                {
                    PopulateWorkspaceSettings(workspaceSettings, ref counter);
                }
                tblLayoutPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// WorkspaceData also maps to tblWSSettings. Any action not listed here returns null.
        /// </summary>
        private TableLayoutPanel GetTableLayoutPanel()
        {
            TableLayoutPanel tblLayoutPanel = null;
            switch (CurrentAction)
            {
                case WorkspaceSettingAction.WorkspaceData:
                    tblLayoutPanel = this.tblWSSettings;
                    break;
                case WorkspaceSettingAction.DocAndFolSettings:
                    tblLayoutPanel = this.tblLayoutDocSettings;
                    break;
                case WorkspaceSettingAction.UserAndGroupSettings:
                    tblLayoutPanel = this.tblLayoutUserGrpSettings;
                    break;
                case WorkspaceSettingAction.AdvancedSettings:
                    tblLayoutPanel = this.tblLayoutAdvSettings;
                    break;
            }
            return tblLayoutPanel;
        }

        /// <summary>
        /// The flag makes the FormClosing handler return early. It is reset after Close returns, so
        /// a later close by the user goes through the normal path again.
        /// </summary>
        public void CloseForm()
        {
            this.formClosing = true;
            // Save disables the form while it runs; a disabled form is not closed under Mono.
            Enabled = true;
            Close();
            this.formClosing = false;
        }

        #region Events

        /// <summary>
        /// Only raises the Cancel action through CurrentAction. Whether the dialog closes depends
        /// on the ProcessAction handlers.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.CurrentAction = WorkspaceSettingAction.Cancel;
        }

        /// <summary>
        /// Saves only when the presenter reports a change. Otherwise it shows a "no changes"
        /// message and CurrentAction stays as it was.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (presenter.IsAnySettingChanged())
            {
                ILMessageBox.Show(ILResources.GetString("WS_Save_Warning"), ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form stays disabled while the Save action is handled synchronously. It is
                // re-enabled afterwards, whether or not the handler kept the dialog open.
                Enabled = false;
                this.CurrentAction = WorkspaceSettingAction.Save;
                Enabled = true;
            }
            else
            {
                ILMessageBox.Show(ILResources.GetString("WS_Save_No_Changes"), ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs when the form is first shown. This is after LoadAllSettings has already added rows,
        /// so the styles are applied to populated tables.
        /// </summary>
        private void WorkspaceSettingsView_New_Load(object sender, EventArgs e)
        {
            this.InitializeAllTableLayoutPanels();
        }

        /// <summary>
        /// A close by the user or the system is turned into a Cancel action. If a ProcessAction
        /// handler sets CurrentAction to None in response, the close is vetoed. A close while
        /// CurrentAction is Save sets DialogResult to OK.
        /// </summary>
        private void WorkspaceSettingsView_New_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.formClosing)
            {
                return;
            }

            if (this.CurrentAction != WorkspaceSettingAction.Save)
            {
                this.CurrentAction = WorkspaceSettingAction.Cancel;
                if (this.CurrentAction == WorkspaceSettingAction.None)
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
        /// Re-reads Enable, and for check boxes the checked state, from the item into its mapped
        /// editor. It then recurses into every dependent setting, even when the item itself has no
        /// mapped editor. For other editors only Enabled is refreshed, and their values rely on
        /// binding or their selection handler.
        /// </summary>
        public void RefreshData(UIWorkspaceSettingItem wsSettingItem)
        {
            if (wsSettingItem == null)
            {
                return;
            }

            if (this.uiControlMapping.ContainsKey(wsSettingItem))
            {
                Control ctrl = this.uiControlMapping[wsSettingItem];
                if (ctrl is CheckEdit)
                {
                    (ctrl as CheckEdit).Checked = wsSettingItem.SettingValue.ToLower() == "t" ? true : false;
                    (ctrl as CheckEdit).Enabled = wsSettingItem.Enable;
                }
                else if (ctrl is TextEdit)
                {
                    (ctrl as TextEdit).Enabled = wsSettingItem.Enable;
                }
                else if (ctrl is MemoEdit)
                {
                    (ctrl as MemoEdit).Enabled = wsSettingItem.Enable;
                }
                else if (ctrl is ComboBoxEdit)
                {
                    (ctrl as ComboBoxEdit).Enabled = wsSettingItem.Enable;
                }
            }

            if (wsSettingItem.DependencySettings != null && wsSettingItem.DependencySettings.Count > 0)
            {
                foreach (UIWorkspaceSettingItem uiChildSettingsItem in wsSettingItem.DependencySettings)
                {
                    this.RefreshData(uiChildSettingsItem);
                }
            }
        }

        /// <summary>
        /// Takes effect only for tables built afterwards, so it must be set before
        /// ShowWorkspaceSettingsView loads the data.
        /// </summary>
        public int ExchangeDescriptionMaxLength
        {
            set
            {
                this.exchangeDescriptionMaxLength = value;
            }
        }

        /// <summary>
        /// Moves keyboard focus to the table that the mouse is moving over.
        /// </summary>
        private void TableLayout_MouseMove(object sender, MouseEventArgs e)
        {
            TableLayoutPanel tblLayOut = sender as TableLayoutPanel;
            if (tblLayOut != null)
            {
                tblLayOut.Focus();
            }
        }

        private void ExchangeSplashSettingsView_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both footer events and the splash event assign SaveButton.Enabled directly, so a later
        /// event can re-enable Save after an earlier one disabled it.
        /// </summary>
        private void OnValidateFooterSettingsSave(object sender, StatusEventArgs e)
        {
            SaveButton.Enabled = e.Status;
        }

        private void OnValidateFooterSettingsTextSave(object sender, StatusEventArgs e)
        {            
            SaveButton.Enabled = e.Status;
        }

        private void OnValidateSplashSettingsSave(object sender, StatusEventArgs e)
        {
            SaveButton.Enabled = e.Status;
        }

        #endregion Events

        #region Advanced tab - Help
        
        /// <summary>
        /// Resolves the help file in English, returns silently if it cannot be found, and opens the
        /// advanced settings topic. Failure to start a process is logged at Information level.
        /// </summary>
        public void LaunchHelpFileWithTopic(object sender, EventArgs e)
        {
            try
            {
                string helpFileName = GetHelpFilePath(true);
                if (string.IsNullOrEmpty(helpFileName) || !LongPaths.File.Exists(helpFileName))
                {
                    return;
                }

                // For a help file at path P, the started string is
                // "mk:@MSITStore:P::/advanced_settings.htm", the compiled-help URL form that names
                // a topic inside the file.
                System.Diagnostics.Process.Start(String.Format("mk:@MSITStore:{0}::/advanced_settings.htm", helpFileName));
            }
            catch (System.ComponentModel.Win32Exception win32Ex)
            {
                ILCException.HandleException(win32Ex, LogMessageType.Information);
            }
        }

        /// <summary>
        /// Treats the "HelpFileName" app setting as a format string whose {0} receives a language
        /// code, and returns the result combined with the application's startup folder. With
        /// ignoreCulture false, it uses the current culture's two-letter code in upper case, for
        /// example "DE" for German, when that file exists. Otherwise it uses "EN". After a handled
        /// exception it returns an empty string, which callers treat as no help file.
        /// </summary>
        private string GetHelpFilePath(bool ignoreCulture)
        {
            try
            {
                string helpName = ConfigurationManager.AppSettings["HelpFileName"];

                if (!ignoreCulture && LongPaths.File.Exists(String.Format(helpName, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper())))
                {
                    helpName = String.Format(helpName, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper());
                }
                else
                {
                    helpName = String.Format(helpName, "EN");
                }

                // The relative name is resolved against Application.StartupPath, not the current
                // directory.
                return LongPaths.Path.Combine(Application.StartupPath, helpName);
            }
            catch (ConfigurationErrorsException configuEx)
            {
                ILCException.HandleException(configuEx, LogMessageType.Information);
            }
            catch (System.ComponentModel.Win32Exception wex)
            {
                ILCException.HandleException(wex, LogMessageType.Information);
            }
            catch (System.IO.FileNotFoundException fnfException)
            {
                ILCException.HandleException(fnfException, LogMessageType.Information);
                // Only a missing file also shows an error box to the user. The other handled
                // exceptions are only logged.
                ILMessageBox.Show(this, Lanvivio.Client.WSBClientV2.Properties.Resources.E3_001_006, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return string.Empty;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer setup: the Save/Cancel bar, six tab pages, the 2-column general table and three
        /// 10-column tables, each with one initial percent row. It also wires the button clicks,
        /// Load and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.splashSettingsView = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash.SplashSettingsView();
            this.FooterTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ExchangeFooterSettingsView = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.FooterSettingsView();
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
            this.SaveButton.Location = new System.Drawing.Point(543, 7);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(83, 32);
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
            this.bottomLayoutControl.Location = new System.Drawing.Point(0, 447);
            this.bottomLayoutControl.Name = "bottomLayoutControl";
            this.bottomLayoutControl.Root = this.layoutControlGroup1;
            this.bottomLayoutControl.Size = new System.Drawing.Size(632, 45);
            this.bottomLayoutControl.TabIndex = 8;
            this.bottomLayoutControl.Text = "bottomLayoutControl";
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(449, 7);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(83, 32);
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
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(632, 45);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.CustomizationFormText = "emptySpaceItem";
            this.emptySpaceItem.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(442, 43);
            this.emptySpaceItem.Text = "emptySpaceItem";
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForCancelButton
            // 
            this.ItemForCancelButton.Control = this.CancelButton;
            this.ItemForCancelButton.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ItemForCancelButton.CustomizationFormText = "layoutControlItem1";
            this.ItemForCancelButton.Location = new System.Drawing.Point(442, 0);
            this.ItemForCancelButton.MaxSize = new System.Drawing.Size(0, 45);
            this.ItemForCancelButton.MinSize = new System.Drawing.Size(56, 33);
            this.ItemForCancelButton.Name = "ItemForCancelButton";
            this.ItemForCancelButton.Size = new System.Drawing.Size(94, 43);
            this.ItemForCancelButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCancelButton.Text = "ItemForCancelButton";
            this.ItemForCancelButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancelButton.TextToControlDistance = 0;
            this.ItemForCancelButton.TextVisible = false;
            // 
            // ItemForSaveButton
            // 
            this.ItemForSaveButton.Control = this.SaveButton;
            this.ItemForSaveButton.CustomizationFormText = "layoutControlItem2";
            this.ItemForSaveButton.Location = new System.Drawing.Point(536, 0);
            this.ItemForSaveButton.MaxSize = new System.Drawing.Size(0, 45);
            this.ItemForSaveButton.MinSize = new System.Drawing.Size(48, 33);
            this.ItemForSaveButton.Name = "ItemForSaveButton";
            this.ItemForSaveButton.Size = new System.Drawing.Size(94, 43);
            this.ItemForSaveButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSaveButton.Text = "ItemForSaveButton";
            this.ItemForSaveButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSaveButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSaveButton.TextToControlDistance = 0;
            this.ItemForSaveButton.TextVisible = false;
            // 
            // topLayoutControl
            // 
            this.topLayoutControl.Controls.Add(this.tabControlMain);
            this.topLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.topLayoutControl.Name = "topLayoutControl";
            this.topLayoutControl.Root = this.layoutControlGroup2;
            this.topLayoutControl.Size = new System.Drawing.Size(632, 447);
            this.topLayoutControl.TabIndex = 9;
            this.topLayoutControl.Text = "topLayoutControl";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Location = new System.Drawing.Point(7, 7);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedTabPage = this.tabGeneralSettings;
            this.tabControlMain.Size = new System.Drawing.Size(619, 434);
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
            this.tabGeneralSettings.Name = "tabGeneralSettings";
            this.tabGeneralSettings.Size = new System.Drawing.Size(610, 403);
            this.tabGeneralSettings.Text = "General Settings";
            // 
            // layoutCtlGenSettings
            // 
            this.layoutCtlGenSettings.Controls.Add(this.pnlGenSettings);
            this.layoutCtlGenSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutCtlGenSettings.Location = new System.Drawing.Point(0, 0);
            this.layoutCtlGenSettings.Name = "layoutCtlGenSettings";
            this.layoutCtlGenSettings.Root = this.layoutControlGroup3;
            this.layoutCtlGenSettings.Size = new System.Drawing.Size(610, 403);
            this.layoutCtlGenSettings.TabIndex = 0;
            // 
            // pnlGenSettings
            // 
            this.pnlGenSettings.AutoScroll = true;
            this.pnlGenSettings.Controls.Add(this.tblWSSettings);
            this.pnlGenSettings.Location = new System.Drawing.Point(7, 7);
            this.pnlGenSettings.Name = "pnlGenSettings";
            this.pnlGenSettings.Size = new System.Drawing.Size(597, 390);
            this.pnlGenSettings.TabIndex = 4;
            // 
            // tblWSSettings
            // 
            this.tblWSSettings.ColumnCount = 2;
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblWSSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblWSSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblWSSettings.Location = new System.Drawing.Point(0, 0);
            this.tblWSSettings.Name = "tblWSSettings";
            this.tblWSSettings.RowCount = 1;
            this.tblWSSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblWSSettings.Size = new System.Drawing.Size(597, 39);
            this.tblWSSettings.TabIndex = 5;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(610, 403);
            this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.pnlGenSettings;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(608, 401);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // tabDocumentSettings
            // 
            this.tabDocumentSettings.Controls.Add(this.pnlDocSettings);
            this.tabDocumentSettings.Name = "tabDocumentSettings";
            this.tabDocumentSettings.Size = new System.Drawing.Size(610, 403);
            this.tabDocumentSettings.Text = "Document Settings";
            // 
            // pnlDocSettings
            // 
            this.pnlDocSettings.AutoScroll = true;
            this.pnlDocSettings.Controls.Add(this.tblLayoutDocSettings);
            this.pnlDocSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlDocSettings.Name = "pnlDocSettings";
            this.pnlDocSettings.Size = new System.Drawing.Size(610, 403);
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
            this.tblLayoutDocSettings.Name = "tblLayoutDocSettings";
            this.tblLayoutDocSettings.RowCount = 1;
            this.tblLayoutDocSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutDocSettings.Size = new System.Drawing.Size(610, 39);
            this.tblLayoutDocSettings.TabIndex = 5;
            // 
            // tabUserGroupSettings
            // 
            this.tabUserGroupSettings.Controls.Add(this.pnlUsersGrpSettings);
            this.tabUserGroupSettings.Name = "tabUserGroupSettings";
            this.tabUserGroupSettings.Size = new System.Drawing.Size(610, 403);
            this.tabUserGroupSettings.Text = "Users && Groups Settings";
            // 
            // pnlUsersGrpSettings
            // 
            this.pnlUsersGrpSettings.AutoScroll = true;
            this.pnlUsersGrpSettings.Controls.Add(this.tblLayoutUserGrpSettings);
            this.pnlUsersGrpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUsersGrpSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlUsersGrpSettings.Name = "pnlUsersGrpSettings";
            this.pnlUsersGrpSettings.Size = new System.Drawing.Size(610, 403);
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
            this.tblLayoutUserGrpSettings.Name = "tblLayoutUserGrpSettings";
            this.tblLayoutUserGrpSettings.RowCount = 1;
            this.tblLayoutUserGrpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutUserGrpSettings.Size = new System.Drawing.Size(610, 39);
            this.tblLayoutUserGrpSettings.TabIndex = 5;
            // 
            // tabAdvancedSettings
            // 
            this.tabAdvancedSettings.Controls.Add(this.pnlAdvSettings);
            this.tabAdvancedSettings.Name = "tabAdvancedSettings";
            this.tabAdvancedSettings.Size = new System.Drawing.Size(610, 403);
            this.tabAdvancedSettings.Text = "Advanced Settings";
            // 
            // pnlAdvSettings
            // 
            this.pnlAdvSettings.AutoScroll = true;
            this.pnlAdvSettings.Controls.Add(this.tblLayoutAdvSettings);
            this.pnlAdvSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdvSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlAdvSettings.Name = "pnlAdvSettings";
            this.pnlAdvSettings.Size = new System.Drawing.Size(610, 403);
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
            this.tblLayoutAdvSettings.Name = "tblLayoutAdvSettings";
            this.tblLayoutAdvSettings.RowCount = 1;
            this.tblLayoutAdvSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutAdvSettings.Size = new System.Drawing.Size(610, 39);
            this.tblLayoutAdvSettings.TabIndex = 5;
            // 
            // SplashTabPage
            // 
            this.SplashTabPage.Controls.Add(this.splashSettingsView);
            this.SplashTabPage.Name = "SplashTabPage";
            this.SplashTabPage.Size = new System.Drawing.Size(610, 403);
            this.SplashTabPage.Text = "Splash";
            // 
            // splashSettingsView
            // 
            this.splashSettingsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splashSettingsView.ExchangePreviewType = Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash.PreviewType.Public;
            this.splashSettingsView.ImagePath = "";
            this.splashSettingsView.ImageURL = "";
            this.splashSettingsView.Location = new System.Drawing.Point(0, 0);
            this.splashSettingsView.Name = "splashSettingsView";
            this.splashSettingsView.PrivateTextNote = "(no note included)";
            this.splashSettingsView.PublicTextNote = "(no note included)";
            this.splashSettingsView.Size = new System.Drawing.Size(610, 403);
            this.splashSettingsView.TabIndex = 0;
            // 
            // FooterTabPage
            // 
            this.FooterTabPage.Controls.Add(this.ExchangeFooterSettingsView);
            this.FooterTabPage.Name = "FooterTabPage";
            this.FooterTabPage.Size = new System.Drawing.Size(610, 403);
            this.FooterTabPage.Text = "Footer";
            // 
            // ExchangeFooterSettingsView
            // 
            this.ExchangeFooterSettingsView.CurrentFooterText = null;
            this.ExchangeFooterSettingsView.CurrentImagePath = null;
            this.ExchangeFooterSettingsView.CurrentImageURL = null;
            this.ExchangeFooterSettingsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExchangeFooterSettingsView.Location = new System.Drawing.Point(0, 0);
            this.ExchangeFooterSettingsView.Name = "ExchangeFooterSettingsView";
            this.ExchangeFooterSettingsView.Size = new System.Drawing.Size(610, 403);
            this.ExchangeFooterSettingsView.TabIndex = 0;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Root";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Size = new System.Drawing.Size(632, 447);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Text = "Root";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.tabControlMain;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(209, 31);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(630, 445);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // WorkspaceSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 492);
            this.Controls.Add(this.topLayoutControl);
            this.Controls.Add(this.bottomLayoutControl);
            this.Icon = Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.MaximizeBox = false;
            this.Name = "WorkspaceSettingsView";
            this.Text = "View/Update Exchange Settings";
            this.Load += new System.EventHandler(this.WorkspaceSettingsView_New_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkspaceSettingsView_New_FormClosing);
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
