using System.Text.RegularExpressions;

namespace VelreBex.Common
{
    /// <summary>
    /// 正则验证
    /// </summary>
    public static class RegexLib
    {
        /// <summary>
        /// 是否为图片地址（.gif .jpg .jpeg .png .bmp 结尾）
        /// </summary>
        public static bool IsImage(string v)
        {
            return v != null && Regex.IsMatch(v.Trim(), @"\.(gif|jpe?g|png|bmp)$", RegexOptions.IgnoreCase);
        }
    }
}
