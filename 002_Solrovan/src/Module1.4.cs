/*
 * Native-callable thunks that let an unmanaged event and scheduling engine reach managed objects.
 * Each native struct holds, at a fixed byte offset, a slot containing an IntPtr made from a
 * GCHandle. The Alloc, Free, Set, Copy and Get helpers create, retarget, read and release those
 * handles. The callbacks cast the native pointer plus that offset to the slot and dispatch to the
 * managed target. Reference counting is forwarded to AddRefObject and ReleaseObject on a counter
 * embedded in the native object. A slot must be allocated before any get or set, and Free releases
 * the handle and zeroes the slot.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net.NetworkInformation;
using Solrovan.Events;
using Solrovan.Sys;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The endpoint slot lies 8 bytes into the client. A slot whose handle has no target yet makes
    /// this return false, so the event is refused; otherwise the endpoint decides. The U1 attribute
    /// hands the native caller a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AcceptEvent(NM_EVENT_CLIENT* client, EVENT* evt)
    {
        EventHandleHolder* endPoint = (EventHandleHolder*)((byte*)client + 8);

        if (GetEventEndPoint(endPoint) == null)
            return false;

        EventImpl wrapped = new EventImpl(evt);
        return PeekEventEndPoint(endPoint).OnAcceptEvent(wrapped);
    }

    /// <summary>
    /// Runs after AcceptEvent took the event; the reply, if any, goes back to the engine as a
    /// copy it owns and fires.
    /// </summary>
    internal static unsafe EVENT* OnEvent(NM_EVENT_CLIENT* client, EVENT* evt)
    {
        EventHandleHolder* endPoint = (EventHandleHolder*)((byte*)client + 8);
        if (GetEventEndPoint(endPoint) == null)
            return null;

        // The same null-target check as AcceptEvent yields a null reply. A non-null reply is cast
        // to EventImpl, so any other IEvent implementation throws InvalidCastException here.
        IEvent reply = PeekEventEndPoint(endPoint).OnEvent(new EventImpl(evt));
        return reply == null ? null : ((EventImpl)reply).CopyNative();
    }

    internal static unsafe void OnScheduledTick(ManagedScheduler.ManagedScheduled* scheduled, [MarshalAs(UnmanagedType.U1)] bool onTime)
    {
    }

    /// <summary>
    /// Reads the scheduled target from the slot at offset 64. ToFileTimeUtc gives 100-nanosecond
    /// ticks since 1601 UTC and treats a Local or Unspecified Time as local time. The value is
    /// written into the caller's buffer, and that same pointer is returned.
    /// </summary>
    internal static unsafe CTimeInt64* GetScheduledFileTime(ManagedScheduler.ManagedScheduled* scheduled, CTimeInt64* result)
    {
        DateTime time = PeekScheduledTarget((ScheduledHandle*)((byte*)scheduled + 64)).Time;
        InitTimeInt64(result, time.ToFileTimeUtc());
        return result;
    }

    /// <summary>
    /// The reference counter of a scheduled item sits 8 bytes in; for a scheduler it sits 4 bytes
    /// in.
    /// </summary>
    internal static unsafe int AddRefScheduled(ManagedScheduler.ManagedScheduled* scheduled)
    {
        return AddRefObject((REF_COUNTED_OBJ*)((byte*)scheduled + 8));
    }

    internal static unsafe int ReleaseScheduled(ManagedScheduler.ManagedScheduled* scheduled)
    {
        return ReleaseObject((REF_COUNTED_OBJ*)((byte*)scheduled + 8));
    }

    internal static unsafe void IncludeChronos(ManagedScheduler* scheduler, IChronos* chronos)
    {
        // Both the chronos slot at offset 64 and the scheduler slot at offset 60 must already hold
        // allocated handles, or FromIntPtr fails.
        ChronosHandle* chronosHandle = (ChronosHandle*)((byte*)scheduler + 64);

        // The target is stored first so that OnInclude receives the object the handle now keeps
        // alive; it is bound to the engine's chronos that includes the scheduler.
        SetChronosTarget(chronosHandle, new FentetorChronosImpl { NativeChronos = chronos });
        GetSchedulerTarget((SchedulerHandle*)((byte*)scheduler + 60)).OnInclude(GetChronosTarget(chronosHandle));
    }

    internal static unsafe void ExcludeScheduler(ManagedScheduler* scheduler)
    {
        GetSchedulerTarget((SchedulerHandle*)((byte*)scheduler + 60)).OnExclude();
    }

    internal static unsafe int AddRefScheduler(ManagedScheduler* scheduler)
    {
        return AddRefObject((REF_COUNTED_OBJ*)((byte*)scheduler + 4));
    }

    internal static unsafe int ReleaseScheduler(ManagedScheduler* scheduler)
    {
        return ReleaseObject((REF_COUNTED_OBJ*)((byte*)scheduler + 4));
    }

    /// <summary>
    /// Alloc(null) makes a Normal handle with no target, so the slot is valid before
    /// SetEventEndPoint runs. Until then GetEventEndPoint returns null, which AcceptEvent and
    /// OnEvent treat as having no endpoint.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe EventHandleHolder* AllocEventHandle(EventHandleHolder* holder)
    {
        *(IntPtr*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return holder;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeEventHandle(EventHandleHolder* holder)
    {
        // FromIntPtr throws on a zeroed slot, so freeing twice, or freeing before Alloc, fails
        // rather than passing silently.
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        handle.Free();
        *(IntPtr*)holder = IntPtr.Zero;
    }

    [DebuggerStepThrough]
    internal static unsafe EventHandleHolder* SetEventEndPoint(EventHandleHolder* holder, IEventEndPoint endPoint)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        handle.Target = endPoint;
        return holder;
    }

    /// <summary>
    /// Reads the handle target and casts it; this gives null while no endpoint has been set.
    /// </summary>
    internal static unsafe IEventEndPoint GetEventEndPoint(EventHandleHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        return (IEventEndPoint)handle.Target;
    }

    /// <summary>
    /// Behaves the same as GetEventEndPoint: a cast of the current handle target.
    /// </summary>
    internal static unsafe IEventEndPoint PeekEventEndPoint(EventHandleHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        return (IEventEndPoint)handle.Target;
    }

    [DebuggerStepThrough]
    internal static unsafe ScheduledHandle* AllocScheduledHandle(ScheduledHandle* holder)
    {
        *(IntPtr*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return holder;
    }

    /// <summary>
    /// Unlike AllocScheduledHandle, the target is bound at allocation, so no separate set step is
    /// needed.
    /// </summary>
    internal static unsafe ScheduledHandle* AllocScheduledHandleFor(ScheduledHandle* holder, ImScheduled target)
    {
        *(IntPtr*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(target));
        return holder;
    }

    /// <summary>
    /// Allocates a new, independent handle to the source's target. Each copy must be freed on its
    /// own, and freeing one leaves the other intact.
    /// </summary>
    internal static unsafe ScheduledHandle* CopyScheduledHandle(ScheduledHandle* holder, ScheduledHandle* source)
    {
        GCHandle sourceHandle = GCHandle.FromIntPtr(*(IntPtr*)source);
        *(IntPtr*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
        return holder;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeScheduledHandle(ScheduledHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        handle.Free();
        *(IntPtr*)holder = IntPtr.Zero;
    }

    /// <summary>
    /// Retargets the handle already in holder instead of allocating one, so holder must have been
    /// allocated. Its previous target is dropped and both handles now point to the same object.
    /// </summary>
    internal static unsafe ScheduledHandle* AssignScheduledHandle(ScheduledHandle* holder, ScheduledHandle* source)
    {
        ImScheduled target = GetScheduledTarget(source);
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        handle.Target = target;
        return holder;
    }

    internal static unsafe ImScheduled GetScheduledTarget(ScheduledHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        return (ImScheduled)handle.Target;
    }

    internal static unsafe ImScheduled PeekScheduledTarget(ScheduledHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        return (ImScheduled)handle.Target;
    }

    /// <summary>
    /// Binds the scheduler at allocation; ExcludeScheduler and IncludeChronos later read it through
    /// GetSchedulerTarget.
    /// </summary>
    internal static unsafe SchedulerHandle* AllocSchedulerHandle(SchedulerHandle* holder, ImScheduler target)
    {
        *(IntPtr*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(target));
        return holder;
    }

    internal static unsafe SchedulerHandle* CopySchedulerHandle(SchedulerHandle* holder, SchedulerHandle* source)
    {
        GCHandle sourceHandle = GCHandle.FromIntPtr(*(IntPtr*)source);
        *(IntPtr*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
        return holder;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeSchedulerHandle(SchedulerHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        handle.Free();
        *(IntPtr*)holder = IntPtr.Zero;
    }

    internal static unsafe ImScheduler GetSchedulerTarget(SchedulerHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        return (ImScheduler)handle.Target;
    }

    /// <summary>
    /// Starts empty, like the event slot; IncludeChronos fills it through SetChronosTarget.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ChronosHandle* AllocChronosHandle(ChronosHandle* holder)
    {
        *(IntPtr*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return holder;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeChronosHandle(ChronosHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        handle.Free();
        *(IntPtr*)holder = IntPtr.Zero;
    }

    [DebuggerStepThrough]
    internal static unsafe ChronosHandle* SetChronosTarget(ChronosHandle* holder, FentetorChronosImpl target)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        handle.Target = target;
        return holder;
    }

    /// <summary>
    /// Returns null if IncludeChronos has not yet set a target.
    /// </summary>
    internal static unsafe FentetorChronosImpl GetChronosTarget(ChronosHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
        return (FentetorChronosImpl)handle.Target;
    }
}
