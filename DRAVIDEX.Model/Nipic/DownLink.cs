/*
 * Pairs a download URL with a type string in a serializable object. Both are plain strings with no
 * checks and start as null.
 */
using System;

namespace DRAVIDEX.Model.Nipic
{
    /// <summary>
    /// 下行信息
    /// </summary>
    [Serializable]
    public class DownLink
    {
        private string _url;

        /// <summary>
        /// 下载地址
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
        private string _type;

        /// <summary>
        /// 资料类型
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
