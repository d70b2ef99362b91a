/*
 * Converts one PDF into an image-only copy: every page is rendered to a JPEG with PDFtoImage, the
 * JPEGs are drawn over new pages of a PdfSharpCore document, and the result is saved beside the
 * source as name_rasterized.pdf or the first free variant. All work happens in the constructor,
 * which records the outcome in IsConverted, FileConverted and Error instead of throwing, so
 * callers only inspect those properties. Progress goes to one InfoBar line whose left gauge steps
 * through 5, 10, 15 and 20 across the stages while the right gauge follows pages and images.
 */
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PDFtoImage;

namespace MY
{
    public class PDFrasterize
    {

        public string InputFile { get; set; } = "";

        public string FileConverted { get; set; } = "";

        public string Error { get; set; } = "";

        public bool IsConverted { get; set; } = false;

        public int Compression { get; set; } = MyOptions.c_DEFAULT_DPI;

        public bool Flatten { get; set; } = MyOptions.bFlatten;

        /// <summary>
        /// Created with the object, so the bar is drawn on whatever console row the cursor is on at
        /// that moment.
        /// </summary>
        public InfoBar theInfoBar { get; set; } = new InfoBar();

        public PDFrasterize(string aFile, int iDPI, bool bFlatten)
        {
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            try
            {
                // A missing file resolves to an empty string here, which the check below turns
                // into an exception handled by the catch.
                aFile = MyShell.ExpandFilePath(aFile);
                InputFile = aFile;

                IsConverted = false;
                Compression = ((iDPI <= MyOptions.c_MAX_DPI) & (iDPI > 0)) ? iDPI : MyOptions.c_DEFAULT_DPI;
                Flatten = bFlatten;

                if (!File.Exists(InputFile))
                {
                    throw new InvalidOperationException(STRINGS.FileNotExists);
                }

                theInfoBar.UpdateFirstField(STRINGS.Main1_Loading);
                List<MemoryStream> images = ConvertPdfToCompressedJpeg(InputFile, Compression, Flatten);

                theInfoBar.UpdateTotalProgress(10);

                FileInfo fileInfo = new FileInfo(aFile);
                string? fileDirectory = fileInfo.DirectoryName;
                if (fileDirectory == null)
                {
                    fileDirectory = "";
                }

                string filename = Path.GetFileNameWithoutExtension(aFile);
                string extension = Path.GetExtension(aFile);
                // For "/docs/report.pdf" the target is "/docs/report_rasterized.pdf".
                string outputPdfPath = Path.Combine(fileDirectory, filename + "_rasterized" + extension);

                // verifica se il file esiste
                outputPdfPath = MyFile.GetFirstFreeFilename(outputPdfPath);

                theInfoBar.UpdateFirstField(STRINGS.Main3_Rebuilding);
                CreatePdfFromImages(images, outputPdfPath);

                FileConverted = outputPdfPath;
                IsConverted = true;

            }
            catch (Exception ex)
            {
                // Any failure in loading, rendering or saving lands here; the message goes to
                // stderr and the log, and IsConverted stays false so Main does not count the file.
                Error = ex.ToString() + InputFile;
                IsConverted = false;
                MyConsole.WritePaddedError(STRINGS.ConversionError + InputFile.HeadAndTail(60) + " - " + ex.ToString());
            }

            stopwatch.Stop();

            // Both gauges are filled and the elapsed time shown whether or not the conversion
            // succeeded.
            theInfoBar.UpdateSingleProgress(20);
            theInfoBar.UpdateTotalProgress(20);
            theInfoBar.UpdateSecondField($"{stopwatch.Elapsed.TotalSeconds} sec");

            // Moves past the bar's line so the next output does not overwrite it.
            if (!MyOptions.bSilent) { Console.Write(Environment.NewLine); }

        }



        /// <summary>
        /// Pages are rendered in order, so list index i holds page i+1; every JPEG is kept in
        /// memory until the PDF is rebuilt.
        /// </summary>
        public List<MemoryStream> ConvertPdfToCompressedJpeg(string pdfPath, int iDPI, bool bFlatten)
        {
            List<MemoryStream> images = new List<MemoryStream>();

            using var stream = new FileStream(pdfPath, FileMode.Open, FileAccess.Read);
            var pageCount = Conversion.GetPageCount(stream, true, null);

            theInfoBar.UpdateTotalProgress(5);
            theInfoBar.UpdateFirstField(STRINGS.Main2_Rasterizing);
            for (var i = 0; i <= pageCount - 1; i++)
            {

                string sCount = "[p. " + string.Format("{0:0000}", (i + 1)) + "/" + string.Format("{0:0000}", pageCount) + "]";

                // WithAnnotations and WithFormFill both follow bFlatten, so with flatten off
                // annotations and form fields are left out of the image.
                var conversionOptions = new RenderOptions()
                {
                    Dpi = iDPI,
                    WithAnnotations = bFlatten,
                    WithFormFill = bFlatten,
                    WithAspectRatio = true,
                };

                MyLog.Logger.Info(" - " + STRINGS.Processing + " " + sCount);
                theInfoBar.UpdateSecondField(sCount);
                // The page gauge scales to 20 cells: with 8 pages, page 4 gives (4*20)/8 = 10.
                theInfoBar.UpdateSingleProgress(((i + 1) * 20) / pageCount);

                // Rewound before each render so every call reads the PDF from its start.
                stream.Position = 0;

                using (var imageStream = new MemoryStream())
                {
                    // The true argument keeps the source stream open so it can serve the next
                    // page.
                    Conversion.SaveJpeg(imageStream, stream, i, true, null, conversionOptions);
                    images.Add(imageStream);
                }
            }

            return (images);

        }

        /// <summary>
        /// Adds one page of PdfSharpCore's default size per image and scales the image to fill it,
        /// so the output has one page per rendered page.
        /// </summary>
        public void CreatePdfFromImages(List<MemoryStream> images, string outputPdfPath)
        {
            theInfoBar.UpdateFirstField(STRINGS.Main3_Rebuilding);

            // Creazione di un nuovo documento PDF
            PdfDocument pdfDocument = new PdfDocument();

            int nCount = 0;
            int numToConvert = images.Count;

            foreach (MemoryStream imageStream in images)
            {
                nCount += 1;

                string sCount1 = "[img " + string.Format("{0:0000}", nCount) + "/" + string.Format("{0:0000}", numToConvert) + "]";
                MyLog.Logger.Info(" - " + STRINGS.Processing + " " + sCount1);
                theInfoBar.UpdateSecondField(sCount1);
                theInfoBar.UpdateSingleProgress((nCount * 20) / numToConvert);

                // Crea una nuova pagina nel documento
                PdfPage pdfPage = pdfDocument.AddPage();

                // Crea un oggetto XImage dal flusso dell'immagine
                XImage xImage = XImage.FromStream(() => new MemoryStream(imageStream.ToArray()));

                // Ottieni il contesto grafico della pagina PDF
                using (XGraphics gfx = XGraphics.FromPdfPage(pdfPage))
                {
                    // Ridimensiona l'immagine per adattarla alla pagina PDF
                    gfx.DrawImage(xImage, 0, 0, pdfPage.Width, pdfPage.Height);
                }

            }

            theInfoBar.UpdateTotalProgress(15);
            theInfoBar.UpdateFirstField(STRINGS.Main4_Saving);
            // The document is written in one go here; nothing reaches disk before this call.
            pdfDocument.Save(outputPdfPath);

        }

    }
}
