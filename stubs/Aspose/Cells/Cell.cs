// Stands in for Aspose.Cells.Cell.
namespace Aspose.Cells
{
    using System;
    using System.Globalization;

    /// <summary>
    /// One cell; Row and Column count from 0.
    /// </summary>
    public class Cell
    {
        private readonly Cells owner;
        private object value;
        private string shown;

        internal Cell(Cells owner, int row, int column)
        {
            this.owner = owner;
            this.Row = row;
            this.Column = column;
        }

        public int Row { get; internal set; }

        public int Column { get; internal set; }

        /// <summary>
        /// The value: a string, number, bool or DateTime, or null when the cell is empty.
        /// </summary>
        public object Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
                this.shown = null;
                this.owner.Changed();
            }
        }

        /// <summary>
        /// The value as the sheet shows it.
        /// </summary>
        public string StringValue
        {
            get { return this.shown ?? Convert.ToString(this.value, CultureInfo.CurrentCulture) ?? string.Empty; }
        }

        internal bool HasData
        {
            get { return this.value != null && !(this.value is string && ((string)this.value).Length == 0); }
        }

        /// <summary>
        /// Sets the value read from a file, with the text the file's number format gives it.
        /// </summary>
        internal void Load(object value, string shown)
        {
            this.value = value;
            this.shown = shown;
        }
    }
}
