using System;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 时间工具
    /// Date tool
    /// </summary>
    public class UsKDateTools
    {
        public static DateTime Now()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// 导出文件名的时间戳
        /// Time stamp for export file names
        /// </summary>
        public static string UsExportStringDate()
        {
            // Local time in 17 digits, down to the millisecond, e.g. 20261211093015123. Export
            // file names are matched on this length.
            return Now().ToString("yyyyMMddHHmmssfff");
        }
    }
}
