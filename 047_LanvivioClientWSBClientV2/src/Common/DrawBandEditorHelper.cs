/*
 * Paints a DevExpress repository editor as a static image inside a banded grid band header during
 * custom draw, without creating a live editor control. DrawBandInplaceEditor shrinks the header
 * bounds and then calls DrawEdit, which builds the editor's view info, calculates it and paints
 * it.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Drawing;

namespace Lanvivio.Client.WSBClientV2.Common
{
    public static class DrawBandEditorHelper
    {
        public static void DrawEdit(Graphics g, RepositoryItem edit, Rectangle r, object value)
        {
            BaseEditViewInfo viewInfo = edit.CreateViewInfo();
            viewInfo.EditValue = value;
            viewInfo.Bounds = r;
            // CalcViewInfo must run after EditValue and Bounds are set, because the painter draws
            // from the calculated layout.
            viewInfo.CalcViewInfo(g);
            ControlGraphicsInfoArgs args = new ControlGraphicsInfoArgs(viewInfo, new GraphicsCache(g), r);
            edit.CreatePainter().Draw(args);
             args.Cache.Dispose();
        }
        /// <summary>
        /// Example: totalBounds of (0, 0, 100, 20) with rightIdent 10 is inflated by -2 on each
        /// side to (2, 2, 96, 16). The width then loses 10, giving (2, 2, 86, 16).
        /// </summary>
        public static Rectangle GetEditorBounds(Rectangle totalBounds, int rightIdent)
        {
            int ident = 2;
            int topBottom = 2;
            Rectangle r = totalBounds;
            r.Inflate(-ident, -topBottom);
            r.Width -= rightIdent;
            return r;


        }

        public static void DrawBandInplaceEditor(BandHeaderCustomDrawEventArgs e, RepositoryItem item, object value, int rightIndent)
        {
            Rectangle r = GetEditorBounds(e.Bounds, rightIndent);
            DrawEdit(e.Graphics, item, r, value);
        }
    }
}
