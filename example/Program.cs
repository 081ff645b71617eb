/*
 * Builds a small table, passes it to the library writer with a path and sheet name, then reads
 * that sheet back and prints it tab-separated, returning 1 on a nonzero read result.
 */
using System;
using System.Data;
using System.IO;
using Us.Standard.BrateBex;

// 导出一个小表格，再读回并打印
// Export a small DataTable, read the file back and print it
string path = Path.GetFullPath(args.Length > 0 ? args[0] : "out.xlsx");

DataTable dt = new DataTable();
dt.Columns.Add("name", typeof(string));
dt.Columns.Add("qty", typeof(int));
dt.Columns.Add("price", typeof(double));
dt.Rows.Add("Apple", 3, 2.5);
dt.Rows.Add("Pear", 12, 0.75);

// The title and value keys each list three comma-separated entries, in the same order as the
// table's columns.
UsKExcelSet set = new UsKExcelSet()
{
    dt = dt,
    sSheet = "Sheet1",
    sSavePath = path,
    sExcelTitleKey = "Name,Qty,Price",
    sExcelValueKey = "name,qty,price",
    AutoID = true,
};
KAPIResult write = new UsKExcelWrite().UsDataTableToExcel_In(ref set);
Console.WriteLine("write: " + write.result + " " + write.msg);

// The write result is only printed, so the read still runs after a failed write.
KAPIResult read = UsKExcelRead.UsReadExcelToDataTable(path, "Sheet1", true, true);
if (read.result != 0)
{
    Console.WriteLine("read: " + read.result + " " + read.msg);
    return 1;
}

DataTable table = (DataTable)read.data;
foreach (DataColumn column in table.Columns)
{
    Console.Write(column.ColumnName + "\t");
}
Console.WriteLine();
foreach (DataRow row in table.Rows)
{
    Console.WriteLine(string.Join("\t", row.ItemArray));
}
return 0;
