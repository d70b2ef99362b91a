/*
 * Loads and stores the run options (silent, flatten, DPI) in an XML appSettings file in the
 * per-user folder. InitConfig writes a default file on first run, registers it as the application
 * config file and copies the values into static fields that the rest of the program reads;
 * switches then overwrite both the field and the stored setting through AddOrUpdateAppSettings.
 * The Get helpers read the stored setting back rather than the field.
 */
namespace MY
{
    public class MyOptions
    {

        public const int c_DEFAULT_DPI = 150;

        public const int c_MAX_DPI = 1200;

        public static bool bSilent = false;

        public static bool bFlatten = true;

        public static int iDPI = c_DEFAULT_DPI;

        public static string theConfigFileName = "";

        public static string cDocAppPath = "";

        public static void InitConfig()
        {

            // Must follow MyInit.InitVars, which creates this folder; File.WriteAllText below
            // throws if the folder is missing.
            cDocAppPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), MyInit.cAppName);
            theConfigFileName = Path.Combine(cDocAppPath, MyInit.cAppName + ".dll.config");

            // al primo avvio crea un config di default
            if (!File.Exists(theConfigFileName))
            {

                File.WriteAllText(theConfigFileName, @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
    <appSettings>
        <add key=""Silent"" value=""0"" />
        <add key=""Flatten"" value=""1"" />
        <add key=""DPI"" value=""150"" />
    </appSettings>
</configuration>");

            }

            // Set before the first AppSettings access below, since the values are read after it.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", theConfigFileName);

            // Any value other than exactly "1", including a missing key, counts as off.
            bSilent = (System.Configuration.ConfigurationManager.AppSettings.Get("Silent") == "1");
            bFlatten = (System.Configuration.ConfigurationManager.AppSettings.Get("Flatten") == "1");

            string sDPI = System.Configuration.ConfigurationManager.AppSettings?.Get("DPI") ?? c_DEFAULT_DPI.ToString();
            iDPI = MyInt.StrToInt(sDPI, c_DEFAULT_DPI);
            // An out-of-range stored DPI, e.g. 0 or 5000, is reset to 150 both in memory and in
            // the file.
            if ((iDPI < 1) | (iDPI > c_MAX_DPI))
            {
                iDPI = c_DEFAULT_DPI;
                AddOrUpdateAppSettings("DPI", c_DEFAULT_DPI.ToString());
            }
        }


        /// <summary>
        /// legge le impostazioni da file di configurazione
        /// </summary>
        public static string GetAutoSilentState()
        {
            // Reports the stored setting, so after a switch it shows what was saved.
            return ((System.Configuration.ConfigurationManager.AppSettings?.Get("Silent") ?? "0") == "1") ? "ON" : "OFF";
        }

        public static string GetAutoFlattenState()
        {
            return ((System.Configuration.ConfigurationManager.AppSettings?.Get("Flatten") ?? "0") == "1") ? "ON" : "OFF";
        }

        public static int GetDPI()
        {
            // Falls back to the text "150" when the key is absent; a valid stored value also
            // refreshes iDPI, an invalid one returns iDPI unchanged.
            string sDPI = System.Configuration.ConfigurationManager.AppSettings?.Get("DPI") ?? c_DEFAULT_DPI.ToString();
            if (int.TryParse(sDPI, out int inDPI) && (inDPI > 0) && (inDPI <= c_MAX_DPI))
            {
                iDPI = inDPI;
            }
            return (iDPI);
        }
        
        public static void AddOrUpdateAppSettings(string key, string value)
        {
            try
            {
                var configFile = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                // A missing key is added and an existing one updated; saving in Modified mode
                // writes only changes, and RefreshSection makes the next AppSettings read see the
                // new value.
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                configFile.Save(System.Configuration.ConfigurationSaveMode.Modified);
                System.Configuration.ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
            catch (System.Configuration.ConfigurationErrorsException ex)
            {
                // Only ConfigurationErrorsException is caught and reported here.
                MyConsole.WriteError(STRINGS.OptionsWriteError + ex.ToString());
            }
        }


    } // class

} // namespace
