/*
 * Reads an Excel workbook with NPOI, choosing HSSF or XSSF by file extension, into ADO.NET data:
 * one named sheet as a DataTable or every sheet as a DataSet. Public entry points can map the path
 * and then call a private reader that returns a KAPIResult. Its result is 0 with the data, -1 when
 * the file is missing, or -2 with the logged exception. The V2 variants unwrap that result. The
 * first row of a sheet gives column names and later rows give string values.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Data;
using System.IO;
namespace Us.Standard.BrateBex
{
public class UsKExcelRead
{
private static string sModuleName = K_I18N_StandardTools.I18N().standard.ExcelReadModule;

public static KAPIResult UsReadExcelToDataTable(string _filepath, string _sheetname = "Sheet1",
            bool isnull = true, bool isphysics = false)
{
// Unless isphysics is true, the given path is first passed through UsKMapPath.UsPath.
if (!isphysics)
{
_filepath = UsKMapPath.UsPath(_filepath);
}

KAPIResult S = Excel_UsReadExcelToDataTable(_filepath, _sheetname, isnull);

return S;
}

public static DataTable UsReadExcelToDataTableV2(string _filepath, string _sheetname = "Sheet1",
           bool isnull = true,bool isphysics=false)
{
KAPIResult S = UsReadExcelToDataTable(_filepath, _sheetname, isnull,isphysics);

System.Data.DataTable dt = new System.Data.DataTable();

// On any non-zero result dt stays a new empty table, so a missing file and a read error look the
// same to the caller.
if (S.result == 0)
{
dt = (System.Data.DataTable)S.data;
}

return dt;
}

/// <summary>
/// NPOI进行Excel操作
/// </summary>
static KAPIResult Excel_UsReadExcelToDataTable(string filePath, string sheetName = "Sheet1", bool isNull = true)
{
KAPIResult ret = new KAPIResult();

ret.result = 0;

//检查文件是否存在
if (!System.IO.File.Exists(filePath))
{
ret.result = -1;
ret.msg = SystemText.GetT(1999, 0)+filePath;

return ret;
}

IWorkbook workbook;
//检查文件格式
string ext = Path.GetExtension(filePath).ToLower();
// Only an extension equal to the SystemText value selects XSSF; any other extension, including
// none, is opened as HSSF.
bool isXls = true;
if (SystemText.GetT(51, 5) == ext)
{
isXls = false;
}

DataTable table = new DataTable();
try
{
using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
{
stream.Position = 0;
if (isXls)
{
workbook = new HSSFWorkbook(stream);
}
else
{
workbook = new XSSFWorkbook(stream);
}

// A sheet name not in the workbook makes GetSheet return null, so the next call throws and the
// catch returns -2.
ISheet sheet = workbook.GetSheet(sheetName);

var rows = sheet.GetRowEnumerator();
table.TableName = sheetName;

//表头
IRow row = rows.MoveNext() ? (IRow)rows.Current : null;
// Header cells become column names; an empty cell or a repeated name gets a generated name ending
// in its index, so headers A, A name the second column by index 1.
for (int i = 0; row != null && i < row.LastCellNum; i++)
{
if (row.GetCell(i) != null && !table.Columns.Contains(row.GetCell(i).ToString()))
{
table.Columns.Add(row.GetCell(i).ToString());
}
else
{
table.Columns.Add(SystemText.GetT(-219, 130) + i.ToString());

}

}
//添加表数据
while (rows.MoveNext())
{
row = (IRow)rows.Current;
DataRow data = table.NewRow();
// A row longer than the header adds generated columns one at a time, so data[i] always has a
// column to write to.
for (int i = 0; i < row.LastCellNum; i++)
{
ICell cell = row.GetCell(i);
if (i >= table.Columns.Count)
{
table.Columns.Add(SystemText.GetT(-219, 130) + i.ToString());
}
if (cell == null)
{
// Missing cells store null when isNull is true, otherwise a SystemText value.
data[i] = isNull ? null : SystemText.GetT(101, 0);
}
else
{

string stemp = "";
// Date-formatted numeric cells are converted from their date value instead of the raw number; all
// other cells use the cell's own ToString.
if (cell.CellType == CellType.Numeric && DateUtil.IsCellDateFormatted(cell))
{
stemp = cell.DateCellValue.ToString();
}
else
{
stemp = cell.ToString();
}

data[i] = stemp;

}

}

table.Rows.Add(data);

}
// data is set only after every row is read, so a failure partway leaves the exception in data and
// no partial table.
ret.data = table;
}
}
catch (Exception e)
{
ret.result = -2;
ret.msg = e.Message;
ret.data = e;

// The log key joins the module name with the name of the current method.
UsKFileLogTools.AddLog(sModuleName + System.Reflection.MethodBase.GetCurrentMethod().Name, e, LogType.Function);
}
return ret;
}

public static KAPIResult UsReadExcelToDataSet(string _filepath, string _sheetname = "Sheet1",
           bool isnull = true, bool isphysics = false)
{
if (!isphysics)
{
_filepath = UsKMapPath.UsPath(_filepath);
}

KAPIResult S = Excel_UsReadExcelToDataSet(_filepath, _sheetname, isnull);

return S;
}

public static DataSet UsReadExcelToDataSetV2(string _filepath, string _sheetname = "Sheet1",
           bool isnull = true,bool isphysics=false)
{
KAPIResult S = UsReadExcelToDataSet(_filepath, _sheetname, isnull,isphysics);

System.Data.DataSet dt = new System.Data.DataSet();

if (S.result == 0)
{
dt = (System.Data.DataSet)S.data;
}

return dt;
}

/// <summary>
/// NPOI进行Excel操作
/// </summary>
static KAPIResult Excel_UsReadExcelToDataSet(string filePath, string sheetName = "Sheet1", bool isNull = true)
{
KAPIResult ret = new KAPIResult();

ret.result = 0;

//检查文件是否存在
if (!System.IO.File.Exists(filePath))
{
ret.result = -1;
ret.msg = SystemText.GetT(1999, 0)+filePath;

return ret;
}

IWorkbook workbook;
//检查文件格式
string ext = Path.GetExtension(filePath).ToLower();
bool isXls = true;
if (SystemText.GetT(51, 5) == ext)
{
isXls = false;
}

DataSet dataSet = new DataSet();
try
{
using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
{
stream.Position = 0;
if (isXls)
{
workbook = new HSSFWorkbook(stream);
}
else
{
workbook = new XSSFWorkbook(stream);
}
// Here sheetName is not used: every sheet becomes one table named after its sheet, in workbook
// order.
int tablecount = workbook.NumberOfSheets;
for (int snum = 0; snum < tablecount; snum++)
{
ISheet sheet = workbook.GetSheetAt(snum);
var rows = sheet.GetRowEnumerator();
DataTable table = new DataTable();
table.TableName = workbook.GetSheetName(snum);
//表头
IRow row = rows.MoveNext() ? (IRow)rows.Current : null;
for (int i = 0; row != null && i < row.LastCellNum; i++)
{
if (row.GetCell(i) != null && !table.Columns.Contains(row.GetCell(i).ToString()))
{
table.Columns.Add(row.GetCell(i).ToString());
}
else
{
// Generated column names in this reader use a different SystemText prefix from the single-sheet
// reader.
table.Columns.Add(SystemText.GetT(810, 135) + i.ToString());

}

}
//添加表数据
while (rows.MoveNext())
{
row = (IRow)rows.Current;
DataRow data = table.NewRow();
for (int i = 0; i < row.LastCellNum; i++)
{
ICell cell = row.GetCell(i);
if (i >= table.Columns.Count)
{
table.Columns.Add(SystemText.GetT(810, 135) + i.ToString());
}
if (cell == null)
{
data[i] = isNull ? null : SystemText.GetT(101, 0);
}
else
{

string stemp = "";
if (cell.CellType == CellType.Numeric && DateUtil.IsCellDateFormatted(cell))
{
stemp = cell.DateCellValue.ToString();
}
else
{
stemp = cell.ToString();
}

data[i] = stemp;

}

}
table.Rows.Add(data);
}

dataSet.Tables.Add(table);
}
ret.data = dataSet;
}
}
catch (Exception e)
{
ret.result = -2;
ret.msg = e.Message;
ret.data = e;

UsKFileLogTools.AddLog(sModuleName + System.Reflection.MethodBase.GetCurrentMethod().Name, e, LogType.Function);
}
return ret;
}
}
}
