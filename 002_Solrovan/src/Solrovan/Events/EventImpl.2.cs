using System;

namespace Solrovan.Events
{
    unsafe partial class EventImpl
    {
        /// <summary>
        /// A new native event that this wrapper owns and frees.
        /// </summary>
        public EventImpl() : this(event_create(), true) { }

        /// <summary>
        /// Wraps an event the engine hands over; the engine keeps it.
        /// </summary>
        internal EventImpl(EVENT* evt) : this(evt, false) { }

        /// <summary>
        /// Takes the event tree made by ncnode_clone; the copy is owned.
        /// </summary>
        internal EventImpl(NC_NODE* cloned) : this(nc_to_event(cloned), true) { }

        private EventImpl(EVENT* evt, bool destroy) : base(event_to_NC((NativeRecordA*)evt))
        {
            NativeEvent = (NativeRecordA*)evt;
            Destroy = destroy;
        }

        string IEvent.Type
        {
            get { return Type; }
            set { event_set_type(NativeEvent, value ?? ""); }
        }

        public string Receiver
        {
            get { return new string(event_get_receiver(NativeEvent)); }
            set { event_set_receiver(NativeEvent, value ?? ""); }
        }

        public string Sender
        {
            get { return new string(event_get_sender(NativeEvent)); }
            set { event_set_sender(NativeEvent, value ?? ""); }
        }

        private void Finalizer()
        {
            if (Destroy && NativeEvent != null)
                event_delete(NativeEvent);
            NativeEvent = null;
            RootNode = null;
        }
    }
}
