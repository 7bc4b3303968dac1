/*
 * Holds one record of an Id, LinkName, LinkUrl, LinkICO and two separate bool flags, LinkState and
 * State, each read and written directly.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_LinksEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_LinksEntity
	{
		public D_LinksEntity()
		{}
		public D_LinksEntity(int id, string linkName, string linkUrl, string linkICO, bool linkState, bool state)
		{
			_id = id;
			_linkname = linkName;
			_linkurl = linkUrl;
			_linkico = linkICO;
			// LinkState and State are independent booleans, and the constructor takes linkState
			// before state; because both are bool, passing them in the wrong order compiles and
			// silently swaps them.
			_linkstate = linkState;
			_state = state;
		}
        private int _id;
        private string _linkname;
        private string _linkurl;
        private string _linkico;
        private bool _linkstate;
        private bool _state;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string LinkName
		{
			get{ return _linkname; }
			set{ _linkname = value; }
		}
		public string LinkUrl
		{
			get{ return _linkurl; }
			set{ _linkurl = value; }
		}
		public string LinkICO
		{
			get{ return _linkico; }
			set{ _linkico = value; }
		}
		public bool LinkState
		{
			get{ return _linkstate; }
			set{ _linkstate = value; }
		}
		public bool State
		{
			get{ return _state; }
			set{ _state = value; }
		}
	}
}
