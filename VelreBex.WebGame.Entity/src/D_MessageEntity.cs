/*
 * Holds one record of twelve values, an integer Id, nine strings including Content, Revert and
 * HostIp, a CreateTime and a bool State. It is filled by the constructor or by setters and read
 * back unchanged, with no validation.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_MessageEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_MessageEntity
	{
		public D_MessageEntity()
		{}
        /// <summary>
        /// The parameters arrive in the same order as the fields. Nine of them are strings, so a
        /// positional call that swaps two of them compiles and stores the values under the wrong
        /// properties.
        /// </summary>
        public D_MessageEntity(int id, string byName, string mirName, string tencentQQ, string mirUrl, string telphone, string email, string content, DateTime createTime, string revert, string hostIp, bool state)
		{
			_id = id;
			_byname = byName;
			_mirname = mirName;
			_tencentqq = tencentQQ;
			_mirurl = mirUrl;
			_telphone = telphone;
			_email = email;
			_content = content;
			_createtime = createTime;
			_revert = revert;
			_hostip = hostIp;
			_state = state;
		}
        private int _id;
        private string _byname;
        private string _mirname;
        private string _tencentqq;
        private string _mirurl;
        private string _telphone;
        private string _email;
        private string _content;
        /// <summary>
        /// With the empty constructor, CreateTime stays DateTime.MinValue until set, because
        /// DateTime is a value type and has no initializer here.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// Revert is stored exactly as passed; a null argument stays null with no substitute value.
        /// </summary>
        private string _revert;
        private string _hostip;
        private bool _state;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string ByName
		{
			get{ return _byname; }
			set{ _byname = value; }
		}
		public string MirName
		{
			get{ return _mirname; }
			set{ _mirname = value; }
		}
		public string TencentQQ
		{
			get{ return _tencentqq; }
			set{ _tencentqq = value; }
		}
		public string MirUrl
		{
			get{ return _mirurl; }
			set{ _mirurl = value; }
		}
		public string Telphone
		{
			get{ return _telphone; }
			set{ _telphone = value; }
		}
		public string Email
		{
			get{ return _email; }
			set{ _email = value; }
		}
		public string Content
		{
			get{ return _content; }
			set{ _content = value; }
		}
		public DateTime CreateTime
		{
			get{ return _createtime; }
			set{ _createtime = value; }
		}
		public string Revert
		{
			get{ return _revert; }
			set{ _revert = value; }
		}
		public string HostIp
		{
			get{ return _hostip; }
			set{ _hostip = value; }
		}
		public bool State
		{
			get{ return _state; }
			set{ _state = value; }
		}
	}
}
