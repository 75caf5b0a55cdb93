/*
 * Writes one plan day into an Excel worksheet through Office Interop. ToSheet names the sheet
 * after the day and draws a two-row header of 24 hour blocks, each split into four 15-minute
 * columns. It freezes the panes below the header and then gives each line that holds any interval
 * data two rows through AddLineToReport. AddLineToReport draws each interval of the line's "input"
 * axis as a merged, labelled and coloured block. The optional progress form is updated through
 * Invoke and polled for cancellation, and false is returned when the plan, the sheet or the day
 * name is missing or the user cancels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Solrovan.PlanGrid.Excel
{
    using Excel = Microsoft.Office.Interop.Excel;

    class Export
    {
        internal static bool ToSheet(RetranslationPlanGrid.PlanDayData plan, Excel.Workbook book, Excel.Worksheet sheet, frmToExcelProgress fToExcelProgress)
        {
            if (plan == null || sheet == null)
                return false;

            // Row 1 stays empty, the header takes rows 2 and 3, and data starts at row 4.
            int begin_row = 2;
            
            string name = plan.GetPlanDayName();
            if (name == null)
                return false;

            int progress = 0;
             
            if (fToExcelProgress != null)
                fToExcelProgress.Invoke((MethodInvoker)delegate { fToExcelProgress.Info = name; });
            sheet.Name = name;

            //Add table header
            ((Excel.Range)sheet.Cells[begin_row, 1]).EntireColumn.ColumnWidth = 15;
            Excel.Range r;
            r = sheet.get_Range(sheet.Cells[begin_row, 1], sheet.Cells[begin_row + 1, 1]);
            r.Merge();
            // The corner cell A2:A3 is merged and crossed with a diagonal line above the name
            // column.
            SetBorders(r, 3);
            r.Borders[Excel.XlBordersIndex.xlDiagonalDown].Weight = 1;
            // SplitRow 3 and SplitColumn 1 freeze the header rows and the name column while
            // scrolling.
            sheet.Application.ActiveWindow.SplitRow = begin_row - 1 + 2;
            sheet.Application.ActiveWindow.SplitColumn = 1;
            sheet.Application.ActiveWindow.FreezePanes = true;
            
            int length = 4;

            for (int s = 0; s < 24; s++)
            {
                // Hour s takes columns s*4+2 to s*4+5, so hour 0 is columns 2–5 and hour 23 is
                // columns 94–97.
                int col = s * length + 2;
                for (int c = 0; c < length; c++)
                {
                    Excel.Range r2 = (Excel.Range)sheet.Cells[begin_row + 1, col + c];
                    r2.EntireColumn.ColumnWidth = 3.14;
                    r2.Font.Size = 7;
                    r2.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    r2.Borders.Weight = 1;
                    r2.Borders.LineStyle = Excel.Constants.xlSolid;
                    // The lower header row labels the quarters 0, 15, 30 and 45.
                    r2.Value2 = (c * 15).ToString();
                }
                Excel.Range r3 = sheet.get_Range(sheet.Cells[begin_row, col], sheet.Cells[begin_row, col + length - 1]);
                r3.Merge();
                r3.Font.Size = 7;
                r3.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                r3.Value2 = s.ToString();
                Excel.Range r4 = sheet.get_Range(sheet.Cells[begin_row, col], sheet.Cells[begin_row + 1, col + length - 1]);
                SetBorders(r4,3);
            }

            if (fToExcelProgress != null)
                fToExcelProgress.Invoke((MethodInvoker)delegate { fToExcelProgress.MaxProgress2 = plan.Lines.Count; });

            int data_row = begin_row + 2;
            ///Add line data
            foreach (string key in plan.Lines.Keys)
            {
                RetranslationPlanGrid.LineData line = plan.Lines[key];
                if (fToExcelProgress != null)
                {
                    // Invoke runs synchronously, so progress rises by one for each line before the
                    // cancel flag is checked.
                    fToExcelProgress.Invoke((MethodInvoker)delegate { fToExcelProgress.Progress2 = progress++; });
                    if (fToExcelProgress.IsCanceling)
                        return false;
                }
                int totalitems = 0;
                foreach (string axisid in line.AxisData.Keys)
                {
                    SortedList<TimeSpan, RetranslationPlanGrid.IntervalData> axData = line.AxisData[axisid];
                    totalitems += axData.Count;
                }
                // A line whose axes hold no intervals is skipped without using any rows.
                if (totalitems == 0)
                    continue;
                AddLineToReport(data_row, null, sheet, line, plan.Duration);
                data_row += 2;
            }
            ((Excel.Range)sheet.Cells[1, 1]).Select();
            return true;
        }

        private static void AddLineToReport(int begin_row, object style, Excel.Worksheet sheet, RetranslationPlanGrid.LineData line, TimeSpan duration)
        {
            // The upper row (height 30) holds the user name and the interval blocks, and the lower
            // row (height 10) stays empty.
            Excel.Range username = (Excel.Range)sheet.Cells[begin_row, 1];
            Excel.Range emptydata = (Excel.Range)sheet.Cells[begin_row + 1, 1];
            //Set row heights
            username.EntireRow.RowHeight = 30;
            username.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            username.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            username.Value2 = line.UserName;
            emptydata.EntireRow.RowHeight = 10;

            SetBorders(username, 3);
            SetBorders(emptydata, 3);
            for (int i = 0; i < 24; i++)
            {
                // Every hour block is bordered in both rows, whether or not an interval covers it.
                Excel.Range hoursu = sheet.get_Range(sheet.Cells[begin_row, i * 4 + 2], sheet.Cells[begin_row, i * 4 + 1 + 4]);
                Excel.Range hoursd = sheet.get_Range(sheet.Cells[begin_row + 1, i * 4 + 2], sheet.Cells[begin_row + 1, i * 4 + 1 + 4]);
                SetBorders(hoursu, 3);
                SetBorders(hoursd, 3);
            }
            #region - Drawing

            if (line.AxisData.ContainsKey("input"))
            {
                SortedList<TimeSpan, RetranslationPlanGrid.IntervalData> axData = line.AxisData["input"];
                TimeSpan tskey = TimeSpan.MinValue;

                int rightcolumn = 0;
                // Intervals are walked from the latest to the earliest, and each block runs from
                // its start column to just before the next interval's start. Starting at 96 makes
                // the last block end at column 97, the final quarter of hour 23.
                int leftcolumn = 96;
                int hours = 0;
                int minutes = 0;

                for (int i = axData.Count - 1; i >= 0; i--)
                {
                    tskey = axData.Keys[i];
                    RetranslationPlanGrid.IntervalData data = axData[tskey];
                    // Keys equal to TimeSpan.MinValue are skipped and leave the boundary
                    // unchanged.
                    if (tskey != TimeSpan.MinValue)
                    {
                        hours = (int)tskey.TotalHours;
                        // minutes is the quarter index 0–3, rounded down. For a key of 10:40,
                        // hours is 10 and quarter is (0.667*4)=2, so rightcolumn is 43 and the
                        // block starts at column 44, the 10:30 cell.
                        minutes = (int)((tskey.TotalHours - hours) * (4));
                        rightcolumn = hours * 4 + minutes+1;
                        Excel.Range firstTwoRow = sheet.get_Range(sheet.Cells[begin_row, rightcolumn + 1], sheet.Cells[begin_row, leftcolumn + 1]);
                        // Intervals whose UserName starts with one of these prefixes are not
                        // drawn, but they still set the boundary, so their columns stay blank.
                        bool isDisableSound = (
                            (data.UserName.StartsWith("Выключен")) ||
                            (data.UserName.StartsWith("Выключить")) ||
                            (data.UserName.StartsWith("Switch off"))
                            );
                        if (!isDisableSound)   
                        {
                            firstTwoRow.Merge();

                            firstTwoRow.Font.Size = 9;
                            firstTwoRow.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                            firstTwoRow.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                            string sbegin;
                            // A time with zero seconds is shown as HH:MM (10:30:00 gives "10:30"),
                            // and any other time in full TimeSpan form.
                            if (data.Begin.Seconds != 0)
                                sbegin = data.Begin.ToString();
                            else
                                sbegin = string.Format("{0:D2}:{1:D2}", data.Begin.Hours, data.Begin.Minutes);
                            TimeSpan ts = data.GetEnd(axData, duration);
                            string send = ts.Seconds == 0 ? string.Format("{0:D2}:{1:D2}", ts.Hours, ts.Minutes) : ts.ToString();

                            // The label is the comment if there is one, otherwise the user name,
                            // followed on a new line by the begin–end range.
                            if (!string.IsNullOrEmpty(data.Comment))
                                firstTwoRow.Value2 = string.Format("{2}\n{0}-{1}", sbegin, send, data.Comment);
                            else if (!isDisableSound)                               
                                firstTwoRow.Value2 = string.Format("{2}\n{0}-{1}", sbegin, send, data.UserName);
                            SetBorders(firstTwoRow, 3);
                            // MetaData is cast to ISourceInfo, and its BackgroundColor is
                            // converted to an OLE colour for the cell interior.
                            if (!isDisableSound)
								firstTwoRow.Interior.Color = System.Drawing.ColorTranslator.ToOle(((RetranslationPlanGrid.ISourceInfo)data.MetaData).BackgroundColor);
                        }

                        // The earlier interval's block will end at rightcolumn, next to this
                        // block's first column, rightcolumn+1.
                        leftcolumn = rightcolumn - 1;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// All borders are first made continuous, and then only the four outer edges get the given
        /// weight; the callers shown pass 3.
        /// </summary>
        private static void SetBorders(Excel.Range range, int width)
        {
            if (range == null)
                return;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            range.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = width;
            range.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = width;
            range.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = width;
            range.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = width;
        }

        private static void SetBorders(Excel.Range range, object style)
        {
            if (range == null)
                return;
            range.Style = style; ;
        }
    }
}
