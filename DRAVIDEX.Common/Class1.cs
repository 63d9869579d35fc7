/*
 * Builds framed byte packets: each GetPageBytes overload joins a two-byte start mark, the caller's
 * fields in argument order, and a CR LF end mark into one new array. The overloads differ only in
 * how many fields sit between tag and content. None of them computes or checks lengths, so callers
 * must supply any length bytes themselves.
 */
using System.Collections.Generic;

using System.Xml.Serialization;
using HtmlAgilityPack;
using DRAVIDEX.Model.Common;

namespace DRAVIDEX.Common
{
    public class Class1
    {
    }

    public class DRAVIDEXPackage
    {
        //起始标记 2个字符
        static byte[] m_StartMark = new byte[] { (byte)'h', (byte)'h' };
        //结束标记 2个字符
        static byte[] m_EndMark = new byte[] { (byte)'\r', (byte)'\n' };

        
        /// <summary>
        /// Example: tag {0x01} and content {0x0A,0x0B,0x0C} give 2+1+3+2 = 8 bytes. A null argument
        /// makes AddRange throw ArgumentNullException.
        /// </summary>
        public static byte[] GetPageBytes(byte[] tag, byte[] content)
        {
            List<byte> allBytes = new List<byte>();
            //起始标记
            allBytes.AddRange(m_StartMark);
            //标签
            allBytes.AddRange(tag);
            //内容
            allBytes.AddRange(content);
            //结束标记
            allBytes.AddRange(m_EndMark);
            return allBytes.ToArray();
        }

        /// <summary>
        /// Length bytes are copied as given, so their encoding, and whether they match
        /// content.Length, is up to the caller.
        /// </summary>
        public static byte[] GetPageBytes(byte[] tag, byte[] length, byte[] content)
        {
            List<byte> allBytes = new List<byte>();
            //起始标记
            allBytes.AddRange(m_StartMark);
            //标签
            allBytes.AddRange(tag);
            //长度
            allBytes.AddRange(length);
            //内容
            allBytes.AddRange(content);
            //结束标记
            allBytes.AddRange(m_EndMark);
            return allBytes.ToArray();
        } 

        public static byte[] GetPageBytes(byte[] tag,byte[] lengthsize, byte[] length, byte[] content)
        {
            List<byte> allBytes = new List<byte>();
            //起始标记
            allBytes.AddRange(m_StartMark);
            //标签
            allBytes.AddRange(tag);
            //长度大小.size
            allBytes.AddRange(lengthsize);
            //长度
            allBytes.AddRange(length);
            //内容
            allBytes.AddRange(content);
            //结束标记
            allBytes.AddRange(m_EndMark);
            return allBytes.ToArray();
        }  

        /// <summary>
        /// Field order in the output is fixed: tag, lengthsize, length, fenzhi, content. Empty
        /// arrays add nothing.
        /// </summary>
        public static byte[] GetPageBytes(byte[] tag, byte[] lengthsize, byte[] length,byte[] fenzhi, byte[] content)
        {
            List<byte> allBytes = new List<byte>();
            //起始标记
            allBytes.AddRange(m_StartMark);
            //标签
            allBytes.AddRange(tag);
            //长度大小.size
            allBytes.AddRange(lengthsize);
            //长度
            allBytes.AddRange(length);
            //分隔符
            allBytes.AddRange(fenzhi);
            //内容
            allBytes.AddRange(content);
            //结束标记
            allBytes.AddRange(m_EndMark);
            return allBytes.ToArray();
        }         
    }
}
