/*
 * Checks a version file online at startup and reports whether a newer release exists.
 * GetSiteVersion returns the downloaded text or "0.0.0" on any failure, CheckUpdate stays quiet in
 * that case, and FoundNewVersion compares the text with the assembly version using System.Version
 * ordering. When an update is found, the download site is opened in the browser on roughly one run
 * in ten.
 */
using System.Net;


namespace MY
{
    public class MyUpdate
    {

        //
        // proprietà statiche globali
        //  
        public static string APPNAME = "rastpdf";
        public static string SITEAPP = "http://updates.example/" + APPNAME + ".latest";
        public static string SITEURL = "http://updates.example";


        /// <summary>
        /// ritorna in modo probabilistico true con probabilità 10%
        /// </summary>
        private static bool Chance_10_Percent()
        {
            // True when the current millisecond value ends in 8, one of each ten possible endings.
            return (System.DateTime.Now.Millisecond % 10 == 8);
        }


        public static void CheckUpdate()
        {

            // un sito alternativo (es. http://127.0.0.1:8123) si imposta con la chiave UpdateSite
            string? sSite = System.Configuration.ConfigurationManager.AppSettings?.Get("UpdateSite");
            if (!string.IsNullOrEmpty(sSite))
            {
                SITEURL = sSite;
                SITEAPP = sSite + "/" + APPNAME + ".latest";
            }

            // recupera le informazioni dal sito
            string SiteVersion = GetSiteVersion(SITEAPP);

            // recupera la versione di questa applicazione
            string AppVersion = System.Reflection.Assembly.GetExecutingAssembly()?.GetName()?.Version?.ToString() ?? "0.9.0";

            // se non riesce esci'
            if (SiteVersion == "0.0.0")
            {
                // "0.0.0" is the failure marker from GetSiteVersion, so network errors end the
                // check here.
                return;
            }

            if (FoundNewVersion(SiteVersion, AppVersion))
            {
                MyConsole.WriteLine(STRINGS.UpdateFound + ": " + SiteVersion);

                if (Chance_10_Percent()) // 10% di probabilità
                {
                    MyShell.ShellOpen(SITEURL);
                }
            }
            else
            {
                MyConsole.WriteLine(STRINGS.UpdateNotFound + ": " + SiteVersion);
            }
        }

        public static bool FoundNewVersion(string SiteVersion, string AppVersion)
        {
            Version SiteV = new Version(SiteVersion);
            Version AppV = new Version(AppVersion);

            if (AppV.CompareTo(SiteV) == -1)
            {
                return (true);
            }

            return (false);
        }

        public static string GetSiteVersion(string aURL)
        {
            try
            {
                var webrequest = (HttpWebRequest)WebRequest.Create(aURL);
                // A one-second timeout limits how long an unreachable site can delay each start.
                webrequest.Timeout = 1000;

                using var resp = (HttpWebResponse)webrequest.GetResponse();
                using var aStream = resp.GetResponseStream();

                using var aReader = new StreamReader(aStream);
                // The whole response body is taken as the version text, so it must hold only a
                // version string such as 1.2.3.
                return (aReader.ReadToEnd());

            }
            catch (Exception e)
            {
                MyConsole.WriteError(STRINGS.UpdateError + aURL + " - " + e.ToString().HeadAndTail(50));
                MyLog.Logger.Error(e);
                return ("0.0.0");
            }
        }


    } // MyUpdate
} // namespace
