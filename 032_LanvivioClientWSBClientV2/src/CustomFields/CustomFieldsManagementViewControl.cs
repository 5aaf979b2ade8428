/*
 * Builds the custom field editor in code. It holds a choice of field kind, an optional pair of
 * combo boxes that pick a parent list field and one of its values, a grid of fields, published and
 * draft radio buttons, an import result line and the action buttons. The control keeps no rules of
 * its own: every user action becomes one of its events, and the listener answers by setting
 * properties such as CustomFieldsList, EnableSave, CollectionStatus or the visibility flags.
 * Choosing a parent field fills the value combo from that field's options before
 * CurrentParentCustomFieldChanged is raised, so listeners already find the new field's values
 * offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    /// <summary>
    /// The custom field list of the configure custom fields dialog: which kind of fields is
    /// shown, the fields themselves, the collection status and the buttons to add, edit, save
    /// and cancel. In the context of a list field's value the fields of that value are shown.
    /// </summary>
    public class CustomFieldsManagementViewControl : UserControl
    {
        /// <summary>
        /// Fixed order of the kinds in the first combo box; index 0, Document, is also the fallback
        /// of CurrentCustomFieldView.
        /// </summary>
        private static readonly CustomFieldType[] ViewTypes = { CustomFieldType.Document, CustomFieldType.Folder, CustomFieldType.Group, CustomFieldType.Exchange };

        private readonly ComboBox viewTypeCombo;
        private readonly DataGrid fieldsGrid;
        private readonly RadioButton publishedRadio;
        private readonly RadioButton draftRadio;
        private readonly StackPanel parentPanel;
        private readonly ComboBox parentFieldCombo;
        private readonly ComboBox parentValueCombo;
        private readonly Button newButton;
        private readonly Button propertiesButton;
        private readonly Button permissionsButton;
        private readonly Button saveButton;
        private readonly Button cancelButton;
        private readonly TextBlock importResultText;
        private ICollection<UICustomFieldItem> customFieldsList;
        /// <summary>
        /// Set from outside and read only when the import result is shown.
        /// </summary>
        private string importErrorFilePath;

        public event EventHandler<EventArgs> CustomViewFieldTypeChanged;
        public event EventHandler<EventArgs> NewCustomField;
        public event EventHandler<ChangePropertiesArgs> CustomFieldProperties;
        public event EventHandler<EventArgs> RefreshFocusedItemActions;
        public event EventHandler<EventArgs> SaveChanges;
        public event EventHandler<EventArgs> CancelChanges;
        public event EventHandler<EventArgs> CurrentParentCustomFieldChanged;
        public event EventHandler<EventArgs> CurrentParentCustomFieldValueChanged;

        public CustomFieldsManagementViewControl()
        {
            this.viewTypeCombo = new ComboBox();
            foreach (CustomFieldType viewType in ViewTypes)
            {
                this.viewTypeCombo.Items.Add(new ComboBoxItem { Content = ILResources.GetEnumString(viewType), Tag = viewType });
            }
            // The first kind is selected before the handler is attached, so building the control
            // raises no CustomViewFieldTypeChanged.
            this.viewTypeCombo.SelectedIndex = 0;
            this.viewTypeCombo.SelectionChanged += delegate { Raise(CustomViewFieldTypeChanged); };

            this.parentFieldCombo = new ComboBox();
            // The rows of the parent combo are field items, shown by their Label.
            this.parentFieldCombo.DisplayMemberPath = "Label";
            this.parentFieldCombo.SelectionChanged += OnParentFieldChanged;
            this.parentValueCombo = new ComboBox();
            this.parentValueCombo.SelectionChanged += delegate { Raise(CurrentParentCustomFieldValueChanged); };
            // Hidden until IsChildCustomFieldContext turns it on.
            this.parentPanel = new StackPanel { Orientation = Orientation.Horizontal, Visibility = Visibility.Collapsed };
            this.parentPanel.Children.Add(this.parentFieldCombo);
            this.parentPanel.Children.Add(this.parentValueCombo);

            this.fieldsGrid = new DataGrid();
            // The columns are declared by hand so that only these bindings show; the data type and
            // required columns are read-only.
            this.fieldsGrid.AutoGenerateColumns = false;
            // There is no empty new row; fields are added only through the New button and its
            // NewCustomField event.
            this.fieldsGrid.CanUserAddRows = false;
            this.fieldsGrid.Columns.Add(new DataGridTextColumn { Header = Properties.Resources.CFV_Order, Binding = new Binding("DisplayOrder") });
            this.fieldsGrid.Columns.Add(new DataGridTextColumn { Header = Properties.Resources.CFV_FieldName, Binding = new Binding("Label") });
            this.fieldsGrid.Columns.Add(new DataGridTextColumn { Header = Properties.Resources.CFV_DataType, Binding = new Binding("DataType"), IsReadOnly = true });
            this.fieldsGrid.Columns.Add(new DataGridTextColumn { Header = Properties.Resources.CFV_DefaultValue, Binding = new Binding("DefaultValue") });
            this.fieldsGrid.Columns.Add(new DataGridCheckBoxColumn { Header = Properties.Resources.CFV_Active, Binding = new Binding("Active") });
            this.fieldsGrid.Columns.Add(new DataGridTextColumn { Header = Properties.Resources.ACV_Required, Binding = new Binding("RequiredString"), IsReadOnly = true });
            // Any change of the selection asks the listener to recompute the actions of the
            // focused field.
            this.fieldsGrid.SelectionChanged += delegate { Raise(RefreshFocusedItemActions); };

            // Both buttons share one group, so checking one unchecks the other. Neither is checked
            // at start, so CollectionStatus begins as null.
            this.publishedRadio = new RadioButton { Content = Properties.Resources.CFV_Published, GroupName = "CollectionStatus" };
            this.draftRadio = new RadioButton { Content = Properties.Resources.CFV_Draft, GroupName = "CollectionStatus" };
            StackPanel statusPanel = new StackPanel { Orientation = Orientation.Horizontal };
            statusPanel.Children.Add(new TextBlock { Text = Properties.Resources.CFV_CollectionStatus });
            statusPanel.Children.Add(this.publishedRadio);
            statusPanel.Children.Add(this.draftRadio);

            this.newButton = MakeButton(ILResources.GetEnumString(Common.Action.New), delegate { Raise(NewCustomField); });
            // Properties and Permissions raise the same event and differ only in the mode carried
            // by ChangePropertiesArgs.
            this.propertiesButton = MakeButton(ILResources.GetEnumString(CustomFieldPropertiesMode.Properties), delegate { RaiseProperties(CustomFieldPropertiesMode.Properties); });
            this.permissionsButton = MakeButton(ILResources.GetEnumString(CustomFieldPropertiesMode.Permissions), delegate { RaiseProperties(CustomFieldPropertiesMode.Permissions); });
            this.saveButton = MakeButton(Properties.Resources.CFV_Save, delegate { Raise(SaveChanges); });
            this.cancelButton = MakeButton(Properties.Resources.CFV_Cancel, delegate { Raise(CancelChanges); });
            StackPanel buttonPanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttonPanel.Children.Add(this.newButton);
            buttonPanel.Children.Add(this.propertiesButton);
            buttonPanel.Children.Add(this.permissionsButton);
            buttonPanel.Children.Add(this.saveButton);
            buttonPanel.Children.Add(this.cancelButton);

            this.importResultText = new TextBlock { Visibility = Visibility.Collapsed };

            // A DockPanel places docked children in the order they are added, each taking an edge
            // of the space left, and the undocked grid added last fills what remains. So the
            // buttons sit at the very bottom, the status row above them and the import text above
            // that.
            DockPanel layout = new DockPanel();
            AddDocked(layout, this.viewTypeCombo, Dock.Top);
            AddDocked(layout, this.parentPanel, Dock.Top);
            AddDocked(layout, buttonPanel, Dock.Bottom);
            AddDocked(layout, statusPanel, Dock.Bottom);
            AddDocked(layout, this.importResultText, Dock.Bottom);
            layout.Children.Add(this.fieldsGrid);
            this.Content = layout;
        }

        /// <summary>
        /// The fields shown in the list.
        /// </summary>
        public ICollection<UICustomFieldItem> CustomFieldsList
        {
            set
            {
                this.customFieldsList = value;
                // The grid shows the given collection itself, while the parent combo below gets a
                // filtered copy.
                this.fieldsGrid.ItemsSource = value;
                // In the list value context the list fields of the same kind can be parents.
                object selectedParent = this.parentFieldCombo.SelectedItem;
                // ToList makes a snapshot, so fields added to the collection later appear as
                // parents only after the list is set again; a null list empties the combo.
                this.parentFieldCombo.ItemsSource = value != null ? value.Where(item => item.DataType == DataTypes.LIST).ToList() : null;
                // The earlier parent is chosen again, so reloading the list keeps the user's
                // parent while it is still among the list fields.
                this.parentFieldCombo.SelectedItem = selectedParent;
            }
        }

        public CustomFieldType CurrentCustomFieldView
        {
            get
            {
                ComboBoxItem item = this.viewTypeCombo.SelectedItem as ComboBoxItem;
                // Tag holds the CustomFieldType put there in the constructor; with nothing
                // selected, Document is returned.
                return item != null ? (CustomFieldType)item.Tag : ViewTypes[0];
            }
        }

        public bool EnableSave
        {
            set { this.saveButton.IsEnabled = value; }
        }

        public CustomFieldStatus? CollectionStatus
        {
            get
            {
                // IsChecked is a nullable bool, so comparing with true treats unchecked and
                // undetermined alike.
                if (this.publishedRadio.IsChecked == true)
                {
                    return CustomFieldStatus.Publish;
                }
                if (this.draftRadio.IsChecked == true)
                {
                    return CustomFieldStatus.Draft;
                }
                // Neither button is checked, as after construction.
                return null;
            }
            set
            {
                // Setting null unchecks both; for example, Draft gives published false and draft
                // true.
                this.publishedRadio.IsChecked = value == CustomFieldStatus.Publish;
                this.draftRadio.IsChecked = value == CustomFieldStatus.Draft;
            }
        }

        public bool DisableCollectionStatusEdit
        {
            set
            {
                // True locks both buttons and false unlocks them.
                this.publishedRadio.IsEnabled = !value;
                this.draftRadio.IsEnabled = !value;
            }
        }

        public UICustomFieldItem[] SelectedCustomFields
        {
            // OfType drops rows of any other type; with nothing selected the result is an empty
            // array, not null.
            get { return this.fieldsGrid.SelectedItems.OfType<UICustomFieldItem>().ToArray(); }
        }

        public UICustomFieldItem FocusedCustomField
        {
            // With several rows selected, this is the grid's SelectedItem, a single row, not the
            // whole selection.
            get { return this.fieldsGrid.SelectedItem as UICustomFieldItem; }
        }

        public UICustomFieldItem CurrentParentCustomField
        {
            get { return this.parentFieldCombo.SelectedItem as UICustomFieldItem; }
        }

        public string CurrentParentCustomFieldValue
        {
            // Null when no value is chosen or the chosen option is not a string.
            get { return this.parentValueCombo.SelectedItem as string; }
        }

        /// <summary>
        /// Shows the choice of the parent list field and its value whose fields are edited.
        /// </summary>
        public bool IsChildCustomFieldContext
        {
            set { this.parentPanel.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Shows the choice of the parent field's value.
        /// </summary>
        public bool ShowListValueTypeSelectons
        {
            // Acts only inside the parent panel, which itself shows only while
            // IsChildCustomFieldContext is true.
            set { this.parentValueCombo.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// File with the errors of the last import, offered in the import result.
        /// </summary>
        public string ImportErrorFilePath
        {
            // Must be set before ShowFinishImportPopup for the path to be shown.
            set { this.importErrorFilePath = value; }
        }

        /// <summary>
        /// Clears the selections before the dialog is shown again.
        /// </summary>
        public void ResetItems()
        {
            this.fieldsGrid.UnselectAll();
            // Clearing the parent runs OnParentFieldChanged when a parent was selected, which
            // raises CurrentParentCustomFieldChanged. The value list is cleared again below for
            // the case where nothing was selected. The view kind, the collection status and the
            // fields themselves are kept.
            this.parentFieldCombo.SelectedItem = null;
            this.parentValueCombo.ItemsSource = null;
            this.importResultText.Visibility = Visibility.Collapsed;
        }

        public void RefreshData()
        {
            // Re-reads the rows from their source, for changes to the items that the grid was not
            // told about.
            this.fieldsGrid.Items.Refresh();
        }

        /// <summary>
        /// Enables the buttons by the actions allowed for the exchange, or, when focusedItemActions
        /// is set, for the focused field.
        /// </summary>
        public void SetAvailableActions(ICollection<AvailableActions> availableActions, bool focusedItemActions)
        {
            // A null or empty collection gives false, which disables the buttons this call
            // touches.
            bool canDefineFields = availableActions != null && availableActions.Contains(AvailableActions.DefineCustomFields);
            // Full button state needs two calls: one without focusedItemActions for New, and one
            // with it for Properties and Permissions. Each call leaves the other buttons as they
            // were, and Save is governed only by EnableSave.
            if (focusedItemActions)
            {
                // Example: DefineCustomFields allowed but no focused row leaves Properties and
                // Permissions disabled.
                this.propertiesButton.IsEnabled = canDefineFields && this.FocusedCustomField != null;
                this.permissionsButton.IsEnabled = canDefineFields && this.FocusedCustomField != null;
            }
            else
            {
                this.newButton.IsEnabled = canDefineFields;
            }
        }

        public void ShowFinishImportPopup(bool hasError)
        {
            // The error file path is shown only when there were errors and a path is known; an
            // import with errors but no path shows the finish text.
            this.importResultText.Text = hasError && !string.IsNullOrEmpty(this.importErrorFilePath)
                ? this.importErrorFilePath
                : Properties.Resources.ICFC_Finish;
            this.importResultText.Visibility = Visibility.Visible;
        }

        private void OnParentFieldChanged(object sender, SelectionChangedEventArgs e)
        {
            UICustomFieldItem parent = this.parentFieldCombo.SelectedItem as UICustomFieldItem;
            // The values offered are the parent's options; with no parent the value combo is
            // emptied.
            this.parentValueCombo.ItemsSource = parent != null ? parent.OptionsString : null;
            Raise(CurrentParentCustomFieldChanged);
        }

        private void RaiseProperties(CustomFieldPropertiesMode mode)
        {
            // The mode tells the listener whether properties or permissions were asked for.
            if (CustomFieldProperties != null)
            {
                CustomFieldProperties(this, new ChangePropertiesArgs(mode));
            }
        }

        private void Raise(EventHandler<EventArgs> handler)
        {
            // Events with no subscriber are skipped.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private static Button MakeButton(string caption, RoutedEventHandler click)
        {
            // Every button gets the same margin and minimum width, plus the given click handler.
            Button button = new Button { Content = caption, Margin = new Thickness(4), MinWidth = 75 };
            button.Click += click;
            return button;
        }

        private static void AddDocked(DockPanel panel, UIElement element, Dock dock)
        {
            // Dock is an attached property, so it is set on the element itself before the element
            // joins the panel.
            DockPanel.SetDock(element, dock);
            panel.Children.Add(element);
        }
    }
}
