// Stands in for Aspose.Words.BreakType.
namespace Aspose.Words
{
    /// <summary>
    /// Breaks DocumentBuilder can insert.
    /// </summary>
    public enum BreakType
    {
        SectionBreakNewPage
    }
}
