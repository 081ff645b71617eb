/*
 * Carries the settings for one export: the source DataTable, the titles, sheet and save names, the
 * delimited title, value, width and type key strings, and the print and protection options.
 */
namespace Us.Standard.BrateBex
{
public class UsKExcelSet
{
public System.Data.DataTable dt;
public string sTitle;
public string sTitleSub;
public string sSheet;
public string sShowName;
public string sSavePath;
public string sExcelTitleKey;//列标题
public string sExcelValueKey;//列值
public string sExcelWidthKey;//列宽度
public string sExcelTypeKey;//列格式

public string sFootInfo;
public bool AutoID { get; set; }
public bool bExcelColumnIsAllString = false;
public bool Landscape = false;//横版
public bool bIsPrintPage = false;//导出打印样式
public int iReapterRow = 0;//打印重复几行0不重复，1重复表头

public string sSheetJwNumber = "";//表格保护密码
public string sMustReplaceSkyTID = "";//临时大数据

/// <summary>
/// Text fields are set to empty and AutoID to false; dt, sSheet, sShowName and the key strings stay
/// null.
/// </summary>
public UsKExcelSet()
{
sTitle = "";
sTitleSub = "";

sFootInfo = "";

sSavePath = "";

AutoID = false;
}
}
}
