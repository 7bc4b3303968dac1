/*
 * Holds one record of site-wide settings as a single serializable object of twenty-three values:
 * eighteen strings, one bool CreateHtml and four ints including Id. Values are supplied either all
 * at once through the long constructor or one by one through the setters after the empty
 * constructor. No member checks or transforms what it stores.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_ConfigureEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_ConfigureEntity
	{
		public D_ConfigureEntity()
		{}
		/// <summary>
		/// Takes twenty-three positional arguments in the same order as the fields below. Most are
		/// strings, so swapping two neighbouring string arguments still compiles and silently
		/// stores each value under the wrong property; check calls against this signature or use
		/// named arguments.
		/// </summary>
		public D_ConfigureEntity(int id, string webSiteName, string webUrl, string contact, string telPhone, string fax, string webIcp, string email, string webTitle, string keyWords, string generator, string dEscription, string author, string compay, string officeAdd, string postCode, string mobile, bool createHtml, string startLanguage, int defaultSkin, int visitors, int associators, string hotKeyWord)
		{
			_id = id;
			_websitename = webSiteName;
			_weburl = webUrl;
			_contact = contact;
			_telphone = telPhone;
			_fax = fax;
			_webicp = webIcp;
			_email = email;
			_webtitle = webTitle;
			_keywords = keyWords;
			_generator = generator;
			// The argument dEscription feeds _description, which is exposed as DEscription;
			// callers must use that exact casing.
			_description = dEscription;
			_author = author;
			_compay = compay;
			_officeadd = officeAdd;
			_postcode = postCode;
			_mobile = mobile;
			_createhtml = createHtml;
			_startlanguage = startLanguage;
			_defaultskin = defaultSkin;
			_visitors = visitors;
			_associators = associators;
			_hotkeyword = hotKeyWord;
		}
        /// <summary>
        /// Because the class is marked Serializable, runtime serialization records these private
        /// fields by name, so renaming one changes the serialized form and can stop previously
        /// stored instances from being read back.
        /// </summary>
        private int _id;
        private string _websitename;
        private string _weburl;
        private string _contact;
        private string _telphone;
        private string _fax;
        private string _webicp;
        private string _email;
        private string _webtitle;
        private string _keywords;
        private string _generator;
        private string _description;
        private string _author;
        private string _compay;
        private string _officeadd;
        private string _postcode;
        private string _mobile;
        private bool _createhtml;
        private string _startlanguage;
        /// <summary>
        /// With the empty constructor, DefaultSkin, Visitors and Associators start at 0 and
        /// CreateHtml at false, because no field has an initializer.
        /// </summary>
        private int _defaultskin;
        private int _visitors;
        private int _associators;
        private string _hotkeyword;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string WebSiteName
		{
			get{ return _websitename; }
			set{ _websitename = value; }
		}
		public string WebUrl
		{
			get{ return _weburl; }
			set{ _weburl = value; }
		}
		public string Contact
		{
			get{ return _contact; }
			set{ _contact = value; }
		}
		public string TelPhone
		{
			get{ return _telphone; }
			set{ _telphone = value; }
		}
		public string Fax
		{
			get{ return _fax; }
			set{ _fax = value; }
		}
		public string WebIcp
		{
			get{ return _webicp; }
			set{ _webicp = value; }
		}
		public string Email
		{
			get{ return _email; }
			set{ _email = value; }
		}
		public string WebTitle
		{
			get{ return _webtitle; }
			set{ _webtitle = value; }
		}
		public string KeyWords
		{
			get{ return _keywords; }
			set{ _keywords = value; }
		}
		public string Generator
		{
			get{ return _generator; }
			set{ _generator = value; }
		}
		public string DEscription
		{
			get{ return _description; }
			set{ _description = value; }
		}
		public string Author
		{
			get{ return _author; }
			set{ _author = value; }
		}
		public string Compay
		{
			get{ return _compay; }
			set{ _compay = value; }
		}
		public string OfficeAdd
		{
			get{ return _officeadd; }
			set{ _officeadd = value; }
		}
		public string PostCode
		{
			get{ return _postcode; }
			set{ _postcode = value; }
		}
		public string Mobile
		{
			get{ return _mobile; }
			set{ _mobile = value; }
		}
		public bool CreateHtml
		{
			get{ return _createhtml; }
			set{ _createhtml = value; }
		}
		public string StartLanguage
		{
			get{ return _startlanguage; }
			set{ _startlanguage = value; }
		}
		public int DefaultSkin
		{
			get{ return _defaultskin; }
			set{ _defaultskin = value; }
		}
		public int Visitors
		{
			get{ return _visitors; }
			set{ _visitors = value; }
		}
		public int Associators
		{
			get{ return _associators; }
			set{ _associators = value; }
		}
		public string HotKeyWord
		{
			get{ return _hotkeyword; }
			set{ _hotkeyword = value; }
		}
	}
}
