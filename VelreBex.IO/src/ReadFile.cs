/*
 * Reads a whole file, given by a virtual path resolved through the current HTTP context, into a
 * string using the configured encoding.
 */
using System;
using System.Text;
using System.IO;
using System.Web;

namespace VelreBex.IO
{
	public class ReadFile
	{
		protected string _encoding = "utf-8";
		protected string _filePath = "/";

		public ReadFile() {}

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



		public string Content()
		{
			System.Text.Encoding encode = System.Text.Encoding.GetEncoding(_encoding);
			string _path = HttpContext.Current.Server.MapPath(_filePath);
			// A missing file and a read error both return an empty string, the same as an empty
			// file.
			if (!File.Exists(_path)) return "";
			StreamReader _reader = null;

			string htmlString = "";
			try
			{
				_reader = new StreamReader(_path,encode);
				htmlString = _reader.ReadToEnd();
				_reader.Close();
				_reader.Dispose();
				
				return htmlString;
			}
			catch(Exception)
			{
				if (_reader != null)
				{
					_reader.Close();
					_reader.Dispose();
				}
				
				return "";
			}
		}
	}
}
