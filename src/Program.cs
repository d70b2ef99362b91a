/*
 * Sets up language, logging, per-user paths, stored options, embedded docs and the update check,
 * then applies switches, expands the file arguments and rasterizes each matching file in turn. The
 * order matters: strings are set before anything prints, the log before the first WriteLine, and
 * InitVars before InitConfig and InitEmbeddedFiles, which rely on the folder and paths it builds.
 */
using MY;

internal class Program
{
    private static int Main(string[] args)
    {
        MyInit.InitLanguage();
        MyLog.InitLog();
        MyConsole.ShowTitle();
        MyInit.InitVars();
        MyOptions.InitConfig();
        MyInit.InitEmbeddedFiles();
        MyUpdate.CheckUpdate();

        // With no arguments, ExitAppWithErrorMsg ends the process here with exit code -1.
        if (args.Length < 1)
        {
            MyConsole.ExitAppWithErrorMsg(STRINGS.MainNoArguments);
        }

        // Switches are applied before file expansion so that -d, -f and -s affect this run; help,
        // log, license, readme and openopt end the process inside this call.
        MyArgSwitches.ProcessSwitches(args);
        int nCount = 0;
        int nProcessed = 0;

        // Switches are expanded too, but they only match files literally named like them, so they
        // normally add nothing.
        string[] argumentiValidi = MyShell.ExpandFilePaths(args);
        int numtoprocess = argumentiValidi.Length;

        if (numtoprocess < 1) // niente... esci
        {
            return 0;
        }

        var stopwatchGenerale = new System.Diagnostics.Stopwatch();
        stopwatchGenerale.Start();

        if (!MyOptions.bSilent) { MyConsole.WriteLine(STRINGS.MainProcessingAFile + "[" + numtoprocess.ToString() + "]"); }

        foreach (string sItem in argumentiValidi)
        {
            nCount += 1;

            if (System.IO.File.Exists(sItem))
            {
                // Four-digit counter, e.g. the seventh file shows as [0007].
                string sCount = string.Format("{0:0000}", nCount);
                MyConsole.WriteLine("[" + sCount + "] - " + STRINGS.MainProcessingAFile + " - " + sItem.HeadAndTail(70));
                var aPDF = new PDFrasterize(sItem, MyOptions.iDPI, MyOptions.bFlatten);

                if (aPDF.IsConverted)
                {
                    MyConsole.WriteLine("       > " + STRINGS.MainConvertedIn + aPDF.FileConverted.HeadAndTail(60));
                   
                    nProcessed += 1;

                }
            }

        }

        stopwatchGenerale.Stop();

        if ((nCount > 0) && (!MyOptions.bSilent)) { MyConsole.WriteLine($"{STRINGS.MainProcessedXFIles} {nProcessed}/{numtoprocess.ToString() } in {stopwatchGenerale.Elapsed.TotalSeconds} sec"); }

        if (!MyOptions.bSilent) { System.Console.WriteLine(""); }

        // The exit code is the number of converted files, so 0 means no file matched or none
        // converted.
        return nProcessed;
    }


}
