using System;
namespace DRAVIDEX.Model
{
	/// <summary>
	/// 实体类 TL_SC_Source 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TL_SC_Source
	{
		#region Model
		private int _auto_id;
		/// <summary>
		/// Each service has its own address field, and each may be null on its own.
		/// </summary>
		private string _scaddress_nipic;
		private string _scaddress_115;
		private string _password;
		private string _scaddress_360;
		private string _password_360;
		private string _downfilename;
		private DateTime? _createtime;
		private int? _state;
		/// <summary>
		/// This field is nullable, so a source row may carry no marker from the address table.
		/// </summary>
		private int? _utoaddress_tag_autoid;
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
		public string SCAddress_nipic
		{
			set{ _scaddress_nipic=value;}
			get{return _scaddress_nipic;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string SCAddress_115
		{
			set{ _scaddress_115=value;}
			get{return _scaddress_115;}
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
		public string SCAddress_360
		{
			set{ _scaddress_360=value;}
			get{return _scaddress_360;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string Password_360
		{
			set{ _password_360=value;}
			get{return _password_360;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string DownFileName
		{
			set{ _downfilename=value;}
			get{return _downfilename;}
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
		public int? State
		{
			set{ _state=value;}
			get{return _state;}
		}
		/// <summary>
		/// 从同来地址表中获取的爬取标记
		/// </summary>
		public int? UToAddress_Tag_AutoId
		{
			set{ _utoaddress_tag_autoid=value;}
			get{return _utoaddress_tag_autoid;}
		}
		#endregion Model

	}
}
