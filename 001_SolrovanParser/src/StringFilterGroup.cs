/*
 * Classifies a text record into a message category by running four StringFilter conditions in
 * fixed priority, Exclude, Error, Warning, then Information, the first that answers Yes deciding
 * the result. The filters and several flag and name-list settings are exposed as XML-serializable
 * properties; the flags and lists are only stored here, and Result does not read them. Because
 * StringFilter's journal callback is not serialized, SetInStatusJurnal is how a deserialized or
 * callback-less group gets one.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Solrovan.Parser;

namespace Solrovan.Parser
{
    [Serializable]
    public class StringFilterGroup
    {
        private StringFilter pExcludeExp;
        private StringFilter pErrorExp;
        private StringFilter pWarningExp;
        private StringFilter pInformationExp;

        private bool pGettingError;
        private bool pGettingWarning;
        private bool pGettingInformation;

        private List<string> pFilterByMachineNames;
        private List<string> pFilterBySourceNames;
        private bool pIsFilterByMachineName;
        private bool pIsFilterBySourceNames;

        /// <summary>
        /// Getting* flags start true and both name filters start empty and switched off; the four
        /// filters may be null, which Result and IsEmpty allow.
        /// </summary>
        private void Initialization(StringFilter exclude, StringFilter error, StringFilter warning, StringFilter info)
        {
            this.ExcludeExp = exclude;
            this.ErrorExp = error;
            this.WarningExp = warning;
            this.InformationExp = info;

            this.pGettingError = true;
            this.pGettingWarning = true;
            this.pGettingInformation = true;

            this.pFilterByMachineNames = new List<string>();
            this.pFilterBySourceNames = new List<string>();
            this.pIsFilterByMachineName = false;
            this.pIsFilterBySourceNames = false;
        }

        public StringFilterGroup(string exclude, string error, string warning, string info,
                                 InStatusJurnal status_jurnal)
        {
            StringFilter excludeexp = null;
            StringFilter errorexp = null;
            StringFilter warningexp = null;
            StringFilter informationexp = null;

            warningexp = null;
            errorexp = null;
            informationexp = null;

            // Each filter gets its category and the shared callback; an error found by the trial
            // evaluation during StringFilter construction is returned as Error without reaching
            // this callback, since the callback is assigned afterwards.
            excludeexp = new StringFilter(MessagesType.Exclude, status_jurnal, exclude);
            errorexp = new StringFilter(MessagesType.Error, status_jurnal, error);
            warningexp = new StringFilter(MessagesType.Warning, status_jurnal, warning);
            informationexp = new StringFilter(MessagesType.Information, status_jurnal, info);
            this.Initialization(excludeexp, errorexp, warningexp, informationexp);
        }

        public StringFilterGroup(StringFilter exclude, StringFilter error, StringFilter warning, StringFilter info)
        {
            this.Initialization(exclude, error, warning, info);
        }

        public StringFilterGroup(InStatusJurnal status_jurnal)
        {
            StringFilter excludeexp = null;
            StringFilter errorexp = null;
            StringFilter warningexp = null;
            StringFilter informationexp = null;

            warningexp = null;
            errorexp = null;
            informationexp = null;

            // Each filter gets its category before an empty Expression, so Exclude, Error and
            // Warning compile to the false literal and never match.
            excludeexp = new StringFilter(MessagesType.Exclude, status_jurnal);
            errorexp = new StringFilter(MessagesType.Error, status_jurnal);
            warningexp = new StringFilter(MessagesType.Warning, status_jurnal);
            informationexp = new StringFilter(MessagesType.Information, status_jurnal);
            this.Initialization(excludeexp, errorexp, warningexp, informationexp);
        }

        /// <summary>
        /// Public parameterless constructor, as XmlSerializer requires; the filters start without a
        /// journal callback.
        /// </summary>
        public StringFilterGroup()
        {
            StringFilter excludeexp = null;
            StringFilter errorexp = null;
            StringFilter warningexp = null;
            StringFilter informationexp = null;

            warningexp = null;
            errorexp = null;
            informationexp = null;

            excludeexp = new StringFilter(MessagesType.Exclude, null);
            errorexp = new StringFilter(MessagesType.Error, null);
            warningexp = new StringFilter(MessagesType.Warning, null);
            informationexp = new StringFilter(MessagesType.Information, null);
            this.Initialization(excludeexp, errorexp, warningexp, informationexp);
        }

        public MessagesType Result(string record)
        {
            // Returned when no Error, Warning or Information expression is set, and when
            // InformationExp is null.
            MessagesType inresult = MessagesType.Information;

            // With all three empty or null the record is Information without evaluating even
            // ExcludeExp; an Exclude of "debug" with the rest empty still yields Information for a
            // record containing debug.
            if (string.IsNullOrEmpty(ErrorExp?.Expression) && string.IsNullOrEmpty(WarningExp?.Expression) && string.IsNullOrEmpty(InformationExp?.Expression))
            {
                return inresult;
            }

            // The order sets priority: a record matching both Exclude and Error is Exclude. A
            // filter that returns Error for a bad expression counts as no match and falls through
            // to the next.
            if (this.ExcludeExp != null &&
                this.ExcludeExp.ExpResult(record) == StringFilterResult.Yes)
            {
                return MessagesType.Exclude;
            }
            if (this.ErrorExp != null &&
                this.ErrorExp.ExpResult(record) == StringFilterResult.Yes)
            {
                return MessagesType.Error;
            }
            if (this.WarningExp != null &&
                this.WarningExp.ExpResult(record) == StringFilterResult.Yes)
            {
                return MessagesType.Warning;
            }
            // An existing Information filter that does not match makes the record Unknown, so with
            // a non-empty Information expression a record must match one of the four to get a
            // category.
            if (this.InformationExp != null)
            {
                if (this.InformationExp.ExpResult(record) == StringFilterResult.Yes)
                {
                    return MessagesType.Information;
                }
                else
                {
                    return MessagesType.Unknown;
                }
            }
            else
            {
                return inresult;
            }
        }

        public void SetInStatusJurnal(InStatusJurnal status_jurnal)
        {
            // Reassigns the callback on every non-null filter.
            if (this.ExcludeExp != null)
            {
                this.ExcludeExp.StatusJurnalMethod = status_jurnal;
            }
            if (this.ErrorExp != null)
            {
                this.ErrorExp.StatusJurnalMethod = status_jurnal;
            }
            if (this.WarningExp != null)
            {
                this.WarningExp.StatusJurnalMethod = status_jurnal;
            }
            if (this.InformationExp != null)
            {
                this.InformationExp.StatusJurnalMethod = status_jurnal;
            }

            return;
        }

        [XmlElement]
        public StringFilter ExcludeExp
        {
            get
            {
                StringFilter tmp = this.pExcludeExp;
                return tmp;
            }
            set
            {
                // A replacement filter keeps its own callback; call SetInStatusJurnal afterwards
                // to share this group's one.
                if (this.pExcludeExp == value) { return; }
                this.pExcludeExp = value;
            }
        }
        [XmlElement]
        public StringFilter ErrorExp
        {
            get
            {
                StringFilter tmp = this.pErrorExp;
                return tmp;
            }
            set
            {
                if (this.pErrorExp == value) { return; }
                this.pErrorExp = value;
            }
        }
        [XmlElement]
        public StringFilter WarningExp
        {
            get
            {
                StringFilter tmp = this.pWarningExp;
                return tmp;
            }
            set
            {
                if (this.pWarningExp == value) { return; }
                this.pWarningExp = value;
            }
        }
        [XmlElement]
        public StringFilter InformationExp
        {
            get
            {
                StringFilter tmp = this.pInformationExp;
                return tmp;
            }
            set
            {
                if (this.pInformationExp == value) { return; }
                this.pInformationExp = value;
            }
        }
        [XmlAttribute]
        public bool GettingError
        {
            get
            {
                bool tmp = this.pGettingError;
                return tmp;
            }
            set
            {
                this.pGettingError = value;
            }
        }
        [XmlAttribute]
        public bool GettingWarning
        {
            get
            {
                bool tmp = this.pGettingWarning;
                return tmp;
            }
            set
            {
                this.pGettingWarning = value;
            }
        }
        [XmlAttribute]
        public bool GettingInformation
        {
            get
            {
                bool tmp = this.pGettingInformation;
                return tmp;
            }
            set
            {
                this.pGettingInformation = value;
            }
        }


        [XmlElement]
        public bool IsFilterByMachineName
        {
            get
            {
                bool tmp = this.pIsFilterByMachineName;
                return tmp;
            }
            set
            {
                if (this.pIsFilterByMachineName == value) { return; }
                this.pIsFilterByMachineName = value;
            }
        }
        [XmlElement]
        public List<string> FilterByMachineNames
        {
            get
            {
                List<string> tmp = this.pFilterByMachineNames;
                return tmp;
            }
            set
            {
                if (this.pFilterByMachineNames == value) return;
                this.pFilterByMachineNames = value;
            }
        }

        [XmlElement]
        public bool IsFilterBySourceNames
        {
            get
            {
                bool tmp = this.pIsFilterBySourceNames;
                return tmp;
            }
            set
            {
                if (this.pIsFilterBySourceNames == value) { return; }
                this.pIsFilterBySourceNames = value;
            }
        }
        [XmlElement]
        public List<string> FilterBySourceNames
        {
            get
            {
                List<string> tmp = this.pFilterBySourceNames;
                return tmp;
            }
            set
            {
                if (this.pFilterBySourceNames == value) return;
                this.pFilterBySourceNames = value;
            }
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                // True only when all four filters are null; filters with empty expressions still
                // count as present.
                if (ExcludeExp == null)
                    if (ErrorExp == null)
                        if (WarningExp == null)
                            if (InformationExp == null)
                                return true;
                return false;
            }
        }
    }
}
