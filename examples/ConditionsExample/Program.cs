/*
 * Command-line sample that checks a saved condition and then prints a plan. The arguments after
 * the two file names fill a ConditionsCheckSource, each converted to the type the condition
 * declares for that variable. The plan XML is then loaded through PlanData with PlanInfo as
 * catalogue, and every interval of every axis, line and day is printed with its begin and end.
 * Line and Source keep only the XML attributes of their elements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using Solrovan.Conditions;
using Solrovan.PlanGrid;
using Solrovan.PlanGrid.RetranslationPlanGrid;

namespace ConditionsExample
{
    /// <summary>
    /// ConditionsExample condition.xml plan.xml [name=value ...]: checks the saved condition over the
    /// variables given, then prints the intervals of the plan.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Condition condition = Condition.Load(args[0]);
            if (condition == null)
            {
                Console.WriteLine("The condition file {0} cannot be read.", args[0]);
                return;
            }
            var source = new ConditionsCheckSource();
            for (int i = 2; i < args.Length; i++)
            {
                // A limit of 2 splits only at the first '=', so "k=a=b" sets k to "a=b".
                string[] nv = args[i].Split(new[] { '=' }, 2);
                // The invariant culture makes "1.5" parse the same way on every machine.
                source.VarTable[nv[0]] = Convert.ChangeType(nv[1], condition.VarTypesTable[nv[0]].Type, CultureInfo.InvariantCulture);
            }
            Console.WriteLine("condition: {0}", condition.Check(source));

            var doc = new XmlDocument();
            doc.Load(args[1]);
            // Console.WriteLine serves as the MessageHandler, so plan messages go to the console.
            var plan = new PlanData(doc.DocumentElement, new PlanInfo(), Console.WriteLine);
            // Each interval ends at the next interval's begin or at the day's length. For example,
            // begins of 00:00 and 08:00 on a 24-hour day print 00:00:00-08:00:00 and
            // 08:00:00-1.00:00:00. The last column shows the comment, or the source name when the
            // comment is empty.
            foreach (PlanDayData day in plan.Days.Values)
                foreach (LineData line in day.Lines.Values)
                    foreach (KeyValuePair<string, SortedList<TimeSpan, IntervalData>> axis in line.AxisData)
                        foreach (IntervalData interval in axis.Value.Values)
                            Console.WriteLine("{0} {1} {2}: {3}-{4} {5}", day.GetPlanDayName(), line.UserName, axis.Key,
                                interval.Begin, interval.GetEnd(axis.Value, day.Duration), string.IsNullOrEmpty(interval.Comment) ? interval.UserName : interval.Comment);
        }
    }

    /// <summary>Accepts every line type; lines and sources keep their own attributes.</summary>
    class PlanInfo : IPlanInformation
    {
        public List<LineTypeData> GetAxises() { return new List<LineTypeData>(); }
        public ILineObject CreateLineObject(string line_type) { return new Line(); }
        /// <summary>
        /// GetAttribute gives an empty string for a missing uid, which fails this check.
        /// </summary>
        public bool Validate(ILineObject line, out string error) { error = line.UID == "" ? "line without uid" : null; return error == null; }
        public bool Validate(ISourceInfo source, out string error) { error = null; return true; }
    }

    class Line : ILineObject, ILineData
    {
        XmlElement saved;
        public string UID { get { return saved.GetAttribute("uid"); } }
        public string UserName { get { return saved.GetAttribute("name"); } }
        /// <summary>
        /// A shallow clone copies the element's attributes but none of its children.
        /// </summary>
        public void LoadFromXML(XmlElement element) { saved = (XmlElement)element.CloneNode(false); }
        public void SaveToXML(XmlElement element) { foreach (XmlAttribute a in saved.Attributes) element.SetAttribute(a.Name, a.Value); }
        public ISourceInfo CreateInterval(string axis_type) { return new Source(); }
    }

    class Source : ISourceInfo
    {
        XmlElement saved;
        public string UserName { get { return saved.GetAttribute("source"); } }
        public Color BackgroundColor { get { return ColorTranslator.FromHtml(saved.GetAttribute("color")); } }
        public void LoadFromXML(XmlElement element) { saved = (XmlElement)element.CloneNode(false); }
        /// <summary>
        /// Unlike Line, only the source attribute is written back.
        /// </summary>
        public void SaveToXML(XmlElement element) { element.SetAttribute("source", UserName); }
    }
}
