/*
 * Carries one record of four values, an integer Id plus Title, Singer and FilePath strings. They
 * are set either through the four-argument constructor or through the setters after the empty
 * constructor, and nothing is checked or converted.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_MusciEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_MusciEntity
	{
		public D_MusciEntity()
		{}
		public D_MusciEntity(int id, string title, string singer, string filePath)
		{
			_id = id;
			_title = title;
			_singer = singer;
			_filepath = filePath;
		}
        private int _id;
        private string _title;
        private string _singer;
        private string _filepath;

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
		public string Singer
		{
			get{ return _singer; }
			set{ _singer = value; }
		}
		public string FilePath
		{
			get{ return _filepath; }
			set{ _filepath = value; }
		}
	}
}
