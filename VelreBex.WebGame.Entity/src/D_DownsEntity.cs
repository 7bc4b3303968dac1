/*
 * Carries one record with an Id, Titles, FileUrl, a ClassId alongside a ClassName string, and an
 * integer Vists, each exposed through a plain getter and setter.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_DownsEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_DownsEntity
	{
		public D_DownsEntity()
		{}
		public D_DownsEntity(int id, string titles, string fileUrl, int classId, string className, int vists)
		{
			_id = id;
			_titles = titles;
			_fileurl = fileUrl;
			// ClassId and ClassName are separate fields with no link enforced here, so changing
			// one leaves the other as it was.
			_classid = classId;
			_classname = className;
			_vists = vists;
		}
        private int _id;
        private string _titles;
        private string _fileurl;
        private int _classid;
        private string _classname;
        private int _vists;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string Titles
		{
			get{ return _titles; }
			set{ _titles = value; }
		}
		public string FileUrl
		{
			get{ return _fileurl; }
			set{ _fileurl = value; }
		}
		public int ClassId
		{
			get{ return _classid; }
			set{ _classid = value; }
		}
		public string ClassName
		{
			get{ return _classname; }
			set{ _classname = value; }
		}
		public int Vists
		{
			get{ return _vists; }
			set{ _vists = value; }
		}
	}
}
