using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Utils;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Common.DragDropHelper;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    #region Control: CustomFieldDetailsViewControl
    /// <summary>
    /// Interaction logic for CustomFieldDetailsViewControl.xaml
    /// </summary>
    public partial class CustomFieldDetailsViewControl : UserControl
    {
        #region Members

        /// <summary>
        /// Reorders the value list by drag and drop; it is created in the Loaded handler, so it is
        /// null until the control has loaded.
        /// </summary>
        private ListViewDragDropManager<UICustomFieldListValueItem> dragMgr;

        /// <summary>
        /// Drag manager for the permissions list, also created only when the control loads.
        /// </summary>
        private ListViewDragDropManager<UICustomFieldPermissionItem> permdragMgr;

        /// <summary>
        /// Localized names of every CustomFieldPermissionType value, in enum order, rebuilt by
        /// InitResources.
        /// </summary>
        private List<String> cfPermissionList = new List<string>();
        /// <summary>
        /// Localized yes and no strings, in that order, rebuilt by InitResources.
        /// </summary>
        private List<String> cfDefaultList=new List<String>();

        /// <summary>
        /// The field being edited; also the DataContext once the CurrentCustomField setter has run.
        /// </summary>
        private UICustomFieldItem currentCustomField;
        private bool isNewCustomField;
        private bool showPermissionsOnly;
        /// <summary>
        /// True for Exchange fields, which have no permissions tab, so the wizard has two steps
        /// instead of three.
        /// </summary>
        private bool isExchangeCFType;

        /// <summary>
        /// Re-entrancy guard shared by the select-all handlers and the per-option checkbox
        /// handlers, so a checkbox change made in code does not run the opposite handler's logic.
        /// </summary>
        private bool isUpdating=false;
        /// <summary>
        /// The collection the host passed in, kept as given; the list view shows a copy of it, but
        /// both hold the same item objects, so Selected flags set through the view are seen here.
        /// </summary>
        private ICollection<UICustomFieldListValueItem> customFieldValues;

        /// <summary>
        /// Cleared on Escape or just before the label text is rolled back in code, so the next
        /// TextChanged skips validation; TextChanged sets it back to true.
        /// </summary>
        private bool shouldLabelValidate = true;
        /// <summary>
        /// Set when the label or default text was edited, so Save pushes that box's binding to the
        /// source only when there is something to push.
        /// </summary>
        private bool shouldLabelBind;
        private bool shouldTextValueBind;
        /// <summary>
        /// Created on the first tooltip and disposed and cleared by HideToolTip.
        /// </summary>
        private ToolTipController newNametoolTipController;
        #endregion

        #region Event Handler

        /// <summary>
        /// Raised by the Save button after pending text bindings have been pushed; the host does
        /// the actual saving.
        /// </summary>
        public event EventHandler<EventArgs> SaveChanges;

        /// <summary>
        /// Raised by the Cancel button, which has the OK caption in the permissions-error view.
        /// </summary>
        public event EventHandler<EventArgs> CancelChanges;

        // Event handler to handle the actions to be performed on varous operations needed to be done on custom fields option .
        // e.g add, delete, import options
        public event EventHandler<CustomFieldOptionArgs> ProcessCustomFieldOptionAction;

        /// <summary>
        /// Returns a new array on each read, so callers cannot change the internal list.
        /// </summary>
        public string[] CFPermissionList {
            get { return cfPermissionList.ToArray(); }
            }


        public string[] CFDefaultList {
            get { return cfDefaultList.ToArray(); }
        }

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// DataContext starts as the control itself and is replaced by the edited field when
        /// CurrentCustomField is set.
        /// </summary>
        public CustomFieldDetailsViewControl()
        {
            InitializeComponent();
            InitResources();
            Loaded += CustomFieldDetailsView_Loaded;
            // Leaving the label box closes any validation tooltip still showing under it.
            LabelTextBox.LostKeyboardFocus += LabelTextBox_LostKeyboardFocus;
            DataContext = this;
        }

        #endregion

        #region COPY OF CUSTOM FIELDS VIEW CODE

        private void LabelTextBox_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            HideToolTip();
        }

        /// <summary>
        /// Fills captions from resources, caps the text boxes at the validation lengths, and
        /// rebuilds the type combo and the permission and yes/no lists.
        /// </summary>
        private void InitResources()
        {
            CancelButtonTextBlock.Text = Properties.Resources.CFDV_Cancel;
            SaveButton.Content = Properties.Resources.CFDV_Save;
            BackButton.Content = Properties.Resources.CFDV_Back;
            NextButton.Content = Properties.Resources.CFDV_Next;
            CFOrderLabel.Content = Properties.Resources.CFDV_Order;
            PropertiesStepNoTextBlock.Text = Properties.Resources.CFDV_PropertiesStepNo;
            PropertiesStepNameTextBlock.Text = Properties.Resources.CFDV_PropertiesStepName;
            ValuesStepNoTextBlock.Text = Properties.Resources.CFDV_ValuesStepNo;
            ValuesStepNameTextBlock.Text = Properties.Resources.CFDV_ValuesStepName;
            PermissionsStepNoTextBlock.Text = Properties.Resources.CFDV_PermissionsStepNo;
            PermissionsStepNameTextBlock.Text = Properties.Resources.CFDV_PermissionsStepName;
            PermissionInfoMessage.Text = Properties.Resources.CFDV_PermissionsInfoMessage;
            ExchangeRoleTextBlock.Text = Properties.Resources.CFDV_ExchangeRole;
            AccessTextBlock.Text = Properties.Resources.CFDV_Access;
            ValuesInfoMessage.Text = Properties.Resources.CFDV_ValuesInfoMessage;
            ActualDateTimeRadioButton.Content = Properties.Resources.CFDV_DefaultDateFormat;
            CreateDateTimeRadioButton.Content = ILResources.GetEnumString(CustomFieldDefaultValueDateType.CreateDate);
            CreateDateTimePlusOneRadioButton.Content = ILResources.GetEnumString(CustomFieldDefaultValueDateType.CreateDatePlusOne);
            CFLabel.Content = Properties.Resources.CFDV_Label;
            CFLabelHint.Text = Properties.Resources.CFDV_LabelNote1;
            CFLabelHint2.Text = Properties.Resources.CFDV_LabelNote2;
            TypeLabel.Content = Properties.Resources.CFDV_Type;
            RequiredLabel.Content = Properties.Resources.CFDV_RequiredLabel;
            LabelTextBox.MaxLength = CustomFieldLabelValidation.Length;
            DefaultValueTextBox.MaxLength = CustomFieldDefaultValueStringValidation.Length;
            DefaultValueNumberBox.MaxLength = CustomFieldDefaultValueNumberValidation.Length;
            AddOptionButton.Content = Properties.Resources.CFDV_AddOption;
            RemoveOptionButton.Content = Properties.Resources.CFDV_RemoveOption;
            ImportOptionsButton.Content = Properties.Resources.CFDV_ImportOptions;
            PermissionsError1.Text = Properties.Resources.CFDV_PermissionsError1;
            PermissionsError2.Text = Properties.Resources.CFDV_PermissionsError2;
            //Loads all data types into combo
            CFTypeCombo.Items.Clear();
            // Each combo item shows the localized enum name and carries the DataTypes value in
            // Tag, so the selection can be mapped back to a type.
            foreach (object enumValue in Enum.GetValues(typeof(DataTypes)))
            {
                ComboBoxItem cfDatatypeItem = new ComboBoxItem();
                cfDatatypeItem.Content = ILResources.GetEnumString(enumValue);
                cfDatatypeItem.Tag = enumValue;
                CFTypeCombo.Items.Add(cfDatatypeItem);
            }


            cfPermissionList.Clear(); // clearing the permission list before reloading again.

            foreach (object enumValue in Enum.GetValues(typeof(CustomFieldPermissionType)))
            {
                string currentPermission = ILResources.GetEnumString(enumValue);
                cfPermissionList.Add(currentPermission);
            
            }

            cfDefaultList.Clear(); // clearing the list.
            cfDefaultList.Add(ILResources.GetString("BulkImportCFs_ToggleValueYes"));
            cfDefaultList.Add(ILResources.GetString("BulkImportCFs_ToggleValueNo"));
        }
        #region Events
        /// <summary>
        /// The drag managers and drop handlers are set up here rather than in the constructor, once
        /// the list views are part of the loaded tree.
        /// </summary>
        private void CustomFieldDetailsView_Loaded(object sender, RoutedEventArgs e)
        {
            permdragMgr = new ListViewDragDropManager<UICustomFieldPermissionItem>(PermissionsListView);

            dragMgr = new ListViewDragDropManager<UICustomFieldListValueItem>(ValueListView);
           
            dragMgr.ListView = ValueListView;
            dragMgr.ShowDragAdorner = true;
            dragMgr.DragAdornerOpacity = 0.5;
            // The item container style comes from the control's resources and is applied to the
            // value list in code.
            ValueListView.ItemContainerStyle = this.FindResource("ItemContStyle") as Style;

                dragMgr.ProcessDrop += dragMgr_ProcessDrop;

            ValueListView.DragEnter += OnListViewDragEnter;
            ValueListView.Drop += OnListViewDrop;
        }

        /// <summary>
        /// Swaps the dragged option with the option at the drop index, in both list position and
        /// OrderNumber, then asks the host to refresh the options.
        /// </summary>
        private void dragMgr_ProcessDrop(object sender, ProcessDropEventArgs<UICustomFieldListValueItem> e)
        {
            int maxIndex = Math.Max(e.OldIndex, e.NewIndex);
            int minIndex = Math.Min(e.OldIndex, e.NewIndex);

            // A negative index means the item came from outside the list, so it is inserted at the
            // drop index: old -1 and new 3 insert the item at 3.
            if (minIndex < 0) // offscreen, inserted dragging
                    e.ItemsSource.Insert(maxIndex, e.DataItem);
                
            else
            {
                // If either end of the swap is null, the list and the order numbers are left
                // unchanged.
                if (e.ItemsSource[minIndex] == null || e.ItemsSource[maxIndex] == null)
                        return;

                // switch order number
                var newOrderIndex = e.ItemsSource[e.NewIndex];
                if (newOrderIndex != null)
                {
                    var oldOrderIndex = e.ItemsSource[e.OldIndex];
                    // The dragged item and the item at the target index trade order numbers
                    // before the swap.
                    if (oldOrderIndex != null)
                    {
                        // OrderNumber values trade places, so they keep matching the positions
                        // after the two moves below.
                        var draggedOrderNumber = oldOrderIndex.OrderNumber;
                        oldOrderIndex.OrderNumber = newOrderIndex.OrderNumber;
                        newOrderIndex.OrderNumber = draggedOrderNumber;
                    }
                }

                // These two moves swap the items at minIndex and maxIndex and leave everything
                // between them in place. For old 1 and new 4, [a,X,c,d,Y] becomes [a,c,d,Y,X]
                // after the first move, and Move(3,1) then gives [a,Y,c,d,X].
                e.ItemsSource.Move(minIndex, maxIndex);
                e.ItemsSource.Move(maxIndex - 1, minIndex);
            }

            e.Effects = DragDropEffects.Move;
            // Reordering changes only the local copy of the list, so the host is told to refresh
            // its options.
            RequestProcessCustomFieldOptionAction(CustomFieldOptionActions.RefreshOptions, null, null);
        }

        private void OnListViewDragEnter(object sender, DragEventArgs e)
        {
            // Any drag over the value list is offered as a move.
            e.Effects = DragDropEffects.Move;
        }

        private void OnListViewDrop(object sender, DragEventArgs e)
        {
            // A drop the drag source refused changes nothing.
            if (e.Effects == DragDropEffects.None)
                return;

            var dataItem = e.Data.GetData(typeof(UICustomFieldListValueItem)) as UICustomFieldListValueItem;

            if (sender == ValueListView)
            {
                var success = dragMgr.IsDragInProgress;
            }
            else // drag from ListView1, drop onto ListView2
            {
                // A drop reported from any list other than the value list takes the dragged option
                // out of the value list's items.
                var source = ValueListView.ItemsSource as ObservableCollection<UICustomFieldListValueItem>;
                source.Remove(dataItem);
            }
        }


        /// <summary>
        /// Sets Back/Next visibility and the step title for the selected tab. The event arguments
        /// are not read, which lets the IsNewCustomField setter call this method directly with
        /// null.
        /// </summary>
        private void CustomFieldDetailsTypeTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            
            TabItem selectedTabPage = CustomFieldDetailsTypeTabControl.SelectedItem as TabItem;

            // Returns early when there is no selected tab or the buttons do not exist yet, as can
            // happen while the control is still initializing.
            if (selectedTabPage == null || BackButton == null || NextButton == null)
                return;

            if (selectedTabPage == PropertiesTabPage)
            {
                BackButton.Visibility = Visibility.Collapsed;
                // Next appears only in the new-field wizard, where the step title also shows step
                // 1 of 2 for Exchange fields and step 1 of 3 for others.
                NextButton.Visibility = isNewCustomField ? Visibility.Visible : Visibility.Collapsed;

                if (isNewCustomField)
                    StepTitleTextBlock.Text = string.Format(Properties.Resources.CFDV_StepTitle,
                                                            1, isExchangeCFType ? 2 : 3,
                                                            Properties.Resources.CFDV_PropertiesStepName);
            }
            else if (selectedTabPage == ValuesTabPage)
            {
                BackButton.Visibility = isNewCustomField ? Visibility.Visible : Visibility.Collapsed;
                // Exchange fields end at the values step because they have no permissions tab, so
                // Next is hidden there.
                NextButton.Visibility = isNewCustomField && !isExchangeCFType ? Visibility.Visible : Visibility.Collapsed;
                if (isNewCustomField)
                    StepTitleTextBlock.Text = string.Format(Properties.Resources.CFDV_StepTitle, 2,
                                                            isExchangeCFType ? 2 : 3, Properties.Resources.CFDV_ValuesStepName);
            }
            else if (selectedTabPage == PermissionsTabPage)
            {
                BackButton.Visibility = isNewCustomField ? Visibility.Visible : Visibility.Collapsed;

                // Permissions is always the last step, so Next is never shown on it.
                NextButton.Visibility = Visibility.Collapsed;

                if (isNewCustomField)
                    StepTitleTextBlock.Text = string.Format(Properties.Resources.CFDV_StepTitle,
                                                            3, isExchangeCFType ? 2 : 3,
                                                            Properties.Resources.CFDV_PermissionsStepName);
            }
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// Binds a field to the form. The field is set to null before ClearSelections so that
        /// change handlers run while the form is reset, such as the date editor's, find no field to
        /// write into and leave the previous field's values alone.
        /// </summary>
        public UICustomFieldItem CurrentCustomField
        {
            set
            {
                currentCustomField = null;
                ClearSelections();
                currentCustomField = value;
                RemoveOptionButton.IsEnabled = false;
                DataContext = currentCustomField;
                if (currentCustomField != null)
                {
                    
                    // The field type decides whether the permissions tab exists. It is reinserted
                    // at index 2, after the properties and values tabs.
                    isExchangeCFType = currentCustomField.FieldType == CustomFieldType.Exchange;

                    if (isExchangeCFType)
                    {
                        if (CustomFieldDetailsTypeTabControl.Items.Contains(PermissionsTabPage))
                            CustomFieldDetailsTypeTabControl.Items.Remove(PermissionsTabPage);
                    }
                    else
                    {
                        if (!CustomFieldDetailsTypeTabControl.Items.Contains(PermissionsTabPage))
                            CustomFieldDetailsTypeTabControl.Items.Insert(2, PermissionsTabPage);
                    }


                    // The default-value editors are switched to match the field's data type.
                    UpdateControlsByDataType(currentCustomField.DataType);
                    if (currentCustomField.DataType == DataTypes.DATE)
                    {
                        // A stored date default is shown only for the ActualDate default type. If
                        // it cannot be parsed, the editor keeps the null set by ClearSelections.
                        if (!string.IsNullOrEmpty(currentCustomField.DefaultValue) &&
                            currentCustomField.DefaultValueDateType == CustomFieldDefaultValueDateType.ActualDate)
                        {
                            DateTime dt;
                            if (DateTime.TryParse(currentCustomField.DefaultValue, out dt))
                            {
                                DefaultDateActualDateValue.EditValue = dt;
                            }
                        }
                        else
                        {
                            DefaultDateActualDateValue.EditValue = null;
                        }
                        // The date editor is read-only when the field does not allow changes.
                        DefaultDateActualDateValue.Enabled = currentCustomField.IsChangesAllowed;

                    }
                }
            }
        }

        /// <summary>
        /// Resets the default-value inputs and the select-all box before a new field is shown.
        /// </summary>
        private void ClearSelections()
        {
            CreateDateTimeRadioButton.IsChecked = null;
            CreateDateTimePlusOneRadioButton.IsChecked = null;
            ActualDateTimeRadioButton.IsChecked = null;
            DefaultValueNumberBox.Text = string.Empty; 
            DefaultValueTextBox.Text = string.Empty;
            DefaultDateActualDateValue.EditValue = null;
            SelectAllCheckBox.IsChecked = false;
        }

        /// <summary>
        /// Starts the wizard for a new field (first tab, only that tab enabled, type selectable,
        /// step numbers shown) or opens every tab with the type locked for an existing field.
        /// </summary>
        public bool IsNewCustomField
        {
            set
            {
                isNewCustomField = value;
                
               if (isNewCustomField)
                {
                    CustomFieldDetailsTypeTabControl.SelectedIndex = 0;
                    PropertiesTabPage.IsEnabled = true;
                    ValuesTabPage.IsEnabled = false;
                    PermissionsTabPage.IsEnabled = false;
                    CFTypeCombo.IsEnabled = true;
                    PropertiesStepNoTextBlock.Visibility = Visibility.Visible;
                    ValuesStepNoTextBlock.Visibility = Visibility.Visible;
                    PermissionsStepNoTextBlock.Visibility = Visibility.Visible;
                    StepTitleTextBlock.Visibility = Visibility.Visible;
                }
                else // For existing custom fields every tab can be edited
                {
                    CFTypeCombo.IsEnabled = false;
                    PropertiesTabPage.IsEnabled = true;
                    ValuesTabPage.IsEnabled = true;
                    PermissionsTabPage.IsEnabled = true;
                    PropertiesStepNoTextBlock.Visibility = Visibility.Collapsed;
                    ValuesStepNoTextBlock.Visibility = Visibility.Collapsed;
                    PermissionsStepNoTextBlock.Visibility = Visibility.Collapsed;
                            StepTitleTextBlock.Visibility = Visibility.Collapsed;
            
                }

                // Called directly because assigning SelectedIndex 0 raises no SelectionChanged
                // when the first tab is already selected, and the buttons and title still need
                // updating for the new mode.
                CustomFieldDetailsTypeTabControl_SelectionChanged(this, null);
            }
        }





        public bool ShowSaveOptions
        {
            set { SaveButton.IsEnabled = value; }
        }




        /// <summary>
        /// Resets the permissions-error layout to normal, then selects the starting tab by its
        /// position among the tabs currently present.
        /// </summary>
        public InitialViewTypes InitialView
        {
            set
            {
                PermissionsErrorGrid.Visibility = Visibility.Collapsed;
                PermissionsListView.Visibility = Visibility.Visible;
                PermissionInfoMessagePanel.Visibility = Visibility.Visible;
                SaveButton.Visibility = Visibility.Visible;
                CancelButtonTextBlock.Text = Properties.Resources.CFDV_Cancel;
                // Clearing the selection first makes the assignment below a real change, so
                // SelectionChanged always runs and updates the buttons.
                CustomFieldDetailsTypeTabControl.SelectedIndex = -1;
                switch (value)
                {
                    case InitialViewTypes.Properties:
                        CustomFieldDetailsTypeTabControl.SelectedIndex = 0;
                        break;
                    case InitialViewTypes.Values:
                        CustomFieldDetailsTypeTabControl.SelectedIndex = 1;
                        break;
                    case InitialViewTypes.Permissions:
                        CustomFieldDetailsTypeTabControl.SelectedIndex = 2;
                        break;
                    case InitialViewTypes.InvalidPermissions:
                        CustomFieldDetailsTypeTabControl.SelectedIndex = 0;
                        break;
                    // The error view opens on the first tab, shows the error text instead of the
                    // permissions list, hides Save, and renames Cancel to OK.
                    case InitialViewTypes.PermissionsError:
                        CustomFieldDetailsTypeTabControl.SelectedIndex = 0;
                        PermissionsErrorGrid.Visibility = Visibility.Visible;
                        PermissionsListView.Visibility = Visibility.Collapsed;
                        PermissionInfoMessagePanel.Visibility = Visibility.Collapsed;
                        SaveButton.Visibility = Visibility.Collapsed;
                        CancelButtonTextBlock.Text = Properties.Resources.CFDV_OK;
                        break;
                }
            }
        }

        /// <summary>
        /// Hides or restores the properties and values tabs. Restoring inserts Properties at 0 and
        /// then Values at 1, so a permissions tab that is present ends up third.
        /// </summary>
        public bool ShowPermissionsOnly
        {
            set
            {
                showPermissionsOnly = value;
                if (showPermissionsOnly)
                {
                    if (CustomFieldDetailsTypeTabControl.Items.Contains(PropertiesTabPage))
                        CustomFieldDetailsTypeTabControl.Items.Remove(PropertiesTabPage);
                    if (CustomFieldDetailsTypeTabControl.Items.Contains(ValuesTabPage))
                        CustomFieldDetailsTypeTabControl.Items.Remove(ValuesTabPage);
                } 
                else
                {
                    if (!CustomFieldDetailsTypeTabControl.Items.Contains(PropertiesTabPage))
                        CustomFieldDetailsTypeTabControl.Items.Insert(0, PropertiesTabPage);
                    if (!CustomFieldDetailsTypeTabControl.Items.Contains(ValuesTabPage))
                        CustomFieldDetailsTypeTabControl.Items.Insert(1, ValuesTabPage);
                }
            }
        }

        public ICollection<UICustomFieldPermission> CustomFieldPermissions
        {
            set
            {
                // The list view gets a new ObservableCollection that holds the same permission
                // objects as the passed collection.
                PermissionsListView.ItemsSource = value == null
                                                       ? null
                                                       : new ObservableCollection<UICustomFieldPermission>(value);
            }
        }

        /// <summary>
        /// Stores the host's option collection and shows a copy of it. Select-all is enabled only
        /// if at least one non-null option is editable, and a null collection clears the list and
        /// leaves select-all disabled.
        /// </summary>
        public ICollection<UICustomFieldListValueItem> CustomFieldValues
        {
            set
            {
                customFieldValues = value;
                SelectAllCheckBox.IsEnabled = false;
                if (customFieldValues != null)
                {
                    foreach (var customFieldValue in customFieldValues)
                    {
                        if (customFieldValue != null && customFieldValue.IsEditable)
                        {
                            SelectAllCheckBox.IsEnabled = true;
                            break;
                        }
                    }
                }
                ValueListView.ItemsSource = value == null
                                                 ? null
                                                 : new ObservableCollection<UICustomFieldListValueItem>(value);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// A type change in the combo switches the default editors and clears any typed default,
        /// since it may not suit the new type.
        /// </summary>
        private void CFTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CFTypeCombo.SelectedValue == null)
                return;
            // The cast expects SelectedValue to hold a DataTypes value, like the Tag set on each
            // combo item.
            var selectedDataType = (DataTypes)CFTypeCombo.SelectedValue;
            UpdateControlsByDataType(selectedDataType);
            DefaultValueTextBox.Text = "";
            DefaultValueNumberBox.Text = "";
        }

        /// <summary>
        /// Shows exactly one default-value editor for NUMBER, STRING and DATE; LIST shows the
        /// option list and hides the default label; any other type leaves the visibility as it was.
        /// </summary>
        private void UpdateControlsByDataType(DataTypes cfDatatype)
        {
            switch (cfDatatype)
            {
                case DataTypes.NUMBER:
                    DefaultValueTextBox.Visibility = Visibility.Collapsed;
                    DefaultValueNumberBox.Visibility = Visibility.Visible;
                    ValueListStackPanel.Visibility = Visibility.Collapsed;
                    DateValuePanel.Visibility = Visibility.Collapsed;
                    DefaultValueLabel.Visibility = Visibility.Visible;
                    DefaultValueLabel.Content = Properties.Resources.CFDV_DefaultValue;
                    break;

                case DataTypes.STRING:
                    DefaultValueTextBox.Visibility = Visibility.Visible;
                    DefaultValueNumberBox.Visibility = Visibility.Collapsed;
                    ValueListStackPanel.Visibility = Visibility.Collapsed;
                    DateValuePanel.Visibility = Visibility.Collapsed;
                    DefaultValueLabel.Visibility = Visibility.Visible;
                    DefaultValueLabel.Content = Properties.Resources.CFDV_DefaultValue;
                    break;

                case DataTypes.DATE:
                    DefaultValueTextBox.Visibility = Visibility.Collapsed;
                    DefaultValueNumberBox.Visibility = Visibility.Collapsed;
                    ValueListStackPanel.Visibility = Visibility.Collapsed;
                    DateValuePanel.Visibility = Visibility.Visible;
                    DefaultValueLabel.Visibility = Visibility.Visible;
                    DefaultValueLabel.Content = Properties.Resources.CFDV_DefaultDate;
                    break;

                case DataTypes.LIST:
                    DefaultValueTextBox.Visibility = Visibility.Collapsed;
                    DefaultValueNumberBox.Visibility = Visibility.Collapsed;
                    ValueListStackPanel.Visibility = Visibility.Visible;
                    DateValuePanel.Visibility = Visibility.Collapsed;
                    DefaultValueLabel.Visibility = Visibility.Collapsed;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Moves one step back and enables only the tab now selected, so clicking a tab header
        /// cannot skip steps.
        /// </summary>
        private void BackButton_Click(object sender, RoutedEventArgs e)
        {

            CustomFieldDetailsTypeTabControl.SelectedIndex--;
            if (CustomFieldDetailsTypeTabControl.SelectedItem == PropertiesTabPage)
            {
                PropertiesTabPage.IsEnabled = true;
                ValuesTabPage.IsEnabled = false;
                PermissionsTabPage.IsEnabled = false;
            }
            else if (CustomFieldDetailsTypeTabControl.SelectedItem == ValuesTabPage)
            {
                PropertiesTabPage.IsEnabled = false;
                ValuesTabPage.IsEnabled = true;
                PermissionsTabPage.IsEnabled = false;
            }

        }

        /// <summary>
        /// Moves one step forward and enables only the tab now selected. On reaching the values tab
        /// the editors are switched again from the type chosen in the combo.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            CustomFieldDetailsTypeTabControl.SelectedIndex++;
            if (CustomFieldDetailsTypeTabControl.SelectedItem == ValuesTabPage)
            {
                var selectedDataType = (DataTypes)CFTypeCombo.SelectedValue;
                UpdateControlsByDataType(selectedDataType);
                PropertiesTabPage.IsEnabled = false;
                ValuesTabPage.IsEnabled = true;
                PermissionsTabPage.IsEnabled = false;

            }
            else if (CustomFieldDetailsTypeTabControl.SelectedItem == PermissionsTabPage)
            {

                PropertiesTabPage.IsEnabled = false;
                ValuesTabPage.IsEnabled = false;
                PermissionsTabPage.IsEnabled = true;
            }
        }

        /// <summary>
        /// The default and label boxes are written back to the bound field only when they were
        /// edited; each flag is cleared before its push, and SaveChanges is raised after both.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
        
            if (shouldTextValueBind)
            {
                shouldTextValueBind = false;
                bindTextFieldExplicit(DefaultValueTextBox);
            }

            if (shouldLabelBind)
            {
                shouldLabelBind = false;
                bindTextFieldExplicit(LabelTextBox);
            }


            if (SaveChanges != null)
                SaveChanges(this, EventArgs.Empty);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            
            // Clearing the pending-bind flags stops a later Save from pushing text entered before
            // the cancel.
            shouldLabelBind = shouldTextValueBind = false;
            if (CancelChanges != null)
                CancelChanges(this, EventArgs.Empty);
        }

        private void ActualDateTimeRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable; the date picker is shown only when the actual-date option is
            // explicitly checked.
            DateValueHost.Visibility = ActualDateTimeRadioButton.IsChecked != null && ActualDateTimeRadioButton.IsChecked.Value
                                              ? Visibility.Visible
                                              : Visibility.Collapsed;
        }

        /// <summary>
        /// The chosen date is written to the field as text. A cleared editor gives an empty string,
        /// because Convert.ToString returns string.Empty for null.
        /// </summary>
        private void DefaultDateActualDateValue_EditValueChanged(object sender, EventArgs e)
        {
            if (currentCustomField != null && currentCustomField.DataType == DataTypes.DATE)
                currentCustomField.DefaultValue = Convert.ToString(DefaultDateActualDateValue.EditValue);
        }

        /// <summary>
        /// True when the text contains nothing outside 0-9, so "123" and "" pass and "-5", "1.5" or
        /// "1 2" fail.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            var regex = new Regex(@"[^0-9]+");
            return !regex.IsMatch(text);
        }

        /// <summary>
        /// Escape turns off label validation for the next text change; any other key turns it back
        /// on.
        /// </summary>
        private void LabelTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                shouldLabelValidate = false;
            }
            else
            {
                shouldLabelValidate = true;
            }
        }

        #region Option list checkbox events

        // Event to select all objects which are associated with options.
        // This have require to push CheckAllItems() method of current class
        // so that selected all checkbox associated with Options should be checked.
        // isUpdating is a flag to avoid re-entering while the checkboxes are being updated.

        private void SelectAll_UnChecked(object sender, RoutedEventArgs e)
        {
            // While isUpdating is set, changes made by CheckAllItems are ignored here.
            if (isUpdating) // if there is updation going on then it should not be in loop.
                return;

            isUpdating = true;
            CheckAllItems(false);
            isUpdating = false;
        }

        private void SelectAll_Checked(object sender, RoutedEventArgs e)
        {
            if (isUpdating) // if there is updation going on then it should not be in loop
                return;

            isUpdating = true;
            CheckAllItems(true);
            isUpdating = false;
        }

        /// <summary>
        /// Returns a snapshot array of the selected options, or null when none are selected, so the
        /// remove request carries null rather than an empty collection.
        /// </summary>
        private ICollection<UICustomFieldListValueItem> GetSelectedOptions()
        {
            var selectedItems = customFieldValues.Where(item => item.Selected);
            if (selectedItems == null || selectedItems.Count() <= 0)
                return null;

            return selectedItems.ToArray();
        }
        #endregion

        #region Option based events

        // Event to call parent window from where we need to execute events.
        // This will push call to parent window where we can push that on/off event
        // So call is done to parent window.

        private void AddOptionButton_Click(object sender, RoutedEventArgs e)
        {
           
            RequestProcessCustomFieldOptionAction(CustomFieldOptionActions.AddOption, null, null);
        }

        private void RemoveOptionButton_Click(object sender, RoutedEventArgs e)
        {
            // Removal is requested with the current selection, and select-all is cleared
            // afterwards.
            RequestProcessCustomFieldOptionAction(CustomFieldOptionActions.RemoveOption, null, GetSelectedOptions());
            SelectAllCheckBox.IsChecked = false;
        }

        private void ImportOptionsButton_Click(object sender, RoutedEventArgs e)
        {
            string selectedFullPath = string.Empty;

            try
            {
                // The dialog starts on the desktop and is set not to require an existing file, an
                // existing path or a valid name, so any typed name is accepted.
                var ofd = new System.Windows.Forms.OpenFileDialog();

                ofd.Reset();
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                ofd.CheckFileExists = false;
                ofd.CheckPathExists = false;
                ofd.ValidateNames = false;

                var result = ofd.ShowDialog();
                // A cancelled dialog ends the import with no request to the host.
                if (result != System.Windows.Forms.DialogResult.OK)
                    return;
                selectedFullPath = CommonUtilities.GetFullPathIO(ofd.FileName);
            }
            catch (Exception ex)
            {
                // A failure while opening the dialog or resolving the path is passed to the shared
                // exception handler, reported to the user, and ends the import.
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Properties.Resources.ABV_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // Only a non-empty path is passed to the host for import.
            if (!string.IsNullOrEmpty(selectedFullPath))
            {
                RequestProcessCustomFieldOptionAction(CustomFieldOptionActions.ImportFromFile, selectedFullPath, null);
            }
        }

        /// <summary>
        /// Sends the action, optional file path and selected options to the host in one argument
        /// object; nothing happens when no handler is attached.
        /// </summary>
        private void RequestProcessCustomFieldOptionAction(CustomFieldOptionActions currentOptionAction, string optionFilePath,
                                                           ICollection<UICustomFieldListValueItem> selectedOptions)
        {
            if (ProcessCustomFieldOptionAction != null)
                ProcessCustomFieldOptionAction(this, new CustomFieldOptionArgs(currentOptionAction, optionFilePath, selectedOptions));
        }

        #endregion

        #endregion

        #endregion

        #region Map New Name Modification in to Custom Field Editor

        /// <summary>
        /// Function refreshes the data for whole view.
        /// </summary>
        public void RefreshData()
        {
         
            // Check permission view reference.
            if (PermissionsListView.Items != null)
                PermissionsListView.Items.Refresh();

            // Refresh the data in field options view.
            if (ValueListView.Items != null)
                ValueListView.Items.Refresh();
        }

        /// <summary>
        /// Checked all checkboxes which are associated with options items.
        /// </summary>
        /// <param name="IsChecked">The selection state given to every editable option.</param>
        private void CheckAllItems(bool IsChecked)
        {
            // Sets Selected on every editable option, leaving locked ones unchanged. Remove is
            // enabled only when at least one option is editable and the call is checking, so if
            // every option is locked it stays disabled even when checking.
            bool isEnabled = false;
            if (ValueListView.Items != null)
            {
                // loop through all elements b.t. for all refreshed view.
                // so that programmatically select/ deselect operation should be 
                // reflected.

                foreach (var item in ValueListView.Items)
                {
                    var customField = item as UICustomFieldListValueItem;
                    if (customField != null && customField.IsEditable)
                    {
                        customField.Selected = IsChecked;
                        isEnabled = true;
                    }
                }

            }

            // change associated remove button to disable remove button.
            RemoveOptionButton.IsEnabled = isEnabled && IsChecked;
        }

        // Event refers to each checkbox of listviewitem.
        private void SelectCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Guarded so that changing the select-all box below, whose handler also checks
            // isUpdating, does not uncheck all options again.
            if (isUpdating)
                return;
            isUpdating = true;

            // Select-all is checked only when every item is a selected option; one null or
            // unselected item, editable or not, leaves it unchecked.
            RemoveOptionButton.IsEnabled = true;
            var allSeleceted = true;
            foreach (var item in ValueListView.Items)
            {
                var customField = item as UICustomFieldListValueItem;
                if (customField == null || customField.Selected == false)
                {
                    SelectAllCheckBox.IsChecked = false;
                    allSeleceted = false;
                    break;
                }
            }
            if (allSeleceted)
                SelectAllCheckBox.IsChecked = true;
            isUpdating = false;
        }

        // Event refers to each checkbox of listviewitem.
        private void SelectCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {

            // Any unchecked option clears select-all. Remove stays enabled while at least one
            // option is still selected; despite its name, allUnSeleceted is true in that case.
            if (isUpdating)
                return;
            isUpdating = true;
            SelectAllCheckBox.IsChecked = false;
            var allUnSeleceted = false;
            foreach (var item in ValueListView.Items)
            {
                var customField = item as UICustomFieldListValueItem;
                if (customField != null && customField.Selected == true)
                {
                    allUnSeleceted = true;
                    break;
                }
            }
            RemoveOptionButton.IsEnabled = allUnSeleceted;
            isUpdating = false;
        }

        /// <summary>
        /// Pasting into the number box is allowed only for string data made entirely of digits; any
        /// other data is cancelled.
        /// </summary>
        private void TextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));
                if (!IsTextAllowed(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        private void DefaultValueNumberBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Typed text with any non-digit, such as "-" or ".", is marked handled and never
            // reaches the box.
            e.Handled = !IsTextAllowed(e.Text);
        }

        /// <summary>
        /// Validates the whole label on each change and undoes the first change if it adds text
        /// that fails. Pasting "ab" at offset 3 of "xyz" gives "xyzab", so Remove(3,2) restores
        /// "xyz" with the caret at 3.
        /// </summary>
        private void LabelTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (shouldLabelValidate)
            {
                shouldLabelBind = true;
                string str = LabelTextBox.Text;

                // A failed check also shows its tooltip. Deletions are not rolled back, so
                // emptying the box leaves it empty with the "label required" tooltip.
                e.Handled = !validateLabelText(str);

                // Roll back the operation if it's not valid
                if (e.Changes != null && e.Handled)
                {
                    foreach (TextChange change in e.Changes)
                    {
                        if (change.AddedLength > 0)
                        {
                            // Validation is turned off before the text is rewritten, so the
                            // TextChanged raised by that rewrite does not validate or roll back
                            // again.
                            shouldLabelValidate = false;
                            LabelTextBox.Text = LabelTextBox.Text.Remove(change.Offset, change.AddedLength);
                            LabelTextBox.CaretIndex = change.Offset;
                        }
                        break;
                    }
                }
            }
            // Validation is re-armed even when this change was skipped because of Escape or a
            // rollback.
            shouldLabelValidate = true;

            // Save and Next depend only on the label not being blank; "   " passes validation but
            // still disables them.
            bool enableButtons = !LabelTextBox.Text.Trim().Equals(string.Empty);
            setSaveNextButtons(enableButtons) ;
        }

        /// <summary>
        /// Tests in order: empty, forbidden characters or substring, then maximum length, and shows
        /// the tooltip of the first failure only. A valid label hides any tooltip.
        /// </summary>
        private bool validateLabelText(string input)
        {
            bool retVal = true;
            if (string.IsNullOrEmpty(input))
            {
                ShowToolTip(ILResources.CF_LabelRequired, Properties.Resources.DALVIRIA,
                            LabelTextBox);
                retVal = false;
            }
            else if (input.IndexOfAny(CustomFieldLabelValidation.NotAllowedChars) >= 0 ||
                     input.IndexOf(CustomFieldLabelValidation.NotAllowedStr) >= 0)
            {
                ShowToolTip(ILResources.CF_LabelInvalidChars, Properties.Resources.DALVIRIA,
                            LabelTextBox);
                retVal = false;
            }
            else if (input.Length > CustomFieldLabelValidation.Length)
            {
                ShowToolTip(ILResources.CF_LabelMaxLength, Properties.Resources.DALVIRIA,
                            LabelTextBox);
                retVal = false;
            }
            else
            {
                HideToolTip();
            }
            return retVal;
        }

        /// <summary>
        /// Writes the box's current text to the source of its Text binding.
        /// </summary>
        private void bindTextFieldExplicit(TextBox tb)
        {
            tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// Save and Next are always enabled or disabled together.
        /// </summary>
        private void setSaveNextButtons(bool value)
        {
            NextButton.IsEnabled = SaveButton.IsEnabled = value;
        }

        /// <summary>
        /// Only warns when typing would go over the label limit and does not block input; with a
        /// limit of 10, 9 characters plus 2 typed gives 11 and shows the tooltip. MaxLength, set in
        /// InitResources, already caps the box.
        /// </summary>
        private void LabelTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (shouldLabelValidate)
            {
                if (LabelTextBox.Text.Length + e.Text.Length > CustomFieldLabelValidation.Length)
                    ShowToolTip(ILResources.CF_LabelMaxLength, Properties.Resources.DALVIRIA,
                                LabelTextBox);
            }
        }

        /// <summary>
        /// Builds a DevExpress SuperToolTip with an error-icon title and the message, and shows it
        /// under the text box using a single reused controller. Nothing is shown when the box is
        /// null.
        /// </summary>
        private void ShowToolTip(string message, string title, TextBox textBox)
        {
            if (textBox == null)
                return;

            // Create title
            var titleItem = new ToolTipTitleItem();
            titleItem.Text = title;

            // Create item
            var textItem = new ToolTipItem();
            textItem.Text = message;
            titleItem.Image = Properties.Resources.error;

            // Add it to ea controller
            var ea = new ToolTipControllerShowEventArgs();

            // Add our items for display
            var tip = new SuperToolTip();
            tip.Items.Add(titleItem);
            tip.Items.Add(textItem);
            ea.SuperTip = tip;
            ea.ToolTipType = ToolTipType.SuperTip;
            if (newNametoolTipController == null)
                newNametoolTipController = new ToolTipController();

            newNametoolTipController.ToolTipLocation = ToolTipLocation.Default;

            newNametoolTipController.CloseOnClick = DefaultBoolean.True;
            try
            {
                // The position is the box's top-left corner in screen coordinates, moved down 15
                // units and rounded to whole numbers. PointToScreen throws when the box is not
                // attached to a visible window, which is why this is wrapped in try/catch and
                // passed to the exception handler.
                var p = textBox.PointToScreen(new Point (0,0));

                // Keep this under the text box
                var p2 = new System.Drawing.Point(Convert.ToInt32(p.X), Convert.ToInt32(p.Y + 15));
                newNametoolTipController.ShowHint(ea, p2);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        private void HideToolTip()
        {
            if (newNametoolTipController != null)
            {
                newNametoolTipController.HideHint();
                // The controller is disposed and the field cleared, so the next ShowToolTip
                // creates a new one.
                newNametoolTipController.Dispose();
                newNametoolTipController = null;
            }
        }

        /// <summary>
        /// Any edit marks the default text for binding on Save. Buttons still depend only on the
        /// label.
        /// </summary>
        private void DefaultValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            shouldTextValueBind = true;
            bool enableButtons = !string.IsNullOrEmpty(LabelTextBox.Text.Trim());
            setSaveNextButtons(enableButtons);
        }

        private void CustomFieldPermissionTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Blocks typed option-value text that contains a forbidden character or either forbidden
        /// substring, and shows a tooltip on the source box. Only typed text is checked here, not
        /// pasted text.
        /// </summary>
        private void ListValueLabalTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The handler uses the event source, so events whose source is not a TextBox are
            // ignored.
            TextBox tb = e.Source as TextBox;
            if (tb == null)
                return;
            string str = e.Text;
            if (str.IndexOfAny(CustomFieldOptionaValueValidation.NotAllowedChars) >= 0 ||
                         str.IndexOf(CustomFieldOptionaValueValidation.NotAllowedStr) >= 0 ||
                         str.IndexOf(CustomFieldOptionaValueValidation.NotAllowedStr2) >= 0)
            {
                ShowToolTip(ILResources.GetString("CF_OptionValueInvalidChars"), Properties.Resources.DALVIRIA,
                        tb);
                e.Handled = true;
            }
        }

        #endregion

        
    }

    #endregion
}
