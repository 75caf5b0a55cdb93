// Stands in for the native broadcast engine: the part that hosted this module. It keeps the
// engine's settings (from the host's config file), and drives the plugin manager the way the
// engine's native plugin thunks did: Inialize, create plugins on native sites, hand them their
// config lines, EndInit once, and Shutdown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Solrovan;
using Solrovan.Plugins;
using Solrovan.Sys;

namespace SolrovanEngine
{
    /// <summary>
    /// One plugin of the config: its assembly or script, class, site id and config lines.
    /// </summary>
    public class PluginEntry
    {
        public string File;
        public string ClassName;
        public string SiteId;
        public List<string> ConfigLines = new List<string>();
    }

    /// <summary>
    /// The host's config file. "name value" lines set the engine (root_path, language_id,
    /// log_folder, log_name, failure_policy, data_folder, user); "plugin FILE CLASS SITE_ID" starts a plugin, and the
    /// indented lines after it are its config lines. '#' starts a comment line. Relative paths are
    /// taken from the config file's folder.
    /// </summary>
    public class EngineConfig
    {
        public Dictionary<string, string> Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<PluginEntry> Plugins = new List<PluginEntry>();
        public string Folder;

        public static EngineConfig Read(string file)
        {
            EngineConfig cfg = new EngineConfig();
            cfg.Folder = Path.GetDirectoryName(Path.GetFullPath(file));
            PluginEntry plugin = null;
            foreach (string raw in System.IO.File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (char.IsWhiteSpace(raw[0]))
                {
                    if (plugin == null)
                        throw new FormatException("Config line outside a plugin: " + line);
                    plugin.ConfigLines.Add(line);
                }
                else if (parts[0] == "plugin")
                {
                    if (parts.Length != 4)
                        throw new FormatException("Expected: plugin FILE CLASS SITE_ID, got: " + line);
                    plugin = new PluginEntry();
                    plugin.File = cfg.PathOf(parts[1]);
                    plugin.ClassName = parts[2];
                    plugin.SiteId = parts[3];
                    cfg.Plugins.Add(plugin);
                }
                else
                {
                    plugin = null;
                    cfg.Settings[parts[0]] = parts.Length > 1 ? line.Substring(parts[0].Length).Trim() : "";
                }
            }
            return cfg;
        }

        public string PathOf(string path)
        {
            return Path.GetFullPath(Path.Combine(Folder, path));
        }

        public string Setting(string name)
        {
            string v;
            if (!Settings.TryGetValue(name, out v))
                throw new FormatException("Engine config lacks the setting: " + name);
            return v;
        }
    }

    public static unsafe class Engine
    {
        public static string RootPath;
        public static int LanguageId;
        public static string LogFolder;
        public static string LogName;
        internal static BASIC_APP* App;
        internal static readonly NativeStrings Strings = new NativeStrings();

        public static string LogFile { get { return Path.Combine(LogFolder, LogName + ".txt"); } }

        /// <summary>
        /// Failure policy of the application base record (offset 172): 1 writes a dump and goes
        /// on, 2 aborts, others only log.
        /// </summary>
        public static int FailurePolicy
        {
            get { return App->FailurePolicy; }
            set { App->FailurePolicy = value; }
        }

        public static void Configure(EngineConfig cfg)
        {
            RootPath = cfg.PathOf(cfg.Setting("root_path"));
            LanguageId = int.Parse(cfg.Setting("language_id"));
            LogFolder = cfg.PathOf(cfg.Setting("log_folder"));
            LogName = cfg.Setting("log_name");
            Directory.CreateDirectory(LogFolder);
            if (App == null)
            {
                App = (BASIC_APP*)Marshal.AllocHGlobal(sizeof(BASIC_APP));
                *App = default(BASIC_APP);
            }
            string policy;
            FailurePolicy = cfg.Settings.TryGetValue("failure_policy", out policy) ? int.Parse(policy) : 0;
            Module1.MainThreadId = (uint)Thread.CurrentThread.ManagedThreadId;
            EngineData.Configure(cfg);
        }

        public static void Start()
        {
            PluginManager.Inialize();
        }

        /// <summary>
        /// Creates the plugin on a new native site and hands it its config lines, each split on
        /// white space. A line the plugin refuses is logged.
        /// </summary>
        public static IBasePlugin CreatePlugin(PluginEntry entry)
        {
            PluginSiteForNative site = new PluginSiteForNative(NativeSites.Create(entry.SiteId, null));
            IBasePlugin plugin = PluginManager.CreatePluginObject(entry.File, entry.ClassName, site, null);
            IConfigMember member = plugin as IConfigMember;
            foreach (string line in entry.ConfigLines)
            {
                string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (member == null || !member.ProcessConfig(words))
                    DebugLog.DoDbgLog("MAIN", "Plugins", entry.SiteId + ": config line refused: " + line, EVT_LOG_TYPE.DL_WARN);
            }
            return plugin;
        }

        public static void EndInit()
        {
            PluginManager.EndInit();
        }

        public static void Stop()
        {
            PluginManager.Shutdown();
        }

        public static List<string> GetClassList(string assembly, string[] interface_names)
        {
            return ScriptAssembly.GetClassList(assembly, interface_names);
        }

        /// <summary>
        /// Runs a config: starts the plugin system, creates its plugins (one that fails is logged
        /// and skipped), ends their configuration, then waits for "stop" (or the end of input)
        /// and shuts everything down.
        /// </summary>
        public static int Run(string config_file, TextReader input, TextWriter output)
        {
            EngineConfig cfg = EngineConfig.Read(config_file);
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = "Main";
            Configure(cfg);
            Start();
            foreach (PluginEntry entry in cfg.Plugins)
            {
                try
                {
                    CreatePlugin(entry);
                    output.WriteLine("created " + entry.SiteId + " (" + entry.ClassName + ")");
                }
                catch (Exception e)
                {
                    FentetorException.AssertAndLog("Plugin " + entry.SiteId + " was not created", e);
                    output.WriteLine("failed " + entry.SiteId + ": " + e.Message);
                }
            }
            EndInit();
            output.WriteLine("running; type stop to end");
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "stop")
            {
            }
            Stop();
            output.WriteLine("stopped");
            return 0;
        }
    }
}
