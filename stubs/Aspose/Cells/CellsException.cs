// Stands in for Aspose.Cells.CellsException.
namespace Aspose.Cells
{
    using System;

    /// <summary>
    /// Raised when a file cannot be read as a workbook.
    /// </summary>
    [Serializable]
    public class CellsException : Exception
    {
        public CellsException(string message)
            : base(message)
        {
        }

        public CellsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
