using System;

namespace TORRELIO.EasyAirDiffusers.Services
{
    /// <summary>
    /// Collection of application paths methods
    /// </summary>
    internal static class AppServices
    {
        /// <summary>
        /// Gets the application path.
        /// </summary>
        /// <returns></returns>
        internal static string GetAppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
        /// <summary>
        /// Gets the user my documents folder.
        /// </summary>
        /// <returns></returns>
        internal static string GetUserMyDocumentsFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        /// <summary>
        /// Gets the user my documents application folder.
        /// </summary>
        /// <returns></returns>
        internal static string GetUserMyDocumentsAppFolder()
        {
            // Only builds the path; nothing is created. The trailing backslash lets
            // GetAppTempFolderPath append a subfolder directly.
            return GetUserMyDocumentsFolder() + @"\TORRELIO Easy AHU\";
        }
        /// <summary>
        /// Gets the application temporary folder path.
        /// </summary>
        /// <returns></returns>
        internal static string GetAppTempFolderPath()
        {
            // Also ends with a backslash, so file names can be appended as they are.
            return GetUserMyDocumentsAppFolder() + @"Temp\";
        }
    }
}
