/*
 * Parses a trimmed string as an int; null, blank, non-numeric or out-of-range text gives
 * defaultValue instead.
 */
namespace ConvertInt
{
    /// <summary>
    /// 字符串转整数
    /// </summary>
    public static class ConvertToInt
    {
        /// <summary>
        /// 转换失败时返回默认值
        /// </summary>
        public static int GetInt(this string value, int defaultValue)
        {
            int result;
            return int.TryParse((value ?? "").Trim(), out result) ? result : defaultValue;
        }
    }
}
