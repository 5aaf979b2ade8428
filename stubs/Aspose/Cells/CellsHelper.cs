// Stands in for Aspose.Cells.CellsHelper.
namespace Aspose.Cells
{
    using System;

    /// <summary>
    /// Cell name helpers.
    /// </summary>
    public static class CellsHelper
    {
        /// <summary>
        /// Returns the letters of a column (0 gives "A", 26 gives "AA").
        /// </summary>
        public static string ColumnIndexToName(int column)
        {
            if (column < 0)
            {
                throw new ArgumentOutOfRangeException("column");
            }

            string name = string.Empty;
            for (int rest = column + 1; rest > 0; rest = (rest - 1) / 26)
            {
                name = (char)('A' + ((rest - 1) % 26)) + name;
            }

            return name;
        }

        /// <summary>
        /// Returns the zero-based row and column of a cell name such as "B3".
        /// </summary>
        internal static void CellNameToIndex(string cellName, out int row, out int column)
        {
            int i = 0;
            column = 0;
            while (i < cellName.Length && char.IsLetter(cellName[i]))
            {
                column = (column * 26) + (char.ToUpperInvariant(cellName[i]) - 'A' + 1);
                i++;
            }

            if (i == 0 || i == cellName.Length || !int.TryParse(cellName.Substring(i), out row) || row < 1)
            {
                throw new CellsException("Invalid cell name " + cellName + ".");
            }

            row--;
            column--;
        }
    }
}
