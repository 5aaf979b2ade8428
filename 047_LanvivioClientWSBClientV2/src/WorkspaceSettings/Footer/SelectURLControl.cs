/*
 * Holds one editable URL or text value with a close link, and forwards every text change to the
 * owner through ControlTextChanged with null args.
 */
using System;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class SelectURLControl : UserControl
    {
        public event EventHandler<EventArgs> ControlTextChanged;

        public int OrderNumber { get; set; }

        public long TextId { get; set; }

        public bool IsText { get; set; }

        /// <summary>
        /// Setting the text here, in Clear or through the close link raises the TextBox's
        /// TextChanged when the value actually changes, so ControlTextChanged also reports changes
        /// made by code.
        /// </summary>
        public void SetSelectedValue(string value)
        {
            txtURL.Text = value;
        }

        public string SelectedValue
        {
            get
            {
                return txtURL.Text;
            }
        }


        public SelectURLControl()
        {
            InitializeComponent();
        }

        private void lnkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txtURL.Text = string.Empty;
        }

        public void Clear()
        {
            txtURL.Text = string.Empty;
        }

        private void txtURL_TextChanged(object sender, EventArgs e)
        {
            if (ControlTextChanged != null)
            {
                ControlTextChanged.Invoke(this, null);
            }
        }      
    }
}
