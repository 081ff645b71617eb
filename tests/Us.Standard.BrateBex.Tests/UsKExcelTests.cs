/*
 * xUnit tests drive Excel export and import end to end: a workbook is written with UsKExcelWrite
 * or NPOI, then reopened with UsKExcelRead or NPOI to check headers, values, cell types, widths,
 * layout and print setup. Other tests pin the JSON style parser, the path helpers, the column-type
 * and key-list rules, and failures that come back as KAPIResult with result -1.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Us.Standard.BrateBex;
using Xunit;

public class UsKExcelTests
{
    /// <summary>
    /// xUnit creates a new class instance per test, so each test gets its own temp folder and file
    /// names like goods.xlsx can't collide.
    /// </summary>
    private readonly string dir = Directory.CreateTempSubdirectory("bratebex").FullName;

    /// <summary>
    /// The two rows cover the string, int, double and DateTime paths; the second date has no time
    /// part, so it should read back as midnight.
    /// </summary>
    private static DataTable Goods()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("name", typeof(string));
        dt.Columns.Add("qty", typeof(int));
        dt.Columns.Add("price", typeof(double));
        dt.Columns.Add("day", typeof(DateTime));
        dt.Rows.Add("苹果", 3, 2.5, new DateTime(2026, 12, 11, 9, 30, 15));
        dt.Rows.Add("梨", 12, 0.75, new DateTime(2026, 1, 2));
        return dt;
    }

    /// <summary>
    /// The title, value and width keys are comma lists matched by position, so 名称 heads name at
    /// width 20; AutoID adds a numbering column in front, giving five columns.
    /// </summary>
    private static UsKExcelSet Set(string path) => new UsKExcelSet()
    {
        dt = Goods(),
        sSheet = "Data",
        sSavePath = path,
        sExcelTitleKey = "名称,数量,单价,日期",
        sExcelValueKey = "name,qty,price,day",
        sExcelWidthKey = "20,8,8,20",
        AutoID = true,
    };

    [Fact]
    public void ExportThenReadBack()
    {
        string path = Path.Combine(dir, "goods.xlsx");
        UsKExcelSet set = Set(path);
        KAPIResult write = new UsKExcelWrite().UsDataTableToExcel_In(ref set);
        Assert.Equal(0, write.result);
        Assert.Equal(path, write.msg);

        DataTable table = UsKExcelRead.UsReadExcelToDataTableV2(path, "Data", true, true);
        Assert.Equal(new[] { "序号", "名称", "数量", "单价", "日期" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        // Every cell comes back as text: the double as "2.5", the date as yyyy-MM-dd HH:mm:ss, and
        // AutoID counting from 1.
        Assert.Equal(new object[] { "1", "苹果", "3", "2.5", "2026-12-11 09:30:15" }, table.Rows[0].ItemArray);
        Assert.Equal(new object[] { "2", "梨", "12", "0.75", "2026-01-02 00:00:00" }, table.Rows[1].ItemArray);

        using XSSFWorkbook book = new XSSFWorkbook(path);
        ISheet sheet = book.GetSheet("Data");
        // Though read back as strings, the AutoID, qty and price cells must be stored as numbers
        // in the sheet.
        Assert.Equal(CellType.Numeric, sheet.GetRow(1).GetCell(0).CellType);
        Assert.Equal(CellType.Numeric, sheet.GetRow(1).GetCell(2).CellType);
        Assert.Equal(CellType.Numeric, sheet.GetRow(1).GetCell(3).CellType);
        // Widths are in 1/256 of a character: the AutoID column gets 6, the first data column its
        // key value 20.
        Assert.Equal(6 * 256, sheet.GetColumnWidth(0));
        Assert.Equal(20 * 256, sheet.GetColumnWidth(1));
        Assert.Equal((short)9, sheet.PrintSetup.PaperSize);
    }

    [Fact]
    public void ExportToGeneratedPathWithTitleAndFoot()
    {
        UsKExcelSet set = Set("");
        set.sTitle = "商品";
        set.sTitleSub = "十二月";
        set.sFootInfo = "合计";
        set.sExcelWidthKey = null;
        set.Landscape = true;
        KAPIResult write = new UsKExcelWrite().UsDataTableToExcel_In(ref set);
        Assert.Equal(0, write.result);
        // An empty save path makes the writer build one and return it through ref: ~/tmp/, an
        // 8-digit yyyyMMdd folder, then 导出表格_ and a 17-digit yyyyMMddHHmmssfff stamp
        // (4+2+2+2+2+2+3).
        Assert.Matches(@"^~/tmp/\d{8}/导出表格_\d{17}\.xlsx$", set.sSavePath);

        using XSSFWorkbook book = new XSSFWorkbook(UsKMapPath.UsPath(set.sSavePath));
        ISheet sheet = book.GetSheet("Data");
        // With title and subtitle the header moves to row 2, the two data rows take rows 3 and 4,
        // and the footer lands on row 2 + 1 + 2 = 5.
        Assert.Equal("商品", sheet.GetRow(0).GetCell(0).StringCellValue);
        Assert.Equal("十二月", sheet.GetRow(1).GetCell(0).StringCellValue);
        Assert.Equal("序号", sheet.GetRow(2).GetCell(0).StringCellValue);
        Assert.Equal("合计", sheet.GetRow(5).GetCell(0).StringCellValue);
        Assert.Equal(3, sheet.NumMergedRegions);
        Assert.True(sheet.PrintSetup.Landscape);
        Assert.Equal(20 * 256, sheet.GetColumnWidth(4));
    }

    [Fact]
    public void ExportIntoTemplateThenReadDataSet()
    {
        string path = Path.Combine(dir, "report.xlsx");
        using (XSSFWorkbook template = new XSSFWorkbook())
        {
            // The template's Data sheet holds a note on row 9, and two more sheets follow, one of
            // them empty.
            template.CreateSheet("Data").CreateRow(9).CreateCell(0).SetCellValue("note");
            IRow row = template.CreateSheet("Info").CreateRow(0);
            row.CreateCell(0).SetCellValue("key");
            row.CreateCell(2).SetCellValue("value");
            template.CreateSheet("Empty");
            using FileStream fs = File.Create(path + "[e].xlsx");
            template.Write(fs, false);
        }

        UsKExcelSet set = Set(path);
        set.sExcelWidthKey = null;
        Assert.Equal(0, new UsKExcelWrite().UsDataTableToExcel_In(ref set).result);

        DataSet ds = UsKExcelRead.UsReadExcelToDataSetV2(path, "Data", true, true);
        Assert.Equal(new[] { "Data", "Info", "Empty" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
        Assert.Equal("苹果", ds.Tables["Data"].Rows[0]["名称"]);
        // A blank header cell is named Column plus its 0-based index, here Column1.
        Assert.Equal(new[] { "key", "Column1", "value" }, ds.Tables["Info"].Columns.Cast<DataColumn>().Select(c => c.ColumnName));

        set = Set(path);
        set.sSheet = "New";
        Assert.Equal(0, new UsKExcelWrite().UsDataTableToExcel_In(ref set).result);
        Assert.Equal("苹果", UsKExcelRead.UsReadExcelToDataTableV2(path, "New", true, true).Rows[0]["名称"]);
    }

    [Fact]
    public void ReadXlsFile()
    {
        string path = Path.Combine(dir, "old.xls");
        using (HSSFWorkbook book = new HSSFWorkbook())
        {
            // Sheet A's header has a gap at index 1, repeats id at 3 and stops before index 4,
            // where row 1 still has data.
            IRow head = book.CreateSheet("A").CreateRow(0);
            head.CreateCell(0).SetCellValue("id");
            head.CreateCell(2).SetCellValue("name");
            head.CreateCell(3).SetCellValue("id");
            IRow row = book.GetSheet("A").CreateRow(1);
            row.CreateCell(0).SetCellValue(7);
            row.CreateCell(2).SetCellValue("x");
            row.CreateCell(4).SetCellValue("y");
            book.CreateSheet("B").CreateRow(0).CreateCell(0).SetCellValue("only");
            book.CreateSheet("C");
            using FileStream fs = File.Create(path);
            book.Write(fs);
        }

        KAPIResult one = UsKExcelRead.UsReadExcelToDataTable(path, "A", false, true);
        Assert.Equal(0, one.result);
        DataTable table = (DataTable)one.data;
        // The repeated id and the header-less column 4 both get Column plus index, so names stay
        // unique and trailing data is kept.
        Assert.Equal(new[] { "id", "Column1", "name", "Column3", "Column4" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(new object[] { "7", "", "x", "", "y" }, table.Rows[0].ItemArray);
        Assert.Equal(0, UsKExcelRead.UsReadExcelToDataTable(path, "C", true, true).result);

        DataSet ds = UsKExcelRead.UsReadExcelToDataSetV2(path, "A", true, true);
        Assert.Equal(new[] { "A", "B", "C" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
        // Here the same missing cell is DBNull, while the single-table read above gave an empty
        // string.
        Assert.Equal(DBNull.Value, ds.Tables["A"].Rows[0][1]);
        Assert.Equal("y", ds.Tables["A"].Rows[0]["Column4"]);
    }

    [Fact]
    public void StylesFromJson()
    {
        IWorkbook book = new XSSFWorkbook();
        UsKExtExcelPrintStyle entity = new UsKExtExcelPrintStyle()
        {
            sCellStyleTitle = "{\"fontname\":\"黑体\",\"fontsize\":18,\"cellheight\":700,\"isbold\":\"true\",\"isborder\":\"false\",\"halignment\":2}",
            sCellStyleTitleChild = "{\"fontname\":\"仿宋\",\"fontsize\":12,\"cellheight\":400,\"halignment\":1}",
            sCellStyleRowTitle = "{\"fontname\":\"仿宋\",\"fontsize\":11,\"cellheight\":400,\"isborder\":\"true\",\"halignment\":3}",
            sCellStyleRowLine = "{\"fontname\":\"仿宋\",\"fontsize\":11,\"cellheight\":400,\"isborder\":\"true\",\"halignment\":2}",
            sCellStyleFoot = "{\"fontname\":\"仿宋\",\"fontsize\":10,\"cellheight\":500,\"halignment\":1}",
        };
        // The JSON gives isbold and isborder as text and halignment as a number; the asserts pin 1
        // to Left, 2 to Center, 3 to Right, and cellheight to row height.
        new UsKExcelStyle().ExtExcelPrintStyle(ref book, out var title, out var child, out var rowTitle, out var rowLine, out var foot, entity);

        Assert.Equal((short)700, title.Height);
        Assert.True(title.CellStyle.GetFont(book).IsBold);
        Assert.Equal(18, title.CellStyle.GetFont(book).FontHeightInPoints);
        Assert.Equal("黑体", title.CellStyle.GetFont(book).FontName);
        Assert.Equal(BorderStyle.None, title.CellStyle.BorderTop);
        Assert.Equal(HorizontalAlignment.Left, child.CellStyle.Alignment);
        Assert.Equal(HorizontalAlignment.Right, rowTitle.CellStyle.Alignment);
        Assert.Equal(BorderStyle.Thin, rowTitle.CellStyle.BorderTop);
        Assert.Equal(HorizontalAlignment.Center, rowLine.CellStyle.Alignment);
        Assert.Equal((short)500, foot.Height);
    }

    [Fact]
    public void CleanDatedExportPath()
    {
        // FileReplaceError removes /, \, :, * and .. outright rather than replacing them.
        Assert.Equal("abcdef", UsKExcelPath.FileReplaceError("a/b\\c:d*e..f"));
        Assert.Matches(@"^~/tmp/\d{8}/ab_\d{17}\.xlsx$", UsKExcelPath.UsKGetExcelPath("a/b"));
    }

    [Fact]
    public void ErrorsComeBackAsResults()
    {
        string missing = Path.Combine(dir, "none.xlsx");
        KAPIResult read = UsKExcelRead.UsReadExcelToDataTable(missing, "Data", true, true);
        Assert.Equal(-1, read.result);
        Assert.Equal("文件不存在：" + missing, read.msg);
        Assert.Equal(-1, UsKExcelRead.UsReadExcelToDataSet(missing, "Data", true, true).result);
        Assert.Empty(UsKExcelRead.UsReadExcelToDataTableV2(missing, "Data", true, true).Columns);

        UsKExcelSet set = Set(Path.Combine(dir, "bad.xlsx"));
        // A null title key makes the writer fail; the exception comes back in data with result -1,
        // and a line naming UsKExcelWrite.ExtExcel_Out goes to the day's log.
        set.sExcelTitleKey = null;
        KAPIResult write = new UsKExcelWrite().UsDataTableToExcel_In(ref set);
        Assert.Equal(-1, write.result);
        Assert.IsType<NullReferenceException>(write.data);
        string log = UsKMapPath.UsPath("~/log/" + DateTime.Now.ToString("yyyyMMdd") + ".log");
        Assert.Contains("UsKExcelWrite.ExtExcel_Out", File.ReadAllText(log));
    }

    [Theory]
    [InlineData("123", "int")]
    [InlineData("12345678", "string")]
    [InlineData("2.5", "double")]
    [InlineData("1.5 2 3", "string")]
    [InlineData("12a", "string")]
    [InlineData("", "string")]
    public void ColumnTypeRules(string value, string type)
    {
        // Three digits count as int but eight stay string, a decimal is double, and spaces or
        // letters make it string.
        Assert.Equal(type, UsKExcelTools.RenleLixColumnType(value));
    }

    [Fact]
    public void KeyListRules()
    {
        // An empty value key means no columns, so neither title nor data is reported.
        UsKExcelTitleRowData none = UsKExcelAutoColumn.UsGetExcelKeyList("名称", "", "10");
        Assert.False(none.havetitle);
        Assert.False(none.havedata);

        UsKExcelTitleRowData keys = UsKExcelAutoColumn.UsGetExcelKeyList("名称", "name,qty", "10");
        Assert.True(keys.havetitle);
        // Keys beyond the title list get 列 plus their 1-based position; beyond the width list they
        // get 3072 (12 × 256), while the given 10 becomes 2560.
        Assert.Equal(new[] { "名称", "列2" }, keys.datakey.Select(k => k.cn));
        Assert.Equal(new[] { 10 * 256, 3072 }, keys.datakey.Select(k => k.w));
    }
}
