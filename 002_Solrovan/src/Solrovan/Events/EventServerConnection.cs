/*
 * Holds a native event-client pointer passed in by internal code, and treats a non-null pointer as
 * connected. UnSubscribe acts only when that client reports itself as master. Disposal, whether
 * explicit or through the finalizer, calls Disconnect.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Solrovan.Events
{
    #region Events

    public sealed unsafe partial class EventServerConnection:IEventServerConnection, IDisposable
    {
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { Disconnect(); }

        ~EventServerConnection() { Dispose(false); }

        internal EventServerConnection(NM_EVENT_CLIENT* user) {  this.NativeEventClient = user; }
        public bool Connected { get { return NativeEventClient != null; } }

        public void UnSubscribe()
        {
            // With no native client this does nothing; otherwise only a master client unsubscribes
            // from its provider.
            if (NativeEventClient != null)
                if (NMEC_getIfMaster(NativeEventClient->client))
                    fh_event_unsubscribe(nmec_get_provider(NativeEventClient->client));
        }

        #region Variablen

        private NM_EVENT_CLIENT* NativeEventClient;

        #endregion

        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
    }

    #endregion
}
