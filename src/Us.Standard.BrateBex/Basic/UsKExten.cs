/*
 * Turns strings and cell values into int, double, DateTime or string without throwing, and returns
 * a default when the input can't be read.
 */
using System;
using System.Globalization;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 类型转换
    /// Type conversion
    /// </summary>
    public class UsKExten
    {
        public static int Ext_ToInt(string str)
        {
            // On failure value stays 0, so "abc", "1,000" and out-of-range input all give 0.
            int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
            return value;
        }

        public static double Ext_ToDouble(string str)
        {
            double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out double value);
            return value;
        }

        public static DateTime Ext_ToDateTime(string str)
        {
            // Unlike the number parsers, this uses the current culture; unreadable text gives
            // DateTime.MinValue.
            DateTime.TryParse(str, out DateTime value);
            return value;
        }

        /// <summary>
        /// null 或 DBNull 为空字符串
        /// "" for null or DBNull
        /// </summary>
        public static string Ext_IsDBNull(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return "";
            }

            return obj.ToString();
        }
    }
}
