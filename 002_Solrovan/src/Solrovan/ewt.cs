/*
 * Managed wrappers over a native core reached through Module1. They cover exceptions that log
 * themselves when built, a handler for unhandled Windows Forms thread exceptions, read-only
 * container views over native node and parameter trees, and small value types for attributes,
 * event addresses, import items and GUI translation. The container classes keep raw native
 * pointers and call Module1 on each access, so a pointer must stay valid as long as its wrapper is
 * used. Errors are raised as FentetorException, which writes its own log entry on construction.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 20)]
unsafe struct COM_ID {
/// <summary>
/// Destroy and CopyFrom pass the raw pointers unchanged to Module1; the struct declares no managed
/// fields and only reserves 20 bytes.
/// </summary>
public static unsafe void Destroy(COM_ID* b) { Module1.DestroyComId(b); }
public static unsafe void CopyFrom(COM_ID* b, COM_ID* c) { Module1.CopyComId(b, c); }
}
/// <summary>
/// Holds a monitor on the given object from construction until Dispose, so a using block around a
/// Lock gives a scoped critical section; Dispose must run on the thread that built the Lock, since
/// Monitor.Exit requires the owning thread.
/// </summary>
class Lock : IDisposable {
 Object m_pObject;
 public Lock (Object pObject) {
  m_pObject = pObject; System.Threading.Monitor.Enter(m_pObject); }
 void Unlock () { System.Threading.Monitor.Exit(m_pObject); }
 /// <summary>
 /// Only the disposing path releases the monitor; with false nothing is done.
 /// </summary>
 protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool b)
 {
   if (b)
   { 
     Unlock();
   }
 }

 public void Dispose()
 {
   Dispose(true);
   GC.SuppressFinalize(this);
 }
};
namespace Solrovan {
 using System;
 using System.Runtime.InteropServices;
 using System.Threading;
 using System.Reflection;
 using System.Windows.Forms;
 using System.Security.Permissions;
 using System.Security;
 using Solrovan.Sys;
public class FentetorException : Exception {

 public FentetorException (String error_message, Exception inner_exception)
  : base(error_message, inner_exception)
 {
  // Logging happens in the constructor, so every FentetorException is logged once when created,
  // whether or not it is caught later.
  String s = null;
  // This exception has not been thrown yet, so its StackTrace is null and the logged text for the
  // outermost level is its message and a newline, followed by the inner chain.
  s = FentetorException.ExceptionToString(this);
  DebugLog.DoDbgLog("ERR_MSG", "FentetorException", s, EVT_LOG_TYPE.DL_NONE); }

 /// <summary>
 /// The message-only constructor logs the raw message under an "EXCEPTION" tag instead of the
 /// formatted chain.
 /// </summary>
 public FentetorException (String error_message) : base(error_message) { DebugLog.DoDbgLog("ERR_MSG", "EXCEPTION", error_message, EVT_LOG_TYPE.DL_NONE); }
 /// <summary>
 /// Walks the InnerException chain from outermost to innermost, joining entries with "\n + + + \n";
 /// for example A wrapping B gives "A-message\nA-stack\n + + + \nB-message\nB-stack". Null input
 /// yields "".
 /// </summary>
 public static String ExceptionToString(Exception exception)
 {
   if (exception == null)
     return "";
   String r = "";
   for (Exception e = exception; e != null; e = e.InnerException)
   {
     if (!String.IsNullOrEmpty(r)) 
        r = r + "\n + + + \n";
     r = r + FentetorException.OneExceptionToString(e);
   }
   return r;
 }

/// <summary>
/// One entry is the message, a newline, then the stack trace; an exception that was never thrown
/// adds an empty trace.
/// </summary>
public static String OneExceptionToString (Exception exception) {
  String r = null;
  r = exception.Message;
  r = r + "\n";
  r = r + exception.StackTrace;
  String str1 = r;
  return str1; }
 /// <summary>
 /// Assertions are logged at DL_ERROR, unlike the exception constructors which use DL_NONE; a null
 /// comment becomes "" and with no exception only the comment is written.
 /// </summary>
 public static void AssertAndLog (String comment, Exception exception)
{
  String txt = null;
  if (comment == null) 
    comment = "";
  txt = exception == null ? comment : (comment + "\n") + FentetorException.ExceptionToString(exception);
  DebugLog.DoDbgLog("ERR_MSG", "ASSERTION", txt, EVT_LOG_TYPE.DL_ERROR); }
};
/// <summary>
/// Each constructor logs once here and once more in the FentetorException base constructor, so one
/// assertion yields two log entries.
/// </summary>
public class FentetorAssException : FentetorException {

 public FentetorAssException (String error_message, Exception inner_exception)
 : base(error_message, inner_exception) { DebugLog.DoDbgLog("ERR_MSG", "ASSERT", (".\\SolrovanAPI.cpp Line:" + 95.ToString()) + " " + error_message, EVT_LOG_TYPE.DL_NONE); }
 public FentetorAssException (String error_message) : base(error_message) { DebugLog.DoDbgLog("ERR_MSG", "ASSERT", (".\\SolrovanAPI.cpp Line:" + 89.ToString()) + " " + error_message, EVT_LOG_TYPE.DL_NONE); }
};
unsafe internal static partial class UnhandledCatcher {
 /// <summary>
 /// Set to true when a thread exception is escalated by action code 2.
 /// </summary>
 static bool Abort = false;
 /// <summary>
 /// Makes SetHandler subscribe only once per AppDomain; later calls return early so the handlers
 /// are not attached twice.
 /// </summary>
 static bool HandleSet = false;
 unsafe static void UnhandledThreadHandler (Object sender, ThreadExceptionEventArgs args)
 {
 int dig_mg_action;
 BASIC_APP* bas_ptr;
   String s = null;
   s = FentetorException.ExceptionToString(args.Exception);
   // Logging comes first so the exception text is recorded whichever action follows.
   DebugLog.DoDbgLog("ERR_MSG", "THREAD EXCEPTION", s, EVT_LOG_TYPE.DL_ERROR);
   bas_ptr = Module1.GetBscPreBase();
   // The action code is an int read at a fixed byte offset of the native base block: 1 writes a
   // dump and continues, 2 sets Abort and throws a FentetorException wrapping the original, and
   // any other value only leaves the log entry above.
   dig_mg_action = *(int*)((Byte*)bas_ptr + 172);
   if (dig_mg_action == 1)
   { 
     Module1.WriteDumpAndContinue(true);
     return;
   }
   if (dig_mg_action == 2)
   {
     Abort = true;
     throw new FentetorException("Restart on fail. Tread exception.", args.Exception);
   }
 }

 static void RemoveHandler()
 {
 }
 /// <summary>
 /// Subscribes to Application.ThreadException, which covers Windows Forms UI threads, and to the
 /// AppDomain's UnhandledException for other threads; callers need ControlAppDomain permission
 /// because of the security demand.
 /// </summary>
 [SecurityPermission(SecurityAction.Demand,ControlAppDomain=true)]
 public static void SetHandler ()
 {
   AppDomain domain = null;
   if (UnhandledCatcher.HandleSet) 
     return;
   Application.ThreadException += UnhandledThreadHandler;
   domain = System.Threading.Thread.GetDomain();
   domain.UnhandledException += UnhandledDomainHandler;
   UnhandledCatcher.HandleSet = true;
 }
};
}
namespace Solrovan {
 using System;
 using System.Runtime.InteropServices;
 using System.Collections;
 using System.Windows.Forms;
unsafe internal partial class NcNodeVC : IValueContainer {
 /// <summary>
 /// Pointer into the native tree; every member except the constructor and GetEnumerator throws
 /// FentetorException when it is null.
 /// </summary>
 protected unsafe NC_NODE* RootNode;
 /// <summary>
 /// Index-based enumerator: Pos starts at -1 and MoveNext advances it and compares it with a
 /// freshly queried child count. With 3 children it visits 0, 1, 2 and the fourth call returns
 /// false. Because the count is re-read on each step, native changes during enumeration move the
 /// end.
 /// </summary>
 protected class Enumer : IEnumerator {
   NcNodeVC Src;
   int Pos;
   public Enumer (NcNodeVC src) { Src = src; Pos = -1; }
   /// <summary>
   /// Each read of Current builds a new NcNodeVC for the child at Pos, so two reads give distinct
   /// wrappers over the same native node.
   /// </summary>
   public virtual Object Current { get {
     Object RESULT = Src.GetNodeAt(Pos); return RESULT;
   } }
   [return: MarshalAs(UnmanagedType.U1)]
   public unsafe virtual bool MoveNext ()
   {
     bool RESULT;
     int num = Src.GetNodesCount();
     RESULT = (++Pos < num);
     return RESULT;
   }
   public unsafe virtual void Reset ()
   { 
     Pos = -1;
   }
 };
 public unsafe NcNodeVC (NC_NODE* root) { RootNode = root; }
 public unsafe IValueContainer GetNodeAt (int t)
 {
   if (RootNode == null) 
   {
     throw new FentetorException("NcNodeVC. No Root set");
   }
   IValueContainer r;
   NC_NODE* rnode = 
    Module1.GetChildNode(RootNode, t);
   // A null child pointer from native code is returned as null rather than wrapped, so callers
   // must check the result.
   r = rnode == null ? null : new NcNodeVC(rnode);
   return r;
 }
 public unsafe int GetNodesCount ()
 {
   if (RootNode == null) 
   {
     throw new FentetorException("NcNodeVC. No Root set");
   }
   int r = 
    Module1.GetChildCount(RootNode);
   return r;
 }
 public virtual IEnumerator GetEnumerator () { IEnumerator RESULT = new NcNodeVC.Enumer(this);
  return RESULT; }
 public unsafe virtual string ContainerName { get {
   if (RootNode == null) 
   {
     throw new FentetorException("NcNodeVC. No Root set");
   }
   String r;
   sbyte* s = 
    Module1.GetNodeName(RootNode);
   // The native name is a null-terminated sbyte string, decoded by the String(sbyte*) constructor
   // with the system default code page.
   r = new String(s);
   return r;
 } }
}
}
namespace Solrovan {
 using System;
 using System.Collections;
 using System.Runtime.InteropServices;
 using Solrovan.Sys;
unsafe internal partial class ParamTreeVC : IValueContainer {
 unsafe PARAM_TREE_ELEM* RootNode;
 public unsafe ParamTreeVC (PARAM_TREE_ELEM* root) { RootNode = root; }
 public virtual unsafe IEnumerator GetEnumerator () {
   // Enumeration is delegated to ParamContainerEnumer over the raw root pointer; no null check is
   // done here.
   IEnumerator RESULT = new ParamContainerEnumer(RootNode);
   return RESULT;
 }
 public unsafe virtual String ContainerName { get {
   if (RootNode == null) 
   {
     throw new FentetorException("ParamTreeVC. No Root set");
   }
   // The name is an ATL string stored at a fixed byte offset inside the native element; its
   // characters are copied into a new managed String.
   String r = new String(Module1.GetAtlStringChars((AtlStringRef*)((Byte*)RootNode + 72)));
   return r;
 } }
}
}
namespace Solrovan {
 using System;
 using System.Runtime.InteropServices;
 using System.Collections;
public class Attribute {

 /// <summary>
 /// Set to 1, 2 and 3 by the static constructor; as public non-readonly statics they can be
 /// reassigned by any code.
 /// </summary>
 public static uint CateroryDbId;

 public static uint ArtistDbId;

 public static uint AuthorDbId;

 public uint DbId;
 public String Name;
/// <summary>
/// A name-based attribute starts with DbId 0 and an id-based one with a null Name.
/// </summary>
public Attribute (String name) { Name = name; DbId = 0; }
public Attribute (uint id) { DbId = id; Name = null; }
static Attribute () { AuthorDbId = 3; ArtistDbId = 2; CateroryDbId = 1; }
};
public class AttributeValue {
 public String Name;
 public uint DbId;
/// <summary>
/// Name, id and position are copied out of the native value into managed fields.
/// </summary>
internal unsafe AttributeValue (PH_ATTRIB_VAL* src) { Name = new String(Module1.GetAtlStringChars((AtlStringRef*)Module1.GetAttribName(src))); DbId = Module1.GetAttribId(src); JMPosition = Module1.GetAttribPosition(src); }
 public int JMPosition;
/// <summary>
/// Values built in managed code carry DbId 0 and JMPosition -1, unlike those read from native code.
/// </summary>
public AttributeValue (String name) { DbId = 0; JMPosition = -1; Name = name; }
public AttributeValue () { DbId = 0; JMPosition = -1; }
};
}
namespace Solrovan.Events {
 using System;
 using System.Runtime.InteropServices;
 using System.Collections;
 using System.Security;
 using Solrovan.Sys;
 using Solrovan;
public class EvtAddress {
 String _Host;
 String _Module;
/// <summary>
/// Accepts "/host.module" or a bare "module", which counts as local. The host runs from after the
/// slash to the first dot and the module is the rest, so "/srv.player.main" gives host "srv" and
/// module "player.main". Null, empty or malformed input leaves both parts empty; the exception
/// thrown for a missing dot or empty part is logged by its constructor, then swallowed by the catch
/// below.
/// </summary>
public EvtAddress (String full_name) {
  _Host = "";
  _Module = "";
  if (String.IsNullOrEmpty(full_name)) 
    return;
  try
  {
    if (!full_name.StartsWith("/")) 
    {
        _Host = "";
        _Module = full_name;
        return;
    }
    int point = full_name.IndexOf('.');
    if (point < 0) 
      throw new FentetorException("Wrong event address string:" + full_name);
    String host = full_name.Substring(1, point - 1);
    String module = full_name.Substring(point + 1);
    if (String.IsNullOrEmpty(module) || 
        String.IsNullOrEmpty(host)) 
      throw new FentetorException("Wrong event address string:" + full_name);
    _Host = host;
    _Module = module;
    return;
  } catch ( Exception)
  {
    return;
  }
 }
 /// <summary>
 /// Null or empty arguments become "", so Host and Module never return null.
 /// </summary>
 public EvtAddress (String host, String modul)
  {
   String m;
   String h;
   h = String.IsNullOrEmpty(host) ? "" : host;
  _Host = h;
  m = String.IsNullOrEmpty(modul) ? "" : modul;
  _Module = m;
 }
 public String Host { get {
  String r = _Host;
  return r; } }
 public String Module { get {
  String r = _Module;
  return r; } }
 /// <summary>
 /// Returns null when the module is empty; otherwise it rebuilds the text form, so parsing
 /// "/srv.player" and reading Address gives "/srv.player".
 /// </summary>
 public String Address { get {
   String r;
  if (!this.IsValid) 
    return null;
  r = GetEvtAddress(this.Host, this.Module);
  return r; } }
 /// <summary>
 /// True whenever the host is empty, which includes every address given without a leading slash.
 /// </summary>
 public bool IsLocal { get { bool RESULT=String.IsNullOrEmpty(Host); return RESULT; } }
 public bool IsValid { get { bool RESULT=
  String.IsNullOrEmpty(Module)?
   false:true; return RESULT; } }
 /// <summary>
 /// Inverse of the parsing constructor: no module gives null, no host gives the module alone, and
 /// otherwise the result is "/" + host + "." + module, e.g. ("srv", "player") gives "/srv.player".
 /// </summary>
 public static String GetEvtAddress (String host, String module)
 {
   String RESULT = String.IsNullOrEmpty(module)? null:
   (String.IsNullOrEmpty(host) ?
    module :
    "/" + host + "." + module);
     return RESULT;
 }
};
public static partial class EventManager {

 /// <summary>
 /// Each call returns a new EventImpl; nothing is cached or shared.
 /// </summary>
 public static unsafe IEvent CreateFentetorEvent ()
 {
 IEvent RESULT;
   EventImpl p;
   p = new EventImpl();
   RESULT = p;
   return RESULT;
 }
};
}
namespace Solrovan.Sys {
 using Solrovan;
public static class Configuration {
 public static unsafe int GetCurrentCulture ()
 {
  int r = Module1.GetSolrovanLANGID();
  return r;
 }
 public static unsafe String GetCurrentRootPath ()
 {
 // The native root path is read as a null-terminated sbyte string and copied into a new String.
 String str1 = new String
  (Module1.GetRootPath());
  return str1;
 }
};
}
namespace Solrovan.Sys {
 using System;
 using System.Collections;
 using System.Runtime.InteropServices;
 using System.Reflection;
 using System.Windows.Forms;
public static partial class TextTranslator {

 /// <summary>
 /// Recursively walks the control tree: a control whose Text has "-=-" after its first character
 /// goes through TranslateKey, then its children are visited. "Да-=-Yes" has the marker at index 2
 /// and is translated, but text starting with "-=-" gives index 0 and is skipped. An exception for
 /// one control, such as a null Text, skips it and its children, while its siblings are still
 /// processed.
 /// </summary>
 public static void TranslateGui (Control control)
 {
 IEnumerator e1;
 Control c1;
  e1 = null;
  c1 = null;
   String str1 = null;
   e1 = control.Controls.GetEnumerator();
   try
   {
    while (e1.MoveNext())
    {
   c1 = (Control)e1.Current;
   try
   {
   str1 = c1.Text;
   if (str1.IndexOf("-=-") > 0) 
      c1.Text = TranslateKey(str1);
    TranslateGui(c1);
   }
   catch ( Exception) {}
   }
   }
   finally
   {
    // The enumerator is disposed if it implements IDisposable, as foreach would do.
    IDisposable v3 = e1 as IDisposable;
    if (v3 != null)
    {
     v3.Dispose();
    }
   }
 }
 /// <summary>
 /// Joins the two texts with the same "-=-" marker that TranslateGui looks for, so RET("Да", "Yes")
 /// translates the key "Да-=-Yes".
 /// </summary>
 public static String RET (String russian, String english)
 {
  String r = 
   TranslateKey(russian + "-=-" + english);
  return r;
 }
};
}
namespace Solrovan.AirSchedule {
 using System;
 using System.Collections;
 using System.Runtime.InteropServices;
public static partial class ScheduleManager {
 public static IScheduleFolder GetScheduleFolder (String schedule_folder)
 {
  // A null or empty path is logged as an assertion and returns null without calling
  // GetScheduleFolders.
  if (String.IsNullOrEmpty(schedule_folder))
  {
   Solrovan.Sys.DebugLog.DoDbgLog(
   "ERR_MSG", "ASSERT",
  (".\\SolrovanAPI.cpp Line:" + 
  2016.ToString()) + " " + "Null or empty path", Solrovan.Sys.EVT_LOG_TYPE.DL_NONE);
   return null;
  }
  IScheduleFolder[] getScheduleFolders_r = GetScheduleFolders(false);
  for (int t = 0; t < getScheduleFolders_r.Length; ++t)
  {
   IScheduleFolder s = getScheduleFolders_r[t];
   // Paths are compared case-insensitively and the first match in the returned order wins; no
   // match gives null.
   if (String.Compare(s.Path, schedule_folder, true) == 0)
    return s;
  }
  return null;
 }
};
}
namespace Solrovan.DbImport {
 using Solrovan;
public class DbImportItem {
 public String Sender;
 public String Receiver;
 public String Name;
 public String Subject;
 public String Body;
 public String AgencyName;
 public String AgencyCategory;
 public String AgencyService;
 public String AgencyPriority;
 public String AgencyTag;
 public DateTime Date;
public DbImportItem () { }
/// <summary>
/// Each string field is duplicated with String.Copy, which throws ArgumentNullException on null, so
/// every string field of src must be set; Date is a struct and is copied by value.
/// </summary>
unsafe public DbImportItem (DbImportItem src)
 {
   Sender = String.Copy(src.Sender);
   Receiver = String.Copy(src.Receiver);
   Name = String.Copy(src.Name);
   Subject = String.Copy(src.Subject);
   Body = String.Copy(src.Body);
   AgencyName = String.Copy(src.AgencyName);
   AgencyCategory = String.Copy(src.AgencyCategory);
   AgencyService = String.Copy(src.AgencyService);
   AgencyPriority = String.Copy(src.AgencyPriority);
   AgencyTag = String.Copy(src.AgencyTag);
   Date = src.Date;
 }
};
}
