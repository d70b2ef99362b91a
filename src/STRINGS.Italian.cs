/*
 * Holds every console message as a public static string, set to English by the field initializers,
 * and lets SetLangIta overwrite each one in place with Italian text. Other code reads the fields
 * directly, so a message shows whichever language is current when it is read. Text read or stored
 * before the switch keeps its English value. The fields are the only shared state, and nothing
 * here restores the English values, so the language has to be chosen before any message is used.
 */
namespace MY
{
    /// <summary>
    /// The fields are writable statics rather than const or readonly because SetLangIta replaces
    /// them at run time. A new message needs both an English initializer and an Italian assignment,
    /// or it stays English after the switch.
    /// </summary>
    public static partial class STRINGS
    {
        /// <summary>
        /// The two notice lines are joined with a newline, so one value carries both lines.
        /// </summary>
        public static string ConsoleCopyright = "*** Copyright (c) 2024 Jane Sample - See license on apps.vendor.example" 
                                             + "\n*** Free for personal use, needs a license for the comercial use.";
        /// <summary>
        /// Built when the class is first initialized, reading MyInit.cAppName at that moment. The
        /// tabs line the switch names up with their descriptions, and the three-tab line continues
        /// the description above it. The text ends on the current-options header with nothing under
        /// it, so any values listed there come from elsewhere.
        /// </summary>
        public static string ConsoleHelp =
            "*** Syntax:"
            + "\n" + MyInit.cAppName + "[SWITCHES]\t<a .PDF file> <a second .PDF file> etc."
            + "\n<a file> etc.\t\tone or more .PDF filenames, separated by spaces, to rasterize."
            + "\n\t\t\tThe list can contain wildcards as * or ? and relative paths."
            + "\n-l      |--license\tOpen file LICENSE.txt containing the license agreement."
            + "\n-r      |--readme\tOpen file README.html containing a short guide on use and installation."
            + "\n--log\t\t\tOpen log file (stored in user's documents folder)."
            + "\n*** PERMANENT OPTIONS switches (once setted, remain saved):"
            + "\n-s      |--silent\tDo not write any output"
            + "\n-v      |--verbose\tWrite complete output."
            + "\n-f      |--flat\tFlatten form & annotanions."
            + "\n-nf     |--noflat\tNOT Flatten form & annotanions."
            + "\n-d=n    |--dpi=n\tDPI for generated images (default 150)."
            + "\n*** CURRENT OPTIONS are:";

        /// <summary>
        /// Short labels and prefixes. Most end in a space or a colon and a space, so text joined
        /// after them stays separate.
        /// </summary>
        public static string ConsoleLanguage = "Current language: ";
        public static string ConsoleError = "! Error ";
        public static string Main_BLOCKINGERRORCREATINGDIRECTORY = "Unable to start program, cause unable to create the main dir: ";
        public static string MainNoArguments = "No arguments or file to process. Use --help or -h to get help";
        public static string MainProcessingAFile = "Processing file ";
        public static string MainWarningTooManyFilesOpened = "! WARNING: Exceeded the limit of files to open: ";
        public static string MainProcessedXFIles = "Processed files are n. ";
        public static string MainConvertedIn = "converted as ";

        /// <summary>
        /// These are fragments, not full sentences, so they read as the tail of a longer message.
        /// </summary>
        public static string OptionsWriteError = "writing app settings";
        public static string OptionsValueError = "the options is out of range ";

        /// <summary>
        /// Each option label ends in an arrow and a space, so the option's value can follow on the
        /// same line.
        /// </summary>
        public static string OptionsSilent = "Auto silent => ";
        public static string OptionsFlatten = "Flatten => ";
        public static string OptionsDPI = "DPI for generated images => ";

        public static string FileNotExists = "The file nox exists: ";
        public static string FileGenericError = "The file is corrupted, not accessible or of wrong format: ";
        public static string FileWrong = "The file has wrong format: ";

        /// <summary>
        /// Per-page messages begin with a space so they can be appended directly after other text.
        /// </summary>
        public static string ConversionError = " error during conversion: ";
        public static string Processing = " processing";
        public static string NoImagesOnPage = " no images found on the page";
        public static string ErrorDecoding = " error decoding images, skipping";
        public static string ErrorPDFBitmap = " error creating PDF Bitmap, skipping";
        public static string ErrorInStream = " error in image stream, skipping";

        /// <summary>
        /// Stage messages carry their order in their names: loading, rasterizing, rebuilding, then
        /// saving.
        /// </summary>
        public static string Main1_Loading = "Loading file...";
        public static string Main2_Rasterizing = "Rasterizing...";
        public static string Main3_Rebuilding = "Rebuilding...";
        public static string Main4_Saving = "Saving...";

        /// <summary>
        /// Each update message ends where a version number or site detail can be appended.
        /// </summary>
        public static string UpdateFound = "Found on the site an update to version ";
        public static string UpdateNotFound = "The app is yet updated at version >=";
        public static string UpdateError = "updating from site ";

        /// <summary>
        /// Loads the English set through SetLangEng, then assigns an Italian value to every field
        /// above and to those declared only in STRINGS.cs, so calling it again gives the same result.
        /// </summary>
        public static void SetLangIta()
        {
            // Default is Eng()
            SetLangEng();

            ConsoleCopyright = "*** Copyright (c) 2024 Jane Sample - Vedere la licenza su apps.vendor.example" +
                            "\n*** Gratis per uso personale, per l'uso professionale/commerciale occorre una licenza.";
            // Rebuilt here because the initializer's value is already English. MyInit.cAppName is
            // read again at the time of this call.
            ConsoleHelp = "*** Sintassi:"
            + "\n" + MyInit.cAppName + " [OPZIONI]\t<un file .PDF> <un secondo file .PDF> etc."
            + "\n<un file> etc.\t\tuno o più nomi di file, separati da spazi, da rasterizzare."
            + "\n\t\t\tLa lista può contenere caratteri jolly come * o ? e percorsi relativi."
            + "\n-l      |--license\tApre il file LICENSE.txt contenente l'accordo di licenza."
            + "\n-r      |--readme\tApri il file README.html contenente una breve guida su uso e installazione."
            + "\n--log\t\t\tApre il file di log (salvato nella cartella documenti dell'utente)."
            + "\n*** Opzioni PERMANENTI (una volta impostate, rimangono salvate):"
            + "\n-s      |--silent\tNon restituisce nessun output."
            + "\n-v      |--verbose\tRestituisce un output completo."
            + "\n-f      |--flat\tAppiattisce (flatten) form & annotazioni."
            + "\n-nf     |--noflat\tNON appiattisce (flatten) form & annotazioni."
            + "\n-d=n    |--dpi=n\tDPI delle immagini generate (predefinito 150)."
            + "\n*** Le OPZIONI CORRENTI sono:";

            // The remaining assignments follow the English fields one for one and in the same
            // order, which makes a missing translation easy to spot.
            ConsoleLanguage = "Linguaggio corrente: ";
            ConsoleError = "! Errore ";
            Main_BLOCKINGERRORCREATINGDIRECTORY = "Impossibile avviare il programma perché è impossibile creare la directory principale: ";
            MainNoArguments = "Nessun argomento o file da esaminare. Scrivere--help or -h per avere aiuto.";
            MainProcessingAFile = "Esamino il file ";
            MainWarningTooManyFilesOpened = "! ATTENZIONE: superato il limite di file da aprire: ";
            MainProcessedXFIles = "I files elaborati sono n. ";
            MainConvertedIn = " convertito come ";

            OptionsWriteError = "scrivendo le opzioni dell'applicazione";
            OptionsValueError = "l'opzione è fuori dalla range previsto ";

            OptionsSilent = "Modalità silenziosa => ";
            OptionsFlatten = "Appiattisci => ";
            OptionsDPI = "DPI delle immagini generate => ";

            FileNotExists = "Il file non esiste: ";
            FileGenericError = "Il file è corrotto, non accessibile o di formato errato: ";
            FileWrong = "Il file ha un formato errato: ";

            ConversionError = " errore durante la conversione: ";
            Processing = " elaboro ";
            NoImagesOnPage = " nessuna immagine nella pagina";
            ErrorDecoding = " errore nella decodifica dell'immagine, salto";
            ErrorPDFBitmap = " errore nella creazione del PDF Bitmap, salto";
            ErrorInStream = " errore nell'image stream, salto";

            Main1_Loading = "Carico file...";
            Main2_Rasterizing = "Rasterizzo...";
            Main3_Rebuilding = "Ricostruisco...";
            Main4_Saving = "Salvo...";

            // As in English, these end where a version number or site detail can be appended.
            UpdateFound = "Trovato sul sito un aggiornamento alla versione";
            UpdateNotFound = "Il programma è già aggiornato alla versione >=";
            UpdateError = "nell'update dal sito ";

            // Texts declared only in STRINGS.cs.
            MainConverting = "Conversione... ";
            MainOverWriteOrExit = "Il file esiste, sovrascrivi 'S'; tutti i file 'TS'; annulla 'N'... ";
            MainFINISHED = "TERMINATO!";
            MainNOTCONVERTED = "NON CONVERTITO";
            MainCONVERTED = "CONVERTITO";
            MainSKIPPED = "SALTATO";
            MainERROR = "ERRORE";
            OptionsSwitchError = "Errore dello switch!";
            OptionsPleaseWait = "Attendi prego...";
            OptionsModified = "Modificato : SI";
            OptionsNotmodified = "Modificato : NO";
        }
    }
}
