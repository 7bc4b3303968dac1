/*
 * Rebuilds the site's static HTML pages from database content: maps and monsters, skills, items,
 * formulas, news, wallpapers and the home page each have their own button handler. A handler first
 * passes its template to CreateHtml.CheckLegal. On success it deletes and recreates its output
 * folder under HtmlSavePath, loads the categories with State=1, and builds a navigation string
 * shared by every page. It then writes one page per category, plus a default or all-categories
 * page, through CreateHtml, which fills $...$ placeholders in the template. Private helpers turn
 * query results into HTML fragments; the news and wallpaper helpers also page through results,
 * writing one list file per page, and each handler reports its result in a Literal.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VelreBex.IO;
using VelreBex.Pagination;
using VelreBex.WebGame.Expand;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Operation;
using VelreBex.Encrypt;
using VelreBex.Common;
namespace VelreBex.WebGame.Web.manage
{
	public class createhtml : System.Web.UI.Page
	{
		/// <summary>
		/// Both settings are read once, when the class is first initialized, and are joined to
		/// subfolder and file names by plain concatenation. HtmlSavePath is mapped with
		/// Server.MapPath and also written into links; TemplatePath is handed to CreateHtml as
		/// given.
		/// </summary>
		private static string HtmlSavePath = ConfigurationSettings.AppSettings["VelreBex:HtmlSavePath"];
		private static string TemplatePath = ConfigurationSettings.AppSettings["VelreBex:TemplatePath"];

		/// <summary>
		/// Controls declared in the page markup; each generation Button has a Literal that its
		/// handler fills with a success message and a link to the output.
		/// </summary>
		protected HtmlForm form1;
		protected Button CreateDefault;
		protected Literal LiterCreateDefault;
		protected Button CreateMonster;
		protected Literal LiterMonster;
		protected Button CreateBlackart;
		protected Literal LiterBlackart;
		protected Button CreateProperty;
		protected Literal LiterCreateProperty;
		protected Button CreateFormula;
		protected Literal LiterFormula;
		protected Button CreateInfo;
		protected Literal LiterInfo;
		protected Button CreatePicture;
		protected Literal LiterPicture;

		/// <summary>
		/// 页面加载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
		{

		}


		#region 地图/怪物

		/// <summary>
		/// 生成 地图/怪物
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void CreateMonster_Click(object sender, EventArgs e)
		{
			#region 太检查
			// No folder is deleted and no file written unless CheckLegal accepts the template;
			// otherwise only the notice in the else branch is set.
			if (CreateHtml.CheckLegal(TemplatePath + "map.html") == true)
			{
				string savepath = HtmlSavePath + "monster/";

				// Wiping and recreating the folder means no page from an earlier run survives, for
				// example one for a category whose State is no longer 1.
				DirectoryAction.DeleteDirectory(Server.MapPath(savepath));
				DirectoryAction.CreateDirectory(Server.MapPath(savepath));

				Condition condition = new Condition();
				condition.TableName = "D_MapCategory";			//地图/怪物 类型
				condition.Conditions = " And State=1 ";			//正常

				IList clist = new D_Category().GetD_CategoryList(condition);

				StringBuilder strNav = new StringBuilder();		//分类的Navlist
				string strTitle = "";
				foreach (D_CategoryEntity cEntity in clist)
				{
					string strUrl = "";
					// A category's file name is its FileName when set, otherwise CryptCore.Encrypt
					// of its Id. The write loop below repeats the same rule, so the two must stay
					// in step or navigation links will point at files that were never written.
					strUrl = savepath + (Utility.CheckStr(cEntity.FileName) == "" ? CryptCore.Encrypt(cEntity.Id.ToString()) : cEntity.FileName) + ".html";
					strNav.Append("<li><a href=\"" + strUrl + "\">" + cEntity.ClassName + "</a></li>");
				}


				// K counts category pages and also marks the first pass, because default.html is
				// written only while K is 0. With an empty category list neither loop runs, so the
				// folder stays empty, no default.html exists and the status text is not updated.
				int K = 0;
				//数据HTML页转为HTML静态页
				foreach (D_CategoryEntity cEntity in clist)
				{
					if (K == 0)
					{
                        strTitle = cEntity.ClassName + " >> " + Valid.Configure.WebSiteName ;
						//Default HTML
						new CreateHtml
						{
							// The default page takes its title from the first category but shows
							// unfiltered content: Monsters(0) and Maps(0) return the top 20 rows
							// of each table. ReplaceText and ReplaceContent are paired by
							// position, so both arrays must keep the same order.
							Encoding = "utf-8",
							FilePath = savepath,
							Template = TemplatePath + "map.html",
							FileName = "default.html",
							ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$GetCategory$", "$Monsters$","$Maps$" },
							ReplaceContent = new string[] { strTitle , Valid.Metas() , strNav.ToString(), Monsters(0), Maps(0) }
						}
						.Create();
					}

					//HTML
					string strFileName = (Utility.CheckStr(cEntity.FileName) == "" ? CryptCore.Encrypt(cEntity.Id.ToString()) : cEntity.FileName) + ".html";

					strTitle = cEntity.ClassName + " >> " + Valid.Configure.WebSiteName;
					// Each category page carries the full navigation and only the rows whose
					// ClassId equals this category's Id.
					new CreateHtml
                    {
                        Encoding = "utf-8",
                        FilePath = savepath,
                        Template = TemplatePath + "map.html",
                        FileName = strFileName,
                        ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$GetCategory$", "$Monsters$", "$Maps$" },
                        ReplaceContent = new string[] {strTitle , Valid.Metas() ,strNav.ToString(),  Monsters(cEntity.Id), Maps(cEntity.Id) }
					}
					.Create();
					K += 1;

					// This is rewritten on every pass, so after the loop it shows the final K. For
					// example, three categories give K = 3, although four files exist once
					// default.html is counted.
					LiterMonster.Text = "生成成功,共生成文件: " + K + " 个,存放于目录: <a href=\"" + savepath + "default.html\" target=\"_blank\" title=\"点此查看\"> " + savepath + "</a>";
				}

			}
			else
			{
                LiterMonster.Text = "您可能是<font color='red'>盗版用户</font>的受害,以上生成功将终止.尊重版权,支持正版. 请访问: <a href=\"http://www.vendor.example/legal/default.html\"><font color='red'>示例软件</font></a> 或联系QQ:10000 以得到更多的技术支持.";
			}
			#endregion
		}

		/// <summary>
		/// 生成怪物HTML内容
		/// </summary>
		/// <param name="ClassId"></param>
		/// <returns></returns>
		private string Monsters(int ClassId)
		{
			// Rows are read through the shared D_property reader, with the table chosen by the
			// TableName set here, and mapped to the Picture, Attributes and Property fields.
			Condition condition = new Condition();
			condition.TableName = "D_Monster";

			// A positive ClassId filters to that category; 0 or any negative value instead caps
			// the query at 20 rows with no category filter, which is what the default page relies
			// on.
			if (ClassId > 0)
			{
				condition.Conditions = " And ClassId=" + ClassId;
			}
			else
			{
				condition.TopNum = " top 20";
			}


			StringBuilder strHtml = new StringBuilder();

			IList ilist = new D_property().GetD_propertyList(condition);

			foreach (D_propertyEntity pEntity in ilist)
			{
				// Each record yields two table rows: the picture, with the attributes cell
				// spanning both rows beside it, then the property text below the picture. The
				// fragment has no table element of its own, so the template must place it inside
				// one.
				strHtml.Append("<tr >");
				strHtml.Append("<td class=\"c\"><img src=\"" + pEntity.Picture + "\" /></td>");
				strHtml.Append("<td class=\"z\" rowspan=\"2\" valign=\"top\" >" + pEntity.Attributes + "</td>");
				strHtml.Append("</tr>");
				strHtml.Append("<tr >");
				strHtml.Append("<td class=\"t\" valign=\"top\">" + pEntity.Property + "</td>");
				strHtml.Append("</tr>");
			}
			return strHtml.ToString();
		}

		/// <summary>
		/// 生成 地图HTML
		/// </summary>
		/// <param name="ClassId"></param>
		/// <returns></returns>
		private string Maps(int ClassId)
		{
            Condition condition = new Condition();
            condition.TableName = "D_Map";

			// Same filter rule as Monsters: a positive id filters by ClassId, anything else takes
			// the top 20 rows of D_Map.
			if (ClassId > 0)
			{
				condition.Conditions = " And ClassId=" + ClassId ;
			}
			else
			{
				condition.TopNum = " top 20";
			}


			StringBuilder strHtml = new StringBuilder();

			IList ilist = new D_property().GetD_propertyList(condition);

			foreach (D_propertyEntity pEntity in ilist)
			{
				// Each map image links to its own URL, opening in a new window.
				strHtml.Append("<div class=\"map\"><a href=\"" + pEntity.Picture + "\" target=\"_blank\"><img src=\"" + pEntity.Picture + "\" /></a></div>");
			}
			return strHtml.ToString();
		}

		#endregion 地图/怪物


		#region 技能

		/// <summary>
		/// 技能生成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void CreateBlackart_Click(object sender, EventArgs e)
		{
			#region 检查
			// Skill pages are generated only if CheckLegal accepts the blackart template.
			if (CreateHtml.CheckLegal(TemplatePath + "blackart.html") == true)
			{
				string savepath = HtmlSavePath + "blackart/";

				DirectoryAction.DeleteDirectory(Server.MapPath(savepath));
				DirectoryAction.CreateDirectory(Server.MapPath(savepath));

				Condition condition = new Condition();
				condition.TableName = "D_BlackartCategory";
				condition.Conditions = " And State=1 ";
				condition.OrderBy = "";

				IList clist = new D_Category().GetD_CategoryList(condition);

				StringBuilder strNav = new StringBuilder();			//导航列表
				string strTitle = "";								//导航列表标题
				int K = 0;
				// Despite its name, strUrl collects the body of the default page: one GetBlackart
				// block per category, each headed by a link to that category alone.
				StringBuilder strUrl = new StringBuilder();			//HTML内容列表

				foreach (D_CategoryEntity cEntity in clist)
				{
					// Same file-name rule as the other sections: FileName when set, otherwise the
					// encrypted Id.
					string Url = savepath + (Utility.CheckStr(cEntity.FileName) == "" ? CryptCore.Encrypt(cEntity.Id.ToString()) : cEntity.FileName) + ".html";
					strNav.Append("<a href=\"" + Url + "\">" + cEntity.ClassName + "</a></li>");
					// GetBlackart queries D_Blackart here and again in the write loop, so each
					// category's rows are read twice per run.
					strUrl.Append(GetBlackart(cEntity.Id, "<a href=\"" + Url + "\">" + cEntity.ClassName + "</a></li>"));
				}


				//数据转成HTML静态文件
				foreach (D_CategoryEntity cEntity in clist)
				{
					// default.html is written during the first pass only, with the first
					// category's name in its title.
					if (K == 0)
					{
					    strTitle = cEntity.ClassName + " >> " + Valid.Configure.WebSiteName ;
						//Default HTML
						new CreateHtml
						{
							// On the default page, $Items$ is the concatenation of every category
							// block built in the first loop.
							Encoding = "utf-8",
							FilePath = savepath,
							Template = TemplatePath + "blackart.html",
							FileName = "default.html",
							ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Items$" },
							ReplaceContent = new string[] { strTitle , Valid.Metas() ,strUrl.ToString()}
						}
						.Create();
					}

					//HTML
					string strFileName = (Utility.CheckStr(cEntity.FileName) == "" ? CryptCore.Encrypt(cEntity.Id.ToString()) : cEntity.FileName) + ".html";

					strTitle = cEntity.ClassName + " >> " + Valid.Configure.WebSiteName;
					// A category page holds only its own block, but the header of that block
					// carries the full navigation instead of a single link.
					new CreateHtml
					{
						Encoding = "utf-8",
						FilePath = savepath,
						Template = TemplatePath + "blackart.html",
						FileName = strFileName,
                        ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Items$" },
                        ReplaceContent = new string[] { strTitle, Valid.Metas(), GetBlackart(cEntity.Id, strNav.ToString()) }
					}
					.Create();
					K += 1;

					LiterBlackart.Text = "生成成功,共生成文件: " + K + " 个,存放于目录: <a href=\"" + savepath + "default.html\" target=\"_blank\" title=\"点此查看\"> " + savepath + "</a>";
				}
			}
			else
			{
                LiterMonster.Text = "您可能是<font color='red'>盗版用户</font>的受害,以上生成功将终止.尊重版权,支持正版. 请访问: <a href=\"http://www.vendor.example/legal/default.html\"><font color='red'>示例软件</font></a> 或联系QQ:10000 以得到更多的技术支持.";
			}
			#endregion
		}

		/// <summary>
		/// 技能生成
		/// </summary>
		/// <param name="id">分类ID</param>
		/// <param name="nav">导航</param>
		/// <returns></returns>
		private string GetBlackart(int id, string nav)
		{
			// Unlike the other helpers, there is no row cap here: an id of 0 or less reads the
			// whole D_Blackart table. Every call in this class passes a category Id.
			Condition condition = new Condition();
			condition.TableName = "D_Blackart";
			if (id > 0) condition.Conditions = " And ClassId=" + id;

			StringBuilder strHtml = new StringBuilder();

			IList ilist = new D_property().GetD_propertyList(condition);

            // The icon class is built from the id (id 7 gives "blackart ico7"), and the all-skills
            // link uses a fixed site path, not HtmlSavePath.
            strHtml.Append("<div class=\"blackart ico" + id + "\"><span id=\"blackNav\"><a href=\"/HtmlFiles/blackart/default.html\">所有技能</a>"+nav+"</span></div>");
			strHtml.Append("<div class=\"blackarts\">");
			strHtml.Append("<table cellspacing=\"1\">");
			foreach (D_propertyEntity pEntity in ilist)
			{
				strHtml.Append("<tr >");
				strHtml.Append("<td class=\"c\"><img src=\"" + pEntity.Picture + "\" /></td>");
				strHtml.Append("<td class=\"z\" rowspan=\"2\" valign=\"top\" >" + pEntity.Attributes + "</td>");
				strHtml.Append("</tr>");
				strHtml.Append("<tr >");
				strHtml.Append("<td class=\"t\" valign=\"top\">" + pEntity.Property + "</td>");
				strHtml.Append("</tr>");
			}
			strHtml.Append("</table>");
			strHtml.Append("</div>");
			// An empty blackartb div closes every block after the table.
			strHtml.Append("<div class=\"blackartb\"></div>");
			return strHtml.ToString();
		}
		#endregion 技能


		#region  道具
		/// <summary>
		/// 道具生成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void CreateProperty_Click(object sender, EventArgs e)
		{
			#region 检查
			// Item pages are generated only if CheckLegal accepts the property template.
			if (CreateHtml.CheckLegal(TemplatePath + "property.html") == true)
			{
				string savepath = HtmlSavePath + "property/";

				DirectoryAction.DeleteDirectory(Server.MapPath(savepath));
				DirectoryAction.CreateDirectory(Server.MapPath(savepath));

				Condition condition = new Condition();
				condition.TableName = "D_PropertyCategory";
				condition.Conditions = " And State=1 ";

				IList clist = new D_Category().GetD_CategoryList(condition);

				StringBuilder strNav = new StringBuilder();
				string strTitle = "";
				foreach (D_CategoryEntity cEntity in clist)
				{
					// Navigation links use the same file-name rule as the write loop below.
					string strUrl = savepath + (Utility.CheckStr(cEntity.FileName) == "" ? CryptCore.Encrypt(cEntity.Id.ToString()) : cEntity.FileName) + ".html";
					strNav.Append("<li><a href=\"" + strUrl + "\">" + cEntity.ClassName + "</a></li>");
				}


				//生成HTML
				int K = 0;
				foreach (D_CategoryEntity cEntity in clist)
				{
					if (K == 0)
					{
                        strTitle = cEntity.ClassName + " >> " + Valid.Configure.WebSiteName ;
						//Default HTML
						new CreateHtml
						{
							// The default page lists the first 50 rows across all categories under
							// a fixed heading in $ItmeTitle$. Placeholder spellings such as
							// $Itmes$ must match the template exactly for the replacement to
							// happen.
							Encoding = "utf-8",
							FilePath = savepath,
							Template = TemplatePath + "property.html",
							FileName = "default.html",
							ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Category$", "$Itmes$", "$ItmeTitle$" },
							ReplaceContent = new string[] { strTitle , Valid.Metas() ,strNav.ToString(),   GetProperty(0), "所有分类 [ 前50条 ]" }
						}
						.Create();
					}

					//HTML
					string strFileName = (Utility.CheckStr(cEntity.FileName) == "" ? CryptCore.Encrypt(cEntity.Id.ToString()) : cEntity.FileName) + ".html";

					strTitle = cEntity.ClassName + " >> " + Valid.Configure.WebSiteName;
					// Category pages pass the category name as the $ItmeTitle$ heading and only
					// that category's rows.
					new CreateHtml
					{
						Encoding = "utf-8",
						FilePath = savepath,
						Template = TemplatePath + "property.html",
						FileName = strFileName,
                        ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Category$", "$Itmes$" , "$ItmeTitle$"},
                        ReplaceContent = new string[] { strTitle, Valid.Metas(), strNav.ToString(), GetProperty(cEntity.Id), cEntity.ClassName }
					}
					.Create();
					K += 1;

					LiterCreateProperty.Text = "生成成功,共生成文件: " + K + " 个,存放于目录:<a href=\"" + savepath + "default.html\" target=\"_blank\" title=\"点此查看\"> " + savepath + "</a>";
				}

				#endregion
			}
			else
			{
                LiterMonster.Text = "您可能是<font color='red'>盗版用户</font>的受害,以上生成功将终止.尊重版权,支持正版. 请访问: <a href=\"http://www.vendor.example/legal/default.html\"><font color='red'>示例软件</font></a> 或联系QQ:10000 以得到更多的技术支持.";
			}
		}

		/// <summary>
		/// 物品生成
		/// </summary>
		/// <param name="id">分类ID</param>
		private string GetProperty(int id)
		{
			Condition condition = new Condition();
			condition.TableName = "D_Property";

			// A positive id filters by ClassId; otherwise the query takes the top 50 rows of
			// D_Property with no filter.
			if (id > 0)
			{
				condition.Conditions = " And ClassId=" + id;
			}
			else
			{
				condition.TopNum = " Top 50";
			}


			StringBuilder strHtml = new StringBuilder();

			IList ilist = new D_property().GetD_propertyList(condition);

			foreach (D_propertyEntity pEntity in ilist)
			{
                // Three cells per record: property text, centred picture, then attributes.
                strHtml.Append("<tr>");
                strHtml.Append("<td valign=\"middle\" align=\"left\" class=\"text-12\">" + pEntity.Property + "</td>");
                strHtml.Append("<td valign=\"middle\" align=\"center\" class=\"text-12\"><img  src=\"" + pEntity.Picture + "\" /></td>");
                strHtml.Append("<td valign=\"middle\" class=\"text-12\">" + pEntity.Attributes + "</td>");
                strHtml.Append("</tr>");
			}

			return strHtml.ToString();
		}

		#endregion 道具


		#region 配方
		/// <summary>
		/// 配方生成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void CreateFormula_Click(object sender, EventArgs e)
		{
			#region 检查
			// Formula pages are generated only if CheckLegal accepts the formula template.
			if (CreateHtml.CheckLegal(TemplatePath + "formula.html") == true)
			{
				string savepath = HtmlSavePath + "formula/";

				DirectoryAction.DeleteDirectory(Server.MapPath(savepath));
				DirectoryAction.CreateDirectory(Server.MapPath(savepath));

				Condition condition = new Condition();
				condition.TableName = "D_FormulaCategory";
				condition.Conditions = " And State=1 ";

				IList clist = new D_Category().GetD_CategoryList(condition);

				StringBuilder strNav = new StringBuilder();
				string strTitle = "";
				foreach (D_CategoryEntity cEntity in clist)
				{
					string strUrl = savepath + (Utility.CheckStr(cEntity.FileName) == "" ? CryptCore.Encrypt(cEntity.Id.ToString()) : cEntity.FileName) + ".html";
					strNav.Append("<li><a href=\"" + strUrl + "\">" + cEntity.ClassName + "</a></li>");
				}


				//生成HTML
				int K = 0;
				foreach (D_CategoryEntity cEntity in clist)
				{
					if (K == 0)
					{
                        strTitle = cEntity.ClassName + " >> " + Valid.Configure.WebSiteName ;
						//Default HTML
						new CreateHtml
						{
							// Same layout as the item section: the default page uses
							// GetFormula(0), the top 50 formulas, under a fixed heading.
							Encoding = "utf-8",
							FilePath = savepath,
							Template = TemplatePath + "formula.html",
							FileName = "default.html",
							ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Category$", "$Itmes$", "$ItmeTitle$" },
							ReplaceContent = new string[] { strTitle , Valid.Metas() , strNav.ToString(),  GetFormula(0), "所有分类 [ 前50条 ]" }
						}
						.Create();
					}

					//HTML
					string strFileName = (Utility.CheckStr(cEntity.FileName) == "" ? CryptCore.Encrypt(cEntity.Id.ToString()) : cEntity.FileName) + ".html";

					strTitle = cEntity.ClassName + " >> " + Valid.Configure.WebSiteName;
					// Each category page uses that category's formulas and puts the category name
					// in $ItmeTitle$.
					new CreateHtml
					{
						Encoding = "utf-8",
						FilePath = savepath,
						Template = TemplatePath + "formula.html",
						FileName = strFileName,
                        ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Category$", "$Itmes$" , "$ItmeTitle$" },
                        ReplaceContent = new string[] { strTitle , Valid.Metas() , strNav.ToString() , GetFormula(cEntity.Id), cEntity.ClassName }
					}
					.Create();
					K += 1;

					LiterFormula.Text = "生成成功,共生成文件: " + K + " 个,存放于目录: <a href=\"" + savepath + "default.html\" target=\"_blank\" title=\"点此查看\"> " + savepath + "</a>";
				}

				#endregion
			}
			else
			{
                LiterMonster.Text = "您可能是<font color='red'>盗版用户</font>的受害,以上生成功将终止.尊重版权,支持正版. 请访问: <a href=\"http://www.vendor.example/legal/default.html\"><font color='red'>示例软件</font></a> 或联系QQ:10000 以得到更多的技术支持.";
			}
		}

		/// <summary>
		/// 配方生成
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private string GetFormula(int id)
		{
			Condition condition = new Condition();
			condition.TableName = "D_Formula";
			if (id > 0)
			{
				condition.Conditions = " And ClassId=" + id;
			}
			else
			{
				condition.TopNum = " Top 50";
			}
			StringBuilder strHtml = new StringBuilder();

			// Formulas have their own entity with ten picture and ten goods fields, so they are
			// read through D_Formula, not D_property.
			IList ilist  = new D_Formula().GetD_FormulaList(condition);

			foreach (D_FormulaEntity ptEntity in ilist)
			{
				// Ingredient pictures are chained with '+' and skipped when RegexLib.IsImage
				// rejects the URL; only the tenth has no separator after it. For example, if only
				// PicUrlOne and PicUrlThree pass, the result is '<img src="u1" />+<img src="u3" />
				// +'.
				string strPics = "";
				string strGoods = "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlOne) ? "<img src=\"" + ptEntity.PicUrlOne + "\" />+" : "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlTwo) ? "<img src=\"" + ptEntity.PicUrlTwo + "\" /> +" : "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlThree) ? "<img src=\"" + ptEntity.PicUrlThree + "\" /> +" : "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlFour) ? "<img src=\"" + ptEntity.PicUrlFour + "\" /> +" : "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlFive) ? "<img src=\"" + ptEntity.PicUrlFive + "\" /> +" : "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlSix) ? "<img src=\"" + ptEntity.PicUrlSix + "\" /> +" : "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlSeven) ? "<img src=\"" + ptEntity.PicUrlSeven + "\" /> +" : "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlEight) ? "<img src=\"" + ptEntity.PicUrlEight + "\" /> +" : "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlNine) ? "<img src=\"" + ptEntity.PicUrlNine + "\" /> +" : "";
				strPics += RegexLib.IsImage(ptEntity.PicUrlTen) ? "<img src=\"" + ptEntity.PicUrlTen + "\" />" : "";
				// Goods names use the same scheme with ' + ' joins, skipping those for which
				// Utility.CheckStr returns an empty string. For example, only GoodsOne 'A' and
				// GoodsTwo 'B' give 'A + B + '.
				strGoods += Utility.CheckStr(ptEntity.GoodsOne) == "" ? "" : ptEntity.GoodsOne + " + ";
				strGoods += Utility.CheckStr(ptEntity.GoodsTwo) == "" ? "" : ptEntity.GoodsTwo + " + ";
				strGoods += Utility.CheckStr(ptEntity.GoodsThree) == "" ? "" : ptEntity.GoodsThree + " + ";
				strGoods += Utility.CheckStr(ptEntity.GoodsFour) == "" ? "" : ptEntity.GoodsFour + " + ";
				strGoods += Utility.CheckStr(ptEntity.GoodsFive) == "" ? "" : ptEntity.GoodsFive + " + ";
				strGoods += Utility.CheckStr(ptEntity.GoodsSix) == "" ? "" : ptEntity.GoodsSix + " + ";
				strGoods += Utility.CheckStr(ptEntity.GoodsSeven) == "" ? "" : ptEntity.GoodsSeven + " + ";
				strGoods += Utility.CheckStr(ptEntity.GoodsEight) == "" ? "" : ptEntity.GoodsEight + " + ";
				strGoods += Utility.CheckStr(ptEntity.GoodsNine) == "" ? "" : ptEntity.GoodsNine + " + ";
				strGoods += Utility.CheckStr(ptEntity.GoodsTen) == "" ? "" : ptEntity.GoodsTen ;

                // Three rows per formula: its name in bold, then the result picture '=' the
                // ingredient pictures, then the goods line.
                strHtml.Append("<tr>");
                strHtml.Append("<td valign=\"middle\" class=\"text\"><strong>" + ptEntity.Formulary + "</strong></td>");
                strHtml.Append("</tr>");
                strHtml.Append("<tr>");
                strHtml.Append("<td valign=\"middle\"><img src=\"" + ptEntity.FormularyPic  + "\" /> = " + strPics + "</td>");
                strHtml.Append("</tr>");
                strHtml.Append("<tr>");
                strHtml.Append("<td valign=\"middle\" >" + strGoods + "</td>");
                strHtml.Append("</tr>");
			}

			return strHtml.ToString();
		}

		#endregion 配方

		#region 情报
		/// <summary>
		/// 情报管理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void CreateInfo_Click(object sender, EventArgs e)
		{
			#region 检查
			// News pages are generated only if CheckLegal accepts the info template.
			if (CreateHtml.CheckLegal(TemplatePath + "info.html") == true)
			{
				string savepath = HtmlSavePath + "info/";

				DirectoryAction.DeleteDirectory(Server.MapPath(savepath));
				DirectoryAction.CreateDirectory(Server.MapPath(savepath));
				// The details folder holds one page per news item; it is wiped along with the info
				// root so that every detail page is written fresh.
				DirectoryAction.DeleteDirectory(Server.MapPath(savepath + "details"));
				DirectoryAction.CreateDirectory(Server.MapPath(savepath + "details"));

				Condition condition = new Condition();
				condition.Conditions = " And State=1 ";
				condition.TableName = "D_NewsGategory";

				IList clist = new D_Category().GetD_CategoryList(condition);

				StringBuilder strNav = new StringBuilder();

				foreach (D_CategoryEntity cEntity in clist)
				{
					// Unlike the earlier sections, each category gets a folder named by its
					// FileName or its plain, unencrypted Id. Each navigation link points at that
					// folder's first list page, CryptCore.Encrypt("1") + ".html".
					string strUrl = savepath + (Utility.CheckStr(cEntity.FileName) == "" ? cEntity.Id.ToString() : cEntity.FileName);
					strNav.Append("<p class=\"b\"><a href=\"" + strUrl + "/" + CryptCore.Encrypt("1") + ".html\">" + cEntity.ClassName + "</a></p>");
				}

				//全部分类
				CreateNewsPages(0, savepath, "全部资讯", strNav.ToString());

				//分类
				foreach (D_CategoryEntity cEntity in clist)
				{
					string strUrl = "";
					// Each category folder is wiped and recreated before its pages are written
					// into it.
					strUrl = savepath + (Utility.CheckStr(cEntity.FileName) == "" ? cEntity.Id.ToString() : cEntity.FileName) + "/";
					DirectoryAction.DeleteDirectory(Server.MapPath(strUrl));
					DirectoryAction.CreateDirectory(Server.MapPath(strUrl));
					// The all-news pass runs first, then each category pass rewrites the detail
					// pages of its own items. An item in a listed category therefore ends with
					// that category's name in $ClassName$ instead of the all-news heading.
					CreateNewsPages(cEntity.Id, strUrl, cEntity.ClassName, strNav.ToString());

				}

				// The link points at page 1 of the all-news list, which is written directly in the
				// info folder.
				LiterInfo.Text = "生成成功,存放于目录: <a href=\"" + savepath + CryptCore.Encrypt("1") + ".html\" target=\"_blank\" title=\"点此查看\"> " + savepath + "</a>";
				#endregion
			}
			else
			{
                LiterMonster.Text = "您可能是<font color='red'>盗版用户</font>的受害,以上生成功将终止.尊重版权,支持正版. 请访问: <a href=\"http://www.vendor.example/legal/default.html\"><font color='red'>示例软件</font></a> 或联系QQ:10000 以得到更多的技术支持.";
			}

		}

		/// <summary>
		/// 生成情报列表
		/// </summary>
		/// <param name="ClassId">分类ID</param>
		/// <param name="filepath"></param>
		/// <param name="ClassName">分类名称</param>
		/// <param name="ClassNav">分类导航</param>
		private void CreateNewsPages(int ClassId, string filepath, string ClassName, string ClassNav)
		{
			// Tpage starts at 1 so the first query always runs; strTitle is shared across passes.
			int Tpage = 1;
			string strTitle = "";
			for (int i = 1; i <= Tpage; i++)
			{
				// Ten news items per list page.
				int pagesize = 10;
				Pagination.Pagination pagination = new Pagination.Pagination();
				pagination.OrderBy = "Id Desc";
				pagination.CurrPage = i;
				pagination.PageSize = pagesize;

				// ClassId 0 lists every item with State = 1; any other value also filters by
				// ClassId.
				if (ClassId == 0)
				{
					pagination.Condition = " And State = 1";
				}
				else
				{
					pagination.Condition = " And State = 1 And ClassId = " + ClassId;
				}

                D_News entityNews = new D_News();
                IList ilst = entityNews.GetD_NewsList(pagination);
                // Both totals are read from the same D_News object right after the list call; they
                // set the loop bound and are passed to the pager.
                int pageTotal = entityNews.PageCount();
                int recordTotal = entityNews.RecordCount();

                // From here on the loop bound follows the page count the data layer reports.
                // Example: if PageCount() returns 3, i runs 1 to 3 inclusive, so three list files
                // are written.
                Tpage = pageTotal;

				StringBuilder strHtml = new StringBuilder();
				//详细HTML页
                foreach (D_NewsEntity nEntity in ilst)
				{
                    // Detail pages take the news title; the list page title is set after this
                    // loop.
                    strTitle = nEntity.NewsTitle + " >> " + Valid.Configure.WebSiteName;
					string strFileName="";
                    strFileName = Utility.CheckStr(nEntity.FileName) == "" ? CryptCore.Encrypt(nEntity.Id.ToString()) : nEntity.FileName;
                    // List entries link into the details folder through HtmlSavePath, whichever
                    // category folder the list page is written to.
                    strHtml.Append("<li><span><a href=\"" + HtmlSavePath + "info/details/" + strFileName + ".html\" target=\"_blank\">" + nEntity.NewsTitle + "</a></span><label>" + nEntity.CreateTime.ToShortDateString() + "</label></li>");

					// Detail pages are written for the items on the current list page, so an item
					// is written once in every pass whose listing includes it.
					new CreateHtml
					{
						Encoding = "utf-8",
						FilePath = HtmlSavePath + "/info/details" ,
						Template = TemplatePath + "info.html",
						FileName = strFileName + ".html",
						ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Title$", "$Content$", "$ClassName$", "$ClassNav$" },
						ReplaceContent = new string[] { strTitle, Valid.Metas() ,nEntity.NewsTitle, nEntity.Content, ClassName, ClassNav }
					}
					.Create();
				}

				//HTML列表
                strTitle = ClassName + " >> " + Valid.Configure.WebSiteName;

				CreateHtml _html = new CreateHtml();
				_html.Encoding = "utf-8";
				_html.FilePath = filepath;
				_html.Template = TemplatePath + "news.html";
				// With no records the reported page count is 0. This branch then writes a single
				// page 1 with fixed placeholder text in $Items$, and the loop ends because i
				// becomes 2, which is greater than 0.
				if (Tpage == 0)
				{
					_html.FileName = CryptCore.Encrypt("1") + ".html";
					_html.ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Items$", "$PageList$", "$ClassName$", "$ClassNav$" };
					_html.ReplaceContent = new string[] { strTitle, Valid.Metas(), "暂无内容", CreateHtml.Pages(i, pageTotal, pagesize, recordTotal, filepath), ClassName, ClassNav };
				}
				else
				{
					// Page i is named by CryptCore.Encrypt of its number, which matches the page-1
					// name used in the navigation links and the status link.
					_html.FileName = CryptCore.Encrypt(i.ToString()) + ".html";
					_html.ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Items$", "$PageList$", "$ClassName$", "$ClassNav$" };
					_html.ReplaceContent = new string[] { strTitle, Valid.Metas(), strHtml.ToString(), CreateHtml.Pages(i, pageTotal, pagesize, recordTotal, filepath), ClassName, ClassNav };
				}

				_html.Create();
			}
		}
		#endregion 情报

		#region 壁纸
		/// <summary>
		/// 壁纸管理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void CreatePicture_Click(object sender, EventArgs e)
		{
			#region 检查
			// Wallpaper pages are generated only if CheckLegal accepts the piclist template.
			if (CreateHtml.CheckLegal(TemplatePath + "piclist.html") == true)
			{
				string savepath = HtmlSavePath + "picture/";

				DirectoryAction.DeleteDirectory(Server.MapPath(savepath));
				DirectoryAction.CreateDirectory(Server.MapPath(savepath));

				Condition condition = new Condition();
				condition.Conditions = " And State=1 ";
				condition.TableName = "D_PicturesCategory";

				IList clist = new D_Category().GetD_CategoryList(condition);

				StringBuilder strNav = new StringBuilder();

				foreach (D_CategoryEntity cEntity in clist)
				{
					// Category folders and first-page links follow the same scheme as the news
					// section.
					string strUrl = savepath + (Utility.CheckStr(cEntity.FileName) == "" ? cEntity.Id.ToString() : cEntity.FileName);
					strNav.Append("<p class=\"b\"><a href=\"" + strUrl + "/" + CryptCore.Encrypt("1") + ".html\">" + cEntity.ClassName + "</a></p>");
				}

				//全部分类
				CreatePicPages(0, savepath, "全部图片", strNav.ToString());

				//分类
				foreach (D_CategoryEntity cEntity in clist)
				{
					// Each category folder is recreated, then paged into by CreatePicPages.
					string strUrl = savepath + (Utility.CheckStr(cEntity.FileName) == "" ? cEntity.Id.ToString() : cEntity.FileName) + "/";
					DirectoryAction.DeleteDirectory(Server.MapPath(strUrl));
					DirectoryAction.CreateDirectory(Server.MapPath(strUrl));
					CreatePicPages(cEntity.Id, strUrl, cEntity.ClassName, strNav.ToString());

				}

				// The status link points at page 1 of the all-pictures list.
				LiterPicture.Text = "生成成功,存放于目录: <a href=\"" + savepath + CryptCore.Encrypt("1") + ".html\" target=\"_blank\" title=\"点此查看\"> " + savepath + "</a>";
				#endregion
			}
			else
			{
                LiterMonster.Text = "您可能是<font color='red'>盗版用户</font>的受害,以上生成功将终止.尊重版权,支持正版. 请访问: <a href=\"http://www.vendor.example/legal/default.html\"><font color='red'>示例软件</font></a> 或联系QQ:10000 以得到更多的技术支持.";
			}

		}

		/// <summary>
		/// 生成壁纸分类
		/// </summary>
		/// <param name="ClassId">分类ID</param>
		/// <param name="filepath"></param>
		/// <param name="ClassName">分类名称</param>
		/// <param name="ClassNav">分类导航</param>
		private void CreatePicPages(int ClassId, string filepath, string ClassName, string ClassNav)
		{
			int Tpage = 1;
			string strTitle = "";
			for (int i = 1; i <= Tpage; i++)
			{
				// Nine pictures per list page.
				int pagesize = 9;
				Pagination.Pagination pagination = new Pagination.Pagination();
				pagination.OrderBy = "Id Desc";
				pagination.CurrPage = i;
				pagination.PageSize = pagesize;

				// ClassId 0 lists all pictures with no State filter, unlike the news pager.
				if (ClassId == 0)
				{
					pagination.Condition = "";
				}
				else
				{
					pagination.Condition = " And ClassId = " + ClassId;
				}

                D_Pictures entityPic = new D_Pictures();
                IList ilst = entityPic.GetD_PicturesList(pagination);
                int pageTotal = entityPic.PageCount();
                int recordTotal = entityPic.RecordCount();

				// As in CreateNewsPages, after the first query the loop runs up to the page count
				// the data layer reports.
				Tpage = pageTotal;

				StringBuilder strHtml = new StringBuilder();

                foreach (D_PicturesEntity pEntity in ilst)
				{
                    // The title comes from the last picture processed and carries over to later
                    // pages; an empty first page leaves it empty. The ClassName parameter is used
                    // only for $ClassName$.
                    strTitle = pEntity.ClassName + " >> " + Valid.Configure.WebSiteName;

					// Only the text before the first '|' is used, as both the link target and the
					// image source; a value without '|' is used whole.
					string[] img = pEntity.PicUrl.Split('|');		//[0]text [1]img
					string outurl = img[0];
					strHtml.Append("<div class=\"b\">");
					strHtml.Append("<a href=\"" + outurl + "\" target=\"_blank\" title=\"" + pEntity.Title + "\"><img src=\"" + outurl + "\" /></a>");
					// The caption is shortened with Utility.Substring to 10, while the full title
					// stays in the title attribute.
					strHtml.Append("<p><a href=\"" + outurl + "\" target=\"_blank\" title=\"" + pEntity.Title + "\">" + Utility.Substring(pEntity.Title,10) + " </a></p>");
					strHtml.Append("</div>");
				}

				//HTML列表

				CreateHtml _html = new CreateHtml();
				_html.Encoding = "utf-8";
				_html.FilePath = filepath;
				_html.Template = TemplatePath + "piclist.html";
				// The empty case works as in the news pager: one page 1 with placeholder text,
				// then the loop stops.
				if (Tpage == 0)
				{
					_html.FileName = CryptCore.Encrypt("1") + ".html";
					_html.ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Items$", "$PageList$", "$ClassName$", "$ClassNav$" };
					_html.ReplaceContent = new string[] { strTitle, Valid.Metas(), "暂无内容", CreateHtml.Pages(i, pageTotal, pagesize, recordTotal, filepath), ClassName, ClassNav };
				}
				else
				{
					_html.FileName = CryptCore.Encrypt(i.ToString()) + ".html";
					_html.ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Items$", "$PageList$", "$ClassName$", "$ClassNav$" };
					_html.ReplaceContent = new string[] { strTitle, Valid.Metas(),strHtml.ToString(), CreateHtml.Pages(i, pageTotal, pagesize, recordTotal, filepath), ClassName, ClassNav };
				}

				_html.Create();
			}
		}
		#endregion 壁纸

		#region 生成首页
		/// <summary>
		/// 生成首页
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void CreateDefault_Click(object sender, EventArgs e)
		{
			#region 检查
			// The home page is gated on the formula template, although it is built from
			// default.html.
			if (CreateHtml.CheckLegal(TemplatePath + "formula.html") == true)
			{
#endregion
				//下载
				Condition condition = new Condition();
				// Top 5 downloads, with titles shortened by Utility.Truncated to 8.
				condition.TopNum = " Top 5";
                IList dlist = new D_Downs().GetD_DownsList(condition);

				StringBuilder strDown = new StringBuilder();
                foreach (D_DownsEntity dEntity in dlist)
				{
					strDown.Append("<div class=\"mb\"><a href=\"" + dEntity.FileUrl + "\" target=\"_blank\">" + Utility.Truncated(dEntity.Titles, 8) + "</a></div>");
				}

				//广告
				condition = new Condition();
				condition.TopNum =" Top 5";
                IList alist = new D_Ads().GetD_AdsList(condition);

				StringBuilder strPlayerPic = new StringBuilder();
                foreach (D_AdsEntity aEntity in alist)
				{
					// An ad counts only if the first '|' segment, lowercased, contains 'jpg'
					// anywhere; for example, 'A/B.JPG' passes. Accepted URLs are joined with '|'.
					string[] img = aEntity.PicUrl.Split('|');		//[0]text [1]img
					string outurl = img[0];
					string imgurl = outurl.ToLower().IndexOf("jpg") > -1 ? outurl : "";
					if (imgurl != "") strPlayerPic.Append(imgurl + "|");
				}

				string strPlayerPic2 = strPlayerPic.ToString();
				// Drops the trailing '|', so 'a.jpg|b.jpg|' becomes 'a.jpg|b.jpg'. Every accepted
				// URL contains 'jpg', so the string is either empty or longer than 2.
				if (strPlayerPic2.Length > 2) strPlayerPic2 = strPlayerPic2.Substring(0, strPlayerPic2.Length - 1);

				//图片
				condition = new Condition();
				// Top 10 pictures, shown as plain images in the marquee slot.
				condition.TopNum = " Top 10";
                IList plist = new D_Pictures().GetD_PicturesList(condition);

				StringBuilder strMarquee = new StringBuilder();
                foreach (D_PicturesEntity ptEntity in plist)
				{
					string[] img = ptEntity.PicUrl.Split('|');		//[0]text [1]img
					string outurl = img[0];
					strMarquee.Append("<img src=\"" + outurl + "\" />");
				}

				//客服
				condition = new Condition();
				condition.TopNum = " Top 5";
                IList slist = new D_Service().GetD_ServiceList(condition);

				StringBuilder strService = new StringBuilder();
                foreach (D_ServiceEntity sEntity in slist)
				{
					// Each service entry is rendered as its title, a full-width colon, then the QQ
					// field.
					strService.Append("<li>" + sEntity.Titles + "：" + sEntity.QQ + "</li>");
				}

				//输出
				new CreateHtml
				{
					// Written to the site root as default.html. Placeholders pair with contents by
					// position: $Property$ receives the ad URL list, $PlayerPic$ DefaultPic(2),
					// $MapPic$ DefaultPic(1), and the four news slots DefaultNews 0 to 3.
					Encoding = "utf-8",
					FilePath = "/",
					Template = TemplatePath + "default.html",
					FileName = "default.html",
					ReplaceText = new string[] { "$PageTitles$", "$Metas$", "$Downs$", "$Property$", "$Service$", "$HotNews$", "$FoucNews$", "$NoteNews$", "$HonNews$", "$Marquee$", "$PlayerPic$", "$MapPic$", "$FriendLinks$" },
					ReplaceContent = new string[] { Valid.Configure.WebSiteName , Valid.Metas() ,strDown.ToString(), strPlayerPic2, strService.ToString(), DefaultNews(0), DefaultNews(1), DefaultNews(2), DefaultNews(3), strMarquee.ToString(), DefaultPic(2), DefaultPic(1), DefaultLinks() }
				}
				.Create();

				#region 消息提示
                // The link assumes the page is reachable at /default.html, the root folder passed
                // above.
                LiterCreateDefault.Text = "生成成功,存放于目录: <a href=\"/default.html\" target=\"_blank\" title=\"点此查看\"> 首页</a>";
			}
			else
			{
                LiterCreateDefault.Text = "您可能是<font color='red'>盗版用户</font>的受害,以上生成功将终止.尊重版权,支持正版. 请访问: <a href=\"http://www.vendor.example/legal/default.html\"><font color='red'>示例软件</font></a> 或联系QQ:10000 以得到更多的技术支持.";
			}
			#endregion
		}


		/// <summary>
		/// 生成首页新闻
		/// </summary>
		/// <param name="id">类型ID</param>
		/// <returns></returns>
		private string DefaultNews(int id)
		{
			// Re-reads the save-path setting instead of the static field. The links point into the
			// details folder that CreateNewsPages fills, so the file-name rule below must match
			// the one used there.
			string savepath = ConfigurationSettings.AppSettings["VelreBex:HtmlSavePath"] + "/info/details/";

			//新闻
			Condition condition = new Condition();
			condition.TopNum = " Top 14";

			// Id 0 leaves the condition blank, so the top 14 come from all news; other ids filter
			// by ClassId. No State filter is applied here.
			if (id == 0) condition.Conditions = " ";
			else condition.Conditions = " And ClassId=" + id;
            IList nlist = new D_News().GetD_NewsList(condition);

			StringBuilder strHtml = new StringBuilder();
			string strFileName;
            foreach (D_NewsEntity nEntity in nlist)
			{
                // FileName when set, otherwise the encrypted Id, plus '.html': the same name the
                // detail pages were written under.
                strFileName = Utility.CheckStr(nEntity.FileName) == "" ? CryptCore.Encrypt(nEntity.Id.ToString()) : nEntity.FileName;
				strFileName = strFileName + ".html";

                strHtml.Append("<li><a href=\"" + savepath + strFileName + "\" target=\"_blank\">" + nEntity.NewsTitle + "</a></li>");
			}

			return strHtml.ToString();
		}


		/// <summary>
		/// 生成首页图片
		/// </summary>
		/// <param name="id">类型ID</param>
		/// <returns></returns>
		private string DefaultPic(int id)
		{
			//图片
			Condition condition = new Condition();
			// Top 4 pictures of the given ClassId; only the first '|' segment of PicUrl becomes
			// the image source.
			condition.TopNum = " Top 4";
			condition.Conditions = " And ClassId=" + id;
            IList plist = new D_Pictures().GetD_PicturesList(condition);

			StringBuilder strPic = new StringBuilder();
            foreach (D_PicturesEntity pEntity in plist)
			{
				string[] img = pEntity.PicUrl.Split('|');		//[0]text [1]img
				string picurl = img[0];

                strPic.Append("<img src=\"" + picurl + "\" class=\"lz\" />");
			}
			return strPic.ToString();
		}

		/// <summary>
		/// 生成首页友情链接
		/// </summary>
		/// <returns></returns>
		private string DefaultLinks()
		{
			//友情链接
			Condition condition = new Condition();
			// Top 4 links with no filter.
			condition.TopNum = " Top 4";
			condition.Conditions = "";
            IList llist = new D_Links().GetD_LinksList(condition);

			StringBuilder strLinks = new StringBuilder();
			string picurl;
			//图片
            foreach (D_LinksEntity lEntity in llist)
			{
				// The icon is the first '|' segment of LinkICO, shown inside a link to LinkUrl.
				string[] img = lEntity.LinkICO.Split('|');		//[0]text [1]img
				picurl = img[0];

                strLinks.Append("<a href=\"" + lEntity.LinkUrl + "\" title=\"" + lEntity.LinkName + "\" target=\"_blank\"><img src=\"" + picurl + "\" class=\"lz\" /></a>");
			}
			return strLinks.ToString();
		}

		#endregion 生成首页
	}
}
