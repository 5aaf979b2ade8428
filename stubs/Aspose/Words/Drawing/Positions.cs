// Stands in for the Aspose.Words.Drawing shape placement enums.
namespace Aspose.Words.Drawing
{
    /// <summary>
    /// What a shape's left position is measured from.
    /// </summary>
    public enum RelativeHorizontalPosition
    {
        Page
    }

    /// <summary>
    /// What a shape's top position is measured from.
    /// </summary>
    public enum RelativeVerticalPosition
    {
        Page
    }

    /// <summary>
    /// How text wraps around a shape.
    /// </summary>
    public enum WrapType
    {
        None
    }
}
