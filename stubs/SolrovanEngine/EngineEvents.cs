// Stands in for the native broadcast engine's event layer: the native event trees (EVENT, NC_NODE)
// and the event server with its clients (NM_EVENT_CLIENT): subscriptions, one dispatch thread per
// client, the per-event log, and the other hosts behind "/host.module" addresses, which the host
// program plays.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Solrovan;
using Solrovan.Events;
using Solrovan.Sys;
using SolrovanEngine;

namespace SolrovanEngine
{
    /// <summary>
    /// The engine's event trees. Each node has a name, an optional value and ordered children; a
    /// value is a child leaf that carries a text. The root of an event also holds the event's type,
    /// receiver and sender. An NC_NODE* and an EVENT* are native blocks holding the node's number;
    /// the EVENT_INFO* block keeps the type caption's handle (the root's number) at offset 60.
    /// </summary>
    internal static unsafe class EventTrees
    {
        internal class Node
        {
            public int Id;
            public IntPtr Block;
            public string Name = "";
            public string Value;
            public string UserName = "";
            public Node Parent;
            public readonly List<Node> Children = new List<Node>();
            public IntPtr EventBlock;
            public IntPtr InfoBlock;
            public string Type = "";
            public string Receiver = "";
            public string Sender = "";
            public readonly NativeStrings Texts = new NativeStrings();
        }

        internal static readonly object Lock = new object();
        static readonly Dictionary<int, Node> Nodes = new Dictionary<int, Node>();
        static int LastId;

        static IntPtr NewBlock(int size, int id)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i += 4)
                *(int*)((byte*)p + i) = 0;
            *(int*)p = id;
            return p;
        }

        internal static Node NewNode(string name, string value, Node parent)
        {
            lock (Lock)
            {
                Node n = new Node();
                n.Id = ++LastId;
                n.Block = NewBlock(4, n.Id);
                n.Name = name ?? "";
                n.Value = value;
                Nodes.Add(n.Id, n);
                if (parent != null)
                {
                    n.Parent = parent;
                    parent.Children.Add(n);
                }
                return n;
            }
        }

        /// <summary>
        /// Makes a parentless node the root of an event.
        /// </summary>
        internal static Node MakeEvent(Node root)
        {
            lock (Lock)
            {
                if (root.EventBlock == IntPtr.Zero)
                {
                    root.EventBlock = NewBlock(sizeof(NativeRecordA), root.Id);
                    root.InfoBlock = NewBlock(sizeof(EVENT_INFO), 0);
                    ((EVENT_INFO*)root.InfoBlock)->TypeCaption.Handle = root.Id;
                }
                return root;
            }
        }

        internal static Node Of(void* block)
        {
            lock (Lock)
            {
                Node n;
                if (block == null || !Nodes.TryGetValue(*(int*)block, out n))
                    throw new InvalidOperationException("No such native event node");
                return n;
            }
        }

        internal static Node OfHandle(int handle)
        {
            lock (Lock)
                return Nodes[handle];
        }

        /// <summary>
        /// Frees a node with its subtree, taking it out of its parent.
        /// </summary>
        internal static void Delete(Node n)
        {
            lock (Lock)
            {
                if (n.Parent != null)
                    n.Parent.Children.Remove(n);
                Free(n);
            }
        }

        static void Free(Node n)
        {
            foreach (Node c in n.Children)
                Free(c);
            Nodes.Remove(n.Id);
            Marshal.FreeHGlobal(n.Block);
            if (n.EventBlock != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(n.EventBlock);
                Marshal.FreeHGlobal(n.InfoBlock);
            }
            n.Texts.Clear();
        }

        /// <summary>
        /// A deep copy without a parent; the copy of an event's root is an event with the same type
        /// and addresses.
        /// </summary>
        internal static Node Clone(Node n)
        {
            lock (Lock)
            {
                Node copy = CloneInto(n, null);
                if (n.EventBlock != IntPtr.Zero)
                {
                    MakeEvent(copy);
                    copy.Type = n.Type;
                    copy.Receiver = n.Receiver;
                    copy.Sender = n.Sender;
                }
                return copy;
            }
        }

        static Node CloneInto(Node n, Node parent)
        {
            Node copy = NewNode(n.Name, n.Value, parent);
            copy.UserName = n.UserName;
            foreach (Node c in n.Children)
                CloneInto(c, copy);
            return copy;
        }

        /// <summary>
        /// Follows a '/'-separated path of child names (the first child of each name). With create,
        /// missing children are added on the way.
        /// </summary>
        internal static Node Walk(Node n, string path, bool create)
        {
            lock (Lock)
            {
                foreach (string part in (path ?? "").Split('/'))
                {
                    Node next = n.Children.Find(c => c.Name == part);
                    if (next == null)
                    {
                        if (!create)
                            return null;
                        next = NewNode(part, null, n);
                    }
                    n = next;
                }
                return n;
            }
        }

        /// <summary>
        /// Host part of an address: "/host.module" gives "host", a local "module" gives "".
        /// </summary>
        internal static string HostOf(string address)
        {
            if (string.IsNullOrEmpty(address) || address[0] != '/')
                return "";
            int point = address.IndexOf('.');
            return point < 0 ? address.Substring(1) : address.Substring(1, point - 1);
        }
    }

    /// <summary>
    /// The engine's event server. A client gets the events its subscriptions match, one after the
    /// other on its own thread: OnAcceptEvent first, then OnEvent, whose reply is fired back (to the
    /// incoming event's sender when it names no receiver). Events addressed to another host go to
    /// that host, which the host program plays (SentToOtherHost). Each fired event is logged unless
    /// its log was disabled.
    /// </summary>
    public static unsafe class EventServer
    {
        internal class Filter
        {
            public string Type, Receiver, Sender, Host;

            static bool Fits(string want, string have) { return string.IsNullOrEmpty(want) || want == have; }

            public bool Matches(EventTrees.Node e)
            {
                return Fits(Type, e.Type) && Fits(Receiver, e.Receiver) && Fits(Sender, e.Sender) && Fits(Host, EventTrees.HostOf(e.Sender));
            }
        }

        internal class Client
        {
            public NM_EVENT_CLIENT* Native;
            public IntPtr Provider;
            public Thread Thread;
            public bool Closed;
            public bool Busy;
            public readonly Queue<EventTrees.Node> Queue = new Queue<EventTrees.Node>();
            public readonly List<Filter> Subscriptions = new List<Filter>();
        }

        static readonly object Lock = new object();
        static readonly List<Client> Clients = new List<Client>();
        static readonly List<Filter> LogDisabled = new List<Filter>();
        static int LastClient;

        /// <summary>
        /// Gets each event addressed to another host, while it is fired.
        /// </summary>
        public static event Action<IEvent> SentToOtherHost;

        internal static NM_EVENT_CLIENT* Connect(string thread_name)
        {
            Client c = new Client();
            c.Native = (NM_EVENT_CLIENT*)Marshal.AllocHGlobal(sizeof(NM_EVENT_CLIENT));
            *c.Native = default(NM_EVENT_CLIENT);
            Module1.AllocEventHandle(&c.Native->EndPoint);
            c.Provider = Marshal.AllocHGlobal(sizeof(int));
            lock (Lock)
            {
                *(int*)c.Provider = ++LastClient;
                Clients.Add(c);
            }
            c.Native->client = (NM_CLIENT*)c.Provider;
            c.Thread = new Thread(() => Dispatch(c));
            c.Thread.Name = thread_name;
            c.Thread.IsBackground = true;
            c.Thread.Start();
            return c.Native;
        }

        internal static Client Of(void* client)
        {
            lock (Lock)
            {
                Client c = Clients.Find(x => x.Native == client || x.Provider == (IntPtr)client);
                if (c == null)
                    throw new InvalidOperationException("No such event client");
                return c;
            }
        }

        internal static void Subscribe(NM_CLIENT* client, string type, string receiver, string sender, string host)
        {
            Client c = Of(client);
            lock (Lock)
                c.Subscriptions.Add(new Filter { Type = type, Receiver = receiver, Sender = sender, Host = host });
        }

        internal static void UnSubscribe(EVENT_PROVIDER* provider)
        {
            Client c = Of(provider);
            lock (Lock)
                c.Subscriptions.Clear();
        }

        /// <summary>
        /// Stops the client's thread (unless the client is deleted from it), drops the events it
        /// has not taken yet and frees the client.
        /// </summary>
        internal static void Delete(NM_EVENT_CLIENT* client)
        {
            Client c = Of(client);
            lock (Lock)
            {
                c.Closed = true;
                Clients.Remove(c);
                Monitor.PulseAll(Lock);
            }
            if (c.Thread != Thread.CurrentThread)
                c.Thread.Join(3000);
            lock (Lock)
                while (c.Queue.Count > 0)
                    EventTrees.Delete(c.Queue.Dequeue());
            Module1.FreeEventHandle(&c.Native->EndPoint);
            Marshal.FreeHGlobal((IntPtr)c.Native);
            Marshal.FreeHGlobal(c.Provider);
        }

        internal static void DisableLog(string type, string receiver, string sender)
        {
            lock (Lock)
                LogDisabled.Add(new Filter { Type = type, Receiver = receiver, Sender = sender });
        }

        /// <summary>
        /// Takes the event over: logs it, queues a copy for each client it matches, hands it to
        /// the host it is addressed to, and frees it.
        /// </summary>
        internal static void Fire(EventTrees.Node e)
        {
            try
            {
                bool log;
                lock (Lock)
                    log = !LogDisabled.Exists(f => f.Matches(e));
                if (log)
                    DebugLog.DoDbgLog("MAIN", "Events", "Event " + e.Type + " from '" + e.Sender + "' to '" + e.Receiver + "'", EVT_LOG_TYPE.DL_TEXT);
                lock (Lock)
                {
                    foreach (Client c in Clients)
                        if (!c.Closed && c.Subscriptions.Exists(f => f.Matches(e)))
                            c.Queue.Enqueue(EventTrees.Clone(e));
                    Monitor.PulseAll(Lock);
                }
                Action<IEvent> remote = SentToOtherHost;
                if (remote != null && EventTrees.HostOf(e.Receiver) != "")
                    remote(new EventImpl((EVENT*)e.EventBlock));
            }
            finally
            {
                EventTrees.Delete(e);
            }
        }

        static void Dispatch(Client c)
        {
            while (true)
            {
                EventTrees.Node e;
                lock (Lock)
                {
                    while (c.Queue.Count == 0 && !c.Closed)
                        Monitor.Wait(Lock);
                    if (c.Closed)
                        return;
                    e = c.Queue.Dequeue();
                    c.Busy = true;
                }
                try
                {
                    if (Module1.AcceptEvent(c.Native, (EVENT*)e.EventBlock))
                    {
                        EVENT* reply = Module1.OnEvent(c.Native, (EVENT*)e.EventBlock);
                        if (reply != null)
                        {
                            EventTrees.Node r = EventTrees.Of(reply);
                            if (string.IsNullOrEmpty(r.Receiver))
                                r.Receiver = e.Sender;
                            Fire(r);
                        }
                    }
                }
                catch (Exception exc)
                {
                    FentetorException.AssertAndLog("Event " + e.Type + " failed in " + Thread.CurrentThread.Name, exc);
                }
                finally
                {
                    EventTrees.Delete(e);
                    lock (Lock)
                    {
                        c.Busy = false;
                        Monitor.PulseAll(Lock);
                    }
                }
            }
        }

        /// <summary>
        /// Waits until every client has handled the events queued for it; false on timeout.
        /// </summary>
        public static bool WaitIdle(int timeout_ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
            lock (Lock)
            {
                while (Clients.Exists(c => !c.Closed && (c.Busy || c.Queue.Count > 0)))
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0)
                        return false;
                    Monitor.Wait(Lock, left);
                }
                return true;
            }
        }
    }
}

/// <summary>
/// The engine's event natives.
/// </summary>
internal unsafe partial class Module1
{
    internal static EVENT* event_create() { return (EVENT*)EventTrees.MakeEvent(EventTrees.NewNode("", null, null)).EventBlock; }

    internal static void event_delete(NativeRecordA* evt) { EventTrees.Delete(EventTrees.Of(evt)); }

    internal static EVENT_INFO* event_get_info(NativeRecordA* evt) { return (EVENT_INFO*)EventTrees.Of(evt).InfoBlock; }

    internal static sbyte* e_getTypeCaption(AtlStringRef* caption)
    {
        EventTrees.Node e = EventTrees.OfHandle(caption->Handle);
        return (sbyte*)e.Texts.Get("type", e.Type);
    }

    internal static void event_set_type(NativeRecordA* evt, string type) { EventTrees.Of(evt).Type = type; }

    internal static sbyte* event_get_receiver(NativeRecordA* evt)
    {
        EventTrees.Node e = EventTrees.Of(evt);
        return (sbyte*)e.Texts.Get("receiver", e.Receiver);
    }

    internal static void event_set_receiver(NativeRecordA* evt, string address) { EventTrees.Of(evt).Receiver = address; }

    internal static sbyte* event_get_sender(NativeRecordA* evt)
    {
        EventTrees.Node e = EventTrees.Of(evt);
        return (sbyte*)e.Texts.Get("sender", e.Sender);
    }

    internal static void event_set_sender(NativeRecordA* evt, string address) { EventTrees.Of(evt).Sender = address; }

    internal static NC_NODE* event_to_NC(NativeRecordA* evt) { return (NC_NODE*)EventTrees.Of(evt).Block; }

    internal static EVENT* nc_to_event(NC_NODE* node) { return (EVENT*)EventTrees.MakeEvent(EventTrees.Of(node)).EventBlock; }

    internal static NC_NODE* ncnode_clone(NC_NODE* node) { return (NC_NODE*)EventTrees.Clone(EventTrees.Of(node)).Block; }

    internal static int GetChildCount(NC_NODE* node)
    {
        lock (EventTrees.Lock)
            return EventTrees.Of(node).Children.Count;
    }

    internal static NC_NODE* GetChildNode(NC_NODE* node, int index)
    {
        lock (EventTrees.Lock)
        {
            List<EventTrees.Node> children = EventTrees.Of(node).Children;
            return index < 0 || index >= children.Count ? null : (NC_NODE*)children[index].Block;
        }
    }

    internal static sbyte* GetNodeName(NC_NODE* node)
    {
        EventTrees.Node n = EventTrees.Of(node);
        return (sbyte*)n.Texts.Get("name", n.Name);
    }

    internal static NC_NODE* ncnode_child(NC_NODE* node, string path)
    {
        EventTrees.Node n = EventTrees.Walk(EventTrees.Of(node), path, false);
        return n == null ? null : (NC_NODE*)n.Block;
    }

    internal static sbyte* ncnode_child_value(NC_NODE* node, string path)
    {
        EventTrees.Node n = EventTrees.Walk(EventTrees.Of(node), path, false);
        return n == null || n.Value == null ? null : (sbyte*)n.Texts.Get("value", n.Value);
    }

    internal static void ncnode_set_value(NC_NODE* node, string path, string value) { EventTrees.Walk(EventTrees.Of(node), path, true).Value = value; }

    /// <summary>
    /// Appends a new child, also when one of that name exists; the path's earlier parts are
    /// followed (or added).
    /// </summary>
    internal static NC_NODE* ncnode_add_child(NC_NODE* node, string path, string name_for_user)
    {
        EventTrees.Node parent = EventTrees.Of(node);
        int slash = path.LastIndexOf('/');
        if (slash >= 0)
            parent = EventTrees.Walk(parent, path.Substring(0, slash), true);
        EventTrees.Node n = EventTrees.NewNode(path.Substring(slash + 1), null, parent);
        n.UserName = name_for_user;
        return (NC_NODE*)n.Block;
    }

    internal static NM_EVENT_CLIENT* nmec_create(string thread_name) { return EventServer.Connect(thread_name); }

    internal static void nmec_delete(NM_EVENT_CLIENT* client) { EventServer.Delete(client); }

    internal static void nmec_subscribe(NM_CLIENT* client, string type, string receiver, string sender, string host_name) { EventServer.Subscribe(client, type, receiver, sender, host_name); }

    /// <summary>
    /// Every client made by Connect is the master of its own provider.
    /// </summary>
    internal static bool NMEC_getIfMaster(NM_CLIENT* client) { return EventServer.Of(client) != null; }

    internal static EVENT_PROVIDER* nmec_get_provider(NM_CLIENT* client) { return (EVENT_PROVIDER*)EventServer.Of(client).Provider; }

    internal static void fh_event_unsubscribe(EVENT_PROVIDER* provider) { EventServer.UnSubscribe(provider); }

    internal static void fh_event_fire(EVENT* evt) { EventServer.Fire(EventTrees.Of(evt)); }

    internal static void fh_event_disable_log(string type, string receiver, string sender) { EventServer.DisableLog(type, receiver, sender); }
}
