using System.Linq;
using System;
using System.Windows.Forms;
using System.Drawing;


namespace Solrovan.PlanGrid
{
    /// <summary>
    /// Define a line interval information in a axis.
    /// </summary>
    public class LineIntervalData
    {
        /// <summary>
        /// Back color of this line interval (white unless given).
        /// </summary>
        public System.Drawing.Color BackColor;
        /// <summary>
        /// Who is the parent axis
        /// </summary>
        public PlanGridLineAxis Parent;
        /// <summary>
        /// Define the type of this line interval.
        /// </summary>
        public string AxisType;
        /// <summary>
        /// The begin time of this line interval.
        /// </summary>
        public TimeSpan Begin;
        /// <summary>
        /// Who order this line interval.
        /// </summary>
        public string UserName;
        /// <summary>
        /// Why order this line interval. (Special remark)
        /// </summary>
        public string Comment;

        private object _Tag;

        /// <summary>
        /// BackColor defaults to white.
        /// </summary>
        public LineIntervalData(string axis_type,TimeSpan begin,string user_name,string comment,object tag) : this(axis_type, begin, user_name, comment,Color.White, tag) { }
        /// <summary>
        /// A internal field by PlanGridLineAxis. Store the left-X coordinate value that converted by Begin value.
        /// </summary>
        internal int ViewLocationX=-1;
        public LineIntervalData(string axis_type, TimeSpan begin, string user_name, string comment,Color backcolor, object tag)
        {
            this.AxisType = axis_type;
            this.Begin = begin;
            this.UserName = user_name;
            this.Comment = comment;
            this.BackColor = backcolor;
            this.Tag = tag;
        }
        /// <summary>
        /// Automatically predict the end time of this line interval start from Begin to next LineIntervalData object's Begin. If this object is the end object then Interval is equals Parent(PlanGridLineAxis).Duration - Begin.
        /// </summary>
        public TimeSpan Interval
        {
            get
            {
                return GetInterval();
            }
        }

        private TimeSpan GetInterval()
        {
            // TimeSpan.MinValue marks a slot with no axis, and also a slot whose Begin no longer
            // maps to this same object in Parent.Intervals, for example after Begin was changed
            // without re-keying.
            if (Parent == null) return TimeSpan.MinValue;
            // Locks the collection so it cannot change between the key lookup and the search for
            // the next slot.
            lock (Parent.Intervals)
            {
                if ((Parent.Intervals.ContainsKey(this.Begin) && Parent.Intervals[Begin] == this))
                {
                    // Assumes Parent.Intervals enumerates in ascending key order, so the first key
                    // above Begin is the next slot. With 08:00, 09:30 and 12:00, the 09:30 slot
                    // gets 02:30.
                    var subsequent_item = (from i in Parent.Intervals where i.Key > this.Begin select i.Value).FirstOrDefault();
                    // The last slot runs to the end of the day: a Duration of 24:00 and a Begin of
                    // 18:00 give 06:00.
                    if (subsequent_item == null) return Parent.Duration - Begin;
                    else return subsequent_item.Begin - Begin;
                }
                else return TimeSpan.MinValue;
            }
        }

        /// <summary>
        /// You can bind a custom object to this property such as CDataRow or People object.
        /// </summary>
        public object Tag { get { return _Tag; } set { _Tag = value; } }

        /// <summary>
        /// When Interval is TimeSpan.MinValue, Add throws OverflowException for any Begin that is
        /// zero or positive.
        /// </summary>
        public TimeSpan GetEnd()
        {
            return Begin.Add(Interval);
        }
    }
}
