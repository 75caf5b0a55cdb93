/*
 * Wraps a native event record pointer as an IEvent, reading its type caption from native memory
 * and cloning it as a native node; both Dispose paths call Finalizer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Solrovan.Events
{
    #region EventImpl

    unsafe partial class EventImpl : NcNodeVC, IEvent, IDisposable
    {
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { Finalizer(); }

        ~EventImpl() { Dispose(false); }

        /// <summary>
        /// Reads the string reference 60 bytes into the block returned by event_get_info and copies
        /// it into a new managed string on each access.
        /// </summary>
        public virtual string Type { get { return new string(e_getTypeCaption((AtlStringRef*)((byte*)event_get_info(NativeEvent) + 60))); } }

        #region Construction

        public virtual object Clone() { return new EventImpl(ncnode_clone(event_to_NC(NativeEvent))); }

        #endregion

        private NativeRecordA* NativeEvent;
        private bool Destroy;

        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
    }

    #endregion
}
