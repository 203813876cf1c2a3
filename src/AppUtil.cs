/*
 * Builds the plugin's folder paths from fixed company and app names: per-user app data, its
 * LocalLow sibling, machine-wide program data, and a folder beside the running assembly. GetDBPath
 * picks the database folder name from the settings singleton's generator flag. It then tries the
 * per-user folder, next a language folder under GetDataPath, and last GetDataPath itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
namespace GrasshopperNorbeviaLink
{
    public class AppUtil
    {
        static private string _companyName = "Norbevia";
        static private string _appName = "GrasshopperNorbeviaLink";
        static private string _version = "1.0";
        /// <summary>
        /// Static initializers run in textual order, so this must stay below the two name fields it
        /// reads through CompanyName and AppName; placed above them, it would be built with empty
        /// name segments.
        /// </summary>
        static private string _optionPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + CompanyName + "\\" + AppName + "\\" + "Options";
        public static string AppName { get { return _appName; } }
        public static string CompanyName { get { return _companyName; } }
        public static string Version { get { return _version; } }
        public static string OptionPath { get { return _optionPath; } }
        public static string GetOptionPath()
        {
            return Path.Combine(GetAppPath(), "Options");
        }
        public static string GetAppPath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                CompanyName,
                AppName);
        }
        public static string GetDBPath()
        {
            // ForGen selects the folder name GENDB, otherwise DB, and that same name is used at
            // every fallback level below.
            var option = OptionBase<Components.NorbeviaSettingOption>.INSTANCE;
            var db = option.ForGen ? "GENDB" : "DB";


            var dbPath = Path.Combine(GetAppPath(), db);
            if (Directory.Exists(dbPath))
            {
                return dbPath;
            }
            else
            {
                var dataPath = GetDataPath();
                // Example: with Language "en" and ForGen false, this is <data>\Language\en\DB; it
                // is used only when the per-user DB folder is absent.
                var langPath = Path.Combine(dataPath, "Language", option.Language, db);
                if (Directory.Exists(langPath))
                {
                    return langPath;
                }
                else
                {
                    return Path.Combine(dataPath, db);
                }
            }

        }
        public static string GetDataPath()
        {
            // The data folder is a subfolder named after the app, placed next to the file of the
            // assembly running this code.
            var info = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return Path.Combine(info.Directory.FullName, AppName);
        }
        public static string GetAppLowPath()
        {
            // Reaches the LocalLow sibling by appending ".." to the local app-data folder; the
            // string is returned without being normalised.
            return $"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)}\\..\\LocalLow\\{CompanyName}\\{AppName}";
        }
        public static string GetProgramDataPath()
        {
            return $"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\{CompanyName}\\{AppName}";
        }

        public static string GetSolutionPath([System.Runtime.CompilerServices.CallerFilePath] string sourceFilePath = "")
        {
            // Starts at the folder of the calling source file, which CallerFilePath supplies by
            // default, and climbs through parent folders until one holds a .sln file; if none is
            // found up to the root, it returns null.
            var dirInfo = new DirectoryInfo(Path.GetDirectoryName(sourceFilePath));
            while (dirInfo != null && dirInfo.GetFiles("*.sln").Any() == false)
            {
                dirInfo = dirInfo.Parent;
            }
            if (dirInfo == null) return null;
            return dirInfo.FullName;

        }
    }
}
