using System;
namespace DRAVIDEX.Model
{
	/// <summary>
	/// 实体类 QY_User 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class QY_User
	{
		#region Model
		/// <summary>
		/// Auto_ID is the only non-nullable column here. Every other value may be null and must be
		/// checked before arithmetic or comparison.
		/// </summary>
		private int _auto_id;
		private string _username;
		private string _password;
		private string _email;
		private string _wangwang;
		/// <summary>
		/// The _zong, _use and _yu fields are stored independently. Nothing here keeps one in step
		/// with the other two.
		/// </summary>
		private int? _chuchuang_zong;
		private int? _chuchuang_use;
		private int? _chuchuang_yu;
		/// <summary>
		/// The Beike and Time groups are decimal?, while the Chuchuang group is int?, so mixing
		/// them needs an explicit conversion.
		/// </summary>
		private decimal? _beike_zong;
		private decimal? _beike_use;
		private decimal? _beike_yu;
		private decimal? _time_zong;
		private decimal? _time_use;
		private decimal? _time_yu;
		private int? _role;
		private int? _role_tool;
		private DateTime? _createtime;
		private DateTime? _updatetime;
		private DateTime? _expiretime;
		private int? _state;

        /// <summary>
        /// Having no access modifier, this field is private. The container is held by reference, so
        /// every holder of this QY_User shares and changes the same cookies.
        /// </summary>
        System.Net.CookieContainer cookies_vip;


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
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string Password
		{
			set{ _password=value;}
			get{return _password;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string Email
		{
			set{ _email=value;}
			get{return _email;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string Wangwang
		{
			set{ _wangwang=value;}
			get{return _wangwang;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int? Chuchuang_zong
		{
			set{ _chuchuang_zong=value;}
			get{return _chuchuang_zong;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int? Chuchuang_use
		{
			set{ _chuchuang_use=value;}
			get{return _chuchuang_use;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int? Chuchuang_yu
		{
			set{ _chuchuang_yu=value;}
			get{return _chuchuang_yu;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public decimal? Beike_zong
		{
			set{ _beike_zong=value;}
			get{return _beike_zong;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public decimal? Beike_use
		{
			set{ _beike_use=value;}
			get{return _beike_use;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public decimal? Beike_yu
		{
			set{ _beike_yu=value;}
			get{return _beike_yu;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public decimal? Time_zong
		{
			set{ _time_zong=value;}
			get{return _time_zong;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public decimal? Time_use
		{
			set{ _time_use=value;}
			get{return _time_use;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public decimal? Time_yu
		{
			set{ _time_yu=value;}
			get{return _time_yu;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int? Role
		{
			set{ _role=value;}
			get{return _role;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int? Role_Tool
		{
			set{ _role_tool=value;}
			get{return _role_tool;}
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
		public DateTime? UpdateTime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public DateTime? ExpireTime
		{
			set{ _expiretime=value;}
			get{return _expiretime;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public int? State
		{
			set{ _state=value;}
			get{return _state;}
		}

        /// <summary>
        /// 枪手Cookies
        /// </summary>
        public System.Net.CookieContainer CookiesVIP
        {
            get { return cookies_vip; }
            set { cookies_vip = value; }
        }
		#endregion Model

    }
}
