/*
 * Converts objects to and from Base64 text with the .NET binary formatter, so an object graph can
 * travel as a string. BinarySerialize writes the graph to a memory stream and encodes the bytes.
 * BinaryDeserialize decodes the text and reads it back with ModelBinder attached, and that binder
 * decides which types may be rebuilt. Both ends need the same type definitions, and each type in
 * the graph must be marked serializable or Serialize throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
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
                // ToArray copies the whole buffer whatever the position, so this seek does not
                // change the result.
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
                binaryFormat.Binder = new ModelBinder();
                return (T)binaryFormat.Deserialize(stream);
            }
        }

        /// <summary>
        /// 只让模型里的类型和简单的系统类型(及它们的数组、Nullable、List)被反序列化
        /// </summary>
        public class ModelBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // This is an assembly-qualified lookup; an unknown name gives null and is rejected
                // the same way as a disallowed type.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !Allowed(type))
                    throw new SerializationException("不允许反序列化的类型: " + typeName);
                return type;
            }

            private static bool Allowed(Type type)
            {
                if (type.IsArray)
                    return Allowed(type.GetElementType());
                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    // Only Nullable<T> and List<T> pass, and only when their single argument
                    // passes. For example, List<int?> passes through List, then Nullable, then
                    // int.
                    return (definition == typeof(Nullable<>) || definition == typeof(List<>)) && Allowed(type.GetGenericArguments()[0]);
                }
                // A type that is not an array or generic passes if it is in this model assembly or
                // is a primitive, an enum, string, decimal, DateTime or TimeSpan.
                return type.Assembly == typeof(BinaryUtil).Assembly || type.IsPrimitive || type.IsEnum || type == typeof(string)
                    || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan);
            }
        }
    }
}
