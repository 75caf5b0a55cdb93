// Stands in for the native broadcast engine: its media elements (P_ELEM), their attribute lists,
// markup labels and sound file info. The element library is elements.xml of the engine's data
// folder: <elements><element .../>...</elements>, each element in the form ToXmlStr gives; a
// relative sound file name is taken from the data folder. The engine hands out a copy of a library
// element, which its wrapper frees when disposed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Solrovan;
using SolrovanEngine;

namespace SolrovanEngine
{
    public static unsafe class EngineMedia
    {
        /// <summary>
        /// A label that is not set.
        /// </summary>
        public const int SR_NIL = -1;

        static readonly string[] StringNames = { "name", "comment", "file_name", "id_number", "rds", "lc_code", "publisher", "cd_id", "ddb_owner", "owner_name", "first_report_line", "last_report_line" };
        static readonly string[] LabelNames = { "flags", "rel_start", "deleted_pos", "end", "intro1", "intro2", "intro3", "roll_in", "roll_out", "fade_in", "fade_out" };
        static readonly int MainInfoOffset = (int)Marshal.OffsetOf(typeof(P_ELEM), "MainInfo");

        static AtlStringBuffer*[] Strings(P_ELEM* el)
        {
            return new AtlStringBuffer*[] { &el->s_Name, &el->s_Commenrs, &el->s_FileName, &el->s_IdNumber, &el->s_Rds, &el->s_LcCode, &el->s_Publisher, &el->s_CDId, &el->s_DDB_Owner, &el->s_OwnerName, &el->s_FirstReportLine, &el->s_LastReportLine };
        }

        static int* Labels(FONO_LABEL_INFO* li) { return &li->flags; }

        /// <summary>
        /// A copy of the library element of that id, or null.
        /// </summary>
        public static IMediaElem OpenElement(uint db_id)
        {
            foreach (XmlElement e in EngineData.Read("elements.xml", "elements").GetElementsByTagName("element"))
                if (EngineData.Attr(e, "db_id") == db_id.ToString(CultureInfo.InvariantCulture))
                {
                    P_ELEM* el = NewElement();
                    FromXml(el, e.OuterXml);
                    return new MediaPElem(el);
                }
            return null;
        }

        public static List<uint> ElementIds()
        {
            List<uint> ids = new List<uint>();
            foreach (XmlElement e in EngineData.Read("elements.xml", "elements").GetElementsByTagName("element"))
                ids.Add(uint.Parse(e.GetAttribute("db_id"), CultureInfo.InvariantCulture));
            return ids;
        }

        /// <summary>
        /// An empty element: no labels set, no version.
        /// </summary>
        internal static P_ELEM* NewElement()
        {
            P_ELEM* el = (P_ELEM*)NativeHeap.Alloc(sizeof(P_ELEM));
            for (int t = 1; t < LabelNames.Length; ++t)
                Labels(&el->Info.li)[t] = t >= 4 && t <= 6 ? 0 : SR_NIL;
            return el;
        }

        internal static void FreeElement(P_ELEM* el)
        {
            foreach (AtlStringBuffer* s in Strings(el))
                CStrings.Free(&s->Handle);
            ClearAttribs(&el->m_Attribs);
            NativeHeap.Free(el);
        }

        static string Num(long v) { return v.ToString(CultureInfo.InvariantCulture); }

        internal static string ToXml(P_ELEM* el)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement e = doc.CreateElement("element");
            doc.AppendChild(e);
            e.SetAttribute("type", Num(el->Type));
            e.SetAttribute("db_id", Num(el->nDbId));
            e.SetAttribute("sampling_frequency", Num(el->nSamplingFrequency));
            e.SetAttribute("id_in_schedule_block", Num(el->nIdInScheduleBlock));
            e.SetAttribute("remote_cmd", Num(el->nRemoteCmd));
            e.SetAttribute("cmd", Num((uint)el->nCmd));
            e.SetAttribute("cmd2", Num((uint)el->nCmd2));
            e.SetAttribute("max_lvl", el->fMaxLvl.ToString("R", CultureInfo.InvariantCulture));
            e.SetAttribute("max_lvl_ok", Num(el->bMaxLvlOk));
            e.SetAttribute("radio_id", Num(el->nRadioID));
            e.SetAttribute("cd_track_id", Num(el->nCDTrackId));
            e.SetAttribute("ddb_id", Num(el->nDDB_ID));
            e.SetAttribute("ddb_time_stamp", Num(el->i64DBTimeStamp));
            if (el->Version.HasValue != 0)
                e.SetAttribute("version", Num(el->Version.Value));
            AtlStringBuffer*[] strings = Strings(el);
            for (int t = 0; t < strings.Length; ++t)
                e.SetAttribute(StringNames[t], CStrings.Text(strings[t]->Handle));
            XmlElement m = doc.CreateElement("markup");
            m.SetAttribute("freq", Num(el->Info.smplFreq));
            m.SetAttribute("total", Num(el->Info.smplTotal));
            m.SetAttribute("gain", el->Info.gain.ToString("R", CultureInfo.InvariantCulture));
            for (int t = 0; t < LabelNames.Length; ++t)
                m.SetAttribute(LabelNames[t], Num(Labels(&el->Info.li)[t]));
            e.AppendChild(m);
            foreach (IntPtr a in NativeLists.Elements(&el->m_Attribs.list, 0))
            {
                XmlElement x = doc.CreateElement("attrib");
                x.SetAttribute("id", Num(((PH_ATTRIB*)a)->id));
                foreach (IntPtr v in NativeLists.Elements(&((PH_ATTRIB*)a)->values, 0))
                {
                    XmlElement y = doc.CreateElement("value");
                    y.SetAttribute("id", Num(((PH_ATTRIB_VAL*)v)->id));
                    y.SetAttribute("pos", Num(((PH_ATTRIB_VAL*)v)->pos));
                    y.InnerText = CStrings.Text(((PH_ATTRIB_VAL*)v)->comment.Handle);
                    x.AppendChild(y);
                }
                e.AppendChild(x);
            }
            return e.OuterXml;
        }

        static long Read(XmlElement e, string name, long def)
        {
            return e.HasAttribute(name) ? long.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : def;
        }

        static float ReadFloat(XmlElement e, string name)
        {
            return e.HasAttribute(name) ? float.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// Sets the element from the text; what the text leaves out takes the value of a new
        /// element. A text that is not an element leaves it as it was and gives false.
        /// </summary>
        internal static bool FromXml(P_ELEM* el, string xml)
        {
            P_ELEM* n = NewElement();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement e = doc.DocumentElement;
                if (e.Name != "element")
                    throw new FormatException("not an element");
                n->Type = (int)Read(e, "type", 0);
                n->nDbId = (uint)Read(e, "db_id", 0);
                n->nSamplingFrequency = (uint)Read(e, "sampling_frequency", 0);
                n->nIdInScheduleBlock = (uint)Read(e, "id_in_schedule_block", 0);
                n->nRemoteCmd = (uint)Read(e, "remote_cmd", 0);
                n->nCmd = (int)Read(e, "cmd", 0);
                n->nCmd2 = (int)Read(e, "cmd2", 0);
                n->fMaxLvl = ReadFloat(e, "max_lvl");
                n->bMaxLvlOk = (int)Read(e, "max_lvl_ok", 0);
                n->nRadioID = (uint)Read(e, "radio_id", 0);
                n->nCDTrackId = (int)Read(e, "cd_track_id", 0);
                n->nDDB_ID = (uint)Read(e, "ddb_id", 0);
                n->i64DBTimeStamp = Read(e, "ddb_time_stamp", 0);
                n->Version.HasValue = e.HasAttribute("version") ? 1 : 0;
                n->Version.Value = (int)Read(e, "version", 0);
                AtlStringBuffer*[] strings = Strings(n);
                for (int t = 0; t < strings.Length; ++t)
                    CStrings.Set(&strings[t]->Handle, e.GetAttribute(StringNames[t]));
                foreach (XmlElement m in e.GetElementsByTagName("markup"))
                {
                    n->Info.smplFreq = (uint)Read(m, "freq", 0);
                    n->Info.smplTotal = (uint)Read(m, "total", 0);
                    n->Info.gain = ReadFloat(m, "gain");
                    for (int t = 0; t < LabelNames.Length; ++t)
                        Labels(&n->Info.li)[t] = (int)Read(m, LabelNames[t], Labels(&n->Info.li)[t]);
                }
                foreach (XmlElement a in e.GetElementsByTagName("attrib"))
                {
                    PH_ATTRIB* attrib = FindOrAdd(&n->m_Attribs, (uint)Read(a, "id", 0));
                    foreach (XmlElement v in a.GetElementsByTagName("value"))
                        AddValue(attrib, (uint)Read(v, "id", 0), v.InnerText, (int)Read(v, "pos", -1));
                }
            }
            catch (Exception x)
            {
                FreeElement(n);
                if (!(x is XmlException || x is FormatException || x is OverflowException))
                    throw;
                return false;
            }
            foreach (AtlStringBuffer* s in Strings(el))
                CStrings.Free(&s->Handle);
            ClearAttribs(&el->m_Attribs);
            *el = *n;
            NativeHeap.Free(n);
            return true;
        }

        internal static PH_ATTRIB* Find(PH_ATTRIBS* attribs, uint id)
        {
            foreach (IntPtr a in NativeLists.Elements(&attribs->list, 0))
                if (((PH_ATTRIB*)a)->id == id)
                    return (PH_ATTRIB*)a;
            return null;
        }

        internal static PH_ATTRIB* FindOrAdd(PH_ATTRIBS* attribs, uint id)
        {
            PH_ATTRIB* a = Find(attribs, id);
            if (a != null)
                return a;
            a = (PH_ATTRIB*)NativeHeap.Alloc(sizeof(PH_ATTRIB));
            a->id = id;
            NativeLists.Append(&attribs->list, a, 0);
            return a;
        }

        internal static void ClearValues(PH_ATTRIB* attrib)
        {
            foreach (IntPtr v in NativeLists.Clear(&attrib->values, 0))
            {
                CStrings.Free(&((PH_ATTRIB_VAL*)v)->comment.Handle);
                NativeHeap.Free((void*)v);
            }
        }

        internal static void AddValue(PH_ATTRIB* attrib, uint id, string name, int pos)
        {
            PH_ATTRIB_VAL* v = (PH_ATTRIB_VAL*)NativeHeap.Alloc(sizeof(PH_ATTRIB_VAL));
            v->order = attrib->values.Count;
            v->id = id;
            v->pos = pos;
            CStrings.Set(&v->comment.Handle, name);
            NativeLists.Append(&attrib->values, v, 0);
        }

        static void ClearAttribs(PH_ATTRIBS* attribs)
        {
            foreach (IntPtr a in NativeLists.Clear(&attribs->list, 0))
            {
                ClearValues((PH_ATTRIB*)a);
                NativeHeap.Free((void*)a);
            }
        }

        /// <summary>
        /// The element whose main string info this is.
        /// </summary>
        internal static P_ELEM* ElementOf(FONO_STRING_INFO* info)
        {
            return (P_ELEM*)((byte*)info - MainInfoOffset);
        }

        /// <summary>
        /// Reads the format of the element's WAV file: the sampling frequency when format is set,
        /// the length in samples when length is set. False when the file is missing or not a PCM
        /// WAV file.
        /// </summary>
        internal static bool LoadFileInfo(P_ELEM* el, bool format, bool length)
        {
            string name = CStrings.Text(el->s_FileName.Handle);
            if (name.Length == 0)
                return false;
            string file = Path.Combine(EngineData.Folder, name);
            if (!File.Exists(file))
                return false;
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                if (r.BaseStream.Length < 12 || new string(r.ReadChars(4)) != "RIFF")
                    return false;
                r.ReadUInt32();
                if (new string(r.ReadChars(4)) != "WAVE")
                    return false;
                uint rate = 0, block_align = 0;
                while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                {
                    string id = new string(r.ReadChars(4));
                    uint size = r.ReadUInt32();
                    long next = r.BaseStream.Position + size + (size & 1);
                    if (id == "fmt " && size >= 16)
                    {
                        r.ReadUInt16();
                        r.ReadUInt16();
                        rate = r.ReadUInt32();
                        r.ReadUInt32();
                        block_align = r.ReadUInt16();
                    }
                    else if (id == "data" && rate != 0 && block_align != 0)
                    {
                        if (format)
                        {
                            el->Info.smplFreq = rate;
                            el->nSamplingFrequency = rate;
                        }
                        if (length)
                            el->Info.smplTotal = size / block_align;
                        return true;
                    }
                    r.BaseStream.Position = next;
                }
            }
            return false;
        }

        /// <summary>
        /// The labels in the order of Markup.LabelId: roll in, roll out, fade in, fade out, the
        /// three intros, outro, start of this, start of next. The intros are kept as lengths, each
        /// after the one before, and read as positions; an intro of length 0 is not set.
        /// </summary>
        static int* LabelSlot(FONO_LABEL_INFO* li, int id)
        {
            switch (id)
            {
                case 0: return &li->roll_in;
                case 1: return &li->roll_out;
                case 2: return &li->fade_in;
                case 3: return &li->fade_out;
                case 4: return &li->intro1;
                case 5: return &li->intro2;
                case 6: return &li->intro3;
                case 7: return &li->end;
                case 8: return &li->rel_start;
                case 9: return &li->deleted_pos;
            }
            return null;
        }

        internal static int GetLabel(FONO_LABEL_INFO* li, int id, uint total)
        {
            int* slot = LabelSlot(li, id);
            if (slot == null)
                return SR_NIL;
            if (id < 4 || id > 6)
                return *slot;
            if (*slot == 0)
                return SR_NIL;
            int pos = 0;
            for (int t = 4; t <= id; ++t)
                pos += *LabelSlot(li, t);
            return Math.Max(0, Math.Min(pos, (int)total));
        }

        /// <summary>
        /// A position past the end is set at the end; SR_NIL clears the label.
        /// </summary>
        internal static void SetLabel(FONO_LABEL_INFO* li, int id, int value, uint total)
        {
            int* slot = LabelSlot(li, id);
            if (slot == null)
                return;
            if (value != SR_NIL)
                value = Math.Max(0, Math.Min(value, (int)total));
            if (id < 4 || id > 6)
            {
                *slot = value;
                return;
            }
            int before = 0;
            for (int t = 4; t < id; ++t)
                before += *LabelSlot(li, t);
            *slot = value == SR_NIL ? 0 : value - before;
        }

        static uint Ms(FONO_INFO* info, long samples)
        {
            return info->smplFreq == 0 || samples <= 0 ? 0 : (uint)(samples * 1000 / info->smplFreq);
        }

        static long Or(int label, long def) { return label == SR_NIL ? def : label; }

        /// <summary>
        /// From roll in (else the start) to roll out (else the end).
        /// </summary>
        internal static uint Playtime(FONO_INFO* info)
        {
            return Ms(info, Or(info->li.roll_out, info->smplTotal) - Or(info->li.roll_in, 0));
        }

        /// <summary>
        /// From the start of this element (else its roll in) to the start of the next (else its
        /// roll out).
        /// </summary>
        internal static uint Runtime(FONO_INFO* info)
        {
            long start = Or(info->li.rel_start, Or(info->li.roll_in, 0));
            long next = Or(info->li.deleted_pos, Or(info->li.roll_out, info->smplTotal));
            return Ms(info, next - start);
        }
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The next element of a list whose elements start with their link.
    /// </summary>
    internal static CList2ElBs* gti(CList2ElBs* link) { return (CList2ElBs*)NativeHeap.At(link->Next); }

    internal static int NullableIsNull(NULLABLE_INT* n) { return n->HasValue == 0 ? 1 : 0; }

    internal static int NullableGetValue(NULLABLE_INT* n) { return n->Value; }

    internal static void NullableSetNull(NULLABLE_INT* n) { n->HasValue = 0; n->Value = 0; }

    internal static void NullableSetValue(NULLABLE_INT* n, int value) { n->HasValue = 1; n->Value = value; }

    internal static float FonoInfoGetGain(FONO_INFO* info) { return info->gain; }

    internal static void FonoInfoSetGain(FONO_INFO* info, float gain) { info->gain = gain; }

    /// <summary>
    /// The info of an element: its id number, with its version when it has one.
    /// </summary>
    internal static sbyte* FonoInfoGetFullMediaId(FONO_INFO* info)
    {
        P_ELEM* el = (P_ELEM*)info;
        string id = CStrings.Text(el->s_IdNumber.Handle) + (el->Version.HasValue != 0 ? "." + el->Version.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "");
        return (sbyte*)Engine.Strings.Get("full_media_id", id);
    }

    /// <summary>
    /// Category, artist and author are the attributes 1, 2 and 3 of the element.
    /// </summary>
    internal static PH_ATTRIB* FonoStringInfoGetCategory(FONO_STRING_INFO* info) { return EngineMedia.Find(&EngineMedia.ElementOf(info)->m_Attribs, Solrovan.Attribute.CateroryDbId); }

    internal static PH_ATTRIB* FonoStringInfoGetArtist(FONO_STRING_INFO* info) { return EngineMedia.Find(&EngineMedia.ElementOf(info)->m_Attribs, Solrovan.Attribute.ArtistDbId); }

    internal static PH_ATTRIB* FonoStringInfoGetAuthor(FONO_STRING_INFO* info) { return EngineMedia.Find(&EngineMedia.ElementOf(info)->m_Attribs, Solrovan.Attribute.AuthorDbId); }

    internal static PH_ATTRIB* PhAttribsFind(PH_ATTRIBS* attribs, uint id) { return EngineMedia.Find(attribs, id); }

    internal static PH_ATTRIB* PhAttribsFindOrAdd(PH_ATTRIBS* attribs, uint id) { return EngineMedia.FindOrAdd(attribs, id); }

    internal static PH_ATTRIB_VAL* PhAttribGetFirstValue(PH_ATTRIB* attrib) { return (PH_ATTRIB_VAL*)NativeHeap.At(attrib->values.Head); }

    internal static void PhAttribClearValues(PH_ATTRIB* attrib) { EngineMedia.ClearValues(attrib); }

    internal static void PhAttribAddValue(PH_ATTRIB* attrib, uint id, string name, int pos) { EngineMedia.AddValue(attrib, id, name, pos); }

    internal static P_ELEM* PElemClone(P_ELEM* el)
    {
        P_ELEM* c = EngineMedia.NewElement();
        EngineMedia.FromXml(c, EngineMedia.ToXml(el));
        return c;
    }

    internal static void PElemRelease(P_ELEM* el) { EngineMedia.FreeElement(el); }

    internal static sbyte* PElemToXml(P_ELEM* el) { return (sbyte*)Engine.Strings.Get("p_elem_xml", EngineMedia.ToXml(el)); }

    internal static int PElemFromXml(P_ELEM* el, string xml) { return EngineMedia.FromXml(el, xml) ? 1 : 0; }

    /// <summary>
    /// The code asks with (0, 0, 1, 1, 0): the sound format and the length, nothing else.
    /// </summary>
    internal static int PElemLoadFileInfo(P_ELEM* el, int p1, int p2, int format, int length, int p5)
    {
        return EngineMedia.LoadFileInfo(el, format != 0, length != 0) ? 1 : 0;
    }

    internal static FONO_INFO* FonoInfoClone(FONO_INFO* src)
    {
        FONO_INFO* info = (FONO_INFO*)NativeHeap.Alloc(sizeof(FONO_INFO));
        *info = *src;
        return info;
    }

    internal static void FonoInfoAssign(FONO_INFO* dst, FONO_INFO* src) { *dst = *src; }

    internal static void FonoInfoDelete(FONO_INFO* info) { NativeHeap.Free(info); }

    internal static int fh_gettim(FONO_LABEL_INFO* li, int id, uint total) { return EngineMedia.GetLabel(li, id, total); }

    internal static void fh_sztim(FONO_LABEL_INFO* li, int id, int value, uint total) { EngineMedia.SetLabel(li, id, value, total); }

    internal static uint fh_top_getplaytime_in_ms(FONO_INFO* info) { return EngineMedia.Playtime(info); }

    internal static uint fh_top_getruntime_in_ms(FONO_INFO* info) { return EngineMedia.Runtime(info); }
}
