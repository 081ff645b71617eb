/*
 * Sheet-level helpers for writing an export: merging a cell range, sizing columns from their text,
 * classifying text as integer, decimal or plain text, setting the print layout, writing one typed
 * value into a cell, and reading a DataRow column as text. ExtExcel_Out reads each value with
 * UsSetDataTableValue, classifies it with RenleLixColumnType and writes it with
 * UsSetExcelCellValue. The other helpers act on the whole sheet before or after the rows are
 * written.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Data;
using System.Text;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 导出文件工具
    /// Export file tool
    /// </summary>
    public class UsKExcelTools
    {
        /// <summary>
        /// 合并单元格
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="rowstart"></param>
        /// <param name="rowend"></param>
        /// <param name="colstart"></param>
        /// <param name="colend"></param>
        public static void RenleLixSetCellMerge(ISheet sheet, int rowstart, int rowend, int colstart, int colend)
        {
            // Only the column bounds are put in order; the row bounds reach CellRangeAddress as
            // given. Example: columns 4 to 1 become 1 to 4.
            if (colstart > colend)
            {
                int temp = colend;
                colend = colstart;
                colstart = temp;
            }

            // A one-cell range would merge nothing, so it is skipped. In the writer this happens
            // when the title key list has a single column (0 to 0).
            if (rowstart == rowend && colstart == colend)
            {
                return;
            }

            CellRangeAddress region = new CellRangeAddress(rowstart, rowend, colstart, colend);
            sheet.AddMergedRegion(region);
        }
        /// <summary>
        /// Set the Excel columns to automatically adapt to the width of the table content
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="iWidth"></param>
        public static void UsAutoWidth(ISheet sheet, int iWidth)
        {
            for (int columnNum = 0; columnNum <= iWidth; columnNum++)
            {
                //(获取整个工作表的列宽,返回结果是字节)/256 = 长度
                int columnWidth = (int)(sheet.GetColumnWidth(columnNum) / 256d);
                // Row 0 is skipped, so text in the first row never widens a column. A missing row
                // or cell counts as empty text.
                for (int rowNum = 1; rowNum <= sheet.LastRowNum; rowNum++)
                {
                    IRow currentRow = sheet.GetRow(rowNum);
                    ICell currentCell = currentRow?.GetCell(columnNum);

                    string str = "";
                    if (currentCell != null)
                    {
                        str = currentCell.ToString();
                    }

                    // Width is measured in UTF-8 bytes, so a CJK character counts as three and an
                    // ASCII character as one. Example: four Chinese characters give 12 bytes and a
                    // wanted width of 13.
                    int length = Encoding.UTF8.GetBytes(str).Length;
                    if (columnWidth < length + 1)
                    {
                        columnWidth = length + 1;
                    }
                }

                // The result is clamped to 10..30 characters whatever the content; longer text
                // wraps inside the cell.
                if (columnWidth > 30)
                {
                    columnWidth = 30;
                }

                if (columnWidth < 10)
                {
                    columnWidth = 10;
                }
                // Widths are set in 1/256 of a character, the same unit GetColumnWidth was divided
                // by above.
                sheet.SetColumnWidth(columnNum, columnWidth * 256);
            }
        }
        /// <summary>
        /// 列数据类型识别
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RenleLixColumnType(string str)
        {
            string sType = "string";

            if (string.IsNullOrEmpty(str))
            {
                return sType;
            }

            bool bv = true;
            for (int i = 0; i < str.Length; i++)
            {
                // The lookup string also contains spaces, so a space passes this check as well as
                // 0-9. Any other character, such as '-' or '.', ends the integer test.
                if (!"0 1 2 3 4 5 6 7 8 9".IndexOf(str.Substring(i, 1)).Equals(-1))
                {

                }
                else
                {
                    bv = false;
                    break;
                }
            }
            if (bv)//如果表示是int
            {
                // A digit string of eight or more characters stays "string". Example: "1234567" is
                // int and "12345678" is string.
                if (str.Length >= 8)
                {
                    return sType;
                }
                return "int";
            }

            bv = true;
            for (int i = 0; i < str.Length; i++)
            {
                // This pass allows digits, '.' and spaces. It is reached only after the first pass
                // found a character other than a digit or space, so a passing value here holds a
                // '.'. Example: "3.14" is double.
                if (!" 1 2 3 4 5 6 7 8 9 . 0 ".IndexOf(str.Substring(i, 1)).Equals(-1))
                {

                }
                else
                {
                    bv = false;
                    break;
                }
            }

            if (bv)//如果表示是double
            {
                // Text that splits into more than two parts on spaces stays a string. Example:
                // "1.5 2" gives two parts and is double, while "1. 2 3" gives four and is string.
                if (str.Split(" ".ToCharArray()).Length > 2)
                {
                    return sType;
                }
                return "double";
            }

            return sType;
        }
        /// <summary>
        /// 设置所有的sheeet页默认居中
        /// </summary>
        /// <param name="workbook"></param>
        private static void UsSetAllSheetCenter(IWorkbook workbook = null)
        {
            if (workbook != null)
            {
                int iNumberOfSheets = workbook.NumberOfSheets;
                for (int i = 0; i < iNumberOfSheets; i++)
                {
                    ISheet sheet = workbook.GetSheetAt(i);
                    sheet.HorizontallyCenter = true;//水平居中
                }
            }
        }
        /// <summary>
        ///  设置打印
        /// Set to print
        /// </summary>
        /// <param name="sheet1"></param>
        /// <param name="uExcel"></param>
        public static void UsSetPagePrint(ref ISheet sheet1, UsKExcelSet uExcel)
        {
            sheet1.SetMargin(MarginType.LeftMargin, 0.2);
            sheet1.SetMargin(MarginType.RightMargin, 0.2);
            sheet1.SetMargin(MarginType.TopMargin, 0.4);
            sheet1.SetMargin(MarginType.BottomMargin, 0.4);
            // An iReapterRow of 0 means no rows repeat. Otherwise rows 0 through iReapterRow - 1
            // repeat on each printed page across all columns; for example, 2 repeats rows 0 and 1,
            // and a negative value is raised to row 0 alone.
            if (uExcel.iReapterRow != 0)
            {
                int totalRow = uExcel.iReapterRow - 1;
                if (totalRow < 0)
                {
                    totalRow = 0;
                }
                sheet1.RepeatingRows = new CellRangeAddress(0, totalRow, 0, int.MaxValue);
            }
            sheet1.PrintSetup.Copies = 3;
            sheet1.PrintSetup.Landscape = uExcel.Landscape;
            sheet1.PrintSetup.PaperSize = 9; //设置纸张大小
            sheet1.PrintSetup.LeftToRight = true;
            sheet1.FitToPage = false;
            //设置每页打印的页数 
            sheet1.PrintSetup.FitHeight = 1;
            //设置每页打印的页宽
            sheet1.PrintSetup.FitWidth = 1;
            //设置横向打印（页面方向）
            sheet1.PrintSetup.Landscape = uExcel.Landscape;
            //页面居中
            sheet1.HorizontallyCenter = true;
        }
        /// <summary>
        /// 更改Excel单元格内容
        /// Change the table export file
        /// </summary>
        /// <param name="sheet1"></param>
        /// <param name="row"></param>
        /// <param name="cell"></param>
        /// <param name="sType"></param>
        /// <param name="sValue"></param>
        /// <param name="CellStyle"></param>
        public static void UsSetExcelCellValue(ISheet sheet1, int row, int cell
                , string sType, string sValue, ICellStyle CellStyle)
        {

            // The row must already exist, because GetRow returns null for a row never created; the
            // writer creates each row before calling this.
            ICell iCell = sheet1.GetRow(row).GetCell(cell);

            if (iCell == null)
            {
                iCell = sheet1.GetRow(row).CreateCell(cell);
            }

            iCell.SetCellValue(sValue);
            iCell.CellStyle = CellStyle;
            // The last SetCellValue decides the stored type. "int" and "double" store a number
            // converted by UsKExten, and anything else stores the text.
            if (sType == "int")
            {
                iCell.SetCellValue(UsKExten.Ext_ToInt(sValue));
            }
            else if (sType == "double")
            {
                iCell.SetCellValue(UsKExten.Ext_ToDouble(sValue));
            }
            else
            {
                iCell.SetCellValue(sValue);
            }
        }
        /// <summary>
        /// DataTable的值转为Excel行或列的值
        /// The values in data table are converted into Excel rows or columns
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="column"></param>
        public static string UsSetDataTableValue(DataRow dr, string column)
        {
            string value = "";

            // A column name not in the table yields empty text instead of an exception, so keys
            // naming unknown columns produce blank cells.
            if (!dr.Table.Columns.Contains(column))
            {
                return value;
            }

            // DateTime columns are written as year-month-day with a 24-hour time. Every other type
            // goes through Ext_IsDBNull to text.
            Type type = dr.Table.Columns[column].DataType;
            if (type == typeof(DateTime))
            {
                value = UsKExten.Ext_ToDateTime(UsKExten.Ext_IsDBNull(dr[column])).ToString("yyyy-MM-dd HH:mm:ss");
                return value;
            }

            value = UsKExten.Ext_IsDBNull(dr[column]);
            return value;
        }
    }
}
