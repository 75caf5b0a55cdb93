/*
 * Sets up one engine for the "engine" collection: a temporary folder with config and log, then an
 * EXTENDERS folder beside the test binaries holding a C# script, a VB file and a compiled DLL, all
 * written before Engine.Start so start-up loads them. The Tools point is created after the start.
 * The small plugin and site classes below are what tests create by name or by type.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using Microsoft.CSharp;
using Solrovan;
using Solrovan.Plugins;
using SolrovanEngine;
using Xunit;

namespace Solrovan.Tests
{
    /// <summary>
    /// One engine per test run (the plugin manager is process-wide): a temporary engine folder with
    /// its config and log, and EXTENDERS beside the program with a .dll, a .cs and a .vb extender
    /// of point "Tools". Mono's registry goes to a temporary HOME.
    /// </summary>
    public class EngineFixture
    {
        public readonly string Folder;
        public readonly ExtensionPoint Tools;

        /// <summary>
        /// Extender template: {0} is the point name, {1} the class and {2} the prefix of ToString's
        /// result, so a format of x yields prefix:x; literal braces are doubled for string.Format.
        /// </summary>
        public const string ToolSource =
            "using System; using Solrovan.Plugins;\n" +
            "namespace Ext {{ [Extender(\"{0}\")] public class {1} : IBasePlugin, IFormattable {{\n" +
            "  public void SetSite(IPluginSite s) {{ }} public void Shutdown() {{ }}\n" +
            "  public string ToString(string format, IFormatProvider p) {{ return \"{2}:\" + format; }} }} }}\n";

        public EngineFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "solrovan-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("HOME", Folder);
            string cfg = Path.Combine(Folder, "engine.cfg");
            File.WriteAllText(cfg, "root_path .\nlanguage_id 1033\nlog_folder logs\nlog_name Engine\n");
            // Configured first so the log exists when extenders load; an extender that cannot be
            // created is reported there.
            Engine.Configure(EngineConfig.Read(cfg));

            string extenders = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EXTENDERS");
            // Any EXTENDERS folder already present is removed so exactly these three files are
            // loaded.
            if (Directory.Exists(extenders))
                Directory.Delete(extenders, true);
            Directory.CreateDirectory(extenders);
            File.WriteAllText(Path.Combine(extenders, "CsTool.cs"), string.Format(ToolSource, "Tools", "CsTool", "cs"));
            // A VB file with no extender class; PluginTests expects it logged as not created.
            File.WriteAllText(Path.Combine(extenders, "VbTool.vb"), "Public Class VbTool\nEnd Class\n");
            // Compiled against System.dll and the plugin assembly so the Extender attribute and
            // IBasePlugin resolve.
            CompilerParameters p = new CompilerParameters(new string[] { "System.dll", typeof(IBasePlugin).Assembly.Location }, Path.Combine(extenders, "DllTool.dll"));
            CompilerResults r = new CSharpCodeProvider().CompileAssemblyFromSource(p, string.Format(ToolSource, "Tools", "DllTool", "dll"));
            Assert.False(r.Errors.HasErrors);

            Engine.Start();
            Tools = new ExtensionPoint("Tools", typeof(IFormattable));
        }

        public string Write(string name, string text)
        {
            string file = Path.Combine(Folder, name);
            File.WriteAllText(file, text);
            return file;
        }

        public string Log()
        {
            return File.ReadAllText(Engine.LogFile);
        }
    }

    [CollectionDefinition("engine")]
    public class EngineCollection : ICollectionFixture<EngineFixture> { }

    public class CountingPlugin : IBasePlugin, IConfigMember
    {
        public IPluginSite Site;
        public int ConfigFinishedCount;
        public bool ShutDown;
        public List<string> Lines = new List<string>();

        public void SetSite(IPluginSite environment) { Site = environment; }
        /// <summary>
        /// Records every line and accepts only two-word lines, e.g. level 5.
        /// </summary>
        public bool ProcessConfig(string[] strings) { Lines.Add(string.Join(" ", strings)); return strings.Length == 2; }
        public void ConfigFinished() { ConfigFinishedCount++; }
        public void Shutdown() { ShutDown = true; }
    }

    public class PlainPlugin : IBasePlugin
    {
        public void SetSite(IPluginSite environment) { }
        public void Shutdown() { }
    }

    /// <summary>
    /// Minimal site: the indexer reads null and ignores writes, and UniqueId returns Id.
    /// </summary>
    public class TestSite : IPluginSite
    {
        public string Id;
        public object this[string name] { get { return null; } set { } }
        public string UniqueId { get { return Id; } }
        public void OnCreatePlugin(IBasePlugin created_plugin) { }
        public void OnShutdownPlugin() { }
    }
}
