/*
 * Carries five style settings, each held as a string; nothing in this class parses, checks or
 * applies them.
 */
namespace Us.Standard.BrateBex
{
/// <summary>
///导出范本
/// </summary>
public class UsKExtExcelPrintStyle
{
public string sCellStyleTitle { get; set; }

public string sCellStyleTitleChild { get; set; }

public string sCellStyleFoot { get; set; }

public string sCellStyleRowTitle { get; set; }

public string sCellStyleRowLine { get; set; }

}
}
