/*
 * Holds every user-facing text as a public static field that the rest of the program reads when it
 * prints. SetLangEng fills all of them with English, and SetLangIta calls it first and then
 * overwrites the translated ones, so any text missing from the Italian set stays English. Fields
 * start as empty strings until one of these methods assigns them, so the language is chosen at the
 * very start of Main, before any output.
 */
namespace MY
{
    public class STRINGS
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

        public static void SetLangIta()
        {

            // Default is Eng()
            SetLangEng();

            // Italian words
            OptionsSilent = "Silenzioso : ";
            // OptionsFlatten and OptionsDPI keep the English text because the labels are the same
            // in both languages.
            OptionsFlatten = "Flatten    : ";
            OptionsDPI = "DPI       : ";

            MainConverting = "Conversione... ";
            MainOverWriteOrExit = "Il file esiste, sovrascrivi 'S'; tutti i file 'TS'; annulla 'N'... ";
            MainFINISHED = "TERMINATO!";
            MainNOTCONVERTED = "NON CONVERTITO";
            MainCONVERTED = "CONVERTITO";
            MainSKIPPED = "SALTATO";
            MainERROR = "ERRORE";
            MainNoArguments = "Nessun file o argomento indicato!";
            Main_BLOCKINGERRORCREATINGDIRECTORY = "ERRORE! Impossibile creare la cartella ";

            MainProcessingAFile = "INIZIO! Elaborazione ";
            MainProcessedXFIles = "FINE! File elaborati : ";
            MainConvertedIn = "Convertito in : ";
            ConversionError = "Errore di conversione : ";

            Main1_Loading = "1) Caricamento    ";
            Main2_Rasterizing = "2) Rasterizzo      ";
            Main3_Rebuilding = "3) Ricostruzione  ";
            Main4_Saving = "4) Salvataggio    ";

            OptionsSwitchError = "Errore dello switch!";
            OptionsValueError = "Errore di valore : ";
            OptionsWriteError = "Errore scrittura configurazioni : ";

            OptionsPleaseWait = "Attendi prego...";
            OptionsModified = "Modificato : SI";
            OptionsNotmodified = "Modificato : NO";

            ConsoleCopyright = "*** Questo è un programma opensource! Invia feedback a feedback@updates.example";
            ConsoleError = "ERRORE! ";
            // The Italian help lists the same switches as the English one, so both need changing
            // together.
            ConsoleHelp = @"UTILIZZO: RASTPDF.exe [arg1] [arg2] ""altro .,nome?del file"".pdf [ ... ];

   [-h | --help]-> Mostra questo help
   [-v | --verbose]-> Modalità verbosa, mostra tutte le informazioni nella console
   [-s | --silent]-> Modalità silenziosa, non mostra l'attività nella console

Opzioni:

   [-d=### | --dpi=###]-> DPI dell'immagine di compressione interpolata; il valore di default è 150

Opzioni (modificabili e salvate nel file di configurazione):

   [-v | --verbose] -> Verbose on (default)
   [-s | --silent] -> Verbose off
   [-f | --flatten] -> Flatten ON
   [-nf| --noflatten] -> Flatten OFF
   [-d=### | --dpi=###] -> DPI on (default is 150)

Esempio:

   RASTPDF.exe -f -d=50 documento.pdf
   elabora un documento.pdf in modalità flatten a 50 dpi

Esempio 2:

   RASTPDF.exe ""*.pdf"" 
   elabora un'intera cartella";

            FileNotExists = "File non trovato ";
            FileGenericError = "File non copiato in ";

            UpdateFound = "Trovato aggiornamento su sito";
            UpdateNotFound = "Comparato con il sito ok";
            UpdateError = "Errore di aggiornamento : ";

        } // SetLangIta()

        /// <summary>
        /// Every text assigned in SetLangEng is declared here; a new text needs a line here plus
        /// values in both methods where the wording differs.
        /// </summary>
        public static string OptionsSilent = "";
        public static string OptionsFlatten = "";
        public static string OptionsDPI = "";

        public static string MainConverting = "";
        public static string MainOverWriteOrExit = "";
        public static string MainFINISHED = "";
        public static string MainNOTCONVERTED = "";
        public static string MainCONVERTED = "";
        public static string MainSKIPPED = "";
        public static string MainERROR = "";
        public static string MainNoArguments = "";
        public static string Main_BLOCKINGERRORCREATINGDIRECTORY = "";

        public static string MainProcessingAFile = "";
        public static string MainProcessedXFIles = "";
        public static string MainConvertedIn = "";
        public static string ConversionError = "";

        public static string Main1_Loading = "";
        public static string Main2_Rasterizing = "";
        public static string Main3_Rebuilding = "";
        public static string Main4_Saving = "";

        public static string OptionsSwitchError = "";
        public static string OptionsValueError = "";
        public static string OptionsWriteError = "";

        public static string OptionsPleaseWait = "";
        public static string OptionsModified = "";
        public static string OptionsNotmodified = "";

        public static string ConsoleCopyright = "";
        public static string ConsoleError = "";
        public static string ConsoleHelp = "";

        public static string FileNotExists = "";
        public static string FileGenericError = "";

        //
        // Stringhe aggiuntive
        //

        public static string UpdateFound = "";

        public static string UpdateNotFound = "";

        /// <summary>
        /// Followed by the URL and a shortened exception text in GetSiteVersion.
        /// </summary>
        public static string UpdateError = "";

        /// <summary>
        /// Processing precedes the page and image counters in the PDFrasterize log lines.
        /// </summary>
        public static string Processing = "";

        /// <summary>
        /// ConsoleLanguage labels the language code in the help output.
        /// </summary>
        public static string ConsoleLanguage = "";

    }
}
