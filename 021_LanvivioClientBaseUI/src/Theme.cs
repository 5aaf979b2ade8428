using System.Drawing;

namespace Lanvivio.Client.BaseUI
{
    /// <summary>
    /// Shared static appearance settings. The colours and opacity are mutable static fields, so a
    /// change is seen by every later reader.
    /// </summary>
    public class Theme
    {
        /// <summary>
        /// CurrentSkinName starts null. This constant is not assigned to it here.
        /// </summary>
        public const string DefaultSkinName = "The Asphalt World";

        /// <summary>
        /// Gets or sets the name of the skin.
        /// </summary>
        /// <value>The name of the skin.</value>
        public static string CurrentSkinName { get; set; }

        /// <summary>
        /// The transparent back color.
        /// </summary>
        public static Color TransparentBackColor = Color.Transparent;

        /// <summary>
        /// The white back color.
        /// </summary>
        public static Color WhiteBackColor = Color.White;

        /// <summary>
        /// The opacity
        /// </summary>
        public static int Opacity = 1;   //Not 100 Percent Transparent to the background        
    }
}
