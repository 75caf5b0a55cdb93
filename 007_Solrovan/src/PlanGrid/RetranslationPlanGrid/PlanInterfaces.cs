using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    /// <summary>
    /// Day kinds as stored in the plan XML (day/@type).
    /// </summary>
    public enum WeekDayEnum
    {
        WD_ANY_DAY = 0,
        WD_WEEKEND = 1,
        WD_WORK = 2,
        WD_TO_SAVING_TIME_25H = 3,
        WD_TO_WINTER_TIME_23H = 4,
        WD_MON = 5,
        WD_TUES = 6,
        WD_WEDNES = 7,
        WD_THURS = 8,
        WD_FRI = 9,
        WD_SATUR = 10,
        WD_SUN = 11,
        WD_MONTH_DAY = 12
    }

    /// <summary>
    /// Day kinds of the plan's block list; they key the plan's days, so they stay below the
    /// month-day keys (day + month * 256).
    /// </summary>
    public enum DayType : short
    {
        Other = 0,
        AllDays = 1,
        Weekend = 2,
        Working = 3,
        ToSavingTime25H = 4,
        ToWinterTime23H = 5,
        Monday = 6,
        Tuesday = 7,
        Wednesday = 8,
        Thursday = 9,
        Friday = 10,
        Saturday = 11,
        Sunday = 12
    }

    public delegate void MessageHandler(string message);

    /// <summary>
    /// Host object stored in the plan: it reads and writes its own attributes of a plan element.
    /// </summary>
    public interface IPlanObject
    {
        void LoadFromXML(XmlElement element);
        void SaveToXML(XmlElement element);
        string UserName { get; }
    }

    /// <summary>
    /// Output line of the plan.
    /// </summary>
    public interface ILineObject : IPlanObject
    {
        string UID { get; }
    }

    /// <summary>
    /// Line that creates the source objects of its axes.
    /// </summary>
    public interface ILineData
    {
        ISourceInfo CreateInterval(string axis_type);
    }

    /// <summary>
    /// Input source planned for an interval.
    /// </summary>
    public interface ISourceInfo : IPlanObject
    {
        Color BackgroundColor { get; }
    }

    /// <summary>
    /// The host's catalogue of line types and sources.
    /// </summary>
    public interface IPlanInformation
    {
        List<LineTypeData> GetAxises();
        /// <summary>Null when the line type is unknown.</summary>
        ILineObject CreateLineObject(string line_type);
        bool Validate(ILineObject line, out string error);
        bool Validate(ISourceInfo source, out string error);
    }
}
