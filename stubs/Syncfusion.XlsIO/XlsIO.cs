// Stand-in for Syncfusion XlsIO (a paid library, not used here): opening a workbook and reading its
// sheets by rows and columns, handed on to ClosedXML (xlsx files). A sheet's rows and columns run
// from A1 to its last used cell; a cell's Value is its number, date, truth value or text, or null
// when empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion
    {
        Excel97to2003,
        Excel2007,
        Excel2010,
        Excel2013,
        Excel2016,
        Xlsx
    }

    public class ExcelEngine : IDisposable
    {
        public IApplication Excel { get; } = new Application();

        public void Dispose() { }
    }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Open(string fileName);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
    }

    public interface IWorksheets : IEnumerable
    {
        IWorksheet this[string name] { get; }
        IWorksheet this[int index] { get; }
        int Count { get; }
    }

    public interface IWorksheet
    {
        string Name { get; }
        IRange[] Rows { get; }
        IRange[] Columns { get; }
        IRange this[int row, int column] { get; }
        IRange UsedRange { get; }
    }

    public interface IRange
    {
        IRange[] Rows { get; }
        IRange[] Columns { get; }
        object Value { get; }
        object Value2 { get; }
        DateTime DateTime { get; set; }
        string Text { get; }
        string DisplayText { get; }
        int LastRow { get; }
        int LastColumn { get; }
    }

    internal class Application : IApplication, IWorkbooks
    {
        public ExcelVersion DefaultVersion { get; set; } = ExcelVersion.Excel2016;
        public IWorkbooks Workbooks => this;
        public IWorkbook Open(string fileName) => new Workbook(new XLWorkbook(fileName));
    }

    internal class Workbook : IWorkbook, IWorksheets
    {
        private readonly List<IWorksheet> sheets;

        public Workbook(XLWorkbook workbook)
        {
            sheets = workbook.Worksheets.Select(ws => (IWorksheet)new Worksheet(ws)).ToList();
        }

        public IWorksheets Worksheets => this;
        public IWorksheet this[string name] => sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        public IWorksheet this[int index] => sheets[index];
        public int Count => sheets.Count;
        public IEnumerator GetEnumerator() => sheets.GetEnumerator();
    }

    internal class Worksheet : IWorksheet
    {
        private readonly IXLWorksheet sheet;

        public Worksheet(IXLWorksheet sheet) { this.sheet = sheet; }

        public string Name => sheet.Name;

        private int LastRow => sheet.LastCellUsed()?.Address.RowNumber ?? 0;
        private int LastColumn => sheet.LastCellUsed()?.Address.ColumnNumber ?? 0;

        public IRange[] Rows => Enumerable.Range(1, LastRow).Select(r => (IRange)new Range(sheet, r, 1, r, LastColumn)).ToArray();
        public IRange[] Columns => Enumerable.Range(1, LastColumn).Select(c => (IRange)new Range(sheet, 1, c, LastRow, c)).ToArray();
        public IRange this[int row, int column] => new Range(sheet, row, column, row, column);

        /// <summary>From the first to the last used cell; null for an empty sheet.</summary>
        public IRange UsedRange
        {
            get
            {
                IXLRange used = sheet.RangeUsed();
                return used == null ? null : new Range(sheet, used.FirstRow().RowNumber(), used.FirstColumn().ColumnNumber(), used.LastRow().RowNumber(), used.LastColumn().ColumnNumber());
            }
        }
    }

    /// <summary>A block of cells; the value and text are those of its first cell.</summary>
    internal class Range : IRange
    {
        private readonly IXLWorksheet sheet;
        private readonly int r1, c1, r2, c2;

        public Range(IXLWorksheet sheet, int r1, int c1, int r2, int c2)
        {
            this.sheet = sheet; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2;
        }

        public IRange[] Rows => Enumerable.Range(r1, r2 - r1 + 1).Select(r => (IRange)new Range(sheet, r, c1, r, c2)).ToArray();
        public IRange[] Columns => Enumerable.Range(c1, c2 - c1 + 1).Select(c => (IRange)new Range(sheet, r1, c, r2, c)).ToArray();

        private IXLCell Cell => sheet.Cell(r1, c1);

        public object Value
        {
            get
            {
                XLCellValue value = Cell.Value;
                switch (value.Type)
                {
                    case XLDataType.Number: return value.GetNumber();
                    case XLDataType.Boolean: return value.GetBoolean();
                    case XLDataType.DateTime: return value.GetDateTime();
                    case XLDataType.TimeSpan: return value.GetTimeSpan();
                    case XLDataType.Text: return value.GetText();
                    default: return null;
                }
            }
        }

        public string Text => Cell.GetFormattedString();
        public string DisplayText => Text;
        public object Value2 => Value;
        public int LastRow => r2;
        public int LastColumn => c2;

        public DateTime DateTime
        {
            get => Cell.GetDateTime();
            set => Cell.Value = value;
        }
    }
}
