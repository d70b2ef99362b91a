/*
 * Holds the app name, the per-user folder under Documents and the paths of the readme and license
 * files, and copies those files out of embedded resources on first run. The field initializers
 * give bare file names; InitVars recomputes the app folder, creates it and rewrites the four paths
 * to sit inside it, so it must run before InitEmbeddedFiles and before the switches that open
 * these files. Resource names are the assembly name followed by a dot and the file name.
 */
namespace MY
{
    public class MyInit
    {
        //
        // proprietà statiche globali
        //  
        public static string cAppName = System.Reflection.Assembly.GetExecutingAssembly()?.GetName()?.Name ?? "rastpdf";
        public static string cDocAppPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), cAppName);
        public static string appresprefix = cAppName;
        /// <summary>
        /// These bare names are replaced by full paths in InitVars; until then they resolve against
        /// the current directory.
        /// </summary>
        public static string readmehtm_FILE = "README.html";
        public static string readmehtm_RES = appresprefix + ".README.html";
        public static string leggimihtm_FILE = "LEGGIMI.html";
        public static string leggimihtm_RES = appresprefix + ".LEGGIMI.html";
        public static string licenza_FILE = "licenza.txt";
        public static string licenza_RES = appresprefix + ".licenza.txt";
        public static string license_FILE = "license.txt";
        public static string license_RES = appresprefix + ".license.txt";


        //
        // routine di inizializzazione 
        //  
        public static void InitVars()
        {
            // The fallback name is used when the assembly reports no name.
            cAppName = System.Reflection.Assembly.GetExecutingAssembly()?.GetName()?.Name ?? "rastpdf";
            cDocAppPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), cAppName);

            try
            {
                if (!Directory.Exists(cDocAppPath))
                {
                    Directory.CreateDirectory(cDocAppPath);
                }
            }
            catch (Exception ex)
            {
                MyConsole.WriteError(STRINGS.Main_BLOCKINGERRORCREATINGDIRECTORY + cDocAppPath + Environment.NewLine + ex.ToString());
                // After a folder creation failure the process waits for Enter and then carries on
                // with the same paths.
                System.Console.ReadLine();
            }

            //  license, readme...
            readmehtm_FILE = Path.Combine(cDocAppPath, "README.html");
            leggimihtm_FILE = Path.Combine(cDocAppPath, "LEGGIMI.html");
            licenza_FILE = Path.Combine(cDocAppPath, "licenza.txt");
            license_FILE = Path.Combine(cDocAppPath, "license.txt");

        } // InitVars()

        public static void InitLanguage()
        {
            // Italian installs get Italian strings through SetLangIta, which first loads the
            // English set.
            if (System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "it")
            {
                STRINGS.SetLangIta();
            }
        }

        //
        // routine di appoggio 
        //  
        public static bool CopyResourceStreamToFileIfNeeded(string sDestFile, string sResourceName)
        {

            // An existing file is never overwritten, so a user-edited readme or license survives
            // later runs.
            if (!File.Exists(sDestFile))
            {
                try
                {
                    using Stream? resFilestream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(sResourceName);
                    if (resFilestream != null)
                    {
                        using (FileStream fs = File.Create(sDestFile))
                        {
                            resFilestream.CopyTo(fs);
                            MyLog.Logger.Info("OK copy " + sDestFile);
                            return (true);
                        }
                    }
                    else
                    {
                        MyLog.Logger.Error(STRINGS.FileGenericError + sDestFile);
                        return (false);
                    }
                }
                catch (Exception ex)
                {
                    MyLog.Logger.Error(STRINGS.FileGenericError + sDestFile + Environment.NewLine + ex.ToString());
                    return (false);
                }
            } // if

            return (true);

        } // function

        public static bool InitEmbeddedFiles()
        {
            bool outbchanged = false;

            // The non-short-circuit | makes all four copies run whatever the earlier ones return;
            // the result is true if any call returned true.
            outbchanged = outbchanged | CopyResourceStreamToFileIfNeeded(readmehtm_FILE, readmehtm_RES);
            outbchanged = outbchanged | CopyResourceStreamToFileIfNeeded(leggimihtm_FILE, leggimihtm_RES);
            outbchanged = outbchanged | CopyResourceStreamToFileIfNeeded(license_FILE, license_RES);
            outbchanged = outbchanged | CopyResourceStreamToFileIfNeeded(licenza_FILE, licenza_RES);

            return (outbchanged);
        }

    } // class

} // namespace
