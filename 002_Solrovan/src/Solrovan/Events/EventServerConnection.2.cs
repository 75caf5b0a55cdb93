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

        public void Disconnect()
        {
            if (NativeEventClient != null)
                nmec_delete(NativeEventClient);
            NativeEventClient = null;
        }
    }
}
