/*
 * Keeps the process-wide registry of created plugins and of extension points. Inialize must run
 * first: it creates the CreatedPlugins list, and every other entry point treats a null list as not
 * initialized. It then loads each .dll, .cs and .vb file from the EXTENDERS folder. Loaded
 * assemblies are scanned for Extender attributes, which record extender types under a point name
 * in ExtensionPoints, even before that point is defined. Each plugin creation calls the site's
 * OnCreatePlugin and then stores a PluginWithSite pair, which EndInit, ShutdownPlugin and Shutdown
 * later walk under a lock on CreatedPlugins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Solrovan.Sys;
using Solrovan;

namespace Solrovan.Plugins
{
    /// <summary>
    /// Pairs a created plugin with the site it was created for, so both are notified together when
    /// the plugin is stopped.
    /// </summary>
    public class PluginWithSite
    {
        /// <summary>
        /// PluginManager.EndInit sets this before calling ConfigFinished, so a plugin gets that
        /// call at most once even if EndInit runs again after more plugins are created.
        /// </summary>
        internal bool ConfigFinishedCalled;
        public IBasePlugin CreatedPlugin;
        public IPluginSite PluginSite;

        public PluginWithSite(IBasePlugin p, IPluginSite s)
        {
            CreatedPlugin = p;
            PluginSite = s;
            ConfigFinishedCalled = false;
        }

        /// <summary>
        /// Tells the site before the plugin itself is stopped. A site that holds several plugins is
        /// told which plugin is going, which lets ExtensionPointInstance drop it from its list;
        /// other sites get the argument-free call. Both references are nulled afterwards, so a pair
        /// can be shut down only once.
        /// </summary>
        public void Shutdown()
        {
            IMultiPluginSite multi_site = null;

            multi_site = PluginSite as IMultiPluginSite;

            if (multi_site != null)
                multi_site.OnShutdownPlugin(CreatedPlugin);
            else
                PluginSite.OnShutdownPlugin();

            CreatedPlugin.Shutdown();

            CreatedPlugin = null;
            PluginSite = null;
        }
    }

    public static class PluginManager
    {
        private static List<Assembly> OnceLoaded = new List<Assembly>();
        /// <summary>
        /// Each load of a script compiles a new assembly, so scripts are also kept by file.
        /// </summary>
        private static List<string> OnceLoadedFiles = new List<string>();
        private static Dictionary<string, ExtensionPoint> ExtensionPoints = new Dictionary<string, ExtensionPoint>();
        /// <summary>
        /// Null until Inialize runs; also the lock object for all plugin bookkeeping.
        /// </summary>
        internal static List<PluginWithSite> CreatedPlugins = null;
        /// <summary>
        /// Set by Shutdown; once true, plugin creation throws.
        /// </summary>
        internal static bool ShutedDown = false;

        /// <summary>
        /// Any failure, including a null result from the loader, is rethrown wrapped in a
        /// FentetorException that names the assembly and class. On success the plugin is already
        /// registered in CreatedPlugins.
        /// </summary>
        public static IBasePlugin CreatePluginObject(string assembly, string class_name, IPluginSite host, List<Type> base_types)
        {
            IBasePlugin plug = null;
            Exception exc = null;

            plug = null;

            try
            {
                plug = _CreatePluginObject(assembly, class_name, host, base_types);
            }
            catch (Exception e)
            {
                exc = e;
                throw new FentetorException("Can't create object. Assembly:" + assembly + ", class:" + class_name, exc);
            }

            return plug;
        }

        /// <summary>
        /// Does not throw: any failure, including an uninitialized manager, is stored in error and
        /// null is returned. error is left untouched on success.
        /// </summary>
        public static IBasePlugin CreatePluginObject(string assembly, string class_name, IPluginSite host, List<Type> base_types, ref Exception error)
        {
            IBasePlugin plug = null;

            using (new Lock(CreatedPlugins))
            {
                plug = null;

                try
                {
                    if (CreatedPlugins == null)
                        throw new FentetorAssException("PluginManager was not initialized yet");

                    plug = _CreatePluginObject(assembly, class_name, host, base_types);
                }
                catch (Exception e)
                {
                    error = e;
                    return null;
                }

                return plug;
            }
        }

        /// <summary>
        /// Unlike the string-based overloads, this one lets exceptions from creation pass through
        /// unwrapped.
        /// </summary>
        public static IBasePlugin CreatePluginByType(Type plugtype, IPluginSite host)
        {
            IBasePlugin plug;

            plug = _CreatePluginObject(plugtype, host);

            return plug;
        }

        /// <summary>
        /// The plugin gets a fresh OrphanPluginSite keyed by id, whose callbacks do nothing. It is
        /// still registered in CreatedPlugins, so Shutdown and EndInit reach it.
        /// </summary>
        public static IBasePlugin CreateOrphanPlugin(string id, string assembly, string class_name, List<Type> base_types)
        {
            IPluginSite site = null;

            site = new OrphanPluginSite(id);

            return _CreatePluginObject(assembly, class_name, site, base_types);
        }

        /// <summary>
        /// Linear search by the site's UniqueId. The first match wins, and null means no registered
        /// plugin has that id.
        /// </summary>
        public static PluginWithSite FindPlugin(string site_id)
        {
            if (site_id == null)
                throw new FentetorAssException("site_id is null");

            if (CreatedPlugins == null)
                throw new FentetorAssException("PluginManager was not initialized yet");

            using (new Lock(CreatedPlugins))
            {
                foreach (PluginWithSite pws in CreatedPlugins)
                {
                    if (pws.PluginSite.UniqueId == site_id)
                        return pws;
                }

                return null;
            }
        }

        /// <summary>
        /// Matches the plugin by Equals. The pair is removed from the list before its Shutdown
        /// runs, so a plugin whose shutdown throws is still unregistered; that exception is only
        /// logged. An unknown plugin throws FentetorAssException.
        /// </summary>
        public static void ShutdownPlugin(IBasePlugin plugin_to_stop)
        {
            PluginWithSite found = null;
            Exception exc = null;

            if (CreatedPlugins == null)
                throw new FentetorAssException("PluginManager was not initialized yet");

            using (new Lock(CreatedPlugins))
            {
                found = null;

                foreach (PluginWithSite pws in CreatedPlugins)
                {
                    if (pws.CreatedPlugin.Equals(plugin_to_stop))
                    {
                        found = pws;
                        break;
                    }
                }

                if (found == null)
                    throw new FentetorAssException("Plugin was not found!");

                CreatedPlugins.Remove(found);

                try
                {
                    found.Shutdown();
                }
                catch (Exception e)
                {
                    exc = e;
                    DebugLog.DoDbgLog("ERR_MSG", "ASSERT", ".\\ManagedPlugin.cpp Line:311 Plugin shutdown caused exception:" + exc.Message, EVT_LOG_TYPE.DL_NONE);
                }
            }
        }

        /// <summary>
        /// Plugins are stopped newest first, the reverse of creation order, and a failure in one is
        /// logged without stopping the rest. A second call logs an assertion and then finds the
        /// list already empty.
        /// </summary>
        internal static void Shutdown()
        {
            int i;

            if (CreatedPlugins == null)
                throw new FentetorAssException("PluginManager was not initialized yet");

            using (new Lock(CreatedPlugins))
            {
                if (ShutedDown)
                    DebugLog.DoDbgLog("ERR_MSG", "ASSERT", ".\\ManagedPlugin.cpp Line:179 Attempt to shutdown PluginManager twice", EVT_LOG_TYPE.DL_NONE);

                for (i = CreatedPlugins.Count - 1; i >= 0; i--)
                {
                    try
                    {
                        CreatedPlugins[i].Shutdown();
                    }
                    catch (Exception e)
                    {
                        FentetorException.AssertAndLog("Plugin shutdown caused exception", e);
                    }
                }

                CreatedPlugins.Clear();
                ShutedDown = true;
            }
        }

        /// <summary>
        /// Calls ConfigFinished on each registered plugin that implements IConfigMember and has not
        /// had the call yet. The flag is set before the call, so a plugin whose ConfigFinished
        /// throws is not retried on a later EndInit. The failure is logged with the site's UniqueId
        /// and the loop goes on.
        /// </summary>
        internal static void EndInit()
        {
            IConfigMember member = null;
            Exception exc = null;

            if (CreatedPlugins == null)
                throw new FentetorAssException("PluginManager was not initialized yet");

            using (new Lock(CreatedPlugins))
            {
                if (ShutedDown)
                    DebugLog.DoDbgLog("ERR_MSG", "ASSERT", ".\\ManagedPlugin.cpp Line:143 Attempt to shutdown PluginManager twice", EVT_LOG_TYPE.DL_NONE);

                foreach (PluginWithSite pws in CreatedPlugins)
                {
                    member = pws.CreatedPlugin as IConfigMember;

                    if (member == null || pws.ConfigFinishedCalled)
                        continue;

                    pws.ConfigFinishedCalled = true;

                    try
                    {
                        member.ConfigFinished();
                    }
                    catch (Exception e)
                    {
                        exc = e;
                        FentetorException.AssertAndLog("ConfigFinished failed for " + pws.PluginSite.UniqueId, exc);
                    }
                }
            }
        }

        /// <summary>
        /// Both private overloads follow these steps under the CreatedPlugins lock: refuse after
        /// Shutdown, load through ScriptAssembly, treat a null result as failure, and log and
        /// rethrow any failure. The host then sees the plugin via OnCreatePlugin before the pair is
        /// recorded, so an exception from OnCreatePlugin leaves the plugin unregistered.
        /// </summary>
        private static IBasePlugin _CreatePluginObject(string assembly, string class_name, IPluginSite host, List<Type> base_types)
        {
            IBasePlugin plug = null;
            string file = "";

            Exception exc = null;

            if (CreatedPlugins == null)
                throw new FentetorAssException("PluginManager was not initialized yet");

            using (new Lock(CreatedPlugins))
            {
                if (ShutedDown)
                    throw new FentetorAssException("PluginManager is already shuted down");

                file = "";

                plug = null;

                try
                {
                    plug = ScriptAssembly.CreatePluginObject(assembly, class_name, host, base_types);

                    if (plug == null)
                        throw new FentetorException("No plugin was created.");
                }
                catch (Exception e)
                {
                    exc = e;
                    FentetorException.AssertAndLog("Can't create plugin. Assembly:" + assembly + ", class:" + class_name, e);
                    throw exc;
                }

                host.OnCreatePlugin(plug);

                // add plugin with it's IPluginSite pair.

                CreatedPlugins.Add(new PluginWithSite(plug, host));

                return plug;
            }
        }

        /// <summary>
        /// Same sequence as the string overload, but the type is already resolved, as for extenders
        /// found by attribute.
        /// </summary>
        private static IBasePlugin _CreatePluginObject(Type type, IPluginSite host)
        {
            IBasePlugin plug;
            string file;

            if (CreatedPlugins == null)
                throw new FentetorAssException("PluginManager was not initialized yet");

            using (new Lock(CreatedPlugins))
            {
                if (ShutedDown)
                    throw new FentetorAssException("PluginManager is already shuted down");

                file = "";

                plug = null;

                try
                {
                    plug = ScriptAssembly.CreatePluginObject(type, host);

                    if (plug == null)
                        throw new FentetorException("No plugin was created.");
                }
                catch (Exception exc)
                {
                    FentetorException.AssertAndLog("Can't create plugin. Type:" + type.AssemblyQualifiedName, exc);
                    throw exc;
                }

                host.OnCreatePlugin(plug);

                // add plugin with it's IPluginSite pair.

                CreatedPlugins.Add(new PluginWithSite(plug, host));

                return plug;
            }
        }

        /// <summary>
        /// A repeated call only logs and returns, so the folder is scanned once.
        /// </summary>
        internal static void Inialize()
        {
            if (CreatedPlugins != null)
            {
                DebugLog.DoDbgLog("ERR_MSG", "ASSERT", ".\\ManagedPlugin.cpp Line:80 Attempt to reinitialize PluginManager", EVT_LOG_TYPE.DL_NONE);
                return;
            }

            UnhandledCatcher.SetHandler();

            CreatedPlugins = new List<PluginWithSite>();

            AppDomain domain = AppDomain.CurrentDomain;
            string basedir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            // Extenders are looked up in an EXTENDERS folder under the application base directory;
            // a missing folder simply yields no files.
            string subpath = Path.Combine(basedir, "EXTENDERS");

            List<string> files = new List<string>();

            // load all .dll and .cs an .vb scripts from 'EXTENDERS' directory
            List<string> exts = new List<string>();
            exts.Add("*.dll");
            exts.Add("*.cs");
            exts.Add("*.vb");
            string[] fls;
            Exception exc = null;

            // Files are collected one pattern at a time, so all DLLs load before the .cs scripts,
            // and those before the .vb scripts.
            foreach (string frm in exts)
            {
                fls = null;
                try
                {
                    fls = Directory.GetFiles(subpath, frm);
                }
                catch (DirectoryNotFoundException)
                {
                    // no such dir, pass
                }
                catch (Exception e)
                {
                    exc = e;
                    FentetorException.AssertAndLog("Can't enumerate extenders", exc);
                }

                if (fls != null)
                    files.AddRange(fls);
            }

            // Each file gets its own ScriptAssembly. A file that fails to load is logged and the
            // rest still load.
            foreach (string fl in files)
            {
                ScriptAssembly scrs;
                Exception load_exc = null;

                scrs = new ScriptAssembly();

                try
                {
                    scrs.Load(fl);
                }
                catch (Exception e)
                {
                    load_exc = e;
                    FentetorException.AssertAndLog("Can't create extender:" + fl, load_exc);
                }
            }
        }


        /// <summary>
        /// Each recorded extender type is created with the new instance as its site, and the
        /// instance's OnCreatePlugin adds the plugin to its own list. Extenders that fail to
        /// construct are logged and skipped, so the result can hold fewer plugins than
        /// ExtendersInfo lists. Each created extender is also registered in CreatedPlugins.
        /// </summary>
        public static ExtensionPointInstance CreateExtensionPointInstance(ExtensionPoint epoint, string uid)
        {
            ExtensionPointInstance res = null;

            Exception exc = null;

            res = new ExtensionPointInstance(epoint, uid);

            IBasePlugin plg = null;

            foreach (ExtenderInfo nfo in epoint.ExtendersInfo)
            {
                plg = null;

                try
                {
                    plg = CreatePluginByType(nfo.ExtenderType, res);
                }
                catch (Exception e)
                {
                    exc = e;

                    FentetorException.AssertAndLog("EP " + epoint.Name + ": Failed to create extender object:" + nfo.ExtenderType.FullName, exc);
                    continue;
                }
            }

            return res;
        }

        /// <summary>
        /// The lock is on the shared table, as in DefineExtender, so a point and its extenders are
        /// defined one after the other whatever threads they come from.
        /// </summary>
        internal static void DefineExtensionPoint(ExtensionPoint ep)
        {
            using (new Lock(ExtensionPoints)) // avoid 2 definitions
            {
                ExtensionPoint orig_ep = null;

                // An entry that exists but is not defined is a placeholder that DefineExtender
                // made for extenders seen before their point. The new point replaces it, builds
                // its method table and then takes the placeholder's extenders through AddExtender,
                // so they are checked against the interface only at this point. A second real
                // definition under the same name is logged and ignored, keeping the first.
                if (ExtensionPoints.TryGetValue(ep.Name, out orig_ep)) // extenders was created
                {
                    if (orig_ep.IsDefined())
                    {
                        FentetorException.AssertAndLog("EP with same name already defined:" + ep.Name, null);
                    }
                    else
                    {
                        ExtensionPoint old_ep;
                        old_ep = ExtensionPoints[ep.Name];

                        ExtensionPoints[ep.Name] = ep;

                        ep.Define();

                        ep.CopyExtenders(old_ep);
                    }
                }
                else
                {
                    ExtensionPoints[ep.Name] = ep;

                    ep.Define();

                    if (!ep.IsDefined())
                    {
                        FentetorException.AssertAndLog("Point is not defined", null);
                    }
                }
            }
        }

        /// <summary>
        /// If the point exists, the extender is added to it and checked against the point's
        /// interface when that is known. Otherwise a placeholder point without an interface is
        /// stored under the name; it accepts any non-null type until DefineExtensionPoint replaces
        /// it.
        /// </summary>
        internal static void DefineExtender(string point_name, ExtenderInfo ei)
        {
            using (new Lock(ExtensionPoints)) // avoid 2 definitions
            {
                ExtensionPoint orig_ep = null;

                ExtensionPoints.TryGetValue(point_name, out orig_ep);

                if (orig_ep != null) // alredy defined
                {
                    orig_ep.AddExtender(ei);
                }
                else
                {
                    orig_ep = new ExtensionPoint(point_name); // use case from extender construction, becouse it can be defined later.
                    ExtensionPoints[orig_ep.Name] = orig_ep;
                    orig_ep.AddExtender(ei);
                }
            }
        }

        /// <summary>
        /// An assembly is scanned only once: it is skipped if either the assembly object or the
        /// file path was seen before. Each exported type with one or more Extender attributes is
        /// registered as an extender of every point it names. Attributes are read without
        /// inheritance, so a subclass must carry its own.
        /// </summary>
        internal static void SearchForExtentions(string assembly_file, Assembly ass)
        {
            using (new Lock(ExtensionPoints))
            {
                if (OnceLoaded.Contains(ass) || OnceLoadedFiles.Contains(assembly_file))
                    return;

                OnceLoaded.Add(ass);
                OnceLoadedFiles.Add(assembly_file);

                Extender e;

                Type[] exported = null;
                Type[] types = null;
                object[] attrs = null;
                object[] atts = null;
                types = exported = ass.GetExportedTypes();

                foreach (Type t in exported)
                {
                    attrs = t.GetCustomAttributes(false);
                    atts = attrs;

                    foreach (object a in atts)
                    {
                        e = a as Extender;

                        if (e == null)
                            continue;

                        DefineExtender(e.ExtensionPointName, new ExtenderInfo(t));
                    }
                }
            }
        }

        /// <summary>
        /// The extenders are copied out first, because each ShutdownPlugin ends in the instance's
        /// OnShutdownPlugin, which removes from the list being enumerated. They are stopped
        /// last-created first. A plugin no longer in CreatedPlugins makes ShutdownPlugin throw,
        /// which ends this loop.
        /// </summary>
        internal static void CloseExtensionPoint(ExtensionPointInstance ep)
        {
            List<IBasePlugin> list = null;

            list = new List<IBasePlugin>();

            foreach (IBasePlugin bp in ep)
            {
                list.Add(bp);
            }

            int i;

            for (i = list.Count - 1; i >= 0; i--)
            {
                ShutdownPlugin(list[i]);
            }

            list.Clear();
        }
    }
}
