using System.Runtime.InteropServices;

// Managed views of the native half's types. The helpers in Module1 only hold pointers to them and
// read fields at fixed offsets (a 32-bit build), so each view is a struct sized to cover what is
// read; the others carry no layout.

/// <summary>
/// Audio service: +168 stop event handle, +180 poll interval in ms, +200 the embedded
/// InetTransmitter.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 256)]
public struct IAUDIO_SERVICE { }

/// <summary>
/// Base of the service application. Initialize fills in the audio service it runs.
/// </summary>
public unsafe struct ANIMAL_BASE
{
  public IAUDIO_SERVICE* AudioService;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
public struct ANIMALAPP { }

/// <summary>
/// Connection info of the transmitter: two CStringA at +140 and +144.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 148)]
public struct ConnectInfo { }

public struct InetTransmitter { }

/// <summary>
/// Element of the service action list: +0 int, +4 int, +8 byte, +12 CStringA, +16 byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
public struct SERVICE_ACTION { }

/// <summary>
/// MFC CArray of DWORD: +4 data, +8 count, +12 capacity, +16 grow by.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
public struct sp { }

/// <summary>
/// Event smart pointer: +4 EVENT*, +8 EVENT* (mirror copy).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
public struct CopyableRecord12 { }

/// <summary>
/// gcroot of a String: +0 the GCHandle as an int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct uo { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct ex { }

public struct cv { }

[StructLayout(LayoutKind.Sequential, Size = 36)]
public struct CWnd { }

[StructLayout(LayoutKind.Sequential, Size = 36)]
public struct CComboBox { }

[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct CArchive { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct CRect { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct tagRECT { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct tagVARIANT { }

public struct EVENT { }
public struct ANYVAL { }
public struct CRuntimeClass { }
public struct CopyableBuffer { }
public struct KEY_ELEM { }
public struct SourceMetaData { }
public struct STR_ARR { }
public struct STRING_ARRAY { }
public struct GUI_LANGUAGER_HOOK { }
public struct ss { }
public struct st { }
public struct STR_AEL { }
public struct AUDIO_SYS { }
public struct NC_NODE { }
public struct PARAM_TREE_ELEM { }
public struct REF_COUNTED_OBJ { }
public struct LANG_STRING { }
public struct _LANG_KEY_TYPED_PTR { }
public struct ConfigDialog { }
public struct EVENT_ADDRESS { }
public struct EVENT_CLIENT { }
public struct T_DWORD_ARR { }
public struct CopyableSlot { }
public struct CopyableHandle { }
public struct LIST_WIN_ELEM { }
public struct LW_COL_ID { }
public struct HWND__ { }
public struct CStatic { }
public struct CDialog { }
public struct CDC { }
public struct HICON__ { }
public struct HINSTANCE__ { }
public struct _s__ThrowInfo { }
public struct _EXCEPTION_POINTERS { }
public struct IUnknown { }
public struct CObject { }
public struct CDumpContext { }
public struct CDataExchange { }

namespace ATL
{
  /// <summary>
  /// CStringA: +0 the character data.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  public struct bv { }

  [StructLayout(LayoutKind.Sequential, Size = 4)]
  public struct CComBSTR { }

  /// <summary>
  /// +0 short vt, +8 int scode.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  public struct CComVariant { }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  public struct CFileTimeSpan { }

  [StructLayout(LayoutKind.Sequential, Size = 4)]
  public struct bp { }

  [StructLayout(LayoutKind.Sequential, Size = 4)]
  public struct bq { }

  public struct ev { }
  public struct IAtlStringMgr { }
  public struct em { }
  public struct en { }
  public struct br { }
}

namespace std
{
  /// <summary>
  /// vector of SERVICE_ACTION: +8 allocator, +12 first, +16 last, +20 end.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  public struct rc { }

  /// <summary>
  /// Checked iterator: +0 container, +4 element pointer.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  public struct ro { }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  public struct tj { }

  [StructLayout(LayoutKind.Sequential, Size = 20)]
  public struct _Container_base_aux { }

  [StructLayout(LayoutKind.Sequential, Size = 4)]
  public struct _Iterator_base_aux { }

  [StructLayout(LayoutKind.Sequential, Size = 4)]
  public struct _Aux_cont { }

  /// <summary>
  /// Locale facet list node: +0 next, +4 facet*.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  public struct _Fac_node { }

  [StructLayout(LayoutKind.Sequential, Size = 28)]
  public struct dq { }

  /// <summary>
  /// +12 the message (std::string).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 40)]
  public struct logic_error { }

  [StructLayout(LayoutKind.Sequential, Size = 40)]
  public struct runtime_error { }

  public struct tk { }
  public struct to { }
  public struct tp { }
  public struct exception { }
  public struct random_access_iterator_tag { }
  public struct forward_iterator_tag { }
  public struct _Nonscalar_ptr_iterator_tag { }
  public struct _Unchanged_checked_iterator_base_type_tag { }
  public struct _Undefined_move_tag { }
  public struct _Range_checked_iterator_tag { }

  public struct locale
  {
    public struct facet { }
  }
}

namespace c
{
  /// <summary>
  /// CRT module start-up state: its first member is a gcroot of the error text.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  public struct LanguageSupport { }

  public class Progress
  {
    public enum State
    {
      NotStarted,
      Started,
      Completed
    }
  }

  public class ThisModule { }
}
