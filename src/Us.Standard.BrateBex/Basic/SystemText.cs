/*
 * Looks up fixed texts by a pair of integers; the table is built once in a static initializer and
 * afterwards only read through GetT.
 */
using System.Collections.Generic;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 系统文字表
    /// The project's text table
    /// </summary>
    public class SystemText
    {
        /// <summary>
        /// Keys must be unique: a repeated pair in this initializer throws while the type
        /// initializes, and then every GetT call fails. Different pairs may share the same text.
        /// </summary>
        private static readonly Dictionary<(int, int), string> texts = new Dictionary<(int, int), string>()
        {
            { (6, 6), "AutoID" },
            { (1, 97), "序号" },
            { (202, 72), "列" },
            { (120, 101), "," },
            { (104, 101), "," },
            { (116, 101), "," },
            { (-70, 15), "宋体" },
            { (254, 5), "~/tmp/" },
            { (85, 18), "yyyyMMdd" },
            { (103, 1), "/" },
            { (13628, 1), "_" },
            { (429, 4), ".xlsx" },
            { (51, 5), ".xlsx" },
            { (896, 2), ".." },
            { (424, 1), "/" },
            { (13627, 1), "\\" },
            { (4023, 1), ":" },
            { (78, 1), "*" },
            { (1999, 0), "文件不存在：" },
            { (101, 0), "" },
            { (-219, 130), "Column" },
            { (810, 135), "Column" },
            { (-171, 37), "未找到" },
            { (423, 6), "~/json/bak/" },
        };

        /// <summary>
        /// 取文字表中的文字
        /// Text stored under the pair of numbers
        /// </summary>
        public static string GetT(int group, int index)
        {
            // The indexer throws KeyNotFoundException for a pair not in the table; there is no
            // fallback text.
            return texts[(group, index)];
        }
    }
}
