/*
 * Turns Word, PowerPoint and Excel files into PDF with the Aspose libraries, and turns an image
 * into a PDF with one page per frame. The static constructor applies the license file for Cells,
 * Pdf and Words before any method here runs. The three document converters share one pattern. A
 * source path that a CommonUtilities long-path check flags is first copied to a temp file. A
 * flagged destination is saved to a temp file and then moved into place. Start and end times are
 * logged. ConvertImagesToPDF sizes each page through CalculateImageSize when a frame reaches its
 * size limit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Aspose.Words;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Common.Utilities
{
    public static class AsposeConverter
    {
        /// <summary>
        /// Runs once, before the first use of the class; if SetLicense throws here, the runtime
        /// wraps it in a TypeInitializationException and every later use of AsposeConverter fails
        /// the same way.
        /// </summary>
        static AsposeConverter()
        {
            new Aspose.Cells.License().SetLicense("Aspose.Total.lic");
            new Aspose.Pdf.License().SetLicense("Aspose.Total.lic");
            new Aspose.Words.License().SetLicense("Aspose.Total.lic");
        }

        public static void ConvertWordToPdf(string sourceFilePath, string destinationFilePath)
        {
            ILCLogging.HandleLogging(string.Format("Processing Word to PDF Conversion Started at {0} ", DateTime.Now.ToString("o")), LogMessageType.Info, LogMessagePriority.Low);

            string asposeFilePath = sourceFilePath;
            bool useTempAsposeFname = false;
            // Aspose opens the source itself by path, so a flagged path is copied first; the flag
            // records that a temp copy exists and has to be removed after the save.
            if (CommonUtilities.IsLongPathWord(sourceFilePath))
            {
                asposeFilePath = CommonUtilities.GetTempFileName(Path.GetExtension(sourceFilePath));
                CommonUtilities.CopyLongFile(sourceFilePath, asposeFilePath);
                useTempAsposeFname = true;
            }

            string asposeDestFilePath = destinationFilePath;
            bool useTempDestFname = false;
            if (CommonUtilities.IsLongPathPDF(destinationFilePath))
            {
                // Only a name is made here; nothing is written to it until Save, after which the
                // file is moved to the real destination.
                asposeDestFilePath = CommonUtilities.GetTempFileName(Path.GetExtension(destinationFilePath));
                useTempDestFname = true;
            }

            Aspose.Words.Document doc = new Aspose.Words.Document(asposeFilePath);
            doc.Save(asposeDestFilePath, SaveFormat.Pdf);

            // The case-insensitive comparison keeps the source itself from being deleted should
            // the temp name equal it; a failed delete is ignored so it does not abort a finished
            // conversion.
            if (useTempAsposeFname && string.Compare(sourceFilePath, asposeFilePath, true) != 0)
            {
                try
                {
                    File.Delete(asposeFilePath);
                }
                catch (Exception)
                {
                }
            }

            // Moves the finished PDF from its short temp path to the long destination path the
            // caller asked for.
            if (useTempDestFname && string.Compare(destinationFilePath, asposeDestFilePath, true) != 0)
            {
                CommonUtilities.MoveLongFile(asposeDestFilePath, destinationFilePath);
            }

            ILCLogging.HandleLogging(string.Format("Processing Word to PDF Conversion Completed at {0} ", DateTime.Now.ToString("o")), LogMessageType.Info, LogMessagePriority.Low);
        }

        /// <summary>
        /// Same temp-path steps as ConvertWordToPdf, with the presentation loaded by Aspose.Slides;
        /// the source is checked with the same Word long-path check.
        /// </summary>
        public static void ConvertPowerPointToPdf(string sourceFilePath, string destinationFilePath)
        {
            ILCLogging.HandleLogging(string.Format("Processing PowerPoint to PDF Conversion Started at {0} ", DateTime.Now.ToString("o")), LogMessageType.Info, LogMessagePriority.Low);

            string asposeFilePath = sourceFilePath;
            bool useTempAsposeFname = false;
            if (CommonUtilities.IsLongPathWord(sourceFilePath))
            {
                asposeFilePath = CommonUtilities.GetTempFileName(Path.GetExtension(sourceFilePath));
                CommonUtilities.CopyLongFile(sourceFilePath, asposeFilePath);
                useTempAsposeFname = true;
            }

            string asposeDestFilePath = destinationFilePath;
            bool useTempDestFname = false;
            if (CommonUtilities.IsLongPathPDF(destinationFilePath))
            {
                asposeDestFilePath = CommonUtilities.GetTempFileName(Path.GetExtension(destinationFilePath));
                useTempDestFname = true;
            }

            Aspose.Slides.Presentation ppt = new Aspose.Slides.Presentation(asposeFilePath);
            ppt.Save(asposeDestFilePath, Aspose.Slides.Export.SaveFormat.Pdf);

            if (useTempAsposeFname && string.Compare(sourceFilePath, asposeFilePath, true) != 0)
            {
                try
                {
                    File.Delete(asposeFilePath);
                }
                catch (Exception)
                {
                }
            }

            if (useTempDestFname && string.Compare(destinationFilePath, asposeDestFilePath, true) != 0)
            {
                CommonUtilities.MoveLongFile(asposeDestFilePath, destinationFilePath);
            }

            ILCLogging.HandleLogging(string.Format("Processing PowerPoint to PDF Conversion Completed at {0} ", DateTime.Now.ToString("o")), LogMessageType.Info, LogMessagePriority.Low);
        }

        /// <summary>
        /// Same steps as ConvertWordToPdf, but the source is checked with the Excel long-path check
        /// and loaded as an Aspose.Cells workbook.
        /// </summary>
        public static void ConvertXlsToPdf(string sourceFilePath, string destinationFilePath)
        {
            ILCLogging.HandleLogging(string.Format("Processing Excel to PDF Conversion Started at {0} ", DateTime.Now.ToString("o")), LogMessageType.Info, LogMessagePriority.Low);

            string asposeFilePath = sourceFilePath;
            bool useTempAsposeFname = false;
            if (CommonUtilities.IsLongPathExcel(sourceFilePath))
            {
                asposeFilePath = CommonUtilities.GetTempFileName(Path.GetExtension(sourceFilePath));
                CommonUtilities.CopyLongFile(sourceFilePath, asposeFilePath);
                useTempAsposeFname = true;
            }

            string asposeDestFilePath = destinationFilePath;
            bool useTempDestFname = false;
            if (CommonUtilities.IsLongPathPDF(destinationFilePath))
            {
                asposeDestFilePath = CommonUtilities.GetTempFileName(Path.GetExtension(destinationFilePath));
                useTempDestFname = true;
            }

            Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook(asposeFilePath);
            wb.Save(asposeDestFilePath, Aspose.Cells.SaveFormat.Pdf);

            if (useTempAsposeFname && string.Compare(sourceFilePath, asposeFilePath, true) != 0)
            {
                try
                {
                    File.Delete(asposeFilePath);
                }
                catch (Exception)
                {
                }
            }

            if (useTempDestFname && string.Compare(destinationFilePath, asposeDestFilePath, true) != 0)
            {
                CommonUtilities.MoveLongFile(asposeDestFilePath, destinationFilePath);
            }

            ILCLogging.HandleLogging(string.Format("Processing Excel to PDF Conversion Completed at {0} ", DateTime.Now.ToString("o")), LogMessageType.Info, LogMessagePriority.Low);
        }        

        /// <summary>
        /// We will use Aspose conversion libraray to convert.
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="destinationFolder"></param>
        /// <param name="useOriginalFileName"></param>
        public static string ConvertImagesToPDF(string sourceFile, string destinationFolder, bool useOriginalFileName)
        {
            // Stays empty unless the PDF is saved, so callers get an empty string rather than an
            // exception when any step fails; the exception goes to ILCException.HandleException
            // instead.
            string retFile = string.Empty;

            try
            {
                // Lower-cased so that '.GIF' and '.gif' both match the GIF check below.
                string extension = Path.GetExtension(sourceFile).ToLower();
                string documentPath = string.Empty;

                // With useOriginalFileName the PDF takes the image's base name in
                // destinationFolder, so 'scan.tif' becomes 'scan.pdf'. An existing file of that
                // name is deleted first and is gone even if conversion then fails. Otherwise
                // CommonUtilities supplies a unique path and destinationFolder is not used.
                if (useOriginalFileName)
                {
                    string imageOnlyFname = Path.GetFileNameWithoutExtension(sourceFile);
                    if (string.IsNullOrEmpty(destinationFolder))
                    {
                        destinationFolder = Path.GetTempPath();
                    }

                    if (!destinationFolder.EndsWith(@"\"))
                    {
                        destinationFolder += @"\";
                    }

                    // Creates the folder when missing so the later save has somewhere to write.
                    var dirInfo = new DirectoryInfo(destinationFolder);
                    if (!dirInfo.Exists)
                    {
                        dirInfo.Create();
                    }


                    documentPath = Path.Combine(destinationFolder, imageOnlyFname + ".pdf");
                    if (File.Exists(documentPath))
                    {
                        File.Delete(documentPath);
                    }
                }
                else
                {
                    documentPath = CommonUtilities.GetUniquePDFDocumentPath();
                }

                Aspose.Words.Document doc = new Aspose.Words.Document();
                Aspose.Words.DocumentBuilder builder = new Aspose.Words.DocumentBuilder(doc);

                //Load the images
                using (Image image = Image.FromFile(sourceFile))
                {
                    // Defaults to one page; a GIF stays at one so only its first frame is used,
                    // while other formats such as a multi-page TIFF give one page per frame.
                    int numPages = 1;

                    //Aspose has issues converting animated GIF, so remove frames if the image type gif
                    if (extension != ".gif")
                    {
                        numPages = image.GetFrameCount(FrameDimension.Page);
                    }
                    
                    for (int tempImageIndex = 0; tempImageIndex < numPages; tempImageIndex++)
                    {
                        // Every frame after the first starts a new section, because page size is
                        // set per section and frames may differ in size.
                        if (tempImageIndex != 0)
                        {
                            builder.InsertBreak(BreakType.SectionBreakNewPage);
                        }

                        //select active frame
                        image.SelectActiveFrame(FrameDimension.Page, tempImageIndex);

                        // Aspose's ConvertUtil.PixelToPoint uses the image's own DPI: 1200 px at
                        // 300 dpi gives 1200 * 72 / 300 = 288 points.
                        double pageHeight = ConvertUtil.PixelToPoint(image.Height, image.VerticalResolution);
                        double pageWidth = ConvertUtil.PixelToPoint(image.Width, image.HorizontalResolution);
                        // 1584 points is 22 inches; when either side reaches it, both sides are
                        // scaled into a 1584 by 1584 box with the aspect ratio kept.
                        if ((pageWidth >= 1584) || (pageHeight >= 1584))
                        {
                            CalculateImageSize(image, 1584, 1584, out pageHeight, out pageWidth);
                        }

                        // The page takes the image's size and the image is placed as a floating
                        // shape at the page's top-left corner at full page size, so each frame
                        // fills its page with no margin.
                        Aspose.Words.PageSetup ps = builder.PageSetup;
                        ps.PageWidth = pageWidth;
                        ps.PageHeight = pageHeight;
                        builder.InsertImage(
                            image,
                            Aspose.Words.Drawing.RelativeHorizontalPosition.Page,
                            0,
                            Aspose.Words.Drawing.RelativeVerticalPosition.Page,
                            0,
                            ps.PageWidth,
                            ps.PageHeight,
                            Aspose.Words.Drawing.WrapType.None);
                    }
                }

                // Saved only after every frame is added; the image has been disposed by then, as
                // the using block has ended.
                doc.Save(documentPath, Aspose.Words.SaveFormat.Pdf);
                retFile = documentPath;
            }
            catch (Exception e)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e);
            }

            return retFile;
        }

        /// <summary>
        /// Fits the image inside a containerWidth by containerHeight box keeping its aspect ratio,
        /// and never enlarges it. The image's sizes are converted with the one-argument
        /// PixelToPoint, which is not given the image's resolution.
        /// </summary>
        public static void CalculateImageSize(Image img, double containerHeight, double containerWidth, out double targetHeight, out double targetWidth)
        {
            targetHeight = containerHeight;
            targetWidth = containerWidth;
            double currHeight = ConvertUtil.PixelToPoint(img.Height);
            double currWidth = ConvertUtil.PixelToPoint(img.Width);
            // An image smaller than the box on both sides keeps its own size.
            if ((currHeight < targetHeight)
                    && (currWidth < targetWidth))
            {
                targetHeight = currHeight;
                targetWidth = currWidth;
                return;
            }
            // Each ratio says how many times the image exceeds the box on that side; the side with
            // the larger ratio keeps the full box length and the other shrinks. Example: 3168 by
            // 1584 points in a 1584 box gives ratios 2 and 1, so height becomes 1584 * 1 / 2 = 792
            // and width stays 1584.
            double widthOffSet = currWidth / targetWidth;
            double heightOffSet = currHeight / targetHeight;
            if (widthOffSet > heightOffSet)
            {
                targetHeight = targetHeight * (heightOffSet / widthOffSet);
            }
            else
            {
                // Equal ratios land here: widthOffSet / heightOffSet is then 1 and both sides stay
                // at the box size.
                targetWidth = targetWidth * (widthOffSet / heightOffSet);
            }
        }
    }
}
