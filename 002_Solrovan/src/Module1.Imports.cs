/// <summary>
/// Natives of the engine that no job of this module reaches: they are only imported, so the
/// decompiled helpers that call them compile and stay as they are.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Every import below names this library and none sets EntryPoint, so each one binds to the
    /// export whose name equals its C# method name. Renaming a method, or changing this constant,
    /// changes which native symbol is looked up, and that lookup happens at the first call rather
    /// than at load. The pointer signatures need the project to allow unsafe code.
    /// </summary>
    const string EngineLibrary = "SolrovanEngine";

    /// <summary>
    /// CharSet.Ansi matters only where a managed string or char is marshaled; on Windows it also
    /// lets the runtime retry a missing name with an A suffix. The other defaults stay in force:
    /// each return value is passed back as it is, and the last error is not captured.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void _invalid_parameter_noinfo();
    /// <summary>
    /// The long* argument is passed as the address it holds, null included, and the 64-bit long
    /// result comes back unconverted.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern long _time64(long* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void AddRefConnectionPoint(ConnectionPointHolder* p0);
    /// <summary>
    /// The declaration returns a raw pointer and says nothing of who frees it, so callers must
    /// follow the native side's rules.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern ATL.IAtlStringMgr* AfxGetStringManager();
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void AfxThrowMemoryException();
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void AfxThrowOleException(int p0);
    /// <summary>
    /// uint is a 32-bit unsigned value and is passed unchecked, so an int of -1 cast to uint
    /// arrives as 4294967295.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern std._Aux_cont* AllocateAuxConts(uint p0, std._Aux_cont* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern std.TreeTraits._Node* AllocateNodes(uint p0, std.TreeTraits._Node* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern TCP_SOCKET_REF* AllocateSocketRefs(uint p0, TCP_SOCKET_REF* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void AssignQueryPointer(ATL.QueryComPtrBase* p0, void* p1);
    /// <summary>
    /// Any pointer type converts to void* without a cast, so C# cannot catch a wrong pointer passed
    /// as the second argument here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void AssignTypedPointer(ATL.TypedComPtrBase* p0, void* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void AssignUnknownPointer(ATL.UnknownComPtrBase* p0, IUnknown* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern std.TreeTraits._Node* BuyHeadNode(std.MapCore* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void ClearVar(VAR* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyMapCore(std.MapCore* p0, std.MapCore* p1);
    /// <summary>
    /// This takes the global NativeBuffer, while CopySocketRange and ProcessSocketRange take
    /// std.NativeBuffer. These are different C# types, and a pointer to one passes to the other
    /// only through an explicit cast.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyNativeBuffer(NativeBuffer* p0, NativeBuffer* p1);
    /// <summary>
    /// CopyNativeRecordH and CopyNativeRecordI take the std types, while hai, haj and hah below
    /// take the global NativeRecordH and NativeRecordI. Callers must pass the exact type each
    /// declaration names.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyNativeRecordH(std.NativeRecordH* p0, std.NativeRecordH* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyNativeRecordI(std.NativeRecordI* p0, std.NativeRecordI* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyNativeStream(NativeStream* p0, NativeStream* p1);
    /// <summary>
    /// StdIterator is passed by value: the struct is copied into the call, so its C# layout must
    /// match the native type field for field. The other arguments go as addresses.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern TCP_SOCKET_REF* CopySocketRange(std.StdIterator p0, std.StdIterator p1, TCP_SOCKET_REF* p2, std.NativeBuffer* p3);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern std.TreeTraits._Node* CopySubtree(std.MapCore* p0, std.TreeTraits._Node* p1, std.TreeTraits._Node* p2);
    /// <summary>
    /// delete is an ordinary identifier in C#, not a keyword, so it needs no @ escape.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void delete(void* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);
    /// <summary>
    /// The sbyte* argument is raw 8-bit data, not a managed string, so CharSet converts nothing
    /// here; the caller builds that buffer itself.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern int DeleteFileA(sbyte* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DestroyMapCore(std.MapCore* p0);
    /// <summary>
    /// C# checks only the pointer types of these three arguments, not whether the addresses are
    /// valid or belong together.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DestroyRange(_WIN32_FIND_DATAA* p0, _WIN32_FIND_DATAA* p1, std.NativeRecordH* p2);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fgs(TCP_SOCKET_REF* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fgv(TCP_SOCKET_REF* p0, TCP_SOCKET_REF* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern int fjx(std._Iterator_base_aux* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void FreeStringBuffer(ATL.AtlStringBuffer* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fvw();
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fwm(_WIN32_FIND_DATAA* p0, uint p1, _WIN32_FIND_DATAA* p2, std.NativeRecordH* p3);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern _WIN32_FIND_DATAA* fws(uint p0, uint p1);
    /// <summary>
    /// The void* result carries no type, so a caller must cast it, and the cast is unchecked.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void* GetDispatchPointer(DispatchHolder* p0);
    /// <summary>
    /// The sbyte* result points to 8-bit data; reading it as text needs an explicit conversion such
    /// as new string(sbyte*).
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern sbyte* GetStringChars(std.StdString* p0);
    /// <summary>
    /// The name matches a Windows function, but this import binds to EngineLibrary's export of that
    /// name, not to kernel32. The same holds for memcmp, DeleteCriticalSection, VariantCopy and the
    /// Sys string imports below.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern uint GetTickCount();
    /// <summary>
    /// grq, grr and grs take the global AtlStringBuffer, while FreeStringBuffer and
    /// ResetStringBuffer take ATL.AtlStringBuffer, so a call site must pass the type each one
    /// names.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void grq(AtlStringBuffer* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void grr(AtlStringBuffer* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void grs(AtlStringBuffer* p0, AtlStringBuffer* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void grv(sbyte* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gsw(std.MapNodeHolder* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern sbyte* gtv(AtlStringRef* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gua(std.IteratorBase* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void InitMapNodeHolder(std.MapNodeHolder* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void InitVectorIteratorBase(std.VectorIteratorBase* p0);
    /// <summary>
    /// The third argument is a 32-bit uint, so no value above 4294967295 can be passed through it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern int memcmp(void* p0, void* p1, uint p2);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void ProcessSocketRange(TCP_SOCKET_REF* p0, TCP_SOCKET_REF* p1, std.NativeBuffer* p2);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void ReleaseConnectionPointCore(ConnectionPointHolder* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void ReleaseDispatchHolder(DispatchHolder* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void ReleaseUnknownPointer(ATL.UnknownComPtrBase* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void ResetStringBuffer(ATL.AtlStringBuffer* p0);
    /// <summary>
    /// The result is typed char*, and a C# char is 16 bits, so pointer arithmetic on it steps two
    /// bytes at a time: p + 1 lies 2 bytes past p.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void SysFreeString(char* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern uint SysStringByteLen(char* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void ThrowLengthError();
    /// <summary>
    /// The tagVARIANT pointers are passed as raw addresses, so no VARIANT marshaling takes place
    /// here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);
    /// <summary>
    /// AddRefObject and ReleaseObject hand back the native int as it is, and nothing in C# acts on
    /// it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern int AddRefObject(REF_COUNTED_OBJ* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void InitTimeInt64(CTimeInt64* p0, long p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern int ReleaseObject(REF_COUNTED_OBJ* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void AssignComId(COM_ID* p0, COM_ID* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyAnyVal(ANYVAL* p0, ANYVAL* p1);
    /// <summary>
    /// NativeRecordG2 and the other ...2 record types here are distinct from the NativeRecordA to T
    /// types further down. A pointer to one passes to the other only through an explicit cast.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyAttribsBase(NativeRecordG2* p0, NativeRecordG2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyAttribSet(NativeRecordF2* p0, NativeRecordF2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyAttribValueList(NativeRecordE2* p0, NativeRecordE2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyComId(COM_ID* p0, COM_ID* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyConnectInfo(ConnectInfo* p0, ConnectInfo* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyElementList(NativeRecordA2* p0, NativeRecordA2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyGainListBase(NativeRecordB2* p0, NativeRecordB2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyNativeHandle(NativeHandle* p0, NativeHandle* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyPixElementList(NativeRecordC2* p0, NativeRecordC2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyPixGainListBase(NativeRecordD2* p0, NativeRecordD2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyTcpSocketRef(TCP_SOCKET_REF* p0, TCP_SOCKET_REF* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyTimeCode(TIME_CODE* p0, TIME_CODE* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void CopyValue(Value* p0, Value* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DestroyAnyVal(ANYVAL* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DestroyComId(COM_ID* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DestroyTcpSocketRef(TCP_SOCKET_REF* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DestroyValue(Value* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DestructMpCoder(MP_CODER* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DestructSourceCast(SourceCast* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void DestructSourceMeta(SourceMeta* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void EnsureComGuid(COM_ID* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fku(SOME_SND_DATA_SOURCE* p0);
    /// <summary>
    /// The int and double are passed by value as 32-bit and 64-bit values, in declaration order.
    /// Nothing matches them by name, so that order must equal the native one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void flr(GAIN_ELEM* p0, int p1, double p2);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fmg(NativeRecordB2* p0, NativeRecordB2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fmw(NativeRecordD2* p0, NativeRecordD2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fph(PH_ATTRIB_VAL* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fpr(PH_ATTRIB* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void fqb(NativeRecordG2* p0, NativeRecordG2* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gth(CList2ElBs* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gti(CList2ElBs* p0, uint p1);
    /// <summary>
    /// gtj is declared twice, once with one argument and once with an extra uint. With no
    /// EntryPoint, both overloads bind to the same export named gtj, so that native function
    /// receives whichever argument list the chosen overload passes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gtj(CList2ElBs* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gtj(CList2ElBs* p0, uint p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gtl(CList2Base* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gtm(CList2Base* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gtn(CList2Base* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gtt(CList2ElBs* p0, CList2ElBs* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gub(CList2ElBs* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* guc(CList2ElBs* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gud(CList2ElBs* p0, CList2ElBs* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gue(CList2ElBs* p0, CList2ElBs* p1);
    /// <summary>
    /// gud, gue, guf and guj share one signature, so C# cannot tell a call meant for one from a
    /// call to another; only the name chosen picks the export.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* guf(CList2ElBs* p0, CList2ElBs* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gug(CList2ElBs* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* guh(CList2ElBs* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gui(CList2ElBs* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* guj(CList2ElBs* p0, CList2ElBs* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gum(COPY_CONVERT_INFO* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gun(SND_SRC_DATA_SOURCE* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gup(FONO_INFO* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void guq(FONO_ROTATOR_INFO* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gus(FONO_VIDEO_INFO* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gut(CList2Base* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* guu(CList2Base* p0, uint p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* guv(CList2Base* p0, uint p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* guw(CList2Base* p0, CList2ElBs* p1, CList2ElBs* p2);
    /// <summary>
    /// guw and gux also share one signature, so only the name separates them.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gux(CList2Base* p0, CList2ElBs* p1, CList2ElBs* p2);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* guy(CList2Base* p0, CList2ElBs* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* guz(CList2Base* p0, CList2ElBs* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gva(CList2Base* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern CList2ElBs* gvb(CList2Base* p0, CList2ElBs* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gvc(CList2Base* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern double gvd(GAIN_ELEM* p0, int p1);
    /// <summary>
    /// In declarations like this, both pointers have the same type, and nothing shows which one is
    /// read and which written. Argument order at a call site must follow the native function.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gvv(NativeRecordB* p0, NativeRecordB* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gvw(NativeRecordB* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gvy(NativeRecordC* p0, NativeRecordC* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gvz(NativeRecordC* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwa(NativeRecordD* p0, NativeRecordD* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwb(NativeRecordD* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwe(NativeRecordE* p0, NativeRecordE* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwf(NativeRecordE* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwg(NativeRecordF* p0, NativeRecordF* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwh(NativeRecordF* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwi(NativeRecordI* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwj(NativeRecordJ* p0, NativeRecordJ* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwk(NativeRecordJ* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwl(NativeRecordK* p0, NativeRecordK* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwm(NativeRecordK* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwn(NativeRecordL* p0, NativeRecordL* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwo(NativeRecordL* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwu(NativeRecordO* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwv(NativeRecordP* p0, NativeRecordP* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gww(NativeRecordP* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gwx(NativeRecordS* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gzr(NativeRecordA* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void gzs(NativeRecordA* p0, NativeRecordA* p1);
    /// <summary>
    /// hah takes the global NativeRecordI, not the std.NativeRecordI that CopyNativeRecordI takes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hah(NativeRecordI* p0, NativeRecordI* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hai(NativeRecordH* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void haj(NativeRecordH* p0, NativeRecordH* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hak(NativeRecordG* p0, NativeRecordG* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hal(NativeRecordG* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void haq(NativeRecordO* p0, NativeRecordO* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void har(NativeRecordN* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void has(NativeRecordN* p0, NativeRecordN* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hat(NativeRecordM* p0, NativeRecordM* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hau(NativeRecordM* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hax(NativeRecordR* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hay(NativeRecordR* p0, NativeRecordR* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void haz(NativeRecordQ* p0, NativeRecordQ* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hba(NativeRecordQ* p0);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hbe(NativeRecordT* p0, NativeRecordT* p1);
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void hbf(NativeRecordT* p0);
    /// <summary>
    /// This is the only import here with a managed string parameter. Under CharSet.Ansi the runtime
    /// passes scheduler_id as a null-terminated 8-bit copy in the system ANSI code page and frees
    /// that copy after the call; characters outside the code page are replaced, and a null string
    /// arrives as a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(EngineLibrary, CharSet = System.Runtime.InteropServices.CharSet.Ansi)] 
    internal static extern void ChronosRefresh(IChronos* chronos, string scheduler_id);
}
