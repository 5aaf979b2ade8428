// Stands in for PDFTron's pdftron.PDF.PDFViewCtrl: a WinForms control that shows a PDFDoc.
namespace pdftron.PDF
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the pages of a document one under the other, each fitted to the control with a
    /// narrow gap around it. The vertical scroll position is in pixels; the wheel and the page
    /// keys scroll.
    /// </summary>
    public class PDFViewCtrl : Control
    {
        private const int PageGap = 8;
        private readonly Dictionary<int, Bitmap> rendered = new Dictionary<int, Bitmap>();
        private PDFDoc doc;
        private PageViewMode mode = PageViewMode.e_fit_page;
        private double scrollPos;
        private Size renderedSize;

        public PDFViewCtrl()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            this.BackColor = Color.Gray;
        }

        /// <summary>
        /// Page layouts.
        /// </summary>
        public enum PageViewMode
        {
            e_fit_page
        }

        /// <summary>
        /// Shows a document from its first page.
        /// </summary>
        public void SetDoc(PDFDoc doc)
        {
            this.doc = doc;
            this.scrollPos = 0;
            this.ClearRendered();
            this.Invalidate();
        }

        public PDFDoc GetDoc()
        {
            return this.doc;
        }

        public int GetPageCount()
        {
            return this.doc == null || !this.doc.InitSecurityHandler() ? 0 : this.doc.GetPageCount();
        }

        /// <summary>
        /// Returns the number of the page most in view (the first is 1), or 0 with no pages.
        /// </summary>
        public int GetCurrentPage()
        {
            if (this.GetPageCount() == 0)
            {
                return 0;
            }

            return Math.Min((int)((this.scrollPos + (this.PageSlot / 2.0)) / this.PageSlot) + 1, this.GetPageCount());
        }

        public void SetPageViewMode(PageViewMode mode)
        {
            this.mode = mode;
            this.ClearRendered();
            this.Invalidate();
        }

        public void GotoFirstPage()
        {
            this.SetVScrollPos(0);
        }

        public void GotoNextPage()
        {
            this.SetVScrollPos(this.GetCurrentPage() * (double)this.PageSlot);
        }

        public void GotoPreviousPage()
        {
            this.SetVScrollPos((this.GetCurrentPage() - 2) * (double)this.PageSlot);
        }

        public double GetVScrollPos()
        {
            return this.scrollPos;
        }

        public void SetVScrollPos(double pos)
        {
            double last = Math.Max(this.GetPageCount() - 1, 0) * (double)this.PageSlot;
            this.scrollPos = Math.Max(0, Math.Min(pos, last));
            this.Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            this.SetVScrollPos(this.scrollPos - e.Delta);
            base.OnMouseWheel(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            base.OnMouseDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.PageDown:
                    this.GotoNextPage();
                    break;
                case Keys.PageUp:
                    this.GotoPreviousPage();
                    break;
                case Keys.Down:
                    this.SetVScrollPos(this.scrollPos + 40);
                    break;
                case Keys.Up:
                    this.SetVScrollPos(this.scrollPos - 40);
                    break;
                case Keys.Home:
                    this.GotoFirstPage();
                    break;
            }

            base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int count = this.GetPageCount();
            if (count == 0)
            {
                return;
            }

            if (this.renderedSize != this.ClientSize)
            {
                this.ClearRendered();
                this.renderedSize = this.ClientSize;
            }

            int slot = this.PageSlot;
            int first = (int)(this.scrollPos / slot);
            for (int index = first; index < count && (index * (double)slot) - this.scrollPos < this.ClientSize.Height; index++)
            {
                int top = (int)((index * (double)slot) - this.scrollPos);
                try
                {
                    Bitmap bitmap = this.GetRendered(index);
                    e.Graphics.DrawImage(bitmap, (this.ClientSize.Width - bitmap.Width) / 2, top + ((slot - bitmap.Height) / 2), bitmap.Width, bitmap.Height);
                }
                catch (Exception ex)
                {
                    TextRenderer.DrawText(e.Graphics, ex.Message, this.Font, new Rectangle(0, top, this.ClientSize.Width, slot), Color.White, TextFormatFlags.WordBreak);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ClearRendered();
            }

            base.Dispose(disposing);
        }

        private int PageSlot
        {
            get { return Math.Max(this.ClientSize.Height, 1); }
        }

        private Bitmap GetRendered(int index)
        {
            Bitmap bitmap;
            if (!this.rendered.TryGetValue(index, out bitmap))
            {
                Page page = this.doc.GetPage(index + 1);
                SizeF size = PageRenderer.GetPageSize(page);
                double scale = Math.Min((this.ClientSize.Width - PageGap) / (double)size.Width, (this.ClientSize.Height - PageGap) / (double)size.Height);
                bitmap = PageRenderer.Render(page, Math.Max(scale, 0.01));
                this.rendered[index] = bitmap;
            }

            return bitmap;
        }

        private void ClearRendered()
        {
            foreach (Bitmap bitmap in this.rendered.Values)
            {
                bitmap.Dispose();
            }

            this.rendered.Clear();
        }
    }
}
