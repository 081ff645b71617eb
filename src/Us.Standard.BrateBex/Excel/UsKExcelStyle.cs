/*
 * Builds the NPOI cell styles used by the Excel export. Each style comes from ExtExcelSytleOne,
 * which turns a UsKExcelConfig_Style into a new workbook cell style and font, and pairs that style
 * with a row height. UsKGetDefaultStyle fills the five slots of a UsKExcelStyleData (title,
 * subtitle, column header, data line, footer) from fixed settings. ExtExcelPrintStyle fills the
 * same five roles from JSON strings held by a UsKExtExcelPrintStyle. Every style is created inside
 * the workbook passed in, so the returned styles belong to that workbook and only apply to its
 * cells.
 */
using NPOI.SS.UserModel;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 导出文件样式
    /// Export file style
    /// </summary>
    public class UsKExcelStyle
    {
        /// <summary>
        /// 获取Excel的默认样式
        /// Obtain the default style for Excel
        /// </summary>
        /// <param name="XSSFWorkbook"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static UsKExcelStyleData UsKGetDefaultStyle(ref IWorkbook XSSFWorkbook, UsKExcelExportStyle style)
        {
            // Each block below fills a UsKExcelStyleJson and maps it field by field to a
            // UsKExcelConfig_Style. The bold and border fields are strings, so only the exact text
            // "true" turns them on, and fontsize and cellheight are narrowed to short.
            UsKExcelStyleData Entity = new UsKExcelStyleData();
            // Title style: 16-point font with no bold and no border. It is centred because
            // halignment 2 is neither 1 nor 3. Its row height is 600, which NPOI reads in
            // twentieths of a point, so 30 points.
            UsKExcelStyleJson styleJson = new UsKExcelStyleJson()
            {
                cellheight = 600,
                fontname = "黑体",
                fontsize = 16,
                footcolor = "Black",
                isbold = "false",
                isborder = "false",
                halignment = 2
            };
            Entity.CellStyleTitle = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });

            // Subtitle style: 11-point font, left-aligned through halignment 1, with a row height
            // of 400 (20 points) and no border.
            styleJson = new UsKExcelStyleJson()
            {
                cellheight = 400,
                fontname = "仿宋",
                fontsize = 11,
                footcolor = "Black",
                isbold = "false",
                isborder = "false",
                halignment = 1
            };

            Entity.CellStyleTitleChild = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });

            // Column-header style: the only default style with bold on; it is bordered and
            // centred.
            styleJson = new UsKExcelStyleJson()
            {
                cellheight = 400,
                fontname = "仿宋",
                fontsize = 11,
                footcolor = "Black",
                isbold = "true",
                isborder = "true",
                halignment = 2
            };

            Entity.CellStyleRowTitle = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });

            // Data-line style: the same as the header but not bold, so header and body differ only
            // in weight.
            styleJson = new UsKExcelStyleJson()
            {
                cellheight = 400,
                fontname = "仿宋",
                fontsize = 11,
                footcolor = "Black",
                isbold = "false",
                isborder = "true",
                halignment = 2
            };

            Entity.CellStyleRowLine = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });

            // Footer style: left-aligned like the subtitle, but as tall as the title (600).
            styleJson = new UsKExcelStyleJson()
            {
                cellheight = 600,
                fontname = "仿宋",
                fontsize = 11,
                footcolor = "Black",
                isbold = "false",
                isborder = "false",
                halignment = 1
            };

            Entity.CellStyleFoot = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });

            // All five styles are already registered in the workbook; the caller sets each row's
            // height from their Height values.
            return Entity;
        }
        /// <summary>
        /// 根据配置获取Excel的打印样式
        /// Obtain the print style for Excel from the settings
        /// </summary>
        /// <param name="XSSFWorkbook"></param>
        /// <param name="entity"></param>
        public void ExtExcelPrintStyle(ref IWorkbook XSSFWorkbook, 
            out UsKExcelConfig_OneStyle CellStyleTitle,
            out UsKExcelConfig_OneStyle CellStyleTitleChild, 
            out UsKExcelConfig_OneStyle CellStyleRowTitle,
            out UsKExcelConfig_OneStyle CellStyleRowLine, 
            out UsKExcelConfig_OneStyle CellStyleFoot, 
            UsKExtExcelPrintStyle entity)
        {
            // Creates an extra borderless style in the workbook from fixed font settings; it is
            // not handed back through any out parameter.
            var CellStyleNoBorder = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = "幼圆",
                fontsize = 16,
                fontishcenter = false,
                isBorder = false
            });

            // Each setting string is deserialized and mapped the same way as in
            // UsKGetDefaultStyle. If a string yields null, the field reads below throw, so all
            // five strings on entity must hold a style object.
            var styleJson = UsKJSONTools.UsK_Deserialize<UsKExcelStyleJson>(entity.sCellStyleRowTitle);
            CellStyleRowTitle = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });

            styleJson = UsKJSONTools.UsK_Deserialize<UsKExcelStyleJson>(entity.sCellStyleRowLine);
            CellStyleRowLine = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });

            styleJson = UsKJSONTools.UsK_Deserialize<UsKExcelStyleJson>(entity.sCellStyleFoot);
            CellStyleFoot = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });

            // The title styles are built last. The order only decides where each style sits in the
            // workbook's style list, and C# requires all five out parameters to be assigned before
            // return.
            styleJson = UsKJSONTools.UsK_Deserialize<UsKExcelStyleJson>(entity.sCellStyleTitle);
            CellStyleTitle = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });

            styleJson = UsKJSONTools.UsK_Deserialize<UsKExcelStyleJson>(entity.sCellStyleTitleChild);
            CellStyleTitleChild = ExtExcelSytleOne(ref XSSFWorkbook, new UsKExcelConfig_Style()
            {
                fontname = styleJson.fontname,
                fontsize = (short)styleJson.fontsize,
                fontbold = styleJson.isbold == "true",
                Height = (short)styleJson.cellheight,
                isBorder = styleJson.isborder == "true",
                halignment = styleJson.halignment
            });
        }

        /// <summary> 
        /// 设置单元格样式
        /// Set cell style
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        public static UsKExcelConfig_OneStyle ExtExcelSytleOne(ref IWorkbook XSSFWorkbook, UsKExcelConfig_Style style)
        {
            // Each call adds a new style and a new font to the workbook, even for identical
            // settings. The shown callers therefore build each style once and reuse the returned
            // object for many cells.
            ICellStyle cellStyle = XSSFWorkbook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;

            // halignment 1 gives left and 3 gives right. Any other value, such as 2 in the
            // defaults, keeps the centre set above.
            if (style.halignment == 1)
            {
                cellStyle.Alignment = HorizontalAlignment.Left;
            }

            if (style.halignment == 3)
            {
                cellStyle.Alignment = HorizontalAlignment.Right;
            }

            // Borders are cleared first and set to thin on all four sides only when isBorder is
            // true, so a bordered cell shows a full box.
            cellStyle.BorderBottom = BorderStyle.None;
            cellStyle.BorderLeft = BorderStyle.None;
            cellStyle.BorderRight = BorderStyle.None;
            cellStyle.BorderTop = BorderStyle.None;
            if (style.isBorder)
            {
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
            }
            // Wrapping is on for every style, so text longer than the column width breaks onto
            // more lines inside the cell.
            cellStyle.WrapText = true;
            IFont font1 = XSSFWorkbook.CreateFont();
            //设置单元格字体大小
            font1.FontHeightInPoints = style.fontsize;
            //设置单元格字体
            font1.FontName = style.fontname;
            //设置单元格字体加粗
            font1.IsBold = style.fontbold;
            cellStyle.SetFont(font1);
            // Height is not applied to the style, because row height is a row property in NPOI. It
            // travels with the style so the writer can set each row's Height.
            UsKExcelConfig_OneStyle Entity = new UsKExcelConfig_OneStyle();
            Entity.CellStyle = cellStyle;
            Entity.Height = style.Height;
            return Entity;
        }
    }
}
