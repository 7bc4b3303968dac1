/*
 * Holds one record of an integer Id and six strings, Titles, QQ, Msn, Mobile, Telphone and Fax,
 * each kept as given with no format checks.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_ServiceEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_ServiceEntity
	{
		public D_ServiceEntity()
		{}
		/// <summary>
		/// All six string parameters share one type, so a positional call that misplaces mobile,
		/// telphone or fax compiles and stores them under the wrong property; named arguments avoid
		/// this.
		/// </summary>
		public D_ServiceEntity(int id, string titles, string qQ, string msn, string mobile, string telphone, string fax)
		{
			_id = id;
			_titles = titles;
			_qq = qQ;
			_msn = msn;
			_mobile = mobile;
			_telphone = telphone;
			_fax = fax;
		}
        private int _id;
        private string _titles;
        private string _qq;
        private string _msn;
        private string _mobile;
        private string _telphone;
        private string _fax;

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
		public string QQ
		{
			get{ return _qq; }
			set{ _qq = value; }
		}
		public string Msn
		{
			get{ return _msn; }
			set{ _msn = value; }
		}
		public string Mobile
		{
			get{ return _mobile; }
			set{ _mobile = value; }
		}
		public string Telphone
		{
			get{ return _telphone; }
			set{ _telphone = value; }
		}
		public string Fax
		{
			get{ return _fax; }
			set{ _fax = value; }
		}
	}
}
