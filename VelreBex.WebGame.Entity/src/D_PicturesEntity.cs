/*
 * Holds one record of an Id, Title, PicUrl, an integer ViewNum, and a ClassId beside a ClassName,
 * with plain getters and setters and no checks.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_PicturesEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_PicturesEntity
	{
		public D_PicturesEntity()
		{}
		public D_PicturesEntity(int id, string title, string picUrl, int viewNum, int classId, string className)
		{
			_id = id;
			_title = title;
			_picurl = picUrl;
			// ViewNum and ClassId are neighbouring int parameters, so swapping them in a
			// positional call compiles and stores each under the wrong property.
			_viewnum = viewNum;
			_classid = classId;
			_classname = className;
		}
        private int _id;
        private string _title;
        private string _picurl;
        private int _viewnum;
        private int _classid;
        private string _classname;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string Title
		{
			get{ return _title; }
			set{ _title = value; }
		}
		public string PicUrl
		{
			get{ return _picurl; }
			set{ _picurl = value; }
		}
		public int ViewNum
		{
			get{ return _viewnum; }
			set{ _viewnum = value; }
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
	}
}
