/*
 * Starts the built rastpdf.dll with dotnet as a child process, the way a user starts the program,
 * in a temporary HOME that holds an empty Documents/ (.NET gives MyDocuments only when it exists).
 * BROWSER=cat makes xdg-open print the file it is asked to open. Unless told otherwise the settings
 * file is written first, with UpdateSite pointing at a closed port on 127.0.0.1, so no run reaches
 * the real update site. MakePdf writes the small PDFs the tests convert.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MY.Tests
{
    public class Rastpdf
    {
        public string Home { get; }
        public string Work { get; }
        public string AppFolder => Path.Combine(Home, "Documents", "rastpdf");
        public string ConfigFile => Path.Combine(AppFolder, "rastpdf.dll.config");
        public string LogFile => Path.Combine(AppFolder, "rastpdf_log.txt");
        public string Lang { get; set; } = "en_US.UTF-8";
        public Dictionary<string, string> Env { get; } = new Dictionary<string, string>();

        public Rastpdf(bool withConfig = true, int dpi = 150, string? updateSite = null)
        {
            Home = Directory.CreateTempSubdirectory("rastpdf").FullName;
            Work = Path.Combine(Home, "work");
            Directory.CreateDirectory(Path.Combine(Home, "Documents"));
            Directory.CreateDirectory(Work);

            if (withConfig)
            {
                Directory.CreateDirectory(AppFolder);
                File.WriteAllText(ConfigFile, $@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
    <appSettings>
        <add key=""Silent"" value=""0"" />
        <add key=""Flatten"" value=""1"" />
        <add key=""DPI"" value=""{dpi}"" />
        <add key=""UpdateSite"" value=""{updateSite ?? "http://127.0.0.1:" + FreePort()}"" />
    </appSettings>
</configuration>");
            }
        }

        public (int Code, string Out, string Err) Run(params string[] args)
        {
            var psi = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = Work,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
            };
            psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "rastpdf.dll"));
            foreach (string a in args)
            {
                psi.ArgumentList.Add(a);
            }
            psi.Environment["HOME"] = Home;
            psi.Environment["LANG"] = Lang;
            psi.Environment.Remove("LC_ALL");
            psi.Environment.Remove("LC_MESSAGES");
            psi.Environment["BROWSER"] = "cat";
            foreach (var kv in Env)
            {
                psi.Environment[kv.Key] = kv.Value;
            }

            using var p = Process.Start(psi)!;
            p.StandardInput.Close();
            var sOut = p.StandardOutput.ReadToEndAsync();
            var sErr = p.StandardError.ReadToEndAsync();
            Assert.True(p.WaitForExit(120000), "rastpdf did not end");
            return (p.ExitCode, sOut.Result, sErr.Result);
        }

        public string Setting(string key)
        {
            var m = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(ConfigFile), "key=\"" + key + "\" value=\"([^\"]*)\"");
            return m.Groups[1].Value;
        }

        /// <summary>
        /// Starts the stand-in update site of stubs/ on 127.0.0.1:port and waits until it answers.
        /// </summary>
        public static Process StartSite(int port, string version)
        {
            var site = Process.Start("python3", new[] { Path.Combine(RepoRoot(), "stubs", "update_site.py"), port.ToString(), version });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using var c = new TcpClient("127.0.0.1", port);
                    return site;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            site.Kill();
            throw new TimeoutException("update site did not start");
        }

        /// <summary>
        /// The checkout's top folder, the first one up from the test binaries that holds stubs/.
        /// </summary>
        public static string RepoRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir)!;
            }
            return dir;
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// A US-letter PDF whose pages each carry a blue square; with annotation, page 1 also has
        /// a Square annotation whose appearance fills 300,400-500,600 with red.
        /// </summary>
        public static void MakePdf(string path, int pages, bool annotation = false)
        {
            var objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", "" };
            var kids = new List<string>();
            for (int i = 0; i < pages; i++)
            {
                int n = objs.Count + 1;
                string annots = (annotation && i == 0) ? $" /Annots [{n + 2} 0 R]" : "";
                kids.Add($"{n} 0 R");
                objs.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents {n + 1} 0 R{annots} >>");
                objs.Add(Stream("", "0 0 1 rg 100 100 100 100 re f"));
                if (annots != "")
                {
                    objs.Add($"<< /Type /Annot /Subtype /Square /Rect [300 400 500 600] /IC [1 0 0] /AP << /N {n + 3} 0 R >> >>");
                    objs.Add(Stream("/Type /XObject /Subtype /Form /BBox [0 0 200 200] ", "1 0 0 rg 0 0 200 200 re f"));
                }
            }
            objs[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids)}] /Count {pages} >>";

            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objs.Count; i++)
            {
                offsets.Add(sb.Length);
                sb.Append($"{i + 1} 0 obj\n{objs[i]}\nendobj\n");
            }
            int xref = sb.Length;
            sb.Append($"xref\n0 {objs.Count + 1}\n0000000000 65535 f \n");
            offsets.ForEach(o => sb.Append($"{o:D10} 00000 n \n"));
            sb.Append($"trailer\n<< /Size {objs.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            File.WriteAllText(path, sb.ToString(), Encoding.ASCII);
        }

        private static string Stream(string dict, string content)
        {
            return $"<< {dict}/Length {content.Length} >>\nstream\n{content}\nendstream";
        }
    }
}
