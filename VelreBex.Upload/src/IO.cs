using System.Web;

namespace VelreBex.Upload
{
	internal class IO
	{
		/// <summary> 
		///   在指定文件夹下建立指定名称的子文件夹
		/// </summary> 
		/// <param   name= "DirectoryPath">需建立的文件夹的路径</param> 
		/// <returns> 
		///   创建成功返回true, 
		///   否则返回false 
		/// </returns> 
		public static bool CreateDirectory(string DirectoryPath)
		{
			try
			{
				//检查建立的指定名称的文件夹是否存在
				if(System.IO.Directory.Exists(DirectoryPath))
				{
					// Returns false both when the folder already exists and when creating it
					// throws, so callers cannot tell those cases apart.
					return false ;
				}
				else
				{
					System.IO.Directory.CreateDirectory(DirectoryPath);
					return true ;   
				}
			} 
			catch
			{
				return false ;
			}
		}


		/// <summary> 
		///   删除指定路径文件
		/// </summary> 
		/// <param   name= "FilePath">文件路径</param> 
		/// <returns> 
		///   删除成功返回true, 
		///   否则返回false 
		/// </returns> 
		public static bool DeleteFile(string FilePath)
		{
			try
			{
				//检查删除文件是否存在
				if(System.IO.File.Exists(FilePath))
				{
					System.IO.File.Delete(FilePath);
				}
				// Returns true even when no file was there; only an exception gives false.
				return true;
			}
			catch
			{
				return false ;
			}
		}
	}
}
