/*
 * Checks plugin settings nodes: that they persist across two runs of a separate host process, and
 * that an orphan plugin's nodes are found, created and walked. Both reach settings through the
 * plugin's site cast to IPluginSitePersist, and stored values read back as strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Tests.Shared;
using System.IO;
using Solrovan.Plugins;
using Xunit;

namespace Solrovan.Data.Tests
{
    /// <summary>
    /// Keeps the site it is given so the test can reach its settings nodes.
    /// </summary>
    public class SitePlugin : IBasePlugin
    {
        public IPluginSite Site;
        public void SetSite(IPluginSite environment) { Site = environment; }
        public void Shutdown() { }
    }

    [Collection("data")]
    public class SettingsTests
    {
        readonly DataFixture Engine_;

        public SettingsTests(DataFixture fixture) { Engine_ = fixture; }

        /// <summary>
        /// Script compiled by the host: on ConfigFinished it reads runs from its personal settings
        /// (absent counts as 0), stores runs + 1 and logs it with its site id.
        /// </summary>
        const string Counter =
            "using System; using Solrovan; using Solrovan.Plugins; using Solrovan.Sys;\n" +
            "namespace Counter { public class CounterPlugin : IBasePlugin, IConfigMember {\n" +
            "  IPluginSite Site; public void SetSite(IPluginSite s) { Site = s; } public void Shutdown() { }\n" +
            "  public bool ProcessConfig(string[] w) { return false; }\n" +
            "  public void ConfigFinished() {\n" +
            "    IValueContainer n = ((IPluginSitePersist)Site).GetSettingsNode(SettingsScope.PluginPersonal);\n" +
            "    int runs = Convert.ToInt32(n.GetValue(\"runs\") ?? \"0\") + 1; n.SetValue(\"runs\", runs);\n" +
            "    DebugLog.DoDbgLog(\"MAIN\", \"Plugins\", Site.UniqueId + \" run \" + runs); } } }\n";

        [Fact]
        public void PluginSettingsSurviveAHostRestart()
        {
            string dir = Path.Combine(Engine_.Folder, "host");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Counter.cs"), Counter);
            File.WriteAllText(Path.Combine(dir, "host.cfg"), "root_path .\nlanguage_id 1033\nlog_folder logs\nlog_name Host\ndata_folder data\nuser anna\nplugin Counter.cs Counter.CounterPlugin counter1\n");
            // The second run logs run 2 only if the first run's value was stored and read back.
            for (int run = 0; run < 2; ++run)
                HostProcess.Run(Path.Combine(dir, "host.cfg"), "stop\n");
            Assert.Contains("counter1 run 2", File.ReadAllText(Path.Combine(dir, "logs", "Host.txt")));
        }

        static string[] Names(IEnumerable nodes)
        {
            List<string> names = new List<string>();
            foreach (IValueContainer n in nodes)
                names.Add(n.ContainerName);
            return names.ToArray();
        }

        [Fact]
        public void SettingsNodesAreFoundMadeAndWalked()
        {
            SitePlugin p = (SitePlugin)PluginManager.CreateOrphanPlugin("orphan1", typeof(SitePlugin).Assembly.Location, typeof(SitePlugin).FullName, null);
            IPluginSitePersist site = (IPluginSitePersist)p.Site;
            IValueContainer personal = site.GetSettingsNode(SettingsScope.PluginPersonal);
            IValueContainer shared = site.GetSettingsNode(SettingsScope.PluginShared);
            // A slash path makes a nested colors node holding bg; the int reads back as the string
            // 255, the shared scope does not see it, and an unset key gives null.
            personal.SetValue("colors/bg", 255);
            Assert.Equal(new object[] { "orphan1", "255", null, null }, new object[] { personal.ContainerName, personal.GetValue("colors/bg"), shared.GetValue("colors/bg"), personal.GetValue("colors/fg") });
            IValueContainer colors = personal.FindNode("colors");
            Assert.Equal("255", colors.GetValue("bg"));
            Assert.Null(personal.FindNode("fonts"));
            personal.CreateNode("fonts", "Fonts");
            // CreateNode takes a node name and a user name; the user name is written as user_name,
            // checked in settings.xml at the end.
            Assert.Equal(new[] { "fonts" }, Names(personal.FindNode("fonts")));
            // a node, then its children, and nothing outside it
            Assert.Equal(new[] { "colors", "bg" }, Names(colors));
            Assert.Equal(new[] { "orphan1", "colors", "fonts" }, Names(personal));
            // Casting 3 to SettingsScope yields no node.
            Assert.Null(site.GetSettingsNode((SettingsScope)3));
            Assert.Contains("user_name=\"Fonts\"", File.ReadAllText(Path.Combine(Engine_.Data, "settings.xml")));
        }
    }
}
