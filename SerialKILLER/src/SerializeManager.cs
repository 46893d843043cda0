/*
 * Writes one object of type T to a file and reads it back, using either BinaryFormatter or
 * XmlSerializer as chosen in the constructor. A file must be loaded with the same serializer type
 * that saved it, because the binary format puts a version integer before the object and the XML
 * format writes the object alone.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Diagnostics;

namespace SerialKILLER
{
    public enum SerializerType
    {
        Binary,
        Xml
    }

    public class Manager<T>
    {
        /// <summary>
        /// Written ahead of the object in binary files only; XML files carry no version.
        /// </summary>
        private const int VERSION = 1;
        private SerializerType type = SerializerType.Binary;
        
        public Manager(SerializerType type)
        {
            this.type = type;
        }

        public void Save(T settings, string fileName)
        {
            Stream stream = null;

            try
            {
                if (SerializerType.Binary == type)
                {
                    var formatter = new BinaryFormatter();
                    stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                    // Load reads this integer back before the object, so these two calls must stay
                    // in this order.
                    formatter.Serialize(stream, VERSION);
                    formatter.Serialize(stream, settings);
                }
                else if (SerializerType.Xml == type)
                {
                    var formatter = new XmlSerializer(typeof(T));
                    stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                    formatter.Serialize(stream, settings);
                }
            }
            finally
            {
                // Closes the file even when serialization throws, and the exception still reaches
                // the caller.
                if (null != stream)
                    stream.Close();
            }
        }

        public T Load(string fileName)
        {
            Stream stream = null;
            // Stays default(T) if the file is missing or cannot be read, because the empty catch
            // swallows any exception and this value is then returned.
            T settings = default(T);

            try
            {
                if (SerializerType.Binary == type)
                {
                    var formatter = new BinaryFormatter();
                    stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                    int isOurVersion = (int)formatter.Deserialize(stream);
                    // The assert runs only in debug builds, so in a release build a different
                    // version still goes on to read the object.
                    Debug.Assert(isOurVersion == VERSION);
                    settings = (T)formatter.Deserialize(stream);
                }
                else if (SerializerType.Xml == type)
                {
                    var formatter = new XmlSerializer(typeof(T));
                    stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                    settings = (T)formatter.Deserialize(stream);
                }
            }
            catch
            {
            }
            finally
            {
                if (null != stream)
                    stream.Close();
            }

            return settings;
        }
    }
}
