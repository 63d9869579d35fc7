/*
 * Wraps two untyped payloads, one for each direction of traffic, and an optional integer tag in a
 * serializable envelope. Both payloads are declared as object, so whatever is stored must itself
 * be serializable. It must also be a type that BinaryUtil's ModelBinder allows, or deserialization
 * fails.
 */
using System;

namespace DRAVIDEX.Model.Common
{
    [Serializable]
    public class ObjectModel
    {
        #region Attributes
        private object _sendtoservicesmodel;
        private object _sendtocliendmodel;
        private int? _tag;
        #endregion

        #region Property
        /// <summary>
        /// 发送所 服务端 对象
        /// </summary>
        public object SendToServicesModel
        {
            get { return _sendtoservicesmodel; }
            set { _sendtoservicesmodel = value; }
        }
        /// <summary>
        /// 发送到 客户端 的对象
        /// </summary>
        public object SendToCliendModel
        {
            get { return _sendtocliendmodel; }
            set { _sendtocliendmodel = value; }
        }
        /// <summary>
        /// 标记
        /// </summary>
        public int? Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        #endregion
    }
}
