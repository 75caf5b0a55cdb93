internal partial class Module1
{
    /// <summary>
    /// Every list wrapper in this file adds 4 bytes to the record pointer and treats that address
    /// as an embedded CList2Base. This one returns the element gtn yields, cast back to GAIN_ELEM.
    /// A change to the record layout must keep the list base at that offset, because all the list
    /// wrappers depend on it.
    /// </summary>
    internal static unsafe GAIN_ELEM* GainListFirst(NativeRecordB2* list)
    {
        // The cast reinterprets the address only and copies nothing, so the returned GAIN_ELEM
        // pointer refers to the same memory that gtn returned.
        GAIN_ELEM* result = (GAIN_ELEM*)gtn((CList2Base*)((nint)list + 4));
        return result;
    }

    /// <summary>
    /// The index is passed to guu unchanged. No range check is made here, so any bound rule belongs
    /// to guu.
    /// </summary>
    internal static unsafe GAIN_ELEM* GainListAt(NativeRecordB2* list, uint index)
    {
        GAIN_ELEM* result = (GAIN_ELEM*)guu((CList2Base*)((nint)list + 4), index);
        return result;
    }

    /// <summary>
    /// Same shape as GainListAt, but the index goes to guv instead. The two differ only in the
    /// routine they call.
    /// </summary>
    internal static unsafe GAIN_ELEM* GainListFind(NativeRecordB2* list, uint index)
    {
        GAIN_ELEM* result = (GAIN_ELEM*)guv((CList2Base*)((nint)list + 4), index);
        return result;
    }

    /// <summary>
    /// Both element pointers are reinterpreted as CList2ElBs with no offset, so a GAIN_ELEM must
    /// begin with that base layout. The arguments are the list, then the position, then the element
    /// being placed.
    /// </summary>
    internal static unsafe GAIN_ELEM* GainListInsertBefore(NativeRecordB2* list, GAIN_ELEM* where, GAIN_ELEM* what)
    {
        GAIN_ELEM* result = (GAIN_ELEM*)guw((CList2Base*)((nint)list + 4), (CList2ElBs*)where, (CList2ElBs*)what);
        return result;
    }

    /// <summary>
    /// Mirror of GainListInsertBefore that routes through gux. It returns whatever gux returns,
    /// cast to GAIN_ELEM.
    /// </summary>
    internal static unsafe GAIN_ELEM* GainListInsertAfter(NativeRecordB2* list, GAIN_ELEM* where, GAIN_ELEM* what)
    {
        GAIN_ELEM* result = (GAIN_ELEM*)gux((CList2Base*)((nint)list + 4), (CList2ElBs*)where, (CList2ElBs*)what);
        return result;
    }

    /// <summary>
    /// Calls guw, the routine GainListInsertBefore uses, with a null position and ignores its
    /// result. It returns the list pointer it was given, so calls can be chained.
    /// </summary>
    internal static unsafe NativeRecordB2* GainListPushFront(NativeRecordB2* list, GAIN_ELEM* element)
    {
        guw((CList2Base*)((nint)list + 4), (CList2ElBs*)0, (CList2ElBs*)element);
        NativeRecordB2* result = list;
        return result;
    }

    /// <summary>
    /// Remove, Erase and Detach all take the element to act on and differ only in the callee: guy,
    /// guz or gvb. Each returns that callee's result as a GAIN_ELEM pointer.
    /// </summary>
    internal static unsafe GAIN_ELEM* GainListRemove(NativeRecordB2* list, GAIN_ELEM* what)
    {
        GAIN_ELEM* result = (GAIN_ELEM*)guy((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    internal static unsafe GAIN_ELEM* GainListErase(NativeRecordB2* list, GAIN_ELEM* what)
    {
        GAIN_ELEM* result = (GAIN_ELEM*)guz((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    internal static unsafe GAIN_ELEM* GainListDetach(NativeRecordB2* list, GAIN_ELEM* what)
    {
        GAIN_ELEM* result = (GAIN_ELEM*)gvb((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    /// <summary>
    /// Clear and Reset return nothing. Clear forwards to gva and Reset to gvc, each at the same +4
    /// offset.
    /// </summary>
    internal static unsafe void GainListClear(NativeRecordB2* list)
    {
        gva((CList2Base*)((nint)list + 4));
    }

    internal static unsafe void GainListReset(NativeRecordB2* list)
    {
        gvc((CList2Base*)((nint)list + 4));
    }

    /// <summary>
    /// Node wrappers cast the NativeRecordC2 pointer straight to CList2ElBs with no offset, unlike
    /// the list wrappers, so the node's base layout starts at its first byte. Head forwards to gub.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainNodeHead(NativeRecordC2* node)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gub((CList2ElBs*)node);
        return result;
    }

    /// <summary>
    /// Tail forwards to guc under the same no-offset cast.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainNodeTail(NativeRecordC2* node)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)guc((CList2ElBs*)node);
        return result;
    }

    /// <summary>
    /// Calls gti with the node alone. The overload below adds an index argument.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainNodeBegin(NativeRecordC2* node)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gti((CList2ElBs*)node);
        return result;
    }

    /// <summary>
    /// Calls gtj with the node alone. The overload below adds an index argument.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainNodeEnd(NativeRecordC2* node)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gtj((CList2ElBs*)node);
        return result;
    }

    /// <summary>
    /// Passes the index straight to gti. The wrapper itself does no bounds check.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainNodeBegin(NativeRecordC2* node, uint index)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gti((CList2ElBs*)node, index);
        return result;
    }

    /// <summary>
    /// Passes the index straight to gtj. The wrapper itself does no bounds check.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainNodeEnd(NativeRecordC2* node, uint index)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gtj((CList2ElBs*)node, index);
        return result;
    }

    /// <summary>
    /// Insert, Unlink and Link route to gud, gue and guf respectively, with the node first and the
    /// element second.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainNodeInsert(NativeRecordC2* node, PIX_GAIN_ELEM* element)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gud((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainNodeUnlink(NativeRecordC2* node, PIX_GAIN_ELEM* element)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gue((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainNodeLink(NativeRecordC2* node, PIX_GAIN_ELEM* element)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)guf((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    /// <summary>
    /// Next uses gui, Previous uses gug and Last uses guh. Each reads from the node alone, and each
    /// cast back to PIX_GAIN_ELEM is a plain pointer reinterpretation.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainNodeNext(NativeRecordC2* node)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gui((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainNodePrevious(NativeRecordC2* node)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gug((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainNodeLast(NativeRecordC2* node)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)guh((CList2ElBs*)node);
        return result;
    }

    /// <summary>
    /// Returns guj's result as an element pointer rather than a bool, so callers get a pointer
    /// back.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainNodeContains(NativeRecordC2* node, PIX_GAIN_ELEM* element)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)guj((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    /// <summary>
    /// Pix gain lists use the same +4 embedded-base rule over NativeRecordD2. Front maps to gut,
    /// Back to gtm and First to gtn.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainListFront(NativeRecordD2* list)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gut((CList2Base*)((nint)list + 4));
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainListBack(NativeRecordD2* list)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gtm((CList2Base*)((nint)list + 4));
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainListFirst(NativeRecordD2* list)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gtn((CList2Base*)((nint)list + 4));
        return result;
    }

    /// <summary>
    /// At forwards to guu and Find forwards to guv. Both pass the index through untouched.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainListAt(NativeRecordD2* list, uint index)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)guu((CList2Base*)((nint)list + 4), index);
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainListFind(NativeRecordD2* list, uint index)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)guv((CList2Base*)((nint)list + 4), index);
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainListInsertBefore(NativeRecordD2* list, PIX_GAIN_ELEM* where, PIX_GAIN_ELEM* what)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)guw((CList2Base*)((nint)list + 4), (CList2ElBs*)where, (CList2ElBs*)what);
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainListInsertAfter(NativeRecordD2* list, PIX_GAIN_ELEM* where, PIX_GAIN_ELEM* what)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gux((CList2Base*)((nint)list + 4), (CList2ElBs*)where, (CList2ElBs*)what);
        return result;
    }

    /// <summary>
    /// Passes a null position to guw and returns the list for chaining, exactly like
    /// GainListPushFront.
    /// </summary>
    internal static unsafe NativeRecordD2* PixGainListPushFront(NativeRecordD2* list, PIX_GAIN_ELEM* element)
    {
        guw((CList2Base*)((nint)list + 4), (CList2ElBs*)0, (CList2ElBs*)element);
        NativeRecordD2* result = list;
        return result;
    }

    /// <summary>
    /// Remove, Erase and Detach here mirror the Gain list trio, calling guy, guz and gvb in that
    /// order.
    /// </summary>
    internal static unsafe PIX_GAIN_ELEM* PixGainListRemove(NativeRecordD2* list, PIX_GAIN_ELEM* what)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)guy((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainListErase(NativeRecordD2* list, PIX_GAIN_ELEM* what)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)guz((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    internal static unsafe PIX_GAIN_ELEM* PixGainListDetach(NativeRecordD2* list, PIX_GAIN_ELEM* what)
    {
        PIX_GAIN_ELEM* result = (PIX_GAIN_ELEM*)gvb((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    /// <summary>
    /// Clear calls gva and Reset calls gvc on the embedded base.
    /// </summary>
    internal static unsafe void PixGainListClear(NativeRecordD2* list)
    {
        gva((CList2Base*)((nint)list + 4));
    }

    internal static unsafe void PixGainListReset(NativeRecordD2* list)
    {
        gvc((CList2Base*)((nint)list + 4));
    }

    /// <summary>
    /// PH_ATTRIB_VAL node wrappers repeat the Pix node set over NativeRecordE2, casting with no
    /// offset. Head maps to gub.
    /// </summary>
    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeHead(NativeRecordE2* node)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gub((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeTail(NativeRecordE2* node)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)guc((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeBegin(NativeRecordE2* node)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gti((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeEnd(NativeRecordE2* node)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gtj((CList2ElBs*)node);
        return result;
    }

    /// <summary>
    /// This index overload of Begin forwards to gti, and the matching End overload forwards to gtj.
    /// </summary>
    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeBegin(NativeRecordE2* node, uint index)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gti((CList2ElBs*)node, index);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeEnd(NativeRecordE2* node, uint index)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gtj((CList2ElBs*)node, index);
        return result;
    }

    /// <summary>
    /// Insert, Unlink and Link call gud, gue and guf with the node first and the element second.
    /// </summary>
    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeInsert(NativeRecordE2* node, PH_ATTRIB_VAL* element)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gud((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeUnlink(NativeRecordE2* node, PH_ATTRIB_VAL* element)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gue((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeLink(NativeRecordE2* node, PH_ATTRIB_VAL* element)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)guf((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeNext(NativeRecordE2* node)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gui((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodePrevious(NativeRecordE2* node)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gug((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeLast(NativeRecordE2* node)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)guh((CList2ElBs*)node);
        return result;
    }

    /// <summary>
    /// Like the other Contains wrappers, this returns the pointer guj gives back, not a truth
    /// value.
    /// </summary>
    internal static unsafe PH_ATTRIB_VAL* PhAttribValNodeContains(NativeRecordE2* node, PH_ATTRIB_VAL* element)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)guj((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    /// <summary>
    /// PH_ATTRIB node wrappers over NativeRecordF2 follow the same no-offset casting and the same
    /// callee mapping as the other node sets.
    /// </summary>
    internal static unsafe PH_ATTRIB* PhAttributeNodeHead(NativeRecordF2* node)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gub((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeTail(NativeRecordF2* node)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)guc((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeBegin(NativeRecordF2* node)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gti((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeEnd(NativeRecordF2* node)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gtj((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeBegin(NativeRecordF2* node, uint index)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gti((CList2ElBs*)node, index);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeEnd(NativeRecordF2* node, uint index)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gtj((CList2ElBs*)node, index);
        return result;
    }

    /// <summary>
    /// Insert goes through gud and returns its result cast to PH_ATTRIB.
    /// </summary>
    internal static unsafe PH_ATTRIB* PhAttributeNodeInsert(NativeRecordF2* node, PH_ATTRIB* element)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gud((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeUnlink(NativeRecordF2* node, PH_ATTRIB* element)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gue((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeLink(NativeRecordF2* node, PH_ATTRIB* element)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)guf((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeNext(NativeRecordF2* node)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gui((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodePrevious(NativeRecordF2* node)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gug((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeLast(NativeRecordF2* node)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)guh((CList2ElBs*)node);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttributeNodeContains(NativeRecordF2* node, PH_ATTRIB* element)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)guj((CList2ElBs*)node, (CList2ElBs*)element);
        return result;
    }

    /// <summary>
    /// The PH_ATTRIB_VAL list lives 4 bytes into an AttribBase. Front maps to gut.
    /// </summary>
    internal static unsafe PH_ATTRIB_VAL* PhAttribValListFront(AttribBase* list)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gut((CList2Base*)((nint)list + 4));
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValListInsertBefore(AttribBase* list, PH_ATTRIB_VAL* where, PH_ATTRIB_VAL* what)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)guw((CList2Base*)((nint)list + 4), (CList2ElBs*)where, (CList2ElBs*)what);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValListInsertAfter(AttribBase* list, PH_ATTRIB_VAL* where, PH_ATTRIB_VAL* what)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gux((CList2Base*)((nint)list + 4), (CList2ElBs*)where, (CList2ElBs*)what);
        return result;
    }

    /// <summary>
    /// Inserts through guw with a null position and returns the AttribBase pointer itself.
    /// </summary>
    internal static unsafe AttribBase* PhAttribValListPushFront(AttribBase* list, PH_ATTRIB_VAL* element)
    {
        guw((CList2Base*)((nint)list + 4), (CList2ElBs*)0, (CList2ElBs*)element);
        AttribBase* result = list;
        return result;
    }

    /// <summary>
    /// Remove, Erase and Detach map to guy, guz and gvb.
    /// </summary>
    internal static unsafe PH_ATTRIB_VAL* PhAttribValListRemove(AttribBase* list, PH_ATTRIB_VAL* what)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)guy((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValListErase(AttribBase* list, PH_ATTRIB_VAL* what)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)guz((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    internal static unsafe PH_ATTRIB_VAL* PhAttribValListDetach(AttribBase* list, PH_ATTRIB_VAL* what)
    {
        PH_ATTRIB_VAL* result = (PH_ATTRIB_VAL*)gvb((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    /// <summary>
    /// Clear forwards to gva and Reset to gvc at the +4 offset.
    /// </summary>
    internal static unsafe void PhAttribValListClear(AttribBase* list)
    {
        gva((CList2Base*)((nint)list + 4));
    }

    internal static unsafe void PhAttribValListReset(AttribBase* list)
    {
        gvc((CList2Base*)((nint)list + 4));
    }

    /// <summary>
    /// The PH_ATTRIB list sits 4 bytes into NativeRecordG2. Front, Back and First map to gut, gtm
    /// and gtn.
    /// </summary>
    internal static unsafe PH_ATTRIB* PhAttribListFront(NativeRecordG2* list)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gut((CList2Base*)((nint)list + 4));
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttribListBack(NativeRecordG2* list)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gtm((CList2Base*)((nint)list + 4));
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttribListFirst(NativeRecordG2* list)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gtn((CList2Base*)((nint)list + 4));
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttribListAt(NativeRecordG2* list, uint index)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)guu((CList2Base*)((nint)list + 4), index);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttribListFind(NativeRecordG2* list, uint index)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)guv((CList2Base*)((nint)list + 4), index);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttribListInsertBefore(NativeRecordG2* list, PH_ATTRIB* where, PH_ATTRIB* what)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)guw((CList2Base*)((nint)list + 4), (CList2ElBs*)where, (CList2ElBs*)what);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttribListInsertAfter(NativeRecordG2* list, PH_ATTRIB* where, PH_ATTRIB* what)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gux((CList2Base*)((nint)list + 4), (CList2ElBs*)where, (CList2ElBs*)what);
        return result;
    }

    /// <summary>
    /// Inserts through guw with a null position and returns the list for chaining.
    /// </summary>
    internal static unsafe NativeRecordG2* PhAttribListPushFront(NativeRecordG2* list, PH_ATTRIB* element)
    {
        guw((CList2Base*)((nint)list + 4), (CList2ElBs*)0, (CList2ElBs*)element);
        NativeRecordG2* result = list;
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttribListRemove(NativeRecordG2* list, PH_ATTRIB* what)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)guy((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttribListErase(NativeRecordG2* list, PH_ATTRIB* what)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)guz((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    internal static unsafe PH_ATTRIB* PhAttribListDetach(NativeRecordG2* list, PH_ATTRIB* what)
    {
        PH_ATTRIB* result = (PH_ATTRIB*)gvb((CList2Base*)((nint)list + 4), (CList2ElBs*)what);
        return result;
    }

    internal static unsafe void PhAttribListClear(NativeRecordG2* list)
    {
        gva((CList2Base*)((nint)list + 4));
    }

    internal static unsafe void PhAttribListReset(NativeRecordG2* list)
    {
        gvc((CList2Base*)((nint)list + 4));
    }

    /// <summary>
    /// The vector keeps its allocator at +8, its first element pointer at +12, the one-past-last
    /// pointer at +16 and the end of storage at +20, all as 32-bit ints. Elements are 320-byte
    /// _WIN32_FIND_DATAA records. This builds the caller's iterator at the first element and
    /// returns that same target.
    /// </summary>
    internal static unsafe std.CheckedIterator* VectorBeginIterator(std.RangeIterator* vector, std.CheckedIterator* target)
    {
        VectorIteratorConstruct(target, (_WIN32_FIND_DATAA*)*(int*)((nint)vector + 12), (std._Container_base_aux*)vector);
        std.CheckedIterator* result = target;
        return result;
    }

    /// <summary>
    /// Builds the iterator at the one-past-last pointer, so it marks the end position and must not
    /// be dereferenced.
    /// </summary>
    internal static unsafe std.CheckedIterator* VectorEndIterator(std.RangeIterator* vector, std.CheckedIterator* target)
    {
        VectorIteratorConstruct(target, (_WIN32_FIND_DATAA*)*(int*)((nint)vector + 16), (std._Container_base_aux*)vector);
        std.CheckedIterator* result = target;
        return result;
    }

    internal static unsafe uint VectorSize(std.RangeIterator* vector)
    {
        // Byte distance divided by the 320-byte element size. For example, first 0x1000 and last
        // 0x1280 differ by 640 bytes, giving 2 elements.
        uint result = (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 320);
        return result;
    }

    internal static unsafe _WIN32_FIND_DATAA* FindDataIteratorDeref(std.FindDataIterator* iter)
    {
        _WIN32_FIND_DATAA* result = FindDataIteratorGet(iter);
        return result;
    }

    /// <summary>
    /// Before stepping, checks that the iterator is valid and that it sits strictly below the
    /// container's last pointer, at +16 of what fjx returns. Only then does it add one 320-byte
    /// stride.
    /// </summary>
    internal static unsafe std.FindDataIterator* FindDataIteratorIncrement(std.FindDataIterator* iter)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iter))
        {
            _invalid_parameter_noinfo();
        }

        // An iterator already at the end position fails this test, because the comparison is
        // unsigned and uses >=.
        if ((uint)(*(int*)((nint)iter + 4)) >= (uint)(*(int*)((nint)fjx((std._Iterator_base_aux*)iter) + 16)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((nint)iter + 4) = *(int*)((nint)iter + 4) + 320;
        std.FindDataIterator* result = iter;
        return result;
    }

    /// <summary>
    /// Negates FindDataIteratorEqual, so it inherits all of that method's validity checks on both
    /// iterators.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FindDataIteratorNotEqual(std.FindDataIterator* iter, std.FindDataIterator* _Right)
    {
        int flag;
        if (!FindDataIteratorEqual(iter, _Right))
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
    /// The key is the first int of the node's stored value, since MapValueAddress only reinterprets
    /// the value pointer.
    /// </summary>
    internal static unsafe int* MapNodeValue(std.TreeTraits._Node* _Pnode)
    {
        int* key = MapValueAddress(GetNodeValueSlot(_Pnode));
        return key;
    }

    /// <summary>
    /// Builds the caller's iterator at the lower bound for the key and returns that iterator. No
    /// node is created here.
    /// </summary>
    internal static unsafe std.MapCore.iterator* MapEmplaceAt(std.MapCore* map, std.MapCore.iterator* target, int* _Keyval)
    {
        InitListIterator(target, MapLowerBound(map, _Keyval), map);
        std.MapCore.iterator* result = target;
        return result;
    }

    /// <summary>
    /// Returns its own argument unchanged.
    /// </summary>
    internal static unsafe std.NativeStream* NodeAllocatorSelf(std.NativeStream* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Keys compare as signed 32-bit ints, and the comparer object is never read. For example, -1
    /// against 3 yields true and 3 against 3 yields false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool KeyLess(std.KeyComparer* comparer, int* _Left, int* _Right)
    {
        int flag;
        if (*(int*)_Left < *(int*)_Right)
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
    /// Reports capacity rather than size. It returns 0 while the first pointer is null; otherwise
    /// it returns (end of storage − first) / 320, so 0x1000 up to 0x1F00 gives 3840 / 320 = 12.
    /// </summary>
    internal static unsafe uint VectorLength(std.RangeIterator* vector)
    {
        int capacity;
        if (*(int*)((nint)vector + 12) == 0)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12)) / 320;
        }

        uint result = (uint)capacity;
        return result;
    }

    /// <summary>
    /// All three pointers are zeroed first, so on every path the vector starts out empty. A zero
    /// request then returns false without allocating anything.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VectorAllocate(std.RangeIterator* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            // A request above VectorCapacity, which is 13421772 elements, goes to fvw instead of
            // allocating.
            if (VectorCapacity(vector) < _Capacity)
            {
                // At this point no storage was obtained, and the three pointers are still zero.
                fvw();
            }
            else
            {
                *(int*)((nint)vector + 12) = (int)VectorAllocatorAllocate((std.NativeRecordH*)((nint)vector + 8), _Capacity);
                *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
                *(int*)((nint)vector + 20) = *(int*)((nint)vector + 12) + (int)_Capacity * 320;
            }

            // Any nonzero request reaches this line. In the allocating branch, last equals first,
            // because no elements were constructed, and the end of storage is first + count × 320;
            // a request for 4 puts it 1280 bytes past first.
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Destroys the live range [first, last), then frees the block sized by the end of storage.
    /// Finally it zeroes all three pointers, so a second call finds first null and only clears them
    /// again.
    /// </summary>
    internal static unsafe void VectorFree(std.RangeIterator* vector)
    {
        if (*(int*)((nint)vector + 12) != 0)
        {
            VectorDestroyRange(vector, (_WIN32_FIND_DATAA*)*(int*)((nint)vector + 12), (_WIN32_FIND_DATAA*)*(int*)((nint)vector + 16));
            // The element count passed here is derived from capacity, not size.
            // VectorAllocatorDeallocate ignores it anyway and frees the block with delete.
            VectorAllocatorDeallocate((std.NativeRecordH*)((nint)vector + 8), (_WIN32_FIND_DATAA*)*(int*)((nint)vector + 12), (uint)((*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12)) / 320));
        }

        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }

    /// <summary>
    /// Hands the fill to fwm with the vector's allocator, then returns the address just past the
    /// filled run. For example, a count of 3 returns _Ptr plus 960 bytes.
    /// </summary>
    internal static unsafe _WIN32_FIND_DATAA* VectorUninitFill(std.RangeIterator* vector, _WIN32_FIND_DATAA* _Ptr, uint _Count, _WIN32_FIND_DATAA* _Val)
    {
        fwm(_Ptr, _Count, _Val, (std.NativeRecordH*)((nint)vector + 8));
        _WIN32_FIND_DATAA* result = (_WIN32_FIND_DATAA*)((nint)_Ptr + (int)(_Count * 320u));
        return result;
    }

    /// <summary>
    /// Returns its own argument unchanged.
    /// </summary>
    internal static unsafe std.NativeRecordH* VectorAllocatorSelf(std.NativeRecordH* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the left operand, and the other allocator is not read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeRecordH* VectorAllocatorAssign(std.NativeRecordH* allocator, std.NativeRecordH* other)
    {
        return allocator;
    }

    /// <summary>
    /// Delegates to FindDataIteratorBind, which does the range check, and returns the same iterator
    /// for chaining.
    /// </summary>
    internal static unsafe std.CheckedIterator* VectorIteratorConstruct(std.CheckedIterator* iter, _WIN32_FIND_DATAA* _Ptr, std._Container_base_aux* _Pvector)
    {
        FindDataIteratorBind((std.FindDataIterator*)iter, _Ptr, _Pvector);
        return iter;
    }

    /// <summary>
    /// Refuses an invalid iterator or one at or past the container's last pointer. Otherwise it
    /// returns the raw element pointer stored at +4 of the iterator.
    /// </summary>
    internal static unsafe _WIN32_FIND_DATAA* FindDataIteratorGet(std.FindDataIterator* iter)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iter))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)(*(int*)((nint)iter + 4)) >= (uint)(*(int*)((nint)fjx((std._Iterator_base_aux*)iter) + 16)))
        {
            _invalid_parameter_noinfo();
        }

        _WIN32_FIND_DATAA* result = (_WIN32_FIND_DATAA*)*(int*)((nint)iter + 4);
        return result;
    }

    /// <summary>
    /// Both iterators must pass the IteratorIsValid and IteratorsEqual checks before their element
    /// pointers, stored at +4, are compared for identity.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FindDataIteratorEqual(std.FindDataIterator* iter, std.FindDataIterator* _Right)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iter) || !IteratorsEqual((std._Iterator_base_aux*)iter, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        int flag;
        if (*(int*)((nint)iter + 4) == *(int*)((nint)_Right + 4))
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
    /// Forwards to the const-iterator dereference, so the mutable and const forms share one set of
    /// checks.
    /// </summary>
    internal static unsafe std.MapValue* MapIteratorToValue(std.MapCore.iterator* iter)
    {
        std.MapValue* result = MapConstIteratorDeref((std.MapCore.const_iterator*)iter);
        return result;
    }

    /// <summary>
    /// Descends from the root. When a node's key is below the search key it goes to the right link;
    /// otherwise it records that node as the bound and goes to the left link. It stops at a node
    /// whose nil flag is set.
    /// </summary>
    internal static unsafe std.TreeTraits._Node* MapLowerBound(std.MapCore* map, int* _Keyval)
    {
        std.TreeTraits._Node* node = (std.TreeTraits._Node*)*(int*)GetListRootLink(map);
        // The value at +24 of the map is the fallback result when no key is at or above the search
        // key. The dereference check also treats it as the end position.
        std.TreeTraits._Node* bound = (std.TreeTraits._Node*)*(int*)((nint)map + 24);
        while (*GetNodeIsNilFlag(node) == 0)
        {
            if (KeyLess((std.KeyComparer*)((nint)map + 8), MapNodeValue(node), _Keyval))
            {
                node = (std.TreeTraits._Node*)*(int*)GetNodeRightLink(node);
                continue;
            }
            // For example, with keys 10, 20 and 30 rooted at 20, a search for 15 records 20, moves
            // to 10, finds 10 < 15, steps right into nil, and returns 20.
            bound = node;
            node = (std.TreeTraits._Node*)*(int*)GetNodeLeftLink(node);
        }

        std.TreeTraits._Node* result = bound;
        return result;
    }

    /// <summary>
    /// Pure pointer reinterpretation, with the key at offset 0 of the value.
    /// </summary>
    internal static unsafe int* MapValueAddress(std.MapValue* _Val)
    {
        int* result = (int*)_Val;
        return result;
    }

    /// <summary>
    /// Calls gsw on the iterator, then zeroes the node pointer at +4.
    /// </summary>
    internal static unsafe std.MapCore.const_iterator* MapConstIteratorReset(std.MapCore.const_iterator* iter)
    {
        gsw((std.MapNodeHolder*)iter);
        *(int*)((nint)iter + 4) = 0;
        return iter;
    }

    /// <summary>
    /// Rejects an invalid iterator, and rejects one whose node equals the map's +24 value, before
    /// returning that node's value slot.
    /// </summary>
    internal static unsafe std.MapValue* MapConstIteratorDeref(std.MapCore.const_iterator* iter)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iter))
        {
            _invalid_parameter_noinfo();
        }

        if (*(int*)((nint)iter + 4) == *(int*)((nint)fjx((std._Iterator_base_aux*)iter) + 24))
        {
            _invalid_parameter_noinfo();
        }

        std.MapValue* result = GetNodeValueSlot((std.TreeTraits._Node*)*(int*)((nint)iter + 4));
        return result;
    }

    /// <summary>
    /// Advances in place through MapConstIteratorAdvance and returns the same iterator.
    /// </summary>
    internal static unsafe std.MapCore.const_iterator* MapConstIteratorIncrement(std.MapCore.const_iterator* iter)
    {
        MapConstIteratorAdvance(iter);
        std.MapCore.const_iterator* result = iter;
        return result;
    }

    /// <summary>
    /// Returns the left operand, and the other allocator is not read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeRecordI* VectorAllocatorRefAssign(std.NativeRecordI* allocator, std.NativeRecordI* other)
    {
        return allocator;
    }

    /// <summary>
    /// Capacity here means the allocator's fixed maximum, not the current storage size.
    /// </summary>
    internal static unsafe uint VectorCapacity(std.RangeIterator* vector)
    {
        uint result = VectorAllocatorMaxSize((std.NativeRecordH*)((nint)vector + 8));
        return result;
    }

    /// <summary>
    /// Passes the range and the allocator at +8 to DestroyRange. It releases no memory itself.
    /// </summary>
    internal static unsafe void VectorDestroyRange(std.RangeIterator* vector, _WIN32_FIND_DATAA* _First, _WIN32_FIND_DATAA* _Last)
    {
        DestroyRange(_First, _Last, (std.NativeRecordH*)((nint)vector + 8));
    }

    /// <summary>
    /// The count argument is unused, and the whole block is released with delete.
    /// </summary>
    internal static unsafe void VectorAllocatorDeallocate(std.NativeRecordH* allocator, _WIN32_FIND_DATAA* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Calls fws with the requested count and 0, and returns the pointer it yields.
    /// </summary>
    internal static unsafe _WIN32_FIND_DATAA* VectorAllocatorAllocate(std.NativeRecordH* allocator, uint _Count)
    {
        _WIN32_FIND_DATAA* result = fws(_Count, 0u);
        return result;
    }

    /// <summary>
    /// Calls gua on the iterator first. It then requires a non-null container and first ≤ _Ptr ≤
    /// last, so the end position is accepted. Finally it records the container and stores the
    /// pointer at +4.
    /// </summary>
    internal static unsafe std.FindDataIterator* FindDataIteratorBind(std.FindDataIterator* iter, _WIN32_FIND_DATAA* _Ptr, std._Container_base_aux* _Pvector)
    {
        gua((std.IteratorBase*)iter);
        // Both bounds are compared as unsigned addresses: first at +12 and last at +16 of the
        // container.
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16))))
        {
            _invalid_parameter_noinfo();
        }

        SetIteratorContainer((std._Iterator_base_aux*)iter, _Pvector);
        *(int*)((nint)iter + 4) = (int)_Ptr;
        return iter;
    }

    /// <summary>
    /// Gives the signed element distance from _Right to this iterator. For example, 0x1500 minus
    /// 0x1000 is 1280 bytes, or 4 elements; reversing the two arguments gives −4.
    /// </summary>
    internal static unsafe int FindDataIteratorDistance(std.FindDataIterator* iter, std.FindDataIterator* _Right)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iter) || !IteratorsEqual((std._Iterator_base_aux*)iter, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        int result = (*(int*)((nint)iter + 4) - *(int*)((nint)_Right + 4)) / 320;
        return result;
    }

    /// <summary>
    /// Returns NodeAllocatorMaxCount for the allocator at +20, which is the constant 178956970
    /// whatever the map holds.
    /// </summary>
    internal static unsafe uint MapSize(std.MapCore* map)
    {
        uint result = NodeAllocatorMaxCount((std.NativeStream*)((nint)map + 20));
        return result;
    }

    /// <summary>
    /// Moves the iterator's node pointer at +4 one step through the tree. Each branch reads the nil
    /// flag of the node it inspects, and the iterator must pass IteratorIsValid first.
    /// </summary>
    internal static unsafe void MapConstIteratorAdvance(std.MapCore.const_iterator* iter)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iter))
        {
            _invalid_parameter_noinfo();
        }

        // If the current node has its nil flag set, the iterator moves to that node's right link.
        // If that node is nil as well, the step is reported as invalid.
        if (*GetNodeIsNilFlag((std.TreeTraits._Node*)*(int*)((nint)iter + 4)) != 0)
        {
            *(int*)((nint)iter + 4) = *(int*)GetNodeRightLink((std.TreeTraits._Node*)*(int*)((nint)iter + 4));
            if (*GetNodeIsNilFlag((std.TreeTraits._Node*)*(int*)((nint)iter + 4)) != 0)
            {
                _invalid_parameter_noinfo();
            }
        }
        else if (*GetNodeIsNilFlag((std.TreeTraits._Node*)*(int*)GetNodeLeftLink((std.TreeTraits._Node*)*(int*)((nint)iter + 4))) == 0)
        {
            *(int*)((nint)iter + 4) = (int)FindLeftmostNode((std.TreeTraits._Node*)*(int*)GetNodeLeftLink((std.TreeTraits._Node*)*(int*)((nint)iter + 4)));
        }
        else
        {
            // Otherwise, when the left link is nil, the loop climbs while a non-nil parent holds
            // the current node in its left link. The final step then moves to that parent.
            std.TreeTraits._Node* parent;
            while (true)
            {
                parent = (std.TreeTraits._Node*)*(int*)GetNodeParentLink((std.TreeTraits._Node*)*(int*)((nint)iter + 4));
                // The loop ends either at a nil parent or when the current node is not the
                // parent's left link. In both cases parent keeps the last node read.
                if (*GetNodeIsNilFlag(parent) != 0 || *(int*)((nint)iter + 4) != *(int*)GetNodeLeftLink(parent))
                {
                    break;
                }

                *(int*)((nint)iter + 4) = (int)parent;
            }

            // Just after leaving the loop, the current node is still the one being climbed from.
            // Only a nil current node is refused; any other node moves to the parent.
            if (*GetNodeIsNilFlag((std.TreeTraits._Node*)*(int*)((nint)iter + 4)) != 0)
            {
                _invalid_parameter_noinfo();
            }
            else
            {
                *(int*)((nint)iter + 4) = (int)parent;
            }
        }
    }

    /// <summary>
    /// 13421772 is the largest count whose size at 320 bytes fits in 32 bits: 13421772 × 320 =
    /// 4294967040, which is at most 4294967295.
    /// </summary>
    internal static unsafe uint VectorAllocatorMaxSize(std.NativeRecordH* allocator)
    {
        uint maxCount = 13421772u;
        uint clamped;
        // The constant is positive, so this branch always returns it, and the fallback of 1 is
        // never reached.
        if (0u < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1u;
        }

        uint result = clamped;
        return result;
    }

    /// <summary>
    /// Moves the iterator by _Off elements through FindDataIteratorAdvance, so the same bounds
    /// check applies, and returns the iterator.
    /// </summary>
    internal static unsafe std.CheckedIterator* VectorIteratorOffset(std.CheckedIterator* iter, int _Off)
    {
        FindDataIteratorAdvance((std.FindDataIterator*)iter, _Off);
        std.CheckedIterator* result = iter;
        return result;
    }

    /// <summary>
    /// Steps the iterator through the const increment and returns it.
    /// </summary>
    internal static unsafe std.MapCore.iterator* MapIteratorAdvance(std.MapCore.iterator* iter)
    {
        MapConstIteratorIncrement((std.MapCore.const_iterator*)iter);
        std.MapCore.iterator* result = iter;
        return result;
    }

    internal static unsafe uint NodeAllocatorMaxCount(std.NativeStream* allocator)
    {
        // The same clamp pattern as VectorAllocatorMaxSize. Because the constant is positive,
        // 178956970 is returned every time.
        uint maxCount = 178956970u;
        uint clamped;
        if (0u < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1u;
        }

        uint result = clamped;
        return result;
    }

    /// <summary>
    /// Moves by _Off elements, with a negative _Off moving backward. The target must land within
    /// [first, last], and the end position is allowed.
    /// </summary>
    internal static unsafe std.FindDataIterator* FindDataIteratorAdvance(std.FindDataIterator* iter, int _Off)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iter))
        {
            _invalid_parameter_noinfo();
        }

        // The target address is computed as current + _Off × 320 and checked as unsigned against
        // last at +16 and first at +12. For example, _Off = −1 from the first element lands below
        // first and is rejected.
        if ((uint)(*(int*)((nint)iter + 4) + _Off * 320) > (uint)(*(int*)((nint)fjx((std._Iterator_base_aux*)iter) + 16)) || (uint)(*(int*)((nint)iter + 4) + _Off * 320) < (uint)(*(int*)((nint)fjx((std._Iterator_base_aux*)iter) + 12)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((nint)iter + 4) = *(int*)((nint)iter + 4) + _Off * 320;
        std.FindDataIterator* result = iter;
        return result;
    }
}
