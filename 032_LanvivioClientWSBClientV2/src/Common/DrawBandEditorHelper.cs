/*
 * Paints a DevExpress repository editor inside a banded grid band header, and supplies grid
 * strings from the application's resources.
 */
using System.Drawing;

using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace Lanvivio.Client.WSBClientV2.Common
{
	public static class DrawBandEditorHelper
	{
		/// <summary>
		/// Draws the editor's appearance, not a live control: a fresh view info is given the value
		/// and bounds, calculated, then painted through a temporary GraphicsCache that is disposed
		/// afterwards.
		/// </summary>
		public static void DrawEdit(Graphics g, RepositoryItem edit, Rectangle r, object value)
		{
			BaseEditViewInfo info = edit.CreateViewInfo();
			info.EditValue = value;
			info.Bounds = r;
			info.CalcViewInfo(g);
			ControlGraphicsInfoArgs ee = new ControlGraphicsInfoArgs(info, new GraphicsCache(g), r);
			edit.CreatePainter().Draw(ee);
			ee.Cache.Dispose();
		}

		/// <summary>
		/// Shrinks the bounds by 2 on every side, then takes rightIdent off the width. For example,
		/// (0,0,100,20) with rightIdent 10 becomes (2,2,86,16).
		/// </summary>
		public static Rectangle GetEditorBounds(Rectangle totalBounds, int rightIdent)
		{
			int indent_x = 2;
			int indent_y = 2;
			Rectangle res = totalBounds;
			res.Inflate(-indent_x, -indent_y);
			res.Width -= rightIdent;
			return res;
		}

		public static void DrawBandInplaceEditor(BandHeaderCustomDrawEventArgs e, RepositoryItem item, object value, int rightIndent)
		{
			Rectangle r = GetEditorBounds(e.Bounds, rightIndent);
			DrawEdit(e.Graphics, item, r, value);
		}
	}

	public class GridCustomLocalizer : GridLocalizer
	{
		public override string GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId id)
		{
			// Looks up a resource named "FBD_" plus the GridStringId member name; a missing or
			// empty entry falls back to the DevExpress default text.
			string localisedString = Properties.Resources.ResourceManager.GetString(string.Format("FBD_{0}", id.ToString()));
			if (!string.IsNullOrEmpty(localisedString))
			{
				return localisedString;
			}
			return base.GetLocalizedString(id);
		}


	}
}
