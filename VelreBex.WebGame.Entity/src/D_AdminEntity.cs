/*
 * Holds one administrator record as a mutable, serializable data object. It is filled either by
 * the full constructor or one property at a time after the empty constructor. Every property reads
 * and writes its backing field directly, with no checks or conversion.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_AdminEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_AdminEntity
	{
		public D_AdminEntity()
		{}
		/// <summary>
		/// Copies each argument into its field unchanged; null strings and DateTime.MinValue pass
		/// through as they are, and UserPwd and TempPwd keep exactly the strings the caller passes.
		/// </summary>
		public D_AdminEntity(int id, string userName, string userPwd, string tempPwd, bool userPower, DateTime createTime, DateTime loginTime, int loginNum, string lastIp)
		{
			_id = id;
			_username = userName;
			_userpwd = userPwd;
			_temppwd = tempPwd;
			_userpower = userPower;
			_createtime = createTime;
			_logintime = loginTime;
			_loginnum = loginNum;
			_lastip = lastIp;
		}
        private int _id;
        private string _username;
        private string _userpwd;
        private string _temppwd;
        private bool _userpower;
        private DateTime _createtime;
        private DateTime _logintime;
        private int _loginnum;
        private string _lastip;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string UserName
		{
			get{ return _username; }
			set{ _username = value; }
		}
		public string UserPwd
		{
			get{ return _userpwd; }
			set{ _userpwd = value; }
		}
		public string TempPwd
		{
			get{ return _temppwd; }
			set{ _temppwd = value; }
		}
		public bool UserPower
		{
			get{ return _userpower; }
			set{ _userpower = value; }
		}
		public DateTime CreateTime
		{
			get{ return _createtime; }
			set{ _createtime = value; }
		}
		public DateTime LoginTime
		{
			get{ return _logintime; }
			set{ _logintime = value; }
		}
		public int LoginNum
		{
			get{ return _loginnum; }
			set{ _loginnum = value; }
		}
		public string LastIp
		{
			get{ return _lastip; }
			set{ _lastip = value; }
		}
	}
}
