internal partial class Module1
{
  /// <summary>
  /// Set to 1 by the first DomainUnload call that gets past the registration check.
  /// Interlocked.Exchange returns the old value, so any later caller on any thread sees 1 and skips
  /// the exit callback. ResetExitGuard puts it back to 0. FixedAddressValueType keeps this static
  /// at one address that the garbage collector does not move, and the same holds for every field
  /// below.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static int exitGuard;

  /// <summary>
  /// Only written here by ResetLoadProgress, which sets it to 0. The other c.Progress.State fields
  /// (unloadProgress, exitProgress, registerProgress) follow the same pattern, each with its own
  /// Reset method.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static c.Progress.State loadProgress;

  /// <summary>
  /// ResetDomainLoaded sets this back to false.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static bool domainLoaded;

  /// <summary>
  /// Reset to 0 by ResetUnloadProgress.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static c.Progress.State unloadProgress;

  /// <summary>
  /// DomainUnload does nothing while this is 0, so a nonzero value is what lets the unload path run
  /// its exit callback. ResetUnloadEventsRegistered sets it to 0.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static int unloadEventsRegistered;

  /// <summary>
  /// Reset to 0 by ResetExitProgress.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static c.Progress.State exitProgress;

  /// <summary>
  /// Reset to 0 by ResetRegisterProgress.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static c.Progress.State registerProgress;

  /// <summary>
  /// Capacity of the per-domain exit list in entries. _initatexit_app_domain sets it to 32 for a
  /// 128-byte block, which is 4 bytes per slot.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static uint __exit_list_size_app_domain;

  /// <summary>
  /// Holds the value returned by _encode_pointer, not the raw address from AllocHGlobal, so the
  /// stored bits are not the allocation address as is.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe delegate*<void>* __onexitbegin_app_domain;

  /// <summary>
  /// Set equal to the begin pointer when the list is created, so begin equal to end describes an
  /// empty list.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe delegate*<void>* __onexitend_app_domain;

  /// <summary>
  /// Pointer-sized GCHandle value that GetLockObject turns back into a GCHandle. SetLockObject and
  /// AddLockRef clear it to null before handing a new object to azr.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe void* contextHandle;

  /// <summary>
  /// Reference count for the lock object. AddLockRef adds 1. RemoveLockRef and ReleaseLockRef
  /// subtract 1 and call azt when the count reaches 0.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType] internal static int lockDepth;

  /// <summary>
  /// Declared with no DllImport. MethodImplOptions.Unmanaged marks the body as native code, and
  /// PreserveSig keeps the uint return value as the native code produces it.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.STAThread()]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern uint _WinMainCRTStartup();

  /// <summary>
  /// ThisCall convention: p0 is the object pointer passed as the implicit this argument and the
  /// other parameters follow in order, which holds for every ThisCall import in this class.
  /// SetLastError=true, used on every DllImport here, lets Marshal.GetLastWin32Error read the
  /// native error code after the call returns.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0settings@ATL@@QAE@RAUIAtlStringMgr@@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ANYVAL* baf(ANYVAL* p0, ANYVAL* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??_Gsettings@ATL@@UAEPAXI@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bag(ANYVAL* p0);

  /// <summary>
  /// Like _WinMainCRTStartup, this has no DllImport and is bound as native code through the
  /// Unmanaged flag, with its CRuntimeClass* return left as is.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe CRuntimeClass* bah();

  /// <summary>
  /// Three overloads named bai bind three different entry points. The C# argument types (a second
  /// ATL.bv*, an sbyte* string, or nothing) decide which one runs, so changing an argument's type
  /// at a call site changes the native target. CopyArchive uses the single-argument form.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0CStringA@ATL@@QAE@ABV01@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.bv* bai(ATL.bv* p0, ATL.bv* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0CStringA@ATL@@QAE@PBD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.bv* bai(ATL.bv* p0, sbyte* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0CStringA@ATL@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.bv* bai(ATL.bv* p0);

  /// <summary>
  /// DestroyServiceAction calls this on the ATL.bv stored at offset 12 of a SERVICE_ACTION. That is
  /// the only teardown step that method performs.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1CStringA@ATL@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void baj(ATL.bv* p0);

  /// <summary>
  /// One of three overloads named bak. This one takes a char* second argument, while the other two
  /// take an ATL.bv* or an sbyte*. AssignAction uses the form with two ATL.bv* pointers.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??6ATL@@YAAAUIAtlStringMgr@0@AAU10@PBG@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.bv* bak(ATL.bv* p0, char* p1);

  /// <summary>
  /// The bal overloads take a second std.dq* or an sbyte*, and each binds its own entry point.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@ABV01@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe std.dq* bal(std.dq* p0, std.dq* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bam(std.dq* p0);

  /// <summary>
  /// LogicErrorWhat and RuntimeErrorWhat call this on the std.dq at offset 12 of an exception
  /// object and return its sbyte* result unchanged.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?c_str@yq@std@@QAEPBDXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe sbyte* ban(std.dq* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??4settings@ATL@@QAEAAU01@ABU01@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.ev* bao(ATL.ev* p0, ATL.IAtlStringMgr* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1settings@ATL@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bap(ATL.ev* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??4?$basic_string@GU?$char_traits@G@std@@V?$allocator@G@2@@std@@QAEAAV01@ABV01@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe CopyableBuffer* baq(CopyableBuffer* p0, CopyableBuffer* p1);

  /// <summary>
  /// Cdecl allocator taking a byte count. NewObject and RegisterFacet allocate through it, and
  /// DeleteObject, DeallocateActions and DeleteFacNode release through delete. A two-argument
  /// overload further down does no allocation and just returns its second argument.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??2@YAPAXI@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* @new(uint p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0CWnd@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe CWnd* bar(CWnd* p0);

  /// <summary>
  /// KillWindowTimer forwards to this and drops the int result.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?KillTimer@CWnd@@QAEHI@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int bas(CWnd* p0, uint p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1CWnd@@UAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bat(CWnd* p0);

  /// <summary>
  /// OLE Automation call that returns a BSTR's length in bytes from its length prefix. BstrCopy
  /// pairs it with SysAllocStringByteLen, so the copy covers every byte rather than stopping at the
  /// first zero character.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "SysStringByteLen", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe uint SysStringByteLen(char* p0);

  /// <summary>
  /// ThrowHResult sends every HRESULT except the one memory-failure value here.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?AfxThrowOleException@@YGXJ@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void AfxThrowOleException(int p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "delete", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void delete(void* p0);

  /// <summary>
  /// ANSI SendMessage. It blocks until the target window procedure returns and hands back that
  /// procedure's result. wParam is a uint and lParam an int here, both 32 bits wide.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "SendMessageA", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1CStatic@@UAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bau(CStatic* p0);

  /// <summary>
  /// DoModal passes a numeric template ID through the sbyte* parameter.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?DoModal@CDialog@@UAEHPADPAVCWnd@@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int aqd(CDialog* p0, sbyte* p1, CWnd* p2);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?bad_alloc@std@@YAXPAX@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bav(void* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?FillSolidRect@CDC@@QAEXPBUtagRECT@@I@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void baw(CDC* p0, tagRECT* p1, uint p2);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1CComboBox@@UAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bax(CComboBox* p0);

  /// <summary>
  /// ThrowHResult calls this for the single HRESULT value it treats as a memory failure.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?AfxThrowMemoryException@@YGXXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void AfxThrowMemoryException();

  /// <summary>
  /// With a null source pointer it allocates the requested byte length without copying anything.
  /// BstrCopy relies on this to copy an existing BSTR by its byte length.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "SysAllocStringByteLen", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

  /// <summary>
  /// VariantCopy clears the destination before copying into it. That is why CopyVariant zeroes the
  /// destination's type field first. The HRESULT it returns is checked by CopyVariantOrThrow.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "VariantCopy", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

  /// <summary>
  /// GetStringManager returns this result unchanged.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?AfxGetStringManager@ATL@@YGPAUIAtlStringMgr@1@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

  /// <summary>
  /// A second argument of 0 disables the window and a nonzero value enables it. DisableWindow and
  /// EnableWindowControl pass 0 and 1.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "EnableWindow", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int EnableWindow(HWND__* p0, int p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0exception@std@@QAE@ABV01@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe std.exception* bay(std.exception* p0, std.exception* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1exception@std@@UAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void baz(std.exception* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1KEY_ELEM@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bba(KEY_ELEM* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0InetTransmitter@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ConnectInfo* bbb(InetTransmitter* p0);

  /// <summary>
  /// MarshalAs U1 reads the native result as a single byte. Without it the default bool marshaling
  /// would expect a four-byte Win32 BOOL. bcb, bcc, bcj and bcm use the same return attribute.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?Initialize@InetTransmitter@@QAE_NPBUSourceMetaData@@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  public static extern unsafe bool bbc(InetTransmitter* p0, SourceMetaData* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??4KEY_ELEM@@QAEAAU0@ABU0@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe KEY_ELEM* bbd(KEY_ELEM* p0, KEY_ELEM* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?Create@CStringT@ATL@@SAAAU12@PAD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe STR_ARR* bbe(STR_ARR* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?Release@CStringT@ATL@@SAXPAD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bbf(STR_ARR* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?free_stl_string@GUI_LANGUAGER_HOOK@@SAPADXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe GUI_LANGUAGER_HOOK* bbg(GUI_LANGUAGER_HOOK* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?GetName@Archive@ATL@@QBEPADXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe sbyte* bbh(ATL.ev* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??6CStringA@ATL@@QBE?AV01@ABV01@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.bv* bak(ATL.bv* p0, ATL.bv* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??6CStringA@ATL@@QBE?AV01@PBD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.bv* bak(ATL.bv* p0, sbyte* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?Compare@CStringA@ATL@@QBEHPBD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int bbi(ATL.bv* p0, sbyte* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?rdbuf@?$basic_ios@DU?$char_traits@D@std@@@std@@QBEPAV?$basic_streambuf@DU?$char_traits@D@std@@@2@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe std.dq* bal(std.dq* p0, sbyte* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1EnumService_Action@@UAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bbj(ss* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??8EnumService_Action@@UAE_NABU0@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int bbk(st* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??8EnumService_Action@@UAE_NXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int bbl(st* p0, STR_AEL* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?PP@EnumService_Action@@QAEPAEH@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe STR_AEL** bbm(st* p0, int p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1AUDIO_SYS@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bbn(AUDIO_SYS* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?_AfxAssertFailedLine@@YGXPBDH@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void AssertErrorMessage(sbyte* p0, sbyte* p1, int p2, sbyte* p3);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "__CxxQueryExceptionSize", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern int __CxxQueryExceptionSize();

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "__CxxDetectRethrow", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int __CxxDetectRethrow(void* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "realloc", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* realloc(void* p0, uint p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "__CxxThrowException", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?add_child@NC_NODE@@QAEXPADPBD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bbo(NC_NODE* p0, sbyte* p1, sbyte* p2);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?add_child@NC_NODE@@QAEXPADK@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bbp(NC_NODE* p0, sbyte* p1, uint p2);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?child_value@NC_NODE@@QAEPADPAD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe sbyte* bbq(NC_NODE* p0, sbyte* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?child_value_i@NC_NODE@@QAEKPAD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe uint bbr(NC_NODE* p0, sbyte* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?child@NC_NODE@@QAEPAU1@PADPAH@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe NC_NODE* bbs(NC_NODE* p0, sbyte* p1, int* p2);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "LoadIconA", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe HICON__* LoadIconA(HINSTANCE__* p0, sbyte* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?PP@CParamTree@@QAEPAVparam_tree_elem_t@@AAH@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe PARAM_TREE_ELEM* GetPP();

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "__CxxUnregisterExceptionObject", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?OnCancel@CDialog@@MAEXXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int bbt(CDialog* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "__CxxExceptionFilter", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

  /// <summary>
  /// SetEventPtr calls bbu on the incoming pointer before calling bbv on the pointer already held,
  /// and ResetEventPtr calls only bbv.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?refcount_inc@REF_COUNTED_OBJ@@QAEHXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int bbu(REF_COUNTED_OBJ* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?refcount_dec@REF_COUNTED_OBJ@@QAEHXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int bbv(REF_COUNTED_OBJ* p0);

  /// <summary>
  /// IteratorDistance, InitCheckedIterator and OffsetIterator call this when a container or range
  /// check fails. If it returns, each of those methods carries on with the operation it was
  /// checking.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "_invalid_parameter_noinfo", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void _invalid_parameter_noinfo();

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0LANG_STRING@@QAE@PBG@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe LANG_STRING* bbw(LANG_STRING* p0, _LANG_KEY_TYPED_PTR* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?MakeNarrow@LANG_STRING@@QBEPADXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe sbyte* bbx(LANG_STRING* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0InetTransmitter@@QAE@ABV0@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe InetTransmitter* bby(InetTransmitter* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?SetURL@InetTransmitter@@QAEXPBD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bbz(InetTransmitter* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?GetURL@InetTransmitter@@QBEXAAV?$CStringT@DV?$StrTraitMFC_DLL@DV?$ChTraitsCRT@D@ATL@@@ATL@@@ATL@@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bca(InetTransmitter* p0, ATL.bv* p1);

  /// <summary>
  /// TransmitterThreadProc calls bcc first, then bcb once if bcc returned true, and bcd after the
  /// wait loop ends.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?ParseBuffer@InetTransmitter@@QAE_NXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  public static extern unsafe bool bcb(InetTransmitter* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?Start@InetTransmitter@@QAE_NXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  public static extern unsafe bool bcc(InetTransmitter* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?Stop@InetTransmitter@@QAEXXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bcd(InetTransmitter* p0);

  /// <summary>
  /// bce and bcf have no DllImport and are bound as native code through the Unmanaged flag.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ConfigDialog* bce(ConfigDialog* p0, ATL.bv* p1, IAUDIO_SERVICE* p2, CWnd* p3);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bcf(ConfigDialog* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0EVENT_ADDRESS@@QAE@ABV0@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe EVENT_ADDRESS* bcg(EVENT_ADDRESS* p0, ATL.bv* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0EVENT_ADDRESS@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe EVENT_ADDRESS* bcg(EVENT_ADDRESS* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1EVENT_ADDRESS@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bch(EVENT_ADDRESS* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0EVENT@@QAE@PADPAVEVENT_ADDRESS@@0@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe EVENT* bci(EVENT* p0, sbyte* p1, EVENT_ADDRESS* p2, EVENT_ADDRESS* p3);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?load_conifg@GUI_LANGUAGER_HOOK@@AAE_NXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  public static extern unsafe bool bcj(GUI_LANGUAGER_HOOK* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?loadGUILangHook@GUI_LANGUAGER_HOOK@@AAEXXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bck(GUI_LANGUAGER_HOOK* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "__CxxRegisterExceptionObject", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?keytab_to_str@CParamTree@@SA?AVCStringA@ATL@@PAV23@PADQBD1@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.bv* bcl(PARAM_TREE_ELEM* p0, ATL.bv* p1, sbyte* p2, sbyte* p3);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?LongToStr@ATL@@YA?AVCStringA@1@J_N0@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ATL.bv* LongToStr(ATL.bv* p0, int p1, sbyte* p2);

  /// <summary>
  /// Returns 0 when the object is signaled. TransmitterThreadProc treats only that value as the
  /// stop signal, and any other result sends it round the polling loop again.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "WaitForSingleObject", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe uint WaitForSingleObject(void* p0, uint p1);

  /// <summary>
  /// ReallocDwords allocates a fresh buffer with malloc, grows or shrinks an existing one with
  /// realloc, and releases it with free when the array becomes empty.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "malloc", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* malloc(uint p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "free", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void free(void* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??4EVENT_CLIENT@@QAE_NABV$ea@@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  public static extern unsafe bool bcm(EVENT_CLIENT* p0, CopyableRecord12* p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "memmove", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?Initialize@ANIMAL_BASE@@QAE_NPBDPAUANIMALAPP@@_N@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ANIMAL_BASE* bcn(ANIMAL_BASE* p0, ANIMALAPP* p1, sbyte* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?CleanUp@ANIMAL_BASE@@QAEXXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bco(ANIMAL_BASE* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0exception@std@@QAE@QBQBD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe std.exception* bay(std.exception* p0, sbyte** p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0exception@std@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe std.exception* bay(std.exception* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??0ANIMALAPP@@QAE@PBD0@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe ANIMALAPP* bcp(ANIMALAPP* p0, sbyte* p1, sbyte* p2);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1ANIMALAPP@@QAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void bcq(ANIMALAPP* p0);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* _getFiberPtrId();

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "_amsg_exit", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void _amsg_exit(int p0);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void __security_init_cookie();

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "Sleep", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void Sleep(uint p0);

  /// <summary>
  /// Initialize calls the two-argument overload with the message held in the GC root and the caught
  /// exception, or null when the parameterless catch ran.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?unmanaged_exit_message_m@@YMXPBDPAVexception@std@@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void bcr(string p0, System.Exception p1);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?unmanaged_exit_message_m@@YMXPBD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void bcr(string p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?unmanaged_exit_message_m@@YMXXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void bcs();

  /// <summary>
  /// Cleanup reports failures here, passing the exception it was given and the one it caught
  /// itself.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?throw_nested_exception_m@@YMXPBDPAVexception@std@@00@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void bct(System.Exception p0, System.Exception p1);

  /// <summary>
  /// InitializeUninitializer passes an EventHandler wrapping DomainUnload to this entry point.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?managed_exe_exit_m@@YMXPAVString@System@@@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void bcu(System.EventHandler p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "_cexit", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void _cexit();

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "__FrameUnwindFilter", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?terminate@@YAXXZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void terminate();

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "??1facet@locale@std@@UAE@XZ", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe std.locale.facet* bcw(std.locale.facet* p0);

  /// <summary>
  /// _Fac_tidy_m calls bcx with lock kind 0 before walking the facet list and calls the matching
  /// bcy in its finally block.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?_Lock@_Lockit@std@@QAEXH@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void bcx(int p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "?_Unlock@_Lockit@std@@QAEXH@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void bcy(int p0);

  /// <summary>
  /// _AtModuleExit_m calls this when registering a module-exit callback fails.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "abort", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern void abort();

  /// <summary>
  /// _encode_pointer and its counterparts are CRT pointer-encoding routines. _initatexit_m and
  /// _initatexit_app_domain store encoded addresses from them instead of raw ones.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "_encode_pointer", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* _encode_pointer(void* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "_decode_pointer", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* _decode_pointer(void* p0);

  [System.Runtime.InteropServices.DllImport("animal", EntryPoint = "_encoded_null", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static extern unsafe void* _encoded_null();

  /// <summary>
  /// Gives the combo box helpers one call site. The window procedure's result comes back unchanged.
  /// </summary>
  internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
  {
    int result = SendMessageA(hWnd, Msg, wParam, lParam);
    return result;
  }

  /// <summary>
  /// Dispatches on the value alone. It does not check whether hr is a failure code, so callers test
  /// first: CopyVariantOrThrow checks for a negative hr, and CopyBstr checks for an unexpected null
  /// copy.
  /// </summary>
  internal static void ThrowHResult(int hr)
  {
    // CopyBstr passes this same value when allocating a BSTR fails, so that path ends in
    // AfxThrowMemoryException.
    if (hr == -2147024882)
    {
      AfxThrowMemoryException();
    }
    else
    {
      AfxThrowOleException(hr);
    }
  }

  /// <summary>
  /// Reads the first 4 bytes of lp as an int and passes them with self to arp. Returning self lets
  /// the call chain the way an assignment operator does.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe ATL.bp* CopyComPtr(ATL.bp* self, ATL.bp* lp)
  {
    arp((ATL.em*)self, *((int*)lp));
    return self;
  }

  /// <summary>
  /// Passes the IUnknown* stored at the start of lp to AssignComQIPtr, which hands it to arv, and
  /// returns self.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe ATL.bq* CopyComQIPtr(ATL.bq* self, ATL.bq* lp)
  {
    AssignComQIPtr((ATL.br*)self, *((IUnknown**)lp));
    return self;
  }

  /// <summary>
  /// Hands self to art. Nothing else happens here.
  /// </summary>
  internal static unsafe void ReleaseComQIPtr(ATL.br* self)
  {
    art((ATL.en*)self);
    return;
  }

  /// <summary>
  /// Stores BstrCopy's result in the first pointer of self. A null source properly gives a null
  /// copy, so only a null copy of a non-null source counts as failure and throws. Example: if src
  /// holds null, BstrCopy returns null, the condition is false and there is no throw.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe ATL.CComBSTR* CopyBstr(ATL.CComBSTR* self, ATL.CComBSTR* src)
  {
    *((char**)self) = BstrCopy(src);
    // The source is tested before self, so a null source short-circuits the check and never
    // raises.
    if (!IsBstrNull(src) && IsBstrNull(self))
    {
      ThrowHResult(-2147024882);
    }
    ATL.CComBSTR* result = self;
    return result;
  }

  /// <summary>
  /// A null BSTR gives null. A non-null one gives a new BSTR with the same byte length as the
  /// source, so embedded zero characters are copied too.
  /// </summary>
  internal static unsafe char* BstrCopy(ATL.CComBSTR* self)
  {
    char* result;
    if (IsBstrNull(self))
    {
      result = null;
    }
    else if (*((int*)self) != 0)
    {
      // The source pointer is read twice: once as sbyte* for the data to copy and once as char*
      // for SysStringByteLen to read the length prefix.
      result = SysAllocStringByteLen(*((sbyte**)self), SysStringByteLen(*((char**)self)));
    }
    else
    {
      result = SysAllocStringByteLen(null, 0);
    }
    return result;
  }

  /// <summary>
  /// True only when the first 32 bits of the CComBSTR, the string pointer BstrCopy reads, are zero.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsBstrNull(ATL.CComBSTR* self)
  {
    int flag;
    if (*((int*)self) == 0)
    {
      flag = 1;
    }
    else
    {
      flag = 0;
    }
    bool result = flag != 0;
    return result;
  }

  /// <summary>
  /// Zeroes the 16-bit type field before copying. VariantCopy clears the destination first, and
  /// without this step leftover bytes in an uninitialized self could be taken as a type that owns
  /// resources. Errors go through CopyVariantOrThrow, and self is returned.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe ATL.CComVariant* CopyVariant(ATL.CComVariant* self, ATL.CComVariant* varSrc)
  {
    *((short*)self) = 0;
    CopyVariantOrThrow(self, (tagVARIANT*)varSrc);
    return self;
  }

  /// <summary>
  /// Casts self to tagVARIANT* and returns VariantCopy's HRESULT without checking it.
  /// </summary>
  internal static unsafe int InternalCopyVariant(ATL.CComVariant* self, tagVARIANT* pSrc)
  {
    int result = VariantCopy((tagVARIANT*)self, pSrc);
    return result;
  }

  /// <summary>
  /// On a negative HRESULT it writes 10 into the first 16 bits of self and the HRESULT at offset 8
  /// before throwing, so the destination holds the failing code. Zero and positive success codes
  /// return normally.
  /// </summary>
  internal static unsafe void CopyVariantOrThrow(ATL.CComVariant* self, tagVARIANT* pSrc)
  {
    int hr = InternalCopyVariant(self, pSrc);
    // Only negative values are failures. A positive success code skips the throw.
    if (hr < 0)
    {
      *((short*)self) = 10;
      *((int*)(((nuint)self) + 8)) = hr;
      // The type field and offset 8 have already been written, so self stays in that state after
      // ThrowHResult throws.
      ThrowHResult(hr);
    }
    return;
  }

  /// <summary>
  /// Copies the single 64-bit value that is the span's whole content here and returns self for
  /// chaining.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe ATL.CFileTimeSpan* CopyFileTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
  {
    *((long*)self) = *((long*)span);
    return self;
  }

  /// <summary>
  /// Writes the four ints at offsets 0, 4, 8 and 12 in left, top, right, bottom order, the layout
  /// of a Win32 RECT. Example: InitRect(r, 1, 2, 30, 40) gives a rectangle 29 wide (30 - 1) and 38
  /// high (40 - 2).
  /// </summary>
  internal static unsafe CRect* InitRect(CRect* rect, int left, int top, int right, int bottom)
  {
    *((int*)rect) = left;
    *((int*)(((nuint)rect) + 4)) = top;
    *((int*)(((nuint)rect) + 8)) = right;
    *((int*)(((nuint)rect) + 12)) = bottom;
    return rect;
  }

  /// <summary>
  /// Always returns 0 and does nothing else.
  /// </summary>
  internal static int _AfxInitManaged()
  {
    int result = 0;
    return result;
  }

  internal static unsafe void SerializeObject(CObject* self, CArchive* ar)
  {
    return;
  }

  internal static unsafe void DeleteObject(void* p)
  {
    delete((void*)p);
    return;
  }

  internal static unsafe void* NewObject(uint nSize)
  {
    void* result = @new((uint)nSize);
    return result;
  }

  /// <summary>
  /// AssertObjectValid and DumpObject return without touching their arguments.
  /// </summary>
  internal static unsafe void AssertObjectValid(CObject* self)
  {
    return;
  }

  internal static unsafe void DumpObject(CObject* self, CDumpContext* dc)
  {
    return;
  }

  /// <summary>
  /// Runs the one-argument bai overload on the ATL.bv at offset 20 of self and returns self.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe CArchive* CopyArchive(CArchive* self, CArchive* arSrc)
  {
    bai((ATL.bv*)((nuint)self + 20));
    return self;
  }

  /// <summary>
  /// Returns self without writing to it.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe CDumpContext* CopyDumpContext(CDumpContext* self, CDumpContext* dcSrc)
  {
    return self;
  }

  /// <summary>
  /// bas's int result is dropped, so the caller gets no success or failure from this method.
  /// </summary>
  internal static unsafe void KillWindowTimer(CWnd* self, uint nIDEvent)
  {
    bas(self, nIDEvent);
    return;
  }

  internal static unsafe void DoDataExchange(CWnd* self, CDataExchange* pDX)
  {
    return;
  }

  /// <summary>
  /// Reads the window handle stored at offset 32 of the CWnd, the same offset the combo box helpers
  /// read, and passes 0 to disable the window.
  /// </summary>
  internal static unsafe void DisableWindow(CWnd* self)
  {
    EnableWindow(*((HWND__**)(((nuint)self) + 32)), 0);
    return;
  }

  /// <summary>
  /// Same handle read as DisableWindow, but passes 1 so the window accepts input again.
  /// </summary>
  internal static unsafe void EnableWindowControl(CWnd* self)
  {
    EnableWindow(*((HWND__**)(((nuint)self) + 32)), 1);
    return;
  }

  /// <summary>
  /// The template ID goes in the pointer-typed argument. The uint is first cut to 16 bits and then
  /// widened to an sbyte*. Example: an nIDTemplate of 65637 becomes 101, because 65637 - 65536 =
  /// 101.
  /// </summary>
  internal static unsafe int DoModal(CDialog* self, uint nIDTemplate, CWnd* pParentWnd)
  {
    int result = aqd(self, (sbyte*)(ushort)nIDTemplate, pParentWnd);
    return result;
  }

  /// <summary>
  /// Sends message 327 with wParam and lParam both 0 to the handle at offset 32 and returns the
  /// result as is.
  /// </summary>
  internal static unsafe int GetComboCurSel(CComboBox* self)
  {
    int result = SendMessage(*((HWND__**)(((nuint)self) + 32)), 327, 0, 0);
    return result;
  }

  /// <summary>
  /// The string's address goes in the 32-bit lParam through an int cast, which keeps the full
  /// address only when pointers are 4 bytes.
  /// </summary>
  internal static unsafe int AddComboString(CComboBox* self, sbyte* lpszString)
  {
    int result = SendMessage(*((HWND__**)(((nuint)self) + 32)), 323, 0, (int)lpszString);
    return result;
  }

  /// <summary>
  /// nStartAfter becomes wParam through a uint cast, so -1 is sent as 0xFFFFFFFF. The string
  /// address travels in lParam as in AddComboString.
  /// </summary>
  internal static unsafe int SelectComboString(CComboBox* self, int nStartAfter, sbyte* lpszString)
  {
    int result = SendMessage(*((HWND__**)(((nuint)self) + 32)), 333, (uint)nStartAfter, (int)lpszString);
    return result;
  }

  /// <summary>
  /// Casts both pointers and forwards to CopyRefHolderBase, which copies the first field and then
  /// runs arx on self.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe cv* CopyRefHolder(cv* self, cv* cp)
  {
    CopyRefHolderBase((ex*)self, (ex*)cp);
    return self;
  }

  /// <summary>
  /// The LIST_WIN_ELEM helpers from here on act as defaults. The two color getters return the
  /// def_color they were given, the text, font and image getters return 0, and DrawCell draws
  /// nothing.
  /// </summary>
  internal static unsafe uint GetBackColor(LIST_WIN_ELEM* self, uint def_color)
  {
    uint result = def_color;
    return result;
  }

  /// <summary>
  /// Returns 0 and writes nothing through auto_font or font_id.
  /// </summary>
  internal static unsafe int GetItemFont(LIST_WIN_ELEM* self, int item, int* auto_font, uint* font_id)
  {
    int result = 0;
    return result;
  }

  internal static unsafe void DrawCell(LIST_WIN_ELEM* self, CDC* dc, int row, LW_COL_ID* col, tagRECT full, tagRECT redr, uint state)
  {
    return;
  }

  /// <summary>
  /// Returns 0 and leaves the text buffer as it was passed in.
  /// </summary>
  internal static unsafe int GetCellText(LIST_WIN_ELEM* self, ATL.bv* text, int row, LW_COL_ID* col)
  {
    int result = 0;
    return result;
  }

  internal static unsafe uint GetCellImage(LIST_WIN_ELEM* self, int row, LW_COL_ID* col, uint state)
  {
    uint result = 0;
    return result;
  }

  internal static unsafe uint GetCellColor(LIST_WIN_ELEM* self, int row, LW_COL_ID* col, uint def_color, uint state)
  {
    uint result = def_color;
    return result;
  }

  /// <summary>
  /// Returns self without copying anything from other.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe std._Container_base_aux* CopyContainerBase(std._Container_base_aux* self, std._Container_base_aux* other)
  {
    return self;
  }

  /// <summary>
  /// LogicErrorWhat and RuntimeErrorWhat read the same offset (12) of their exception objects and
  /// pass the pointer from ban straight back to the caller.
  /// </summary>
  internal static unsafe sbyte* LogicErrorWhat(std.logic_error* self)
  {
    sbyte* result = ban((std.dq*)((nuint)self + 12));
    return result;
  }

  internal static unsafe sbyte* RuntimeErrorWhat(std.runtime_error* self)
  {
    sbyte* result = ban((std.dq*)((nuint)self + 12));
    return result;
  }

  /// <summary>
  /// The InetTransmitter sits inline at offset 200 of the IAUDIO_SERVICE, so this is an address
  /// inside the service object. TransmitterThreadProc and PollConnectInfo compute the same address
  /// directly.
  /// </summary>
  internal static unsafe InetTransmitter* GetTransmitter(IAUDIO_SERVICE* self)
  {
    InetTransmitter* result = (InetTransmitter*)((nuint)self + 200);
    return result;
  }

  /// <summary>
  /// Forwards to arv with the interface pointer and returns self, so CopyComQIPtr can return
  /// through it.
  /// </summary>
  internal static unsafe ATL.br* AssignComQIPtr(ATL.br* self, IUnknown* lp)
  {
    arv((ATL.en*)self, lp);
    return self;
  }

  /// <summary>
  /// Copies the first 32-bit field of cp into self before calling arx, so arx runs on self after it
  /// holds the copied value.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe ex* CopyRefHolderBase(ex* self, ex* cp)
  {
    *((int*)self) = *((int*)cp);
    arx(self);
    return self;
  }

  /// <summary>
  /// Returns AfxGetStringManager's result unchanged.
  /// </summary>
  internal static unsafe ATL.IAtlStringMgr* GetStringManager()
  {
    ATL.IAtlStringMgr* result = AfxGetStringManager();
    return result;
  }

  /// <summary>
  /// Returns self without reading other.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe CopyableSlot* CopySlot(CopyableSlot* self, CopyableSlot* other)
  {
    return self;
  }

  /// <summary>
  /// Hands self to ary. Nothing else happens here.
  /// </summary>
  internal static unsafe void ReleaseRefHolder(ex* self)
  {
    ary(self);
    return;
  }

  /// <summary>
  /// Placement form. It allocates nothing, ignores size and returns _Where, so the object is built
  /// in memory the caller supplies.
  /// </summary>
  internal static unsafe void* @new(uint size, void* _Where)
  {
    void* result = _Where;
    return result;
  }

  internal static unsafe void delete(void* self, void* place)
  {
    return;
  }

  /// <summary>
  /// Returns the pointer stored in the first field of the aux container holder.
  /// </summary>
  internal static unsafe std._Container_base_aux* GetAuxContainer(std._Aux_cont* self)
  {
    std._Container_base_aux* result = *((std._Container_base_aux**)self);
    return result;
  }

  /// <summary>
  /// Zeroing the first field marks the iterator as tied to no container. HasContainer later tests
  /// for this 0.
  /// </summary>
  internal static unsafe std._Iterator_base_aux* InitIteratorBase(std._Iterator_base_aux* self)
  {
    *((int*)self) = 0;
    return self;
  }

  /// <summary>
  /// Copies the first 32-bit value of the container into the iterator. SameContainer compares this
  /// value between two iterators, and HasContainer tests it for nonzero.
  /// </summary>
  internal static unsafe void AdoptContainer(std._Iterator_base_aux* self, std._Container_base_aux* _Pcont)
  {
    *((int*)self) = *((int*)_Pcont);
    return;
  }

  /// <summary>
  /// Two iterators match when their first 32-bit fields are equal. Two iterators with no container,
  /// both 0, also compare equal.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool SameContainer(std._Iterator_base_aux* self, std._Iterator_base_aux* _Other)
  {
    int flag;
    if (*((int*)self) == *((int*)_Other))
    {
      flag = 1;
    }
    else
    {
      flag = 0;
    }
    bool result = flag != 0;
    return result;
  }

  /// <summary>
  /// True for any nonzero first field, which is what AdoptContainer writes and InitIteratorBase
  /// clears.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool HasContainer(std._Iterator_base_aux* self)
  {
    int flag;
    if (*((int*)self) != 0)
    {
      flag = 1;
    }
    else
    {
      flag = 0;
    }
    bool result = flag != 0;
    return result;
  }

  /// <summary>
  /// Appends every element of arr in index order through AddDword. The count is read again on each
  /// pass, and an empty arr leaves self unchanged.
  /// </summary>
  internal static unsafe void AppendDwords(T_DWORD_ARR* self, T_DWORD_ARR* arr)
  {
    int index = 0;
    while (index < GetDwordCount((sp*)arr))
    {
      AddDword((sp*)self, *GetDwordAt((sp*)arr, index));
      index = index + 1;
    }
    return;
  }

  /// <summary>
  /// Clears self first: ClearDwords sets the count to 0 and ReallocDwords frees any buffer. Only
  /// then are arr's values appended, so self ends with exactly arr's contents.
  /// </summary>
  internal static unsafe T_DWORD_ARR* AssignDwords(T_DWORD_ARR* self, T_DWORD_ARR* arr)
  {
    ClearDwords((sp*)self);
    AppendDwords(self, arr);
    T_DWORD_ARR* result = self;
    return result;
  }

  /// <summary>
  /// Casts to STR_ARR* and hands the array to bbf.
  /// </summary>
  internal static unsafe void ReleaseStringArray(STRING_ARRAY* self)
  {
    bbf((STR_ARR*)self);
    return;
  }

  /// <summary>
  /// Thread body for the transmitter embedded at offset 200. If bcc returns false it returns 0 at
  /// once. Otherwise it polls once, calls bcb, and then waits on the handle at offset 168 with the
  /// millisecond timeout at offset 180, polling after each wake that is not a signal. When the
  /// handle is signaled it calls bcd. Every path returns 0.
  /// </summary>
  internal static unsafe uint TransmitterThreadProc(IAUDIO_SERVICE* self)
  {
    uint result;
    if (!bcc((InetTransmitter*)((nuint)self + 200)))
    {
      result = 0;
    }
    else
    {
      // Polls once before bcb and before the first wait, so connection data is read once before
      // the first timeout elapses.
      PollConnectInfo(self);
      bcb((InetTransmitter*)((nuint)self + 200));
      while (true)
      {
        // The int timeout is cast to uint, so -1 becomes 0xFFFFFFFF, which WaitForSingleObject
        // treats as waiting with no time limit. A value of 1000 makes the loop poll about once a
        // second until the handle is signaled.
        uint wait = WaitForSingleObject(*((void**)(((nuint)self) + 168)), (uint)*((int*)(((nuint)self) + 180)));
        // Only 0, meaning the object was signaled, ends the loop. Timeouts and failed waits both
        // fall through to another poll.
        if (wait == 0)
        {
          break;
        }
        PollConnectInfo(self);
      }
      // Reached only after the wait handle is signaled, so bcd runs once for each successful
      // start.
      bcd((InetTransmitter*)((nuint)self + 200));
      result = 0;
    }
    return result;
  }

  /// <summary>
  /// Always returns true without reading self.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsReady(IAUDIO_SERVICE* self)
  {
    bool result = true;
    return result;
  }

  /// <summary>
  /// Only the ATL.bv at offset 12 gets a teardown call. AssignAction copies the other
  /// SERVICE_ACTION fields as plain ints and bytes.
  /// </summary>
  internal static unsafe void DestroyServiceAction(SERVICE_ACTION* self)
  {
    baj((ATL.bv*)((nuint)self + 12));
    return;
  }

  /// <summary>
  /// Gets a ConnectInfo pointer from bbb on the embedded transmitter and passes its ATL.bv fields
  /// at offsets 140 and 144 to avb, in that order.
  /// </summary>
  internal static unsafe void PollConnectInfo(IAUDIO_SERVICE* self)
  {
    ConnectInfo* info = bbb((InetTransmitter*)((nuint)self + 200));
    avb(self, (ATL.bv*)((nuint)info + 140));
    avb(self, (ATL.bv*)((nuint)info + 144));
    return;
  }

  /// <summary>
  /// Compares str1 against the sbyte* that bbh returns for str2, after a cast to ATL.ev*. Any
  /// nonzero result from bbi gives true, and 0 gives false.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool StringsDiffer(ATL.bv* str1, ATL.bv* str2)
  {
    int flag;
    if (bbi(str1, bbh((ATL.ev*)str2)) != 0)
    {
      flag = 1;
    }
    else
    {
      flag = 0;
    }
    bool result = flag != 0;
    return result;
  }

  /// <summary>
  /// Goes through SetEventPtr, which raises the new pointer's count before lowering the old one's.
  /// Assigning a record to itself therefore leaves the count where it was.
  /// </summary>
  internal static unsafe CopyableRecord12* AssignEventPtr(CopyableRecord12* self, CopyableRecord12* src)
  {
    SetEventPtr(self, GetEventPtr(src));
    CopyableRecord12* result = self;
    return result;
  }

  /// <summary>
  /// Returns the pointer at offset 4, the same one GetEventPtr reads.
  /// </summary>
  internal static unsafe EVENT* GetEvent(CopyableRecord12* self)
  {
    EVENT* result = GetEventPtr(self);
    return result;
  }

  /// <summary>
  /// Offset 8 holds the element count. InitDwordArray sets it to 0, and ClearDwords also writes 0
  /// there.
  /// </summary>
  internal static unsafe int GetDwordCount(sp* self)
  {
    int result = *((int*)(((nuint)self) + 8));
    return result;
  }

  /// <summary>
  /// Calls awb with index -1 and returns the count minus one as the new element's index. After
  /// adding to an empty array that index is 0.
  /// </summary>
  internal static unsafe int AddDword(sp* self, uint what)
  {
    awb(self, -1, what);
    int result = *((int*)(((nuint)self) + 8)) - 1;
    return result;
  }

  /// <summary>
  /// The count goes to 0 before ReallocDwords runs, so the rounded size comes out as 0 and any
  /// existing buffer is freed.
  /// </summary>
  internal static unsafe void ClearDwords(sp* self)
  {
    *((int*)(((nuint)self) + 8)) = 0;
    ReallocDwords(self);
    return;
  }

  /// <summary>
  /// Returns awc's element pointer directly, with no check of ind against the count here.
  /// </summary>
  internal static unsafe uint* GetDwordAt(sp* self, int ind)
  {
    uint* result = awc(self, ind);
    return result;
  }

  /// <summary>
  /// Offsets 12 and 16 hold the first element and the past-the-end pointers, and each
  /// SERVICE_ACTION takes 20 bytes. Example: begin 0x1000 and end 0x1064 give 100 bytes, and 100 /
  /// 20 = 5 actions.
  /// </summary>
  internal static unsafe uint GetActionCount(std.rc* self)
  {
    uint result = (uint)((*((nuint*)(((nuint)self) + 16)) - *((nuint*)(((nuint)self) + 12))) / 20);
    return result;
  }

  /// <summary>
  /// Offset 4 holds the event pointer that SetEventPtr stores and AssignEventPtr reads.
  /// </summary>
  internal static unsafe EVENT* GetEventPtr(CopyableRecord12* self)
  {
    EVENT* result = *((EVENT**)(((nuint)self) + 4));
    return result;
  }

  /// <summary>
  /// Takes a reference on ptr before releasing the pointer already held, then stores ptr at offsets
  /// 4 and 8. Because the count goes up first, a ptr equal to the current one never has its count
  /// lowered before it is raised.
  /// </summary>
  internal static unsafe void SetEventPtr(CopyableRecord12* self, EVENT* ptr)
  {
    // A null ptr is accepted. The old pointer is still released and both slots end up null.
    if (ptr != null)
    {
      bbu((REF_COUNTED_OBJ*)ptr);
    }
    // The old pointer at offset 4 is released only when its 32 bits are nonzero.
    if (*((int*)(((nuint)self) + 4)) != 0)
    {
      bbv(*((REF_COUNTED_OBJ**)(((nuint)self) + 4)));
    }
    *((EVENT**)(((nuint)self) + 4)) = ptr;
    *((EVENT**)(((nuint)self) + 8)) = ptr;
    return;
  }

  /// <summary>
  /// Releases through the copy at offset 8 rather than offset 4, then zeroes both slots so a second
  /// call releases nothing.
  /// </summary>
  internal static unsafe void ResetEventPtr(CopyableRecord12* self)
  {
    if (*((int*)(((nuint)self) + 8)) != 0)
    {
      bbv(*((REF_COUNTED_OBJ**)(((nuint)self) + 8)));
    }
    *((int*)(((nuint)self) + 4)) = 0;
    *((int*)(((nuint)self) + 8)) = 0;
    return;
  }

  /// <summary>
  /// Rounds both the count (offset 8) and the capacity (offset 12) up to whole multiples of the
  /// grow step at offset 16. It resizes only when the rounded sizes differ or the count exceeds the
  /// capacity. Example with step 16: count 17 gives last 16, so (16/16+1)*16 = 32 slots. Capacity
  /// 16 gives 16 slots. They differ, so the buffer goes to 32*4 = 128 bytes and the capacity
  /// becomes 32. A count of 10 with capacity 32 shrinks the buffer to 16 slots.
  /// </summary>
  internal static unsafe void ReallocDwords(sp* self)
  {
    int needed;
    int allocated;
    int roundedCount, roundedCapacity;
    // A zero count skips the division and rounds to 0, which leads to the free branch when a
    // buffer exists.
    if (*((int*)(((nuint)self) + 8)) != 0)
    {
      int last;
      // A count of 1 also takes the else path, because 1 - 1 is not above 0, so the rounding
      // starts from last = 0.
      if (*((int*)(((nuint)self) + 8)) - 1 > 0)
      {
        last = *((int*)(((nuint)self) + 8)) - 1;
      }
      else
      {
        last = 0;
      }
      // Integer division by the step at offset 16. A step of 0 would throw DivideByZeroException,
      // so InitDwordArray must have set the step before this runs.
      roundedCount = (last / *((int*)(((nuint)self) + 16)) + 1) * *((int*)(((nuint)self) + 16));
    }
    else
    {
      roundedCount = 0;
    }
    needed = roundedCount;
    // The capacity is rounded with the same formula, so a capacity already on a step boundary,
    // such as 32, rounds to itself.
    if (*((int*)(((nuint)self) + 12)) != 0)
    {
      int lastAllocated;
      if (*((int*)(((nuint)self) + 12)) - 1 > 0)
      {
        lastAllocated = *((int*)(((nuint)self) + 12)) - 1;
      }
      else
      {
        lastAllocated = 0;
      }
      roundedCapacity = (lastAllocated / *((int*)(((nuint)self) + 16)) + 1) * *((int*)(((nuint)self) + 16));
    }
    else
    {
      roundedCapacity = 0;
    }
    allocated = roundedCapacity;
    // Nothing happens when the rounded sizes match and the count still fits. Repeated adds inside
    // one block of 16 cost no reallocation.
    if (needed == allocated && *((int*)(((nuint)self) + 8)) <= *((int*)(((nuint)self) + 12)))
    {
    }
    else if (needed != 0)
    {
      void* memory;
      // An existing buffer goes through realloc so its contents carry over. The first allocation
      // uses malloc.
      if (*((int*)(((nuint)self) + 4)) != 0)
      {
        // Each element is a 32-bit uint, so the byte size is needed * 4.
        memory = realloc(*((void**)(((nuint)self) + 4)), (uint)(needed * 4));
      }
      else
      {
        memory = malloc((uint)(needed * 4));
      }
      *((void**)(((nuint)self) + 4)) = memory;
      *((int*)(((nuint)self) + 12)) = needed;
    }
    else
    {
      // This branch runs only when needed is 0 while the capacity was not, meaning the count is 0.
      // The buffer is freed and both the pointer and the capacity are zeroed.
      free(*((void**)(((nuint)self) + 4)));
      *((int*)(((nuint)self) + 4)) = 0;
      *((int*)(((nuint)self) + 12)) = 0;
    }
    return;
  }

  /// <summary>
  /// Produces an empty array. The count (offset 8), capacity (offset 12) and data pointer (offset
  /// 4) are set to 0, and the grow step (offset 16) to 16. It must run before ReallocDwords, which
  /// divides by the step.
  /// </summary>
  internal static unsafe void InitDwordArray(sp* self)
  {
    *((int*)(((nuint)self) + 8)) = 0;
    *((int*)(((nuint)self) + 12)) = 0;
    *((int*)(((nuint)self) + 4)) = 0;
    *((int*)(((nuint)self) + 16)) = 16;
    return;
  }

  /// <summary>
  /// Allocated slots are (offset 20 - offset 12) / 20. A null first pointer gives 0 without
  /// subtracting. Example: begin 0x2000 and storage end 0x20C8 give 200 / 20 = 10 slots.
  /// </summary>
  internal static unsafe uint GetActionCapacity(std.rc* self)
  {
    int capacity;
    if (*((int*)(((nuint)self) + 12)) == 0)
    {
      capacity = 0;
    }
    else
    {
      capacity = (*((int*)(((nuint)self) + 20)) - *((int*)(((nuint)self) + 12))) / 20;
    }
    uint result = (uint)capacity;
    return result;
  }

  /// <summary>
  /// Builds the iterator from the past-the-end pointer at offset 16. InitCheckedIterator accepts
  /// this pointer because it equals the container's end.
  /// </summary>
  internal static unsafe std.tj* ActionsEnd(std.rc* self, std.tj* iterator)
  {
    InitActionIterator(iterator, *((SERVICE_ACTION**)(((nuint)self) + 16)), (std._Container_base_aux*)self);
    std.tj* result = iterator;
    return result;
  }

  /// <summary>
  /// awy fills _Count slots from _Ptr using the allocator at offset 8. The return value is the
  /// address just past those slots, _Ptr + _Count * 20. Example: 3 slots from 0x2000 return 0x203C.
  /// </summary>
  internal static unsafe SERVICE_ACTION* FillActions(std.rc* self, SERVICE_ACTION* _Ptr, uint _Count, SERVICE_ACTION* _Val)
  {
    awy(_Ptr, _Count, _Val, (std.tk*)((nuint)self + 8));
    SERVICE_ACTION* result = (SERVICE_ACTION*)((nuint)_Ptr + (uint)(_Count * 20));
    return result;
  }

  /// <summary>
  /// Same as ActionsEnd but starts from the first-element pointer at offset 12.
  /// </summary>
  internal static unsafe std.tj* ActionsBegin(std.rc* self, std.tj* iterator)
  {
    InitActionIterator(iterator, *((SERVICE_ACTION**)(((nuint)self) + 12)), (std._Container_base_aux*)self);
    std.tj* result = iterator;
    return result;
  }

  /// <summary>
  /// Casts and delegates to InitCheckedIterator, which does the range check and the field setup.
  /// </summary>
  internal static unsafe std.tj* InitActionIterator(std.tj* self, SERVICE_ACTION* _Ptr, std._Container_base_aux* _Pvector)
  {
    InitCheckedIterator((std.ro*)self, _Ptr, _Pvector);
    return self;
  }

  /// <summary>
  /// Both iterators must have a container, and it must be the same one. The byte gap between their
  /// element pointers at offset 4 is then divided by 20. Example: self at 0x1050 and _Right at
  /// 0x1000 give 80 / 20 = 4.
  /// </summary>
  internal static unsafe int IteratorDistance(std.ro* self, std.ro* _Right)
  {
    if (!HasContainer((std._Iterator_base_aux*)self) || !SameContainer((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right))
    {
      _invalid_parameter_noinfo();
    }
    int result = (*((int*)(((nuint)self) + 4)) - *((int*)(((nuint)_Right) + 4))) / 20;
    return result;
  }

  /// <summary>
  /// Returns ActionsMaxSize for the allocator at offset 8, so it is always 214748364.
  /// </summary>
  internal static unsafe uint GetActionMaxSize(std.rc* self)
  {
    uint result = ActionsMaxSize((std.tk*)((nuint)self + 8));
    return result;
  }

  /// <summary>
  /// Forwards the half-open range [_First, _Last) and the allocator at offset 8 to axc.
  /// </summary>
  internal static unsafe void DestroyActions(std.rc* self, SERVICE_ACTION* _First, SERVICE_ACTION* _Last)
  {
    axc(_First, _Last, (std.tk*)((nuint)self + 8));
    return;
  }

  /// <summary>
  /// count is not read. The whole block goes back through delete in one call.
  /// </summary>
  internal static unsafe void DeallocateActions(std.tk* self, SERVICE_ACTION* _Ptr, uint count)
  {
    delete((void*)_Ptr);
    return;
  }

  /// <summary>
  /// Passes _Count and 0 to axd and returns its pointer as is.
  /// </summary>
  internal static unsafe SERVICE_ACTION* AllocateActions(std.tk* self, uint _Count)
  {
    SERVICE_ACTION* result = axd(_Count, 0);
    return result;
  }

  /// <summary>
  /// Moves the iterator in place through OffsetIterator, which checks the bounds, and returns the
  /// same iterator.
  /// </summary>
  internal static unsafe std.tj* AdvanceActionIterator(std.tj* self, int _Off)
  {
    OffsetIterator((std.ro*)self, _Off);
    std.tj* result = self;
    return result;
  }

  /// <summary>
  /// Zeroes the container field, then fails through _invalid_parameter_noinfo if the vector is null
  /// or _Ptr lies outside [begin, end] read at offsets 12 and 16. Afterwards it records the
  /// container and stores _Ptr at offset 4.
  /// </summary>
  internal static unsafe std.ro* InitCheckedIterator(std.ro* self, SERVICE_ACTION* _Ptr, std._Container_base_aux* _Pvector)
  {
    InitConstIterator((std.to*)self);
    // The comparisons are done as uint. _Ptr equal to end passes, so a past-the-end iterator can
    // be built, and only a pointer below begin or above end fails.
    if (_Pvector == null || (uint)(*((int*)(((nuint)_Pvector) + 12))) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*((int*)(((nuint)_Pvector) + 16)))))
    {
      _invalid_parameter_noinfo();
    }
    AdoptContainer((std._Iterator_base_aux*)self, _Pvector);
    *((nint*)(((nuint)self) + 4)) = (nint)_Ptr;
    return self;
  }

  /// <summary>
  /// InitConstIterator and InitIteratorBaseAux only pass the call down to InitIteratorBase, so the
  /// net effect is a zeroed container field.
  /// </summary>
  internal static unsafe std.to* InitConstIterator(std.to* self)
  {
    InitIteratorBaseAux((std.tp*)self);
    return self;
  }

  internal static unsafe std.tp* InitIteratorBaseAux(std.tp* self)
  {
    InitIteratorBase((std._Iterator_base_aux*)self);
    return self;
  }

  /// <summary>
  /// Always returns 214748364, since 0 &lt; limit always holds. 214748364 * 20 = 4294967280, which
  /// still fits in a 32-bit unsigned byte count.
  /// </summary>
  internal static unsafe uint ActionsMaxSize(std.tk* self)
  {
    uint limit = 214748364;
    uint size;
    if (0 < limit)
    {
      size = limit;
    }
    else
    {
      size = 1;
    }
    uint result = size;
    return result;
  }

  /// <summary>
  /// Moves the element pointer at offset 4 by _Off * 20 bytes, after checking that the result stays
  /// within [begin, end] of the container returned by atp. Example: pointer 0x1000 with end 0x1064.
  /// _Off 5 lands exactly on end and is allowed, while _Off 6 gives 0x1078 and fails.
  /// </summary>
  internal static unsafe std.ro* OffsetIterator(std.ro* self, int _Off)
  {
    if (!HasContainer((std._Iterator_base_aux*)self))
    {
      _invalid_parameter_noinfo();
    }
    // The target address is computed as an int and compared as uint against end at offset 16 and
    // begin at offset 12 of the container. A negative _Off is checked against begin the same way.
    if ((uint)(*((int*)(((nuint)self) + 4)) + (_Off * 20)) > (uint)(*((int*)(((nuint)atp((std._Iterator_base_aux*)self)) + 16))) || (uint)(*((int*)(((nuint)self) + 4)) + (_Off * 20)) < (uint)(*((int*)(((nuint)atp((std._Iterator_base_aux*)self)) + 12))))
    {
      _invalid_parameter_noinfo();
    }
    *((nint*)(((nuint)self) + 4)) = *((nint*)(((nuint)self) + 4)) + (_Off * 20);
    std.ro* result = self;
    return result;
  }

  /// <summary>
  /// Forwards the move of [_First, _Last) to _Ptr, with the allocator at offset 8, to axg and
  /// returns its result.
  /// </summary>
  internal static unsafe SERVICE_ACTION* MoveActions(std.rc* self, SERVICE_ACTION* _First, SERVICE_ACTION* _Last, SERVICE_ACTION* _Ptr)
  {
    SERVICE_ACTION* result = axg(_First, _Last, _Ptr, (std.tk*)((nuint)self + 8));
    return result;
  }

  /// <summary>
  /// Returns a default tag value. Neither argument is read.
  /// </summary>
  internal static unsafe std._Nonscalar_ptr_iterator_tag GetPtrCategory(SERVICE_ACTION** first, SERVICE_ACTION** last)
  {
    std._Nonscalar_ptr_iterator_tag result, category = default(std._Nonscalar_ptr_iterator_tag);
    result = category;
    return result;
  }

  /// <summary>
  /// Builds a default tag and calls the two-argument overload, which returns *_It.
  /// </summary>
  internal static unsafe SERVICE_ACTION* UncheckedBase(SERVICE_ACTION** _It)
  {
    SERVICE_ACTION* result;
    std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
    result = UncheckedBase(_It, tag);
    return result;
  }

  /// <summary>
  /// Assigns *_Val to each 20-byte slot from _First up to, but not including, _Last. _Last must be
  /// reachable from _First in steps of 20, or the inequality test never stops the loop.
  /// </summary>
  internal static unsafe void FillActionRange(SERVICE_ACTION* _First, SERVICE_ACTION* _Last, SERVICE_ACTION* _Val)
  {
    while (_First != _Last)
    {
      AssignAction(_First, _Val);
      _First = (SERVICE_ACTION*)((nuint)_First + 20);
    }
    return;
  }

  /// <summary>
  /// Returns self. The two iterator arguments are not read.
  /// </summary>
  internal static unsafe std.random_access_iterator_tag* GetIteratorCategory(std.random_access_iterator_tag* self, SERVICE_ACTION** first, SERVICE_ACTION** last)
  {
    std.random_access_iterator_tag* result = self;
    return result;
  }

  internal static unsafe std._Undefined_move_tag GetMoveCategory(SERVICE_ACTION** iterator)
  {
    std._Undefined_move_tag result, category = default(std._Undefined_move_tag);
    result = category;
    return result;
  }

  /// <summary>
  /// Destroys each slot in [_First, _Last) in 20-byte steps through DestroyAction. The memory
  /// itself is not released here.
  /// </summary>
  internal static unsafe void DestroyActionRange(SERVICE_ACTION* _First, SERVICE_ACTION* _Last, std.tk* _Al, std._Nonscalar_ptr_iterator_tag category)
  {
    while (_First != _Last)
    {
      DestroyAction(_Al, _First);
      _First = (SERVICE_ACTION*)((nuint)_First + 20);
    }
    return;
  }

  /// <summary>
  /// Copies the 20-byte SERVICE_ACTION one field at a time: ints at offsets 0 and 4, a byte at 8,
  /// the ATL.bv at 12 through bak, and a byte at 16. This fixes the 20-byte stride used by the
  /// other action helpers.
  /// </summary>
  internal static unsafe SERVICE_ACTION* AssignAction(SERVICE_ACTION* self, SERVICE_ACTION* other)
  {
    *((int*)self) = *((int*)other);
    *((int*)(((nuint)self) + 4)) = *((int*)(((nuint)other) + 4));
    *((byte*)(((nuint)self) + 8)) = *((byte*)(((nuint)other) + 8));
    bak((ATL.bv*)((nuint)self + 12), (ATL.bv*)((nuint)other + 12));
    *((byte*)(((nuint)self) + 16)) = *((byte*)(((nuint)other) + 16));
    SERVICE_ACTION* result = self;
    return result;
  }

  /// <summary>
  /// Hands the placement construction of _Ptr from _Val to axr.
  /// </summary>
  internal static unsafe void ConstructAction(std.tk* self, SERVICE_ACTION* _Ptr, SERVICE_ACTION* _Val)
  {
    axr(_Ptr, _Val);
    return;
  }

  /// <summary>
  /// Runs DestroyActionObject, which calls DeleteAction with flags 0.
  /// </summary>
  internal static unsafe void DestroyAction(std.tk* self, SERVICE_ACTION* _Ptr)
  {
    DestroyActionObject(_Ptr);
    return;
  }

  /// <summary>
  /// Hands the move to axu. The two tag arguments are not read.
  /// </summary>
  internal static unsafe SERVICE_ACTION* MoveActionRange(SERVICE_ACTION* _First, SERVICE_ACTION* _Last, SERVICE_ACTION* _Dest, std.tk* _Al, std._Undefined_move_tag moveCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    SERVICE_ACTION* result = axu(_First, _Last, _Dest, _Al);
    return result;
  }

  internal static unsafe SERVICE_ACTION* UncheckedBase(SERVICE_ACTION** _It, std._Unchanged_checked_iterator_base_type_tag tag)
  {
    SERVICE_ACTION* result = *_It;
    return result;
  }

  /// <summary>
  /// Flags 0 runs the teardown of the ATL.bv field only, so the slot's memory stays in place for
  /// DeallocateActions to release as a block.
  /// </summary>
  internal static unsafe void DestroyActionObject(SERVICE_ACTION* _Ptr)
  {
    DeleteAction(_Ptr, 0);
    return;
  }

  /// <summary>
  /// Always destroys the ATL.bv field. Bit 1 of flags also frees self through delete. Self is
  /// returned in both cases.
  /// </summary>
  internal static unsafe void* DeleteAction(SERVICE_ACTION* self, uint flags)
  {
    DestroyServiceAction(self);
    if ((flags & 1) != 0)
    {
      delete((void*)self);
    }
    void* result = (void*)self;
    return result;
  }

  /// <summary>
  /// Copies from the back: _Last and _Dest step down by 20 and each element is assigned, so a
  /// destination that overlaps the source past _First does not overwrite source elements not yet
  /// read. Returns the new start of the destination. Example: two actions from [0x100, 0x128) with
  /// destination end 0x13C are written at 0x128 and then 0x114, and 0x114 is returned.
  /// </summary>
  internal static unsafe SERVICE_ACTION* CopyActionsBackward(SERVICE_ACTION* _First, SERVICE_ACTION* _Last, SERVICE_ACTION* _Dest, std.forward_iterator_tag category, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    while (_First != _Last)
    {
      _Last = (SERVICE_ACTION*)((nuint)_Last - 20);
      _Dest = (SERVICE_ACTION*)((nuint)_Dest - 20);
      AssignAction(_Dest, _Last);
    }
    SERVICE_ACTION* result = _Dest;
    return result;
  }

  /// <summary>
  /// uint.MaxValue in __native_dllmain_reason means no DllMain call is in progress. Any other
  /// value, including 0, counts as inside.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsInDllMain()
  {
    int flag;
    if (__native_dllmain_reason == uint.MaxValue)
    {
      flag = 0;
    }
    else
    {
      flag = 1;
    }
    bool result = ((byte)flag) != 0;
    return result;
  }

  /// <summary>
  /// True only when the reason value is exactly 1. IsInProcessDetach below tests for exactly 0.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsInProcessAttach()
  {
    bool result = ((byte)(__native_dllmain_reason == 1 ? 1 : 0)) != 0;
    return result;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsInProcessDetach()
  {
    bool result = ((byte)(__native_dllmain_reason == 0 ? 1 : 0)) != 0;
    return result;
  }

  /// <summary>
  /// Same test as IsInDllMain, applied to __native_vcclrit_reason.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsInVcclrit()
  {
    int flag;
    if (__native_vcclrit_reason == uint.MaxValue)
    {
      flag = 0;
    }
    else
    {
      flag = 1;
    }
    bool result = ((byte)flag) != 0;
    return result;
  }

  /// <summary>
  /// Returns true outside DllMain, and true inside it when __native_vcclrit_reason is set.
  /// Otherwise it returns true only when the DllMain reason is neither 1 nor 0. Example: reason 1
  /// with the vcclrit reason at uint.MaxValue gives false, and reason 2 gives true.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsSafeForManagedCode()
  {
    int inDllMain;
    if (__native_dllmain_reason == uint.MaxValue)
    {
      inDllMain = 0;
    }
    else
    {
      inDllMain = 1;
    }
    if (((byte)inDllMain) == 0)
    {
      return true;
    }
    int inVcclrit;
    if (__native_vcclrit_reason == uint.MaxValue)
    {
      inVcclrit = 0;
    }
    else
    {
      inVcclrit = 1;
    }
    if (((byte)inVcclrit) != 0)
    {
      return true;
    }
    int flag;
    if (((byte)(__native_dllmain_reason == 1 ? 1 : 0)) == 0 && ((byte)(__native_dllmain_reason == 0 ? 1 : 0)) == 0)
    {
      flag = 1;
    }
    else
    {
      flag = 0;
    }
    bool result = ((byte)flag) != 0;
    return result;
  }

  /// <summary>
  /// Always returns 0. cookie is not read, and the KeepAlive call on a constant changes no state.
  /// </summary>
  internal static unsafe int DoNothing(void* cookie)
  {
    System.GC.KeepAlive(int.MaxValue);
    int result = 0;
    return result;
  }

  /// <summary>
  /// True when aye() holds and amx is false, or when ayf() holds, amz is false and
  /// __native_startup_state is 0.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool NeedsInitialization()
  {
    int flag;
    if (((byte)(((aye() && !amx) || (ayf() && !amz && __native_startup_state == 0)) ? 1 : 0)) != 0)
    {
      flag = 1;
    }
    else
    {
      flag = 0;
    }
    bool result = ((byte)flag) != 0;
    return result;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool NeedsUninitialization()
  {
    // Returns the stored amy flag, with no other check.
    return amy;
  }

  /// <summary>
  /// These Reset methods each write 0 or false to one field and nothing else, so callers choose
  /// which field to clear.
  /// </summary>
  internal static void ResetUnloadEventsRegistered()
  {
    unloadEventsRegistered = 0;
    return;
  }

  internal static void ResetExitGuard()
  {
    exitGuard = 0;
    return;
  }

  internal static void ResetDomainLoaded()
  {
    domainLoaded = false;
    return;
  }

  internal static void ResetExitProgress()
  {
    exitProgress = 0;
    return;
  }

  internal static void ResetUnloadProgress()
  {
    unloadProgress = 0;
    return;
  }

  internal static void ResetRegisterProgress()
  {
    registerProgress = 0;
    return;
  }

  internal static void ResetLoadProgress()
  {
    loadProgress = 0;
    return;
  }

  /// <summary>
  /// Stores the failure message before calling ayi. A handler that later reads GetGcRootTarget then
  /// reports the step that was running.
  /// </summary>
  internal static unsafe void InitializeDefaultAppDomain(c.LanguageSupport* self)
  {
    SetGcRootTarget((uo*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    ayi();
    return;
  }

  /// <summary>
  /// Replaces the GC-root message first, then passes an EventHandler for DomainUnload to bcu.
  /// DomainUnload itself acts only while unloadEventsRegistered is nonzero.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void InitializeUninitializer(c.LanguageSupport* self)
  {
    SetGcRootTarget((uo*)self, "The C++ module failed to load during registration for the unload events.\n");
    System.EventHandler handler;
    bcu(handler = new System.EventHandler(DomainUnload));
    return;
  }

  /// <summary>
  /// Runs the per-domain exit callback only. It does not touch ana, unlike Cleanup and
  /// DomainUnload.
  /// </summary>
  internal static void UninitializeAppDomain()
  {
    _app_exit_callback();
    return;
  }

  /// <summary>
  /// Runs _exit_callback and clears amx. If anj is set it also runs _cexit and resets
  /// __native_startup_state and anj, so _cexit runs once per setting of anj. It then clears amz and
  /// always returns 0.
  /// </summary>
  internal static unsafe int UninitializeDefaultDomain(void* cookie)
  {
    _exit_callback();
    amx = false;
    if (anj)
    {
      _cexit();
      __native_startup_state = 0;
      anj = false;
    }
    amz = false;
    int result = 0;
    return result;
  }

  /// <summary>
  /// Acts once at most: it needs unloadEventsRegistered to be nonzero, and Interlocked.Exchange
  /// lets exactly one caller see the old value 0. That caller decrements ana, runs
  /// _app_exit_callback, and calls ayz only if the count reached 0. Example: ana going 2 to 1 skips
  /// ayz, and ana going 1 to 0 runs it.
  /// </summary>
  [System.Runtime.ConstrainedExecution.PrePrepareMethod()]
  [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
  internal static void DomainUnload(object source, System.EventArgs arguments)
  {
    if (unloadEventsRegistered != 0 && System.Threading.Interlocked.Exchange(ref exitGuard, 1) == 0)
    {
      // Interlocked.Decrement returns the new value, so 0 means this decrement removed the last
      // counted domain.
      bool lastDomain = System.Threading.Interlocked.Decrement(ref ana) == 0;
      _app_exit_callback();
      if (((byte)((lastDomain ? 1 : 0)) != 0))
      {
        ayz();
        return;
      }
    }
    return;
  }

  /// <summary>
  /// Undoes the Increment made in Initialize. It decrements ana, runs the app-domain exit callback,
  /// and calls ayz if the count hit 0. Any exception from these steps goes to bct together with
  /// innerException, and the parameterless catch passes null as the second argument.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
  internal static unsafe void Cleanup(c.LanguageSupport* self, System.Exception innerException)
  {
    try
    {
      bool lastDomain = ((byte)(System.Threading.Interlocked.Decrement(ref ana) == 0 ? 1 : 0)) != 0;
      UninitializeAppDomain();
      if (((byte)((lastDomain ? 1 : 0)) != 0))
      {
        ayz();
        return;
      }
    }
    catch (System.Exception exception)
    {
      bct(innerException, exception);
    }
    catch
    {
      bct(innerException, null);
    }
    return;
  }

  /// <summary>
  /// Sets a generic failure message, raises ana, then runs ayw. On any exception, Cleanup runs only
  /// if ana was raised, and bcr is then given whatever string the GC root holds at that moment. A
  /// SetGcRootTarget call made during ayw therefore changes the reported text.
  /// </summary>
  [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe void Initialize(c.LanguageSupport* self)
  {
    bool incremented = false;
    // PrepareConstrainedRegions prepares the catch and finally code ahead of time so it can run
    // when resources are low.
    System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      SetGcRootTarget((uo*)self, "The C++ module failed to load.\n");
      System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
      // An empty try with the work in finally keeps a thread abort from landing between the
      // Increment and setting the flag, so the flag always matches whether ana was raised.
      try
      {
      }
      finally
      {
        System.Threading.Interlocked.Increment(ref ana);
        incremented = true;
      }
      ayw(self);
    }
    catch (System.Exception exception)
    {
      // Checking the flag means a failure inside SetGcRootTarget, before the Increment, does not
      // lower a count that was never raised.
      if (incremented)
      {
        Cleanup(self, exception);
      }
      bcr(GetGcRootTarget((uo*)self), exception);
    }
    catch
    {
      if (incremented)
      {
        Cleanup(self, null);
      }
      bcr(GetGcRootTarget((uo*)self), null);
    }
    return;
  }

  /// <summary>
  /// Allocates the GC root that SetGcRootTarget and GetGcRootTarget use. It must run before either
  /// of them, and DestructLanguageSupport frees the root.
  /// </summary>
  internal static unsafe c.LanguageSupport* ConstructLanguageSupport(c.LanguageSupport* self)
  {
    AllocGcRoot((uo*)self);
    c.LanguageSupport* result = self;
    return result;
  }

  internal static unsafe void DestructLanguageSupport(c.LanguageSupport* self)
  {
    FreeGcRoot((uo*)self);
    return;
  }

  /// <summary>
  /// Allocates a normal GCHandle with no target and stores it as a 32-bit int at the start of self.
  /// The int conversion throws OverflowException for a handle value that does not fit in 32 bits.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe uo* AllocGcRoot(uo* self)
  {
    System.IntPtr handle;
    handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
    *((int*)self) = (int)handle;
    uo* result = self;
    return result;
  }

  /// <summary>
  /// Rebuilds the GCHandle from the stored int, frees it and zeroes the field. A second call would
  /// find 0, and turning that back into a GCHandle throws InvalidOperationException.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe void FreeGcRoot(uo* self)
  {
    System.IntPtr pointer;
    pointer = new System.IntPtr(*((int*)self));
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
    handle.Free();
    *((int*)self) = 0;
    return;
  }

  /// <summary>
  /// Replaces the handle's target with text and returns self. The handle must already exist from
  /// AllocGcRoot.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe uo* SetGcRootTarget(uo* self, string text)
  {
    System.IntPtr pointer;
    pointer = new System.IntPtr(*((int*)self));
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
    handle.Target = text;
    uo* result = self;
    return result;
  }

  /// <summary>
  /// Casts the handle's target to string. The result is null when no message has been stored since
  /// AllocGcRoot.
  /// </summary>
  internal static unsafe string GetGcRootTarget(uo* self)
  {
    System.IntPtr pointer;
    pointer = new System.IntPtr(*((int*)self));
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
    string result = (string)handle.Target;
    return result;
  }

  /// <summary>
  /// Registers pf through _atexit_m_appdomain. Any nonzero return ends the process through abort
  /// instead of losing the callback.
  /// </summary>
  internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
  {
    if (_atexit_m_appdomain(pf) != 0)
    {
      abort();
    }
    return;
  }

  /// <summary>
  /// Node layout: the next pointer at offset 0 and the facet pointer at offset 4, 8 bytes in all.
  /// RegisterFacet builds the same layout inline.
  /// </summary>
  internal static unsafe std._Fac_node* InitFacNode(std._Fac_node* self, std._Fac_node* _Nextarg, std.locale.facet* _Facptrarg)
  {
    *((std._Fac_node**)self) = _Nextarg;
    *((std.locale.facet**)(((nuint)self) + 4)) = _Facptrarg;
    return self;
  }

  /// <summary>
  /// Takes the lock (kind 0) through bcx inside a finally, so taking it and setting locked cannot
  /// be split. It then pops every node from anp and deletes it with flag 1, which destroys and
  /// frees. The outer finally unlocks only if the lock was taken.
  /// </summary>
  internal static unsafe void _Fac_tidy_m()
  {
    std._Fac_node* node;
    int lockKind;
    bool locked = false;
    lockKind = 0;
    System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
      }
      finally
      {
        bcx(lockKind);
        locked = true;
      }
      while (anp != null)
      {
        node = anp;
        // The head moves on before the node is deleted, so anp never points at freed memory.
        anp = *((std._Fac_node**)anp);
        DeleteFacNode(node, 1);
      }
    }
    finally
    {
      if (locked)
      {
        bcy(lockKind);
      }
    }
    return;
  }

  /// <summary>
  /// azl always runs on the node. Bit 1 of flags also frees it through delete, and _Fac_tidy_m
  /// passes 1.
  /// </summary>
  internal static unsafe void* DeleteFacNode(std._Fac_node* self, uint flags)
  {
    azl(self);
    if ((flags & 1) != 0)
    {
      delete((void*)self);
    }
    void* result = (void*)self;
    return result;
  }

  /// <summary>
  /// Pushes facet onto the front of the list at anp using an 8-byte node, with the next pointer at
  /// offset 0 and the facet at offset 4. The finally deletes the node only if the block did not
  /// reach constructed = true.
  /// </summary>
  internal static unsafe void RegisterFacet(std.locale.facet* facet)
  {
    if (anp == null)
    {
      // Runs only while the list is empty. After the push anp is non-null, so _Fac_tidy_m is
      // scheduled once per emptying of the list.
      _AtModuleExit_m(&_Fac_tidy_m);
    }
    std._Fac_node* node = (std._Fac_node*)@new(8);
    bool constructed = false;
    std._Fac_node* head;
    try
    {
      if (node != null)
      {
        *((std._Fac_node**)node) = anp;
        *((std.locale.facet**)(((nuint)node) + 4)) = facet;
        head = node;
      }
      else
      {
        head = null;
      }
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        delete((void*)node);
      }
    }
    anp = head;
    return;
  }

  /// <summary>
  /// Returns self without reading other.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe CopyableHandle* CopyHandle(CopyableHandle* self, CopyableHandle* other)
  {
    return self;
  }

  /// <summary>
  /// Converts contextHandle back into a GCHandle and returns it boxed as a ValueType. It returns
  /// null when contextHandle is null.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe System.ValueType GetLockObject()
  {
    if (contextHandle != null)
    {
      System.IntPtr pointer;
      pointer = new System.IntPtr(contextHandle);
      return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
    }
    return null;
  }

  /// <summary>
  /// Clears contextHandle before handing value to azr, so GetLockObject returns null until
  /// contextHandle is set again.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe void SetLockObject(object value)
  {
    contextHandle = null;
    azr(value);
    return;
  }

  /// <summary>
  /// True when azs() returns a non-null object. The lock helpers below test this before using the
  /// lock.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  [System.Diagnostics.DebuggerStepThrough()]
  internal static bool IsLockInitialized()
  {
    int flag;
    if (azs() == null)
    {
      flag = 0;
    }
    else
    {
      flag = 1;
    }
    bool result = ((byte)flag) != 0;
    return result;
  }

  /// <summary>
  /// With no lock object yet, it creates a fresh object, hands it to azr and resets lockDepth to 0.
  /// Every call then adds 1. Example: two calls from a clean state leave lockDepth at 2.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe void AddLockRef()
  {
    if (!IsLockInitialized())
    {
      object lockObject;
      lockObject = new object();
      contextHandle = null;
      azr(lockObject);
      lockDepth = 0;
    }
    lockDepth = lockDepth + 1;
    return;
  }

  /// <summary>
  /// Calls azt when the count gets back to 0. A call made with lockDepth already at 0 leaves it at
  /// -1 and skips azt. ReleaseLockRef does the same.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static void RemoveLockRef()
  {
    lockDepth = lockDepth - 1;
    if (lockDepth == 0)
    {
      azt();
    }
    return;
  }

  /// <summary>
  /// Monitor.Enter throws ArgumentNullException when azs() returns null, so AddLockRef or
  /// EnsureLock must have run first.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static void EnterLock()
  {
    System.Threading.Monitor.Enter(azs());
    return;
  }

  /// <summary>
  /// Monitor.Exit throws SynchronizationLockException if the calling thread does not hold the lock.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static void ExitLock()
  {
    System.Threading.Monitor.Exit(azs());
    return;
  }

  /// <summary>
  /// Enters only when a lock object exists and returns whether it did. Monitor.Enter still blocks
  /// while another thread holds the lock.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool TryEnterLock()
  {
    bool result = false;
    if (IsLockInitialized())
    {
      System.Threading.Monitor.Enter(azs());
      result = true;
    }
    return result;
  }

  /// <summary>
  /// Exits only when a lock object exists. The calling thread must already hold the lock, as with
  /// ExitLock.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool TryExitLock()
  {
    bool result = false;
    if (IsLockInitialized())
    {
      System.Threading.Monitor.Exit(azs());
      result = true;
    }
    return result;
  }

  /// <summary>
  /// Adds a reference, creating the lock object on first use, and returns whether a lock object now
  /// exists.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool EnsureLock()
  {
    AddLockRef();
    return IsLockInitialized();
  }

  [System.Diagnostics.DebuggerStepThrough()]
  internal static void ReleaseLockRef()
  {
    lockDepth = lockDepth - 1;
    if (lockDepth == 0)
    {
      azt();
    }
    return;
  }

  /// <summary>
  /// When EnsureLock succeeds, it allocates 128 bytes of unmanaged memory, stores the encoded
  /// address in both anr and ans, sets anq to 32 and returns 1. Otherwise it allocates nothing and
  /// returns 0.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe int _initatexit_m()
  {
    bool expected = true;
    int result = 0;
    if (EnsureLock() == expected)
    {
      System.IntPtr memory;
      // 128 bytes hold 32 entries of 4 bytes each, matching the 32 stored as the list size.
      memory = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
      anr = (delegate*<void>*)_encode_pointer(memory.ToPointer());
      ans = anr;
      anq = 32;
      result = 1;
    }
    return result;
  }

  /// <summary>
  /// Same setup as _initatexit_m, for the per-domain list fields. This version returns 1 even when
  /// EnsureLock reports no lock and nothing was allocated.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe int _initatexit_app_domain()
  {
    bool expected = true;
    if (EnsureLock() == expected)
    {
      System.IntPtr memory;
      memory = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
      __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(memory.ToPointer());
      __onexitend_app_domain = __onexitbegin_app_domain;
      __exit_list_size_app_domain = 32;
    }
    return 1;
  }

  /// <summary>
  /// Uses the module that holds c.ThisModule, so method tokens resolve against this module's
  /// metadata.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static System.ModuleHandle GetThisModuleHandle()
  {
    System.ModuleHandle result;
    result = typeof(c.ThisModule).Module.ModuleHandle;
    return result;
  }

  /// <summary>
  /// Takes the low 32 bits of the incoming function pointer as a metadata method token. It resolves
  /// the token in this module and returns the resolved method's native entry address as a function
  /// pointer.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
  {
    System.IntPtr pointer;
    pointer = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer();
    return (delegate*<void*>)pointer.ToPointer();
  }
}
