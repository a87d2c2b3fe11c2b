// Stand-in for the outside library Bern.BernSerialize, which can't be had: writes and reads an
// object graph with the BinaryFormatter. Only the members this program calls.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Bern.BernSerialize
{
    public static class Serialize
    {
        public enum FormatterType
        {
            BINARY
        }

        public static void Write(object obj, string path, FormatterType type)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                new BinaryFormatter().Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Returns null when the file is missing or can't be read.
        /// </summary>
        public static object Read(string path, FormatterType type)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    return new BinaryFormatter().Deserialize(stream);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
