/*
 * Web control that renders an iframe loading default.html under ControlPath, passing its ClientID
 * as itemid, next to a hidden input that carries Value. On postback the hidden input comes back
 * under UniqueID and LoadPostData copies it into Value in ViewState. A change makes ASP.NET call
 * RaisePostDataChangedEvent, which raises ValueChanged.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VelreBex.Upload
{
	[DefaultProperty("Value"),
		ValidationProperty("Value"),
		ToolboxData("<{0}:Upload runat=server></{0}:Upload>"),
		ParseChildren(false)
	]
	public class Upload:System.Web.UI.WebControls.WebControl,INamingContainer,IPostBackDataHandler
	{
		//事件
		private static readonly object ValueChangedEvent=new object();

		//Public方法
		public Upload()
		{
		}


		#region 属性

		[Browsable(false)]
		public string Value
		{
			get
			{
				object StringPath=ViewState["Value"];
				return ((StringPath==null)?"":(string)StringPath);
			}
			set
			{
				ViewState["Value"]=value;
			}
		}

		/// <summary>
		/// Resolution order: a value set on the control, then the TorrolinUploder:FileSavePath app
		/// setting, then "/UploadFiles".
		/// </summary>
		public string FileSavePath
		{
			get
			{
				object StringPath=ViewState["TorrolinUploadFiles"];
				if(null==StringPath)
					StringPath= System.Configuration.ConfigurationSettings.AppSettings["TorrolinUploder:FileSavePath"];
				return ((StringPath==null)?"/UploadFiles":(string)StringPath);
			}
			set
			{
				ViewState["TorrolinUploadFiles"]=value;
			}
		}

		/// <summary>
		/// Same order, ending at "/Torrolin.Uploader/"; Render accepts it with or without a
		/// trailing slash.
		/// </summary>
		public string ControlPath
		{
			get
			{
				object StringPath=ViewState["TorrolinUploderControlPath"];
				if(null==StringPath)
					StringPath= System.Configuration.ConfigurationSettings.AppSettings["TorrolinUploder:ControlPath"];
				return ((StringPath==null)?"/Torrolin.Uploader/":(string)StringPath);
			}
			set
			{
				ViewState["TorrolinUploderControlPath"]=value;
			}
		}

		//验证字符串是否为数字类型
		private static bool IsNumeric(string v)
		{
			try
			{
				Convert.ToInt32(v);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Kept in ViewState with a 230 px default, as Width defaults to 300 px; Render writes both
		/// as the iframe size.
		/// </summary>
		public System.Web.UI.WebControls.Unit Height
		{
			get
			{
				object height=ViewState["Height"];
				return((height==null)? System.Web.UI.WebControls.Unit.Pixel(230) : (System.Web.UI.WebControls.Unit) height);
			}
			set
			{
				ViewState["Height"]= value;
			}
		}


		public System.Web.UI.WebControls.Unit Width
		{
			get
			{
				object width=ViewState["Width"];
				return((width==null)? System.Web.UI.WebControls.Unit.Pixel(300) : (System.Web.UI.WebControls.Unit) width);
			}
			set
			{
				ViewState["Width"]=value;
			}
		}
		#endregion


		#region OnValueChanged
		public event EventHandler ValueChanged
		{
			add
			{
				Events.AddHandler(ValueChangedEvent,value);
			}
			remove
			{
				Events.RemoveHandler(ValueChangedEvent,value);
			}
		}

		/// <summary>
		/// Looks up handlers by the static key and calls them; with none attached nothing happens.
		/// </summary>
		protected virtual void OnValueChanged(EventArgs e)
		{
			if(null!=Events)
			{
				EventHandler ValueChangedEventHandler=(EventHandler)Events[ValueChangedEvent];
				if(null!=ValueChangedEventHandler)
				{
					ValueChangedEventHandler(this,e);
				}
			}
		}

		#endregion

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			OnValueChanged(EventArgs.Empty);
		}


		/// <summary>
		/// Returns true only when the posted string differs from Value. A missing key yields null,
		/// which differs from the "" Value returns, so it counts as a change and stores null.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey,NameValueCollection postCollection)
		{
			if(postCollection[postDataKey]!=Value)
			{
				Value=postCollection[postDataKey];
				return true;
			}
			return false;
		}
		protected override void Render(HtmlTextWriter writer)
		{
			string FrameScr="";
			//判断是否以斜杠结尾
			if(this.ControlPath.EndsWith("/"))
				FrameScr=this.ControlPath + "default.html?itemid=" + this.ClientID;
			else
				FrameScr=this.ControlPath + "/default.html?itemid=" + this.ClientID;
			writer.Write("<iframe id=\"{0}___Frame\"  src=\"{1}\" width=\"{2}\"  height=\"{3}\" frameborder=\"no\" scrolling=\"no\" ></iframe>",this.ClientID,FrameScr,this.Width,this.Height);
			// Value is HTML-encoded so quotes or angle brackets in it stay inside the attribute.
			writer.Write("<input type=\"hidden\" id=\"{0}\" name=\"{1}\" value=\"{2}\" />",this.ClientID , this.UniqueID , HttpUtility.HtmlEncode(this.Value));
		}
	}
}
