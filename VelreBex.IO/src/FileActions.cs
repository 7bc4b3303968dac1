/*
 * Deletes and copies single files, returning false when an operation throws; a missing source file
 * is treated as success by both methods.
 */
using System.IO;
using System.Web;

namespace VelreBex.IO
{
	public static class FileActions
	{
		/// <summary>
		/// 删除文件,存在且具有写权限将文件永久删除
		/// </summary>
		public static bool DeleteFile(string FilePath)
		{
			try
			{
				if (File.Exists(FilePath))
				{
					File.Delete(FilePath);
				}
				return (true);
			}
			catch
			{
				return (false);
			}
		}

		/// <summary>
		/// 复制文件,目标文件已存在时不覆盖并返回false
		/// </summary>
		public static bool CopyFile(string sourcePath, string objectName)
		{
			try
			{
				if (File.Exists(sourcePath))
				{
					// File.Copy without overwrite throws when the target exists, which becomes
					// false.
					File.Copy(sourcePath, objectName);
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
