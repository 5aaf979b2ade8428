/*
 * Four layout reset kinds: none, secondary, all primary, or primary from a position.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Model {
	#region DocumentLayoutResetType
	public enum DocumentLayoutResetType {
		None,
		SecondaryLayout,
		AllPrimaryLayout,
		PrimaryLayoutFormPosition
	}
	#endregion
}
