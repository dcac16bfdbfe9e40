using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TORRELIO.EasyAirDiffusers.Services
{
    /// <summary>
    /// Collection of useful IO operations.
    /// </summary>
    internal class IoServices
    {
        #region Directories
        /// <summary>
        /// Creates the folder if it does not exist.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        internal static void CreateFolder(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
        }
        /// <summary>
        /// Exists the folder.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <returns></returns>
        internal static bool ExistsFolder(string folderPath)
        {
            return Directory.Exists(folderPath);
        }
        /// <summary>
        /// Exists the file.
        /// </summary>
        /// <param name="fullFilePath">The full file path.</param>
        /// <returns></returns>
        internal static bool ExistsFile(string fullFilePath)
        {
            return File.Exists(fullFilePath);
        }
        /// <summary>
        /// Deletes the folder and all folders or files inside it.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <returns></returns>
        internal static bool DeleteFolder(string folderPath)
        {
            if (!ExistsFolder(folderPath))
            {
                return false;
            }

            try
            {
                // Clears attributes such as read-only on the folder itself; the files inside keep
                // their own attributes.
                File.SetAttributes(folderPath, System.IO.FileAttributes.Normal);

                var files = Directory.GetFiles(folderPath);
                var directories = Directory.GetDirectories(folderPath);

                foreach (var file in files)
                {
                    // Files go first and subfolders recurse before the non-recursive
                    // Directory.Delete, which needs the folder to be empty.
                    File.Delete(file);
                }

                foreach (var dir in directories)
                {
                    // The result is ignored; a subfolder left behind makes the final
                    // Directory.Delete throw, which is caught below.
                    DeleteFolder(dir);
                }
                Directory.Delete(folderPath, false);
            }
            catch (Exception)
            {
                // Any failure returns false; whatever was already deleted stays deleted.
                return false;
            }

            return true;
        } 
        #endregion

        #region Files

        internal static object XmlDeserializeObjectFromBytes(Type objectType, Byte[] data)
        {
            var stream = new MemoryStream(data, false);
            var serializer = new XmlSerializer(objectType);

            try
            {
                // DTDs are rejected and no external resources are resolved while reading.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(stream, settings))
                {
                    return serializer.Deserialize(reader);
                }
            }
            finally
            {
                // Runs even when Deserialize throws, after the using block has disposed the
                // reader.
                stream.Close();
                stream.Dispose();
            }
        }
        #endregion
    }
}
