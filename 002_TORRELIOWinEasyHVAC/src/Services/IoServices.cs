namespace TORRELIO.WinEasyHVAC.Services
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;

    internal class IoServices
    {
        internal static string GetSafeFilename(string filename, char replaceChar)
        {
            // Trim throws on null. A name that is empty after trimming becomes a new GUID, so the
            // result is never empty.
            var safeName = filename.Trim();

            if (string.IsNullOrWhiteSpace(safeName))
            {
                safeName = Guid.NewGuid().ToString();
            }

            // Each character the running platform forbids in file names is replaced, so "a/b" with
            // '_' gives "a_b".
            return Path.GetInvalidFileNameChars()
                .Aggregate(
                safeName,
                (current, c) => current.Replace(c, replaceChar));
        }

        internal static void CreateFolder(string folderPath)
        {
            if (!(Directory.Exists(folderPath)))
            {
                Directory.CreateDirectory(folderPath);
            }
        }

        internal static bool ExistsFolder(string folderPath)
        {
            return Directory.Exists(folderPath);
        }

        internal static bool ExistsFile(string fullFilePath)
        {
            return File.Exists(fullFilePath);
        }

        /// <summary>
        /// Opens a file, folder or web address with the desktop's program for it. Mono's shell
        /// execute does not reach xdg-open, so on Linux xdg-open is started directly, with the
        /// Windows separators the program's paths are built with turned into Linux ones.
        /// </summary>
        internal static void OpenWithDefaultProgram(string fileOrUrl)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The quotes keep a path with spaces as a single argument to xdg-open.
                Process.Start("xdg-open", "\"" + fileOrUrl.Replace('\\', '/') + "\"");
                return;
            }
            Process.Start(fileOrUrl);
        }

        /// <summary>
        /// Recursively Delete the folder until no folder inside and no files 
        /// and the folder itself is deleted
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        internal static bool DeleteFolder(string folderPath)
        {
            if (!ExistsFolder(folderPath))
            {
                return false;
            }

            try
            {
                // Only the folder's own attributes are reset; a read-only file inside still makes
                // File.Delete throw, and the method then returns false.
                File.SetAttributes(folderPath, FileAttributes.Normal);
                string[] files = Directory.GetFiles(folderPath);
                string[] dirs = Directory.GetDirectories(folderPath);
                foreach (var file in files)
                {
                    File.Delete(file);
                }

                foreach (var dir in dirs)
                {
                    DeleteFolder(dir);
                }

                // The result of each sub-folder call is not checked; if one failed, this
                // non-recursive Delete finds the folder not empty, throws, and false is returned.
                // Files removed before a failure stay removed.
                Directory.Delete(folderPath, false);
            }
            catch (Exception) // Catch All errors
            {
                return false;
            }

            return true;
        }

        internal static object XmlDeserializeObjectFromBytes(Type objectType, byte[] data)
        {
            // The stream is read-only over the given bytes.
            var memoryStream = new MemoryStream(data, false);
            try
            {
                var xmlSerializer = new XmlSerializer(objectType);
                return xmlSerializer.Deserialize(memoryStream);
            }
            finally
            {
                memoryStream.Close();
                memoryStream.Dispose();
            }
        }
    }
}
