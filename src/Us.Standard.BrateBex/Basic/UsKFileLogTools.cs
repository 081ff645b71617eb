using System;
using System.IO;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 日志类型
    /// Log type
    /// </summary>
    public enum LogType
    {
        Error,
        Function,
    }

    /// <summary>
    /// 文件日志
    /// File log
    /// </summary>
    public class UsKFileLogTools
    {
        /// <summary>
        /// 追加一行日志到当天的日志文件
        /// Append one line to the log file of the day
        /// </summary>
        public static void AddLog(string module, Exception ex, LogType type, string remark = "")
        {
            // One file per local day under ~/log, e.g. 20261211.log. The folder is created on
            // first use.
            DateTime now = UsKDateTools.Now();
            string filePath = UsKMapPath.UsPath("~/log/" + now.ToString("yyyyMMdd") + ".log");
            UsFile.UsKDirTools.UsKDirCheck_FilePath(filePath, true);
            // Tab-separated fields: time, type, module, message, remark. ex must not be null.
            File.AppendAllText(filePath, string.Join("\t", now.ToString("yyyy-MM-dd HH:mm:ss"),
                type, module, ex.Message, remark) + Environment.NewLine);
        }
    }
}
