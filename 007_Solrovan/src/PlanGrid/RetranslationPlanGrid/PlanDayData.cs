using System;
using System.Collections.Generic;
using MSExel = Microsoft.Office.Interop.Excel;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    /// <summary>
    /// The lines of one plan day, keyed by the line UID.
    /// </summary>
    public class PlanDayData
    {
        private Dictionary<string, LineData> lines = new Dictionary<string, LineData>();
        private WeekDayEnum dayType = WeekDayEnum.WD_ANY_DAY;
        private byte day;
        private byte month;

        public Dictionary<string, LineData> Lines
        {
            get { return lines; }
        }

        public WeekDayEnum DayType
        {
            get { return dayType; }
            set { dayType = value; }
        }

        /// <summary>Day of month, for WD_MONTH_DAY only.</summary>
        public byte Day
        {
            get { return day; }
            set { day = value; }
        }

        /// <summary>Month, for WD_MONTH_DAY only.</summary>
        public byte Month
        {
            get { return month; }
            set { month = value; }
        }

        /// <summary>
        /// 25 hours on the day of the change to saving time, 23 on the day of the change to winter
        /// time, 24 otherwise.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                if (dayType == WeekDayEnum.WD_TO_SAVING_TIME_25H)
                    return TimeSpan.FromHours(25);
                if (dayType == WeekDayEnum.WD_TO_WINTER_TIME_23H)
                    return TimeSpan.FromHours(23);
                return TimeSpan.FromHours(24);
            }
        }

        /// <summary>
        /// Name of the day, used as its sheet name; "DD.MM" for a day of month, null for an unknown
        /// kind.
        /// </summary>
        public string GetPlanDayName()
        {
            switch (dayType)
            {
                case WeekDayEnum.WD_ANY_DAY: return Localization.Getting.EO("All days", "Все дни");
                case WeekDayEnum.WD_WEEKEND: return Localization.Getting.EO("Weekend", "Выходные");
                case WeekDayEnum.WD_WORK: return Localization.Getting.EO("Working days", "Рабочие дни");
                case WeekDayEnum.WD_TO_SAVING_TIME_25H: return Localization.Getting.EO("Saving time (25h)", "Переход 25ч");
                case WeekDayEnum.WD_TO_WINTER_TIME_23H: return Localization.Getting.EO("Winter time (23h)", "Переход 23ч");
                case WeekDayEnum.WD_MON: return Localization.Getting.EO("Monday", "Понедельник");
                case WeekDayEnum.WD_TUES: return Localization.Getting.EO("Tuesday", "Вторник");
                case WeekDayEnum.WD_WEDNES: return Localization.Getting.EO("Wednesday", "Среда");
                case WeekDayEnum.WD_THURS: return Localization.Getting.EO("Thursday", "Четверг");
                case WeekDayEnum.WD_FRI: return Localization.Getting.EO("Friday", "Пятница");
                case WeekDayEnum.WD_SATUR: return Localization.Getting.EO("Saturday", "Суббота");
                case WeekDayEnum.WD_SUN: return Localization.Getting.EO("Sunday", "Воскресенье");
                case WeekDayEnum.WD_MONTH_DAY: return string.Format("{0:D2}.{1:D2}", day, month);
            }
            return null;
        }

        public bool ExportToExcelSheet(MSExel.Workbook wb, MSExel.Worksheet sh, Excel.frmToExcelProgress fToExcelProgress)
        {
            return Excel.Export.ToSheet(this, wb, sh, fToExcelProgress);
        }
    }

    /// <summary>
    /// One output line of a day: its host object and its intervals per axis type.
    /// </summary>
    public class LineData
    {
        public string Type;
        public string UserName;
        public ILineObject MetaData;
        /// <summary>Null until the line is loaded.</summary>
        public Dictionary<string, SortedList<TimeSpan, IntervalData>> AxisData;
    }

    /// <summary>
    /// One interval of an axis: from Begin until the next interval's begin or the end of the day.
    /// </summary>
    public class IntervalData
    {
        public IntervalData(ISourceInfo meta)
        {
            MetaData = meta;
        }

        public ISourceInfo MetaData;
        public string UserName = string.Empty;
        public TimeSpan Begin;
        public string Comment;

        /// <summary>
        /// The begin of the next interval on the axis, or the duration of the day for the last one.
        /// </summary>
        public TimeSpan GetEnd(SortedList<TimeSpan, IntervalData> axis, TimeSpan duration)
        {
            foreach (TimeSpan key in axis.Keys)
                if (key > Begin)
                    return key;
            return duration;
        }
    }
}
