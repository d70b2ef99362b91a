/*
 * Turns command-line arguments into existing file paths and opens files or addresses with the
 * platform's default handler. ExpandFilePaths expands environment variables and wildcards for the
 * batch in Main, ExpandFilePath resolves a single path for PDFrasterize, and ShellOpen serves the
 * switches and the update check.
 */
namespace MY
{
    public class MyShell
    {
        public static string[] ExpandFilePaths(string[] args)
        {
            List<string> elaborati = new List<string>();

            foreach (string sItem in args)
            {
                // Environment variables are expanded first; an argument without a folder part is
                // searched for in the current directory, while "docs\*.pdf" splits into folder
                // "docs" and pattern "*.pdf".
                string aExpand = Environment.ExpandEnvironmentVariables(sItem);

                string? fullPath = Path.GetDirectoryName(aExpand);
                if (fullPath.Length == 0) { fullPath = "."; fullPath = Path.GetFullPath(fullPath); }

                string justFileName = Path.GetFileName(aExpand);

                // The file name part acts as a search pattern, so "*.pdf" matches every PDF in the
                // folder; an argument whose folder does not exist matches nothing.
                if (!Directory.Exists(fullPath)) { continue; }
                string[] sFiles = Directory.GetFiles(fullPath, justFileName);
                foreach (string sAFile in sFiles)
                {
                    if (File.Exists(sAFile))
                    {
                        elaborati.Add(sAFile);
                    }
                }

            }

            return elaborati.ToArray();
        }

        public static string ExpandFilePath(string arg)
        {
            string aExpand = Environment.ExpandEnvironmentVariables(arg);

            string? fullPath = Path.GetDirectoryName(aExpand);
            if (fullPath.Length == 0) { fullPath = "."; fullPath = Path.GetFullPath(fullPath); }

            string justFileName = Path.GetFileName(aExpand);
            string combinedFilePath = Path.Combine(fullPath, justFileName);
            if (!File.Exists(combinedFilePath))
            {
                // An empty string signals a missing file; PDFrasterize then fails its own
                // File.Exists check.
                return "";
            }
            else
            {
                return combinedFilePath;
            }
        }

        /// <summary>
        /// apri un file con l'applicazione predefinita
        /// </summary>
        public static void ShellOpen(string aFile)
        {
            // Quoting keeps a path with spaces as a single argument for xdg-open or open.
            aFile = "\"" + aFile + "\"";

            var process = new System.Diagnostics.Process();
            process.StartInfo.UseShellExecute = false;

            if (OperatingSystem.IsLinux())
            {
                process.StartInfo.FileName = "xdg-open";
                process.StartInfo.Arguments = aFile;
            }
            else if (OperatingSystem.IsMacOS())
            {
                process.StartInfo.FileName = "open";
                process.StartInfo.Arguments = aFile;
            }
            else if (OperatingSystem.IsWindows())
            {
                // On Windows the shell picks the default application itself, while Linux and macOS
                // run the system opener command directly.
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(aFile);
                process.StartInfo.FileName = aFile;
                process.StartInfo.Verb = "OPEN";
            }

            MyLog.Logger.Info("Starting " + process.StartInfo.FileName);
            process.Start();
        }

    }
}
