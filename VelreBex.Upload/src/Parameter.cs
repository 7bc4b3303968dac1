/*
 * Carries one upload's settings in and its results out. The settings are watermark text and image
 * path, save path, thumbnail size, mode and switch, whether to keep the original, the posted file
 * and an item id; the results are the three paths Image.Create writes back. Each property is a
 * plain get/set over its field with no checks, and the long constructor copies its arguments
 * one-to-one, which Uploader uses to clone the shared defaults per request.
 */
using System;
using System.Web;

namespace VelreBex.Upload
{
	[Serializable()]
	public class Parameter
	{
		private string _fontstring;
		private string _imagestring;
		private string _filesavepath;
		private string _sourceimage;
		private string _shrinkimage;
		private string _imagewatermark;
		private int _shrinkwidth;
		private int _shrinkheight;
		private bool _sourceimagereserved;
		private bool _shrinkimagefacture;
		private string _shrinkmode;
		private HttpPostedFile _fileupload;
		private string _itemId;
		private bool _createWaterMark;

		/// <summary>
		/// Leaves strings null, numbers zero and flags false until LoadParameter or a caller fills
		/// them.
		/// </summary>
		public Parameter(){}
		
		/// <summary>
		/// Arguments are all positional and several are strings, so a swapped pair still compiles;
		/// keep the order used in Uploader.
		/// </summary>
		public Parameter(string fontString , string imageString , string fileSavePath , string sourceImage , string shrinkImage , string imageWatermark , int shrinkWidth , int shrinkHeight , bool sourceImageReserved , bool shrinkImageFacture , string shrinkMode , HttpPostedFile fileUpload , string itemId , bool createWaterMark)
		{
			_fontstring=fontString;
			_imagestring=imageString;
			_filesavepath=fileSavePath;
			_sourceimage=sourceImage;
			_shrinkimage=shrinkImage;
			_imagewatermark=imageWatermark;
			_shrinkwidth=shrinkWidth;
			_shrinkheight=shrinkHeight;
			_sourceimagereserved=sourceImageReserved;
			_shrinkimagefacture=shrinkImageFacture;
			_shrinkmode=shrinkMode;
			_fileupload=fileUpload;
			_itemId=itemId;
			_createWaterMark=createWaterMark;
		}

		public string FontString
		{
			get{return _fontstring;}
			set{_fontstring=value;}
		}

		public string ImageString
		{
			get{return _imagestring;}
			set{_imagestring=value;}
		}

		public string FileSavePath
		{
			get{return _filesavepath;}
			set{_filesavepath=value;}
		}

		public string SourceImage
		{
			get{return _sourceimage;}
			set{_sourceimage=value;}
		}

		/// <summary>
		/// Receives a bare generated file name from Image first, then a site path once Create
		/// finishes.
		/// </summary>
		public string ShrinkImage
		{
			get{return _shrinkimage;}
			set{_shrinkimage=value;}
		}

		public string ImageWatermark
		{
			get{return _imagewatermark;}
			set{_imagewatermark=value;}
		}

		public int ShrinkWidth
		{
			get{return _shrinkwidth;}
			set{_shrinkwidth=value;}
		}

		public int ShrinkHeight
		{
			get{return _shrinkheight;}
			set{_shrinkheight=value;}
		}

		public bool SourceImageReserved
		{
			get{return _sourceimagereserved;}
			set{_sourceimagereserved=value;}
		}

		public bool ShrinkImageFacture
		{
			get{return _shrinkimagefacture;}
			set{_shrinkimagefacture=value;}
		}

		/// <summary>
		/// Read as "zoom", "width", "hight" or "cut"; any other value behaves like "zoom".
		/// </summary>
		public string ShrinkMode
		{
			get{return _shrinkmode;}
			set{_shrinkmode=value;}
		}

		public HttpPostedFile FileUpload
		{
			get{return _fileupload;}
			set{_fileupload=value;}
		}

		public string ItemId
		{
			get{return _itemId;}
			set{_itemId=value;}
		}

		/// <summary>
		/// Image.Create doesn't consult this flag; Uploader passes it to the client script as text.
		/// </summary>
		public bool CreateWaterMark
		{
			get{return _createWaterMark;}
			set{_createWaterMark=value;}
		}
	}
}
