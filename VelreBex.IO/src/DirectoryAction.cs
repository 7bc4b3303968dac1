/*
 * Static helpers for recursive folder work that report failure as false instead of throwing.
 * MoveDirectory is built from CopyDirectory followed by DeleteDirectory, and both of those recurse
 * into subfolders by calling themselves.
 */
using System.IO;

namespace VelreBex.IO
{
	public static class DirectoryAction
	{

		/// <summary>
		/// 删除指定目录及其所有子目录
		/// </summary>
		public static bool DeleteDirectory(string DirectoryPath)
		{
			try
			{
				// A path that does not exist returns true.
				if (Directory.Exists(DirectoryPath))
				{
					// Files are deleted directly and subfolders recursively; if a nested delete
					// fails its entries remain, so Directory.Delete below throws and false is
					// returned.
					string[] entries = Directory.GetFileSystemEntries(DirectoryPath);
					foreach (string entry in entries)
					{

						if (File.Exists(entry))
						{
							File.Delete(entry);
						}
						else
						{
							DeleteDirectory(entry);
						}
					}
					Directory.Delete(DirectoryPath);
				}
				return (true);
			}
			catch
			{
				return (false);
			}
		}

		/// <summary>
		/// 创建指定目录
		/// </summary>
		public static bool CreateDirectory(string DirectoryPath)
		{
			try
			{
				if (Directory.Exists(DirectoryPath))
				{
					// An existing folder returns false, so false alone does not mean creation
					// failed.
					return (false);
				}
				else
				{
					Directory.CreateDirectory(DirectoryPath);
					return (true);
				}
			}
			catch
			{
				return (false);
			}
		}



		/// <summary>
		/// 将指定的文件夹及其下级文件夹复制到目标位置(覆盖已有文件)
		/// </summary>
		/// <param name="sourcePath">默认不以文件分隔符(\)结束</param>
		/// <param name="objectPath">默认文件夹不以文件分隔符(\)结束，如果包含，也能够自动识别</param>
		public static bool CopyDirectory(string sourcePath, string objectPath)
		{
			try
			{
				// Adds a trailing separator so entry names can be appended directly; an empty
				// objectPath throws here and yields false.
				if (objectPath[objectPath.Length - 1] != Path.DirectorySeparatorChar) objectPath += Path.DirectorySeparatorChar;
				if (!Directory.Exists(objectPath)) Directory.CreateDirectory(objectPath);
				string[] fileList = Directory.GetFileSystemEntries(sourcePath);
				foreach (string file in fileList)
					if (Directory.Exists(file))
					{
						// Copying stops at the first subfolder that fails, leaving earlier files
						// copied; files are copied with overwrite set to true.
						if (!CopyDirectory(file, objectPath + Path.GetFileName(file))) return false;
					}
					else
						File.Copy(file, objectPath + Path.GetFileName(file), true);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 将指定的文件夹及其下级文件夹移动到目标位置
		/// </summary>
		/// <param name="sourcePath">默认不以文件分隔符(\)结束</param>
		/// <param name="objectPath">目标文件夹,已有的同名文件将被替换</param>
		public static bool MoveDirectory(string sourcePath, string objectPath)
		{
			try
			{
				if (!Directory.Exists(sourcePath))
				{
					return (false);
				}
				else
				{
					// The source is deleted only when everything was copied.
					if (!CopyDirectory(sourcePath, objectPath)) return (false);
					DeleteDirectory(sourcePath);
				}
				return (true);
			}
			catch
			{
				return (false);
			}
		}
	}
}
