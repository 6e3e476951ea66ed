/*
 * Saves an object to a file beside the program and reads it back. Save and Load both take the file
 * name and format from the DataSaverAttribute on the class, so both must see the same class to
 * find the same file.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace TestClient
{
    /// <summary>
    /// Saves an object in the file and format named by its class's DataSaverAttribute, beside the
    /// program, and loads it back
    /// </summary>
    static class DataSaver
    {
        public static void Save(object data)
        {
            // This uses the runtime type, while Load uses T, so an object is found again only by
            // loading it as its own class. A class without the attribute gives null here, and
            // GetPath then throws NullReferenceException.
            var attribute = GetAttribute(data.GetType());
            // File.Create overwrites any earlier save.
            using (var stream = File.Create(GetPath(attribute)))
            {
                if (attribute.TypeSerializer == SerializerType.Xml)
                {
                    new XmlSerializer(data.GetType()).Serialize(stream, data);
                }
                else
                {
                    // Any SerializerType other than Xml uses BinaryFormatter, which needs the
                    // class to be [Serializable].
                    new BinaryFormatter().Serialize(stream, data);
                }
            }
        }

        /// <summary>
        /// Gives the saved object, or null when nothing is saved yet
        /// </summary>
        public static T Load<T>() where T : class
        {
            var attribute = GetAttribute(typeof(T));
            var path = GetPath(attribute);
            // No file yet gives null so the caller keeps its defaults; a damaged file still throws
            // from Deserialize.
            if (!File.Exists(path))
            {
                return null;
            }
            using (var stream = File.OpenRead(path))
            {
                if (attribute.TypeSerializer == SerializerType.Xml)
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        private static DataSaverAttribute GetAttribute(Type type)
        {
            return (DataSaverAttribute)Attribute.GetCustomAttribute(type, typeof(DataSaverAttribute));
        }

        private static string GetPath(DataSaverAttribute attribute)
        {
            // BaseDirectory is the program's folder, so each program keeps its own file.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, attribute.FileName);
        }
    }
}
