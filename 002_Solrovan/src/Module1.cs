internal partial class Module1 {
    /// <summary>
    /// Compares the two 16-byte GUID structures byte by byte. It returns 1 when they are identical
    /// and 0 otherwise, so the result depends on raw memory rather than on each field.
    /// </summary>
    internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2) {
        return memcmp((void*)rguid1, (void*)rguid2, 16u) == 0 ? 1 : 0;
    }

    /// <summary>
    /// Thin wrapper that gives callers the same 1 or 0 result as IsEqualGUID.
    /// </summary>
    internal static unsafe int GuidsEqual(_GUID* guidOne, _GUID* guidOther) {
        return IsEqualGUID(guidOne, guidOther);
    }

    /// <summary>
    /// Turns an HRESULT into an MFC exception. -2147024882 goes to the memory exception, and every
    /// other code, including non-failure values, becomes an OLE exception that carries hr. Callers
    /// such as AssignBstr and SetVariantFrom test for failure before calling, because this never
    /// returns normally.
    /// </summary>
    internal static void ThrowComError(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        } else {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Deletes the Win32 critical section stored at the start of the wrapper and always returns 0.
    /// The section must not be entered again afterwards.
    /// </summary>
    internal static unsafe int DestroyCriticalSection(ATL.CComCriticalSection* b) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)b);
        return 0;
    }

    /// <summary>
    /// Copies the raw interface pointer held in lp into b through AssignTypedPointer. It returns b
    /// so assignments can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.TypedComPtr* AssignIntPointer(ATL.TypedComPtr* b, ATL.TypedComPtr* lp) {
        AssignTypedPointer((ATL.TypedComPtrBase*)b, *(void**)lp);
        return b;
    }

    /// <summary>
    /// Reads the IUnknown pointer held by lp and hands it to AssignUnknown, which stores it in b. b
    /// is returned for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.HandleComPtr* AssignHandlePointer(ATL.HandleComPtr* b, ATL.HandleComPtr* lp) {
        AssignUnknown((ATL.UnknownComPtr*)b, *(IUnknown**)lp);
        return b;
    }

    /// <summary>
    /// Releases b's interface pointer through the shared base release helper.
    /// </summary>
    internal static unsafe void ReleaseHandleWrapper(ATL.UnknownComPtr* b) {
        ReleaseUnknownPointer((ATL.UnknownComPtrBase*)b);
    }

    /// <summary>
    /// Replaces b's string with a fresh copy of src. If src is not empty but the copy is, the
    /// allocation failed, so the -2147024882 path of ThrowComError is taken. An empty source
    /// legitimately gives an empty copy and does not throw.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComBSTR* AssignBstr(ATL.CComBSTR* b, ATL.CComBSTR* src) {
        *(char**)b = CloneBstr(src);
        if (!IsBstrEmpty(src) && IsBstrEmpty(b)) {
            ThrowComError(-2147024882);
        }
        return b;
    }

    /// <summary>
    /// Copies by byte length rather than by scanning characters, so embedded null characters and
    /// odd byte counts survive the copy. An empty wrapper yields null instead of an allocated empty
    /// string.
    /// </summary>
    internal static unsafe char* CloneBstr(ATL.CComBSTR* b) {
        if (IsBstrEmpty(b)) {
            return null;
        }
        char* str = *(char**)b;
        if (str != null) {
            return SysAllocStringByteLen((sbyte*)str, SysStringByteLen(str));
        }
        return SysAllocStringByteLen(null, 0u);
    }

    /// <summary>
    /// A wrapper counts as empty only when its stored pointer is null. An allocated zero-length
    /// string is not empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBstrEmpty(ATL.CComBSTR* b) {
        return *(char**)b == null;
    }

    /// <summary>
    /// Frees the stored string but leaves the pointer field as it was. The wrapper must not be
    /// freed again or read afterwards.
    /// </summary>
    internal static unsafe void FreeBstr(ATL.CComBSTR* b) {
        SysFreeString(*(char**)b);
    }

    /// <summary>
    /// Sets the type field to 0 first so the destination looks empty before the copy. VariantCopy
    /// clears its destination, and clearing uninitialised contents would act on garbage. The copy
    /// and any error handling happen in SetVariantFrom.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComVariant* AssignVariant(ATL.CComVariant* b, ATL.CComVariant* varSrc) {
        *(short*)b = 0;
        SetVariantFrom(b, (tagVARIANT*)varSrc);
        return b;
    }

    /// <summary>
    /// Returns VariantCopy's HRESULT unchanged, treating b as a plain VARIANT.
    /// </summary>
    internal static unsafe int CopyVariant(ATL.CComVariant* b, tagVARIANT* pSrc) {
        return VariantCopy((tagVARIANT*)b, pSrc);
    }

    /// <summary>
    /// If the copy fails, the destination becomes an error variant before the exception is raised.
    /// The type field is set to VT_ERROR and the failure code is written at byte offset 8, the
    /// VARIANT value slot. A caller that catches the exception finds b holding the error rather
    /// than partial data.
    /// </summary>
    internal static unsafe void SetVariantFrom(ATL.CComVariant* b, tagVARIANT* pSrc) {
        int hr = CopyVariant(b, pSrc);
        if (hr < 0) {
            *(short*)b = (short)System.Runtime.InteropServices.VarEnum.VT_ERROR;
            *(int*)((byte*)b + 8) = hr;
            ThrowComError(hr);
        }
    }

    /// <summary>
    /// Copies the single 64-bit span value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* AssignTimeSpan(ATL.CFileTimeSpan* b, ATL.CFileTimeSpan* span) {
        *(long*)b = *(long*)span;
        return b;
    }

    /// <summary>
    /// Returns 0 without doing any work.
    /// </summary>
    internal static int _AfxInitManaged() {
        return 0;
    }

    /// <summary>
    /// Only resets the string buffer at byte offset 20 of b. Nothing is copied from arSrc.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CArchive* AssignArchive(CArchive* b, CArchive* arSrc) {
        ResetStringBuffer((ATL.AtlStringBuffer*)((byte*)b + 20));
        return b;
    }

    /// <summary>
    /// Returns b untouched and ignores dcSrc.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* b, CDumpContext* dcSrc) {
        return b;
    }

    /// <summary>
    /// Treats both wrappers as ConnectionPointHolder and delegates to AssignEe, which shares the
    /// pointer and adds a reference.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ConnectionPointRef* AssignConnectionPoint(ConnectionPointRef* b, ConnectionPointRef* cp) {
        AssignEe((ConnectionPointHolder*)b, (ConnectionPointHolder*)cp);
        return b;
    }

    /// <summary>
    /// Moves ownership from h to b. b is cleared, then receives the handle that DetachHandle
    /// removes from h, which leaves h null. Afterwards only b holds the handle.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CHandle* AssignHandle(ATL.CHandle* b, ATL.CHandle* h) {
        *(void**)b = null;
        SetHandleValue(b, DetachHandle(h));
        return b;
    }

    /// <summary>
    /// Stores h directly in the first field of b.
    /// </summary>
    internal static unsafe void SetHandleValue(ATL.CHandle* b, void* h) {
        *(void**)b = h;
    }

    /// <summary>
    /// Returns the stored handle and nulls the field. The caller becomes its owner and the wrapper
    /// no longer refers to it.
    /// </summary>
    internal static unsafe void* DetachHandle(ATL.CHandle* b) {
        void* handle = *(void**)b;
        *(void**)b = null;
        return handle;
    }

    /// <summary>
    /// Returns b unchanged.
    /// </summary>
    internal static unsafe ATL.CAtlReleaseManagedClassFactories* ReturnReleaseFactories(ATL.CAtlReleaseManagedClassFactories* b) {
        return b;
    }

    /// <summary>
    /// Moves the key from key to b. The second field at byte offset 4 is copied first, but
    /// DetachRegKey and AttachRegKey both reset that field to null. After the call, b holds key's
    /// handle with a null second field, and key holds null in both fields.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CRegKey* AssignRegKey(ATL.CRegKey* b, ATL.CRegKey* key) {
        *(HKEY__**)b = null;
        *(void**)((byte*)b + 4) = *(void**)((byte*)key + 4);
        AttachRegKey(b, DetachRegKey(key));
        return b;
    }

    /// <summary>
    /// Returns the key handle and clears both fields, handing ownership to the caller.
    /// </summary>
    internal static unsafe HKEY__* DetachRegKey(ATL.CRegKey* b) {
        HKEY__* hKey = *(HKEY__**)b;
        *(HKEY__**)b = null;
        *(void**)((byte*)b + 4) = null;
        return hKey;
    }

    /// <summary>
    /// Stores hKey and clears the second field at offset 4.
    /// </summary>
    internal static unsafe void AttachRegKey(ATL.CRegKey* b, HKEY__* hKey) {
        *(HKEY__**)b = hKey;
        *(void**)((byte*)b + 4) = null;
    }

    /// <summary>
    /// Frees the string at the start of the entry by treating the entry as a string wrapper.
    /// </summary>
    internal static unsafe void FreeDispIdName(ATL.CComTypeInfoHolder.stringdispid* b) {
        FreeBstr((ATL.CComBSTR*)b);
    }

    /// <summary>
    /// Returns def_color unchanged and ignores b.
    /// </summary>
    internal static unsafe uint GetDefaultColor(LIST_WIN_ELEM* b, uint def_color) {
        return def_color;
    }

    /// <summary>
    /// Returns 0 and never writes auto_font or font_id, so callers must not rely on them being set.
    /// </summary>
    internal static unsafe int GetItemFont(LIST_WIN_ELEM* b, int item, int* auto_font, uint* font_id) {
        return 0;
    }

    /// <summary>
    /// Draws nothing.
    /// </summary>
    internal static unsafe void DrawItemColumn(LIST_WIN_ELEM* b, CDC* dc, int n, LW_COL_ID* col, tagRECT full, tagRECT redr, uint state) {
    }

    /// <summary>
    /// Leaves s unchanged and returns 0.
    /// </summary>
    internal static unsafe int GetColumnText(LIST_WIN_ELEM* b, ATL.AtlStringBuffer* s, int n, LW_COL_ID* col) {
        return 0;
    }

    /// <summary>
    /// Returns 0 whatever the incoming state.
    /// </summary>
    internal static unsafe uint GetColumnState(LIST_WIN_ELEM* b, int n, LW_COL_ID* col, uint state) {
        return 0u;
    }

    /// <summary>
    /// Returns def_color unchanged for every row, column and state.
    /// </summary>
    internal static unsafe uint GetColumnColor(LIST_WIN_ELEM* b, int n, LW_COL_ID* col, uint def_color, uint state) {
        return def_color;
    }

    /// <summary>
    /// Clears b before copying so its previous contents are released. The result of the copy is not
    /// checked.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe VAR* AssignVar(VAR* b, VAR* src) {
        ClearVar(b);
        CopyVar(b, src);
        return b;
    }

    /// <summary>
    /// Calls VariantCopy and discards its HRESULT, so a failed copy is not reported. b is returned
    /// either way.
    /// </summary>
    internal static unsafe VAR* CopyVar(VAR* b, VAR* src) {
        VariantCopy((tagVARIANT*)b, (tagVARIANT*)src);
        return b;
    }

    /// <summary>
    /// Calls EnsureComGuid first so the GUID at the start of the structure is filled before its
    /// address is handed out.
    /// </summary>
    internal static unsafe _GUID* GetComGuid(COM_ID* b) {
        EnsureComGuid(b);
        return (_GUID*)b;
    }

    /// <summary>
    /// Frees the string buffer at byte offset 16 of the id. The GUID bytes before it are left as
    /// they are.
    /// </summary>
    internal static unsafe void ReleaseComId(COM_ID* b) {
        FreeStringBuffer((ATL.AtlStringBuffer*)((byte*)b + 16));
    }

    /// <summary>
    /// Assigns only the COM id at byte offset 4. The first four bytes of b are left as they are.
    /// </summary>
    internal static unsafe INTERF_BASE* AssignInterfaceBase(INTERF_BASE* b, INTERF_BASE* src) {
        AssignComId((COM_ID*)((byte*)b + 4), (COM_ID*)((byte*)src + 4));
        return b;
    }

    /// <summary>
    /// Releases through the holder type that I_DISPATCH is treated as.
    /// </summary>
    internal static unsafe void ReleaseDispatch(I_DISPATCH* b) {
        ReleaseDispatchHolder((DispatchHolder*)b);
    }

    /// <summary>
    /// Copies one 32-bit flag word.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe FLAGS* AssignFlags(FLAGS* b, FLAGS* src) {
        *(int*)b = *(int*)src;
        return b;
    }

    /// <summary>
    /// Delegates to AssignUnknownPointer and returns b for chaining.
    /// </summary>
    internal static unsafe ATL.UnknownComPtr* AssignUnknown(ATL.UnknownComPtr* b, IUnknown* lp) {
        AssignUnknownPointer((ATL.UnknownComPtrBase*)b, lp);
        return b;
    }

    /// <summary>
    /// Both holders end up sharing one connection-point pointer. AddRefConnectionPoint takes the
    /// extra reference for b, so each holder can later release its own reference.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ConnectionPointHolder* AssignEe(ConnectionPointHolder* b, ConnectionPointHolder* cp) {
        *(void**)b = *(void**)cp;
        AddRefConnectionPoint(b);
        return b;
    }

    /// <summary>
    /// Hands lp's raw pointer to AssignQueryPointer and returns b.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.QueryComPtr* AssignDdPointer(ATL.QueryComPtr* b, ATL.QueryComPtr* lp) {
        AssignQueryPointer((ATL.QueryComPtrBase*)b, *(void**)lp);
        return b;
    }

    /// <summary>
    /// Reports every holder as valid.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFvValid(DispatchHolder* b) {
        return true;
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    internal static unsafe void ResetFv(DispatchHolder* b) {
    }

    /// <summary>
    /// Returns the holder's dispatch pointer as an untyped pointer.
    /// </summary>
    internal static unsafe void* GetFvPointer(DispatchHolder* b) {
        return (void*)GetDispatchPointer(b);
    }

    /// <summary>
    /// Mirrors AssignInterfaceBase: only the COM id at offset 4 is released.
    /// </summary>
    internal static unsafe void ReleaseInterfaceBase(INTERF_BASE* b) {
        ReleaseComId((COM_ID*)((byte*)b + 4));
    }

    /// <summary>
    /// Delegates to ReleaseConnectionPointCore.
    /// </summary>
    internal static unsafe void ReleaseEe(ConnectionPointHolder* b) {
        ReleaseConnectionPointCore(b);
    }

    /// <summary>
    /// Stores the current time from _time64 as a 64-bit count of seconds.
    /// </summary>
    internal static unsafe ATL.CTime* InitTimeNow(ATL.CTime* b) {
        SetTimeValue(b, _time64(null));
        return b;
    }

    /// <summary>
    /// Zeroes the 64-bit time value.
    /// </summary>
    internal static unsafe ATL.CTime* ClearTime(ATL.CTime* b) {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// Overwrites the stored value with time, with no range check.
    /// </summary>
    internal static unsafe ATL.CTime* SetTimeValue(ATL.CTime* b, long time) {
        *(long*)b = time;
        return b;
    }

    internal static unsafe long GetTimeValue(ATL.CTime* b) {
        return *(long*)b;
    }

    /// <summary>
    /// Allocates a normal GC handle to t and stores its raw value in b, which keeps t alive until
    /// FreeGcHandle runs. Any handle already in b is overwritten.
    /// </summary>
    internal static unsafe GcRoot* AllocGcHandle(GcRoot* b, object t) {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(void**)b = handle.ToPointer();
        return b;
    }

    /// <summary>
    /// Frees the handle and nulls b. It must run exactly once for each handle allocated into b.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(GcRoot* b) {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)b);
        handle.Free();
        *(void**)b = null;
    }

    /// <summary>
    /// Reads the object that b's handle refers to without changing the handle.
    /// </summary>
    internal static unsafe object GetGcHandleTarget(GcRoot* b) {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)b);
        return handle.Target;
    }

    /// <summary>
    /// Returns MFC's string manager.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* GetStringManager() {
        return AfxGetStringManager();
    }

    /// <summary>
    /// Frees the GC handle first. Bit 0 of c then decides whether the storage of b is released as
    /// well, and the pointer is returned either way.
    /// </summary>
    internal static unsafe void* DeleteGcHandle(GcRoot* b, uint c) {
        FreeGcHandle(b);
        if ((c & 1u) != 0u) {
            delete((void*)b);
        }
        return (void*)b;
    }

    /// <summary>
    /// Allocates a second handle to the same target rather than sharing r's handle, so b and r can
    /// each be freed on their own.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe GcRoot* CopyGcHandle(GcRoot* b, GcRoot* r) {
        System.Runtime.InteropServices.GCHandle source = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)r);
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(source.Target);
        *(void**)b = handle.ToPointer();
        return b;
    }

    /// <summary>
    /// Points the handle already in b at r's object. b must hold a live handle, and no new handle
    /// is allocated.
    /// </summary>
    internal static unsafe GcRoot* AssignGcHandleTarget(GcRoot* b, GcRoot* r) {
        object target = GetGcHandleTarget(r);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)b);
        handle.Target = target;
        return b;
    }

    /// <summary>
    /// Returns _Where unchanged and ignores the size argument.
    /// </summary>
    internal static unsafe void* PlacementNew(uint __unnamed000, void* _Where) {
        return _Where;
    }

    /// <summary>
    /// Does nothing with either pointer.
    /// </summary>
    internal static unsafe void delete(void* b, void* c) {
    }

    /// <summary>
    /// Records the owning container pointer in the first field.
    /// </summary>
    internal static unsafe std._Aux_cont* InitAuxContainer(std._Aux_cont* b, std._Container_base_aux* _Pcont) {
        *(std._Container_base_aux**)b = _Pcont;
        return b;
    }

    /// <summary>
    /// Returns b unchanged.
    /// </summary>
    internal static unsafe std._Container_base_aux* GetContainerBase(std._Container_base_aux* b) {
        return b;
    }

    /// <summary>
    /// Copies nothing from c.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Container_base_aux* AssignContainerBase(std._Container_base_aux* b, std._Container_base_aux* c) {
        return b;
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    internal static unsafe void ResetContainerBase(std._Container_base_aux* b) {
    }

    /// <summary>
    /// A null first field marks the iterator as unattached, which is exactly what IteratorIsValid
    /// tests.
    /// </summary>
    internal static unsafe std._Iterator_base_aux* InitIteratorBase(std._Iterator_base_aux* b) {
        *(void**)b = null;
        return b;
    }

    /// <summary>
    /// Copies the container's first field, not the container's address. Iterators of the same
    /// container therefore hold the same value and compare equal in IteratorsEqual.
    /// </summary>
    internal static unsafe void SetIteratorContainer(std._Iterator_base_aux* b, std._Container_base_aux* _Pcont) {
        *(void**)b = *(void**)_Pcont;
    }

    /// <summary>
    /// True when both iterators hold the same container field.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std._Iterator_base_aux* b, std._Iterator_base_aux* _Other) {
        return *(void**)b == *(void**)_Other;
    }

    /// <summary>
    /// An iterator is attached when its container field is non-null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorIsValid(std._Iterator_base_aux* b) {
        return *(void**)b != null;
    }

    /// <summary>
    /// Returns the characters of the string held at byte offset 12 of the error object.
    /// </summary>
    internal static unsafe sbyte* GetLogicErrorMessage(std.logic_error* b) {
        return GetStringChars((std.StdString*)((byte*)b + 12));
    }

    /// <summary>
    /// Returns the embedded wave structure at byte offset 44.
    /// </summary>
    internal static unsafe FENTETOR_WAVE* GetFentetorWave(MP_CODER* b) {
        return (FENTETOR_WAVE*)((byte*)b + 44);
    }

    internal static unsafe void ResetMpCoder(MP_CODER* b) {
    }

    internal static unsafe void ReleaseMpCoder(MP_CODER* b) {
    }

    /// <summary>
    /// Runs DestructMpCoder, then frees b's storage only when bit 0 of c is set.
    /// </summary>
    internal static unsafe void* DestroyMpCoder(MP_CODER* b, uint c) {
        DestructMpCoder(b);
        if ((c & 1u) != 0u) {
            delete((void*)b);
        }
        return (void*)b;
    }

    /// <summary>
    /// Zeroes the three 64-bit counters that fill the first 24 bytes.
    /// </summary>
    internal static unsafe ConnectStat* ResetConnectStat(ConnectStat* b) {
        *(long*)b = 0L;
        *(long*)((byte*)b + 8) = 0L;
        *(long*)((byte*)b + 16) = 0L;
        return b;
    }

    /// <summary>
    /// Copies connectInfo into the field at byte offset 132.
    /// </summary>
    internal static unsafe void SetSourceConnectInfo(SourceMeta* b, ConnectInfo* connectInfo) {
        CopyConnectInfo((ConnectInfo*)((byte*)b + 132), connectInfo);
    }

    /// <summary>
    /// Runs DestructSourceMeta, then frees the storage only when bit 0 of c is set.
    /// </summary>
    internal static unsafe void* DestroySourceMeta(SourceMeta* b, uint c) {
        DestructSourceMeta(b);
        if ((c & 1u) != 0u) {
            delete((void*)b);
        }
        return (void*)b;
    }

    /// <summary>
    /// Copies nothing.
    /// </summary>
    internal static unsafe StreamCastHelper* AssignStreamCastHelper(StreamCastHelper* b, StreamCastHelper* c) {
        return b;
    }

    /// <summary>
    /// Returns the address of the counters at offset 120, so callers change them in place.
    /// </summary>
    internal static unsafe ConnectStat* GetSourceConnectStat(SourceCast* b) {
        return (ConnectStat*)((byte*)b + 120);
    }

    /// <summary>
    /// Reads the 32-bit value at offset 324 as a TcpState.
    /// </summary>
    internal static unsafe TcpState GetTcpState(SourceCast* b) {
        return (TcpState)(*(int*)((byte*)b + 324));
    }

    /// <summary>
    /// Runs DestructSourceCast, then frees the storage only when bit 0 of c is set.
    /// </summary>
    internal static unsafe void* DestroySourceCast(SourceCast* b, uint c) {
        DestructSourceCast(b);
        if ((c & 1u) != 0u) {
            delete((void*)b);
        }
        return (void*)b;
    }

    /// <summary>
    /// The counter is treated as the error map itself, so assignment copies the whole map.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ErrorCounter* AssignErrorCounter(ErrorCounter* b, ErrorCounter* c) {
        AssignRlContainer((std.ErrorMap*)b, (std.ErrorMap*)c);
        return b;
    }

    /// <summary>
    /// Destroys the map through ResetRlContainer.
    /// </summary>
    internal static unsafe void ResetErrorCounter(ErrorCounter* b) {
        ResetRlContainer((std.ErrorMap*)b);
    }

    /// <summary>
    /// Copies through the shared tree core.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ErrorMap* AssignRlContainer(std.ErrorMap* b, std.ErrorMap* c) {
        CopyMapCore((std.MapCore*)b, (std.MapCore*)c);
        return b;
    }

    /// <summary>
    /// Destroys through the tree core.
    /// </summary>
    internal static unsafe void ResetRlContainer(std.ErrorMap* b) {
        DestroyMapCore((std.MapCore*)b);
    }

    /// <summary>
    /// Builds an iterator at the first-element pointer at byte offset 12. InitSaIterator checks
    /// that it lies in range.
    /// </summary>
    internal static unsafe std.StdIterator* GetFirstSaIterator(std.SocketVector* b, std.StdIterator* c) {
        InitSaIterator(c, *(TCP_SOCKET_REF**)((byte*)b + 12), (std._Container_base_aux*)b);
        return c;
    }

    /// <summary>
    /// Builds an iterator at the last pointer at offset 16, one past the final element.
    /// </summary>
    internal static unsafe std.StdIterator* GetLastSaIterator(std.SocketVector* b, std.StdIterator* c) {
        InitSaIterator(c, *(TCP_SOCKET_REF**)((byte*)b + 16), (std._Container_base_aux*)b);
        return c;
    }

    /// <summary>
    /// Elements are 12 bytes, so the count is the byte distance from first (offset 12) to last
    /// (offset 16) divided by 12. For example, first 1000 and last 1036 give 3.
    /// </summary>
    internal static unsafe uint GetSaSize(std.SocketVector* b) {
        return (uint)((*(byte**)((byte*)b + 16) - *(byte**)((byte*)b + 12)) / 12);
    }

    /// <summary>
    /// All three pointers are nulled first, so a zero request or a length error leaves an empty
    /// vector. A zero request returns false without allocating. Otherwise first and last both point
    /// at the new block and the end pointer lies capacity × 12 bytes further on; 4 elements give
    /// first + 48.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReserveSaCapacity(std.SocketVector* b, uint _Capacity) {
        *(TCP_SOCKET_REF**)((byte*)b + 12) = null;
        *(TCP_SOCKET_REF**)((byte*)b + 16) = null;
        *(TCP_SOCKET_REF**)((byte*)b + 20) = null;
        if (_Capacity == 0u) {
            return false;
        }
        // Requests above GetSaMaxSize raise a length error instead of allocating.
        if (GetSaMaxSize(b) < _Capacity) {
            ThrowLengthError();
        } else {
            TCP_SOCKET_REF* first = AllocateSaBlock((std.NativeBuffer*)((byte*)b + 8), _Capacity);
            *(TCP_SOCKET_REF**)((byte*)b + 12) = first;
            *(TCP_SOCKET_REF**)((byte*)b + 16) = first;
            *(TCP_SOCKET_REF**)((byte*)b + 20) = (TCP_SOCKET_REF*)((byte*)first + _Capacity * 12u);
        }
        return true;
    }

    /// <summary>
    /// When storage exists, the live elements from first to last are destroyed and then the whole
    /// block is released. The block's element count comes from the capacity end at offset 20; 48
    /// bytes gives 4. The three pointers are nulled in every case.
    /// </summary>
    internal static unsafe void ClearSaContainer(std.SocketVector* b) {
        TCP_SOCKET_REF* first = *(TCP_SOCKET_REF**)((byte*)b + 12);
        if (first != null) {
            EraseSaRange(b, first, *(TCP_SOCKET_REF**)((byte*)b + 16));
            DeallocateSaBlock((std.NativeBuffer*)((byte*)b + 8), first, (uint)((*(byte**)((byte*)b + 20) - (byte*)first) / 12));
        }
        *(TCP_SOCKET_REF**)((byte*)b + 12) = null;
        *(TCP_SOCKET_REF**)((byte*)b + 16) = null;
        *(TCP_SOCKET_REF**)((byte*)b + 20) = null;
    }

    /// <summary>
    /// Returns b; nothing is copied from c.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeBuffer* AssignSbAllocator(std.NativeBuffer* b, std.NativeBuffer* c) {
        return b;
    }

    /// <summary>
    /// Starts at the node stored at offset 24, the head node that InitListHead creates.
    /// </summary>
    internal static unsafe std.MapCore.iterator* GetListBeginIterator(std.MapCore* b, std.MapCore.iterator* c) {
        InitListIterator(c, *(std.TreeTraits._Node**)((byte*)b + 24), b);
        return c;
    }

    /// <summary>
    /// Performs a no-op assignment and returns c.
    /// </summary>
    internal static unsafe std.NativeStream* GetListEndIterator(std.MapCore* b, std.NativeStream* c) {
        AssignSfAllocator(c, (std.NativeStream*)((byte*)b + 20));
        return c;
    }

    /// <summary>
    /// Returns c unchanged without reading b.
    /// </summary>
    internal static unsafe std.KeyComparer* GetListReverseIterator(std.MapCore* b, std.KeyComparer* c) {
        return c;
    }

    /// <summary>
    /// Rebuilds b's tree as a copy of _Right's tree hung under b's own head node, then copies the
    /// element count. For a non-empty copy, the head's left link gets the node reached by following
    /// left links from the root, and its right link the node reached by following right links. An
    /// empty copy points both back at the head.
    /// </summary>
    internal static unsafe void AssignListContents(std.MapCore* b, std.MapCore* _Right) {
        std.TreeTraits._Node* head = *(std.TreeTraits._Node**)((byte*)b + 24);
        *GetListRootLink(b) = CopySubtree(b, *GetListRootLink(_Right), head);
        *(uint*)((byte*)b + 28) = GetListSize(_Right);
        std.TreeTraits._Node* root = *GetListRootLink(b);
        if (*GetNodeIsNilFlag(root) == 0) {
            *GetListHeadLink(b) = FindRightmostNode(root);
            *GetListTailLink(b) = FindLeftmostNode(root);
        } else {
            *GetListHeadLink(b) = head;
            *GetListTailLink(b) = head;
        }
    }

    /// <summary>
    /// An empty tree is just the head node. It is flagged nil, its parent (root), left and right
    /// links all point to itself, and the count is 0. The other tree routines detect this sentinel
    /// through its nil flag rather than by comparing with null.
    /// </summary>
    internal static unsafe void InitListHead(std.MapCore* b) {
        std.TreeTraits._Node* head = BuyHeadNode(b);
        *(std.TreeTraits._Node**)((byte*)b + 24) = head;
        *GetNodeIsNilFlag(head) = 1;
        *GetListRootLink(b) = head;
        *GetListHeadLink(b) = head;
        *GetListTailLink(b) = head;
        *(uint*)((byte*)b + 28) = 0u;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeStream* AssignSfAllocator(std.NativeStream* b, std.NativeStream* c) {
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorsEqual(std.MapCore.const_iterator* b, std.MapCore.const_iterator* _Right) {
        // Both iterators must be attached and belong to the same container, otherwise the
        // invalid-parameter handler runs. Only then are the node pointers at offset 4 compared.
        if (!IteratorIsValid((std._Iterator_base_aux*)b) || !IteratorsEqual((std._Iterator_base_aux*)b, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        return *(std.TreeTraits._Node**)((byte*)b + 4) == *(std.TreeTraits._Node**)((byte*)_Right + 4);
    }

    /// <summary>
    /// Returns the current node at offset 4.
    /// </summary>
    internal static unsafe std.TreeTraits._Node* GetConstIteratorNode(std.MapCore.const_iterator* b) {
        return *(std.TreeTraits._Node**)((byte*)b + 4);
    }

    /// <summary>
    /// Delegates to the allocator's limit.
    /// </summary>
    internal static unsafe uint GetSaMaxSize(std.SocketVector* b) {
        return GetMaxBlockCount((std.NativeBuffer*)((byte*)b + 8));
    }

    /// <summary>
    /// Hands the range to ProcessSocketRange together with the allocator at offset 8.
    /// </summary>
    internal static unsafe void EraseSaRange(std.SocketVector* b, TCP_SOCKET_REF* _First, TCP_SOCKET_REF* _Last) {
        ProcessSocketRange(_First, _Last, (NativeBuffer*)((byte*)b + 8), default(std._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Releases the block; the count argument is not used.
    /// </summary>
    internal static unsafe void DeallocateSaBlock(std.NativeBuffer* b, TCP_SOCKET_REF* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Forwards to AllocateSocketRefs with a typed null pointer as the second argument.
    /// </summary>
    internal static unsafe TCP_SOCKET_REF* AllocateSaBlock(std.NativeBuffer* b, uint _Count) {
        return AllocateSocketRefs(_Count, (TCP_SOCKET_REF*)null);
    }

    /// <summary>
    /// Releases the block; the count argument is ignored.
    /// </summary>
    internal static unsafe void DeallocateSvBlock(std.IdentityWrapper* b, std._Aux_cont* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Node layout used by all tree routines: left link at 0, parent at 4, right at 8, value at 12,
    /// color byte at 36 and nil flag at 37. A non-zero nil flag marks the head sentinel.
    /// </summary>
    internal static unsafe sbyte* GetNodeIsNilFlag(std.TreeTraits._Node* _Pnode) {
        return (sbyte*)((byte*)_Pnode + 37);
    }

    internal static unsafe std.TreeTraits._Node** GetNodeLeftLink(std.TreeTraits._Node* _Pnode) {
        return (std.TreeTraits._Node**)_Pnode;
    }

    internal static unsafe std.TreeTraits._Node** GetNodeParentLink(std.TreeTraits._Node* _Pnode) {
        return (std.TreeTraits._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.TreeTraits._Node** GetNodeRightLink(std.TreeTraits._Node* _Pnode) {
        return (std.TreeTraits._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Returns the address of the stored value at offset 12.
    /// </summary>
    internal static unsafe std.MapValue* GetNodeValueSlot(std.TreeTraits._Node* _Pnode) {
        return (std.MapValue*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Starts at the node held in the head's left link.
    /// </summary>
    internal static unsafe std.MapCore.iterator* GetListHeadIterator(std.MapCore* b, std.MapCore.iterator* c) {
        InitListIterator(c, *GetListHeadLink(b), b);
        return c;
    }

    /// <summary>
    /// Reads the element count kept at offset 28.
    /// </summary>
    internal static unsafe uint GetListSize(std.MapCore* b) {
        return *(uint*)((byte*)b + 28);
    }

    /// <summary>
    /// Frees every real node below the root, then returns the tree to the state InitListHead
    /// creates: root and both head links back on the head, count 0. The head node itself is kept.
    /// </summary>
    internal static unsafe void ClearListContents(std.MapCore* b) {
        EraseSubtree(b, *GetListRootLink(b));
        std.TreeTraits._Node* head = *(std.TreeTraits._Node**)((byte*)b + 24);
        *GetListRootLink(b) = head;
        *(uint*)((byte*)b + 28) = 0u;
        *GetListHeadLink(b) = head;
        *GetListTailLink(b) = head;
    }

    /// <summary>
    /// The head's left link.
    /// </summary>
    internal static unsafe std.TreeTraits._Node** GetListHeadLink(std.MapCore* b) {
        return GetNodeLeftLink(*(std.TreeTraits._Node**)((byte*)b + 24));
    }

    /// <summary>
    /// Follows right links until the next one is the nil sentinel and returns the last real node on
    /// that path. _Pnode must itself be a real node.
    /// </summary>
    internal static unsafe std.TreeTraits._Node* FindLeftmostNode(std.TreeTraits._Node* _Pnode) {
        while (*GetNodeIsNilFlag(*GetNodeRightLink(_Pnode)) == 0) {
            _Pnode = *GetNodeRightLink(_Pnode);
        }
        return _Pnode;
    }

    /// <summary>
    /// Follows left links in the same way and stops at the last real node.
    /// </summary>
    internal static unsafe std.TreeTraits._Node* FindRightmostNode(std.TreeTraits._Node* _Pnode) {
        while (*GetNodeIsNilFlag(*GetNodeLeftLink(_Pnode)) == 0) {
            _Pnode = *GetNodeLeftLink(_Pnode);
        }
        return _Pnode;
    }

    /// <summary>
    /// The head's right link.
    /// </summary>
    internal static unsafe std.TreeTraits._Node** GetListTailLink(std.MapCore* b) {
        return GetNodeRightLink(*(std.TreeTraits._Node**)((byte*)b + 24));
    }

    /// <summary>
    /// The root is stored in the head's parent link.
    /// </summary>
    internal static unsafe std.TreeTraits._Node** GetListRootLink(std.MapCore* b) {
        return GetNodeParentLink(*(std.TreeTraits._Node**)((byte*)b + 24));
    }

    internal static unsafe void DeallocateNodeBlock(std.NodeAllocator* b, std.TreeTraits._Node* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Passes the slot to ResetNodePointer.
    /// </summary>
    internal static unsafe void DestroyNodePointer(std.NodePointerAllocator* b, std.TreeTraits._Node** _Ptr) {
        ResetNodePointer(_Ptr);
    }

    /// <summary>
    /// Advances the iterator in place and returns it.
    /// </summary>
    internal static unsafe std.MapCore.const_iterator* IncrementConstIterator(std.MapCore.const_iterator* b) {
        AdvanceConstIterator(b);
        return b;
    }

    /// <summary>
    /// Negation of ConstIteratorsEqual, so the same container checks run.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorsNotEqual(std.MapCore.const_iterator* b, std.MapCore.const_iterator* _Right) {
        return !ConstIteratorsEqual(b, _Right);
    }

    /// <summary>
    /// The pointer must lie between first and last of the vector, with last included so an end
    /// iterator is accepted. A null vector or an out-of-range pointer triggers the
    /// invalid-parameter handler before the iterator is filled. The element pointer is stored at
    /// offset 4.
    /// </summary>
    internal static unsafe std.StdIterator* InitSaIterator(std.StdIterator* b, TCP_SOCKET_REF* _Ptr, std._Container_base_aux* _Pvector) {
        InitVectorIteratorBase((std.VectorIteratorBase*)b);
        if (_Pvector == null || *(TCP_SOCKET_REF**)((byte*)_Pvector + 12) > _Ptr || _Ptr > *(TCP_SOCKET_REF**)((byte*)_Pvector + 16)) {
            _invalid_parameter_noinfo();
        }
        SetIteratorContainer((std._Iterator_base_aux*)b, _Pvector);
        *(TCP_SOCKET_REF**)((byte*)b + 4) = _Ptr;
        return b;
    }

    /// <summary>
    /// Initialises the iterator as a const iterator, since both share one layout.
    /// </summary>
    internal static unsafe std.MapCore.iterator* InitListIterator(std.MapCore.iterator* b, std.TreeTraits._Node* _Pnode, std.MapCore* _Plist) {
        InitConstListIterator((std.MapCore.const_iterator*)b, _Pnode, _Plist);
        return b;
    }

    /// <summary>
    /// The local constant is non-zero, so the ternary always returns it. The fallback of 1 would
    /// apply only to zero.
    /// </summary>
    internal static unsafe uint GetMaxBlockCount(std.NativeBuffer* b) {
        uint count = 357913941u;
        return 0u < count ? count : 1u;
    }

    /// <summary>
    /// Forwards to AllocateAuxConts with a typed null pointer as the second argument.
    /// </summary>
    internal static unsafe std._Aux_cont* AllocateSvAuxBlock(std.IdentityWrapper* b, uint _Count) {
        return AllocateAuxConts(_Count, (std._Aux_cont*)null);
    }

    /// <summary>
    /// Returns the color byte at offset 36.
    /// </summary>
    internal static unsafe sbyte* GetNodeColorFlag(std.TreeTraits._Node* _Pnode) {
        return (sbyte*)((byte*)_Pnode + 36);
    }

    /// <summary>
    /// Erases the right subtree recursively, then walks down the left chain in a loop. Each node is
    /// freed only after its left child has been read, so recursion depth grows with right links
    /// only. The walk stops at the nil sentinel, which is never freed.
    /// </summary>
    internal static unsafe void EraseSubtree(std.MapCore* b, std.TreeTraits._Node* _Rootnode) {
        std.TreeTraits._Node* node = _Rootnode;
        while (*GetNodeIsNilFlag(node) == 0) {
            EraseSubtree(b, *GetNodeRightLink(node));
            node = *GetNodeLeftLink(node);
            DeallocateNodeValue((std.NodeAllocator*)((byte*)b + 12), _Rootnode);
            DeallocateNodeBlock((std.NodeAllocator*)((byte*)b + 12), _Rootnode, 1u);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// Left rotation: pivot, the right child of _Wherenode, takes _Wherenode's place under its
    /// parent or becomes the root. _Wherenode becomes pivot's left child, and pivot's former left
    /// subtree becomes _Wherenode's right subtree. Parent links are written only on real nodes, so
    /// the sentinel is left alone, and the in-order sequence does not change.
    /// </summary>
    internal static unsafe void RotateNodeLeft(std.MapCore* b, std.TreeTraits._Node* _Wherenode) {
        std.TreeTraits._Node* pivot = *GetNodeRightLink(_Wherenode);
        *GetNodeRightLink(_Wherenode) = *GetNodeLeftLink(pivot);
        if (*GetNodeIsNilFlag(*GetNodeLeftLink(pivot)) == 0) {
            *GetNodeParentLink(*GetNodeLeftLink(pivot)) = _Wherenode;
        }
        *GetNodeParentLink(pivot) = *GetNodeParentLink(_Wherenode);
        // _Wherenode's parent link must still name the old parent here; it is overwritten only at
        // the end.
        if (_Wherenode == *GetListRootLink(b)) {
            *GetListRootLink(b) = pivot;
        } else if (_Wherenode == *GetNodeLeftLink(*GetNodeParentLink(_Wherenode))) {
            *GetNodeLeftLink(*GetNodeParentLink(_Wherenode)) = pivot;
        } else {
            *GetNodeRightLink(*GetNodeParentLink(_Wherenode)) = pivot;
        }
        *GetNodeLeftLink(pivot) = _Wherenode;
        *GetNodeParentLink(_Wherenode) = pivot;
    }

    /// <summary>
    /// Mirror image of RotateNodeLeft: the left child rises and _Wherenode becomes its right child.
    /// </summary>
    internal static unsafe void RotateNodeRight(std.MapCore* b, std.TreeTraits._Node* _Wherenode) {
        std.TreeTraits._Node* pivot = *GetNodeLeftLink(_Wherenode);
        *GetNodeLeftLink(_Wherenode) = *GetNodeRightLink(pivot);
        if (*GetNodeIsNilFlag(*GetNodeRightLink(pivot)) == 0) {
            *GetNodeParentLink(*GetNodeRightLink(pivot)) = _Wherenode;
        }
        *GetNodeParentLink(pivot) = *GetNodeParentLink(_Wherenode);
        if (_Wherenode == *GetListRootLink(b)) {
            *GetListRootLink(b) = pivot;
        } else if (_Wherenode == *GetNodeRightLink(*GetNodeParentLink(_Wherenode))) {
            *GetNodeRightLink(*GetNodeParentLink(_Wherenode)) = pivot;
        } else {
            *GetNodeLeftLink(*GetNodeParentLink(_Wherenode)) = pivot;
        }
        *GetNodeRightLink(pivot) = _Wherenode;
        *GetNodeParentLink(_Wherenode) = pivot;
    }

    /// <summary>
    /// Forwards to AllocateNodes with a typed null pointer as the second argument.
    /// </summary>
    internal static unsafe std.TreeTraits._Node* AllocateNodeBlock(std.NodeAllocator* b, uint _Count) {
        return AllocateNodes(_Count, (std.TreeTraits._Node*)null);
    }

    /// <summary>
    /// Destroys the node's value. DestroyNodeValue does nothing, so only DeallocateNodeBlock frees
    /// memory.
    /// </summary>
    internal static unsafe void DeallocateNodeValue(std.NodeAllocator* b, std.TreeTraits._Node* _Ptr) {
        DestroyNodeValue(_Ptr);
    }

    /// <summary>
    /// Copies the pointer in _Val into the slot _Ptr.
    /// </summary>
    internal static unsafe void ConstructNodePointer(std.NodePointerAllocator* b, std.TreeTraits._Node** _Ptr, std.TreeTraits._Node** _Val) {
        ConstructNodeFromValue(_Ptr, _Val);
    }

    /// <summary>
    /// The node pointer at offset 4 is set before _Plist is checked. A null list triggers the
    /// invalid-parameter handler.
    /// </summary>
    internal static unsafe std.MapCore.const_iterator* InitConstListIterator(std.MapCore.const_iterator* b, std.TreeTraits._Node* _Pnode, std.MapCore* _Plist) {
        InitMapNodeHolder((std.MapNodeHolder*)b);
        *(std.TreeTraits._Node**)((byte*)b + 4) = _Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        SetIteratorContainer((std._Iterator_base_aux*)b, (std._Container_base_aux*)_Plist);
        return b;
    }

    /// <summary>
    /// Moves to the in-order successor; the iterator must be attached and not on the nil sentinel.
    /// With a real right child, it moves to the node reached from that child by following left
    /// links. Otherwise it climbs while it is its parent's right child and stops at the first
    /// parent it reached from the left. Stepping past the last element climbs to the head, which is
    /// the end position.
    /// </summary>
    internal static unsafe void AdvanceConstIterator(std.MapCore.const_iterator* b) {
        if (!IteratorIsValid((std._Iterator_base_aux*)b)) {
            _invalid_parameter_noinfo();
        }
        std.TreeTraits._Node** current = (std.TreeTraits._Node**)((byte*)b + 4);
        if (*GetNodeIsNilFlag(*current) != 0) {
            _invalid_parameter_noinfo();
        } else if (*GetNodeIsNilFlag(*GetNodeRightLink(*current)) == 0) {
            *current = FindRightmostNode(*GetNodeRightLink(*current));
        } else {
            std.TreeTraits._Node* parent;
            while (true) {
                parent = *GetNodeParentLink(*current);
                if (*GetNodeIsNilFlag(parent) != 0 || *current != *GetNodeRightLink(parent)) {
                    break;
                }
                *current = parent;
            }
            *current = parent;
        }
    }

    /// <summary>
    /// Forwards the range and destination together with the allocator at offset 8.
    /// </summary>
    internal static unsafe TCP_SOCKET_REF* CopyEraseSaRange(std.SocketVector* b, std.StdIterator _First, std.StdIterator _Last, TCP_SOCKET_REF* _Ptr) {
        return CopySocketRange(_First, _Last, _Ptr, (std.NativeBuffer*)((byte*)b + 8));
    }

    internal static unsafe std.IdentityWrapper* AssignSvAllocator(std.IdentityWrapper* b, std.NativeBuffer* c) {
        return b;
    }

    /// <summary>
    /// Does nothing when both pointers address the same byte.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right) {
        if (_Left != _Right) {
            sbyte b = *_Left;
            *_Left = *_Right;
            *_Right = b;
        }
    }

    internal static unsafe std.NodePointerAllocator* AssignSyAllocator(std.NodePointerAllocator* b, std.NativeStream* c) {
        return b;
    }

    internal static unsafe void ResetNodePointer(std.TreeTraits._Node** _Ptr) {
    }

    internal static unsafe std.NodeAllocator* AssignSxAllocator(std.NodeAllocator* b, std.NativeStream* c) {
        return b;
    }

    internal static unsafe void DestroyNodeValue(std.TreeTraits._Node* _Ptr) {
    }

    /// <summary>
    /// PlacementNew returns _Ptr itself, so the null test means a null slot receives nothing.
    /// </summary>
    internal static unsafe void ConstructNodeFromValue(std.TreeTraits._Node** _Ptr, std.TreeTraits._Node** _Val) {
        std.TreeTraits._Node** slot = (std.TreeTraits._Node**)PlacementNew(4u, (void*)_Ptr);
        if (slot != null) {
            *slot = *_Val;
        }
    }

    internal static unsafe std.IdentityWrapper* AssignSvAllocatorFromSf(std.IdentityWrapper* b, std.NativeStream* c) {
        return b;
    }

    /// <summary>
    /// Returns an empty tag value; the arguments only select this overload.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag GetPointerIteratorTag(TCP_SOCKET_REF** b, TCP_SOCKET_REF** c) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }
}
