/*
 * Contract for resetting to the first column and getting the column after a given one.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	public interface IColumnController {
		void ResetToFirstColumn();
		Column GetNextColumn(Column column);
	}
}
