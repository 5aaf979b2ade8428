/*
 * Shows a list of template field values in a grid with a read-only name column and an editable
 * value column. CurrentData holds the bound list; setting it rebinds the grid, and null is swapped
 * for an empty list so the getter never returns null.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace Lanvivio.Client.FileSplit.UI.Controls
{
    public partial class EditDistributionItemFieldsControl : XtraUserControl
    {

        /// <summary>
        /// Starts as an empty list, so the getter returns a non-null list before any assignment.
        /// </summary>
        private BindingList<TemplateFieldValueUIObject> currentData = new BindingList<TemplateFieldValueUIObject>();


        /// <summary>
        /// Gets or sets current displayed data.
        /// </summary>
        /// <value>The current data.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<TemplateFieldValueUIObject> CurrentData
        {
            get
            {
                return currentData;
            }

            set
            {
                // Assigning the same instance returns early and skips rebinding the grid.
                if (currentData == value)
                    return;

                currentData = value;

                if (currentData == null)
                {
                    currentData = new BindingList<TemplateFieldValueUIObject>();
                }

                // Binds the list directly, replacing the designer's binding source as the grid's
                // data source.
                editFieldValuesGrid.DataSource = currentData;
            }
        }

        public EditDistributionItemFieldsControl()
        {
            InitializeComponent();

            editFieldValuesGridView.OptionsMenu.EnableColumnMenu = false;
        }

        private void editFieldValuesGridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            // A column drag with a drop index below zero is refused, so columns can only be
            // dropped at a position with a non-negative index.
            if ((e.DragObject is GridColumn) && e.DropInfo.Index < 0)
                e.DropInfo.Valid = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
