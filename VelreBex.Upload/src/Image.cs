/*
 * Validates an uploaded image and writes, under a per-day folder below the configured save path,
 * the original, one watermarked JPEG and one thumbnail JPEG as enabled. Create picks the watermark
 * kind through GetCreateType and makes the day folder. It then calls helpers that each decode the
 * posted stream, draw, save under a generated name and store that bare name in parameter, and
 * finally turns those names into site paths. parameter must be assigned on the current thread
 * before Create runs.
 */
using System;
using System.Web;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace VelreBex.Upload
{
	public class Image
	{
		/// <summary>
		/// Per-thread state: each request thread sees only the Parameter assigned on it, and
		/// GetCreateType resets CreateType before every upload.
		/// </summary>
		[ThreadStatic]
		private static string CreateType=string.Empty;
		//创建对象模型（每个请求线程各有一份）
		[ThreadStatic]
		public static Parameter parameter;

		/// <summary>
		/// Later assignments win: text alone gives FontWatermark, an existing watermark file alone
		/// gives ImageWatermark, and both give MixedWatermark. With neither, CreateType stays empty
		/// and no watermark is drawn.
		/// </summary>
		private static void GetCreateType()
		{
			bool isImage=System.IO.File.Exists(HttpContext.Current.Server.MapPath(parameter.ImageString));
			CreateType=string.Empty;
			if(parameter.FontString!=string.Empty)CreateType="FontWatermark";
			if(isImage)CreateType="ImageWatermark";
			if(parameter.FontString!=string.Empty && isImage)CreateType="MixedWatermark";
		}


		/// <summary>
		/// Returns null for a content type other than GIF, JPEG or PNG, a name RegexLib rejects, or
		/// an exception inside the try. Otherwise it returns parameter with the three result paths
		/// set. The path step must come last because it reads the names the helpers stored.
		/// </summary>
		public static Parameter Create()
		{
			GetCreateType();
			string BasicDirectory=HttpContext.Current.Server.MapPath(parameter.FileSavePath);
			HttpPostedFile postedFile=parameter.FileUpload;
			string type=postedFile.ContentType.ToLower();
			//验证文件类型格式
			if((type=="image/gif" || type=="image/pjpeg" ||type=="image/jpeg" ||type=="image/png") && VelreBex.Common.RegexLib.IsImage(postedFile.FileName))
			{
				try
				{
					string WorkingDirectory=GetSaveFilePath();
					//保存源文件
					string FileName="";
					// With originals off, FileName stays empty and SourceImage ends as just the
					// folder path.
					if(parameter.SourceImageReserved)
					{
						FileName=GetFileName(postedFile.FileName);
						postedFile.SaveAs(BasicDirectory + WorkingDirectory + FileName);
					}

					//建立水印
					switch(CreateType)
					{
						case "FontWatermark":
							CreateFontWatermark(BasicDirectory + WorkingDirectory,postedFile);
							break;
						case "ImageWatermark":
							CreateImageWatermark(BasicDirectory + WorkingDirectory,postedFile);
							break;
						case "MixedWatermark":
							CreateMixedWatermark(BasicDirectory + WorkingDirectory,postedFile);
							break;
					}
					//建立缩略图
					if(parameter.ShrinkImageFacture)CreateShrinkImage(BasicDirectory + WorkingDirectory,postedFile,parameter.ShrinkWidth,parameter.ShrinkHeight,parameter.ShrinkMode);
					
					//记录保存路径
					parameter.SourceImage=(parameter.FileSavePath + WorkingDirectory + FileName).Replace("\\","/");
					// The helpers stored bare names starting with a separator, so prefixing the
					// save path and day folder and turning backslashes into slashes yields a site
					// path.
					parameter.ImageWatermark=(parameter.FileSavePath + WorkingDirectory + parameter.ImageWatermark).Replace("\\","/");
					parameter.ShrinkImage=(parameter.FileSavePath + WorkingDirectory + parameter.ShrinkImage).Replace("\\","/");
					return parameter;
				}
				catch
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		#region 建立缩略图
		/// <summary>
		/// Saves a JPEG thumbnail and stores its generated name in parameter.ShrinkImage. "zoom",
		/// and any unlisted mode, stretch the whole image to exactly width by height.
		/// </summary>
		private static void CreateShrinkImage(string WorkingDirectory,HttpPostedFile postedFile,int width,int height,string mode)
		{
			System.Drawing.Image Origin=System.Drawing.Image.FromStream(postedFile.InputStream,true);
			
			int to_w=width;
			int to_h=height;

			int x=0,y=0;
			int ow=Origin.Width;
			int oh=Origin.Height;
			
			switch(mode)
			{
				case "zoom":
					break;
				// Example: 800x600 with width 100 gives to_h = 600*100/800 = 75; integer division
				// truncates.
				case "width"://指定宽度，高度按照比例缩放
					to_h=Origin.Height*width/Origin.Width;
					break;
				// "hight" keeps the height: 800x600 with height 100 gives to_w = 800*100/600 =
				// 133.
				case "hight":
					to_w=Origin.Width*height/Origin.Height;
					break;
				// Crops a centred region with the target's aspect ratio and scales it to fill.
				// Example, 800x600 into 100x100: 800/600 exceeds 1, so ow = oh = 600 and x =
				// (800-600)/2 = 100.
				case "cut":
					//指定高宽，裁减（充满）
					if((double)Origin.Width/(double)Origin.Height>(double)to_w/(double)to_h)
					{
						oh=Origin.Height;
						ow=Origin.Height*to_w/to_h;
						y=0;
						x=(Origin.Width-ow)/2;
					}
					else
					{
						ow=Origin.Width;
						oh=Origin.Width*height/to_w;
						x=0;
						y=(Origin.Height-oh)/2;
					}
					break;
			}
			
			//新建一个bmp图片 
			System.Drawing.Image bitmap=new System.Drawing.Bitmap(to_w,to_h);
			
			//新建一个画板 
			Graphics g=System.Drawing.Graphics.FromImage(bitmap); 
			
			//设置高质量插值法 
			g.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.High; 

			//设置高质量,低速度呈现平滑程度 
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality; 

			//清空画布并以透明背景色填充 
			g.Clear(Color.Transparent); 

			//在指定位置画图 
			g.DrawImage(Origin, new System.Drawing.Rectangle(0,0,to_w,to_h), 
				new System.Drawing.Rectangle(x,y,ow,oh), 
				System.Drawing.GraphicsUnit.Pixel);
			//保存缩略图
			string saveFileName=CompelFileName();
			// The finally block releases all three objects even if Save throws; the exception then
			// reaches Create, which returns null.
			try
			{
				bitmap.Save(WorkingDirectory + saveFileName,ImageFormat.Jpeg);
				parameter.ShrinkImage=saveFileName;
			}
			finally
			{
				Origin.Dispose();
				bitmap.Dispose();
				g.Dispose();
			}
		}
		#endregion


		#region 建立水印文字
		/// <summary>
		/// Copies the upload onto a same-size 24-bit canvas and writes FontString near the bottom
		/// centre as translucent white text over a one-pixel-offset dark shadow. It then saves a
		/// JPEG and stores its name in parameter.ImageWatermark.
		/// </summary>
		private static void CreateFontWatermark(string WorkingDirectory,HttpPostedFile postedFile)
		{
			System.Drawing.Image img=System.Drawing.Image.FromStream(postedFile.InputStream,true);
			int width=img.Width;
			int height=img.Height;

			//创建背景大小与原图相同
			Bitmap bitmap=new Bitmap(width,height,PixelFormat.Format24bppRgb);
			bitmap.SetResolution(img.HorizontalResolution, img.VerticalResolution);
			//创建新画布
			Graphics graphic =Graphics.FromImage(bitmap);
			graphic.SmoothingMode = SmoothingMode.AntiAlias; 
			//绘制原图
			graphic.DrawImage(img, new Rectangle(0,0,width,height), 0, 0, width, height, GraphicsUnit.Pixel);
			//创建字体大小数组
			int[] sizes = new int[]{16,14,12,10,8,6,4};
			// Tries bold Arial from 16 down to 4 points and keeps the first size narrower than the
			// image; if none fits, size 4 is used.
			Font font = null;
			SizeF crSize=new SizeF();
			//通过循环让字体依次变换大小
			for(int i=0;i<sizes.Length;i++)
			{
				font=new Font("arial",sizes[i],FontStyle.Bold);
				crSize=graphic.MeasureString(parameter.FontString,font);
				if((ushort)crSize.Width<(ushort)width)break;
			}

			//绘制文字
			//阴影
			int top=(int)(height*0.05);
			// xpos is the vertical and ypos the horizontal coordinate. Example, 400x300 image with
			// text 20 high: top = 15, xpos = 300-15-10 = 275, ypos = 200.
			float xpos=height-top-crSize.Height/2;
			float ypos=width/2;
			StringFormat StrFormat=new StringFormat(); 
			StrFormat.Alignment=StringAlignment.Center;
			// Alpha 153 of 255 is 60% opacity. The dark copy goes down first, one pixel right and
			// down, then the white copy over it.
			SolidBrush semiTransBrush2=new SolidBrush(Color.FromArgb(153,0,0,0)); 
			graphic.DrawString(parameter.FontString,font,semiTransBrush2,new PointF(ypos + 1,xpos + 1),StrFormat);
			//提示文字
			SolidBrush semiTransBrush=new SolidBrush(Color.FromArgb(153,255,255,255));
			graphic.DrawString(parameter.FontString,font,semiTransBrush,new PointF(ypos,xpos),StrFormat);

			// img now points at the canvas, so the save and cleanup below act on it; img and
			// bitmap are the same object.
			img.Dispose();
			img=bitmap;
			string saveFileName=CompelFileName();

			try
			{
				img.Save(WorkingDirectory + saveFileName,ImageFormat.Jpeg);
				//记录文字图片路径
				parameter.ImageWatermark=saveFileName;
			}
			finally
			{
				img.Dispose();
				bitmap.Dispose();
				graphic.Dispose();
				font.Dispose();
				StrFormat.Dispose();
				semiTransBrush.Dispose();
				semiTransBrush2.Dispose();
			}
		}
		#endregion

		#region 建立水印图片
		/// <summary>
		/// Copies the upload onto a same-size canvas, then draws the image at ImageString onto a
		/// copy of it near the top-right at 30% opacity. It saves that copy as JPEG and stores its
		/// name in parameter.ImageWatermark.
		/// </summary>
		private static void CreateImageWatermark(string WorkingDirectory,HttpPostedFile postedFile)
		{
			//MapPath获取水印图片路径
			string ImagePath=HttpContext.Current.Server.MapPath(parameter.ImageString);
			
			//原图片
			System.Drawing.Image img=System.Drawing.Image.FromStream(postedFile.InputStream,true);
			int width=img.Width;
			int height=img.Height;

			//去除图像边缘绘制背景
			Bitmap bitmap=new Bitmap(width,height,PixelFormat.Format24bppRgb);
			bitmap.SetResolution(img.HorizontalResolution, img.VerticalResolution);
			Graphics graphic =Graphics.FromImage(bitmap);

			//水印图片
			System.Drawing.Image wi=new Bitmap(ImagePath);
			int wi_w=wi.Width;
			int wi_h=wi.Height;

			graphic.SmoothingMode = SmoothingMode.AntiAlias; 
			graphic.DrawImage(img, new Rectangle(0,0,width,height), 0, 0, width,height,
				GraphicsUnit.Pixel);

			//绘制添加水印
			Bitmap markBitmap=new Bitmap(bitmap);
			markBitmap.SetResolution(img.HorizontalResolution, img.VerticalResolution);
			Graphics markGraphic=Graphics.FromImage(markBitmap);

			//图片设置背景色变得透明
			ImageAttributes imgAttributes=new ImageAttributes();
			// Opaque pure green pixels of the watermark become fully transparent, so green is its
			// see-through key colour.
			ColorMap cmp = new ColorMap();
			cmp.OldColor = Color.FromArgb(255,0,255,0);
			cmp.NewColor = Color.FromArgb(0,0,0,0);
			ColorMap[] colorMaps=new ColorMap[]{cmp} ;
			imgAttributes.SetRemapTable(colorMaps,ColorAdjustType.Bitmap); 
			
			// Identity except the alpha scale 0.3: colours pass unchanged and a fully opaque pixel
			// ends near 77 of 255.
			float[][] matrixItems = new float[5][] { new float[] { 1.0f, 0.0f, 0.0f, 0.0f, 0.0f },
													 new float[] { 0.0f, 1.0f, 0.0f, 0.0f, 0.0f },
													 new float[] { 0.0f, 0.0f, 1.0f, 0.0f, 0.0f },
													 new float[] { 0.0f, 0.0f, 0.0f, 0.3f, 0.0f },
													 new float[] { 0.0f, 0.0f, 0.0f, 0.0f, 1.0f } };
			
			ColorMatrix colorMatrix = new ColorMatrix(matrixItems);
			imgAttributes.SetColorMatrix(colorMatrix,ColorMatrixFlag.Default,ColorAdjustType.Bitmap); 

			// Example: a 400 px image and a 100 px watermark give x = 400-100-10 = 290. A
			// watermark wider than the image minus 10 gets a negative x and is cut off at the
			// left.
			int x=width-wi_w-10;
			int y=10;
			markGraphic.DrawImage(wi, new Rectangle(x,y,wi_w,wi_h),  0, 0,  wi_w, wi_h, 
				GraphicsUnit.Pixel, imgAttributes);

			//绘制水印
			img.Dispose();
			img=markBitmap;
			string saveFileName=CompelFileName();
			parameter.ImageWatermark=saveFileName;
			try
			{
				img.Save(WorkingDirectory + saveFileName,ImageFormat.Jpeg);
			}
			finally
			{
				img.Dispose();
				bitmap.Dispose();
				imgAttributes.Dispose();
				graphic.Dispose();
				markGraphic.Dispose();
				wi.Dispose();
			}
		}
		#endregion

		#region 建立文字、图片混合水印
		/// <summary>
		/// Draws the text as CreateFontWatermark does, then the image mark as CreateImageWatermark
		/// does on a copy of the canvas made after the text, so one JPEG carries both.
		/// </summary>
		private static void CreateMixedWatermark(string WorkingDirectory,HttpPostedFile postedFile)
		{
			//MapPath获取水印图片路径
			string ImagePath=HttpContext.Current.Server.MapPath(parameter.ImageString);
			
			//原图片
			System.Drawing.Image img=System.Drawing.Image.FromStream(postedFile.InputStream,true);
			int width=img.Width;
			int height=img.Height;

			//去除图像边缘绘制背景
			Bitmap bitmap=new Bitmap(width,height,PixelFormat.Format24bppRgb);
			bitmap.SetResolution(img.HorizontalResolution, img.VerticalResolution);
			Graphics graphic =Graphics.FromImage(bitmap);

			//水印图片
			System.Drawing.Image wi=new Bitmap(ImagePath);
			int wi_w=wi.Width;
			int wi_h=wi.Height;


			//绘制原图
			graphic.SmoothingMode = SmoothingMode.AntiAlias; 
			graphic.DrawImage(img, new Rectangle(0,0,width,height), 0, 0, width,height,
				GraphicsUnit.Pixel);

			//创建字体大小数组
			int[] sizes = new int[]{16,14,12,10,8,6,4};
			Font font=null;
			SizeF crSize=new SizeF();
			//通过循环让字体依次变换大小
			for(int i=0;i<sizes.Length;i++)
			{
				font=new Font("arial",sizes[i],FontStyle.Bold);
				crSize=graphic.MeasureString(parameter.FontString,font);
				if((ushort)crSize.Width<(ushort)width)break;
			}
			//绘制文字
			//阴影
			int top=(int)(height*0.05);
			float xpos=height-top-crSize.Height/2;
			float ypos=width/2;
			StringFormat StrFormat=new StringFormat(); 
			StrFormat.Alignment=StringAlignment.Center;
			SolidBrush semiTransBrush2=new SolidBrush(Color.FromArgb(153,0,0,0)); 
			graphic.DrawString(parameter.FontString,font,semiTransBrush2,new PointF(ypos + 1,xpos + 1),StrFormat);
			//提示文字
			SolidBrush semiTransBrush=new SolidBrush(Color.FromArgb(153,255,255,255));
			graphic.DrawString(parameter.FontString,font,semiTransBrush,new PointF(ypos,xpos),StrFormat);


			//绘制添加水印
			Bitmap markBitmap=new Bitmap(bitmap);
			markBitmap.SetResolution(img.HorizontalResolution, img.VerticalResolution);
			Graphics markGraphic=Graphics.FromImage(markBitmap);
			ImageAttributes imgAttributes=new ImageAttributes();
			ColorMap cmp = new ColorMap();
			cmp.OldColor = Color.FromArgb(255,0,255,0);
			cmp.NewColor = Color.FromArgb(0,0,0,0);
			ColorMap[] colorMaps=new ColorMap[]{cmp} ;
			imgAttributes.SetRemapTable(colorMaps,ColorAdjustType.Bitmap); 
			
			float[][] matrixItems = new float[5][] { new float[] { 1.0f, 0.0f, 0.0f, 0.0f, 0.0f },
													 new float[] { 0.0f, 1.0f, 0.0f, 0.0f, 0.0f },
													 new float[] { 0.0f, 0.0f, 1.0f, 0.0f, 0.0f },
													 new float[] { 0.0f, 0.0f, 0.0f, 0.3f, 0.0f },
													 new float[] { 0.0f, 0.0f, 0.0f, 0.0f, 1.0f } };
			
			ColorMatrix colorMatrix = new ColorMatrix(matrixItems);
			imgAttributes.SetColorMatrix(colorMatrix,ColorMatrixFlag.Default,ColorAdjustType.Bitmap); 

			int x=width-wi_w-10;
			int y=10;
			markGraphic.DrawImage(wi, new Rectangle(x,y,wi_w,wi_h),  0, 0,  wi_w, wi_h, 
				GraphicsUnit.Pixel, imgAttributes);

			
			//绘制水印
			img.Dispose();
			img=markBitmap;
			string saveFileName=CompelFileName();
			//记录图片水印保存路径
			parameter.ImageWatermark=saveFileName;
			try
			{
				img.Save(WorkingDirectory + saveFileName,ImageFormat.Jpeg);
			}
			finally
			{
				img.Dispose();
				bitmap.Dispose();
				imgAttributes.Dispose();
				wi.Dispose();
				graphic.Dispose();
				markGraphic.Dispose();
				font.Dispose();
				StrFormat.Dispose();
				semiTransBrush.Dispose();
				semiTransBrush2.Dispose();
			}
		}
		#endregion

		#region 获取保存路径（若不存在就建立文件夹）

		/// <summary>
		/// Returns a separator plus the server's local date as yyyyMMdd and creates that folder
		/// under the mapped save path. An existing folder is left as is, so one day's uploads share
		/// it. Returns empty on error.
		/// </summary>
		private static string GetSaveFilePath()
		{
			try
			{
				string BasicDirectory=System.Web.HttpContext.Current.Server.MapPath(parameter.FileSavePath);
				DateTime dt=System.DateTime.Now;
				string WorkingDirectory=System.IO.Path.DirectorySeparatorChar + dt.ToString("yyyyMMdd");
				//建立相应的文件夹
				System.IO.Directory.CreateDirectory(BasicDirectory + WorkingDirectory);
				return WorkingDirectory;
			}
			catch
			{
				return string.Empty;
			}
		}
		#endregion

		#region 格式化文件名
		private static string CompelFileName()
		{
			try
			{
				DateTime dt=System.DateTime.Now;
				// Time to ten-thousandths of a second plus two digits from Randomization; names
				// made in the same tick differ only by those digits.
				return System.IO.Path.DirectorySeparatorChar + dt.ToString("yyyyMMddhhmmssffff") + Randomization(2) + ".jpg";
			}
			catch
			{
				return string.Empty;
			}
		}

		//原始文件
		private static string GetFileName(string fileName)
		{
			try
			{
				// Keeps the text from the last dot, so "a.b.png" gives ".png". With no dot, index
				// is -1, Substring throws and an empty string is returned.
				int index=fileName.LastIndexOf(".");
				string extension=fileName.Substring(index,fileName.Length - index);
				DateTime dt=System.DateTime.Now;
				return System.IO.Path.DirectorySeparatorChar + dt.ToString("yyyyMMddhhmmssffff") + Randomization(2) + extension;
			}
			catch
			{
				return string.Empty;
			}
		}
	
		//创建字符前缀
		private static string Randomization(int digit)
		{
			// Returns digits from 0 to 8, as Next(9) never yields 9, with no digit equal to the
			// one before; a repeat restarts the whole string by recursion. Later steps reseed from
			// the index, previous digit and tick count. Example with 2: 3 then 3 restarts, 3 then
			// 5 gives "35".
			string pattern="0,1,2,3,4,5,6,7,8,9";
			string[] patterns=pattern.Split(',');
			string Prefix="";
			int oldrandomnum=-1;
			Random random=new Random();
			for(int i=1;i<digit+1;i++) 
			{
				if(oldrandomnum!=-1)
				{
					random=new Random(i*oldrandomnum*(int)DateTime.Now.Ticks);
				}
				int randomkey=random.Next(9);
				if(oldrandomnum!=-1 && oldrandomnum==randomkey)
					return Randomization(digit);
				oldrandomnum=randomkey;
				Prefix+=patterns[randomkey];
			}
			return Prefix;
		}
		#endregion

		#region 读取文件配置参数及创建基本目录
		/// <summary>
		/// Stores defaults in Application["TorrolinUploder"] for Uploader to copy: no watermark,
		/// thumbnail off at 100x100 "zoom", originals kept, and the save path from app settings,
		/// whose folder is created. It also replaces this thread's parameter. On any exception an
		/// empty Parameter with null strings and zero numbers is stored instead.
		/// </summary>
		public static void LoadParameter()
		{
			try
			{
				parameter=new Parameter();
				parameter.CreateWaterMark=false;
				parameter.FileSavePath=ConfigurationSettings.AppSettings["TorrolinUploder:FileSavePath"];
				parameter.FileUpload=null;
				parameter.FontString=string.Empty;
				parameter.ImageString=string.Empty;
				parameter.ImageWatermark=string.Empty;
				parameter.ItemId=string.Empty;
				parameter.ShrinkHeight=100;
				parameter.ShrinkImage=string.Empty;
				parameter.ShrinkImageFacture=false;
				parameter.ShrinkMode="zoom";
				parameter.ShrinkWidth=100;
				parameter.SourceImage=string.Empty;
				parameter.SourceImageReserved=true;

				//创建基本目录
				IO.CreateDirectory(HttpContext.Current.Server.MapPath(parameter.FileSavePath));

				//数据写入缓存
				HttpContext.Current.Application["TorrolinUploder"]=parameter;
			}
			catch
			{
				HttpContext.Current.Application["TorrolinUploder"]=new Parameter();
			}
		}
		#endregion
	}
}
