/*
 * A small wait window that disables its owner form once shown and re-enables it once closed, so
 * the owner cannot be used meanwhile. An empty title falls back to the localized BaseUI_PleaseWait
 * text. Setting a new status message changes the window width by however much the label's width
 * changed, then re-centres the window on its owner.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace Lanvivio.Client.BaseUI
{
    public partial class BaseWaitWindow : XtraForm
    {
        public BaseWaitWindow()
        {
            InitializeComponent();
            this.Text = Lanvivio.Common.ILResources.ILResources.GetString("BaseUI_PleaseWait");
        }

        private void BaseWaitWindow_Shown(object sender, EventArgs e)
        {
            //Disable the Owner form
            if (Owner != null) Owner.Enabled = false;
        }

        private void BaseWaitWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Release the Owner form
            if (Owner != null) Owner.Enabled = true;
        }
        #region public properties

        public string WaitMessageTitle
        {
            set
            {
                this.Text = (!string.IsNullOrEmpty(value)) ? value : Lanvivio.Common.ILResources.ILResources.GetString("BaseUI_PleaseWait");
            }
        }
        public string WaitStatusMessage
        {
            set
            {
                int prevWidth = WaitLabel.Width;
                WaitLabel.Text = value;
                // The change in label width caused by the new text is applied to the form width.
                // If the label keeps its width, the form keeps its size too.
                int newAddedWidth = WaitLabel.Width - prevWidth;
                Width = Width + newAddedWidth;
                if (Owner != null)
                    Location = new Point(Owner.Location.X + (Owner.Width / 2 - Width / 2), Owner.Location.Y + (Owner.Height / 2 - Height / 2));
            }
        }

        /// <summary>
        /// The value is accepted and ignored, so this window never shows progress.
        /// </summary>
        public int ProgressCompleted
        {
            set
            {
            }
        }
        #endregion
    }
}
