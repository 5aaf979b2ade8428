// Stands in for Aspose.Cells.FindOptions, LookAtType and LookInType.
namespace Aspose.Cells
{
    /// <summary>
    /// How Cells.Find compares a cell with the value looked for.
    /// </summary>
    public class FindOptions
    {
        public bool CaseSensitive { get; set; }

        public LookAtType LookAtType { get; set; }

        public LookInType LookInType { get; set; }
    }

    /// <summary>
    /// Which part of a cell must match.
    /// </summary>
    public enum LookAtType
    {
        Contains
    }

    /// <summary>
    /// What of a cell is searched.
    /// </summary>
    public enum LookInType
    {
        Values
    }
}
