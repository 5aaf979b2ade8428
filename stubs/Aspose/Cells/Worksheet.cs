// Stands in for Aspose.Cells.Worksheet and WorksheetCollection.
namespace Aspose.Cells
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A worksheet.
    /// </summary>
    public class Worksheet
    {
        internal Worksheet(Workbook workbook, string name)
        {
            this.Name = name;
            this.Cells = new Cells(workbook);
        }

        public string Name { get; set; }

        public Cells Cells { get; private set; }
    }

    /// <summary>
    /// The worksheets of a workbook, in order.
    /// </summary>
    public class WorksheetCollection : IEnumerable
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal WorksheetCollection(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count
        {
            get { return this.sheets.Count; }
        }

        public Worksheet this[int index]
        {
            get { return this.sheets[index]; }
        }

        /// <summary>
        /// The worksheet with the given name (compared without regard to case), or null.
        /// </summary>
        public Worksheet this[string sheetName]
        {
            get { return this.sheets.Find(sheet => string.Equals(sheet.Name, sheetName, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>
        /// Adds an empty worksheet at the end.
        /// </summary>
        public Worksheet Add(string sheetName)
        {
            if (this[sheetName] != null)
            {
                throw new CellsException("The same worksheet name already exists.");
            }

            Worksheet sheet = new Worksheet(this.workbook, sheetName);
            this.sheets.Add(sheet);
            this.workbook.Changed = true;
            return sheet;
        }

        public void RemoveAt(int index)
        {
            this.sheets.RemoveAt(index);
            this.workbook.Changed = true;
        }

        public IEnumerator GetEnumerator()
        {
            return this.sheets.GetEnumerator();
        }
    }
}
