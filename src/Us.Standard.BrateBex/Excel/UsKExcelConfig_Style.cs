/*
 * Plain export formatting settings; the constructor sets font size 11, row height 600, no border
 * or bold, and alignment code 2.
 */
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
namespace Us.Standard.BrateBex
{
/// <summary>
/// 导出模板格式
/// </summary>
public class UsKExcelConfig_Style
{
public string fontname { get; set; }

public short fontsize { get; set; }
public short Height { get; set; }

public bool isBorder { get; set; }

//是否加粗
public bool fontbold { get; set; }

public bool fontishcenter { get; set; }

public int halignment { get; set; }

public UsKExcelConfig_Style()
{
fontsize = 11;
fontname = SystemText.GetT(-70, 15);
Height = 600;
isBorder = false;

fontbold = false;
halignment = 2;

}
}
}
