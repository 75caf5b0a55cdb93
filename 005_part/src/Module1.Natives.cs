internal partial class Module1
{
  /// <summary>
  /// Natives of the image that the helpers call but that were not among its imports. Only avb is
  /// reached from the start; it is bound by its name like the others here.
  /// </summary>
  // CComPtr assign
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* arp(ATL.em* p0, int p1);

  // CComPtr release
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void art(ATL.en* p0);

  // CComQIPtr assign
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* arv(ATL.en* p0, IUnknown* p1);

  // ref holder AddRef
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void arx(ex* p0);

  // ref holder Release
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void ary(ex* p0);

  // the audio service takes one string of the transmitter's connection info
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void avb(IAUDIO_SERVICE* p0, ATL.bv* p1);

  // CArray<DWORD> insert at an index (-1 appends)
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void awb(sp* p0, int p1, uint p2);

  // CArray<DWORD> ElementAt
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe uint* awc(sp* p0, int p1);

  // uninitialized fill
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void awy(SERVICE_ACTION* p0, uint p1, SERVICE_ACTION* p2, std.tk* p3);

  // destroy range
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void axc(SERVICE_ACTION* p0, SERVICE_ACTION* p1, std.tk* p2);

  // allocate
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe SERVICE_ACTION* axd(uint p0, int p1);

  // container of a checked iterator
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe std._Container_base_aux* atp(std._Iterator_base_aux* p0);

  // uninitialized move
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe SERVICE_ACTION* axg(SERVICE_ACTION* p0, SERVICE_ACTION* p1, SERVICE_ACTION* p2, std.tk* p3);

  // construct
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void axr(SERVICE_ACTION* p0, SERVICE_ACTION* p1);

  // uninitialized copy
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe SERVICE_ACTION* axu(SERVICE_ACTION* p0, SERVICE_ACTION* p1, SERVICE_ACTION* p2, std.tk* p3);

  // ~_Fac_node
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void azl(std._Fac_node* p0);

  // DefaultDomain::HasPerProcess
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe bool aye();

  // DefaultDomain::HasNative
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe bool ayf();

  // DefaultDomain::Initialize
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void ayi();

  // LanguageSupport::_Initialize
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void ayw(c.LanguageSupport* p0);

  // UninitializeDefaultDomain
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void ayz();

  // runs the process exit list
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void _exit_callback();

  // runs the appdomain exit list
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void _app_exit_callback();

  // registers an appdomain exit routine
  [System.Runtime.InteropServices.DllImport("animal", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int _atexit_m_appdomain(delegate*<void> p0);

  // DefaultDomain and native start-up state of the CRT.
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static bool amx;

  /// <summary>
  /// Like amx, this flag is pinned by FixedAddressValueType to one address for the life of the app
  /// domain, so native code can keep a pointer to it between calls. amy, amz and anj all start
  /// false.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static bool amy;

  [System.Runtime.CompilerServices.FixedAddressValueType] internal static bool amz;

  [System.Runtime.CompilerServices.FixedAddressValueType] internal static bool anj;

  /// <summary>
  /// ana starts at zero, as static ints do.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static int ana;

  /// <summary>
  /// Points at a locale facet list node, the type whose destructor azl calls. It is null until
  /// something stores a node.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe std._Fac_node* anp;

  /// <summary>
  /// anr and ans each point at a slot holding a parameterless function pointer, the kind
  /// _atexit_m_appdomain takes. Both start null.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe delegate*<void>* anr;

  [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe delegate*<void>* ans;

  /// <summary>
  /// anq starts at zero; like the fields around it, it keeps a fixed address.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static uint anq;

  /// <summary>
  /// Starts at uint.MaxValue rather than zero, so a value never stored can be told apart from a
  /// stored zero.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static uint __native_dllmain_reason = uint.MaxValue;

  /// <summary>
  /// Starts at uint.MaxValue like the DLL main reason above, for the same distinction.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static uint __native_vcclrit_reason = uint.MaxValue;

  /// <summary>
  /// Starts at zero, the default for a static int, at a fixed address native code can read.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static int __native_startup_state;

  /// <summary>
  /// The lock object of the exit list (AtExitLock::_lock_Set, _lock_Get, _lock_Destruct).
  /// </summary>
  private static object exitLock;

  /// <summary>
  /// Stores value as the exit list lock, replacing any earlier object, null included.
  /// </summary>
  internal static void azr(object value)
  {
    exitLock = value;
  }

  /// <summary>
  /// Returns null before azr has run or after azt has run.
  /// </summary>
  internal static object azs()
  {
    return exitLock;
  }

  /// <summary>
  /// Only drops the reference; the object is neither locked nor disposed here, so a holder that got
  /// it from azs can still use it.
  /// </summary>
  internal static void azt()
  {
    exitLock = null;
  }
}
