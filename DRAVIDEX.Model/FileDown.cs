using System;
namespace DRAVIDEX.Model
{
	/// <summary>
	/// 实体类 FileDown 。下载队列中的一个文件
	/// </summary>
	[Serializable]
	public class FileDown
	{
		/// <summary>
		/// 下载状态
		/// </summary>
		public enum FileDownStatus
		{
			Wait
		}

		#region Model
		private string _id;
		private string _url;
		private string _filename;
		private string _savepath;
		private string _errormsg;
		private string _nipic_address;
		private long _filesize;
		private DateTime _begintime;
		private DateTime _endtime;
		private TimeSpan _usetime;
		private int _uaddressid;
		private int _userid;
		private FileDownStatus _status;
		/// <summary>
		/// 编号
		/// </summary>
		public string Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 远程文件地址
		/// </summary>
		public string Url
		{
			set{ _url=value;}
			get{return _url;}
		}
		/// <summary>
		/// 文件名称
		/// </summary>
		public string FileName
		{
			set{ _filename=value;}
			get{return _filename;}
		}
		/// <summary>
		/// 保存路径
		/// </summary>
		public string SavePath
		{
			set{ _savepath=value;}
			get{return _savepath;}
		}
		/// <summary>
		/// 错误信息
		/// </summary>
		public string ErrorMsg
		{
			set{ _errormsg=value;}
			get{return _errormsg;}
		}
		/// <summary>
		/// 素材地址
		/// </summary>
		public string Nipic_Address
		{
			set{ _nipic_address=value;}
			get{return _nipic_address;}
		}
		/// <summary>
		/// 文件大小
		/// </summary>
		public long FileSize
		{
			set{ _filesize=value;}
			get{return _filesize;}
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime BeginTime
		{
			set{ _begintime=value;}
			get{return _begintime;}
		}
		/// <summary>
		/// 结束时间
		/// </summary>
		public DateTime EndTime
		{
			set{ _endtime=value;}
			get{return _endtime;}
		}
		/// <summary>
		/// 用时
		/// </summary>
		public TimeSpan UseTime
		{
			set{ _usetime=value;}
			get{return _usetime;}
		}
		/// <summary>
		/// 来源地址表编号
		/// </summary>
		public int UAddressID
		{
			set{ _uaddressid=value;}
			get{return _uaddressid;}
		}
		/// <summary>
		/// 用户编号
		/// </summary>
		public int UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		/// <summary>
		/// 下载状态
		/// </summary>
		public FileDownStatus Status
		{
			set{ _status=value;}
			get{return _status;}
		}
		#endregion Model
	}
}
