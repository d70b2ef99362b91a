/*
 * Scans every command-line argument, ignoring case, for switches that either open a helper file
 * and end the process or change an option for this run and save it to the settings file. Options
 * go through MyOptions.AddOrUpdateAppSettings, so they stay in effect on later runs as well.
 * Arguments that match no switch are ignored here, which lets file names share the same array.
 * Every argument is tested against every group in turn, so one later group never depends on an
 * earlier one matching.
 */
namespace MY
{

    public static class MyArgSwitches
    {
        public static void ProcessSwitches(string[] args)
        {
            foreach (string aARG in args)
            {
                // Lowercasing makes switches case-insensitive; the DPI value is also read from
                // this lowered copy.
                string aArgLower = aARG.ToLower();

                // Help prints and exits with code 0 through ExitAppWithMsg, so later arguments are
                // never examined.
                if ((aArgLower.Equals("--help")) | (aArgLower.Equals("-h")))
                {
                    MyConsole.ShowHelp();
                    MyConsole.ExitAppWithMsg("");
                }

                // --log opens the file path set by MyLog.InitLog; it has no short form.
                if (aArgLower.Equals("--log"))
                {
                    if (System.IO.File.Exists(MyLog.theLogFileName))
                    {
                        MyConsole.LaunchFileAndExitApp(MyLog.theLogFileName);
                    }
                    else
                    {
                        MyConsole.ExitAppWithErrorMsg(STRINGS.FileNotExists + MyLog.theLogFileName);
                    }
                }

                if ((aArgLower.Equals("--license")) | (aArgLower.Equals("-l")))
                {
                    // The Italian file is picked when the installed UI culture is Italian, the
                    // same test InitLanguage uses; the paths come from InitVars and the files from
                    // InitEmbeddedFiles.
                    string filelicense = (System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "it" ? MyInit.licenza_FILE : MyInit.license_FILE);

                    if (System.IO.File.Exists(filelicense))
                    {
                        MyConsole.LaunchFileAndExitApp(filelicense);
                    }
                    else
                    {
                        MyConsole.ExitAppWithErrorMsg(STRINGS.FileNotExists + filelicense);
                    }
                }

                if ((aArgLower.Equals("--readme")) | (aArgLower.Equals("-r")))
                {
                    string filereadme = (System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "it" ? MyInit.leggimihtm_FILE : MyInit.readmehtm_FILE);

                    if (System.IO.File.Exists(filereadme))
                    {
                        MyConsole.LaunchFileAndExitApp(filereadme);
                    }
                    else
                    {
                        MyConsole.ExitAppWithErrorMsg(STRINGS.FileNotExists + filereadme);
                    }
                }

                // StartsWith means any argument beginning with --openopt, such as --openoptions,
                // also matches.
                if ((aArgLower.StartsWith("--openopt")) | (aArgLower.Equals("-oo")))
                {
                    if (System.IO.File.Exists(MyOptions.theConfigFileName))
                    {
                        MyConsole.LaunchFileAndExitApp(MyOptions.theConfigFileName);
                    }
                    else
                    {
                        MyConsole.ExitAppWithErrorMsg(STRINGS.FileNotExists + MyOptions.theConfigFileName);
                    }
                }

                // Because bSilent is set before WriteLine, the confirmation of silent mode is only
                // logged, not printed.
                if ((aArgLower.Equals("--silent")) | (aArgLower.Equals("-s")))
                {
                    MyOptions.bSilent = true;
                    MyOptions.AddOrUpdateAppSettings("Silent", "1");
                    // GetAutoSilentState reads the saved settings value rather than bSilent, so it
                    // shows what was stored.
                    MyConsole.WriteLine(STRINGS.OptionsSilent + MyOptions.GetAutoSilentState());
                }
                else if ((aArgLower.Equals("--verbose")) | (aArgLower.Equals("-v")))
                {
                    MyOptions.bSilent = false;
                    MyOptions.AddOrUpdateAppSettings("Silent", "0");
                    MyConsole.WriteLine(STRINGS.OptionsSilent + MyOptions.GetAutoSilentState());
                }

                if ((aArgLower.Equals("--flat")) | (aArgLower.Equals("-f")))
                {
                    MyOptions.bFlatten = true;
                    MyOptions.AddOrUpdateAppSettings("Flatten", "1");
                    MyConsole.WriteLine(STRINGS.OptionsFlatten + MyOptions.GetAutoFlattenState());
                }
                else if ((aArgLower.Equals("--noflat")) | (aArgLower.Equals("-nf")))
                {
                    MyOptions.bFlatten = false;
                    MyOptions.AddOrUpdateAppSettings("Flatten", "0");
                    MyConsole.WriteLine(STRINGS.OptionsFlatten + MyOptions.GetAutoFlattenState());
                }

                // The text after the first '=' is parsed, so "--dpi=300" gives 300; values outside
                // 1..1200 and non-numeric text, read as 0, print an error and leave the DPI
                // unchanged.
                if ((aArgLower.StartsWith("--dpi=")) | (aArgLower.StartsWith("-d=")))
                {
                    int inDPI = MyInt.StrToInt(aArgLower.Substring(aArgLower.IndexOf('=') + 1), 0);
                    if ((inDPI > 0) && (inDPI <= MyOptions.c_MAX_DPI))
                    {
                        MyOptions.iDPI = inDPI;
                        MyOptions.AddOrUpdateAppSettings("DPI", inDPI.ToString());
                        MyConsole.WriteLine(STRINGS.OptionsDPI + MyOptions.GetDPI().ToString());
                    }
                    else
                    {
                        MyConsole.WriteError(STRINGS.OptionsValueError + "(1/100): " + aArgLower);
                    }

                }

            } // for each

        } // function

    } // MyArgSwitches
} // namespace
