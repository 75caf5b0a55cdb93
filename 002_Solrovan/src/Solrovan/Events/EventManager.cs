namespace Solrovan.Events {
 using System;
public static partial class EventManager {
 /// <summary>
 /// Makes a native event client with its own thread (named thread_name) that hands the events
 /// its subscriptions match to end_point.
 /// </summary>
 public static unsafe EventServerConnection Connect (IEventEndPoint end_point, String thread_name)
 {
   NM_EVENT_CLIENT* client = Module1.nmec_create(thread_name);
   Module1.SetEventEndPoint(&client->EndPoint, end_point);
   return new EventServerConnection(client);
 }
 /// <summary>
 /// The server takes its own copy; the event's Sender tells where it comes from.
 /// </summary>
 public static unsafe void FireEvent (IEvent evt)
 {
   Module1.fh_event_fire(((EventImpl)evt).CopyNative());
 }
 public static void DisableLog (String type)
 {
   DisableLog(type, null, null);
 }
 /// <summary>
 /// Stops the server's per-event log for the matching events; null or empty parts match any.
 /// </summary>
 public static void DisableLog (String type, String receiver, String sender)
 {
   Module1.fh_event_disable_log(type ?? "", receiver ?? "", sender ?? "");
 }
};
unsafe partial class EventImpl {
 /// <summary>
 /// A copy of the native event that belongs to whoever takes it.
 /// </summary>
 internal EVENT* CopyNative ()
 {
   return nc_to_event(ncnode_clone(event_to_NC(NativeEvent)));
 }
};
public sealed unsafe partial class EventServerConnection {
 public void Subscribe (String type)
 {
   Subscribe(type, null, null, null);
 }
};
}
