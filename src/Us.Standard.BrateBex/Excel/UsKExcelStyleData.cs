namespace Us.Standard.BrateBex
{
/// <summary>
/// excel导出“类”格式  
/// </summary>
public class UsKExcelStyleData
{
/// <summary>
/// 報表標題
/// </summary>
public UsKExcelConfig_OneStyle CellStyleTitle { get; set; }

/// <summary>
/// 報表副標題
/// </summary>
public UsKExcelConfig_OneStyle CellStyleTitleChild { get; set; }
/// <summary>
/// 表格列标题格式
/// </summary>
public UsKExcelConfig_OneStyle CellStyleRowTitle { get; set; }
/// <summary>
/// 表格数据
/// </summary>
public UsKExcelConfig_OneStyle CellStyleRowLine { get; set; }

/// <summary>
/// Excel底部
/// </summary>
public UsKExcelConfig_OneStyle CellStyleFoot { get; set; }

}
}
