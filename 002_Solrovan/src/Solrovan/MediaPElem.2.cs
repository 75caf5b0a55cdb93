/*
 * The IMediaElem setters write straight into the native element's fields, and the getters return
 * the class's own properties. CurrentMarkup views the element's leading FONO_INFO as a markup it
 * does not own. The XML and attribute methods edit the element in place. OnDispose releases the
 * element. OnFinalize frees nothing; it only logs when Dispose was skipped.
 */
using System;
using System.Collections.Generic;

namespace Solrovan
{
    unsafe partial class MediaPElem
    {
        /// <summary>
        /// Each setter stores into the element's string buffer for that field, turning null into an
        /// empty string.
        /// </summary>
        string IMediaElem.Name { get { return Name; } set { Module1.SetAtlStringBuffer(&PElem->s_Name, value ?? ""); } }
        string IMediaElem.Comment { get { return Comment; } set { Module1.SetAtlStringBuffer(&PElem->s_Commenrs, value ?? ""); } }
        string IMediaElem.FileName { get { return FileName; } set { Module1.SetAtlStringBuffer(&PElem->s_FileName, value ?? ""); } }
        string IMediaElem.IdNumber { get { return IdNumber; } set { Module1.SetAtlStringBuffer(&PElem->s_IdNumber, value ?? ""); } }
        string IMediaElem.Rds { get { return Rds; } set { Module1.SetAtlStringBuffer(&PElem->s_Rds, value ?? ""); } }
        string IMediaElem.LcCode { get { return LcCode; } set { Module1.SetAtlStringBuffer(&PElem->s_LcCode, value ?? ""); } }
        string IMediaElem.Publisher { get { return Publisher; } set { Module1.SetAtlStringBuffer(&PElem->s_Publisher, value ?? ""); } }
        string IMediaElem.CDId { get { return CDId; } set { Module1.SetAtlStringBuffer(&PElem->s_CDId, value ?? ""); } }
        string IMediaElem.DDB_Owner { get { return DDB_Owner; } set { Module1.SetAtlStringBuffer(&PElem->s_DDB_Owner, value ?? ""); } }
        string IMediaElem.OwnerName { get { return OwnerName; } set { Module1.SetAtlStringBuffer(&PElem->s_OwnerName, value ?? ""); } }
        string IMediaElem.FirstReportLine { get { return FirstReportLine; } set { Module1.SetAtlStringBuffer(&PElem->s_FirstReportLine, value ?? ""); } }
        string IMediaElem.LastReportLine { get { return LastReportLine; } set { Module1.SetAtlStringBuffer(&PElem->s_LastReportLine, value ?? ""); } }

        int? IMediaElem.Version
        {
            get { return Version; }
            set
            {
                // A null Version clears the native nullable instead of storing 0, so "no version"
                // and version 0 stay distinct.
                if (value == null)
                    Module1.NullableSetNull(&PElem->Version);
                else
                    Module1.NullableSetValue(&PElem->Version, (int)value);
            }
        }

        /// <summary>
        /// The markup works on the element's own FONO_INFO, which the element starts with.
        /// </summary>
        public Markup CurrentMarkup
        {
            // The cast relies on the FONO_INFO lying at offset 0 of the element. The Markup made
            // here has OwnsInfo false, so disposing it leaves the element's info alone.
            get { return new Markup((FONO_INFO*)PElem); }
            // Copies the given markup's info into the element. The value must not be null, as its
            // GetFonoInfo is called.
            set { Module1.FonoInfoAssign((FONO_INFO*)PElem, value.GetFonoInfo()); }
        }

        public string ToXmlStr()
        {
            return new string(Module1.PElemToXml(PElem));
        }

        public void FromXmlStr(string str)
        {
            // A zero result means the engine rejected the XML, and this is raised as a
            // FentetorException.
            if (Module1.PElemFromXml(PElem, str) == 0)
                throw new FentetorException("MediaPElem::FromXmlStr : wrong element xml");
        }

        /// <summary>
        /// The attribute's value list is found by DbId, emptied and refilled in the given order.
        /// </summary>
        protected void SetAttribValues(Attribute attribute, List<AttributeValue> values)
        {
            // Finds the element's entry for this DbId or adds one, so values can be set on an
            // attribute the element did not have yet.
            PH_ATTRIB* attrib = Module1.PhAttribsFindOrAdd(&(PElem->m_Attribs), attribute.DbId);
            // Clearing comes before the null check, so a null list leaves the attribute present
            // with no values.
            Module1.PhAttribClearValues(attrib);
            if (values == null)
                return;
            // Values are added in list order with their DbId, name (null as empty) and JMPosition;
            // duplicates are passed on as given.
            foreach (AttributeValue v in values)
                Module1.PhAttribAddValue(attrib, v.DbId, v.Name ?? "", v.JMPosition);
        }

        private void OnDispose()
        {
            // PElem is cleared after the release, so a second call does not release it again.
            if (PElem != null)
                Module1.PElemRelease(PElem);
            PElem = null;
        }

        private void OnFinalize()
        {
            // Logs an assert with record type None when the wrapper is collected while still
            // holding its element.
            if (PElem != null)
                Solrovan.Sys.DebugLog.DoDbgLog("ERR_MSG", "ASSERT", "MediaPElem was not disposed!!!", Solrovan.Sys.EVT_LOG_TYPE.DL_NONE);
        }
    }
}
