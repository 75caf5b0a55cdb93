using System;

namespace Solrovan.Events
{
    public sealed unsafe partial class EventServerConnection
    {
        public void Subscribe(String type, String receiver, String sender)
        {
            Subscribe(type, receiver, sender, null);
        }

        /// <summary>
        /// Null or empty parts match any value; host_name asks for the events of that host.
        /// </summary>
        public void Subscribe(String type, String receiver, String sender, String host_name)
        {
            if (NativeEventClient == null)
                throw new FentetorException("EventServerConnection: not connected");
            nmec_subscribe(NativeEventClient->client, type ?? "", receiver ?? "", sender ?? "", host_name ?? "");
        }

        /// <summary>
        /// The client is cleared before it is deleted, so that a second Disconnect, from the
        /// client's own thread or another, finds nothing to do.
        /// </summary>
        public void Disconnect()
        {
            NM_EVENT_CLIENT* client = NativeEventClient;
            NativeEventClient = null;
            if (client != null)
                nmec_delete(client);
        }
    }
}
