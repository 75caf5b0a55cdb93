// Stand-in for Microsoft.Office.Interop.Excel (Excel automation through COM), which cannot be had here.
// Only the members the plan export calls are present. The workbook is kept in memory: cell values,
// merges, column widths, row heights, borders, font sizes, alignment, interior colours and the
// window's frozen panes can be read back; SaveAs/Save write the sheets' values, merges, widths and
// heights as an XML Spreadsheet 2003 file (the only file format the callers ask for).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlBordersIndex { xlDiagonalDown = 5, xlDiagonalUp = 6, xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152 }
    public enum XlVAlign { xlVAlignCenter = -4108, xlVAlignTop = -4160, xlVAlignBottom = -4107 }
    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }
    public enum Constants { xlSolid = 1 }
    public enum XlWBATemplate { xlWBATWorksheet = -4167 }
    public enum XlFileFormat { xlXMLSpreadsheet = 46 }
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    public class Application
    {
        private readonly Workbooks workbooks;
        private readonly Window window = new Window();

        public Application()
        {
            workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get { return workbooks; } }
        public Window ActiveWindow { get { return window; } }
        public bool Visible { get; set; }

        /// <summary>
        /// Closes every workbook without saving, whereas Excel asks about unsaved changes when its
        /// alerts are on.
        /// </summary>
        public void Quit()
        {
            foreach (Workbook wb in new List<Workbook>(workbooks.items))
                wb.Close(false, Missing.Value, Missing.Value);
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Window
    {
        public int SplitRow { get; set; }
        public int SplitColumn { get; set; }
        public bool FreezePanes { get; set; }
    }

    public class Workbooks : IEnumerable
    {
        internal readonly List<Workbook> items = new List<Workbook>();
        private readonly Application app;

        internal Workbooks(Application app)
        {
            this.app = app;
        }

        public int Count { get { return items.Count; } }

        /// <summary>A new workbook from the worksheet template holds one sheet, "Sheet1".</summary>
        public Workbook Add(object Template)
        {
            var wb = new Workbook(app);
            items.Add(wb);
            return wb;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Workbook
    {
        private readonly Application app;
        private readonly Sheets sheets;
        private string fullName;

        internal Workbook(Application app)
        {
            this.app = app;
            sheets = new Sheets(this);
            sheets.Add(Missing.Value, Missing.Value, 1, Missing.Value);
        }

        public Application Application { get { return app; } }
        public Sheets Sheets { get { return sheets; } }
        public Sheets Worksheets { get { return sheets; } }
        public object ActiveSheet { get { return sheets.active; } }
        public string FullName { get { return fullName; } }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // Any other FileFormat throws here, while Excel writes many formats. All other
            // arguments are ignored.
            if (!(FileFormat is XlFileFormat) || (XlFileFormat)FileFormat != XlFileFormat.xlXMLSpreadsheet)
                throw new NotSupportedException("Only the XML Spreadsheet format is written.");
            fullName = (string)Filename;
            Save();
        }

        public void Save()
        {
            if (fullName == null)
                throw new InvalidOperationException("The workbook has no file name yet.");
            var settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(fullName, settings))
            {
                const string ns = "urn:schemas-microsoft-com:office:spreadsheet";
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ns);
                w.WriteAttributeString("xmlns", "ss", null, ns);
                foreach (Worksheet sh in sheets.items)
                    sh.WriteTo(w, ns);
                w.WriteEndElement();
            }
        }

        /// <summary>
        /// Does nothing here; in Excel it brings the workbook's window to the front.
        /// </summary>
        public void Activate()
        {
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // Only a bool true saves, so a missing SaveChanges closes without saving; Excel asks
            // the user when there are changes. Filename and RouteWorkbook are ignored.
            if (SaveChanges is bool && (bool)SaveChanges)
                Save();
            app.Workbooks.items.Remove(this);
        }
    }

    public class Sheets : IEnumerable
    {
        internal readonly List<Worksheet> items = new List<Worksheet>();
        internal Worksheet active;
        private readonly Workbook book;

        internal Sheets(Workbook book)
        {
            this.book = book;
        }

        public int Count { get { return items.Count; } }

        /// <summary>Sheets are 1-based by position, or found by name.</summary>
        public object this[object Index]
        {
            get
            {
                if (Index is string)
                    return items.Find(s => s.Name == (string)Index);
                // A name that is not found gives null here, whereas Excel throws.
                return items[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>
        /// With neither Before nor After the new sheets go in front of the active sheet; the last
        /// one added becomes active and is returned.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            int n = Count is int ? (int)Count : 1;
            int pos = active == null ? 0 : items.IndexOf(active);
            if (Before is Worksheet)
                pos = items.IndexOf((Worksheet)Before);
            else if (After is Worksheet)
                pos = items.IndexOf((Worksheet)After) + 1;
            for (int i = 0; i < n; i++)
            {
                int number = 1;
                while (items.Exists(s => s.Name == "Sheet" + number))
                    number++;
                active = new Worksheet(book, "Sheet" + number);
                items.Insert(pos, active);
            }
            return active;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Everything set on one cell.</summary>
    internal class CellData
    {
        public object Value;
        public object FontSize;
        public object HorizontalAlignment;
        public object VerticalAlignment;
        public object InteriorColor;
        public object Style;
        public readonly Dictionary<XlBordersIndex, Border> Borders = new Dictionary<XlBordersIndex, Border>();
    }

    public class Worksheet
    {
        internal const int MaxRow = 1048576;
        internal const int MaxColumn = 16384;

        private readonly Workbook book;
        private string name;
        internal readonly Dictionary<long, CellData> cells = new Dictionary<long, CellData>();
        internal readonly Dictionary<int, object> columnWidths = new Dictionary<int, object>();
        internal readonly Dictionary<int, object> rowHeights = new Dictionary<int, object>();
        internal readonly List<Range> merges = new List<Range>();
        internal Range selection;

        internal Worksheet(Workbook book, string name)
        {
            this.book = book;
            this.name = name;
        }

        /// <summary>Excel refuses sheet names longer than 31 characters, with []:*?/\ or already used.</summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny("[]:*?/\\".ToCharArray()) >= 0)
                    throw new ArgumentException("Invalid sheet name: " + value);
                foreach (Worksheet s in book.Sheets.items)
                    if (s != this && string.Equals(s.name, value, StringComparison.OrdinalIgnoreCase))
                        throw new ArgumentException("The sheet name is already used: " + value);
                name = value;
            }
        }

        public Application Application { get { return book.Application; } }
        public Workbook Parent { get { return book; } }
        public Range Cells { get { return new Range(this, 1, 1, MaxRow, MaxColumn); } }

        /// <summary>The corners may be given in any order.</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Range a = (Range)Cell1;
            Range b = Cell2 == null || Cell2 == Missing.Value ? a : (Range)Cell2;
            return new Range(this, Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column),
                Math.Max(a.LastRow, b.LastRow), Math.Max(a.LastColumn, b.LastColumn));
        }

        internal CellData Cell(int row, int col, bool create)
        {
            long key = (long)row * (MaxColumn + 1) + col;
            CellData c;
            if (!cells.TryGetValue(key, out c) && create)
                cells[key] = c = new CellData();
            return c;
        }

        internal Range MergeAreaOf(int row, int col)
        {
            return merges.Find(m => m.Contains(row, col));
        }

        internal void WriteTo(XmlWriter w, string ns)
        {
            w.WriteStartElement("Worksheet", ns);
            w.WriteAttributeString("Name", ns, name);
            w.WriteStartElement("Table", ns);
            var colKeys = new List<int>(columnWidths.Keys);
            colKeys.Sort();
            foreach (int c in colKeys)
            {
                w.WriteStartElement("Column", ns);
                w.WriteAttributeString("Index", ns, c.ToString());
                // Column widths are in characters, the file wants points (about 7 points a character).
                w.WriteAttributeString("Width", ns, XmlConvert.ToString(Convert.ToDouble(columnWidths[c]) * 7));
                w.WriteEndElement();
            }
            var rows = new SortedDictionary<int, SortedDictionary<int, CellData>>();
            foreach (KeyValuePair<long, CellData> kv in cells)
            {
                int r = (int)(kv.Key / (MaxColumn + 1)), c = (int)(kv.Key % (MaxColumn + 1));
                Range m = MergeAreaOf(r, c);
                if (m != null && (m.Row != r || m.Column != c))
                    continue;
                if (!rows.ContainsKey(r)) rows[r] = new SortedDictionary<int, CellData>();
                rows[r][c] = kv.Value;
            }
            foreach (int r in rowHeights.Keys)
                if (!rows.ContainsKey(r)) rows[r] = new SortedDictionary<int, CellData>();
            foreach (Range m in merges)
            {
                if (!rows.ContainsKey(m.Row)) rows[m.Row] = new SortedDictionary<int, CellData>();
                if (!rows[m.Row].ContainsKey(m.Column)) rows[m.Row][m.Column] = new CellData();
            }
            foreach (KeyValuePair<int, SortedDictionary<int, CellData>> row in rows)
            {
                w.WriteStartElement("Row", ns);
                w.WriteAttributeString("Index", ns, row.Key.ToString());
                if (rowHeights.ContainsKey(row.Key))
                    w.WriteAttributeString("Height", ns, XmlConvert.ToString(Convert.ToDouble(rowHeights[row.Key])));
                foreach (KeyValuePair<int, CellData> cell in row.Value)
                {
                    w.WriteStartElement("Cell", ns);
                    w.WriteAttributeString("Index", ns, cell.Key.ToString());
                    Range m = MergeAreaOf(row.Key, cell.Key);
                    if (m != null && m.LastColumn > m.Column)
                        w.WriteAttributeString("MergeAcross", ns, (m.LastColumn - m.Column).ToString());
                    if (m != null && m.LastRow > m.Row)
                        w.WriteAttributeString("MergeDown", ns, (m.LastRow - m.Row).ToString());
                    if (cell.Value.Value != null)
                    {
                        w.WriteStartElement("Data", ns);
                        bool number = cell.Value.Value is double || cell.Value.Value is int;
                        w.WriteAttributeString("Type", ns, number ? "Number" : "String");
                        w.WriteString(Convert.ToString(cell.Value.Value, System.Globalization.CultureInfo.InvariantCulture));
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }

    /// <summary>A rectangle of cells; setting a format sets it on every cell of the rectangle.</summary>
    public class Range
    {
        private readonly Worksheet sheet;
        internal readonly int Row1, Col1, Row2, Col2;
        private readonly int countMode; // 0 cells, 1 rows, 2 columns

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2, int count_mode = 0)
        {
            if (row1 < 1 || col1 < 1 || row2 > Worksheet.MaxRow || col2 > Worksheet.MaxColumn)
                throw new ArgumentOutOfRangeException("The range lies outside the sheet.");
            this.sheet = sheet;
            Row1 = row1; Col1 = col1; Row2 = row2; Col2 = col2;
            countMode = count_mode;
        }

        internal int LastRow { get { return Row2; } }
        internal int LastColumn { get { return Col2; } }
        internal bool Contains(int row, int col) { return row >= Row1 && row <= Row2 && col >= Col1 && col <= Col2; }
        internal bool Intersects(Range r) { return r.Row1 <= Row2 && r.Row2 >= Row1 && r.Col1 <= Col2 && r.Col2 >= Col1; }

        public Worksheet Worksheet { get { return sheet; } }
        public int Row { get { return Row1; } }
        public int Column { get { return Col1; } }
        public Range Rows { get { return new Range(sheet, Row1, Col1, Row2, Col2, 1); } }
        public Range Columns { get { return new Range(sheet, Row1, Col1, Row2, Col2, 2); } }

        public int Count
        {
            get
            {
                int rows = Row2 - Row1 + 1, cols = Col2 - Col1 + 1;
                return countMode == 1 ? rows : countMode == 2 ? cols : rows * cols;
            }
        }

        /// <summary>Cell relative to the top-left corner of this range (1-based).</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = Row1 + Convert.ToInt32(RowIndex) - 1, c = Col1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, r, c, r, c);
            }
        }

        public Range EntireColumn { get { return new Range(sheet, 1, Col1, Worksheet.MaxRow, Col2); } }
        public Range EntireRow { get { return new Range(sheet, Row1, 1, Row2, Worksheet.MaxColumn); } }

        public object ColumnWidth
        {
            // For several columns this gives the first column's width, whereas Excel gives null
            // when the widths differ. Unset columns give a fixed 8.43 and unset rows 15, whatever
            // the font.
            get { object w; return sheet.columnWidths.TryGetValue(Col1, out w) ? w : 8.43; }
            set { for (int c = Col1; c <= Col2; c++) sheet.columnWidths[c] = value; }
        }

        public object RowHeight
        {
            get { object h; return sheet.rowHeights.TryGetValue(Row1, out h) ? h : 15.0; }
            set { for (int r = Row1; r <= Row2; r++) sheet.rowHeights[r] = value; }
        }

        /// <summary>Merges with the range replace the merges they overlap.</summary>
        public void Merge(object Across = null)
        {
            sheet.merges.RemoveAll(m => m.Intersects(this));
            if (Row1 != Row2 || Col1 != Col2)
                sheet.merges.Add(new Range(sheet, Row1, Col1, Row2, Col2));
        }

        public bool MergeCells { get { return sheet.MergeAreaOf(Row1, Col1) != null; } }

        public Range MergeArea
        {
            get { Range m = sheet.MergeAreaOf(Row1, Col1); return m ?? new Range(sheet, Row1, Col1, Row1, Col1); }
        }

        /// <summary>
        /// Only the top-left cell of a merged area holds a value; a range of several cells gives a
        /// 1-based [row, column] array.
        /// </summary>
        public object Value2
        {
            get
            {
                if (Row1 != Row2 || Col1 != Col2)
                {
                    Array values = Array.CreateInstance(typeof(object), new[] { Row2 - Row1 + 1, Col2 - Col1 + 1 }, new[] { 1, 1 });
                    for (int row = Row1; row <= Row2; row++)
                        for (int col = Col1; col <= Col2; col++)
                            values.SetValue(new Range(sheet, row, col, row, col).Value2, row - Row1 + 1, col - Col1 + 1);
                    return values;
                }
                Range m = sheet.MergeAreaOf(Row1, Col1);
                if (m != null && (m.Row1 != Row1 || m.Col1 != Col1))
                    return null;
                CellData c = sheet.Cell(Row1, Col1, false);
                return c == null ? null : c.Value;
            }
            // Every cell gets the same object, even an array, whereas Excel spreads an array over
            // the cells.
            set { ForEach(c => c.Value = value); }
        }

        public object HorizontalAlignment
        {
            get { return First(c => c.HorizontalAlignment); }
            set { ForEach(c => c.HorizontalAlignment = value); }
        }

        public object VerticalAlignment
        {
            get { return First(c => c.VerticalAlignment); }
            set { ForEach(c => c.VerticalAlignment = value); }
        }

        public object Style
        {
            get { return First(c => c.Style); }
            set { ForEach(c => c.Style = value); }
        }

        public Font Font { get { return new Font(this); } }
        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }

        public object Select()
        {
            sheet.selection = this;
            return true;
        }

        internal void ForEach(Action<CellData> set)
        {
            // Excel formats whole rows or columns, but here a range of more than 100000 cells
            // throws.
            if ((long)(Row2 - Row1 + 1) * (Col2 - Col1 + 1) > 100000)
                throw new NotSupportedException("Formatting whole rows or columns cell by cell is not kept.");
            for (int r = Row1; r <= Row2; r++)
                for (int c = Col1; c <= Col2; c++)
                    set(sheet.Cell(r, c, true));
        }

        /// <summary>
        /// Format getters read only the top-left cell, whereas Excel gives null when the cells of
        /// the range differ.
        /// </summary>
        internal object First(Func<CellData, object> get)
        {
            CellData c = sheet.Cell(Row1, Col1, false);
            return c == null ? null : get(c);
        }
    }

    public class Font
    {
        private readonly Range range;
        internal Font(Range range) { this.range = range; }

        public object Size
        {
            get { return range.First(c => c.FontSize); }
            set { range.ForEach(c => c.FontSize = value); }
        }
    }

    public class Interior
    {
        private readonly Range range;
        internal Interior(Range range) { this.range = range; }

        /// <summary>An OLE colour (0x00BBGGRR).</summary>
        public object Color
        {
            get { return range.First(c => c.InteriorColor); }
            set { range.ForEach(c => c.InteriorColor = value); }
        }
    }

    public class Border
    {
        private object lineStyle, weight;
        public virtual object LineStyle { get { return lineStyle; } set { lineStyle = value; } }
        public virtual object Weight { get { return weight; } set { weight = value; } }
    }

    /// <summary>
    /// The borders of a range: the whole collection sets every edge of every cell; an edge index
    /// sets that outer edge of the range only.
    /// </summary>
    public class Borders
    {
        private static readonly XlBordersIndex[] edges = { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight };
        private readonly Range range;
        internal Borders(Range range) { this.range = range; }

        public object LineStyle
        {
            get { return this[XlBordersIndex.xlEdgeTop].LineStyle; }
            set { range.ForEach(c => { foreach (XlBordersIndex e in edges) Get(c, e).LineStyle = value; }); }
        }

        public object Weight
        {
            get { return this[XlBordersIndex.xlEdgeTop].Weight; }
            set { range.ForEach(c => { foreach (XlBordersIndex e in edges) Get(c, e).Weight = value; }); }
        }

        public Border this[XlBordersIndex Index]
        {
            get { return new EdgeBorder(range, Index); }
        }

        internal static Border Get(CellData c, XlBordersIndex e)
        {
            Border b;
            if (!c.Borders.TryGetValue(e, out b))
                c.Borders[e] = b = new Border();
            return b;
        }

        private class EdgeBorder : Border
        {
            private readonly Range range;
            private readonly XlBordersIndex index;

            public EdgeBorder(Range range, XlBordersIndex index)
            {
                this.range = range;
                this.index = index;
                CellData c = range.Worksheet.Cell(range.Row1, range.Col1, false);
                Border b;
                if (c != null && c.Borders.TryGetValue(index, out b))
                {
                    lineStyle = b.LineStyle;
                    weight = b.Weight;
                }
            }

            private void Each(Action<Border> set)
            {
                for (int r = range.Row1; r <= range.Row2; r++)
                    for (int c = range.Col1; c <= range.Col2; c++)
                    {
                        bool on = index == XlBordersIndex.xlEdgeTop ? r == range.Row1
                            : index == XlBordersIndex.xlEdgeBottom ? r == range.Row2
                            : index == XlBordersIndex.xlEdgeLeft ? c == range.Col1
                            : index == XlBordersIndex.xlEdgeRight ? c == range.Col2
                            : true;
                        if (on)
                            set(Get(range.Worksheet.Cell(r, c, true), index));
                    }
            }

            private object lineStyle, weight;

            public override object LineStyle
            {
                get { return lineStyle; }
                set { lineStyle = value; Each(b => b.LineStyle = value); }
            }

            public override object Weight
            {
                get { return weight; }
                set { weight = value; Each(b => b.Weight = value); }
            }
        }
    }
}
