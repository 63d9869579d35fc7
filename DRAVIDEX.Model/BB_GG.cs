using System;
namespace DRAVIDEX.Model
{
	/// <summary>
	/// 实体类 BB_GG 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class BB_GG
	{
		#region Model
		/// <summary>
		/// Auto_ID is the only non-nullable field here, so an unset row reads as 0. Type,
		/// CreateTime and State can be null, and readers must handle a missing value.
		/// </summary>
		private int _auto_id;
		private int? _type;
		/// <summary>
		/// The setter keeps the caller's array reference, so later changes to that array show
		/// through ImageByte.
		/// </summary>
		private byte[] _imagebyte;
		private string _link;
		private string _tgpar;
		private DateTime? _createtime;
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
		public int? Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public byte[] ImageByte
		{
			set{ _imagebyte=value;}
			get{return _imagebyte;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string Link
		{
			set{ _link=value;}
			get{return _link;}
		}
		/// <summary>
		/// 字段描述未知
		/// </summary>
		public string TGPar
		{
			set{ _tgpar=value;}
			get{return _tgpar;}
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
		#endregion Model

	}
}
