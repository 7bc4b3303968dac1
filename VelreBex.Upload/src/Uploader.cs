/*
 * Handles the request from the upload iframe. It makes sure shared defaults exist, clones them
 * into Image.parameter for this request and passes the posted NewFile to Image.Create. It then
 * writes a script calling parent.Torrolin.Uploader.Succeed with the result paths or Error with the
 * item id. A non-postback request with action=delete first removes the image paths listed in p
 * that resolve inside the save folder.
 */
using System;
using System.Web;
using System.Web.UI;

namespace VelreBex.Upload
{
	public class Uploader : Page
	{
		protected string itemID="";
		protected string action="";
		private HttpPostedFile fileupload;
		protected override void  OnLoad(EventArgs e)
		{
			//母版，模版渲染已完成，子控件尚未渲染
			//OnLoad方法中，所有的子控件都已被完全加载完
			//他们的状态都已恢复，可以在此进行状态的更改
			//而不用担心状态会被回传回控件
			action=Request.QueryString["action"];

			// Delete doesn't end the request, so it still reaches the NewFile check and writes an
			// Error script when no file is posted.
			if(!this.Page.IsPostBack)
			{
				if(action=="delete")
					delete();
			}
			try
			{
				// Runs only while the slot is empty; afterwards each request reuses the same
				// stored defaults.
				if(Application["TorrolinUploder"]==null)
					//装载参数
					Image.LoadParameter();

				//获取控件的引用
				fileupload=Request.Files["NewFile"];
				// Escaped so the id can sit inside the single-quoted script arguments below.
				itemID=HttpUtility.JavaScriptStringEncode(Request["itemID"]);
				
				if(fileupload==null)
				{
					Response.Write(WriteJs("parent.Torrolin.Uploader.Error('" + itemID + "');"));
					return;
				}

				//每次上传用参数的副本，不改动缓存里的参数
				Parameter shared=(Parameter)Application["TorrolinUploder"];
				// The copy keeps Create's writes out of the shared object, and it must be assigned
				// on this thread because Image.parameter is per-thread.
				Image.parameter=new Parameter(shared.FontString,shared.ImageString,shared.FileSavePath,shared.SourceImage,shared.ShrinkImage,shared.ImageWatermark,shared.ShrinkWidth,shared.ShrinkHeight,shared.SourceImageReserved,shared.ShrinkImageFacture,shared.ShrinkMode,shared.FileUpload,shared.ItemId,shared.CreateWaterMark);
				Image.parameter.FileUpload=fileupload;
				Image.parameter.ItemId=itemID;
				//调用上传组件创建文件
				Image.parameter=Image.Create();

				if(Image.parameter==null)
				{
					Response.Write(WriteJs("parent.Torrolin.Uploader.Error('" + itemID + "');"));
				}
				else
				{
					Response.Write("<script type=\"text/javascript\">");
					Response.Write("window.parent.Torrolin.Uploader.Succeed('" + Image.parameter.SourceImage + "','" + Image.parameter.ShrinkImage + 
						"','" + Image.parameter.ImageWatermark + "','" + Image.parameter.ItemId+ 
						"','" + Image.parameter.CreateWaterMark + "') ;");
					Response.Write("</script>");
				}
			}
			catch
			{
				Response.Write(WriteJs("parent.Torrolin.Uploader.Error('" + itemID + "');"));
			}
		}


		protected string WriteJs(string jsContent)
		{
			System.Text.StringBuilder strHtml=new System.Text.StringBuilder();
			strHtml.Append("<script type=\"text/javascript\">\n");
			strHtml.Append("<!--\n");
			strHtml.Append(jsContent + "\n");
			strHtml.Append("//-->\n");
			strHtml.Append("</script>\n");
			return(strHtml.ToString());

		}

		private void delete()
		{
			string path=Request["p"];
			if(path==null)return;
			// A single path gets the same check as each non-empty piece of a "|" list: it needs a
			// lowercase gif, jpg, bmp or jpeg ending and a mapped target inside the save folder.
			if(path.IndexOf("|")!=-1)
			{
				string delPath=path.Trim();
				string[] fileName=delPath.Split('|');
				for(int i=0;i<fileName.Length;i++)
				{
					if(fileName[i]=="")
						continue;
					if(System.Text.RegularExpressions.Regex.IsMatch(fileName[i],"^.+.(gif|jpg|bmp|jpeg)$"))
					{
						string target=Server.MapPath((fileName[i]));
						if(IsInSaveDirectory(target))
							IO.DeleteFile(target);
					}
				}
			}
			else
			{
				if(System.Text.RegularExpressions.Regex.IsMatch(path,"^.+.(gif|jpg|bmp|jpeg)$"))
				{
					string target=Server.MapPath((path));
					if(IsInSaveDirectory(target))
						IO.DeleteFile(target);
				}
			}
		}

		/// <summary>
		/// GetFullPath resolves ".." before the prefix test, and the added separator stops a
		/// sibling such as "UploadFiles2" from matching "UploadFiles"; case is ignored.
		/// </summary>
		private bool IsInSaveDirectory(string fullPath)
		{
			string baseDir=System.IO.Path.GetFullPath(Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["TorrolinUploder:FileSavePath"]));
			baseDir=baseDir.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
			return System.IO.Path.GetFullPath(fullPath).StartsWith(baseDir,StringComparison.OrdinalIgnoreCase);
		}
	}
}
