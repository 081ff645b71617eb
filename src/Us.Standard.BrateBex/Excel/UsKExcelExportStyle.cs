namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 匯出的 Excel 樣式規格
    /// </summary>
    public enum UsKExcelExportStyle
    {
        /// <summary>
        /// 最小樣式
        /// </summary>
        Min,

        /// <summary>
        /// 預設
        /// </summary>
        Default,

        /// <summary>
        /// 大型
        /// </summary>
        Big,
    }
}
