// Stands in for the native broadcast engine: the natives of Module1 that this module's jobs reach,
// over the engine state that SolrovanEngine.Engine keeps (settings from the host's config, the
// application base record, plugin sites).
using System;
using System.IO;
using System.Runtime.InteropServices;
using SolrovanEngine;

internal unsafe partial class Module1
{
    /// <summary>
    /// The thread the host runs the engine on; set by Engine.Configure.
    /// </summary>
    internal static uint MainThreadId;

    internal static sbyte* GetRootPath() { return (sbyte*)Engine.Strings.Get("root_path", Engine.RootPath); }

    internal static int GetSolrovanLANGID() { return Engine.LanguageId; }

    internal static sbyte* GetDbgLogFile() { return (sbyte*)Engine.Strings.Get("log_file", Engine.LogFile); }

    internal static BASIC_APP* GetBscPreBase() { return Engine.App; }

    /// <summary>
    /// Writes a dump of the calling thread into the log folder and lets it go on.
    /// </summary>
    internal static void WriteDumpAndContinue(bool b)
    {
        string file = Path.Combine(Engine.LogFolder, Engine.LogName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".dmp");
        File.WriteAllText(file, "Dump of thread " + System.Threading.Thread.CurrentThread.ManagedThreadId + " at " + DateTime.Now.ToString("o") + Environment.NewLine + Environment.StackTrace);
    }

    internal static sbyte* NativeSiteGetId(NativePluginSite* site) { return (sbyte*)NativeSites.Of(site).IdText; }

    internal static sbyte* NativeSiteGetValue(NativePluginSite* site, string name) { return (sbyte*)NativeSites.Of(site).GetValue(name); }

    internal static void NativeSiteSetValue(NativePluginSite* site, string name, string value) { NativeSites.Of(site).SetValue(name, value); }

    internal static void NativeSiteOnCreate(NativePluginSite* site) { NativeSites.Of(site).State = NativeSites.SiteState.Created; }

    internal static void NativeSiteOnShutdown(NativePluginSite* site) { NativeSites.Of(site).State = NativeSites.SiteState.ShutDown; }
}
