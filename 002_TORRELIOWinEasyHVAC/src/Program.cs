using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TORRELIO.EasyAirDiffusers.Services;
using TORRELIO.WinEasyHVAC.Properties;

namespace TORRELIO.WinEasyHVAC
{
    /// <summary>
    /// Colour schemes available for the application's appearance.
    /// </summary>
    public enum Theme
    {
        Red,
        Blue,
        Green,
        Bravavia,
    }

    /// <summary>
    /// Entry point and application-wide state: the settings, the theme, the company and the paths.
    /// </summary>
    internal static class Program
    {
        internal static AppSettings.AppSettings AppSettings { get; set; }

        internal static AppTheme AppTheme { get; set; }

        internal static Company Company { get; set; }

        /// <summary>
        /// Settings, theme and company must be set before the main form is built, because its
        /// texts are loaded in its constructor.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AppSettings = WinEasyHVAC.AppSettings.AppSettings.LoadFromFile() ?? new AppSettings.AppSettings();
            AppTheme = new AppTheme(Theme.Red);
            Company = new Company();

            Application.Run(new MainForm());
        }

        internal static string GetAppName()
        {
            return "TORRELIO Win Easy HVAC";
        }

        internal static string GetAppVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        /// <summary>
        /// The version as one number, major * 10000 + minor * 100 + build, stored in saved projects.
        /// </summary>
        internal static int GetAppVersionNumber()
        {
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            return version.Major * 10000 + version.Minor * 100 + version.Build;
        }

        internal static string GetAppPath()
        {
            return AppServices.GetAppPath();
        }

        internal static string GetUserMyDocumentsAppFolder()
        {
            return AppServices.GetUserMyDocumentsAppFolder();
        }

        internal static string GetAppSettingsFilePath()
        {
            return GetUserMyDocumentsAppFolder() + "AppSettings.dat";
        }

        internal static string GetProjectFileFilterExpression()
        {
            return GetAppName() + " (*.ehv)|*.ehv";
        }

        /// <summary>
        /// A sub-folder of the application folder: it is deleted after every print.
        /// </summary>
        internal static string GetAppTempFolderPath()
        {
            return AppServices.GetAppTempFolderPath();
        }

        /// <summary>
        /// Finds a product photo or dimensions drawing named in the catalogue among the program's
        /// images, by its file name without the extension.
        /// </summary>
        internal static Image GetResourceImage(string fileName)
        {
            return (Image)Resources.ResourceManager.GetObject(Path.GetFileNameWithoutExtension(fileName));
        }
    }
}
