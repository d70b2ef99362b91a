/*
 * One test per job of the program, each starting rastpdf as a user would (see Rastpdf), plus the
 * rules those jobs rest on: the first free output name, value errors that leave the DPI alone, a
 * stored DPI out of range reset to 150.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using PDFtoImage;

namespace MY.Tests
{
    /// <summary>
    /// Each test builds its own Rastpdf, so every test gets a fresh temporary HOME, work folder and
    /// settings file, and no state carries from one test to the next.
    /// </summary>
    public class JobTests
    {
        private static int PageCount(string pdf)
        {
            using var s = File.OpenRead(pdf);
            // Opens the output PDF again with PDFtoImage, so the page count comes from what
            // rastpdf actually wrote rather than from its console text.
            return Conversion.GetPageCount(s, false, null);
        }

        private static string Latin1(string file)
        {
            // Latin-1 maps every byte to exactly one character, so binary stream data cannot break
            // decoding and the PDF's dictionary keys can be searched as plain text.
            return System.Text.Encoding.Latin1.GetString(File.ReadAllBytes(file));
        }

        [Fact]
        public void RasterizesEachFileIntoImagePages()
        {
            var r = new Rastpdf();
            Rastpdf.MakePdf(Path.Combine(r.Work, "a.pdf"), 2);
            Rastpdf.MakePdf(Path.Combine(r.Work, "b c.pdf"), 1);

            // Run passes arguments through ArgumentList with no shell in between, so "*.pdf"
            // reaches rastpdf as a literal pattern and the program expands the wildcard itself.
            var first = r.Run("*.pdf");
            // The exit code equals the number of converted files, here a.pdf and "b c.pdf".
            Assert.Equal(2, first.Code);
            Assert.Contains("[p. 0002/0002]", first.Out);
            string a = Path.Combine(r.Work, "a_rasterized.pdf");
            Assert.Equal(2, PageCount(a));
            // Two pages give two image XObjects, one per page, which shows each page was replaced
            // by a single picture.
            Assert.Equal(2, Regex.Matches(Latin1(a), @"/Subtype\s*/Image").Count);
            Assert.DoesNotContain("/Font", Latin1(a));
            Assert.Equal(1, PageCount(Path.Combine(r.Work, "b c_rasterized.pdf")));

            // A second run never overwrites: the first free name gets _1; an argument in a folder
            // that does not exist is skipped.
            r.Env["PDFDIR"] = r.Work;
            // "nofolder/a.pdf" is skipped, "a.pdf" collides with a_rasterized.pdf from the first
            // run, and %PDFDIR% is expanded by rastpdf, giving the second file again; so two files
            // convert, both with the _1 suffix.
            var second = r.Run("nofolder/a.pdf", "a.pdf", "%PDFDIR%/b c.pdf");
            Assert.Equal(2, second.Code);
            Assert.Equal(2, PageCount(Path.Combine(r.Work, "a_rasterized_1.pdf")));
            Assert.True(File.Exists(Path.Combine(r.Work, "b c_rasterized_1.pdf")));
        }

        [Fact]
        public void AFileThatIsNotAPdfIsReportedAndNotCounted()
        {
            var r = new Rastpdf();
            File.WriteAllText(Path.Combine(r.Work, "bad.pdf"), "not a pdf");
            Rastpdf.MakePdf(Path.Combine(r.Work, "good.pdf"), 1);

            var run = r.Run("bad.pdf", "good.pdf");
            // Only good.pdf counts toward the exit code; the bad file's error goes to stderr and
            // to the log, and it leaves no output file.
            Assert.Equal(1, run.Code);
            Assert.Contains("error during conversion", run.Err);
            Assert.Contains("error during conversion", File.ReadAllText(r.LogFile));
            Assert.False(File.Exists(Path.Combine(r.Work, "bad_rasterized.pdf")));
            Assert.True(File.Exists(Path.Combine(r.Work, "good_rasterized.pdf")));
        }

        [Fact]
        public void DpiIsUsedAndSavedAndBadValuesAreRefused()
        {
            var r = new Rastpdf(dpi: 5000);
            Rastpdf.MakePdf(Path.Combine(r.Work, "a.pdf"), 1);

            // A stored value out of range is reset to the default at start.
            Assert.Contains("DPI for generated images => 150", r.Run("-h").Out);
            Assert.Equal("150", r.Setting("DPI"));

            var run = r.Run("-d=72", "a.pdf");
            Assert.Equal(1, run.Code);
            Assert.Equal("72", r.Setting("DPI"));
            // A US-letter page, 612 points wide, gives a 612-pixel image at 72 DPI.
            Assert.Matches(@"/Width\s+612\b", Latin1(Path.Combine(r.Work, "a_rasterized.pdf")));

            // Zero, 5000 and a non-number each give their own out-of-range message, three in all,
            // and none of them replaces the saved 72.
            var bad = r.Run("-d=0", "--dpi=5000", "-d=abc");
            Assert.Equal(3, Regex.Matches(bad.Err, "the options is out of range").Count);
            Assert.Equal("72", r.Setting("DPI"));
        }

        [Fact]
        public void FlattenDrawsAnnotationsAndNoFlattenLeavesThemOut()
        {
            var r = new Rastpdf();
            Rastpdf.MakePdf(Path.Combine(r.Work, "flat.pdf"), 1, annotation: true);
            Rastpdf.MakePdf(Path.Combine(r.Work, "noflat.pdf"), 1, annotation: true);

            // The settings file starts with Flatten at 1, so the switch to 0 proves that -nf
            // writes the setting.
            r.Run("-f", "flat.pdf");
            Assert.Equal("1", r.Setting("Flatten"));
            r.Run("-nf", "noflat.pdf");
            Assert.Equal("0", r.Setting("Flatten"));

            // The annotation's centre, 400,500 on the 612x792 source page, as a share of the page.
            SkiaSharp.SKColor Centre(string pdf)
            {
                using var s = File.OpenRead(Path.Combine(r.Work, pdf));
                using var bmp = Conversion.ToImage(s, 0, false, null, new RenderOptions() { Dpi = 72 });
                // The annotation spans 300..500 by 400..600 in PDF points, so its centre is
                // 400,500 with y counted from the bottom; images count rows from the top, so the
                // row is 792 - 500 = 292, and at 72 DPI that is pixel 400,292.
                return bmp.GetPixel((int)(bmp.Width * 400.0 / 612), (int)(bmp.Height * 292.0 / 792));
            }
            var flat = Centre("flat_rasterized.pdf");
            // With flattening the annotation's red fill is part of the rasterized page.
            Assert.True(flat.Red > 200 && flat.Green < 80 && flat.Blue < 80, flat.ToString());
            var noflat = Centre("noflat_rasterized.pdf");
            // Without flattening the same spot is white, because the blue square only covers
            // 100..200 and so does not reach it.
            Assert.True(noflat.Red > 200 && noflat.Green > 200 && noflat.Blue > 200, noflat.ToString());
        }

        [Fact]
        public void SilentWritesToTheLogOnlyUntilVerbose()
        {
            var r = new Rastpdf();
            Rastpdf.MakePdf(Path.Combine(r.Work, "a.pdf"), 1);

            var silent = r.Run("-s", "a.pdf");
            Assert.Equal(1, silent.Code);
            Assert.DoesNotContain("converted as", silent.Out);
            // Silent mode only hides console output; the log still records each conversion.
            Assert.Contains("converted as", File.ReadAllText(r.LogFile));
            Assert.Equal("1", r.Setting("Silent"));

            // Saved: the next run without the switch is silent too.
            Assert.DoesNotContain("Processing file", r.Run("a.pdf").Out);

            // -v both shows the output again and saves Silent back to 0.
            var verbose = r.Run("-v", "a.pdf");
            Assert.Contains("converted as", verbose.Out);
            Assert.Equal("0", r.Setting("Silent"));
        }

        [Fact]
        public void HelpShowsUsageAndCurrentOptions()
        {
            var run = new Rastpdf().Run("--help");
            Assert.Equal(0, run.Code);
            Assert.Contains("-nf     |--noflat", run.Out);
            Assert.Contains("*** CURRENT OPTIONS are:", run.Out);
            // OFF matches Silent = 0 in the settings file written by Rastpdf.
            Assert.Contains("Auto silent => OFF", run.Out);
            Assert.Contains("DPI for generated images => 150", run.Out);
        }

        [Fact]
        public void LicenseOpensTheFileOfTheUiLanguage()
        {
            var r = new Rastpdf();
            // BROWSER is set to cat, so the file rastpdf asks to open is printed to stdout, and
            // the test can read the license text there.
            var run = r.Run("--license");
            Assert.Equal(0, run.Code);
            Assert.Contains("Free for personal use.", run.Out);

            // Changing LANG alone makes rastpdf pick the Italian license file.
            r.Lang = "it_IT.UTF-8";
            Assert.Contains("Gratis per uso personale.", r.Run("-l").Out);
        }

        [Fact]
        public void ReadmeOpensTheGuideOfTheUiLanguage()
        {
            var r = new Rastpdf();
            var run = r.Run("-r");
            Assert.Equal(0, run.Code);
            Assert.Contains("<title>rastpdf - README</title>", run.Out);

            r.Lang = "it_IT.UTF-8";
            Assert.Contains("<title>rastpdf - LEGGIMI</title>", r.Run("--readme").Out);
        }

        [Fact]
        public void LogOpensTheLogFile()
        {
            var run = new Rastpdf().Run("--log");
            Assert.Equal(0, run.Code);
            // Log lines hold fields split by '|', here the level and the logger name.
            Assert.Contains("|INFO|MY.MyLog|*** rastpdf - ", run.Out);
        }

        [Fact]
        public void OpenOptOpensTheSettingsFile()
        {
            var run = new Rastpdf().Run("-oo");
            Assert.Equal(0, run.Code);
            // The printed settings file shows DPI at its default, as Rastpdf wrote it.
            Assert.Contains("<add key=\"DPI\" value=\"150\" />", run.Out);
        }

        [Fact]
        public void NoArgumentsIsAnError()
        {
            var run = new Rastpdf().Run();
            // Running with no arguments ends with exit code 255 and writes the message to stderr.
            Assert.Equal(255, run.Code);
            Assert.Contains("No arguments or file to process", run.Err);
        }

        [Fact]
        public void FirstRunMakesTheUserFolder()
        {
            // With no settings file, rastpdf creates the app folder, default settings and document
            // copies on this run.
            var r = new Rastpdf(withConfig: false);
            // No settings file yet, so the update check goes through a proxy on a closed port.
            r.Env["http_proxy"] = "http://127.0.0.1:" + Rastpdf.FreePort();
            r.Run("-v");

            Assert.Equal(("0", "1", "150"), (r.Setting("Silent"), r.Setting("Flatten"), r.Setting("DPI")));
            string src = Path.Combine(Rastpdf.RepoRoot(), "src");
            foreach (string f in new[] { "README.html", "LEGGIMI.html", "license.txt", "licenza.txt" })
            {
                // Each document placed in the user folder must match its source in src/ exactly.
                Assert.Equal(File.ReadAllText(Path.Combine(src, f)), File.ReadAllText(Path.Combine(r.AppFolder, f)));
            }
            Assert.Contains("OK copy", File.ReadAllText(r.LogFile));
        }

        [Fact]
        public void UpdateCheckReportsTheSiteVersion()
        {
            int port = Rastpdf.FreePort();
            // The port becomes UpdateSite in the settings file, so each run asks the stub site on
            // it.
            var r = new Rastpdf(updateSite: "http://127.0.0.1:" + port);
            // Opens the site on about one run in ten: echo keeps it harmless.
            r.Env["BROWSER"] = "echo";

            var site = Rastpdf.StartSite(port, "9.9.9");
            try
            {
                Assert.Contains("Found on the site an update to version : 9.9.9", r.Run("-v").Out);
            }
            finally
            {
                // Waiting for the stub to exit frees the port before a new stub is started on it.
                site.Kill();
                site.WaitForExit();
            }

            // The stub reports the test's own rastpdf.dll version, which leads to the
            // already-updated message; rastpdf adds ": " and the version after the ">=" text.
            string own = AssemblyName.GetAssemblyName(Path.Combine(AppContext.BaseDirectory, "rastpdf.dll")).Version!.ToString();
            site = Rastpdf.StartSite(port, own);
            try
            {
                Assert.Contains("The app is yet updated at version >=: " + own, r.Run("-v").Out);
            }
            finally
            {
                site.Kill();
                site.WaitForExit();
            }

            // Site down: one error line, and the switches still run.
            var down = r.Run("-d=200");
            Assert.Single(Regex.Matches(down.Err, "updating from site http://127.0.0.1:" + port));
            Assert.Equal("200", r.Setting("DPI"));
        }

        [Fact]
        public void ItalianMessagesAndHelp()
        {
            var r = new Rastpdf() { Lang = "it_IT.UTF-8" };
            Rastpdf.MakePdf(Path.Combine(r.Work, "a.pdf"), 1);

            var run = r.Run("-v", "a.pdf");
            Assert.Contains("Modalità silenziosa => OFF", run.Out);
            Assert.Contains("Esamino il file", run.Out);
            Assert.Contains(" convertito come ", run.Out);
            // UpdateSite points at a closed port, so the update error appears, in Italian, on
            // stderr.
            Assert.Contains("nell'update dal sito", run.Err);

            var help = r.Run("-h");
            Assert.Contains("*** Sintassi:", help.Out);
            Assert.Contains("-f      |--flat\tAppiattisce", help.Out);
            // The language is shown by its short code, it, taken from LANG it_IT.UTF-8.
            Assert.Contains("Linguaggio corrente: it", help.Out);
        }
    }
}
