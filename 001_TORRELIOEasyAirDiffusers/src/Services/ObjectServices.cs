/*
 * Serializes objects to and from XML and binary form, and makes deep copies. The XML readers share
 * one reader setup that prohibits DTDs and resolves no external references. Binary reading from a
 * file goes through OwnTypesBinder, which limits which types may be created, while Clone writes an
 * object to a memory stream and reads the same bytes straight back, giving a separate copy of the
 * whole object graph; AirDiffuserDataIn.Clone and OtherAirDiffuserOptions.Clone rely on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

namespace TORRELIO.EasyAirDiffusers.Services
{
    internal static class ObjectServices
    {
        /// <summary>
        /// The byte array is wrapped read-only; a document containing a DTD makes the reader throw
        /// rather than process it.
        /// </summary>
        internal static object XmlDeserializeObjectFromBytes(Type objectType, Byte[] data)
        {
            var stream = new MemoryStream(data, false);
            var serializer = new XmlSerializer(objectType);

            try
            {
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(stream, settings))
                {
                    return serializer.Deserialize(reader);
                }
            }
            finally
            {
                stream.Close();
                stream.Dispose();
            }
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file, and the serializer is built for the runtime
        /// type of obj rather than a declared type.
        /// </summary>
        internal static void XmlSerializeObjectToFile(object obj, string fullFilePath)
        {
            var fs = new FileStream(fullFilePath, FileMode.Create);
            var serializer = new XmlSerializer(obj.GetType());

            try
            {
                serializer.Serialize(fs, obj);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// FileMode.Open requires the file to exist; a missing file throws before any reading
        /// starts.
        /// </summary>
        internal static object XmlDeserializeObjectFromFile(Type objectType, string fullFilePath)
        {
            var stream = new FileStream(fullFilePath, FileMode.Open);
            var serializer = new XmlSerializer(objectType);

            try
            {
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(stream, settings))
                {
                    return serializer.Deserialize(reader);
                }
            }
            finally
            {
                stream.Close();
                stream.Dispose();
            }
        }

        internal static void BinarySerializeObjectToFile(object obj, string fullFilePath)
        {
            var fs = new FileStream(fullFilePath, FileMode.Create);
            var bf = new BinaryFormatter();

            try
            {
                bf.Serialize(fs, obj);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        internal static object BinaryDeserializeObjectFromFile(string fullFilePath)
        {
            var fs = new FileStream(fullFilePath, FileMode.Open);
            fs.Seek(0, SeekOrigin.Begin);

            // The binder rejects any type outside the allowed set before an instance of it is
            // built.
            var bf = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Clone)) { Binder = new OwnTypesBinder() };

            try
            {
                return bf.Deserialize(fs);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// Every type in the graph must be marked Serializable, as the two option classes are; null
        /// comes back as null without serializing.
        /// </summary>
        internal static object Clone(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            var ms = new MemoryStream(1000);

            var bf = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Clone));
            bf.Serialize(ms, obj);
            // Rewinding is needed because Serialize leaves the position at the end, where
            // Deserialize would find no data.
            ms.Seek(0, SeekOrigin.Begin);
            var clone = bf.Deserialize(ms);

            ms.Close();
            ms.Dispose();

            return clone;
        }
    }

    /// <summary>
    /// A file read back may name only the program's own types (assemblies TORRELIO.*) and the
    /// lists that hold them; any other type throws a SerializationException before it is created.
    /// </summary>
    internal sealed class OwnTypesBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null for a name it cannot resolve, and that is rejected the
            // same way as a foreign type.
            var type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsOwn(type))
                throw new SerializationException(typeName);
            return type;
        }

        private static bool IsOwn(Type type)
        {
            // List element types are checked recursively, so List<List<T>> passes only when the
            // innermost T is one of the program's own types.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return IsOwn(type.GetGenericArguments()[0]);
            return type.Assembly.GetName().Name.StartsWith("TORRELIO.");
        }
    }
}
