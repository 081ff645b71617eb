/*
 * Writes the DataTable held by a UsKExcelSet to an .xlsx file with NPOI and reports the outcome in
 * a KAPIResult. UsDataTableToExcel_In fills in a missing sheet name, save path and display name,
 * makes sure the target directory exists, and hands off to ExtExcel_Out. ExtExcel_Out either loads
 * an existing file named after the save path plus "[e]" or starts a new workbook, then builds the
 * default styles. It appends rows top to bottom in a fixed order: title, subtitle, column headers,
 * data rows, footer. Exceptions are caught, logged and returned with result -1.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.XWPF.UserModel;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Us.Standard.BrateBex.UsFile;

using Us.Standard.BrateBex.Basic;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 导出Excel单元
    /// Export Excel unit
    /// </summary>
    public class UsKExcelWrite
    {
        /// <summary>
        /// Read once for the type from the localisation tables and used as the prefix of this
        /// class's log entries.
        /// </summary>
        private static string sModuleName = K_I18N_StandardTools.I18N().standard.ExcelWriteModule;
        /// <summary>
        /// DataTabled导出成Excel
        /// DataTabled is exported as Excel
        /// </summary>
        /// <param name="uExcel"></param>
        /// <param name="style"></param>
        public KAPIResult UsDataTableToExcel_In(ref UsKExcelSet uExcel, UsKExcelExportStyle style = UsKExcelExportStyle.Default)
        {
            //设置sheet名字为时间
            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                // A missing sheet name becomes today's date as year-month-day.
                uExcel.sSheet = DateTime.Now.ToString("yyyy-MM-dd");
            }

            string filepath = uExcel.sSavePath;
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                filepath = UsKExcelPath.UsKGetExcelPath("导出表格");
                uExcel.sSavePath = filepath;
            }

            // The mapped path is used for the directory check and the file write, while
            // uExcel.sSavePath keeps the value before mapping; that unmapped value is what
            // result.msg reports.
            filepath = UsKMapPath.UsPath(filepath);
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = UsKExcelPath.UsKGetExcelPath("表格文件");
            }

            //创建存放路径
            UsKDirTools.UsKDirCheck_FilePath(filepath, true);

            // uExcel is passed by ref with its defaults already written back, so the caller sees
            // the filled-in names.
            KAPIResult result = ExtExcel_Out(ref uExcel, filepath, style);

            return result;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="uExcel"></param>
        /// <param name="sSavePath"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        private KAPIResult ExtExcel_Out(ref UsKExcelSet uExcel, string sSavePath, UsKExcelExportStyle style = UsKExcelExportStyle.Default)
        {
            var result = new KAPIResult();
            result.result = 0;
            try
            {
                //获取数据集
                System.Data.DataTable dtSource = uExcel.dt;
                // iStartRow starts at -1 and each section increments it before creating its row.
                // The first row written is therefore 0, and a section with no content leaves no
                // gap.
                int iStartRow = -1;
                IWorkbook XSSFWorkbook;
                ISheet sheet1;
                bool isEditor = false;
                //判断是否存在Excel表
                string extPath = UsKMapPath.UsPath(sSavePath + "[e]" + UsKExcelPath.ExcelExt);
                // When this file exists, it is loaded and its named sheet is reused or added.
                // isEditor then skips UsSetPagePrint, so the sheet gets no margins or repeating
                // rows from uExcel, only the orientation set next.
                if (File.Exists(extPath))
                {
                    FileStream fileStream = new FileStream(extPath, FileMode.Open, FileAccess.ReadWrite);
                    XSSFWorkbook = new XSSFWorkbook(fileStream, false);
                    sheet1 = XSSFWorkbook.GetSheet(uExcel.sSheet) ?? XSSFWorkbook.CreateSheet(uExcel.sSheet);
                    isEditor = true;
                }
                else
                {
                    XSSFWorkbook = new XSSFWorkbook();
                    sheet1 = XSSFWorkbook.CreateSheet(uExcel.sSheet);
                }
                //颜色栈
                var styleData = UsKExcelStyle.UsKGetDefaultStyle(ref XSSFWorkbook, style);
                sheet1.PrintSetup.Landscape = uExcel.Landscape;
                if (!isEditor)
                {
                    UsKExcelTools.UsSetPagePrint(ref sheet1, uExcel);
                }

                // The count of comma-separated title keys sets how many columns the title,
                // subtitle and footer merge across. Example: "Name,Age,City" gives 3 and merges
                // columns 0 to 2.
                int iTitleKeyCount = uExcel.sExcelTitleKey.Split(",".ToCharArray()).Length;
                if (!string.IsNullOrEmpty(uExcel.sTitle))
                {
                    iStartRow++;
                    sheet1.CreateRow(iStartRow);
                    sheet1.GetRow(iStartRow).Height = styleData.CellStyleTitle.Height;
                    sheet1.GetRow(iStartRow).CreateCell(0).SetCellValue(uExcel.sTitle);
                    sheet1.GetRow(iStartRow).GetCell(0).CellStyle = styleData.CellStyleTitle.CellStyle;
                    UsKExcelTools.RenleLixSetCellMerge(sheet1, iStartRow, iStartRow, 0, iTitleKeyCount - 1);
                }

                if (!string.IsNullOrEmpty(uExcel.sTitleSub))
                {
                    iStartRow++;
                    sheet1.CreateRow(iStartRow);
                    sheet1.GetRow(iStartRow).Height = styleData.CellStyleTitleChild.Height;
                    sheet1.GetRow(iStartRow).CreateCell(0).SetCellValue(uExcel.sTitleSub);
                    sheet1.GetRow(iStartRow).GetCell(0).CellStyle = styleData.CellStyleTitleChild.CellStyle;
                    UsKExcelTools.RenleLixSetCellMerge(sheet1, iStartRow, iStartRow, 0, iTitleKeyCount - 1);
                }
                //获取数据表的键值列表
                UsKExcelTitleRowData excelModel = UsKExcelAutoColumn.UsGetExcelKeyList(uExcel.sExcelTitleKey, uExcel.sExcelValueKey, uExcel.sExcelWidthKey);
                // With AutoID, the key list gains an auto column whose cells get the 1-based row
                // number (i + 1) instead of table data.
                if (uExcel.AutoID)
                {
                    UsKExcelAutoColumn.AddAutoKey(ref excelModel);
                }

                //拼接标题栏
                if (excelModel.havetitle)
                {
                    iStartRow++;
                    sheet1.CreateRow(iStartRow);
                    sheet1.GetRow(iStartRow).Height = styleData.CellStyleRowTitle.Height;
                    // Header cells take each key's cn text and w width. The w value goes straight
                    // to SetColumnWidth, so it is in 1/256 of a character.
                    for (int i = 0; i < excelModel.datakey.Count; i++)
                    {
                        string columnCN = excelModel.datakey[i].cn;
                        sheet1.GetRow(iStartRow).CreateCell(i).SetCellValue(columnCN);
                        //设置列宽
                        sheet1.SetColumnWidth(i, excelModel.datakey[i].w);
                        //设置栏目的样式
                        sheet1.GetRow(iStartRow).GetCell(i).CellStyle = styleData.CellStyleRowTitle.CellStyle;
                    }
                }

                // iCols counts DataTable columns, not keys, and is used only for the auto width.
                var iCols = dtSource.Columns.Count;
                //拼接数据值
                if (excelModel.havedata)
                {
                    for (int i = 0; i < dtSource.Rows.Count; i++)
                    {
                        iStartRow++;
                        sheet1.CreateRow(iStartRow);
                        sheet1.GetRow(iStartRow).Height = styleData.CellStyleRowLine.Height;
                        for (int j = 0; j < excelModel.datakey.Count; j++)
                        {
                            string column = "";
                            string value = "";
                            column = excelModel.datakey[j].en;
                            if (UsKExcelAutoColumn.IsAutoKey(column))
                            {
                                value = (i + 1).ToString();
                            }
                            else
                            {
                                value = UsKExcelTools.UsSetDataTableValue(dtSource.Rows[i], column);
                            }
                            string type;
                            // bExcelColumnIsAllString forces text cells. Otherwise each value is
                            // classified on its own, so one column can mix numbers and text.
                            if (uExcel.bExcelColumnIsAllString == true)
                            {
                                type = "string";
                            }
                            else
                            {
                                type = UsKExcelTools.RenleLixColumnType(value);
                            }

                            UsKExcelTools.UsSetExcelCellValue(sheet1, iStartRow, j, type, value, styleData.CellStyleRowLine.CellStyle);
                        }
                    }
                }

                //拼接尾行数据
                if (!string.IsNullOrEmpty(uExcel.sFootInfo))
                {
                    iStartRow++;
                    sheet1.CreateRow(iStartRow);
                    sheet1.GetRow(iStartRow).Height = styleData.CellStyleFoot.Height;
                    sheet1.GetRow(iStartRow).CreateCell(0).SetCellValue(uExcel.sFootInfo);
                    sheet1.GetRow(iStartRow).GetCell(0).CellStyle = styleData.CellStyleFoot.CellStyle;
                    UsKExcelTools.RenleLixSetCellMerge(sheet1, iStartRow, iStartRow, 0, iTitleKeyCount - 1);
                }

                // Auto width runs only when no widths were given, and it runs after all rows exist
                // so it can measure them. It covers columns 0 through iCols.
                if (string.IsNullOrEmpty(uExcel.sExcelWidthKey))
                {
                    UsKExcelTools.UsAutoWidth(sheet1, iCols);
                }

                // File.Create creates or overwrites the file at the mapped path passed in. A
                // workbook loaded from the "[e]" file is saved here, not back to that file.
                sheet1.ForceFormulaRecalculation = true;
                //写入EXCEL
                FileStream fs = File.Create(sSavePath);
                XSSFWorkbook.Write(fs, false);
                fs.Close();
                result.result = 0;
                result.msg = uExcel.sSavePath;
            }
            catch (Exception ex)
            {
                // On any exception, including file access errors, the result carries -1, the
                // message and the exception itself. The error is logged under the module name plus
                // this method's name.
                result.result = -1;
                result.msg = ex.Message;
                result.data = ex;
                UsKFileLogTools.AddLog(sModuleName + MethodBase.GetCurrentMethod().Name, ex, LogType.Error, "");
            }
            return result;
        }
    }
}
