/*
 * Console output helpers that respect silent mode and always copy the message to the NLog log,
 * plus helpers that end the process. Exit codes are -1 after an error message and 0 after a normal
 * message or after handing a file to its default application. Each writer checks MyOptions.bSilent
 * at call time, so silent mode set by a switch takes effect at once.
 */
namespace MY
{
    public class MyConsole
    {
        public static void ExitAppWithErrorMsg(string anExitMsg)
        {
            WriteError(anExitMsg);
            // Environment.Exit ends the process immediately, so callers such as the switch
            // handlers never return to Main.
            Environment.Exit(-1);

        }

        public static void ExitAppWithMsg(string anExitMsg)
        {
            WriteLine(anExitMsg);
            Environment.Exit(0);
        }

        public static void LaunchFileAndExitApp(string aFileName)
        {
            // ShellOpen starts the viewer without waiting for it, so the process can exit straight
            // afterwards.
            MyShell.ShellOpen(aFileName);
            Environment.Exit(0);

        }

        public static void ShowTitle()
        {
            // Falls back to "1.0.0" when the assembly carries no version.
            string aVersion = System.Reflection.Assembly.GetExecutingAssembly()?.GetName()?.Version?.ToString() ?? "1.0.0";

            WriteLine("**************************************************************************************");
            WriteLine("*** " + MyInit.cAppName + " - " + aVersion);
            WriteLine(STRINGS.ConsoleCopyright);
            WriteLine("**************************************************************************************");

        }
        /// <summary>
        /// Help writes straight to the console so it appears even in silent mode, and it reports
        /// the values stored in the settings file.
        /// </summary>
        public static void ShowHelp()
        {

            System.Console.WriteLine(STRINGS.ConsoleHelp);
            System.Console.WriteLine(STRINGS.OptionsSilent + MyOptions.GetAutoSilentState());
            System.Console.WriteLine(STRINGS.OptionsDPI + MyOptions.GetDPI().ToString());
            System.Console.WriteLine(STRINGS.ConsoleLanguage + System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);

        }

        public static void WriteLine(string s)
        {
            if (!MyOptions.bSilent)
            {
                System.Console.WriteLine(s);
            }
            MyLog.Logger.Info(s);
        }

        public static void WriteError(string s)
        {
            if (!MyOptions.bSilent)
            {
                System.Console.Error.WriteLine(STRINGS.ConsoleError + s);
            }
            MyLog.Logger.Error(s);
        }

        public static void WritePaddedError(string s)
        {
            if (!MyOptions.bSilent)
            {
                // HeadAndTail shortens the message to about 60 characters on screen while the log
                // keeps the full text.
                System.Console.Error.WriteLine("       " + STRINGS.ConsoleError + s.HeadAndTail(60));
            }
            MyLog.Logger.Error(s);
        }


        public static void WritePaddedLine(string s)
        {
            if (!MyOptions.bSilent)
            {
                System.Console.WriteLine("       " + s);
            }
            MyLog.Logger.Info(s);
        }


    }
}
