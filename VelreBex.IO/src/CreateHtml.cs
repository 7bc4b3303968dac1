/*
 * Builds a static HTML page from a template. Callers set the template path, output folder, file
 * name, encoding, and two parallel arrays of placeholders and replacements, then call Create,
 * which reads, substitutes and writes the page. Paths are resolved through the current HTTP
 * context, so a live request is needed. Pages builds a pager bar whose link targets are page
 * numbers passed through CryptCore.Encrypt with an .html suffix.
 */
using System;
using System.Text;
using System.IO;
using System.Web;
using VelreBex.Encrypt;

namespace VelreBex.IO
{
	public class CreateHtml
	{
		protected string _encoding = "utf-8";
		protected string _filePath = "/";
		protected string _fileName = "";
		protected string _template = "";
        /// <summary>
        /// Paired by index with _replaceContent: entry k is replaced by _replaceContent[k].
        /// </summary>
        protected string[] _replaceText;
        protected string[] _replaceContent;

		public CreateHtml() {}

		public string Encoding
		{
			set
			{
				this._encoding = value;
			}
		}
		public string FilePath
		{
			set
			{
				this._filePath = value;
			}
		}
		public string FileName
		{
			set
			{
				this._fileName = value;
			}
		}
		public string Template
		{
			set
			{
				this._template = value;
			}
		}

        public string[] ReplaceText
        {
            set
            {
                this._replaceText = value;
            }
        }
        public string[] ReplaceContent
        {
            set
            {
                this._replaceContent = value;
            }
        }

		/// <summary>
		/// Reads the template at a virtual path as UTF-8 and reports whether it contains the
		/// literal $Metas$ marker.
		/// </summary>
		public static bool CheckLegal(string template)
		{
			string _templateTemp = HttpContext.Current.Server.MapPath(template);
			StreamReader _reader = null;
			_reader = new StreamReader(_templateTemp, System.Text.Encoding.GetEncoding("utf-8"));
			string _temp = _reader.ReadToEnd();
			_reader.Close();
			_reader.Dispose();
			return (_temp.IndexOf("$Metas$") > -1);
		}
		
		/// <summary>
		/// 创建页面
		/// </summary>
		public bool Create()
		{
			System.Text.Encoding encode = System.Text.Encoding.GetEncoding(_encoding);
			// The fields are overwritten with physical paths, so after one call they no longer
			// hold the values that were set.
			_template = HttpContext.Current.Server.MapPath(_template);
			if (!File.Exists(_template)) return false;
			_filePath = HttpContext.Current.Server.MapPath(_filePath);
			if(!Directory.Exists(_filePath)) Directory.CreateDirectory(_filePath);
			
			StreamReader _reader = null;
			StreamWriter _writer = null;

			string htmlString = "";
			try
			{
				_reader = new StreamReader(this._template,encode);
				htmlString = _reader.ReadToEnd();
			}
			catch(Exception exp)
			{
				HttpContext.Current.Response.Write(exp.Message);
				HttpContext.Current.Response.End();
				_reader.Close();
			}

			try
			{
				// Pairs run in array order, so later pairs also see text produced by earlier ones;
				// if _replaceText is null or _replaceContent is shorter, the exception is
				// swallowed and pairs already applied are kept.
				for (int k = 0; k < _replaceText.Length; k++)
				{
					htmlString = htmlString.Replace(_replaceText[k], _replaceContent[k]);
				}
			}
			catch
			{
			}
			
			//保存到新页面
			try
			{
				// append is false, so an existing page of the same name is overwritten.
				_writer = new StreamWriter(_filePath + "/" + _fileName, false, encode);
				_writer.Write(htmlString);
				_writer.Flush();
				_reader.Close();
				_writer.Close();
				_reader.Dispose();
				_writer.Dispose();
				return true;
			}
			catch(Exception exp)
			{
				HttpContext.Current.Response.Write(exp.Message);
				HttpContext.Current.Response.End();
				_reader.Close();
				if (_writer != null) _writer.Close();
				_reader.Dispose();
				if (_writer != null) _writer.Dispose();
				return false;
			}
			finally
			{
				_reader.Close();
				if (_writer != null) _writer.Close();
				_reader.Dispose();
				if (_writer != null) _writer.Dispose();
			}
		}

		#region 分页函数
		public static string Pages(int _CurPage, int _PageCount, int _PageSize, int _TotalCount, string filepath)
		{
			System.Text.StringBuilder _outString = new System.Text.StringBuilder();
			int _MidPage = 0;
			int _MaxPage = 0;
			// At most ten numbers are shown: 1 to min(10, count) near the start, the last ten near
			// the end, otherwise from two before the current page. For 20 pages, page 15 gives 11
			// to 20 and page 8 gives 6 to 15.
			if (_PageCount <= 10 || _CurPage <= 3) { _MidPage = 1; _MaxPage = 10 > _PageCount ? _PageCount : 10; }
			else
			{
				if (_PageCount - _CurPage <= 7) { _MidPage = _PageCount - 9; _MaxPage = _PageCount; }
				else { _MidPage = _CurPage - 2; _MaxPage = _CurPage + 7; }
			}

			_outString.Append("<span class=\"pagenav\">共:"+_TotalCount+"条 "+_PageSize+"条/页 "+_PageCount+"页/<font color=red>"+_CurPage+"页</font> </span>" );
			if (_CurPage > 1)
                _outString.Append("<a href=\"" + filepath + CryptCore.Encrypt("1") + ".html\" title=\"首页\"><<</a> <a href=\"" + filepath + CryptCore.Encrypt((_CurPage - 1).ToString()) + ".html\" title=\"上一页\"><</a> ");
			for (int i = _MidPage; i <= _MaxPage; i++)
                _outString.Append((_CurPage != i) ? "<a href=\"" + filepath + CryptCore.Encrypt(i.ToString()) + ".html\" title=\"第" + i + "页\">" + i + "</a> " : "<a class=\"curr\">" + i + "</a> ");
			if (_PageCount > _CurPage)
                _outString.Append("<a href=\"" + filepath + CryptCore.Encrypt((_CurPage + 1).ToString()) + ".html\" title=\"下一页\">></a> <a href=\"" + filepath + CryptCore.Encrypt(_PageCount.ToString()) + ".html\" title=\"末页\">>></a> ");
			return _outString.ToString();
		}
		#endregion
	}
}
