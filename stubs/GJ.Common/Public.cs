// Replacement for the GJ.Common helper library (not served by any registry): only the members this project calls.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GJ.Common
{
    public static class Public
    {
        /// <summary>
        /// Reads the object that BinaryFormatter wrote into the bytes; trailing unused buffer bytes are ignored.
        /// </summary>
        public static object DeserializeObject(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
