namespace Solrovan {
 using System;
 using Solrovan.Sys;
unsafe internal static partial class UnhandledCatcher {
 /// <summary>
 /// Same policy as the thread handler; the runtime ends the process after this handler anyway.
 /// </summary>
 unsafe static void UnhandledDomainHandler (Object sender, UnhandledExceptionEventArgs args)
 {
 int dig_mg_action;
 BASIC_APP* bas_ptr;
   String s = null;
   s = FentetorException.ExceptionToString(args.ExceptionObject as Exception);
   DebugLog.DoDbgLog("ERR_MSG", "EXCEPTION", s, EVT_LOG_TYPE.DL_ERROR);
   bas_ptr = Module1.GetBscPreBase();
   dig_mg_action = *(int*)((Byte*)bas_ptr + 172);
   if (dig_mg_action == 1)
   { 
     Module1.WriteDumpAndContinue(true);
     return;
   }
   if (dig_mg_action == 2)
     Abort = true;
 }
};
}
namespace Solrovan.Sys {
 using System;
public static partial class TextTranslator {
 /// <summary>
 /// A key "russian-=-english" gives its Russian part when the engine runs in Russian (LANGID
 /// 1049), else its English part. A text without the separator is returned as it is.
 /// </summary>
 public static String TranslateKey (String key)
 {
   if (key == null)
     return null;
   int sep = key.IndexOf("-=-");
   if (sep < 0)
     return key;
   if (Configuration.GetCurrentCulture() == 1049)
     return key.Substring(0, sep);
   return key.Substring(sep + 3);
 }
};
}
namespace Solrovan.Plugins {
 using System;
/// <summary>
/// Settings nodes of a plugin live in the engine's settings tree, keyed by the site's UniqueId.
/// </summary>
internal static class SiteHelper {
 internal static unsafe IValueContainer GetSettingsNode (string unique_id, SettingsScope scope)
 {
   PARAM_TREE_ELEM* node = Module1.GetPluginSettingsNode(unique_id, (int)scope);
   return node == null ? null : new ParamTreeVC(node);
 }
};
}
namespace Managed.interop {
 /// <summary>
 /// Base of the nodes a marshal_context keeps for cleanup.
 /// </summary>
 internal abstract class context_node_base {
 }
}
