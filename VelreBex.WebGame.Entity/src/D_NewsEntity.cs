/*
 * Holds one record of ten values: Id, NewsTitle, Content, a Vists string, FileName, ClassName, a
 * ClassId, the bools State and Commend, and a CreateTime. Values are set through the constructor
 * or the setters and read back unchanged.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_NewsEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_NewsEntity
	{
		public D_NewsEntity()
		{}
		public D_NewsEntity(int id, string newsTitle, string content, string vists, string fileName, string className, int classId, bool state, bool commend, DateTime createTime)
		{
			_id = id;
			_newstitle = newsTitle;
			_content = content;
			// Vists is a string here, unlike the integer Vists of D_DownsEntity, so any numeric
			// use needs parsing by the caller.
			_vists = vists;
			_filename = fileName;
			_classname = className;
			_classid = classId;
			// State and Commend are neighbouring bool parameters, so passing them in the wrong
			// order compiles and silently swaps the two flags.
			_state = state;
			_commend = commend;
			_createtime = createTime;
		}
        private int _id;
        private string _newstitle;
        private string _content;
        private string _vists;
        private string _filename;
        private string _classname;
        private int _classid;
        private bool _state;
        private bool _commend;
        private DateTime _createtime;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string NewsTitle
		{
			get{ return _newstitle; }
			set{ _newstitle = value; }
		}
		public string Content
		{
			get{ return _content; }
			set{ _content = value; }
		}
		public string Vists
		{
			get{ return _vists; }
			set{ _vists = value; }
		}
		public string FileName
		{
			get{ return _filename; }
			set{ _filename = value; }
		}
		public string ClassName
		{
			get{ return _classname; }
			set{ _classname = value; }
		}
		public int ClassId
		{
			get{ return _classid; }
			set{ _classid = value; }
		}
		public bool State
		{
			get{ return _state; }
			set{ _state = value; }
		}
		public bool Commend
		{
			get{ return _commend; }
			set{ _commend = value; }
		}
		public DateTime CreateTime
		{
			get{ return _createtime; }
			set{ _createtime = value; }
		}
	}
}
