using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace DRAVIDEX.Model.Common
{
    ///<summary>
    /// 对象转换工具类
    ///</summary>
    public class BinaryUtil
    {
        /// <summary>
        /// 实体类转换成二进制字符
        /// </summary>
        /// <param name="graph">二进制字符</param>
        /// <returns></returns>
        public static string BinarySerialize(Object graph)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter binaryFormat = new BinaryFormatter();
                binaryFormat.Serialize(stream, graph);
                stream.Seek(0, SeekOrigin.Begin);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// 二进制字符装换成实体类
        /// </summary>
        /// <param name="base64String">二进制字符</param>
        /// <returns></returns>
        public static T BinaryDeserialize<T>(string base64String)
        {
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(base64String)))
            {
                BinaryFormatter binaryFormat = new BinaryFormatter();
                return (T)binaryFormat.Deserialize(stream);
            }
        }
    }
}
