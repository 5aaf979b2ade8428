/*
 * A user control for matching template fields to header names. A grid shows TemplateFieldUIObject
 * rows, and each row's HeaderColumn cell is picked from a combo that lists the header strings. A
 * separate combo picks one header as the unique identifier. The Data and HeaderData setters swap
 * the backing lists, and PopulateComboBoxValues rebuilds both combos from headerList. The Load
 * handler hooks ListChanged only on the lists present at that moment and binds the grid. Lists
 * assigned later are rebound but not hooked.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class MatchFieldsControl : XtraUserControl
    {
        #region Private Variables
        /// <summary>
        /// Rows for the grid; the Data setter may replace this instance, and only the instance held
        /// at Load gets the ListChanged handler.
        /// </summary>
        BindingList<TemplateFieldUIObject> fieldList = new BindingList<TemplateFieldUIObject>();
        /// <summary>
        /// Header strings that feed both combos; HeaderData may replace this instance, with the
        /// same Load-time subscription rule as fieldList.
        /// </summary>
        BindingList<string> headerList = new BindingList<string>();
        #endregion

        #region Public Events
        /// <summary>
        /// Raised on every selection change of the unique identifier combo, with the property name
        /// "UniqueExcelHeader".
        /// </summary>
        public event PropertyChangedEventHandler UniqueIdentifierChanged;
        #endregion

        #region Public Constructors
        public MatchFieldsControl()
        {
            InitializeComponent();
            fieldsControlLayout.AllowCustomizationMenu = false;
            // Replaces the designer's title text with the resource string.
            titleLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.MFV_Title;
            fieldsGridView.OptionsMenu.EnableColumnMenu = false;
        }
        #endregion

        #region Public Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<TemplateFieldUIObject> Data
        {
            get
            {
                return fieldList;
            }
            set
            {
                // Reference comparison, so assigning the same list again does nothing; null
                // becomes an empty list, so the getter never returns null.
                if (fieldList != value)
                {
                    fieldList = value;
                    if (fieldList == null)
                    {
                        fieldList = new BindingList<TemplateFieldUIObject>();
                    }
                    // Rebinds the grid to the new list; the ListChanged handler added at Load
                    // stays on the old instance.
                    this.fieldsGridControl.DataSource = fieldList;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<string> HeaderData
        {
            get
            {
                return headerList;
            }
            set
            {
                if (headerList != value)
                {
                    headerList = value;
                    if (headerList == null)
                    {
                        headerList = new BindingList<string>();
                    }
                    // Rebuilds both combos at once, so the header cell editor and the unique
                    // identifier choices list the same headers.
                    PopulateComboBoxValues();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UniqueIdentifier
        {
            // Returns null when nothing is selected or the value is not a string.
            get { return (uniqueIdentifierComboBox.EditValue) as string; }
            set 
            {
                // Reference comparison between object and string, so equal text held in two
                // different string instances still goes through the assignment.
                if (uniqueIdentifierComboBox.EditValue != (object)value)
                {
                    uniqueIdentifierComboBox.EditValue = value;
                }
            }
        }
        #endregion

        #region Private Methods
        private void MatchFieldsControl_Load(Object sender, System.EventArgs e)
        {
            fieldList.ListChanged += new ListChangedEventHandler(this.OnFieldListChanged);
            headerList.ListChanged += new ListChangedEventHandler(this.OnHeaderListChanged);
            // Binding here replaces the designer's type-only binding source with the live list.
            fieldsGridControl.DataSource = fieldList;
            PopulateFormatsComboBox();
        }

        private void OnHeaderListChanged(object sender, ListChangedEventArgs args)
        {
            // Only additions rebuild the combos; removals or item changes leave the old entries in
            // place.
            if (args.ListChangedType == ListChangedType.ItemAdded)
            {
                PopulateComboBoxValues();
            }
        }

        private void OnFieldListChanged(object sender, ListChangedEventArgs args)
        {
            if (args.ListChangedType == ListChangedType.ItemAdded)
            {
                // A new row may not show until the data source is refreshed; the combos are
                // rebuilt too.
                fieldsGridControl.RefreshDataSource();
                PopulateComboBoxValues();
            }
        }

        private void fieldsGridView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {

        }

        private void PopulateComboBoxValues()
        {
            // Both lists are cleared first, so repeated calls never duplicate entries; an empty or
            // null headerList leaves both combos empty.
            headerColumnComboBox.Properties.Items.Clear();
            uniqueIdentifierComboBox.Properties.Items.Clear();
            if (headerList != null && headerList.Count > 0)
            {
                foreach (string header in headerList)
                {
                    // One ComboBoxItem instance goes into both combos; for headers "A","B" each
                    // combo ends with two items.
                    ComboBoxItem item = new ComboBoxItem(header);
                    headerColumnComboBox.Properties.Items.Add(item);
                    uniqueIdentifierComboBox.Properties.Items.Add(item);
                }
            }
        }
        
        private void uniqueIdentifierComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (UniqueIdentifierChanged != null)
            {
                UniqueIdentifierChanged(this, new PropertyChangedEventArgs("UniqueExcelHeader"));
            }
        }

        /// <summary>
        /// Six entries, each valued by a FieldType member, with its display text from ILResources
        /// and image indexes 0 to 5 in order.
        /// </summary>
        private void PopulateFormatsComboBox()
        {
            formatComboBoxEdit.Properties.Items.Clear();
            formatComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(FieldType.Text), FieldType.Text, 0));
            formatComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(FieldType.Date), FieldType.Date, 1));
            formatComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(FieldType.Numeric), FieldType.Numeric, 2));
            formatComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(FieldType.Email), FieldType.Email, 3));
            formatComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(FieldType.Link), FieldType.Link, 4));
            formatComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(FieldType.Currency), FieldType.Currency, 5));
        }

        private void RequiredCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Commits the checkbox value to the row as soon as it toggles, instead of waiting for
            // the cell editor to close.
            fieldsGridView.PostEditor();
        }

        private void headerColumnComboBox_EditValueChanged(object sender, EventArgs e)
        {
            BaseEdit item = sender as BaseEdit;
            if (item != null && fieldsGridView != null)
            {
                // FocusedRowHandle is the row being edited, because this handler runs from the
                // in-place editor of the focused cell.
                TemplateFieldUIObject templateField = fieldsGridView.GetRow(fieldsGridView.FocusedRowHandle) as Lanvivio.Client.FileSplit.UI.Common.DataClasses.TemplateFieldUIObject;
                
                if (templateField != null)
                {
                    // Guards against the shared editor firing while another column is focused, so
                    // only HeaderColumn is written.
                    if (fieldsGridView.FocusedColumn == colHeaderColumn)
                    {
                        templateField.HeaderColumn = item.EditValue as string;
                    }
                }
            }
        }

        private void fieldsGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            // Dragging a column to a negative drop index is refused, so columns cannot be dragged
            // out of the grid.
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0) e.DropInfo.Valid = false;
        }

        private void fieldsGridView_DragObjectDrop(object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e)
        {
            if (e.DropInfo.Valid)
            {
                
            }
        }

        #endregion
    }
}
