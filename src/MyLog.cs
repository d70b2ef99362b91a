/*
 * Configures NLog to write every message from Debug to Fatal into one rolling file in the per-user
 * Documents folder, and exposes the shared logger all other classes use. InitLog replaces the
 * whole NLog configuration, so it runs first in Main, before anything logs.
 */
namespace MY
{
    public class MyLog
    {

        //
        // Proprietà statiche globali
        //  
        public static NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public static string theLogFileName = "log.txt";

        public static void InitLog()
        {
            string? aAppName = System.Reflection.Assembly.GetExecutingAssembly()?.GetName()?.Name;
            theLogFileName = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), aAppName), aAppName + "_log.txt");

            var config = new NLog.Config.LoggingConfiguration();
            var logfile = new NLog.Targets.FileTarget("logfile") { FileName = theLogFileName };
            logfile.MaxArchiveFiles = 3;
            // Together with the settings below, the file is archived once it grows past 99999
            // bytes or each day, keeping at most three archives.
            logfile.ArchiveAboveSize = 99999;
            logfile.CreateDirs = true;
            logfile.KeepFileOpen = true;
            logfile.MaxArchiveDays = 3;
            logfile.ArchiveEvery = NLog.Targets.FileArchivePeriod.Day;
            config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Fatal, logfile, "*");

            NLog.LogManager.Configuration = config;
        }

    }
}
