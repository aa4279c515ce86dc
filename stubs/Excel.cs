// Stand-in for the vendor's grid and workbook library: the workbook that the export fills. Rows and
// cells come into being when first indexed; Save writes the file through NPOI.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Infragistics.Excel
{
    /// <summary>
    /// This stub has only these two formats, while the Infragistics enum also lists template,
    /// macro-enabled and strict Open XML formats.
    /// </summary>
    public enum WorkbookFormat { Excel97To2003, Excel2007 }

    public enum FillPatternStyle { Default, Solid }

    public enum ExcelDefaultableBoolean { Default, True }

    public enum CellBorderLineStyle { Default, Thin }

    /// <summary>
    /// Only these six settings exist here, and only they reach the saved file; the Infragistics
    /// cell format also carries font, alignment, number format and the top and right borders.
    /// </summary>
    public class WorksheetCellFormat
    {
        public Color FillPatternForegroundColor { get; set; }
        public FillPatternStyle FillPattern { get; set; }
        public ExcelDefaultableBoolean WrapText { get; set; }
        public Color BottomBorderColor { get; set; }
        public Color LeftBorderColor { get; set; }
        public CellBorderLineStyle BottomBorderStyle { get; set; }
    }

    public class WorksheetCell
    {
        public WorksheetCell()
        {
            CellFormat = new WorksheetCellFormat();
        }

        public object Value { get; set; }
        public WorksheetCellFormat CellFormat { get; private set; }
    }

    /// <summary>
    /// Rows of a worksheet or cells of a row by index, each made when it is first asked for.
    /// </summary>
    public class WorksheetItemCollection<T> : SortedDictionary<int, T> where T : new()
    {
        public new T this[int index]
        {
            get
            {
                T item;
                if (!TryGetValue(index, out item))
                {
                    item = new T();
                    Add(index, item);
                }
                return item;
            }
        }
    }

    public class WorksheetRow
    {
        public WorksheetRow()
        {
            Cells = new WorksheetItemCollection<WorksheetCell>();
        }

        public int OutlineLevel { get; set; }
        public bool Hidden { get; set; }
        public WorksheetItemCollection<WorksheetCell> Cells { get; private set; }
    }

    public class Worksheet
    {
        internal Worksheet(string name)
        {
            Name = name;
            Rows = new WorksheetItemCollection<WorksheetRow>();
        }

        public string Name { get; private set; }
        public WorksheetItemCollection<WorksheetRow> Rows { get; private set; }
    }

    public class WorksheetCollection : Collection<Worksheet>
    {
        public Worksheet Add(string name)
        {
            Worksheet worksheet = new Worksheet(name);
            Add(worksheet);
            return worksheet;
        }
    }

    public class Workbook
    {
        private WorkbookFormat _format;

        public Workbook()
        {
            Worksheets = new WorksheetCollection();
        }

        public WorksheetCollection Worksheets { get; private set; }

        public void SetCurrentFormat(WorkbookFormat format)
        {
            _format = format;
        }

        /// <summary>
        /// Writes .xls for Excel97To2003 and .xlsx for Excel2007. Cells with the same format share
        /// one style, since a workbook holds only a few thousand.
        /// </summary>
        public void Save(string fileName)
        {
            IWorkbook workbook = _format == WorkbookFormat.Excel2007 ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            foreach (Worksheet worksheet in Worksheets)
            {
                ISheet sheet = workbook.CreateSheet(worksheet.Name);
                foreach (KeyValuePair<int, WorksheetRow> row in worksheet.Rows)
                {
                    IRow sheetRow = sheet.CreateRow(row.Key);
                    for (int level = 0; level < row.Value.OutlineLevel; level++)
                    {
                        sheet.GroupRow(row.Key, row.Key);
                    }
                    sheetRow.ZeroHeight = row.Value.Hidden;
                    foreach (KeyValuePair<int, WorksheetCell> cell in row.Value.Cells)
                    {
                        ICell sheetCell = sheetRow.CreateCell(cell.Key);
                        if (cell.Value.Value is string)
                        {
                            sheetCell.SetCellValue((string)cell.Value.Value);
                        }
                        else if (cell.Value.Value != null)
                        {
                            sheetCell.SetCellValue(Convert.ToDouble(cell.Value.Value));
                        }

                        WorksheetCellFormat format = cell.Value.CellFormat;
                        string key = string.Join("|", format.FillPatternForegroundColor, format.FillPattern, format.WrapText, format.BottomBorderColor, format.LeftBorderColor, format.BottomBorderStyle);
                        ICellStyle style;
                        if (!styles.TryGetValue(key, out style))
                        {
                            style = workbook.CreateCellStyle();
                            SetColor(workbook, format.FillPatternForegroundColor, index => style.FillForegroundColor = index, color => ((XSSFCellStyle)style).SetFillForegroundColor(color));
                            SetColor(workbook, format.BottomBorderColor, index => style.BottomBorderColor = index, color => ((XSSFCellStyle)style).SetBottomBorderColor(color));
                            SetColor(workbook, format.LeftBorderColor, index => style.LeftBorderColor = index, color => ((XSSFCellStyle)style).SetLeftBorderColor(color));
                            style.FillPattern = format.FillPattern == FillPatternStyle.Solid ? FillPattern.SolidForeground : FillPattern.NoFill;
                            style.WrapText = format.WrapText == ExcelDefaultableBoolean.True;
                            style.BorderBottom = format.BottomBorderStyle == CellBorderLineStyle.Thin ? BorderStyle.Thin : BorderStyle.None;
                            styles.Add(key, style);
                        }
                        sheetCell.CellStyle = style;
                    }
                }
            }
            using (FileStream stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }
        }

        /// <summary>
        /// .xlsx takes the colour itself; .xls takes the nearest colour of its palette.
        /// </summary>
        private static void SetColor(IWorkbook workbook, Color color, Action<short> setIndex, Action<XSSFColor> setColor)
        {
            if (color.IsEmpty)
            {
                return;
            }
            HSSFWorkbook hssfWorkbook = workbook as HSSFWorkbook;
            if (hssfWorkbook != null)
            {
                setIndex(hssfWorkbook.GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed);
            }
            else
            {
                setColor(new XSSFColor(new byte[] { color.R, color.G, color.B }));
            }
        }
    }
}
