using System;
namespace DRAVIDEX.Model
{
	/// <summary>
	/// 实体类 QY_Gonggao 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class QY_Gonggao
	{
		#region Model
		/// <summary>
		/// Auto_ID is non-nullable and reads 0 when unset. The other fields may be null.
		/// </summary>
		private int _auto_id;
		private int? _type;
		private string _title;
		private string _content;
		private DateTime? _createtime;
		private string _writter;
		/// <summary>
		/// State is a nullable bool here, unlike the int State of the other entities, so null, true
		/// and false are three distinct values.
		/// </summary>
		private bool? _state;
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
		public int? Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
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
		public string Writter
		{
			set{ _writter=value;}
			get{return _writter;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public bool? State
		{
			set{ _state=value;}
			get{return _state;}
		}
		#endregion Model
    }
}
