using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.Common
{
    /// <summary>
    /// A ListView whose last column stretches to fill the control in Details view.
    /// </summary>
    public class ILListView : ListView
    {
        private System.ComponentModel.IContainer components;

        public ILListView()
        {
            InitializeComponent();
        }

        protected override void WndProc(ref Message message)
        {
            // A width of -2 makes the last column take up the remaining width; it is reapplied on
            // every paint.
            const int WM_PAINT = 0x000F;
            if (message.Msg == WM_PAINT)
            {
                if (View == View.Details)
                {
                    if (Columns.Count > 0)
                        Columns[Columns.Count - 1].Width = -2;
                }
            }
            // Exceptions from the base message handling are discarded.
            try
            {
                base.WndProc(ref message);
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ILListView
            // 
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResumeLayout(false);

        }
        #endregion
    }
}
