/*
 * Builds the column descriptors for an export from delimited strings of value keys, captions and
 * widths, and can put a reserved auto column in front. UsGetExcelKeyList splits the strings and
 * pairs their entries by position. AddAutoKey inserts the extra column at index 0, and IsAutoKey
 * recognises it by comparing a key with sautokey.
 */
using System;
using System.Collections.Generic;

namespace Us.Standard.BrateBex
{
public class UsKExcelAutoColumn
{
/// <summary>
/// Reserved key of the auto column, compared with == so the match is exact and case-sensitive.
/// </summary>
public static string sautokey = SystemText.GetT(6, 6);

public static bool IsAutoKey(string skey)
{
bool s= false;

if (skey == sautokey)
{
s=true;
}

return s;
}

/// <summary>
///Add Key in list index=0
/// </summary>
public static void AddAutoKey(ref UsKExcelTitleRowData rowData)
{
UsKExcelTempSet temps = new UsKExcelTempSet();
temps.en =sautokey;
temps.cn = SystemText.GetT(1,97);
temps.sd = 0;
temps.w = 6 * 256;

// Index 0 makes the auto column the first entry; its width of 6 * 256 is 1536 units.
rowData.datakey.Insert(0, temps);
}

public static UsKExcelTitleRowData UsGetExcelKeyList(string sExcelTitleKey, string sExcelValueKey, string sExcelWidthKey)
{
UsKExcelTitleRowData S=new UsKExcelTitleRowData();

if (string.IsNullOrEmpty(sExcelValueKey))
{
S.havetitle = false;
}
else
{
S.havetitle = true;
}

// With no value key the method returns before datakey is assigned, so both flags are false.
if (string.IsNullOrEmpty(sExcelValueKey))
{
S.havetitle = false;
S.havedata = false;
return S;
}

if (string.IsNullOrEmpty(sExcelTitleKey))
    {
        sExcelTitleKey = "";
    }

    if (string.IsNullOrEmpty(sExcelValueKey))
    {
        sExcelValueKey = "";
    }

    if (string.IsNullOrEmpty(sExcelWidthKey))
    {
        sExcelWidthKey = "";
    }


  string[] atit = sExcelTitleKey.Split(SystemText.GetT(120, 101).ToCharArray());
    string[] aval = sExcelValueKey.Split(SystemText.GetT(104, 101).ToCharArray());
    string[] awid = sExcelWidthKey.Split(SystemText.GetT(116, 101).ToCharArray());

    List<UsKExcelTempSet> templist = new List<UsKExcelTempSet>();
    // The value list sets the column count: with values a,b,c and titles x,y, the third column
    // gets a generated caption ending in 3.
    for (int i = 0; i < aval.Length; i++)
    {
        UsKExcelTempSet temps = new UsKExcelTempSet();
        temps.en = aval[i];

        if (atit.Length > i)
        {
            temps.cn = atit[i];
        }
        else
        {
            temps.cn = SystemText.GetT(202, 72) + (i + 1).ToString();
        }

        if (awid.Length > i)
        {
            // Widths are kept in 1/256-character units, so a parsed width of 10 becomes 2560, and
            // a missing width defaults to 3072.
            temps.w = UsKExten.Ext_ToInt(awid[i]) * 256;
        }
        else
        {
            temps.w = 12 * 256;
        }

        templist.Add(temps);
    }

    S.datakey = templist;

return S;
}

}
}
