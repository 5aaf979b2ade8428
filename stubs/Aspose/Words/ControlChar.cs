// Stands in for Aspose.Words.ControlChar (imported with "using static"; no member is read).
namespace Aspose.Words
{
    /// <summary>
    /// Control characters of Word text.
    /// </summary>
    public static class ControlChar
    {
    }
}
