/*
 * Carries one parsed entry in public, writable fields. The constructor copies each argument into
 * its field one to one and checks none of them, so a null string argument stays null in its field.
 */
using System;
using System.Diagnostics;

namespace Solrovan.Parser
{
    /// <summary>
    /// One log entry read by LogParser in list mode.
    /// </summary>
    public class RecordData
    {
        public string ThreadName;
        public string SourceName;
        public DateTime DateTime;
        public string RecordType;
        public string GroupType;
        public string GroupTypeLow;
        public string Message;
        /// <summary>
        /// MsgType is an EventLogEntryType value, such as Error, Warning or Information, and is
        /// kept apart from the RecordType string.
        /// </summary>
        public EventLogEntryType MsgType;

        public RecordData(string thread_name, string source_name, DateTime datetime, string record_type, string group_type, string group_type_low, string message, EventLogEntryType msg_type)
        {
            this.ThreadName = thread_name;
            this.SourceName = source_name;
            this.DateTime = datetime;
            this.RecordType = record_type;
            this.GroupType = group_type;
            this.GroupTypeLow = group_type_low;
            this.Message = message;
            this.MsgType = msg_type;
        }
    }
}
