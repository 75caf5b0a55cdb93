using System;
using System.Diagnostics;

namespace Solrovan.Parser
{
    /// <summary>
    /// A message for the journal callback (InStatusJurnal). A fatal message means the expression or
    /// the read it belongs to cannot go on.
    /// </summary>
    public class JurnalMessage
    {
        public string Message;
        public string SourceName;
        public int EventId;
        public EventLogEntryType MsgType;
        public bool Fatal;

        public JurnalMessage(string infostr, string source_name, int event_id, EventLogEntryType msg_type, bool fatal)
        {
            this.Message = infostr;
            this.SourceName = source_name;
            this.EventId = event_id;
            this.MsgType = msg_type;
            this.Fatal = fatal;
        }
    }
}
