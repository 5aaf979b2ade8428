using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    /// <summary>
    /// Dialog that lets the user pick one value to assign to several items at once.
    /// </summary>
    public partial class AssignBatchValue : XtraForm
    {
        #region "Constructor"

        /// <summary>
        /// The constructor.
        /// </summary>
        public AssignBatchValue()
        {
            // Resource texts replace the designer captions "Apply" and "Cancel".
            InitializeComponent();
            this.SaveButton.Text = Resources.SEIV_Save;
            this.CancelButton.Text = Resources.SEIV_Cancel;
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Shows the dialog and returns the index of the chosen value, or -1 when cancelled.
        /// </summary>
        /// <param name="parent">The owner form.</param>
        /// <param name="title">The dialog title.</param>
        /// <param name="BulkAssignInfoMessage">The message shown above the values.</param>
        /// <param name="optionValues">The values to choose from.</param>
        /// <returns>The selected index, or -1.</returns>
        public int ShowAssignBatchValueForm(Form parent, string title, string BulkAssignInfoMessage, ImageComboBoxItemCollection optionValues)
        {
            this.Text = title;
            this.BulkAssignInfoLabel.Text = BulkAssignInfoMessage;
            // Items are appended to whatever the combo already holds, so a second call on the same
            // instance lists them twice.
            this.OptionValuesImageComboBox.Properties.Items.AddRange(optionValues);
            // Only Apply returns OK; Cancel or closing the window gives -1. Apply with nothing
            // selected also returns -1, the SelectedIndex of an empty selection.
            if (this.ShowDialog(parent) != DialogResult.OK)
            {
                return -1;
            }
            return this.OptionValuesImageComboBox.SelectedIndex;
        }

        #endregion
    }
}
