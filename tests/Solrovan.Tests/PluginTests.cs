/*
 * Exercises the process-wide plugin manager through the shared engine fixture: extenders loaded at
 * start, plugins created from this test assembly, from scripts and by type, shutdown and site
 * states, EndInit, class listing and extension point calls. Each test uses its own site ids
 * because every plugin registers in the same manager, and lists of extender results are sorted
 * ordinally before comparing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Solrovan;
using Solrovan.Plugins;
using SolrovanEngine;
using Xunit;

namespace Solrovan.Tests
{
    [Collection("engine")]
    public class PluginTests
    {
        readonly EngineFixture Engine_;
        /// <summary>
        /// This test assembly holds CountingPlugin and PlainPlugin, so it serves as the plugin DLL.
        /// </summary>
        readonly string TestDll = typeof(CountingPlugin).Assembly.Location;

        public PluginTests(EngineFixture fixture) { Engine_ = fixture; }

        [Fact]
        public void ExtendersBesideTheProgramLoadAndRegister()
        {
            List<string> types = Engine_.Tools.ExtendersInfo.ConvertAll(e => e.ExtenderType.FullName);
            // Only the C# script and the DLL register; the VB file is logged as not created.
            Assert.Equal(new[] { "Ext.CsTool", "Ext.DllTool" }, types.ToArray().OrderBy());
            Assert.Contains("Can't create extender:" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EXTENDERS", "VbTool.vb"), Engine_.Log());
        }

        [Fact]
        public void PluginsAreCreatedFoundAndShutDown()
        {
            PluginEntry entry = new PluginEntry { File = TestDll, ClassName = typeof(CountingPlugin).FullName, SiteId = "counting1" };
            entry.ConfigLines.Add("level 5");
            // The entry's config lines reach ProcessConfig before CreatePlugin returns, and the
            // site is registered under its id as Created.
            CountingPlugin p = (CountingPlugin)Engine.CreatePlugin(entry);
            Assert.Equal(new[] { "level 5" }, p.Lines);
            Assert.Same(p, PluginManager.FindPlugin("counting1").CreatedPlugin);
            Assert.Equal(NativeSites.SiteState.Created, NativeSites.Find("counting1").State);

            string script = Engine_.Write("Script.cs", "using Solrovan.Plugins; namespace S { public class P : IBasePlugin { public void SetSite(IPluginSite s) { } public void Shutdown() { } } }");
            Assert.Equal("S.P", Engine.CreatePlugin(new PluginEntry { File = script, ClassName = "S.P", SiteId = "script1" }).GetType().FullName);
            // An empty class name in an assembly with several plugin classes throws, as does an
            // unknown class.
            Assert.Throws<FentetorException>(() => PluginManager.CreatePluginObject(TestDll, "", new TestSite { Id = "many" }, null));
            Assert.Throws<FentetorException>(() => PluginManager.CreatePluginObject(TestDll, "No.Such", new TestSite { Id = "none" }, null));
            Assert.IsType<PlainPlugin>(PluginManager.CreatePluginByType(typeof(PlainPlugin), new TestSite { Id = "bytype" }));
            Assert.IsType<PlainPlugin>(PluginManager.CreateOrphanPlugin("orphan1", TestDll, typeof(PlainPlugin).FullName, null));
            Assert.NotNull(PluginManager.FindPlugin("orphan1"));

            // After shutdown the plugin can no longer be found, but its native site stays listed
            // with state ShutDown.
            PluginManager.ShutdownPlugin(p);
            Assert.True(p.ShutDown);
            Assert.Null(PluginManager.FindPlugin("counting1"));
            Assert.Equal(NativeSites.SiteState.ShutDown, NativeSites.Find("counting1").State);
        }

        [Fact]
        public void SecondEndInitDoesNotRepeatConfigFinished()
        {
            CountingPlugin p = (CountingPlugin)Engine.CreatePlugin(new PluginEntry { File = TestDll, ClassName = typeof(CountingPlugin).FullName, SiteId = "endinit1" });
            // Two EndInit calls give one ConfigFinished call on the plugin.
            Engine.EndInit();
            Engine.EndInit();
            Assert.Equal(1, p.ConfigFinishedCount);
        }

        [Fact]
        public void ClassListOfAnAssembly()
        {
            List<string> all = Engine.GetClassList(TestDll, null);
            // Filtering by interface full name keeps only classes implementing it.
            List<string> config = Engine.GetClassList(TestDll, new[] { "Solrovan.Plugins.IConfigMember" });
            Assert.Contains(typeof(PlainPlugin).FullName, all);
            Assert.Contains(typeof(CountingPlugin).FullName, all);
            Assert.Equal(new[] { typeof(CountingPlugin).FullName }, config);
        }

        [Fact]
        public void ExtensionPointInstanceCallsEachExtender()
        {
            ExtensionPointInstance i = Engine_.Tools.CreateInstance("main");
            Assert.Equal("Tools.main", i.UniqueId);
            List<object> results = new List<object>();
            for (int t = 0; t < i.ExtenderCount; t++)
                results.Add(i.CallMethod(t, "ToString", new List<object> { "x", null }));
            Assert.Equal(new[] { "cs:x", "dll:x" }, results.ConvertAll(r => (string)r).ToArray().OrderBy());
            i.Close();
            // Close releases the extenders, leaving the instance with none.
            Assert.Equal(0, i.ExtenderCount);
        }

        [Fact]
        public void PointDefinedBeforeItsExtendersCallsThem()
        {
            // The point exists before any extender names it; loading the script through an orphan
            // plugin then registers LateTool with it.
            ExtensionPoint late = new ExtensionPoint("Late", typeof(IFormattable));
            string file = Engine_.Write("LateTool.cs", string.Format(EngineFixture.ToolSource, "Late", "LateTool", "late"));
            PluginManager.CreateOrphanPlugin("late-loader", file, "Ext.LateTool", null);
            ExtensionPointInstance i = late.CreateInstance(null);
            Assert.Equal("late:x", i.CallMethod(0, "ToString", new List<object> { "x", null }));
        }

        [Fact]
        public void ScriptExtenderLoadedTwiceRegistersOnce()
        {
            string file = Engine_.Write("TwiceTool.cs", string.Format(EngineFixture.ToolSource, "Twice", "TwiceTool", "twice"));
            PluginManager.CreateOrphanPlugin("twice-1", file, "Ext.TwiceTool", null);
            PluginManager.CreateOrphanPlugin("twice-2", file, "Ext.TwiceTool", null);
            // Loading the same script twice adds its extender once.
            Assert.Single(new ExtensionPoint("Twice", typeof(IFormattable)).ExtendersInfo);
        }
    }

    static class Sorting
    {
        /// <summary>
        /// Sorts in place by ordinal comparison and returns the same array, so asserts stay one
        /// line.
        /// </summary>
        public static string[] OrderBy(this string[] a) { Array.Sort(a, StringComparer.Ordinal); return a; }
    }
}
