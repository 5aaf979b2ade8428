/*
 * A ListView that, each time it paints in Details view, stretches its last column over the
 * remaining client width. It refills only when a key built from the client width and the other
 * columns' widths changes. Exceptions from base message handling are caught and dropped.
 */
using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.Common
{
    public class ILListView : ListView
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts at -1, so the first Details-view paint always fills.
        /// </summary>
        private int m_lastFillKey = -1;

        public ILListView()
        {
            InitializeComponent();
        }

        protected override void WndProc(ref Message message)
        {
            const int WM_PAINT = 0x000F;
            if (message.Msg == WM_PAINT)
            {
                if (View == View.Details)
                {
                    // Mono resolves -2 to a pixel width and redraws on every set, which queues
                    // another WM_PAINT; the fill is redone only when the client width or the
                    // other columns have changed, otherwise the paint messages never end.
                    if (Columns.Count > 0)
                    {
                        int otherWidths = 0;
                        for (int i = 0; i < Columns.Count - 1; i++)
                            otherWidths += Columns[i].Width;
                        // Example: a 500-pixel client with 300 pixels of other columns gives 500 *
                        // 65536 + 300 = 32768300, and widening the client or resizing any other
                        // column changes the key.
                        int fillKey = ClientSize.Width * 65536 + otherWidths;
                        if (fillKey != m_lastFillKey)
                        {
                            m_lastFillKey = fillKey;
                            Columns[Columns.Count - 1].Width = -2;
                        }
                    }
                }
            }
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
