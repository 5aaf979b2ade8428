namespace Lanvivio.Common.BusinessObject.Interface.DataSource
{
	/// <summary>
	/// Import source read from a spreadsheet, where one sheet out of SheetList is imported at a
	/// time.
	/// </summary>
	public interface IExcelFileSource : IImportTask, Lanvivio.Common.BusinessObject.Interface.IBusinessObject
	{
		#region PROPERTIES

		/// <summary>
		/// Gets the list of the name of sheets
		/// </summary>
		string[] SheetList { get; }

		/// <summary>
		/// Gets the name of the selected sheet
		/// </summary>
		string SelectedSheet { get; }

		#endregion
		#region METHODS

		/// <summary>
		/// Selects the sheet to import; the name is expected to be one of SheetList.
		/// </summary>
		WSBResponse UpdateSelectedSheet(string selectedSheet);

		#endregion

	}
}
