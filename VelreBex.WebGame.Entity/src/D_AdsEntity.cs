/*
 * Carries one record of four values, an integer Id, Titles, PicUrl and an integer locality,
 * through pass-through getters and setters.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_AdsEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_AdsEntity
	{
		public D_AdsEntity()
		{}
		public D_AdsEntity(int id, string titles, string picUrl, int locality)
		{
			_id = id;
			_titles = titles;
			_picurl = picUrl;
			_locality = locality;
		}
        private int _id;
        private string _titles;
        private string _picurl;
        private int _locality;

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
		public string PicUrl
		{
			get{ return _picurl; }
			set{ _picurl = value; }
		}
		/// <summary>
		/// This property name starts with a lower-case letter, unlike the others, so code or
		/// binding that refers to it by name must use exactly this casing.
		/// </summary>
		public int locality
		{
			get{ return _locality; }
			set{ _locality = value; }
		}
	}
}
