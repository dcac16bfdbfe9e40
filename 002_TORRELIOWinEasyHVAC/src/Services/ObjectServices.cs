/*
 * Moves objects between memory, files and byte arrays with XmlSerializer or BinaryFormatter, and
 * deep-copies objects by a binary round trip through memory. The serialize and deserialize methods
 * open their own stream and close it in a finally block, so the handle is released even when
 * serialization throws.
 */
namespace TORRELIO.WinEasyHVAC.Services
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Xml.Serialization;
    using JetBrains.Annotations;

    internal static class ObjectServices
    {
        internal static object XmlDeserializeObjectFromBytes(
            [NotNull] Type objectType,
            [NotNull] byte[] data)
        {
            // The stream is opened read-only over the given bytes, and deserialization starts at
            // its beginning.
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

        internal static void XmlSerializeObjectToFile(
            [NotNull] object obj,
            [NotNull] string fullFilePath)
        {
            // FileMode.Create replaces an existing file. The serializer is built from the runtime
            // type, so a derived object keeps its own members.
            var fs = new FileStream(fullFilePath, FileMode.Create);
            try
            {
                var objectSer = new XmlSerializer(obj.GetType());
                objectSer.Serialize(fs, obj);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        internal static object XmlDeserializeObjectFromFile(
            [NotNull] Type objectType,
            [NotNull] string fullFilePath)
        {
            // FileMode.Open throws FileNotFoundException if the file is missing. The caller must
            // cast the returned object.
            var fs = new FileStream(fullFilePath, FileMode.Open);
            try
            {
                var objectSer = new XmlSerializer(objectType);
                return objectSer.Deserialize(fs);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        internal static void BinarySerializeObjectToFile(
            [NotNull] object obj,
            [NotNull] string fullFilePath)
        {
            // FileMode.Create overwrites an existing file. obj and everything it references must
            // be marked serializable, or Serialize throws SerializationException.
            var fs = new FileStream(fullFilePath, FileMode.Create);
            var formatter = new BinaryFormatter();
            try
            {
                formatter.Serialize(fs, obj);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        internal static object BinaryDeserializeObjectFromFile(
            [NotNull] string fullFilePath)
        {
            var fs = new FileStream(fullFilePath, FileMode.Open);
            fs.Seek(0, SeekOrigin.Begin);
            try
            {
                // Type names read from the stream are resolved through the Binder set here rather
                // than by the formatter's default lookup.
                var formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone))
                {
                    Binder = new EasyAirDiffusers.Services.OwnTypesBinder()
                };
                return formatter.Deserialize(fs);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// Deep-copies obj by serializing it into memory and reading it back, so the copy shares no
        /// references with the original. A null input returns null, and an object graph that is not
        /// serializable makes Serialize throw.
        /// </summary>
        internal static object Clone(object obj)
        {
            if (obj == null)
            {
                // Nothing to do
                return null;
            }

            // 1000 is only the initial capacity; the stream grows as needed.
            var ms = new MemoryStream(1000); // Capacity optimization   

            var bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));

            bf.Serialize(ms, obj);

            // Reset to be able to deserialize it again to obtain an exact clone of the obj
            ms.Seek(0, SeekOrigin.Begin);

            var retCopy = bf.Deserialize(ms);
            ms.Close();
            ms.Dispose();
            return retCopy;
        }
    }
}
