/*
 * Declares fixed-size structs that mirror engine memory, so managed code can hold pointers to
 * engine objects and read or write their fields in place. Structs that name fields expose only the
 * slots this module touches. Structs that give only a Size reserve the right number of bytes, so
 * `sizeof` and embedding stay correct without exposing their contents. Explicit layouts pin each
 * field to a byte offset and leave unnamed gaps. Sequential layouts without a Size get every
 * offset from field order, so inserting a field shifts all later ones.
 */
using System.Runtime.InteropServices;
/// <summary>
/// Native types of the engine that this module reads through pointers. A CString slot is a 4-byte
/// handle here, so the raw offsets the code uses ((byte*)x + N) land on the same fields with 4- and
/// 8-byte pointers alike. Types that are only passed through are opaque.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID { public uint Data1; public ushort Data2; public ushort Data3; public ulong Data4; }
/// <summary>
/// Only the size is declared here, so this type can only be pointed to or embedded, never inspected
/// field by field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 320)]
internal struct _WIN32_FIND_DATAA { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct VAR { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HKEY__ { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CDC { }

// One CStringA under its four spellings: a 4-byte handle into the engine's string table.
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct AtlStringBuffer { public int Handle; }
/// <summary>
/// Same 4-byte layout as AtlStringBuffer, so a pointer to either can be cast to the other.
/// ScheduleBlockImpl writes block names through `AtlStringRef*` with `Module1.SetAtlStringRef`.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct AtlStringRef { public int Handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct UStrA { public int Handle; }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct StdIterator { public int _Mycont; public TCP_SOCKET_REF* _Myptr; }

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CList2ElBs { public int Prev; public int Next; public int Owner; }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CList2Base { public int Head; public int Count; }
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct AttribBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct REF_COUNTED_OBJ { public int vtbl; public int RefCount; }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NULLABLE_INT { public int HasValue; public int Value; }

[StructLayout(LayoutKind.Sequential, Size = 44)]
internal struct FONO_LABEL_INFO {
    public int flags, rel_start, deleted_pos, end, intro1, intro2, intro3, roll_in, roll_out, fade_in, fade_out;
}
[StructLayout(LayoutKind.Sequential)]
internal struct FONO_INFO {
    public uint smplFreq;
    public uint smplTotal;
    public FONO_LABEL_INFO li;
    public float gain;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct FONO_INFO_ORIGINAL { public FONO_INFO Info; }
/// <summary>
/// An attribute set: its list of attributes at 4 (the list core of AttribBase).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
internal struct PH_ATTRIBS { [FieldOffset(4)] public CList2Base list; }
/// <summary>
/// One attribute of a set: its link, its id and the list of its values.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct PH_ATTRIB {
    [FieldOffset(0)] public CList2ElBs link;
    [FieldOffset(12)] public uint id;
    [FieldOffset(16)] public CList2Base values;
}
[StructLayout(LayoutKind.Explicit, Size = 28)]
internal struct PH_ATTRIB_VAL {
    [FieldOffset(0)] public CList2ElBs link;
    [FieldOffset(12)] public AtlStringBuffer comment;
    [FieldOffset(16)] public int order;
    [FieldOffset(20)] public uint id;
    [FieldOffset(24)] public int pos;
}
[StructLayout(LayoutKind.Explicit, Size = 80)]
internal struct FONO_STRING_INFO {
    [FieldOffset(0)] public AtlStringBuffer label;
    [FieldOffset(4)] public AtlStringBuffer index;
    [FieldOffset(8)] public AtlStringBuffer plugin_name;
    [FieldOffset(12)] public AtlStringBuffer acc1;
    [FieldOffset(16)] public AtlStringBuffer acc2;
    [FieldOffset(20)] public AtlStringBuffer acc3;
    [FieldOffset(24)] public int onset_fix;
    [FieldOffset(28)] public AtlStringBuffer extend_breath;
    [FieldOffset(32)] public AtlStringBuffer extend_pause;
    [FieldOffset(36)] public int config_save;
    [FieldOffset(40)] public int pos;
    [FieldOffset(44)] public int playing_pos;
    [FieldOffset(48)] public int dictionary_pos;
}
[StructLayout(LayoutKind.Sequential, Size = 196)]
internal struct FONO_ROTATOR_INFO { }
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct FONO_VIDEO_INFO { }
/// <summary>
/// A media element starts with its FONO_INFO, so a P_ELEM* is also a FONO_INFO*.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct P_ELEM {
    public FONO_INFO Info;
    public int Type;
    public uint nDbId;
    public uint nSamplingFrequency;
    public uint nIdInScheduleBlock;
    public uint nRemoteCmd;
    public int nCmd, nCmd2;
    public float fMaxLvl;
    public int bMaxLvlOk;
    public uint nRadioID;
    public int nCDTrackId;
    public uint nDDB_ID;
    public long i64DBTimeStamp;
    /// <summary>
    /// Twelve 4-byte string handles, which occupy 112–159 given the trace above, each read or
    /// written through its handle.
    /// </summary>
    public AtlStringBuffer s_Name, s_Commenrs, s_FileName, s_IdNumber, s_Rds, s_LcCode, s_Publisher, s_CDId, s_DDB_Owner, s_OwnerName, s_FirstReportLine, s_LastReportLine;
    public NULLABLE_INT Version;
    public FONO_STRING_INFO MainInfo;
    public PH_ATTRIBS m_Attribs;
}
[StructLayout(LayoutKind.Sequential, Size = 176)]
internal struct P_FILE { public AtlStringRef FileName; }
[StructLayout(LayoutKind.Explicit, Size = 448)]
internal struct P_BLOCK {
    [FieldOffset(0)] public P_FILE File;
    [FieldOffset(180)] public int BlockBehaviour;
    /// <summary>
    /// Unlike the attribute and gain elements, a block's list link is not at offset 0, so a link
    /// pointer and its block pointer differ by 184 bytes.
    /// </summary>
    [FieldOffset(184)] public CList2ElBs List;
    /// <summary>
    /// ScheduleBlockImpl writes Comment, Description and Name through the raw offsets 276, 280 and
    /// 380 rather than through these fields. Moving any of these three fields therefore requires
    /// changing those offsets too.
    /// </summary>
    [FieldOffset(276)] public AtlStringRef Comment;
    [FieldOffset(280)] public AtlStringRef Description;
    [FieldOffset(380)] public AtlStringRef Name;
    [FieldOffset(384)] public int Flags;
    [FieldOffset(388)] public int Time;
    [FieldOffset(392)] public int DeltaTimeMin;
    [FieldOffset(396)] public int DeltaTimeMax;
    [FieldOffset(408)] public int Size;
    [FieldOffset(420)] public int Type;
    [FieldOffset(432)] public int GlobalId;
}
[StructLayout(LayoutKind.Sequential)]
internal struct P_LIST {
    public ATL.CTime BroadcastDate;
    public int Editable;
    public CList2Base PlayBlocks;
}
[StructLayout(LayoutKind.Explicit, Size = 28)]
internal struct SCHEDULE {
    [FieldOffset(12)] public int DbId;
    [FieldOffset(16)] public AtlStringRef Name;
    [FieldOffset(24)] public AtlStringRef Path;
}
[StructLayout(LayoutKind.Sequential)]
internal struct ACC_USER {
    public AtlStringBuffer RegName, FullName, Description;
    public int Disabled;
    public int DbId;
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct I_USER { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct NC_NODE { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct EVENT { }
[StructLayout(LayoutKind.Explicit, Size = 64)]
internal struct EVENT_INFO {
    [FieldOffset(60)] public AtlStringRef TypeCaption;
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct NM_CLIENT { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct EVENT_PROVIDER { }
/// <summary>
/// The managed end point's handle sits at offset 8, after the client pointer slot.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
internal unsafe struct NM_EVENT_CLIENT {
    [FieldOffset(0)] public NM_CLIENT* client;
    [FieldOffset(8)] public EventHandleHolder EndPoint;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct EventHandleHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ScheduledHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct SchedulerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ChronosHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct GcRoot { }
[StructLayout(LayoutKind.Explicit, Size = 76)]
internal struct PARAM_TREE_ELEM {
    [FieldOffset(0)] public int Parent;
    [FieldOffset(4)] public int FirstChild;
    [FieldOffset(8)] public int NextSibling;
    [FieldOffset(12)] public AtlStringRef Value;
    [FieldOffset(16)] public int HasValue;
    [FieldOffset(20)] public AtlStringRef NameForUser;
    [FieldOffset(72)] public AtlStringRef Name;
}
[StructLayout(LayoutKind.Explicit, Size = 176)]
internal struct BASIC_APP {
    [FieldOffset(172)] public int FailurePolicy;
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct NativePluginSite { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct IChronos { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CTimeInt64 { public long Value; }
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct ManagedScheduler {
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct ManagedScheduled { }
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct GAIN_ELEM {
    public CList2ElBs link;
    public int total;
    public int gain0, gain1;
    public int fade_out;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct GAIN_LIST {
    public CList2ElBs list;
    public int def_fade_out;
    public int val0, val1;
}
[StructLayout(LayoutKind.Sequential)]
internal struct PIX_GAIN_ELEM {
    public CList2ElBs link;
    public int left_right_priority, def_total, total, esti_priority, pyramid_control;
}
[StructLayout(LayoutKind.Sequential)]
internal struct PIX_GAIN_LIST {
    public CList2ElBs list;
    public int pre_roll, post_roll, fade_in, left_right_priority_profile, left_right_priority_que_cte, def_total, total, esti_priority, pyramid_control;
}
[StructLayout(LayoutKind.Sequential)]
internal struct ErrorExist {
    public int length_mili_secs, started_tick_mili_secs, counter, total_pause_mili_secs, notify;
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct ErrorCounter { }
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct COPY_CONVERT_INFO { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct I_DISPATCH { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct DispatchHolder { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct ConnectionPointHolder { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct ConnectionPointRef { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct ConnectInfo { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct ConnectStat { }
internal enum TcpState : int { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StreamCastHelper { }
[StructLayout(LayoutKind.Sequential, Size = 148)]
internal struct SourceMeta { }
[StructLayout(LayoutKind.Sequential, Size = 328)]
internal struct SourceCast { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct INTERF_BASE { }
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct MP_CODER { }
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct FENTETOR_WAVE { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct FLAGS { }
[StructLayout(LayoutKind.Sequential)]
internal struct InetStreamDebug { public AtlStringBuffer m_trace; public int _writingKey; }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct LIST_WIN_ELEM { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct LW_COL_ID { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct PROGRESS_CLIENT { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct SOME_SND_DATA_SOURCE { }
[StructLayout(LayoutKind.Sequential)]
internal struct SND_SRC_DATA_SOURCE { public int raw_count; public int raw_sample_time; }
[StructLayout(LayoutKind.Sequential)]
internal struct SND_FILE_TARGET { public int _cache_top_idx; public int _cache_count; }

namespace ATL {
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct AtlStringBuffer { public int Handle; }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CAtlReleaseManagedClassFactories { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CComBSTR { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct CComCriticalSection { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CComTypeInfoHolder {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct stringdispid { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct CComVariant { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CFileTimeSpan { public long m_nSpan; }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CRegKey { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CTime { public long m_time; }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CTimeSpan { public long m_timeSpan; }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct HandleComPtr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct IAtlStringMgr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct QueryComPtr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct QueryComPtrBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct TypedComPtr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct TypedComPtrBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct UnknownComPtr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct UnknownComPtrBase { }
}

namespace std {
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct _Aux_cont { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct _Container_base_aux { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct _Different_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct _Iterator_base_aux { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CheckedIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct ErrorMap { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct FindDataIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct IdentityWrapper { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct IteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct KeyComparer { }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct logic_error { }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct MapCore {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct MapNodeHolder { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct MapValue { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct NativeBuffer { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct NativeStream { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct NodeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct NodePointerAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct RangeIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct SocketVector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct StdIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct StdString { }
    /// <summary>
    /// Has no layout attribute of its own and only scopes the 40-byte nested node.
    /// </summary>
    internal struct TreeTraits {
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        internal struct _Node { }
    }
    internal struct so {
    }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct VectorIteratorBase { }
}
