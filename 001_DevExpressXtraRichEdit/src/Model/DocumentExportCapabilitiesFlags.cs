/*
 * Bit flags for export capabilities over formatting, inline objects, pictures, sections and
 * styles. Each value is its own bit, so they combine with |; for example, CharacterFormatting |
 * Styles is 0x21.
 */
#region Using Directives

using System;
using DevExpress.Utils.Drawing.Helpers;

#endregion

namespace DevExpress.XtraRichEdit.Model {
	#region DocumentExportCapabilitiesFlags
	[Flags]
	public enum DocumentExportCapabilitiesFlags {
		None = 0,
		CharacterFormatting = 0x1,
		ParagraphFormatting = 0x2,
		InlineObjects = 0x4,
		InlinePictures = 0x8,
		Sections = 0x10,
		Styles = 0x20
	}
	#endregion
}
