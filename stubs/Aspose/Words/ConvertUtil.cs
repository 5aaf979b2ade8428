// Stands in for Aspose.Words.ConvertUtil.
namespace Aspose.Words
{
    /// <summary>
    /// Unit conversions; a point is 1/72 inch.
    /// </summary>
    public static class ConvertUtil
    {
        /// <summary>
        /// Converts pixels at 96 dpi to points.
        /// </summary>
        public static double PixelToPoint(double pixels)
        {
            return PixelToPoint(pixels, 96);
        }

        public static double PixelToPoint(double pixels, double resolution)
        {
            return pixels * 72.0 / resolution;
        }
    }
}
