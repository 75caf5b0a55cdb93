/*
 * Wraps raw pointers to native structures in small static accessors, assigners and destroyers. It
 * covers socket-range iteration, an error-rate timer, progress and sound-source hooks, gain and
 * pixel-gain lists, label timing fields, attribute lists, string info and a Base64 helper. Most
 * methods read or write one field, or forward the pointer (cast to a list base type) to a helper
 * such as gth, gtt or gtl, and return the same pointer so calls can be chained. Each Destroy
 * method first passes the pointer to a per-type helper and only then, when bit 0 of the flag is
 * set, hands the block to delete. Several assigners copy fields by fixed byte offsets, so they
 * depend on the native struct layouts staying exactly as they are.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Walks the half-open range [_First, _Last) one TCP_SOCKET_REF at a time, passing each element
    /// to ProcessSocket; equal pointers mean an empty range and nothing runs. Each step advances by
    /// sizeof(TCP_SOCKET_REF), so both ends must point into the same array and _Last must be
    /// reachable from _First.
    /// </summary>
    public static void ProcessSocketRange(TCP_SOCKET_REF* _First, TCP_SOCKET_REF* _Last, NativeBuffer* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
        {
            for (; _First != _Last; _First += 1)
                ProcessSocket(_Al, _First);
        }

    /// <summary>
    /// Forwards the element to fgs, which holds the per-element work that ProcessSocketRange
    /// drives.
    /// </summary>
    public static void ProcessSocket(NativeBuffer* b, TCP_SOCKET_REF* x)
        {
            fgs(x);
        }

    /// <summary>
    /// Resolves an iterator to its raw element pointer through UnwrapCheckedIterator and
    /// ReadIteratorPointer, which end by returning the iterator's _Myptr field.
    /// </summary>
    public static TCP_SOCKET_REF* UnwrapIterator(StdIterator* _It)
    {
        return UnwrapCheckedIterator(_It, default(std._Different_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// Returns a default-initialized tag value whatever b and c point to; its type is the tag
    /// ProcessSocketRange takes as its last argument.
    /// </summary>
    public static std._Nonscalar_ptr_iterator_tag GetIteratorTag(StdIterator* b, TCP_SOCKET_REF** c)
        {
            std._Nonscalar_ptr_iterator_tag e, h = default(std._Nonscalar_ptr_iterator_tag);
            e = h;
            return e;
        }

    /// <summary>
    /// Forwards destination slot _Ptr and value _Val to fgv in that order.
    /// </summary>
    public static void AssignSocket(NativeBuffer* b, TCP_SOCKET_REF* _Ptr, TCP_SOCKET_REF* _Val)
        {
            fgv(_Ptr, _Val);
        }

    public static TCP_SOCKET_REF* UnwrapCheckedIterator(StdIterator* _It, std._Different_checked_iterator_base_type_tag __unnamed001)
        {
            TCP_SOCKET_REF* c = ReadIteratorPointer(_It);
            return c;
        }
    /// <summary>
    /// Reads _Myptr directly, so the iterator must point at valid memory; no bounds or validity
    /// check happens here.
    /// </summary>
    public static TCP_SOCKET_REF* ReadIteratorPointer(StdIterator* b)
        {
            TCP_SOCKET_REF* c = b->_Myptr;
            return c;
        }

    /// <summary>
    /// Forwards to the Win32 DeleteFileA, so lpFileName is a null-terminated ANSI path, and returns
    /// its BOOL result unchanged: nonzero on success, zero on failure with details available from
    /// GetLastError.
    /// </summary>
    public static int DeleteFile(sbyte* lpFileName)
        {
            int b = DeleteFileA(lpFileName);
            return b;
        }

    /// <summary>
    /// Stores the raw time-span count and returns b, so the call can be chained with
    /// GetTimeSpanTicks.
    /// </summary>
    public static ATL.CTimeSpan* SetTimeSpanTicks(ATL.CTimeSpan* b, long time)
        {
            b->m_timeSpan = time;
            return b;
        }
    public static long GetTimeSpanTicks(ATL.CTimeSpan* b)
        {
            long c = b->m_timeSpan;
            return c;
        }
    /// <summary>
    /// Passes the string through grq as an AtlStringBuffer and returns the same pointer;
    /// ReleaseString is the matching call that hands it to grr.
    /// </summary>
    public static UStrA* InitString(UStrA* b)
        {
            grq((AtlStringBuffer*)b);
            return b;
        }
    public static void ReleaseString(UStrA* b)
        {
            grr((AtlStringBuffer*)b);
            return;
        }
    /// <summary>
    /// Reinterprets the first pointer-sized slot of the container as the auxiliary base pointer, so
    /// the layout must keep that pointer at offset 0.
    /// </summary>
    public static std._Container_base_aux* GetContainerBase(std._Aux_cont* b)
        {
            std._Container_base_aux* c = *(std._Container_base_aux**)b;
            return c;
        }

    /// <summary>
    /// Resets the timer through ResetErrorExistState and returns b so the call can sit inside an
    /// initializer expression.
    /// </summary>
    public static ErrorExist* InitErrorExistState(ErrorExist* b)
    {
        ResetErrorExistState(b);
        return b;
    }

    /// <summary>
    /// Puts the error timer into its unstarted state: a 1000 ms window, no start tick, no counted
    /// errors, no accumulated pause and no pending notification. A start tick of 0 is what
    /// UpdateErrorTick treats as not yet started.
    /// </summary>
    public static void ResetErrorExistState(ErrorExist* b)
    {
        b->length_mili_secs = 1000;
        b->started_tick_mili_secs = 0;
        b->counter = 0;
        b->total_pause_mili_secs = 0;
        b->notify = 0;
    }

    /// <summary>
    /// Records one error: counter grows on every call, the first call only stamps the start tick,
    /// and later calls raise notify once the window has fully elapsed. Example: start tick 5000,
    /// window 1000, error at tick 6200 gives elapsed 1200, so total_pause_mili_secs grows by
    /// 1000/1000 = 1, the start tick becomes 6200 and notify is set.
    /// </summary>
    public static void UpdateErrorTick(ErrorExist* b)
    {
        // Unsigned subtraction keeps the difference correct when GetTickCount wraps past its
        // 32-bit maximum; on the first call this value is not consulted because the start-tick
        // branch is taken.
        uint elapsed_mili_secs = GetTickCount() - (uint)b->started_tick_mili_secs;
        // 経過時間が予定の時間を超えたか
        b->counter += 1;
        if (b->started_tick_mili_secs == 0) {
            // 最初のエラー発生時はここでStartTickを取る
            b->started_tick_mili_secs = (int)GetTickCount();
        }
        else if (elapsed_mili_secs >= (uint)b->length_mili_secs) {
            // Integer division turns the window length into whole seconds, so a 1000 ms window
            // adds 1 and any window under 1000 ms adds 0.
            b->total_pause_mili_secs += b->length_mili_secs / 1000;
            // Restarting the window from now means a steady stream of errors raises notify at most
            // once per window length.
            b->started_tick_mili_secs = (int)GetTickCount();
            b->notify = 1;
        }
    }

    /// <summary>
    /// Returns the pending notification and clears it in the same call, so each notification raised
    /// by UpdateErrorTick is reported once; a second call before another window elapses returns
    /// false. U1 marshals the result as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool ConsumeErrorFlag(ErrorExist* b)
    {
        bool c;
        c = b->notify != 0;
        if (c)
        {
            b->notify = 0;
        }
        bool d;
        d = c;
        return d;
    }
    /// <summary>
    /// Forwards the name to grs with the m_trace field as its first argument.
    /// </summary>
    public static void SetDebugStreamName(InetStreamDebug* b, AtlStringBuffer* str)
    {
        grs(&b->m_trace, str);
        return;
    }
    /// <summary>
    /// Any nonzero _writingKey counts as enabled, not only 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsDebugStreamEnabled(InetStreamDebug* b)
    {
        bool c;
        c = b->_writingKey != 0;
        return c;
    }
    /// <summary>
    /// Has an empty body, so rate reports have no effect; ReportProgressDone, SetProgressText and
    /// SetProgressItemText are empty in the same way.
    /// </summary>
    public static void ReportProgressRate(PROGRESS_CLIENT* b, int progress_id, int total_x, int x_prer_sec)
        { }
    public static void ReportProgressDone(PROGRESS_CLIENT* b, int progress_id, int done)
        { }
    /// <summary>
    /// Returns false on every call, so loops that poll it for cancellation run to completion.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsProgressCancelled(PROGRESS_CLIENT* b)
    {
        bool c;
        c = false;
        return c;
    }
    public static void SetProgressText(PROGRESS_CLIENT* b, sbyte* text)
        { }
    public static void SetProgressItemText(PROGRESS_CLIENT* b, int progress_id, sbyte* text)
        { }
    /// <summary>
    /// Reports a fixed channel count of 1 whatever the source holds.
    /// </summary>
    public static int GetChannelCount(SOME_SND_DATA_SOURCE* b)
        {
            int c;
            c = 1;
            return c;
        }
    public static void ResetSoundSource(SOME_SND_DATA_SOURCE* b)
        { }
    /// <summary>
    /// Writes 0 to both outputs and returns false on every call; both pointers must be writable,
    /// since they are written before anything else happens.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetSourceSizeAndType(SOME_SND_DATA_SOURCE* b, uint* orig_sz, long* orig_mt)
    {
        orig_sz[0] = 0;
        *orig_mt = 0;
        bool c;
        c = false;
        return c;
    }
    /// <summary>
    /// Returns b without copying any field from src; CopySndSourceData calls it for the base part
    /// before copying its own two fields.
    /// </summary>
    public static SOME_SND_DATA_SOURCE* AssignSoundSource(SOME_SND_DATA_SOURCE* b, SOME_SND_DATA_SOURCE* src)
        {
            SOME_SND_DATA_SOURCE* c;
            c = b;
            return c;
        }
    /// <summary>
    /// Passes b to fku, then frees the block only when bit 0 of flg is set; with flg 0 the memory
    /// stays allocated after fku runs. The same address is returned in both cases, so after a
    /// freeing call it must not be dereferenced.
    /// </summary>
    public static void* DestroySoundSource(SOME_SND_DATA_SOURCE* b, uint flg)
    {
        fku(b);
        if ((flg & 1) != 0)
        {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }
    /// <summary>
    /// Runs the base assignment first, then copies raw_count and raw_sample_time, and returns b so
    /// assignments can be chained.
    /// </summary>
    public static SND_SRC_DATA_SOURCE* CopySndSourceData(SND_SRC_DATA_SOURCE* b, SND_SRC_DATA_SOURCE* src)
    {
        AssignSoundSource((SOME_SND_DATA_SOURCE *)b, (SOME_SND_DATA_SOURCE *)src);
        b->raw_count = src->raw_count;
        b->raw_sample_time = src->raw_sample_time;
        SND_SRC_DATA_SOURCE* c;
        c = b;
        return c;
    }
    /// <summary>
    /// Same pattern as DestroySoundSource, with gun as the per-type helper and bit 0 of flg
    /// deciding whether delete runs.
    /// </summary>
    public static void* DestroySndSourceData(SND_SRC_DATA_SOURCE* b, uint flg)
    {
        gun(b);
        if ((flg & 1) != 0)
        {
            delete((void *)b);
        }
        void* c;
        c = (void *)b;
        return c;
    }
    /// <summary>
    /// Resets _cache_top_idx to 0 on every call as a side effect, then returns 0 when _cache_count
    /// holds -1 and 1 for any other value, including 0.
    /// </summary>
    public static int IsFileTargetOpen(SND_FILE_TARGET* b, FENTETOR_WAVE* dst_fmt, int raw_data)
    {
        int c;
        b->_cache_top_idx = 0;
        if (b->_cache_count == -1) {
            c = 0;
        }
        else {
            c = 1;
        }
        return c;
    }
    /// <summary>
    /// Passes b to gum, frees it only when bit 0 of flg is set, and returns the same address either
    /// way.
    /// </summary>
    public static void* DestroyCopyConvertInfo(COPY_CONVERT_INFO* b, uint flg)
    {
        gum(b);
        if ((flg & 1) != 0) {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }
    /// <summary>
    /// Writes the same value to channel 0 and channel 1 through flr.
    /// </summary>
    public static void SetGainBoth(GAIN_ELEM* b, double value)
        {
            flr(b, 0, value);
            flr(b, 1, value);
        }

    /// <summary>
    /// The new gain is the value read through gvd plus delta, written back through flr; a negative
    /// delta lowers it, and no clamping happens here.
    /// </summary>
    public static void AdjustGainChannel(GAIN_ELEM* b, int chan, double delta)
        {
            flr(b, chan, gvd(b, chan) + delta);
        }
        
    /// <summary>
    /// Applies delta to channels 0 and 1 separately, one read-modify-write each.
    /// </summary>
    public static void AdjustGainBoth(GAIN_ELEM* b, double delta)
        {
            AdjustGainChannel(b, 0, delta);
            AdjustGainChannel(b, 1, delta);
        }

    /// <summary>
    /// Treats the record as a CList2ElBs and clears it through gth; ClearPixElementList,
    /// ClearAttribValueList and ClearAttribSet do the same on their own record types.
    /// </summary>
    public static void ClearElementList(NativeRecordA2* b)
    {
        gth((CList2ElBs*)b);
        return;
    }
    /// <summary>
    /// Delegates to gtt with the destination first, then returns b; the pixel, attribute-value and
    /// attribute-set variants follow the same shape.
    /// </summary>
    public static NativeRecordA2* AssignElementList(NativeRecordA2* b, NativeRecordA2* c)
        {
            gtt((CList2ElBs *) b, (CList2ElBs *) c);
            NativeRecordA2* d;
            d = b;
            return d;
        }
        
    public static void ClearGainElement(GAIN_ELEM* b)
        {
            ClearElementList((NativeRecordA2 *)b);
            return;
        }
    /// <summary>
    /// Copies the list part through AssignElementList first, then total, two raw ints and fade_out.
    /// </summary>
    public static GAIN_ELEM* AssignGainElement(GAIN_ELEM* b, GAIN_ELEM* c)
        {
            AssignElementList((NativeRecordA2*)b, (NativeRecordA2 *) c);
            b->total = c->total;
            // Copies the ints at byte offsets 16 and 20 (16 + d * 4 for d = 0 and 1) as raw
            // memory, so moving fields in GAIN_ELEM changes what is copied.
            for (uint d = 0; d < 2; ++d)
            {
                *(int*)((byte*)b + 16 + d * 4) = *(int*)((byte*)c + 16 + d * 4);
            }
            b->fade_out = c->fade_out;
            GAIN_ELEM* e;
            e = b;
            return e;
        }
        
    /// <summary>
    /// Clears the element's list through ClearGainElement, then frees it only when bit 0 of flg is
    /// set; returns b either way.
    /// </summary>
    public static void* DestroyGainElement(GAIN_ELEM* b, uint flg)
        {
            ClearGainElement(b);
            if ((flg & 1) != 0) {
                delete((void*) b);
            }
            void* c;
            c = (void *)b;
            return c;
        }
    public static void* DestroyElementList(NativeRecordA2* b, uint c)
        {
            ClearElementList(b);
            if ((c & 1) != 0) {
                delete((void*) b);
            }
            void* d;
            d = (void*)b;
            return d;
        }

        /// <summary>
        /// Uses the element's own fade_out when el is non-null and fade_out is 0 or more, otherwise
        /// the list's def_fade_out. Example: fade_out -1 falls back to def_fade_out, while fade_out
        /// 0 is returned as 0.
        /// </summary>
        public static int GetGainElementPosition(GAIN_LIST* b, GAIN_ELEM* el)
        {
            int c;
            if (el != null && 0 <= el->fade_out) {
                c = el->fade_out;
            }
            else {
                c = b->def_fade_out;
            }
            int d;
            d = c;
            return d;
        }
    /// <summary>
    /// The list base sits 4 bytes into the record, so the pointer is advanced by 4 before it
    /// reaches gtl; ClearPixGainListBase, ClearAttribBase, ClearAttribsBase and the gain-list head
    /// and tail getters use the same offset.
    /// </summary>
    public static void ClearGainListBase(NativeRecordB2* b)
    {
        gtl((CList2Base*)((byte*)b + 4));
        return;
    }
    public static void ResetGainList(GAIN_LIST* b)
        {
            ClearGainListBase((NativeRecordB2 *) b);
            return;
        }
    /// <summary>
    /// Assigns the base part through fmg, then def_fade_out, then two raw ints at byte offsets 16
    /// and 20 that are tied to the GAIN_LIST layout.
    /// </summary>
    public static GAIN_LIST* AssignGainList(GAIN_LIST* b, GAIN_LIST* c)
        {
            fmg((NativeRecordB2 *) b, (NativeRecordB2 *) c);
            b->def_fade_out = c->def_fade_out;
            *(int*)((byte*)b + 16) = *(int*)((byte*)c + 16);
            *(int*)((byte*)b + 20) = *(int*)((byte*)c + 20);
            GAIN_LIST* d;
            d = b;
            return d;
        }

    public static void ClearPixElementList(NativeRecordC2* b)
    {
        gth((CList2ElBs*)b);
        return;
    }
    public static NativeRecordC2* AssignPixElementList(NativeRecordC2* b, NativeRecordC2* c)
        {
            gtt((CList2ElBs *) b, (CList2ElBs *) c);
            NativeRecordC2* d;
            d = b;
            return d;
        }
        
    public static void ClearPixGainElement(PIX_GAIN_ELEM* b)
    {
        ClearPixElementList((NativeRecordC2 *)b);
        return;
    }
    /// <summary>
    /// Copies the list part first through AssignPixElementList, then the five scalar fields one by
    /// one.
    /// </summary>
    public static PIX_GAIN_ELEM* AssignPixGainElement(PIX_GAIN_ELEM* b, PIX_GAIN_ELEM* c)
        {
            AssignPixElementList((NativeRecordC2 *) b, (NativeRecordC2 *) c);
            b->left_right_priority = c->left_right_priority;
            b->def_total = c->def_total;
            b->total = c->total;
            b->esti_priority = c->esti_priority;
            b->pyramid_control = c->pyramid_control;
            PIX_GAIN_ELEM* d;
            d = b;
            return d;
        }
    /// <summary>
    /// Clears through ClearPixGainElement, frees only when bit 0 of flg is set, and returns b
    /// either way.
    /// </summary>
    public static void* DestroyPixGainElement(PIX_GAIN_ELEM* b, uint flg)
    {
        ClearPixGainElement(b);
        if ((flg & 1) != 0) {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }
    public static void* DestroyPixElementList(NativeRecordC2* b, uint c)
    {
        ClearPixElementList(b);
        if ((c & 1) != 0) {
            delete((void*) b);
        }
        void* d;
        d = (void*)b;
        return d;
    }
    public static void ClearPixGainListBase(NativeRecordD2* b)
    {
        gtl((CList2Base*)((byte*)b + 4));
        return;
    }
    public static void ResetPixGainList(PIX_GAIN_LIST* b)
        {
            ClearPixGainListBase((NativeRecordD2 *) b);
            return;
        }
    /// <summary>
    /// Assigns the base part through fmw, then copies the nine scalar fields directly.
    /// </summary>
    public static PIX_GAIN_LIST* AssignPixGainList(PIX_GAIN_LIST* b, PIX_GAIN_LIST* c)
        {
            fmw((NativeRecordD2 *) b, (NativeRecordD2 *) c);
            b->pre_roll = c->pre_roll;
            b->post_roll = c->post_roll;
            b->fade_in = c->fade_in;
            b->left_right_priority_profile = c->left_right_priority_profile;
            b->left_right_priority_que_cte = c->left_right_priority_que_cte;
            b->def_total = c->def_total;
            b->total = c->total;
            b->esti_priority = c->esti_priority;
            b->pyramid_control = c->pyramid_control;
            PIX_GAIN_LIST* d;
            d = b;
            return d;
        }
    /// <summary>
    /// Stores the flag bits as int; the cast keeps the bit pattern, so bit 31 survives a round trip
    /// through GetLabelFlags.
    /// </summary>
    public static void SetLabelFlags(FONO_LABEL_INFO* b, uint flgs)
        {
            b->flags = (int)flgs;
        }

    public static uint GetLabelFlags(FONO_LABEL_INFO* b)
        {
            uint c = (uint)b->flags;
            return c;
        }

    /// <summary>
    /// Clears the remove bits before setting set_flgs, so a bit named in both ends up set. Example:
    /// flags 6 (binary 110), set 1, remove 4 gives (6 &amp; ~4) | 1 = 3, and 3 is returned.
    /// </summary>
    public static uint UpdateLabelFlags(FONO_LABEL_INFO* b, uint set_flgs, uint remove)
        {
            b->flags = b->flags & ~(int)remove;
            b->flags = b->flags | (int)set_flgs;
            uint c = (uint)b->flags;
            return c;
        }

    /// <summary>
    /// Returns 1 only when every bit of and_flg is set in flags; a mask of 0 always returns 1, and
    /// a mask with any bit missing returns 0.
    /// </summary>
    public static int HasLabelFlags(FONO_LABEL_INFO* b, uint and_flg)
        {
            int d;
            if ((b->flags & (int)and_flg) == (int)and_flg) {
                d = 1;
            }
            else {
                d = 0;
            }
            int c;
            c = d;
            return c;
        }

    public static int GetLabelStart(FONO_LABEL_INFO* b)
    {
        int c = b->rel_start;
        return c;
    }

    /// <summary>
    /// Adds the caller's offset to rel_start with no overflow check; rel_start 100 and
    /// next_start_this 40 give 140.
    /// </summary>
    public static int GetLabelNextStart(FONO_LABEL_INFO* b, int next_start_this)
    {
        int c = b->rel_start + next_start_this;
        return c;
    }

    /// <summary>
    /// Stores the start, then keeps bit 0 of flags in step with manual_edited: nonzero sets it (c =
    /// 1, d = 0), zero clears it (c = 0, d = 1). All other flag bits are left as they were.
    /// </summary>
    public static void SetLabelStart(FONO_LABEL_INFO* b, int start, int manual_edited)
        {
            b->rel_start = start;
            int c, d;
            if (manual_edited != 0) {
                d = 0;
            }
            else {
                d = 1;
            }
            if (manual_edited != 0) {
                c = 1;
            }
            else {
                c = 0;
            }
            UpdateLabelFlags(b, (uint)c, (uint)d);
            return;
        }
    /// <summary>
    /// Tests bit 0, the bit SetLabelStart maintains, and returns 1 or 0.
    /// </summary>
    public static int IsLabelManualEdited(FONO_LABEL_INFO* b)
        {
            int d;
            if (HasLabelFlags(b, 1) != 0) {
                d = 1;
            }
            else {
                d = 0;
            }
            int c;
            c = d;
            return c;
        }

    /// <summary>
    /// SetLabelPosition and SetLabelLocation both write deleted_pos, which GetLabelPosition and
    /// GetLabelPositionCopy read back.
    /// </summary>
    public static void SetLabelPosition(FONO_LABEL_INFO* b, int pos)
        {
            b->deleted_pos = pos;
        }
    public static void SetLabelLocation(FONO_LABEL_INFO* b, int pos)
        {
            b->deleted_pos = pos;
        }
    /// <summary>
    /// Has an empty body, so every field keeps its value.
    /// </summary>
    public static void ResetLabelInfo(FONO_LABEL_INFO* b)
        { }
    public static int GetIntro1(FONO_LABEL_INFO* b)
        {
            int c = b->intro1;
            return c;
        }

    public static int GetIntro2(FONO_LABEL_INFO* b)
        {
            int c = b->intro2;
            return c;
        }

    public static int GetIntro3(FONO_LABEL_INFO* b)
        {
            int c = b->intro3;
            return c;
        }

    /// <summary>
    /// Returns the end field.
    /// </summary>
    public static int GetLabelSpacing(FONO_LABEL_INFO* b)
        {
            int c = b->end;
            return c;
        }

    /// <summary>
    /// Clamps intro1 at zero from below: -3 gives 0, 7 gives 7.
    /// </summary>
    public static int GetIntro1Clamped(FONO_LABEL_INFO* b)
        {
            int d;
            if (0 > GetIntro1Raw(b)) {
                d = 0;
            }
            else {
                d = GetIntro1Raw(b);
            }
            int c;
            c = d;
            return c;
        }

    /// <summary>
    /// Clamps the running sum intro1 + intro2 at zero; intro1 5 and intro2 -8 give -3 and therefore
    /// 0.
    /// </summary>
    public static int GetIntro12Clamped(FONO_LABEL_INFO* b)
        {
            int d;
            if (0 > GetIntroSum12(b)) {
                d = 0;
            }
            else {
                d = GetIntroSum12(b);
            }
            int c;
            c = d;
            return c;
        }

    public static int GetIntroTotalClamped(FONO_LABEL_INFO* b)
        {
            int d;
            if (0 > GetIntroTotal(b)) {
                d = 0;
            }
            else {
                d = GetIntroTotal(b);
            }
            int c;
            c = d;
            return c;
        }

    /// <summary>
    /// Each Active getter gates on its own field but returns a cumulative value: GetIntro2Active
    /// returns max(0, intro1 + intro2) when intro2 is nonzero, and GetIntro3Active returns max(0,
    /// intro1 + intro2 + intro3) when intro3 is nonzero. Example: intro1 3, intro2 4, intro3 0
    /// gives 3, 7 and 0.
    /// </summary>
    public static int GetIntro1Active(FONO_LABEL_INFO* b)
        {
            int d;
            if (GetIntro1(b) != 0) {
                d = GetIntro1Clamped(b);
            }
            else {
                d = 0;
            }
            int c;
            c = d;
            return c;
        }

    public static int GetIntro2Active(FONO_LABEL_INFO* b)
        {
            int d;
            if (GetIntro2(b) != 0) {
                d = GetIntro12Clamped(b);
            }
            else {
                d = 0;
            }
            int c;
            c = d;
            return c;
        }

    public static int GetIntro3Active(FONO_LABEL_INFO* b)
        {
            int d;
            if (GetIntro3(b) != 0) {
                d = GetIntroTotalClamped(b);
            }
            else {
                d = 0;
            }
            int c;
            c = d;
            return c;
        }

    /// <summary>
    /// Same result as GetIntroTotalClamped, without the intro3 gate that GetIntro3Active applies.
    /// </summary>
    public static int GetIntroTotalSafe(FONO_LABEL_INFO* b)
        {
            int c = GetIntroTotalClamped(b);
            return c;
        }

    public static int GetIntro1Raw(FONO_LABEL_INFO* b)
        {
            int c = b->intro1;
            return c;
        }

    /// <summary>
    /// Sums with plain int addition; no overflow check happens here or in GetIntroTotal.
    /// </summary>
    public static int GetIntroSum12(FONO_LABEL_INFO* b)
        {
            int c = b->intro1 + b->intro2;
            return c;
        }

    public static int GetIntroTotal(FONO_LABEL_INFO* b)
        {
            int c = b->intro1 + b->intro2 + b->intro3;
            return c;
        }

    public static int GetRollInRaw(FONO_LABEL_INFO* b)
        {
            int c = b->roll_in;
            return c;
        }

    /// <summary>
    /// Returns roll_out.
    /// </summary>
    public static int GetLabelLeft(FONO_LABEL_INFO* b)
        {
            int c = b->roll_out;
            return c;
        }

    public static int GetFadeInValue(FONO_LABEL_INFO* b)
        {
            int c = b->fade_in;
            return c;
        }

    public static int GetFadeOutValue(FONO_LABEL_INFO* b)
        {
            int c = b->fade_out;
            return c;
        }

    /// <summary>
    /// GetRollInRaw, GetRollInCurrent and GetRollInStored all read roll_in, and the fade-in getters
    /// all read fade_in; none of them clamps.
    /// </summary>
    public static int GetRollInCurrent(FONO_LABEL_INFO* b)
        {
            int c = b->roll_in;
            return c;
        }

    public static int GetFadeInCurrent(FONO_LABEL_INFO* b)
        {
            int c = b->fade_in;
            return c;
        }

    public static int GetRollInStored(FONO_LABEL_INFO* b)
        {
            int c = b->roll_in;
            return c;
        }

    public static int GetFadeInStored(FONO_LABEL_INFO* b)
        {
            int c = b->fade_in;
            return c;
        }
    
    public static int GetLabelPosition(FONO_LABEL_INFO* b)
        {
            int c = b->deleted_pos;
            return c;
        }

    public static int GetLabelPositionCopy(FONO_LABEL_INFO* b)
        {
            int c = b->deleted_pos;
            return c;
        }

    /// <summary>
    /// Each of these setters stores its argument unchanged and returns it, so the value can be used
    /// in the same expression.
    /// </summary>
    public static int SetIntro1(FONO_LABEL_INFO* b, int intro1)
        {
            b->intro1 = intro1;
            int c;
            c = intro1;
            return c;
        }

    public static int SetIntro2(FONO_LABEL_INFO* b, int intro2)
        {
            b->intro2 = intro2;
            int c;
            c = intro2;
            return c;
        }

    public static int SetIntro3(FONO_LABEL_INFO* b, int intro3)
        {
            b->intro3 = intro3;
            int c;
            c = intro3;
            return c;
        }

    /// <summary>
    /// Zeroes intro2 and intro3 before setting intro1, so afterwards GetIntroTotal equals intro and
    /// GetIntro2Active and GetIntro3Active return 0.
    /// </summary>
    public static int SetIntroOnly(FONO_LABEL_INFO* b, int intro)
        {
            b->intro3 = 0;
            b->intro2 = 0;
            b->intro1 = intro;
            int c;
            c = intro;
            return c;
        }

    public static int SetRollIn(FONO_LABEL_INFO* b, int roll_in)
        {
            b->roll_in = roll_in;
            int c;
            c = roll_in;
            return c;
        }

    public static int SetRollOut(FONO_LABEL_INFO* b, int roll_out)
        {
            b->roll_out = roll_out;
            int c;
            c = roll_out;
            return c;
        }

    public static int SetFadeIn(FONO_LABEL_INFO* b, int fade_in)
        {
            b->fade_in = fade_in;
            int c;
            c = fade_in;
            return c;
        }

    public static int SetFadeOut(FONO_LABEL_INFO* b, int fade_out)
        {
            b->fade_out = fade_out;
            int c;
            c = fade_out;
            return c;
        }

    public static int SetFadeInValue(FONO_LABEL_INFO* b, int fade_in)
        {
            b->fade_in = fade_in;
            int c;
            c = fade_in;
            return c;
        }

    /// <summary>
    /// Replaces a negative roll_in with 0 before storing and returns the stored value: -5 stores
    /// and returns 0, 12 stores 12. SetRollInSafe does exactly the same.
    /// </summary>
    public static int SetRollInClamped(FONO_LABEL_INFO* b, int roll_in)
        {
            int c;
            if (0 > roll_in) {
                c = 0;
            }
            else {
                c = roll_in;
            }
            b->roll_in = c;
            int d;
            d = c;
            return d;
        }

    public static int SetRollInSafe(FONO_LABEL_INFO* b, int roll_in)
        {
            int c;
            if (0 > roll_in) {
                c = 0;
            }
            else {
                c = roll_in;
            }
            b->roll_in = c;
            int d;
            d = c;
            return d;
        }
    /// <summary>
    /// Copies order, id and pos directly and passes both comment fields to grs, then returns b for
    /// chaining.
    /// </summary>
    public static PH_ATTRIB_VAL* AssignAttribValue(PH_ATTRIB_VAL* b, PH_ATTRIB_VAL* el)
        {
            b->order = el->order;
            b->id = el->id;
            b->pos = el->pos;
            grs(&b->comment, &el->comment);
            PH_ATTRIB_VAL* c;
            c = b;
            return c;
        }
    
    public static int GetAttribOrder(PH_ATTRIB_VAL* b)
        {
            int c = b->order;
            return c;
        }

    public static void SetAttribOrder(PH_ATTRIB_VAL* b, int order)
        {
            b->order = order;
            return;
        }
    
    
    /// <summary>
    /// Returns the address 12 bytes into the record, typed as a string buffer, so the pointer is
    /// only usable while b itself is.
    /// </summary>
    public static AtlStringBuffer* GetAttribName(PH_ATTRIB_VAL* b)
        {
            AtlStringBuffer* c;
            c = (AtlStringBuffer*) ((byte*)b + 12);
            return c;
        }

    public static uint GetAttribId(PH_ATTRIB_VAL* b)
        {
            uint c = b->id;
            return c;
        }
    
    public static int GetAttribPosition(PH_ATTRIB_VAL* b)
        {
            int c = b->pos;
            return c;
        }

    public static void SetAttribId(PH_ATTRIB_VAL* b, uint new_id)
        {
            b->id = new_id;
            return;
        }

    public static void SetAttribPosition(PH_ATTRIB_VAL* b, int pos)
        {
            b->pos = pos;
            return;
        }
    public static void ClearAttribValueList(NativeRecordE2* b)
    {
        gth((CList2ElBs*)b);
        return;
    }
    public static NativeRecordE2* AssignAttribValueList(NativeRecordE2* b, NativeRecordE2* c)
        {
            gtt((CList2ElBs *) b, (CList2ElBs *) c);
            NativeRecordE2* d;
            d = b;
            return d;
        }

    /// <summary>
    /// Passes b to fph, frees it only when bit 0 of flg is set, and returns the same address either
    /// way.
    /// </summary>
    public static void* DestroyAttribValue(PH_ATTRIB_VAL* b, uint flg)
    {
        fph(b);
        if ((flg & 1) != 0) {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }

    public static void* DestroyAttribValueList(NativeRecordE2* b, uint flg)
    {
        ClearAttribValueList(b);
        if ((flg & 1) != 0) {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }

    public static void ClearAttribSet(NativeRecordF2* b)
    {
        gth((CList2ElBs*)b);
        return;
    }
    public static NativeRecordF2* AssignAttribSet(NativeRecordF2* b, NativeRecordF2* c)
        {
            gtt((CList2ElBs *) b, (CList2ElBs *) c);
            NativeRecordF2* d;
            d = b;
            return d;
        }

    /// <summary>
    /// Passes b to fpr, frees it only when bit 0 of flg is set, and returns the same address either
    /// way.
    /// </summary>
    public static void* DestroyAttrib(PH_ATTRIB* b, uint flg)
    {
        fpr(b);
        if ((flg & 1) != 0)
        {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }

    public static void ClearAttribBase(AttribBase* b)
    {
        gtl((CList2Base*)((byte*)b + 4));
        return;
    }

    public static void* DestroyAttribSet(NativeRecordF2* b, uint flg)
    {
        ClearAttribSet(b);
        if ((flg & 1) != 0)
        {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }

    public static void ClearAttribsBase(NativeRecordG2* b)
    {
        gtl((CList2Base*)((byte*)b + 4));
        return;
    }

    public static void ResetAttribs(PH_ATTRIBS* b)
        {
            ClearAttribsBase((NativeRecordG2 *) b);
            return;
        }
    /// <summary>
    /// Delegates the whole assignment to fqb with both records cast to NativeRecordG2, then returns
    /// b.
    /// </summary>
    public static PH_ATTRIBS* AssignAttribs(PH_ATTRIBS* b, PH_ATTRIBS* c)
        {
            fqb((NativeRecordG2 *) b, (NativeRecordG2 *) c);
            PH_ATTRIBS* d;
            d = b;
            return d;
        }
    /// <summary>
    /// Copies string fields through grs and scalars directly, then the tail of the struct by fixed
    /// byte offsets.
    /// </summary>
    public static FONO_STRING_INFO* AssignStringInfo(FONO_STRING_INFO* b, FONO_STRING_INFO* c)
        {
            grs(&b->label, &c->label);
            grs(&b->index, &c->index);
            grs(&b->plugin_name, &c->plugin_name);
            grs(&b->acc1, &c->acc1);
            grs(&b->acc2, &c->acc2);
            grs(&b->acc3, &c->acc3);
            b->onset_fix = c->onset_fix;
            grs(&b->extend_breath, &c->extend_breath);
            grs(&b->extend_pause, &c->extend_pause);
            b->config_save = c->config_save;
            b->pos = c->pos;
            b->playing_pos = c->playing_pos;
            b->dictionary_pos = c->dictionary_pos;
            // Offsets 56 and 60 are copied as raw ints, offset 64 as a string buffer and offset 68
            // as an embedded PH_ATTRIBS, so all four depend on the exact FONO_STRING_INFO layout.
            for (uint d = 0; d < 2; ++d)
            {
                *(int*)((byte*)b + 56 + d * 4) = *(int*)((byte*)c + 56 + d * 4);
            }
            grs((AtlStringBuffer*) ((byte*)b + 64), (AtlStringBuffer*) ((byte*)c + 64));
            AssignAttribs((PH_ATTRIBS *) ((byte*)b + 68), (PH_ATTRIBS *) ((byte*)c + 68));
            FONO_STRING_INFO* e;
            e = b;
            return e;
        }
    /// <summary>
    /// Copies by raw offsets only: six ints at bytes 4, 8, 12, 16, 20 and 24, then 168 single bytes
    /// from byte 28 through 195. Bytes 0 to 3 are not copied, so b keeps whatever it held there.
    /// </summary>
    public static FONO_ROTATOR_INFO* AssignRotatorInfo(FONO_ROTATOR_INFO* b, FONO_ROTATOR_INFO* copy_src)
        {
            for (int offset = 4; offset <= 24; offset += 4)
            {
                *(int*)((byte*)b + offset) = *(int*)((byte*)copy_src + offset);
            }
            for (uint i = 0; i < 168; ++i)
            {
                *((byte*)b + 28 + i) = *((byte*)copy_src + 28 + i);
            }
            FONO_ROTATOR_INFO* c;
            c = b;
            return c;
        }
        
    /// <summary>
    /// Passes b to guq, frees it only when bit 0 of flg is set, and returns the same address either
    /// way; DestroyVideoInfo follows the same pattern with gus.
    /// </summary>
    public static void* DestroyRotatorInfo(FONO_ROTATOR_INFO* b, uint flg)
    {
        guq(b);
        if ((flg & 1) != 0) {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }

    public static void* DestroyVideoInfo(FONO_VIDEO_INFO* b, uint flg)
    {
        gus(b);
        if ((flg & 1) != 0) {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }

    /// <summary>
    /// Casts to FONO_INFO and resets through gup; DestroyOriginalInfo runs this before any free.
    /// </summary>
    public static void ResetOriginalInfo(FONO_INFO_ORIGINAL* b)
        {
            gup((FONO_INFO *) b);
            return;
        }

    public static void* DestroyOriginalInfo(FONO_INFO_ORIGINAL* b, uint flg)
    {
        ResetOriginalInfo(b);
        if ((flg & 1) != 0) {
            delete((void*) b);
        }
        void* c;
        c = (void *)b;
        return c;
    }

    /// <summary>
    /// Copies count bytes from pData into a new managed array, reinterpreting each signed byte as
    /// unsigned (-1 becomes 255); count 0 gives an empty array. pData must hold at least count
    /// readable bytes, since nothing checks it.
    /// </summary>
    public static byte[] GetData(sbyte *pData, uint count)
    {
        uint i;
        byte[] changeBits = null;
        changeBits = new byte[count];
        for (i = 0;i < count;++i)
        {
            changeBits[i] = (byte)pData[i];
        }
        return changeBits;
    }

    /// <summary>
    /// Takes the raw buffer pointer from gtv and encodes exactly strLen bytes, so anything past
    /// strLen, such as a terminator, is left out. Every 3 bytes become 4 characters and a trailing
    /// 1 or 2 bytes are padded with '=', so 4 bytes give 8 characters.
    /// </summary>
    public static string Base64Encode(AtlStringBuffer* encodeStr, int strLen)
    {
        byte[] myByte = null;
        // ベース64変換元データの取得とコピー
        myByte = GetData(gtv((AtlStringRef*)encodeStr), (uint)strLen);
        // ベース64変換の実行
        return Convert.ToBase64String(myByte);
    }

    /// <summary>
    /// Uses local time in 100-nanosecond ticks, so the value can jump when the system clock or
    /// daylight saving changes.
    /// </summary>
    public static long GetInt64TimeTicks()
    {
        long nowTimeTicks;
        DateTime dt = DateTime.Now;
        nowTimeTicks = dt.Ticks;
        return nowTimeTicks;
    }

    /// <summary>
    /// Each list accessor below casts the record to CList2ElBs, forwards to a single helper and
    /// casts the result back to GAIN_ELEM.
    /// </summary>
    public static GAIN_ELEM* GetFirstElement(NativeRecordA2* b)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gub((CList2ElBs*)b);
        return c;
    }

    public static GAIN_ELEM* GetLastElement(NativeRecordA2* b)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)guc((CList2ElBs*)b);
        return c;
    }

    /// <summary>
    /// GetNextElement and GetElementAt both call gti and differ only in the index argument;
    /// GetPreviousElement and GetElementAtOffset pair with gtj the same way.
    /// </summary>
    public static GAIN_ELEM* GetNextElement(NativeRecordA2* b)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gti((CList2ElBs*)b);
        return c;
    }

    public static GAIN_ELEM* GetPreviousElement(NativeRecordA2* b)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gtj((CList2ElBs*)b);
        return c;
    }

    public static GAIN_ELEM* GetElementAt(NativeRecordA2* b, uint index)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gti((CList2ElBs*)b, index);
        return c;
    }

    public static GAIN_ELEM* GetElementAtOffset(NativeRecordA2* b, uint index)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gtj((CList2ElBs*)b, index);
        return c;
    }

    public static GAIN_ELEM* FindElementAfter(NativeRecordA2* b, GAIN_ELEM* p)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gud((CList2ElBs*)b, (CList2ElBs*)p);
        return c;
    }

    public static GAIN_ELEM* InsertElementBefore(NativeRecordA2* b, GAIN_ELEM* el)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gue((CList2ElBs*)b, (CList2ElBs*)el);
        return c;
    }

    public static GAIN_ELEM* RemoveElement(NativeRecordA2* b, GAIN_ELEM* el)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)guf((CList2ElBs*)b, (CList2ElBs*)el);
        return c;
    }

    public static GAIN_ELEM* GetHeadElement(NativeRecordA2* b)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gui((CList2ElBs*)b);
        return c;
    }

    public static GAIN_ELEM* GetTailElement(NativeRecordA2* b)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gug((CList2ElBs*)b);
        return c;
    }

    public static GAIN_ELEM* PopHeadElement(NativeRecordA2* b)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)guh((CList2ElBs*)b);
        return c;
    }

    public static GAIN_ELEM* ReplaceElement(NativeRecordA2* b, GAIN_ELEM* el)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)guj((CList2ElBs*)b, (CList2ElBs*)el);
        return c;
    }

    /// <summary>
    /// Uses the list base 4 bytes into the record, as ClearGainListBase does, and returns gut's
    /// result; GetGainListTail does the same with gtm.
    /// </summary>
    public static GAIN_ELEM* GetGainListHead(NativeRecordB2* b)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gut((CList2Base*)((byte*)b + 4));
        return c;
    }

    public static GAIN_ELEM* GetGainListTail(NativeRecordB2* b)
    {
        GAIN_ELEM* c = (GAIN_ELEM*)gtm((CList2Base*)((byte*)b + 4));
        return c;
    }
}
