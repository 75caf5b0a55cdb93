/*
 * Checks the Infopanel.Demo plugin against scripted hosts. A PanelB host gets nothing. While
 * PanelDemo is connected the plugin sends it indicator draws and text updates, and after
 * ShutdownPlugin it sends nothing more and logs no new connection.
 */
using System.Threading;
using Solrovan.Plugins;
using Xunit;

namespace Plugins.Tests
{
    [Collection("plugins")]
    public class DemoTests
    {
        readonly PluginsFixture Engine;
        public DemoTests(PluginsFixture engine) { Engine = engine; }

        [Fact]
        public void PanelDemoIsFedFromItsConnectionUntilShutdown()
        {
            using (Hosts hosts = new Hosts())
            {
                IBasePlugin demo = Engine.Create("Infopanel.Demo", "demo");
                hosts.Run("host PanelB");
                Assert.Empty(hosts.Sent());
                hosts.Run("host PanelDemo", "sleep 500");
                // The count is taken after shutdown, so the second PanelDemo connection must add
                // no sends.
                PluginManager.ShutdownPlugin(demo);
                int count = hosts.Sent().Count;
                hosts.Run("host PanelDemo", "sleep 250");

                Assert.Equal(count, hosts.Sent().Count);
                string log = Engine.Log();
                // Only the log after the last shutdown entry is searched, so connections logged
                // before it don't count.
                Assert.DoesNotContain("Connected:PanelDemo", log.Substring(log.LastIndexOf("Shutdown:demo")));
                Assert.True(count >= 3, string.Join("\n", hosts.Sent()));
                // The expected order is an indicator draw, then a text update with background
                // colours, then a second draw with other values.
                Assert.Equal("sent FLASH_METHOD demo /PanelDemo.Main s03{ DrawIndicator{ a0=-39.5 a1=-20.5 a2=-33.5 a3=-14.5 } }", hosts.Sent()[0]);
                Assert.StartsWith("sent FLASH_PROPERTY demo /PanelDemo.Main Text1{ htmlText=", hosts.Sent()[1]);
                Assert.EndsWith("Text1{ opaqueBackground=0x7F0000 } Text2{ opaqueBackground=0x007F00 }", hosts.Sent()[1]);
                Assert.Equal("sent FLASH_METHOD demo /PanelDemo.Main s03{ DrawIndicator{ a0=-39 a1=-21 a2=-33 a3=-15 } }", hosts.Sent()[2]);
            }
        }
    }
}
