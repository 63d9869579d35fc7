using System;

namespace DRAVIDEX.Model.Common
{
    /// <summary>
    /// TLV编码
    /// </summary>
    /// <remarks>
    /// TLV编码是 TagLengthValue 编码的简称，它按照需要传输数据的格式数据，然后为每一种分类指定一个编号（TagID）及这种分类
    /// 包含数据的长度(Length ,简写为L)，然后才封装需要传输的数据值(Value , 简写为V)。
    /// TagID用来对Value值进行编码和分类，方便解码，Length表示Value值的有效长度。
    /// 一般情况下TagID编号是单字节，如需要多字节的编码，则需要區分是否未扩展字段（第一个字节的低5位都置“1”，表明有扩展字段），
    /// ElementContainer以下次字节定义为具体编码值即可。
    /// LengthLength可为单字节，如果字段的有效长度大于128字节。则需要以第一個字节表示第二个字节的长度，如147则表示
    /// 第二个字节长度为3个字节。
    /// 最终的格式如下所示：
    /// 
    /// 88 [05] [key] [14] [key]
    /// | [len] [  key ] | [len] [ key]
    /// tag value length
    /// 
    /// 88: 可以认为是常量，表示这是一个 TLV字段包（[ClassID]+[FlagID]+[ContentSize]+[Content]）
    /// 05: 代表key的长度（第一个字节代表Length ,用它来通知客户端后续多少个字节属于当前的数据分类。）
    /// key: 代表键（第二个字节代表 TagID， 在TLV包中，每个字段的编码全局唯一,避免冲突，通讯双方约定好。）
    /// 14: 代表值的长度
    /// key: 代表值（键值对对应关系，通讯通过 key，找到value，方便解码）
    /// </remarks>
    [Serializable]
    public class TLVEntity
    {
        #region Attributes
        /// <summary>
        /// Tag, Length and Value are raw bytes. TagSize and LengthSize are set separately, and this
        /// class never derives them from the arrays.
        /// </summary>
        private byte[] _tag;
        private byte[] _length;
        private byte[] _value;
        private int _tagsize;
        private int _lengthsize;
        /// <summary>
        /// Holds one nested entry, so a Value can carry a further TLV item. It is a single link,
        /// not a list, and null ends the chain.
        /// </summary>
        private TLVEntity _sub_tlventity;
        #endregion

        #region Property

        /// <summary>
        /// 获取或设置 Tag值
        /// </summary>
        public byte[] Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// 获取或设置 Length值
        /// </summary>
        public byte[] Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// 获取或设置 Value值
        /// </summary>
        public byte[] Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// 获取或设置 Tag占用的字节数
        /// </summary>
        public int TagSize
        {
            get { return _tagsize; }
            set { _tagsize = value; }
        }

        /// <summary>
        /// 获取或设置 Length占用的字节数
        /// </summary>
        public int LengthSize
        {
            get { return _lengthsize; }
            set { _lengthsize = value; }
        }

        /// <summary>
        /// 获取或设置 子项
        /// </summary>
        public TLVEntity Sub_TLVEntity
        {
            get { return _sub_tlventity; }
            set { _sub_tlventity = value; }
        }

        #endregion
    }
}
