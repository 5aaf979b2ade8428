// Stands in for Aspose.Slides.Presentation: a presentation file, converted with LibreOffice.
namespace Aspose.Slides
{
    using System.IO;
    using Aspose.Slides.Export;

    /// <summary>
    /// A presentation read from a file.
    /// </summary>
    public class Presentation
    {
        private readonly string fileName;

        public Presentation(string file)
        {
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("Cannot find the presentation.", file);
            }

            this.fileName = file;
        }

        /// <summary>
        /// Saves the presentation, one slide to a page.
        /// </summary>
        public void Save(string fname, SaveFormat format)
        {
            OfficeConverter.Convert(this.fileName, "pdf", fname);
        }
    }
}
