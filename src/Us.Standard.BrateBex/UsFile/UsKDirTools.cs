using System.IO;

namespace Us.Standard.BrateBex.UsFile
{
    /// <summary>
    /// 目录工具
    /// Folder tool
    /// </summary>
    public class UsKDirTools
    {
        /// <summary>
        /// 文件所在目录是否存在，create 为 true 时创建
        /// Whether the folder of the file exists; creates it when create is true
        /// </summary>
        public static bool UsKDirCheck_FilePath(string filePath, bool create)
        {
            // Nested folders are created as needed. The return value reports whether the folder
            // exists after any creation.
            string dir = Path.GetDirectoryName(filePath);
            if (create && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            return Directory.Exists(dir);
        }
    }
}
