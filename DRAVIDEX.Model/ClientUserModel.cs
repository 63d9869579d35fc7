/*
 * Holds one user's account data in a serializable object: a name, a password and a role, a second
 * name and password pair, a download flag, a text field, a URL and a state number. Each property
 * reads and writes its own backing field with no checks, so nulls and any integer pass through
 * unchanged. Because the class lives in the same assembly as BinaryUtil, that class's ModelBinder
 * accepts it when turning Base64 text back into objects.
 */
using System;

namespace DRAVIDEX.Model
{
    /// <summary>
    /// 发送到客户端的类
    /// </summary>
    [Serializable]
    public class ClientUserModel
    {
        private string _username;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        private string _password;
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return _password; }
            set { _password = value; }
        }

        private int _role;
        /// <summary>
        /// 角色
        /// </summary>
        public int Role
        {
            get { return _role; }
            set { _role = value; }
        }

        private string _downusername;
        /// <summary>
        /// 网盘用户名
        /// </summary>
        public string DownUserName
        {
            get { return _downusername; }
            set { _downusername = value; }
        }

        private string _downpassword;
        /// <summary>
        /// 网盘密码
        /// </summary>
        public string DownPassword
        {
            get { return _downpassword; }
            set { _downpassword = value; }
        }

        private bool _isdown;
        /// <summary>
        /// 是否禁止下载
        /// </summary>
        public bool ISDown
        {
            get { return _isdown; }
            set { _isdown = value; }
        }
        private string _guanggao;
        /// <summary>
        /// 广告
        /// </summary>
        public string Guanggao
        {
            get { return _guanggao; }
            set { _guanggao = value; }
        }
        private string _downurl;
        /// <summary>
        /// 下载地址
        /// </summary>
        public string DownUrl
        {
            get { return _downurl; }
            set { _downurl = value; }
        }
        /// <summary>
        /// This field has no summary, and its range is not checked, so both sides of a connection
        /// must agree on what each number means.
        /// </summary>
        private int _currentstate;

        public int CurrentState
        {
            get { return _currentstate; }
            set { _currentstate = value; }
        }
    }
}
