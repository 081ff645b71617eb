using System.Collections.Generic;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 导出表格 - 表头处理
    /// Export tables - head of the table
    /// </summary>
    public class UsKExcelTitleRowData
    {
        /// <summary>
        /// 是否导出表头标题
        /// Whether to export the table header title
        /// </summary>
        public bool havetitle { get; set; } = false;
        /// <summary>
        /// 是否导出数据行
        /// Whether to export the data rows
        /// </summary>
        public bool havedata { get; set; } = true;
        /// <summary>
        /// 表头标题列表样式
        /// List styles for table header titles
        /// </summary>
        public List<UsKExcelTempSet> datakey { get; set; } = new List<UsKExcelTempSet>();
    }
}
