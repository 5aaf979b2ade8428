// Stands in for Aspose.Words.SaveFormat.
namespace Aspose.Words
{
    /// <summary>
    /// Formats a document can be saved in; without one the file extension decides.
    /// </summary>
    public enum SaveFormat
    {
        Pdf = 40
    }
}
