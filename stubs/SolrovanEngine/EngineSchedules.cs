// Stands in for the native broadcast engine: its schedule folders and day schedules (P_LIST with
// P_BLOCK records). The folders are schedules.xml of the engine's data folder:
// <schedules><folder id="1" name="Main" path="main" read_only="0"/></schedules>. A folder's day is
// schedules/<path>/<yyyy-MM-dd>.xml there, in the form GetAsXML gives; a day without a file is
// empty. Schedules of a read-only folder are not editable. Each open of a day is one user of the
// engine's one list for it; a close writes an editable list back to its file, and the last close
// frees it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using SolrovanEngine;

namespace SolrovanEngine
{
    public static unsafe class EngineSchedules
    {
        /// <summary>
        /// AskOpenAhead opens this many days from today.
        /// </summary>
        public const int OpenAheadDays = 2;

        class DayList
        {
            public string Key;
            public string File;
            public List<IntPtr> Users = new List<IntPtr>();
        }

        static List<IntPtr> Folders;
        static readonly Dictionary<string, bool> ReadOnlyFolders = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<IntPtr, DayList> Lists = new Dictionary<IntPtr, DayList>();
        static readonly int BlockLink = (int)Marshal.OffsetOf(typeof(P_BLOCK), "List");
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        static I_USER* EngineUser;

        internal static readonly object Lock = new object();

        internal static void Reset()
        {
            lock (Lock)
            {
                FreeFolders();
                Lists.Clear();
                EngineUser = null;
            }
        }

        static void FreeFolders()
        {
            if (Folders != null)
                foreach (IntPtr p in Folders)
                {
                    SCHEDULE* s = (SCHEDULE*)p;
                    CStrings.Free(&s->Name.Handle);
                    CStrings.Free(&s->Path.Handle);
                    NativeHeap.Free(s);
                }
            Folders = null;
            ReadOnlyFolders.Clear();
        }

        internal static List<IntPtr> GetFolders(bool refresh)
        {
            if (Folders != null && !refresh)
                return Folders;
            FreeFolders();
            Folders = new List<IntPtr>();
            foreach (XmlElement e in EngineData.Read("schedules.xml", "schedules").GetElementsByTagName("folder"))
            {
                SCHEDULE* s = (SCHEDULE*)NativeHeap.Alloc(sizeof(SCHEDULE));
                s->DbId = EngineData.Int(e, "id", 0);
                CStrings.Set(&s->Name.Handle, EngineData.Attr(e, "name"));
                CStrings.Set(&s->Path.Handle, EngineData.Attr(e, "path"));
                ReadOnlyFolders[CStrings.Text(s->Path.Handle)] = EngineData.Int(e, "read_only", 0) != 0;
                Folders.Add((IntPtr)s);
            }
            return Folders;
        }

        static string FolderOf(string path)
        {
            foreach (IntPtr p in GetFolders(false))
                if (string.Compare(CStrings.Text(((SCHEDULE*)p)->Path.Handle), path, true) == 0)
                    return CStrings.Text(((SCHEDULE*)p)->Path.Handle);
            return null;
        }

        /// <summary>
        /// The engine's list of that folder's day, with one more user; null for an unknown folder
        /// or a day file that cannot be read.
        /// </summary>
        internal static P_LIST* Open(string folder_path, DateTime date, I_USER* user)
        {
            string folder = FolderOf(folder_path);
            if (folder == null)
                return null;
            string key = folder.ToLowerInvariant() + "|" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            foreach (KeyValuePair<IntPtr, DayList> open in Lists)
                if (open.Value.Key == key)
                {
                    open.Value.Users.Add((IntPtr)user);
                    return (P_LIST*)open.Key;
                }
            DayList day = new DayList();
            day.Key = key;
            day.File = Path.Combine(Path.Combine(Path.Combine(EngineData.Folder, "schedules"), folder), date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ".xml");
            P_LIST* list = (P_LIST*)NativeHeap.Alloc(sizeof(P_LIST));
            list->BroadcastDate.m_time = (long)(new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, DateTimeKind.Utc) - Epoch).TotalSeconds;
            list->Editable = ReadOnlyFolders[folder] ? 0 : 1;
            if (File.Exists(day.File) && !FromXml(list, File.ReadAllText(day.File)))
            {
                NativeHeap.Free(list);
                return null;
            }
            day.Users.Add((IntPtr)user);
            Lists[(IntPtr)list] = day;
            return list;
        }

        internal static void Close(P_LIST* list, I_USER* user)
        {
            DayList day;
            if (!Lists.TryGetValue((IntPtr)list, out day) || !day.Users.Remove((IntPtr)user))
                return;
            if (list->Editable != 0)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(day.File));
                File.WriteAllText(day.File, ToXml(list));
            }
            if (day.Users.Count > 0)
                return;
            Lists.Remove((IntPtr)list);
            FreeBlocks(list);
            NativeHeap.Free(list);
        }

        /// <summary>
        /// Opens the folder's next days for the engine itself, so they are ready when asked for.
        /// </summary>
        internal static void OpenAhead(string folder_path)
        {
            if (EngineUser == null)
                EngineUser = (I_USER*)NativeHeap.Alloc(sizeof(I_USER));
            for (int t = 0; t < OpenAheadDays; ++t)
            {
                DateTime date = DateTime.Today.AddDays(t);
                if (!IsOpen(folder_path, date))
                    Open(folder_path, date, EngineUser);
            }
        }

        /// <summary>
        /// Whether the engine holds that folder's day open.
        /// </summary>
        public static bool IsOpen(string folder_path, DateTime date)
        {
            string folder = FolderOf(folder_path);
            string key = folder == null ? null : folder.ToLowerInvariant() + "|" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            lock (Lock)
                foreach (DayList day in Lists.Values)
                    if (day.Key == key)
                        return true;
            return false;
        }

        internal static string FileOf(P_LIST* list)
        {
            DayList day;
            return Lists.TryGetValue((IntPtr)list, out day) ? day.File : "";
        }

        static void FreeBlocks(P_LIST* list)
        {
            foreach (IntPtr p in NativeLists.Clear(&list->PlayBlocks, BlockLink))
            {
                P_BLOCK* b = (P_BLOCK*)p;
                CStrings.Free(&b->File.FileName.Handle);
                CStrings.Free(&b->Comment.Handle);
                CStrings.Free(&b->Description.Handle);
                CStrings.Free(&b->Name.Handle);
                NativeHeap.Free(b);
            }
        }

        internal static string ToXml(P_LIST* list)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("schedule");
            root.SetAttribute("date", Epoch.AddSeconds(list->BroadcastDate.m_time).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            doc.AppendChild(root);
            foreach (IntPtr p in NativeLists.Elements(&list->PlayBlocks, BlockLink))
            {
                P_BLOCK* b = (P_BLOCK*)p;
                XmlElement e = doc.CreateElement("block");
                e.SetAttribute("name", CStrings.Text(b->Name.Handle));
                e.SetAttribute("comment", CStrings.Text(b->Comment.Handle));
                e.SetAttribute("description", CStrings.Text(b->Description.Handle));
                e.SetAttribute("file", CStrings.Text(b->File.FileName.Handle));
                e.SetAttribute("behaviour", b->BlockBehaviour.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("type", b->Type.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("flags", ((uint)b->Flags).ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("time", b->Time.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("delta_min", b->DeltaTimeMin.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("delta_max", b->DeltaTimeMax.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("size", b->Size.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("global_id", ((uint)b->GlobalId).ToString(CultureInfo.InvariantCulture));
                root.AppendChild(e);
            }
            StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            using (XmlWriter w = XmlWriter.Create(text, settings))
                doc.Save(w);
            return text.ToString();
        }

        /// <summary>
        /// Replaces the list's blocks with those of the text; a text that is not a schedule leaves
        /// the list as it was and gives false.
        /// </summary>
        internal static bool FromXml(P_LIST* list, string xml)
        {
            List<XmlElement> blocks = new List<XmlElement>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                if (doc.DocumentElement.Name != "schedule")
                    return false;
                foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("block"))
                {
                    foreach (string name in new string[] { "behaviour", "type", "time", "delta_min", "delta_max", "size" })
                        EngineData.Int(e, name, 0);
                    foreach (string name in new string[] { "flags", "global_id" })
                        if (e.HasAttribute(name))
                            uint.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture);
                    blocks.Add(e);
                }
            }
            catch (Exception e)
            {
                if (!(e is XmlException || e is FormatException || e is OverflowException))
                    throw;
                return false;
            }
            FreeBlocks(list);
            foreach (XmlElement e in blocks)
            {
                P_BLOCK* b = (P_BLOCK*)NativeHeap.Alloc(sizeof(P_BLOCK));
                CStrings.Set(&b->Name.Handle, e.GetAttribute("name"));
                CStrings.Set(&b->Comment.Handle, e.GetAttribute("comment"));
                CStrings.Set(&b->Description.Handle, e.GetAttribute("description"));
                CStrings.Set(&b->File.FileName.Handle, e.GetAttribute("file"));
                b->BlockBehaviour = EngineData.Int(e, "behaviour", 0);
                b->Type = EngineData.Int(e, "type", 0);
                b->Flags = e.HasAttribute("flags") ? (int)uint.Parse(e.GetAttribute("flags"), CultureInfo.InvariantCulture) : 0;
                b->Time = EngineData.Int(e, "time", 0);
                b->DeltaTimeMin = EngineData.Int(e, "delta_min", 0);
                b->DeltaTimeMax = EngineData.Int(e, "delta_max", 0);
                b->Size = EngineData.Int(e, "size", 0);
                b->GlobalId = e.HasAttribute("global_id") ? (int)uint.Parse(e.GetAttribute("global_id"), CultureInfo.InvariantCulture) : 0;
                NativeLists.Append(&list->PlayBlocks, b, BlockLink);
            }
            return true;
        }
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The engine's threads are told apart by their managed ids, which the host sets MainThreadId
    /// from.
    /// </summary>
    internal static uint GetCurrentThreadId() { return (uint)Thread.CurrentThread.ManagedThreadId; }

    /// <summary>
    /// These getters read the calendar fields of m_time as UTC (the DateTime starts at 1970-01-01
    /// with no time zone applied), so in this stub a CTime for 23:30 UTC gives that UTC day; ATL's
    /// CTime::GetYear, GetMonth and GetDay instead convert m_time to local time first, so the real
    /// ones can give the next or previous day, and so a different month or year, when the local
    /// offset moves the time past midnight. The same holds for CTimeGetMonth and CTimeGetDay below.
    /// </summary>
    internal static int CTimeGetYear(ATL.CTime* t) { return new DateTime(1970, 1, 1).AddSeconds(t->m_time).Year; }

    internal static int CTimeGetMonth(ATL.CTime* t) { return new DateTime(1970, 1, 1).AddSeconds(t->m_time).Month; }

    internal static int CTimeGetDay(ATL.CTime* t) { return new DateTime(1970, 1, 1).AddSeconds(t->m_time).Day; }

    internal static int ScheduleFolderCount(int refresh)
    {
        lock (EngineSchedules.Lock)
            return EngineSchedules.GetFolders(refresh != 0).Count;
    }

    internal static SCHEDULE* ScheduleFolderAt(int index)
    {
        lock (EngineSchedules.Lock)
            return (SCHEDULE*)EngineSchedules.GetFolders(false)[index];
    }

    internal static void ScheduleFolderOpenAhead(string folder_path)
    {
        lock (EngineSchedules.Lock)
            EngineSchedules.OpenAhead(folder_path);
    }

    internal static I_USER* ScheduleUserCreate() { return (I_USER*)NativeHeap.Alloc(sizeof(I_USER)); }

    internal static void ScheduleUserRelease(I_USER* user) { NativeHeap.Free(user); }

    internal static P_LIST* PListOpen(string folder_path, int year, int month, int day, I_USER* user)
    {
        lock (EngineSchedules.Lock)
            return EngineSchedules.Open(folder_path, new DateTime(year, month, day), user);
    }

    internal static void PListClose(P_LIST* list, I_USER* user)
    {
        lock (EngineSchedules.Lock)
            EngineSchedules.Close(list, user);
    }

    internal static int PListIsEditable(P_LIST* list) { return list->Editable; }

    /// <summary>
    /// The day file of the list.
    /// </summary>
    internal static sbyte* PListGetPath(P_LIST* list)
    {
        lock (EngineSchedules.Lock)
            return (sbyte*)Engine.Strings.Get("plist_path", EngineSchedules.FileOf(list));
    }

    internal static sbyte* PListToXml(P_LIST* list)
    {
        lock (EngineSchedules.Lock)
            return (sbyte*)Engine.Strings.Get("plist_xml", EngineSchedules.ToXml(list));
    }

    /// <summary>
    /// The caller checks that the list is editable.
    /// </summary>
    internal static int PListFromXml(P_LIST* list, string xml)
    {
        lock (EngineSchedules.Lock)
            return EngineSchedules.FromXml(list, xml) ? 1 : 0;
    }

    internal static P_BLOCK* BlockListFirst(CList2Base* list) { return (P_BLOCK*)NativeHeap.At(list->Head); }

    internal static P_BLOCK* BlockListNext(CList2ElBs* link) { return (P_BLOCK*)NativeHeap.At(link->Next); }

    internal static AtlStringRef* gvx(P_FILE* file) { return &file->FileName; }
}
