using System;
using System.Collections.Generic;

namespace Solrovan.PlanGrid
{
    /// <summary>
    /// One axis of a plan grid line: its intervals keyed and ordered by their begin time, over a
    /// day of Duration.
    /// </summary>
    public class PlanGridLineAxis
    {
        private SortedList<TimeSpan, LineIntervalData> intervals = new SortedList<TimeSpan, LineIntervalData>();
        private TimeSpan duration = TimeSpan.FromHours(24);

        public SortedList<TimeSpan, LineIntervalData> Intervals
        {
            get { return intervals; }
        }

        public TimeSpan Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// Puts the interval on this axis under its begin time.
        /// </summary>
        public void Add(LineIntervalData interval)
        {
            lock (intervals)
            {
                intervals.Add(interval.Begin, interval);
                interval.Parent = this;
            }
        }
    }
}
