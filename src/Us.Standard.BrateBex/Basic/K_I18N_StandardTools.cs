using Us.Standard.BrateBex.Basic;

namespace Us.Standard.BrateBex.Basic
{
    /// <summary>
    /// 标准模块文字
    /// Texts of the standard modules
    /// </summary>
    public class K_I18N_Standard
    {
        /// <summary>
        /// Module prefixes end with a dot, so the method name appended in log lines reads as
        /// "UsKExcelRead.&lt;method&gt;".
        /// </summary>
        public string ExcelReadModule { get; set; } = "UsKExcelRead.";
        public string ExcelWriteModule { get; set; } = "UsKExcelWrite.";
    }
}

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 多语言文字
    /// Texts by language
    /// </summary>
    public class K_I18N_StandardTools
    {
        public K_I18N_Standard standard { get; set; } = new K_I18N_Standard();

        /// <summary>
        /// Each call builds a fresh instance that holds the default texts.
        /// </summary>
        public static K_I18N_StandardTools I18N()
        {
            return new K_I18N_StandardTools();
        }
    }
}
