// Stands in for the Excel interop Xl* enums.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// These enums hold only a few members of Excel's interop enums.
    /// </summary>
    public enum XlPlatform
    {
        xlWindows = 2
    }

    public enum XlFindLookIn
    {
        xlValues = -4163
    }

    public enum XlLookAt
    {
        xlPart = 2
    }

    public enum XlSearchOrder
    {
        xlByRows = 1
    }

    public enum XlSearchDirection
    {
        xlNext = 1
    }

    public enum XlReferenceStyle
    {
        xlR1C1 = -4150
    }

    public enum XlSaveAction
    {
        xlDoNotSaveChanges = 2
    }

    public enum XlFileFormat
    {
        xlWorkbookNormal = -4143,
        xlOpenXMLWorkbook = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }
}
