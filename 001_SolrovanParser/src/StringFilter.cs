/*
 * A PolishNotationCondition bound to one message category (MsgType) that turns evaluation failures
 * into an Error result, reported to a journal callback, instead of an exception. An empty
 * expression for any category but Information compiles to the single false literal, so such a
 * filter never matches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using Solrovan.Parser;

namespace Solrovan.Parser
{
    [Serializable]
    public class StringFilter : PolishNotationCondition
    {
        private MessagesType pMsgType;
        /// <summary>
        /// Not serialized; after XML deserialization it is null until set, for example by
        /// StringFilterGroup.SetInStatusJurnal.
        /// </summary>
        [XmlIgnore]
        public InStatusJurnal StatusJurnalMethod;

        public StringFilter(MessagesType type, InStatusJurnal status_jurnal_method, string expression)
            : base(expression)
        {
            this.MsgType = type;
            this.StatusJurnalMethod = status_jurnal_method;
        }
        public StringFilter(MessagesType type, InStatusJurnal status_jurnal_method)
        {
            this.MsgType = type;
            this.Expression = string.Empty;
            this.StatusJurnalMethod = status_jurnal_method;
        }
        public StringFilter()
        {
            this.MsgType = MessagesType.Unknown;
            this.Expression = string.Empty;
            this.StatusJurnalMethod = null;
        }

        protected override List<string> GetWorkexp(string value)
        {
            List<string> workexp = null;

            workexp = new List<string>();
            // Tests this.Expression rather than value; a null Expression never reaches here,
            // because the setter then just clears workexp.
            if (MsgType != MessagesType.Information && this.Expression == string.Empty)
            {
                workexp.Add("-");
                return workexp;
            }

            workexp = base.GetWorkexp(value, workexp);
            return workexp;
        }

        public override StringFilterResult ExpResult(string record)
        {
            JurnalMessage cache = null;
            string msg_type = null;
            StringFilterResult value = StringFilterResult.No;

            try
            {
                value = base.ExpResult(record);
            }
            catch (Exception)
            {
                // Any exception from evaluation becomes Error; it is reported only when a callback
                // is set.
                if (this.StatusJurnalMethod == null) return StringFilterResult.Error;
                msg_type = "Unknown";
                switch (this.MsgType)
                {
                    case MessagesType.Exclude: { msg_type = "Exclude"; break; }
                    case MessagesType.Error: { msg_type = "Error"; break; }
                    case MessagesType.Warning: { msg_type = "Warning"; break; }
                    case MessagesType.Information: { msg_type = "Information"; break; }
                }
                // The report is marked fatal and names the filter category, not the record.
                cache = new JurnalMessage("Error in the LOG Analyser Service\nLogical expression for " + msg_type +
                                          " specified is no correct!", "log_analyser_service",
                                          0, EventLogEntryType.Error, true);

                this.StatusJurnalMethod.Invoke(cache);

                return StringFilterResult.Error;
            }
            return value;
        }


        [XmlAttribute]
        public MessagesType MsgType
        {
            get
            {
                MessagesType tmp = this.pMsgType;
                return tmp;
            }
            set
            {
                if (this.pMsgType == value) { return; }
                this.pMsgType = value;
                // Only a change to Exclude with an empty expression rebuilds workexp, into the
                // false literal; other category changes keep the list built earlier.
                if (this.pMsgType == MessagesType.Exclude && Expression == string.Empty)
                {
                    this.workexp = this.GetWorkexp(this.Expression);
                    this.ExpResult(string.Empty);
                }
            }
        }
    }
}
