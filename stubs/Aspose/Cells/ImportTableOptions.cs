// Stands in for Aspose.Cells.ImportTableOptions.
namespace Aspose.Cells
{
    /// <summary>
    /// How Cells.ImportData writes a table.
    /// </summary>
    public class ImportTableOptions
    {
        /// <summary>
        /// Writes the column names in the first row.
        /// </summary>
        public bool IsFieldNameShown { get; set; }
    }
}
