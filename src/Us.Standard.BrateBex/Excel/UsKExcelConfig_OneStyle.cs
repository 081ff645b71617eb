/*
 * Pairs one NPOI cell style with a row height that defaults to 600.
 */
using NPOI.SS.UserModel;

namespace Us.Standard.BrateBex
{
/// <summary>
/// 导出模板
/// </summary>
public class UsKExcelConfig_OneStyle
{
public ICellStyle CellStyle { get; set; }
public short Height { get; set; }

public UsKExcelConfig_OneStyle()
{
Height = 600;

}
}
}
