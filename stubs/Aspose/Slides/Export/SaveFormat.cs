// Stands in for Aspose.Slides.Export.SaveFormat.
namespace Aspose.Slides.Export
{
    /// <summary>
    /// Formats a presentation can be saved in.
    /// </summary>
    public enum SaveFormat
    {
        Pdf
    }
}
