/*
 * Holds every user-facing text as a public static field that the rest of the program reads when it
 * prints. SetLangEng fills all of them with English, and SetLangIta (in STRINGS.Italian.cs) calls
 * it first and then overwrites the translated ones, so any text missing from the Italian set stays
 * English.
 * The fields declared here start as empty strings until one of these methods assigns them; the
 * others get their English values from their initializers in STRINGS.Italian.cs.
 */
namespace MY
{
    public partial class STRINGS
    {

        public static void SetLangEng()
        {

            // Trailing spaces align values printed after these labels, e.g. "DPI       : 150".
            OptionsSilent = "Silent  : ";
            OptionsFlatten = "Flatten    : ";
            OptionsDPI = "DPI       : ";

            MainConverting = "Converting... ";
            // Y, A and N are the answers this prompt offers; the Italian version uses S, TS and N.
            MainOverWriteOrExit = "File exists, overwrite 'Y'; all files overwrite 'A'; cancel 'N'... ";
            MainFINISHED = "FINISH!";
            MainNOTCONVERTED = "NOT CONVERTED";
            MainCONVERTED = "CONVERTED";
            MainSKIPPED = "SKIPPED";
            MainERROR = "ERROR";
            // Printed by Main when started with no arguments, just before it exits with -1.
            MainNoArguments = "No files or arguments indicated!";
            // Followed by the folder path and the exception text in MyInit.InitVars.
            Main_BLOCKINGERRORCREATINGDIRECTORY = "ERROR! Unable to make directory ";

            // MainProcessingAFile opens both the total-count line and each per-file line in Main.
            MainProcessingAFile = "START! Processing ";
            MainProcessedXFIles = "FINISH! Processed : ";
            MainConvertedIn = "Converted in : ";
            // Followed by the shortened input path and the exception text in PDFrasterize.
            ConversionError = "Conversion error : ";

            // Stage labels are shown by InfoBar, which keeps only their last 20 characters; these
            // fit within that width.
            Main1_Loading = "1) Loading        ";
            Main2_Rasterizing = "2) Rasterizing    ";
            Main3_Rebuilding = "3) Rebuilding    ";
            Main4_Saving = "4) Saving       ";

            OptionsSwitchError = "Switch error!";
            OptionsValueError = "Value error : ";
            // Prefixes the exception text when the settings file cannot be saved.
            OptionsWriteError = "Error writing configuration : ";

            OptionsPleaseWait = "Please wait...";
            OptionsModified = "Modified true";
            OptionsNotmodified = "Modified false";

            // Shown under the title by MyConsole.ShowTitle.
            ConsoleCopyright = "*** This is an open-source program! Send comments to feedback@updates.example";
            // Prefixes every error that MyConsole writes to stderr.
            ConsoleError = "ERROR! ";
            // Printed by --help; the verbatim string uses doubled quotes for literal ones, and the
            // quoted file name in the usage line shows that names with spaces or punctuation must
            // be quoted.
            ConsoleHelp = @"USAGE: RASTPDF.exe [arg1] [arg2] ""add.,itional?file name"".pdf [ ... ];

   [-h | --help]-> Show this help
   [-v | --verbose]-> Verbose mode, show all information in console
   [-s | --silent]-> Silent mode, do not show information in console

Options:

   [-d=### | --dpi=###]-> Comprssion interpolated image DPI; default is 150

Options (modified and saved to option file):

   [-v | --verbose] -> Verbose on (default)
   [-s | --silent] -> Verbose off
   [-f | --flatten] -> Flatten ON
   [-nf| --noflatten] -> Flatten OFF
   [-d=### | --dpi=###] -> DPI on (default is 150)

Example:

   RASTPDF.exe -f -d=50 document.pdf
   process a document.pdf with flatten and DPI = 50

Example 2:

   RASTPDF.exe ""*.pdf"" 
   process an entire directory";

            // The path follows directly, hence the trailing space.
            FileNotExists = "File not found ";
            FileGenericError = "File not copied to ";

            // UpdateFound and UpdateNotFound are followed by ": " and the version read from the
            // site.
            UpdateFound = "Tool update found on website";
            UpdateNotFound = "Tool version checked ok";
            UpdateError = "Update error : ";

        } // SetLangEng()

        /// <summary>
        /// Texts that only SetLangEng and SetLangIta assign; every other text assigned there is
        /// declared in STRINGS.Italian.cs with its English value.
        /// </summary>
        public static string MainConverting = "";
        public static string MainOverWriteOrExit = "";
        public static string MainFINISHED = "";
        public static string MainNOTCONVERTED = "";
        public static string MainCONVERTED = "";
        public static string MainSKIPPED = "";
        public static string MainERROR = "";

        public static string OptionsSwitchError = "";

        public static string OptionsPleaseWait = "";
        public static string OptionsModified = "";
        public static string OptionsNotmodified = "";

    }
}
