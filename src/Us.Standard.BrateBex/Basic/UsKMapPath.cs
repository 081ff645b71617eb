using System;
using System.IO;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 路径映射
    /// Path mapping
    /// </summary>
    public class UsKMapPath
    {
        /// <summary>
        /// 把相对路径（~/ 或相对）映射到程序目录，绝对路径不变
        /// Map a relative path (~/ or relative) onto the application's folder; a rooted path stays as it is
        /// </summary>
        public static string UsPath(string path)
        {
            // "~/tmp/a" and "tmp/a" both map to <base>/tmp/a. "~" alone maps to the base folder.
            if (path.StartsWith("~"))
            {
                path = path.Substring(1).TrimStart('/', '\\');
            }

            if (Path.IsPathRooted(path))
            {
                return path;
            }

            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }
}
