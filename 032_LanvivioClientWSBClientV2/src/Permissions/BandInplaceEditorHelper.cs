namespace Lanvivio.Client.WSBClientV2.Permissions
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using System.Windows.Forms;

    /// <summary>
    /// Shows an editor in the header of a grid band, e.g. the check box that sets a permission for
    /// all rows at once. The editor is made from the given repository item, so the item's events
    /// report its changes.
    /// </summary>
    public class BandInplaceEditorHelper
    {
        private readonly GridBand band;
        private readonly RepositoryItem properties;
        private BaseEdit activeEditor;
        private bool showActiveEditor = true;

        public BandInplaceEditorHelper(GridBand band, RepositoryItem properties)
        {
            this.band = band;
            this.properties = properties;
        }

        /// <summary>
        /// The editor in the band header, or null while it is closed.
        /// </summary>
        public BaseEdit ActiveEditor
        {
            get { return this.activeEditor; }
        }

        /// <summary>
        /// While false, no editor is opened by setting EditValue.
        /// </summary>
        public bool ShowActiveEditor
        {
            get { return this.showActiveEditor; }
            set { this.showActiveEditor = value; }
        }

        /// <summary>
        /// Opens the editor when needed and gives it the value.
        /// </summary>
        public object EditValue
        {
            get { return this.activeEditor != null ? this.activeEditor.EditValue : null; }
            set
            {
                if (!this.showActiveEditor)
                {
                    return;
                }
                if (this.activeEditor == null)
                {
                    OpenEditor();
                }
                if (this.activeEditor != null)
                {
                    this.activeEditor.EditValue = value;
                }
            }
        }

        public void CloseEditor()
        {
            Control control = this.activeEditor as Control;
            this.activeEditor = null;
            if (control != null)
            {
                if (control.Parent != null)
                {
                    control.Parent.Controls.Remove(control);
                }
                control.Dispose();
            }
        }

        private void OpenEditor()
        {
            if (this.band == null || this.properties == null || this.band.Columns.Count == 0)
            {
                return;
            }

            BandedGridColumn firstColumn = this.band.Columns[0];
            GridControl grid = firstColumn.View != null ? firstColumn.View.GridControl : null;
            Control control = this.properties.CreateEditor();
            if (grid == null || control == null)
            {
                return;
            }

            // The editor sits at the top of the band, over the band's first column.
            int left = 0;
            foreach (GridColumn column in firstColumn.View.Columns)
            {
                if (column.Visible && column.VisibleIndex < firstColumn.VisibleIndex)
                {
                    left += column.Width;
                }
            }
            control.SetBounds(left + 2, 2, this.band.Width - 4, control.Height);
            // A check box here sets its column for every row: it reads the column's caption, not the
            // editor's default one.
            if (control is CheckEdit)
            {
                ((CheckEdit)control).Properties.Caption = firstColumn.Caption;
            }
            grid.Controls.Add(control);
            control.BringToFront();
            this.activeEditor = control as BaseEdit;
        }
    }
}
