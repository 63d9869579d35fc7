/*
 * Mirrors one table row as a serializable object with plain get and set properties and no
 * validation. Auto_ID and N115AddressID are non-nullable ints, so they cannot hold null and read 0
 * until set. Every other number and the creation time are nullable and start as null.
 */
using System;
namespace DRAVIDEX.Model
{
	/// <summary>
	/// 实体类 TL_UToAddress 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TL_UToAddress
	{
		#region Model
		private int _auto_id;
		private int? _userid;
		private string _sucaiaddress;
		private int _n115addressid;
		/// <summary>
		/// The endpoint is kept as text rather than an endpoint object, so any string can be stored
		/// and parsing is left to the caller.
		/// </summary>
		private string _remoteendpoint;
		private DateTime? _createtime;
		private int? _istuoguan;
		private int? _currentadminid;
        /// <summary>
        /// Like the other nullable numbers, null here means "not set", which is different from
        /// zero.
        /// </summary>
        private int? _state;
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int Auto_ID
		{
			set{ _auto_id=value;}
			get{return _auto_id;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int? UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string SucaiAddress
		{
			set{ _sucaiaddress=value;}
			get{return _sucaiaddress;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int N115AddressID
		{
			set{ _n115addressid=value;}
			get{return _n115addressid;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string RemoteEndPoint
		{
			set{ _remoteendpoint=value;}
			get{return _remoteendpoint;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public DateTime? CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int? Istuoguan
		{
			set{ _istuoguan=value;}
			get{return _istuoguan;}
		}
        /// <summary>
        /// 字段描述未知
        /// </summary>
        public int? CurrentAdminID
        {
            set { _currentadminid = value; }
            get { return _currentadminid; }
        }
        /// <summary>
        /// 字段描述未知
        /// </summary>
        public int? State
        {
            set { _state = value; }
            get { return _state; }
        }
		#endregion Model
    }
}
