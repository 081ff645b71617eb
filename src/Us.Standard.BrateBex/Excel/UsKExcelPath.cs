/*
 * Holds path constants for Excel export and builds a temporary save path for a named file.
 * UsKGetExcelPath first cleans the name with FileReplaceError. It then joins the temp folder, a
 * formatted timestamp, the cleaned name, a date string and the extension.
 */
using System;

namespace Us.Standard.BrateBex
{
public class UsKExcelPath
{

public static string ExcelNoFindValue = SystemText.GetT(-171, 37);

public static string FileTmpSavePath = SystemText.GetT(254, 5);
public static string FileJsonBakPath = SystemText.GetT(423, 6);


public static string ExcelExt = SystemText.GetT(429, 4);


public static string FileReplaceError(string sPath)
{

    // A null or empty path is returned unchanged.
    if (!string.IsNullOrEmpty(sPath))
    {
        sPath = sPath.Replace(SystemText.GetT(896, 2), "").Replace(SystemText.GetT(424, 1), "").Replace(SystemText.GetT(13627, 1), "")
            .Replace(SystemText.GetT(4023, 1), "").Replace(SystemText.GetT(896, 2), "").Replace(SystemText.GetT(78, 1), "");
    }
return sPath;
}

public static string UsKGetExcelPath(string sName)
{
sName = FileReplaceError(sName);
string resultstr =FileTmpSavePath+ UsKDateTools.Now().ToString(SystemText.GetT(85, 18)) +  SystemText.GetT(103, 1) + sName +  SystemText.GetT(13628, 1)
    + UsKDateTools.UsExportStringDate() + ExcelExt;
return resultstr;
}
}
}
