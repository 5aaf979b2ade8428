/*
 * Shows distributions in a DevExpress grid and turns every user command into a request on one
 * event. Menu, mouse and keyboard handlers assign CurrentAction, and the setter raises
 * ProcessAction at once, so a handler reads CurrentAction, SelectedDistribution, SelectedItems and
 * NewDistributionName while the handler that set it is still running. Results come back through
 * setters (Data, WorkspacesList, ErrorMessage, IsDuplicateName, FileSplitMode,
 * SetAvailableActions) and through the dialog methods, whose bool results report the OK button.
 * Renaming happens in the grid: Rename opens the name cell, ShownEditor saves the old name, and
 * each keystroke and the final commit raise ValidateName. A rejection arrives through
 * ErrorMessage, which clears validNewName before ValidateRename reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using DevExpress.XtraGrid.Views.Base;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class DistributionsView : DevExpress.XtraEditors.XtraUserControl, IDistributionsView
    {
        #region Private Variables
        /// <summary>
        /// Presenter built in the constructor with this view. It is held for the control's whole
        /// lifetime.
        /// </summary>
        private DistributionsViewPresenter mPresenter;
        /// <summary>
        /// Backing field of CurrentAction. The property setter raises ProcessAction, while Click,
        /// ShowAll, RaiseSelectionChanged and MouseDown write this field directly and invoke the
        /// event themselves, which has the same effect.
        /// </summary>
        private DistributionAction currentAction;
        /// <summary>
        /// List the grid is bound to. It is replaced only through the Data setter, which rebinds
        /// the grid and clears selectedDistribution.
        /// </summary>
        private BindingList<DistributionUIObject> bindingList;
        /// <summary>
        /// Name-validation result. Callers set it to true before they validate, and ShowSuperTip
        /// sets it to false. Because ProcessAction runs synchronously, its value after
        /// ValidateRename returns tells whether the handler reported an error through ErrorMessage.
        /// </summary>
        private bool validNewName;
        /// <summary>
        /// Name the focused row had when the rename editor opened. CellValueChanged writes it back
        /// when the new name is rejected or the new value is null.
        /// </summary>
        private string valueBeforeRename;
        /// <summary>
        /// Point in this control's coordinates where the rename error tooltip appears. Only
        /// KeyPress computes it, so validation that runs during the final commit reuses the
        /// position from the last keystroke, or (0,0) if no key was pressed.
        /// </summary>
        private Point editCursorLocation;
        private ICollection<WorkspaceUIObject> workspaceList;
        /// <summary>
        /// True only while KeyPress is running ValidateRename. It is exposed as KeyDownCheck so a
        /// ProcessAction handler can tell per-keystroke validation apart from the final commit.
        /// </summary>
        private bool keyDownCheck;
        /// <summary>
        /// Set on every grid mouse-down and cleared only by Rename. While it is set, ShowingEditor
        /// cancels editors on the name column, so clicking a name cell does not open the rename
        /// editor; only the Rename path does.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Reset to null on every mouse-down and set only for an unmodified left click inside a
        /// data row.
        /// </summary>
        private GridHitInfo downHitInfo;
        /// <summary>
        /// Written through IsDuplicateName. After validation fails, KeyPress swallows the keystroke
        /// only when this is false.
        /// </summary>
        private bool isDuplicateName;
        /// <summary>
        /// Wizard created on the first call to CreateDistributionWizardView and kept after that.
        /// </summary>
        private DistributionWizardView postingWizardView;
        /// <summary>
        /// Settings dialog created on the first click of SetingOptionOne and reused on later
        /// clicks, so it keeps its state between openings.
        /// </summary>
        private LocalSettings LocalSettingsFirstType;
        /// <summary>
        /// Second settings dialog. It is created with a fixed size on the first click of
        /// SetingOptionTwo and reused after that.
        /// </summary>
        private LocalSettings LocalSettingsSecondType;
        /// <summary>
        /// Table-of-contents view built in the constructor with this view as its argument.
        /// </summary>
        private TableOfContentsView tocView;
        /// <summary>
        /// Row last picked by a right-click, a click or a selection change. It is null after the
        /// grid is rebound or after the empty area is clicked.
        /// </summary>
        private DistributionUIObject selectedDistribution;
        /// <summary>
        /// Plain flag read and written through SharedMode. It is stored separately from
        /// fileSplitMode and does not change it.
        /// </summary>
        private bool sharedMode;

        /// <summary>
        /// Whether Control was held at the most recent editor key-down. While it is true, KeyPress
        /// skips name validation, so keystrokes made with Control reach the editor unchecked. It
        /// stays true until a key is pressed without Control.
        /// </summary>
        private bool m_controlKey;
        #endregion Private Variables

        #region Constructor
        /// <summary>
        /// Wires the view together. The grid, menus and images are created first, then the
        /// presenter and table-of-contents view are built around this instance.
        /// </summary>
        public DistributionsView()
        {
            // Must run first: every following line touches components created here.
            InitializeComponent();
            // The presenter receives this view only once the grid and menu items exist.
            mPresenter = new DistributionsViewPresenter(this);
            tocView = new TableOfContentsView(this);
            // These two items replace their hard-coded designer captions with resource strings.
            saveAsNewContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_SaveAsNew;
            ActivatePermissionsContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ActivatePermissions;
            // Turns off the column header context menu, so right-clicks are left to ShowGridMenu
            // and the popup menu.
            distributionsGridView.OptionsMenu.EnableColumnMenu = false;
            
            // Appends two images after whatever the resource stream loaded into the collection.
            // LoadWorkspacesComboBoxValues uses (int)WorkspaceType as an image index, so the
            // position of an image in this collection decides which workspace type shows it.
            workspaceImageCollection.AddImage(Lanvivio.Client.FileSplit.UI.Properties.Resources.HtmlEnabledWorkspace);
            workspaceImageCollection.AddImage(Lanvivio.Client.FileSplit.UI.Properties.Resources.HtmlEnabledSecuredArcWorkspace);
        }
        #endregion Constructor

        #region Public Events
        /// <summary>
        /// Event for Requesting Process Action Event
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;
        #endregion Public Events

        #region Public Properties
        /// <summary>
        /// Notify reason of DistributionView and Action being invoked.
        /// </summary>
        public DistributionAction CurrentAction
        {
            // Returns the last action requested, including those written straight to the backing
            // field.
            get { return currentAction; }
            // Every assignment raises ProcessAction, even one that repeats the current value:
            // setting Select twice raises the event twice.
            set
            {
                currentAction = value;
                // Runs synchronously. ValidateRename relies on this to read validNewName right
                // after it assigns ValidateName.
                RequestProcessAction();
            }
        }

        /// <summary>
        /// flag to indicate keydown event state
        /// </summary>
        public bool KeyDownCheck
        {
            // Set to true and then false around the per-keystroke ValidateRename call in KeyPress.
            get { return keyDownCheck; }
            set { keyDownCheck = value; }
        }

        /// <summary>
        /// Property to get SelectedDistribution
        /// </summary>
        public DistributionUIObject SelectedDistribution
        {
            // Read-only. The field changes only through grid clicks, right-clicks, selection
            // changes and rebinding.
            get { return selectedDistribution; }
        }

        /// <summary>
        /// Method to diaplay message for Show Roll back log
        /// </summary>
        /// <param name="distributionStatus">distribution status</param>
        /// <returns>returns true if OK button is clicked</returns>
        public bool ShowMessageForRollbackLog(DistributionStatus distributionStatus)
        {
            // Starts with the completed title. The switch below replaces it for every status other
            // than ROLLED_BACK.
            string title = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_RollbackCompleted;
            // ROLLED_BACK keeps the Completed title, ROLLED_BACK_WITH_ERROR gets the partially
            // rolled back title, and every other status gets the failed title.
            switch (distributionStatus)
            {
                case DistributionStatus.ROLLED_BACK:
                    break;
                case DistributionStatus.ROLLED_BACK_WITH_ERROR:
                    title = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_PartiallyRolledback;
                    break;
                default:
                    title = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_RolledBackFailed;
                    break;
            }
            // Buttons are relabelled as view-log and close, so OK means the user asked to see the
            // log.
            DialogResult dialog = ILMessageBox.Show(Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ShowRollbackLog,
                                                            Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                                                            title,
                                                            MessageBoxButtons.OKCancel,
                                                            MessageBoxIcon.Asterisk,
                                                           new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.DWV_ViewLog, Lanvivio.Client.FileSplit.UI.Properties.Resources.HV_Close });
            // Returns true only for the view-log button.
            return (DialogResult.OK == dialog);
        }

        /// <summary>
        /// Method to display message saying no items to undo
        /// </summary>
        /// <returns>true / false depending upon the OK or close button click.</returns>
        public bool ShowNoItemToRollbackMessage()
        {
            // Uses the completed title even though nothing was rolled back.
            string title = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_RollbackCompleted;
            // Single close button, relabelled from OK.
            DialogResult dialog = ILMessageBox.Show(Lanvivio.Client.FileSplit.UI.Properties.Resources.FileSplit_NoItemsToRollback,
                                                            Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                                                            title,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Exclamation,
                                                           new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.HV_Close });
            // Compared with OK, the same way as the other dialog helpers.
            return (DialogResult.OK == dialog);
        }

        /// <summary>
        /// Property to get valueBeforeRename
        /// </summary>
        public string ValueBeforeRename
        {
            // Holds the name captured by ShownEditor, for reading while validation or renaming is
            // handled.
            get { return valueBeforeRename; }
        }

        /// <summary>
        /// Property for containing Duplicate name found
        /// </summary>
        public bool IsDuplicateName
        {
            // Write-only. Only KeyPress reads the stored value, to decide whether an invalid
            // keystroke is swallowed.
            set
            {
                // The comparison only avoids rewriting an equal value; the end result is the same
                // as a plain assignment.
                if (isDuplicateName != value)
                {
                    isDuplicateName = value;
                }
            }
        }
        /// <summary>
        /// Property for limitting the length of Posting name characters
        /// </summary>
        public int PostingNameMaxLength
        {
            // Caps the text length in the in-grid rename editor. Typing past the cap is limited by
            // the editor, not by name validation.
            set { distributionNameEdit.Properties.MaxLength = value; }
        }
        #endregion Public Properties

        #region IView Members
        /// <summary>
        /// Receives values from the SelectedItems setter. The getter never reads this field; it
        /// always recomputes from the grid.
        /// </summary>
        ICollection<IUIObject> selectedItems;
        /// <summary>
        /// Exposes the selected items
        /// </summary>
        public ICollection<IUIObject> SelectedItems
        {
            get
            {
                // Builds a new collection from the grid's selection on every read, so the result
                // reflects the selection at the moment of the call.
                ICollection<IUIObject> selectedItems = GetSelectedObjects();
                return selectedItems;
            }
            set
            {
                selectedItems = value;
            }
        }
        #endregion IView Members

        #region IDistributionsView Members
        /// <summary>
        /// Prospective name under validation. ValidateRename fills it just before raising
        /// ValidateName, and DoRename leaves it untouched, so a Rename handler reads the trimmed
        /// name validated last.
        /// </summary>
        string newDistributionName;

        /// <summary>
        /// Property for passing input values entered in Rename Dialog
        /// </summary>
        public string NewDistributionName
        {
            // Read by handlers of ValidateName and Rename.
            get { return newDistributionName; }
            set
            {
                newDistributionName = value;
            }
        }

        /// <summary>
        /// Displays a Error message.
        /// </summary>
        public string ErrorMessage
        {
            // Chooses how to report the error from the action in progress. Rollback errors go to a
            // modal box. Every other error goes to the rename bubble, which also sets validNewName
            // to false and re-enables name editing.
            set
            {
                // Compares against the action now held in currentAction, so the branch depends on
                // which request the caller is handling.
                if (CurrentAction == DistributionAction.Rollback)
                {
                    ILMessageBox.Show(value, Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit, MessageBoxButtons.OK);
                }
                else
                {
                    // Its side effects are what turn a rejected name into a false result from
                    // ValidateRename.
                    ShowBubble(value, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_InvalidDistributionName);
                }
            }
        }
        /// <summary>
        ///  Displays buttons and a message box that appears with specified error message.
        /// </summary>
        public void ShowErrorMessage(string errorMessage)
        {
            // Plain OK-only box with the product caption.
            ILMessageBox.Show(errorMessage, Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit, MessageBoxButtons.OK);
        }

        /// <summary>
        ///  Displays buttons and a message box that appears with specified error message for Roll back error alone.
        /// </summary>
        public void ShowMessageForRollbackError(string errorMessage)
        {
            // Same as ShowErrorMessage but with the error icon.
            ILMessageBox.Show(errorMessage, Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Displays a message saying that rollback is prevented due to 
        /// Workspace has been frozen.
        /// </summary>
        public bool ShowWorkspaceFrozenMessage()
        {
            // Message is built from two resource lines, each followed by a newline. The buttons
            // are relabelled unfreeze and cancel, so true means the user chose to unfreeze.
            DialogResult dialog = ILMessageBox.Show(Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_FrozenRollback
                    + System.Environment.NewLine + Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_FrozenRollbackMessage +
                     System.Environment.NewLine,
                     Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                     MessageBoxButtons.OKCancel,
                     MessageBoxIcon.Exclamation,
                    new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_UnfreezeRollback, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_CancelRollback });
            return (DialogResult.OK == dialog);
        }

        /// <summary>
        /// Displays a message saying that resume is prevented due to 
        /// Workspace has been frozen.
        /// </summary>
        public bool ShowWsFrozenMessageForResume()
        {
            // Resume version of the frozen-workspace prompt. True means the unfreeze button was
            // chosen.
            DialogResult dialog = ILMessageBox.Show(Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_FrozenResume
                    + System.Environment.NewLine + Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_FrozenResumeMessage +
                     System.Environment.NewLine,
                     Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                     MessageBoxButtons.OKCancel,
                     MessageBoxIcon.Exclamation,
                    new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_UnfreezeResume, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_CancelResume });
            return (DialogResult.OK == dialog);
        }

        /// <summary>
        /// Displays a message asking user to confirm freeze exchange.
        /// </summary>
        /// <returns>boolean</returns>
        public bool ShowFreezeExchangeMessage()
        {
            // True when the user confirms with the relabelled freeze-exchange button.
            DialogResult dialog = ILMessageBox.Show(Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_FreezeExchangeMessage,
                     Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                     MessageBoxButtons.OKCancel,
                     MessageBoxIcon.Question,
                    new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Freeze_Exchange, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Cancel });
            return (DialogResult.OK == dialog);
        }

        /// <summary>
        /// Displays a message giving the status of the freeze exchange operation.
        /// </summary>
        public void ShowFreezeErrorMessage(string message)
        {
            // Error icon with an OK button. Nothing is returned.
            ILMessageBox.Show(message, Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Error);
        }

        /// <summary>
        /// Displays a message giving the status of the freeze exchange operation.
        /// </summary>
        public void ShowFreezeSuccessMessage()
        {
            // The product name serves as the title; the message comes from resources.
            string title = Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit;
            string message =
                        Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Freeze_Success;
            ILMessageBox.Show(message, title,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the IL Service Offline Warning Message.
        /// </summary>
        public bool ShowILServiceOfflineWarningMessage(string warningMessage)
        {
            // OK-only box, so the result is true whenever the box closes with OK.
            return (DialogResult.OK == ILMessageBox.Show(warningMessage, Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning));
        }

        /// <summary>
        /// Display warning message
        /// </summary>
        /// <param name="errorMessage">message to display</param>
        /// <returns>true / false depending upon the ok and close button click</returns>
        public bool ShowWarningMessage(string errorMessage)
        {
            // OK/Cancel warning. Returns true only for OK.
            return (DialogResult.OK == ILMessageBox.Show(errorMessage, Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning));
        }
        #endregion IDistributionsView Members


        #region Properties
        /// <summary>
        /// Data binding as finally set by the presenter
        /// </summary>
        public BindingList<DistributionUIObject> Data
        {
            // Returns the list last assigned through this property.
            get { return bindingList; }
            set
            {
                // Assigning the same instance does nothing: the grid is not rebound and
                // selectedDistribution is kept. To show changes inside the same list, call
                // RefreshGrid.
                if (bindingList == value)
                {
                    return;
                }

                // Stored first, because FillSampleData binds whatever the field holds.
                bindingList = value;
                // Rebinding happens on every new list, null included.
                FillSampleData();
            }
        }
        #endregion Properties

        #region Private Methods
        /// <summary>
        /// FillSampleData
        /// </summary>
        public void FillSampleData()
        {
            // Turns off the focus highlighting, so no row looks selected after rebinding until the
            // user clicks one.
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.distributionsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            // Binds the BindingList directly, replacing the designer's BindingSource. A null list
            // empties the grid.
            this.distributionsGridControl.DataSource = bindingList;
          
            // Makes the grid reread the rows from the new source.
            this.distributionsGridView.RefreshData();
            // Cleared because the previous row may not exist in the new list.
            selectedDistribution = null;
        }

        /// <summary>
        /// Handles the Load event of the DistributionsView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DistributionsView_Load(object sender, EventArgs e)
        {
            // Fills the status editor with twelve entries. Each maps a DistributionStatus value to
            // its localized text and an image index from 0 to 11. Each time the control is
            // entered, DistributionsView_Enter replaces these items with a longer list.
            this.StatusImageCombo.Items.Clear();
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Started), DistributionStatus.Started, 0));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Validated), DistributionStatus.Validated, 1));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Published), DistributionStatus.Published, 2));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.PublishedButConflictsDetected), DistributionStatus.PublishedButConflictsDetected, 3));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.PublishedButAlertsFailed), DistributionStatus.PublishedButAlertsFailed, 4));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Published_In_Progress), DistributionStatus.Published_In_Progress, 5));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.ReconciliationInProgress), DistributionStatus.ReconciliationInProgress, 6));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Failed), DistributionStatus.Failed, 7));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.RolledBack), DistributionStatus.RolledBack, 8));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.PartiallyRolledBackButConflictsDetected), DistributionStatus.PartiallyRolledBackButConflictsDetected, 9));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Archived), DistributionStatus.Archived, 10));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Processing), DistributionStatus.Processing, 11));
            // Starts with no visible selection.
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.distributionsGridView.ClearSelection();
            // Raises ProcessAction with Select once the load-time selection has been cleared.
            CurrentAction = DistributionAction.Select;
        }

        /// <summary>
        /// Gets the selected objects.
        /// </summary>
        /// <returns></returns>
        private ICollection<IUIObject> GetSelectedObjects()
        {
            // Reads from the main grid view only.
            ICollection<IUIObject> selectedObjects = GetSelectedRows(distributionsGridView);
            return selectedObjects;
        }
       
        /// <summary>
        /// Gets the selected rows
        /// </summary>
        /// <param name="view">The view</param>
        /// <returns>Colleciton of selected rows</returns>
        private ICollection<IUIObject> GetSelectedRows(GridView view)
        {
            // A new collection is returned on every call, and it is empty when the view is null.
            ICollection<IUIObject> returnList = new System.Collections.ObjectModel.Collection<IUIObject>();

            if (view == null)
            {
                return returnList;
            }

            // Keeps the order of the handles returned by GetSelectedRows.
            foreach (int index in view.GetSelectedRows())
            {
                // Rows whose object is not an IUIObject give null here and are skipped.
                IUIObject selectedRow = view.GetRow(index) as IUIObject;

                if (selectedRow != null)
                {
                    returnList.Add(selectedRow);
                }
            }

            return returnList;
        }

        /// <summary>
        /// Gets the row for the given row handle
        /// </summary>
        /// <param name="rowHandle">The row handle</param>
        /// <returns>The row object</returns>
        private IUIObject GetRow(int rowHandle)
        {
            // Returns null for a handle that has no row or whose row is not an IUIObject.
            return distributionsGridView.GetRow(rowHandle) as IUIObject;
        } 
        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Handles the ItemClick event of the newDistribContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void newDistribContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only requests creation. LaunchNewDistribution is the public method that opens the
            // dialog.
            CurrentAction = DistributionAction.CreateDistribution;
        }

        /// <summary>
        /// Handles the ItemClick event of the editDistribContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void editDistribContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same request that a double-click on a row raises when the edit item is enabled.
            this.CurrentAction = DistributionAction.Edit;
        }

        /// <summary>
        /// Handles the ItemClick event of the deleteDistribContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void deleteDistribContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Three-part confirmation with relabelled delete and cancel buttons. Any result other
            // than OK returns before anything is raised.
            DialogResult dialog = ILMessageBox.Show(Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ConfirmDelete
                    + System.Environment.NewLine + Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_DeleteMessage +
                     System.Environment.NewLine + Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_DeleteResult,
                     Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                     MessageBoxButtons.OKCancel,
                     MessageBoxIcon.Exclamation,
                    new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Delete, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Cancel });
            if (dialog != DialogResult.OK)
            {
                return;
            }

            // Delete is raised first. RaiseSelectionChanged then raises DistributionSelected if
            // rows are still selected, so afterwards CurrentAction may read DistributionSelected
            // rather than Delete.
            this.CurrentAction = DistributionAction.Delete;
            RaiseSelectionChanged();
        }

        /// <summary>
        /// Handles the ItemClick event of the rollbackDistribContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void rollbackDistribContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Confirmation with relabelled roll-back and cancel buttons. Cancel raises nothing.
            DialogResult dialog = ILMessageBox.Show(Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ConfirmRollBack
                    + System.Environment.NewLine + Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ConfirmRollBackMessage +
                     System.Environment.NewLine + Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ConfirmRollBackResult,
                     Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                     MessageBoxButtons.OKCancel,
                     MessageBoxIcon.Exclamation,
                    new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_RollBack, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Cancel });
            if (dialog != DialogResult.OK)
            {
                return;
            }

            // While this action is current, ErrorMessage reports errors in a modal box instead of
            // the rename bubble.
            this.CurrentAction = DistributionAction.Rollback;            
        }

        /// <summary>
        /// Shared Mode true or false
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SharedMode
        {
            // Hidden from designer serialization, so the value is set only at run time.
            get { return sharedMode; }
            set { sharedMode = value; }
        }


        /// <summary>
        /// Confirms before resuming. The button text repeats the command caption.
        /// </summary>
        private void resumePostingExecutionContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult dialog = ILMessageBox.Show(Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ConfirmResumePostingExecution,
                     Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                     MessageBoxButtons.OKCancel,
                     MessageBoxIcon.Exclamation,
                    new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ResumePostingExecution, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Cancel });
            if (dialog != DialogResult.OK)
            {
                return;
            }

            // Raised only after the user confirms.
            this.CurrentAction = DistributionAction.ResumePostingExecution;
        }


        /// <summary>
        /// Handles the ItemClick event of the renameDistribContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void renameDistribContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The menu route into in-grid renaming.
            Rename();
        }

        /// <summary>
        /// Handles the ItemClick event of the activateAlertsContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void activateAlertsContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            
            // Passes this control as the owner and a separate header string. Any result other than
            // OK stops the request.
            if (ILMessageBox.Show(this, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ConfirmActivateAlertMessage,
                                                                        Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                                                                        Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ConfirmActivateAlert,
                                                                        MessageBoxButtons.OKCancel,
                                                                        MessageBoxIcon.Exclamation,
                                                                        new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ActivateAlert, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Cancel }) != DialogResult.OK)
            {
                return;
            }

            this.CurrentAction = DistributionAction.ActivateAlerts;
        }

        /// <summary>
        /// Handles the ItemClick event of the alertStatusReportContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void alertStatusReportContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
           

            // Raised without a confirmation, unlike the other commands in this menu.
            this.CurrentAction = DistributionAction.AlertStatusReport;
        }

        /// <summary>
        /// ViewOptions click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void viewOptionsContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            
            // Raised directly, without a confirmation.
            this.CurrentAction = DistributionAction.ViewOptions;           
        }

        #endregion Event Handlers      

        #region Private Methods

        /// <summary>
        /// Send the current view widget state to presenter for further actions.
        /// </summary>
        private void RequestProcessAction()
        {
            // With no subscriber, setting CurrentAction only stores the value. Handlers run
            // synchronously on the calling thread.
            if (ProcessAction != null)
            {
                ProcessAction.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the show grid menu event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The show event args</param>
        private void destributionsGridView_ShowGridMenu(object sender, GridMenuEventArgs e)
        {            
            // Right-click handling for the grid. The grid menu is replaced by
            // popupDistribGridMenu.
            GridView view = sender as GridView;

            if (view == null)
            {
                return;
            }

            // Hit-tests the point the grid passes in with the event.
            GridHitInfo dataRowHitInfo = view.CalcHitInfo(e.Point);

            // On a data row the row is focused and recorded, and Select is raised before the popup
            // opens. Anything done while ProcessAction is handled, such as enabling menu items, is
            // therefore in place when the menu appears.
            if (dataRowHitInfo.InRow)
            {
                view.FocusedRowHandle = dataRowHitInfo.RowHandle;
                selectedDistribution = view.GetRow(dataRowHitInfo.RowHandle) as DistributionUIObject;
                distributionsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
                CurrentAction = DistributionAction.Select;
                // Converts the point to screen coordinates with this control's PointToScreen and
                // opens the popup there.
                popupDistribGridMenu.ShowPopup(PointToScreen(e.Point));
                return;
            }

            // Right-clicking the empty area below the rows clears the selection and still shows
            // the menu, with no selected distribution. Other areas, such as column headers, show
            // no menu.
            if (dataRowHitInfo.HitTest == GridHitTest.EmptyRow)
            {
                if (distributionsGridView != null)
                {
                    distributionsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                    distributionsGridView.ClearSelection();
                    selectedDistribution = null;
                }

                // Raised after the selection is cleared, so a handler sees no selected
                // distribution.
                CurrentAction = DistributionAction.Select;
                popupDistribGridMenu.ShowPopup(PointToScreen(e.Point));
            }
        }

        /// <summary>
        /// Method to launch New Destribution windows form
        /// </summary>
        public void LaunchNewDistribution()
        {
            // Modal dialog owned by this control. Only OK raises BeginDistribution; any other
            // result does nothing.
            CreateNewDistributionView createNewDistribution = new CreateNewDistributionView();
            if (createNewDistribution.ShowDialog(this) == DialogResult.OK)
            {
                this.CurrentAction = DistributionAction.BeginDistribution;
            }
        }

        /// <summary>
        /// Method to launch Document Alert Status Report Window Form
        /// </summary>
        public void LaunchDocumentAlertStatusReportView()
        {
            // The report is constructed every time, but it is shown only when its
            // isAlertDataNotFound flag is false; otherwise it is discarded unshown.
            DocumentAlertStatusReportView documentAlert = new DocumentAlertStatusReportView();
            if (!documentAlert.isAlertDataNotFound)
            {
                documentAlert.ShowDialog(this);
            }
        }

        /// <summary>
        /// Launch WizardWindows
        /// </summary>
        public void CreateDistributionWizardView()
        {
            // Creates the wizard once. Later calls keep the existing instance.
            if (postingWizardView == null)
            {
                postingWizardView = new DistributionWizardView(this);
            }
        }

        #endregion Private Methods             

        #region Event Handlers

        /// <summary>
        /// Handles the ItemClick event of the SetingOptionOne control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void SetingOptionOne_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Lazily creates the first settings dialog and keeps it for reuse.
            if (LocalSettingsFirstType == null)
            {
                LocalSettingsFirstType = new LocalSettings(SettingOption.One);                
            }
            
            if (LocalSettingsFirstType != null)
            {
                // LoadSettings is raised before the modal dialog opens, so handling of
                // ProcessAction finishes first. The dialog is owned by this control's Parent.
                CurrentAction = DistributionAction.LoadSettings;
                LocalSettingsFirstType.ShowDialog(this.Parent);
            }
        }

        /// <summary>
        /// Handles the ItemClick event of the SetingOptionTwo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void SetingOptionTwo_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (LocalSettingsSecondType == null)
            {
                LocalSettingsSecondType = new LocalSettings(SettingOption.Two);
                if (LocalSettingsSecondType != null)
                {
                    // The size is set only when the dialog is first created. Later openings keep
                    // whatever size it has by then.
                    LocalSettingsSecondType.Size = new Size(575, 370);
                }

            }
            if (LocalSettingsSecondType != null)
            {
                CurrentAction = DistributionAction.LoadSettings;
                // As with the first option, LoadSettings is raised before the modal dialog shows.
                LocalSettingsSecondType.ShowDialog(this.Parent);
            }
        }    

        /// <summary>
        /// Handles the ItemClick event of the barButtonItem4 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {         
            // A new reports dialog is created on every click and shown modally.
            ReportsView reportView = new ReportsView();
            reportView.ShowDialog(this);
        }

        #endregion Event Handlers

        #region  Grid Events
        
        /// <summary>
        /// Mouse Single Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void distributionsGridControl_Click(object sender, EventArgs e)
        {
            // Left-click handling. It uses the focused view and needs DXMouseEventArgs for a
            // location; clicks without one are ignored.
            GridView view = distributionsGridControl.FocusedView as GridView;
            if (view == null)
            {
                return;
            }

            DevExpress.Utils.DXMouseEventArgs mouseEventArgs = e as DevExpress.Utils.DXMouseEventArgs;
            if (mouseEventArgs == null)
            {
                return;
            }

            GridHitInfo hitInfo = view.CalcHitInfo(mouseEventArgs.Location);
            // A click on the empty area clears the grid selection and the selected distribution,
            // and raises nothing.
            if (hitInfo.HitTest == GridHitTest.EmptyRow)
            {
                if (distributionsGridView != null)
                {
                    distributionsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                    distributionsGridView.ClearSelection();
                    selectedDistribution = null;
                }
            }
            else
            {
                // A click anywhere else turns on row highlighting before the selection is checked.
                distributionsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
                distributionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
                int[] selectedRows = distributionsGridView.GetSelectedRows();
                // With no list, an empty list or no selected rows, the method returns without
                // raising anything, and selectedDistribution keeps its previous value.
                if ((selectedRows == null) || (bindingList == null) || (bindingList.Count < 1) || (selectedRows.Length < 1))
                {
                    return;
                }
                // Only the first handle in the selection array is used. With several rows
                // selected, that row becomes selectedDistribution.
                selectedDistribution = distributionsGridView.GetRow(selectedRows[0]) as DistributionUIObject;
                // Writes the field and raises the event by hand, which is the same as assigning
                // CurrentAction.
                currentAction = DistributionAction.DistributionSelected;
                if (ProcessAction != null)
                {
                    ProcessAction.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Method for setting Avalibale actions to pass presenter
        /// </summary>
        /// <param name="availableActions">ICollection containing Available actions</param>
        public void SetAvailableActions(ICollection<AvailableActions> availableActions)
        {
            // Sets each item's Enabled flag from membership in the set. For example,
            // {NewDistribution, AlertStatusReport} enables new, shows and enables the alert
            // report, and disables the rest.
            if (availableActions != null && availableActions.Count > 0)
            {             
                this.newDistribContextItem.Enabled = availableActions.Contains(AvailableActions.NewDistribution);
                this.editDistribContextItem.Enabled = availableActions.Contains(AvailableActions.EditDistribution);
                this.deleteDistribContextItem.Enabled = availableActions.Contains(AvailableActions.DeleteDistribution);
                this.rollbackDistribContextItem.Enabled = availableActions.Contains(AvailableActions.RollBackDistribution);
                this.resumePostingExecutionContextItem.Enabled = availableActions.Contains(AvailableActions.ResumePostingExecution);
                this.renameDistribContextItem.Enabled = availableActions.Contains(AvailableActions.RenameDistribution);
                this.activateAlertsContextItem.Enabled = availableActions.Contains(AvailableActions.ActivateDistributionAlert);
                this.viewOptionsContextItem.Enabled = availableActions.Contains(AvailableActions.ViewDistributionOption);
                this.saveAsNewContextItem.Enabled = availableActions.Contains(AvailableActions.SaveAsNew);
                this.ActivatePermissionsContextItem.Enabled = availableActions.Contains(AvailableActions.ActivateDistributionPermissions);
                // The alert report item is shown or hidden instead of only being disabled.
                if (availableActions.Contains(AvailableActions.AlertStatusReport))
                {
                    alertStatusReportContextItem.Visibility = BarItemVisibility.Always;
                    // Always true inside this branch, so the item is shown enabled.
                    this.alertStatusReportContextItem.Enabled = availableActions.Contains(AvailableActions.AlertStatusReport);
                }
                else
                {
                    alertStatusReportContextItem.Visibility = BarItemVisibility.Never;
                }
            }
            else
            {                
                // For a null or empty set, every item except new is disabled. The new item keeps
                // its previous Enabled state, and the alert report keeps its current visibility.
                this.editDistribContextItem.Enabled = false;
                this.deleteDistribContextItem.Enabled = false;
                this.rollbackDistribContextItem.Enabled = false;
                this.resumePostingExecutionContextItem.Enabled = false;
                this.renameDistribContextItem.Enabled = false;
                this.activateAlertsContextItem.Enabled = false;
                this.viewOptionsContextItem.Enabled = false;
                this.saveAsNewContextItem.Enabled = false;
                this.ActivatePermissionsContextItem.Enabled = false;
                this.alertStatusReportContextItem.Enabled = false;
            }
        }

        /// <summary>
        /// Method "ShowAll" event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void barButtonItemShowAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Written to the field and raised by hand, the same as assigning CurrentAction.
            currentAction = DistributionAction.ShowAll;
            if (ProcessAction != null)
            {
                ProcessAction.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the Selection Changed event fo the Distribution grid control.
        /// </summary>
        /// <param name="sender">The Source</param>
        /// <param name="e">Selection Changed Args</param>
        private void destributionsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Every grid selection change goes through the same path as the post-delete refresh.
            RaiseSelectionChanged();
        }

        /// <summary>
        /// Raise the selection change event.
        /// </summary>
        private void RaiseSelectionChanged()
        {
            // Highlighting is switched on before the guard, so it stays on even when nothing is
            // selected.
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            int[] selectedRows = this.distributionsGridView.GetSelectedRows();
            // Returns without raising anything and keeps the old selectedDistribution when the
            // list is null or empty or no rows are selected.
            if ((selectedRows == null) || (bindingList == null) || (bindingList.Count < 1) || (selectedRows.Length < 1))
            {
                return;
            }        
            // The first selected handle decides selectedDistribution.
            selectedDistribution = this.distributionsGridView.GetRow(selectedRows[0]) as DistributionUIObject;
            // Raises DistributionSelected for the new row.
            currentAction = DistributionAction.DistributionSelected;
            if (ProcessAction != null)
            {
                ProcessAction.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Show the Errors in Grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void distributionsGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Paints a red background on every row whose HasErrors is true. Other rows keep the
            // default appearance.
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            DistributionUIObject currentRow = view.GetRow(e.RowHandle) as DistributionUIObject;
            if (currentRow != null && currentRow.HasErrors)
            {
                e.Appearance.BackColor = Color.Red;
            }
        }

        /// <summary>
        ///  Sets WorkspacesList
        /// </summary>
        public ICollection<WorkspaceUIObject> WorkspacesList
        {
            set
            {
                // Write-only. Each assignment rebuilds the workspace editor items.
                workspaceList = value;
                LoadWorkspacesComboBoxValues();
            }
        }

        private void LoadWorkspacesComboBoxValues()
        {
            // Cleared first, so a null or empty list leaves the editor with no items.
            WorkspaceImageCombo.Items.Clear();
            if (workspaceList == null || workspaceList.Count < 1)
            {
                return;
            }

            foreach (WorkspaceUIObject myWS in workspaceList)
            {
                // Each item maps WorkspaceId to the workspace name, with (int)WorkspaceType as the
                // image index. A type whose value is 1 uses the second image in
                // workspaceImageCollection.
                WorkspaceImageCombo.Items.Add(new ImageComboBoxItem(myWS.WorkspaceName, myWS.WorkspaceId, (int)myWS.WorkspaceType));
            }            
        }

        /// <summary>
        /// Method to set Rename button  to column and enable column as editable
        /// </summary>
        public void Rename()
        {
            // Makes the grid editable, locks every column, then unlocks only the name column, so
            // the name cell is the only editable cell.
            distributionsGridView.OptionsBehavior.Editable = true;
            foreach (GridColumn col in distributionsGridView.Columns)
            {
                col.OptionsColumn.AllowEdit = false;
            }
            colName.OptionsColumn.AllowEdit = true;

            // With no focused row it returns at this point, leaving the grid editable and the name
            // column unlocked.
            DistributionUIObject focusedDistribution = distributionsGridView.GetRow(distributionsGridView.FocusedRowHandle) as DistributionUIObject;

            if (focusedDistribution == null)
            {
                return;
            }
            // autofit width
            colName.BestFit();
            // focus name column
            distributionsGridView.FocusedColumn = colName;
            // Cleared so that ShowingEditor does not cancel this editor. ShowEditor then raises
            // ShowingEditor and ShownEditor on the focused row's name cell.
            mouseDown = false;
            distributionsGridView.ShowEditor();
        }


        /// <summary>
        /// Handles the ShowingEditor event of the distributionsGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void distributionsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // After a mouse-down, editors on the name column are cancelled until Rename clears the
            // flag. Clicking a name cell therefore does not start a rename.
            if (mouseDown && distributionsGridView != null && distributionsGridView.FocusedColumn == colName)
            {
                e.Cancel = true;
            }

            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            int[] rows = view.GetSelectedRows();
            // Also cancels the editor when more than one row is selected. Zero or one selected
            // rows are allowed.
            if (rows == null || rows.Length > 1)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// event for grid on show the editor box
        /// </summary>
        /// <param name="sender">grid parameter</param>
        /// <param name="e">empty parameter</param>
        private void distributionsGridView_ShownEditor(object sender, EventArgs e)
        {
            // Captures the current name when the editor opens, for restoring later.
            DistributionUIObject row = distributionsGridView.GetFocusedRow() as DistributionUIObject;
            if (row != null)
            {
                valueBeforeRename = row.Name;
            }
        }

        /// <summary>
        /// distribution NameEdit event for Key press
        /// </summary>
        /// <param name="sender">name edit control </param>
        /// <param name="e">keyboard event</param>
        private void distributionNameEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Validates the name the editor would hold if this keystroke were accepted, and
            // rejects the key when that name is invalid.
            if (m_controlKey)
            {
                return;
            }
            if (distributionsGridView.ActiveEditor == null)
            {
                return;
            }
            // Character 8 is backspace. It is passed through unchecked, so the user can always
            // shorten the name.
            if (e.KeyChar == 8)
            {
                return;
            }
            // Builds the name with this character applied at the caret or selection.
            string newName = GetNewName(e.KeyChar);
            DistributionUIObject item = distributionsGridView.GetFocusedRow() as DistributionUIObject;
            if (item == null)
            {
                return;
            }
            // Hides the previous bubble and assumes the name is valid until a handler reports
            // otherwise.
            renameToolTipController.HideHint();
            validNewName = true;
            KeyDownCheck = true;
            // Places the bubble 60 pixels below the editor's bottom edge. An editor at (10, 40)
            // with height 20 gives (10, 120).
            this.editCursorLocation = new Point(distributionsGridView.ActiveEditor.Location.X, distributionsGridView.ActiveEditor.Location.Y + distributionsGridView.ActiveEditor.Height + 60);
            // Raises ValidateName synchronously. An error reported through ErrorMessage sets
            // validNewName to false before this call returns.
            ValidateRename(item, newName);
            // Reset so that later validations, such as the commit in CellValueChanged, are not
            // flagged as per-keystroke checks.
            KeyDownCheck = false;
            // An invalid name that is not a duplicate swallows the keystroke, so the character
            // never reaches the text. A duplicate name lets the keystroke through.
            if (!validNewName)
            {
                if (e.KeyChar != 8 && !isDuplicateName)
                {
                    distributionsGridView.ActiveEditor.Text = distributionsGridView.ActiveEditor.Text;
                    e.Handled = true;
                    return;
                }

                if (!isDuplicateName)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// get new name for internally
        /// </summary>
        /// <param name="ch">string append value</param>
        /// <returns>new distribution name</returns>
        private string GetNewName(char ch)
        {
            // Builds the name that would result from typing ch. Returns an empty string when the
            // active editor is not a TextEdit.
            TextEdit e = distributionsGridControl.FocusedView.ActiveEditor as TextEdit;
            if (e != null)
            {

                string selectedtext = e.SelectedText;
                string s = distributionsGridView.ActiveEditor.Text;
                string newName;
                int start = e.SelectionStart;
                int length = e.SelectionLength;
                if (!string.IsNullOrEmpty(selectedtext))
                {
                    // A selection is replaced: with "Plan", start 1, length 2 and ch 'x', Remove
                    // gives "Pn" and Insert gives "Pxn".
                    newName = s.Remove(start, length);
                    newName = newName.Insert(start, Convert.ToString(ch, CultureInfo.CurrentCulture));
                }
                else
                {
                    // With no selection the character goes in at the caret: "Plan" with the caret
                    // at 4 and 'A' gives "PlanA".
                    newName = s.Insert(start, Convert.ToString(ch, CultureInfo.CurrentCulture));
                }
                return newName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Perform renaming process
        /// </summary>
        /// <param name="renameItem">selected distribution</param>
        /// <param name="newName">New distribution name</param>
        /// <returns>call for rename validation</returns>
        private bool ValidateRename(DistributionUIObject renameItem, string newName)
        {
            // Stores the name, raises ValidateName, and returns validNewName as the handler left
            // it. Callers must set validNewName to true first. Without a subscriber or a row it
            // returns false and raises nothing.
            if (ProcessAction != null && renameItem != null)
            {
                this.NewDistributionName = newName;             
                CurrentAction = DistributionAction.ValidateName;  // call for rename validation
                return this.validNewName;
            }
            return false;
        }

        /// <summary>
        /// EditingDone event for Grid
        /// </summary>
        /// <param name="sender">Grid parameter as sender</param>
        /// <param name="e">event parameter</param>
        private void distributionsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Commit path, run after the grid has written the edited value into the row.
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }
            DistributionUIObject row = view.GetRow(e.RowHandle) as DistributionUIObject;
            if (row == null)
            {
                return;
            }
            if (e.Column == colName && e.Value != null)
            {
                // get new name
                string newName = e.Value.ToString();
                // Validation uses the trimmed text: "  Plan  " is checked as "Plan".
                newName = newName.Trim();
                validNewName = true;
                // In shared mode the posting list is refreshed first.
                // Fecilitator.Instance.CurrentDistribution is saved before the refresh and
                // restored after it, so whatever the refresh assigns there is undone.
                if (FileSplitMode == FileSplitModeType.Shared)
                {
                    IDistribution selectedDistribution = Fecilitator.Instance.CurrentDistribution;
                    CurrentAction = DistributionAction.RefreshPostingList;
                    Fecilitator.Instance.CurrentDistribution = selectedDistribution;
                }
                // A rejected name puts the old name back into the row. Name editing stays enabled,
                // because ShowBubble re-enabled it.
                if (ValidateRename(row, newName) == false)
                {
                    row.Name = valueBeforeRename;
                    return;
                }
                // rename the poting
                DoRename(row, newName);
             
                // Locks the grid again after an accepted rename.
                this.distributionsGridView.OptionsBehavior.Editable = false;
                this.colName.OptionsColumn.AllowEdit = false;
            }
            else if (e.Column == colName && e.Value == null)
            {
                // A null value also puts the old name back.
                row.Name = valueBeforeRename;
                return;
            }
        }

        /// <summary>
        /// Perform rename process
        /// </summary>
        /// <param name="renameItem">selected distribution</param>
        /// <param name="newName">New distribution name</param>
        private void DoRename(DistributionUIObject renameItem, string newName)
        {
            // Raises Rename. A handler reads the name from NewDistributionName, which
            // ValidateRename has just set to the trimmed text.
            if (ProcessAction != null && renameItem != null)
            {
                CurrentAction = DistributionAction.Rename;
            }
        }

        /// <summary>
        /// Handles the Editor Key Down event fo distribution GridControl.
        /// </summary>
        /// <param name="sender">The Source</param>
        /// <param name="e">Key event arguments</param>
        private void distributionsGridControl_EditorKeyDown(object sender, KeyEventArgs e)
        {
            // Runs on each key-down in any editor in the grid.
            BaseView view = distributionsGridControl.FocusedView;
            // Handles Left & Right Arrow key movemnet in grid editor
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                if (view.ActiveEditor != null)
                {
                    TextEdit textEdit = view.ActiveEditor as TextEdit;
                    // When the whole text is selected, Left or Right only clears the selection,
                    // and the key is marked handled so it has no further effect.
                    if (textEdit != null && textEdit.Text != null && textEdit.SelectionLength == textEdit.Text.Length)
                    {
                        view.ActiveEditor.DeselectAll();
                        e.Handled = true;
                    }
                }
            }
            // Recorded on every key-down and read by the KeyPress that follows.
            m_controlKey = e.Control;
        }

        /// <summary>
        /// Mouse Down Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void distributionsGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Set before any check, so even a mouse-down that is ignored below blocks the name
            // editor until Rename runs.
            mouseDown = true;
            downHitInfo = null;

            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            GridHitInfo hi = view.CalcHitInfo(new Point(e.X, e.Y));
            if (hi == null)
            {
                return;
            }



            // With any modifier held, nothing more happens here, leaving modified clicks to the
            // grid.
            if (ModifierKeys != Keys.None)
            {
                return;
            }

            // Remembers only left clicks that land on a row.
            if (e.Button == MouseButtons.Left && hi.InRow)
            {
                downHitInfo = hi;
            }

            // Handle 0 is the first data row. It is selected explicitly when no editor is open.
            // Other rows rely on the grid's own selection.
            if (hi.RowHandle == 0 && distributionsGridView.ActiveEditor == null)
            {
                if (view.IsRowSelected(hi.RowHandle) == false)
                {
                    view.SelectRow(hi.RowHandle);
                }
            }
            else if (hi.HitTest == GridHitTest.EmptyRow)
            {
                selectedDistribution = null;
                currentAction = DistributionAction.DistributionSelected;
                if (ProcessAction != null)
                {
                    ProcessAction.Invoke(this, EventArgs.Empty);
                }
            }

            // A right-click with no editor open moves focus into the grid before ShowGridMenu
            // runs.
            if (e.Button == MouseButtons.Right && distributionsGridView.ActiveEditor == null)
            {
                view.Focus();
            }
        }

        /// <summary>
        /// Message To Bubble
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        public void ShowBubble(string message, string title)
        {
            // Shows the error tip, then re-enables name editing so the user can correct the name.
            ShowSuperTip(message, title);
            distributionsGridView.OptionsBehavior.Editable = true;
            colName.OptionsColumn.AllowEdit = true;
        }

        /// <summary>
        /// SuperTip
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        private void ShowSuperTip(string message, string title)
        {
            // This false value is what tells ValidateRename that the name failed.
            validNewName = false;
            ToolTipTitleItem header = new ToolTipTitleItem();
            header.Text = title;
            ToolTipItem text = new ToolTipItem();
            text.Text = message;
            header.Image = Lanvivio.Client.FileSplit.UI.Properties.Resources.error;
            ToolTipItem footer = new ToolTipItem();
            footer.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_RenameFooter;
            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs();
            args.SuperTip = new SuperToolTip();
            args.SuperTip.Items.Add(header);
            args.SuperTip.Items.Add(text);
            args.ToolTipType = ToolTipType.SuperTip;
            // The tip opens at editCursorLocation converted to screen coordinates, anchored
            // bottom-left, and closes when clicked.
            renameToolTipController.ToolTipLocation = ToolTipLocation.BottomLeft;
            renameToolTipController.CloseOnClick = DefaultBoolean.True;
            renameToolTipController.ShowHint(args, PointToScreen(this.editCursorLocation));

        }
        #endregion
        #region Grid Drag Events

        /// <summary>
        /// Rejects column drops whose target index is negative, so columns can be moved only to
        /// header positions.
        /// </summary>
        private void distributionsGridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if (e.DragObject is GridColumn)
            {
                if (e.DropInfo.Index < 0)
                    e.DropInfo.Valid = false;
            }
        }

        #region View Events
        /// <summary>
        /// Opening the Actions menu raises Select first, in the same way the grid popup does.
        /// </summary>
        private void ActionSubMenu_GetItemData(object sender, EventArgs e)
        {
            CurrentAction = DistributionAction.Select;
        }

        /// <summary>
        /// Runs every time the control receives focus. It rebuilds the status editor with seventeen
        /// entries (image indexes 0 to 16), replacing the twelve added in Load, and fills the stage
        /// editor.
        /// </summary>
        private void DistributionsView_Enter(object sender, EventArgs e)
        {
            this.StatusImageCombo.Items.Clear();
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Started), DistributionStatus.Started, 0));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Validated), DistributionStatus.Validated, 1));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Published), DistributionStatus.Published, 2));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.PublishedButConflictsDetected), DistributionStatus.PublishedButConflictsDetected, 3));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.PublishedButAlertsFailed), DistributionStatus.PublishedButAlertsFailed, 4));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Published_In_Progress), DistributionStatus.Published_In_Progress, 5));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.ReconciliationInProgress), DistributionStatus.ReconciliationInProgress, 6));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Failed), DistributionStatus.Failed, 7));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.RolledBack), DistributionStatus.RolledBack, 8));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.PartiallyRolledBackButConflictsDetected), DistributionStatus.PartiallyRolledBackButConflictsDetected, 9));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Archived), DistributionStatus.Archived, 10));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.RollbackInProgress), DistributionStatus.RollbackInProgress, 11));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.RollbackFailed), DistributionStatus.RollbackFailed, 12));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Deleting), DistributionStatus.Deleting, 13));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Deleted), DistributionStatus.Deleted, 14));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Cancelled), DistributionStatus.Cancelled, 15));
            this.StatusImageCombo.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStatus.Processing), DistributionStatus.Processing, 16));

            // Stage values map to their localized text and image indexes 0 to 7.
            this.StageImageComboEdit.Items.Clear();
            this.StageImageComboEdit.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStage.NewPost), DistributionStage.NewPost, 0));
            this.StageImageComboEdit.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStage.Validating), DistributionStage.Validating, 1));
            this.StageImageComboEdit.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStage.Populating), DistributionStage.Populating, 2));
            this.StageImageComboEdit.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStage.ReconciliationPending), DistributionStage.ReconciliationPending, 3));
            this.StageImageComboEdit.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStage.Reconciling), DistributionStage.Reconciling, 4));
            this.StageImageComboEdit.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStage.Alerting), DistributionStage.Alerting, 5));
            this.StageImageComboEdit.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStage.Reconciled), DistributionStage.Reconciled, 6));
            this.StageImageComboEdit.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DistributionStage.Rolling_Back), DistributionStage.Rolling_Back, 7));
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            // Clears the selection each time the view is entered.
            this.distributionsGridView.ClearSelection();
           
            // Raises Select after each entry, as Load does.
            CurrentAction = DistributionAction.Select;
        }

      

        /// <summary>
        /// Double click event for grid
        /// </summary>
        /// <param name="sender">grid parameter</param>
        /// <param name="e">empty parameter</param>
        private void distributionsGridView_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row raises Edit only while the edit item is enabled, so
            // SetAvailableActions controls this path as well.
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            DevExpress.Utils.DXMouseEventArgs mouseEventArgs = e as DevExpress.Utils.DXMouseEventArgs;
            // Without mouse arguments, the cursor's screen position is used for the hit test.
            GridHitInfo hitInfo = view.CalcHitInfo(mouseEventArgs != null ? mouseEventArgs.Location : Cursor.Position);
            if (hitInfo.InRow && editDistribContextItem.Enabled == true)
            {
                this.CurrentAction = DistributionAction.Edit;
            }
        }

        /// <summary>
        ///  Invoke RequiredProperty to view presenter
        /// </summary>
        public bool ViewInvokeRequired
        {
            // Lets callers on other threads find out whether they must marshal through InvokeView.
            get { return this.InvokeRequired; }
        }

        /// <summary>
        /// InvokeView method to view presenter
        /// </summary>
        /// <param name="method">delegate to invoke</param>
        /// <param name="args">argument for invoke</param>
        /// <returns>return obejct obtained while invoking method</returns>
        public object InvokeView(Delegate method, params object[] args)
        {
            // Runs the delegate on this control's thread, blocks until it finishes, and returns
            // its result.
            return this.Invoke(method, args);
        } 
        #endregion View Events
        #endregion Grid Drag Events

        #region Button Click Events
        private void saveAsNewContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Raised directly from the popup menu without a confirmation.
            this.CurrentAction = DistributionAction.SaveAsNew;
        }
        #endregion

        #region Right Panel Events
        /// <summary>        
        /// Accroding to mode type we can show private and shared mode information(individual)
        /// </summary>
        public bool ShowIndividualModeMessage
        {
            set
            {
                // Shows or hides the yellow information panel above the grid. An unchanged value
                // is not reassigned.
                if (InformationPanel.Visible != value)
                {
                    InformationPanel.Visible = value;
                }
            }
        }
        private FileSplitModeType fileSplitMode;
        /// <summary>
        /// Method to set or return current View mode
        /// </summary>
        public FileSplitModeType FileSplitMode
        {
            // Returns the mode last assigned.
            get
            {
                return fileSplitMode;
            }
            set
            {
                // The refresh link is hidden first and shown again only for Shared. Any other mode
                // hides it and leaves the label text unchanged.
                fileSplitMode = value;
                lnkRefreshPosting.Visible = false;
                if (fileSplitMode == FileSplitModeType.Individual)
                {
                    this.labelControl_Offline.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_IndividualModeMessage;
                }
                else if (fileSplitMode == FileSplitModeType.Shared)
                {
                    // Shared mode also changes the mode check in CellValueChanged, which refreshes
                    // the posting list before validating a rename.
                    this.labelControl_Offline.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_SharedModeMessage;
                    lnkRefreshPosting.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_RefreshPostingList;
                    lnkRefreshPosting.Visible = true;
                }
            }
        }     

        /// <summary>
        /// Method to hide tool tip window.
        /// </summary>
        public void HideToolTip()
        {
            // Safe to call when no tip is showing.
            if (renameToolTipController != null)
            {
                renameToolTipController.HideHint();
            }
        }

        /// <summary>
        /// Method to refresh grid.
        /// </summary>
        public void RefreshGrid()
        {
            // Focuses the grid, rereads the data, and sets the focused handle to -1. Data rows
            // start at 0, so no data row keeps focus.
            distributionsGridView.Focus();
            distributionsGridView.RefreshData();
            distributionsGridView.FocusedRowHandle = -1;
        }
        #endregion Right Panel Events

        private void ActivatePermissionsContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Relabelled continue and cancel buttons. Only OK raises ActivatePermissions.
            if (ILMessageBox.Show(this, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ConfirmActivatePermissionsMessage,
                                                                        Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit,
                                                                        Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ConfirmActivatePermission,
                                                                        MessageBoxButtons.OKCancel,
                                                                        MessageBoxIcon.Exclamation,
                                                                        new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Continue, Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Cancel }) != DialogResult.OK)
            {
                return;
            }

            this.CurrentAction = DistributionAction.ActivatePermissions;
        }

        private void lnkRefreshPosting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link in the information panel. It raises the same request as the menu button.
            this.CurrentAction = DistributionAction.RefreshPostingList;
        }

        private void DistributionsView_VisibleChanged(object sender, EventArgs e)
        {
           
        }

        private void refreshPostingListButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Menu route to the same refresh request.
            this.CurrentAction = DistributionAction.RefreshPostingList;
        }

    }
}
