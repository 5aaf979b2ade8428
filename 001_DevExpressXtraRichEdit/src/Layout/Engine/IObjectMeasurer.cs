/*
 * Contract for measuring layout objects. Text is measured against a BoxInfo for a given string and
 * font, and the call returns nothing. An inline picture's size is returned directly as a Size.
 */
#region Using Directives

using DevExpress.XtraRichEdit.Model;
using DevExpress.Utils.Text;
using System.Drawing;
using System.Drawing.Text;
using DevExpress.XtraRichEdit.Services.Implementation;
using DevExpress.XtraRichEdit.Drawing;
using System.Security.Permissions;

#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	#region IObjectMeasurer
	public interface IObjectMeasurer {
		void MeasureText(BoxInfo boxInfo, string text, FontInfo fontInfo);
		Size MeasureInlinePicture(InlinePictureRange pic);
		/// <summary>
		/// A begin/end pair with no arguments and no return values.
		/// </summary>
		void BeginTextMeasure();
		void EndTextMeasure();
	}
	#endregion
}
