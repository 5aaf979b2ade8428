// Stands in for the Aspose.Cells format enums (FileFormatType, LoadFormat, SaveFormat).
namespace Aspose.Cells
{
    /// <summary>
    /// Spreadsheet file formats.
    /// </summary>
    public enum FileFormatType
    {
        Csv = 1,
        Excel97To2003 = 5,
        Xlsx = 6,
        TabDelimited = 11,
        Unknown = 255
    }

    /// <summary>
    /// Formats a text file is read as.
    /// </summary>
    public enum LoadFormat
    {
        Csv = 1,
        TabDelimited = 11
    }

    /// <summary>
    /// Formats a workbook is saved in.
    /// </summary>
    public enum SaveFormat
    {
        Excel97To2003 = 5,
        Xlsx = 6,
        Pdf = 13
    }
}
