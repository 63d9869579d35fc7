/*
 * Frames a socket message as one class byte, one flag byte, a 32-bit size and then the content
 * bytes. ToBytes writes these in that order with BinaryWriter, which stores the size
 * little-endian, and FromBytes reads them back in the same order. A two-byte content therefore
 * gives a 6 + 2 = 8 byte frame. Size only decides whether content is written at all; when it is,
 * the whole array goes out. Only the constructor that sets Size from the content length keeps the
 * header matching the bytes.
 */
using System;
using System.IO;

namespace DRAVIDEX.Model.Common
{
    /// <summary>
    /// Socket消息格式
    /// </summary>
    public class Message
    {
        private byte _class;
        private byte _flag;
        private int _size;
        private byte[] _content;
        public byte[] Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public byte Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        public byte Class
        {
            get { return _class; }
            set { _class = value; }
        }

        public Message()
        {
        }

        /// <summary>
        /// 构造信息类
        /// </summary>
        /// <param name="class">类</param>
        /// <param name="flag">标志</param>
        /// <param name="content">字节流</param>
        public Message(byte @class, byte flag, byte[] content)
        {
            _class = @class;
            _flag = flag;
            // A null content throws here, because Length is read before any field is set.
            _size = content.Length;
            _content = content;  
        }

        /// <summary>
        /// 信息类转化为二进制流
        /// </summary>
        /// <returns>二进制流</returns>
        public byte[] ToBytes()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryWriter br = new BinaryWriter(ms);
                br.Write(_class);
                br.Write(_flag);
                br.Write(_size);
                // With a size of zero or less no content bytes are written, and FromBytes then
                // leaves Content null.
                if (_size > 0)
                {
                    br.Write(_content);
                }
                byte[] buffer = ms.ToArray();
                br.Close();
                return buffer;
            }
        }

        /// <summary>
        /// 由二进制流恢复出信息类
        /// </summary>
        /// <param name="Buffer">二进制流</param>
        /// <returns>信息类</returns>
        public static Message FromBytes(byte[] Buffer)
        {
            Message m = new Message();
            using (MemoryStream ms = new MemoryStream(Buffer))
            {
                BinaryReader br = new BinaryReader(ms);
                m._class = br.ReadByte();
                m._flag = br.ReadByte();
                m._size = br.ReadInt32();

                if (m._size > 0)
                {             
                    // ReadBytes returns fewer bytes than asked when the buffer is short, so
                    // Content can be shorter than Size. A buffer under 6 bytes throws earlier, in
                    // ReadInt32.
                    m._content = br.ReadBytes(m._size);
                }
                br.Close();
                return m;
            }
        }
    }
}
