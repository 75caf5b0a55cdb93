/*
 * Tests loading, saving and Excel export of a plan built from PlanXml, which holds two days. Load
 * parses it through PlanData with TestPlanInfo as the host catalogue and collects the loader's
 * messages in a list. TestPlanInfo creates only lines of type out, so a line of any other type is
 * reported and dropped. TestLine and TestSource read and write their own XML attributes. Further
 * tests cover the day type mapping, interval lengths on an axis, exporting a day to a worksheet,
 * and two static helpers for colors and localized text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Solrovan.Base;
using Solrovan.Localization;
using Solrovan.PlanGrid;
using Solrovan.PlanGrid.RetranslationPlanGrid;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Solrovan.Controls.Tests
{
    /// <summary>Host catalogue for the tests: line type "out" only.</summary>
    public class TestPlanInfo : IPlanInformation
    {
        /// <summary>
        /// No axis types are listed, yet the loader still reads the input axis of PlanXml.
        /// </summary>
        public List<LineTypeData> GetAxises() { return new List<LineTypeData>(); }
        /// <summary>
        /// Returning null for any type but out is what makes the loader report the radio line.
        /// </summary>
        public ILineObject CreateLineObject(string line_type) { return line_type == "out" ? new TestLine() : null; }
        public bool Validate(ILineObject line, out string error) { error = null; return true; }
        public bool Validate(ISourceInfo source, out string error)
        {
            // A source with an empty name fails validation with the text "no source"; any other
            // name passes.
            error = source.UserName == "" ? "no source" : null;
            return error == null;
        }
    }

    public class TestLine : ILineObject, ILineData
    {
        string uid, name;
        public string UID { get { return uid; } }
        public string UserName { get { return name; } }
        /// <summary>
        /// Missing attributes give empty strings, because GetAttribute returns an empty string for
        /// them.
        /// </summary>
        public void LoadFromXML(XmlElement e) { uid = e.GetAttribute("uid"); name = e.GetAttribute("name"); }
        public void SaveToXML(XmlElement e) { e.SetAttribute("uid", uid); e.SetAttribute("name", name); }
        /// <summary>
        /// Every axis type gets a fresh TestSource.
        /// </summary>
        public ISourceInfo CreateInterval(string axis_type) { return new TestSource(); }
    }

    public class TestSource : ISourceInfo
    {
        string name;
        Color color;
        public string UserName { get { return name; } }
        public Color BackgroundColor { get { return color; } }
        /// <summary>
        /// The 0 prefix lets a missing color parse: "0" + "" gives 0, and "0" + "255" gives 255. On
        /// save, the ARGB value is written back as a signed decimal.
        /// </summary>
        public void LoadFromXML(XmlElement e) { name = e.GetAttribute("source"); color = Color.FromArgb(int.Parse("0" + e.GetAttribute("color"))); }
        public void SaveToXML(XmlElement e) { e.SetAttribute("source", name); e.SetAttribute("color", color.ToArgb().ToString()); }
    }

    public class PlanTests
    {
        /// <summary>
        /// Four intervals on one axis, listed out of time order and with two at 08:00. One line has
        /// an unknown type, and a second day's only line has an empty axis.
        /// </summary>
        internal const string PlanXml =
            "<plan name='P' active='True' date='2014.02.10'>" +
            "<day type='12' day='5' month='3'>" +
            "<line type='out' uid='L1' name='Line 1'><axis type='input'>" +
            "<interval begin='18:00:00' source='News' color='255' />" +
            "<interval begin='08:00:00' comment='c1' source='Music' color='65280' />" +
            "<interval begin='08:00:00' source='Twice' />" +
            "<interval begin='13:40:00' source='Switch off' />" +
            "</axis></line>" +
            "<line type='radio' uid='L2' name='Unknown' />" +
            "</day>" +
            "<day type='1'><line type='out' uid='L3' name='Empty'><axis type='input' /></line></day>" +
            "</plan>";

        internal static PlanData Load(List<string> messages)
        {
            var doc = new XmlDocument();
            doc.LoadXml(PlanXml);
            // Each message from the loader is appended to the caller's list.
            return new PlanData(doc.DocumentElement, new TestPlanInfo(), m => messages.Add(m));
        }

        [Fact]
        public void Plan_loads_from_xml_and_saves_back()
        {
            var messages = new List<string>();
            PlanData plan = Load(messages);

            Assert.Equal(new[] { 2, 773 }, plan.Days.Keys);
            PlanDayData day = plan.Days[773];
            // Only L1 is kept, because the radio type of L2 gets no line object. The single
            // message names that type in quotes.
            Assert.Equal(new[] { "L1" }, day.Lines.Keys);
            SortedList<TimeSpan, IntervalData> input = day.Lines["L1"].AxisData["input"];
            // Four intervals give three entries because the list is keyed by begin time. Of the
            // two at 08:00, the first one listed, Music, is kept.
            Assert.Equal(3, input.Count);
            Assert.Equal("Music", input[TimeSpan.FromHours(8)].UserName);
            Assert.Single(messages);
            Assert.Contains("\"radio\"", messages[0]);

            // Saving and reloading must be a fixed point: the second save gives exactly the text
            // of the first. The date attribute 2014.02.10 is read as 10 February 2014, and the
            // reload passes a null message callback.
            string xml = plan.PlanToXMLString();
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            var again = new PlanData(doc.DocumentElement, new TestPlanInfo(), null);
            Assert.Equal(xml, again.PlanToXMLString());
            Assert.Equal(new DateTime(2014, 2, 10), again.Date);
        }

        [Fact]
        public void Day_types_map_both_ways()
        {
            Assert.Equal(DayType.Saturday, PlanData.WeekDayEnumToBlockType(WeekDayEnum.WD_SATUR));
            Assert.Equal(DayType.Other, PlanData.WeekDayEnumToBlockType(WeekDayEnum.WD_MONTH_DAY));
            Assert.Equal(WeekDayEnum.WD_MONTH_DAY, PlanData.BlockTypeToWeekDayEnum(DayType.Other));
            // The 25-hour day type lasts 25 hours. A month day is named day.month with two digits
            // each, so 5 and 3 give 05.03.
            Assert.Equal(TimeSpan.FromHours(25), new PlanDayData { DayType = WeekDayEnum.WD_TO_SAVING_TIME_25H }.Duration);
            Assert.Equal("05.03", new PlanDayData { DayType = WeekDayEnum.WD_MONTH_DAY, Day = 5, Month = 3 }.GetPlanDayName());
        }

        [Fact]
        public void Day_exports_to_a_sheet()
        {
            PlanDayData day = Load(new List<string>()).Days[773];
            // A fresh workbook with one worksheet is the target. The export names the sheet after
            // the day and returns true on success.
            var wb = new Excel.ApplicationClass().Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            var sheet = (Excel.Worksheet)wb.ActiveSheet;

            Assert.True(day.ExportToExcelSheet(wb, sheet, null));

            Func<int, int, Excel.Range> cell = (r, c) => (Excel.Range)sheet.Cells[r, c];
            Assert.Equal("05.03", sheet.Name);
            // SplitRow 3 with FreezePanes keeps the top three rows in place while scrolling. The
            // name cell in row 2 spans the hour row and the quarter row.
            Assert.Equal(3, sheet.Application.ActiveWindow.SplitRow);
            Assert.True(sheet.Application.ActiveWindow.FreezePanes);
            Assert.Equal(2, cell(2, 1).MergeArea.Rows.Count);
            // hour 8 spans the quarter columns 34..37
            Assert.Equal("8", cell(2, 34).Value2);
            Assert.Equal(4, cell(2, 34).MergeArea.Columns.Count);
            // Quarters are labelled in row 3. From the asserted columns, a time at hour h and
            // quarter q lies in column 2 + 4h + q, so 08:00 is column 34 and 18:00 is column 74.
            Assert.Equal(new object[] { "0", "15", "30", "45" }, new[] { cell(3, 34).Value2, cell(3, 35).Value2, cell(3, 36).Value2, cell(3, 37).Value2 });
            // Lines start in row 4, with the name in column 1 and a row height of 30.
            Assert.Equal("Line 1", cell(4, 1).Value2);
            Assert.Equal(30, cell(4, 1).RowHeight);
            // 08:00 up to the switched-off interval at 13:40 (column 56)
            Excel.Range music = cell(4, 34).MergeArea;
            // Music covers columns 34 to 55, which is 22 columns. The 13:40 interval falls in the
            // 13:30 quarter, column 2 + 52 + 2 = 56, so Music stops just before it. The text, the
            // comment followed by begin and end, sits only in the first cell.
            Assert.Equal(new[] { 34, 22 }, new[] { music.Column, music.Columns.Count });
            Assert.Equal("c1\n08:00-13:40", cell(4, 34).Value2);
            Assert.Null(cell(4, 35).Value2);
            // The merged range takes the source's background color, converted to an OLE color.
            Assert.Equal(ColorTranslator.ToOle(Color.FromArgb(65280)), music.Interior.Color);
            // Column 60, inside the switched-off interval, is not merged, has no text and has no
            // fill color.
            Assert.False(cell(4, 60).MergeCells);
            Assert.Null(cell(4, 60).Value2);
            Assert.Null(cell(4, 60).Interior.Color);
            // The last interval ends at midnight, shown as 00:00, and runs to column 97, the 23:45
            // quarter, since 2 + 4·23 + 3 = 97.
            Assert.Equal("News\n18:00-00:00", cell(4, 74).Value2);
            Assert.Equal(97, cell(4, 74).MergeArea.Column + cell(4, 74).MergeArea.Columns.Count - 1);
            // The merged area of the last interval is expected to carry a left border of weight 3.
            Assert.Equal(3, ((Excel.Range)sheet.get_Range(cell(4, 74), cell(4, 74)).MergeArea).Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight);
        }

        [Fact]
        public void Day_without_name_or_intervals_gives_no_rows()
        {
            PlanData plan = Load(new List<string>());
            var wb = new Excel.ApplicationClass().Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            var sheet = (Excel.Worksheet)wb.ActiveSheet;
            // Day key 2 has one line, named Empty, with no intervals, so the export succeeds but
            // writes nothing in row 4. The undefined day type 99 makes the export return false.
            Assert.True(plan.Days[2].ExportToExcelSheet(wb, sheet, null));
            Assert.Null(((Excel.Range)sheet.Cells[4, 1]).Value2);
            Assert.False(new PlanDayData { DayType = (WeekDayEnum)99 }.ExportToExcelSheet(wb, sheet, null));
        }

        [Fact]
        public void Line_interval_runs_to_next_begin_or_axis_end()
        {
            var axis = new PlanGridLineAxis();
            // The intervals are added out of order, and the axis orders them by begin. So a runs
            // from 08:00 to b's 18:00, ten hours, and b, the last, ends at 24:00.
            var a = new LineIntervalData("input", TimeSpan.FromHours(8), "u", null, null);
            var b = new LineIntervalData("input", TimeSpan.FromHours(18), "u", null, null);
            axis.Add(b);
            axis.Add(a);
            Assert.Equal(TimeSpan.FromHours(10), a.Interval);
            Assert.Equal(TimeSpan.FromHours(24), b.GetEnd());
            // An interval not on any axis has no length and reports TimeSpan.MinValue. So does b
            // once its Begin moves away from the time it was added under.
            var detached = new LineIntervalData("input", TimeSpan.FromHours(1), "u", null, null);
            Assert.Equal(TimeSpan.MinValue, detached.Interval);
            b.Begin = TimeSpan.FromHours(19);
            Assert.Equal(TimeSpan.MinValue, b.Interval);
        }

        [Fact]
        public void Fore_color_and_localized_text()
        {
            // White is chosen on the blue background and black on the green one. With 100 passed
            // as the second argument, the dark yellow also gets black.
            Assert.Equal(Color.White, StaticFunctions.ForeColorByBackColor(Color.FromArgb(100, 100, 255)));
            Assert.Equal(Color.Black, StaticFunctions.ForeColorByBackColor(Color.FromArgb(100, 200, 0)));
            Assert.Equal(Color.Black, StaticFunctions.ForeColorByBackColor(Color.FromArgb(100, 100, 0), 100));
            Assert.Equal("en", Getting.EO("en", "ru"));
            // Culture id 1049 makes EO return its second argument, and 1033 its first. The finally
            // restores 1033, the value the first assert ran under.
            Getting.CurrentCultureName = 1049;
            try { Assert.Equal("ru", Getting.EO("en", "ru")); }
            finally { Getting.CurrentCultureName = 1033; }
        }
    }
}
