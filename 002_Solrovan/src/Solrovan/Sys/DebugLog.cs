namespace Solrovan.Sys {
 using System;
 using System.IO;
 using System.Text;
 using System.Threading;
 using System.Globalization;
/// <summary>
/// Writes the engine's debug log: one entry per line, fields separated by tabs: thread, date
/// (yyyy-MM-dd), time (HH:mm:ss:fff), record type, group, subgroup, message. The file is the one
/// the engine names in its log folder; its name without extension is the log's source name.
/// </summary>
public static class DebugLog {
 static readonly Object WriteLock = new Object();

 public static void DoDbgLog (String group, String kind, String text)
 {
   DoDbgLog(group, kind, text, EVT_LOG_TYPE.DL_TEXT);
 }

 public static unsafe void DoDbgLog (String group, String kind, String text, EVT_LOG_TYPE type)
 {
   String file = new String(Module1.GetDbgLogFile());
   DateTime now = DateTime.Now;
   Thread thread = Thread.CurrentThread;
   String thread_name = String.IsNullOrEmpty(thread.Name) ? thread.ManagedThreadId.ToString(CultureInfo.InvariantCulture) : thread.Name;
   // A message keeps to its one line: line breaks are written as "\n", tabs as spaces.
   String message = (text ?? "").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n").Replace('\t', ' ');
   String line = String.Join("\t", new String[] {
     thread_name.Replace('\t', ' '),
     now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
     now.ToString("HH:mm:ss:fff", CultureInfo.InvariantCulture),
     RecordType(type),
     group ?? "",
     kind ?? "",
     message }) + "\r\n";
   lock (WriteLock)
   {
     Directory.CreateDirectory(Path.GetDirectoryName(file));
     File.AppendAllText(file, line, new UTF8Encoding(false));
   }
 }

 static String RecordType (EVT_LOG_TYPE type)
 {
   switch (type)
   {
     case EVT_LOG_TYPE.DL_ERROR: return "Error";
     case EVT_LOG_TYPE.DL_WARN: return "Warning";
     case EVT_LOG_TYPE.DL_OK: return "Success";
     case EVT_LOG_TYPE.DL_TEXT: return "Information";
     default: return "None";
   }
 }
};
}
