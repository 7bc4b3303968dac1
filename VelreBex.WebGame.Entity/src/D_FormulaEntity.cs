/*
 * Holds one record of twenty-five values: Id, Formulary, FormularyPic, ten strings GoodsOne
 * through GoodsTen, ten strings PicUrlOne through PicUrlTen, and ClassId with ClassName. The
 * numbered slots are separate named properties rather than a collection, so code that walks them
 * must name each one. Nothing here links a Goods slot to a PicUrl slot beyond their matching
 * number words.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_FormulaEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_FormulaEntity
	{
		public D_FormulaEntity()
		{}
		/// <summary>
		/// The goods parameters run One to Ten in order, but the picture parameters run One to Six,
		/// then Eight before Seven, then Nine and Ten. Positional callers must follow exactly this
		/// order; named arguments avoid passing PicUrlSeven's value into picUrlEight by mistake.
		/// </summary>
		public D_FormulaEntity(int id, string formulary, string formularyPic, string goodsOne, string goodsTwo, string goodsThree, string goodsFour, string goodsFive, string goodsSix, string goodsSeven, string goodsEight, string goodsNine, string goodsTen, string picUrlOne, string picUrlTwo, string picUrlThree, string picUrlFour, string picUrlFive, string picUrlSix, string picUrlEight, string picUrlSeven, string picUrlNine, string picUrlTen, int classId, string className)
		{
			_id = id;
			_formulary = formulary;
			_formularypic = formularyPic;
			_goodsone = goodsOne;
			_goodstwo = goodsTwo;
			_goodsthree = goodsThree;
			_goodsfour = goodsFour;
			_goodsfive = goodsFive;
			_goodssix = goodsSix;
			_goodsseven = goodsSeven;
			_goodseight = goodsEight;
			_goodsnine = goodsNine;
			_goodsten = goodsTen;
			_picurlone = picUrlOne;
			_picurltwo = picUrlTwo;
			_picurlthree = picUrlThree;
			_picurlfour = picUrlFour;
			_picurlfive = picUrlFive;
			_picurlsix = picUrlSix;
			// Assignment is by name, so picUrlEight lands in _picurleight even though it is listed
			// before picUrlSeven.
			_picurleight = picUrlEight;
			_picurlseven = picUrlSeven;
			_picurlnine = picUrlNine;
			_picurlten = picUrlTen;
			_classid = classId;
			_classname = className;
		}
        private int _id;
        private string _formulary;
        private string _formularypic;
        /// <summary>
        /// With the empty constructor, all ten goods fields start as null, so readers should expect
        /// null in any slot that was never set.
        /// </summary>
        private string _goodsone;
        private string _goodstwo;
        private string _goodsthree;
        private string _goodsfour;
        private string _goodsfive;
        private string _goodssix;
        private string _goodsseven;
        private string _goodseight;
        private string _goodsnine;
        private string _goodsten;
        private string _picurlone;
        private string _picurltwo;
        private string _picurlthree;
        private string _picurlfour;
        private string _picurlfive;
        private string _picurlsix;
        /// <summary>
        /// The fields list _picurleight before _picurlseven, matching the constructor; declaration
        /// order has no effect on behaviour.
        /// </summary>
        private string _picurleight;
        private string _picurlseven;
        private string _picurlnine;
        private string _picurlten;
        /// <summary>
        /// ClassId and ClassName are stored separately with no link enforced between them.
        /// </summary>
        private int _classid;
        private string _classname;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string Formulary
		{
			get{ return _formulary; }
			set{ _formulary = value; }
		}
		public string FormularyPic
		{
			get{ return _formularypic; }
			set{ _formularypic = value; }
		}
		public string GoodsOne
		{
			get{ return _goodsone; }
			set{ _goodsone = value; }
		}
		public string GoodsTwo
		{
			get{ return _goodstwo; }
			set{ _goodstwo = value; }
		}
		public string GoodsThree
		{
			get{ return _goodsthree; }
			set{ _goodsthree = value; }
		}
		public string GoodsFour
		{
			get{ return _goodsfour; }
			set{ _goodsfour = value; }
		}
		public string GoodsFive
		{
			get{ return _goodsfive; }
			set{ _goodsfive = value; }
		}
		public string GoodsSix
		{
			get{ return _goodssix; }
			set{ _goodssix = value; }
		}
		public string GoodsSeven
		{
			get{ return _goodsseven; }
			set{ _goodsseven = value; }
		}
		public string GoodsEight
		{
			get{ return _goodseight; }
			set{ _goodseight = value; }
		}
		public string GoodsNine
		{
			get{ return _goodsnine; }
			set{ _goodsnine = value; }
		}
		public string GoodsTen
		{
			get{ return _goodsten; }
			set{ _goodsten = value; }
		}
		public string PicUrlOne
		{
			get{ return _picurlone; }
			set{ _picurlone = value; }
		}
		public string PicUrlTwo
		{
			get{ return _picurltwo; }
			set{ _picurltwo = value; }
		}
		public string PicUrlThree
		{
			get{ return _picurlthree; }
			set{ _picurlthree = value; }
		}
		public string PicUrlFour
		{
			get{ return _picurlfour; }
			set{ _picurlfour = value; }
		}
		public string PicUrlFive
		{
			get{ return _picurlfive; }
			set{ _picurlfive = value; }
		}
		public string PicUrlSix
		{
			get{ return _picurlsix; }
			set{ _picurlsix = value; }
		}
		public string PicUrlEight
		{
			get{ return _picurleight; }
			set{ _picurleight = value; }
		}
		public string PicUrlSeven
		{
			get{ return _picurlseven; }
			set{ _picurlseven = value; }
		}
		public string PicUrlNine
		{
			get{ return _picurlnine; }
			set{ _picurlnine = value; }
		}
		public string PicUrlTen
		{
			get{ return _picurlten; }
			set{ _picurlten = value; }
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
