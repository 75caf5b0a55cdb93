/*
 * Drives the Bribenor.Dispatcher plugin with scripted hosts and compares every message it sends.
 * Config lines name the commutator node, the panel with its outputs, and bar settings. Commutator
 * notifications become FLASH_ACT label and flashing updates. Meter events for the active group
 * become DrawIndPeaks calls. A second test checks which config lines are logged as refused.
 */
using System.Globalization;
using Solrovan.Plugins;
using Xunit;

namespace Plugins.Tests
{
    [Collection("plugins")]
    public class DispatcherTests
    {
        readonly PluginsFixture Engine;
        public DispatcherTests(PluginsFixture engine) { Engine = engine; }

        /// <summary>
        /// Under ru-RU, where the meters' "-12.5" is no number of the current culture.
        /// </summary>
        [Fact]
        public void CommutatorStateAndMetersReachThePanel()
        {
            // The default thread culture is process-wide, so it is saved here and restored in
            // finally even if the plugin fails.
            CultureInfo culture = CultureInfo.DefaultThreadCurrentCulture;
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("ru-RU");
            using (Hosts hosts = new Hosts())
            {
                try
                {
                    // Outputs a and b of PanelA appear as slots s00 and s01, and the three bar
                    // settings are echoed in the first FLASH_PROPERTY.
                    IBasePlugin disp = Engine.Create("Bribenor.Dispatcher", "disp", "commutator /node1.sw", "infopanel PanelA a,b", "BarWidth 7", "WholeScale 50", "LevelAdjustment 6");
                    // The events come in this order: full state of group G1, then a DIFFERENCE
                    // update that touches only output b, then meters. Only meters named group plus
                    // mtr_id, such as G1.m1, reach the panel, and the bare m1 entry is ignored.
                    // After active=0, the last meter event is expected to send nothing.
                    hosts.Run(
                        "fire AXIA_COMM_NOTIFY /node1.sw disp active=1 act_ind_group_id=G1 act_ind_group_name=\"Group one\" out{ Name=a UserName=\"Studio A\" SrcUserName=\"Mic 1\" mtr_id=m1 } out{ Name=b Reserve=RES Abnormal=\"Link down\" mtr_id=m2 }",
                        "fire AXIA_COMM_NOTIFY /node1.sw disp DIFFERENCE=1 active=1 act_ind_group_id=G1 act_ind_group_name=\"Group one\" out{ Name=b SrcUserName=\"Mic 2\" }",
                        "fire MTR /node1.sw - G1.m1{ l=-12.5 r=-70 } G1.m2{ l=-20 r=-21 } m1{ l=0 r=0 }",
                        "fire MTR /node1.sw - G1.m1{ l=-30 r=-70 }",
                        "fire AXIA_COMM_NOTIFY /node1.sw disp active=0",
                        "fire MTR /node1.sw - G1.m1{ l=0 r=0 }");
                    PluginManager.ShutdownPlugin(disp);
                }
                finally
                {
                    CultureInfo.DefaultThreadCurrentCulture = culture;
                }
                // Output b arrives with Reserve and Abnormal set and no user names, so it is shown
                // red and flashing, with its Name and OFF. The DIFFERENCE event restores it with
                // "Mic 2". The -12.5 meter value keeps its dot despite ru-RU.
                Assert.Equal(new[] {
                    "sent FLASH_PROPERTY - /PanelA.Main s00{ BarWidth=7 WholeScale=50 LevelAdjustment=6 } s01{ BarWidth=7 WholeScale=50 LevelAdjustment=6 }",
                    "sent FLASH_METHOD - /PanelA.Main s00{ Init=a } s01{ Init=a }",
                    "sent GET_AXIA_COMM_NOTIFY disp /node1.sw",
                    "sent FLASH_PROPERTY - /PanelA.Main IndicatorMode{ text=\"Group one\" }",
                    "sent FLASH_ACT disp /PanelA.Main PROPERTY{ s00Name{ text=\"Studio A\" opaqueBackground=null textColor=0xFFFFFF } s00Sig{ text=\"Mic 1\" opaqueBackground=null textColor=0xFFFFFF }" +
                        " s01Name{ text=b opaqueBackground=0xFF0000 textColor=0xFFFFFF } s01Sig{ text=OFF opaqueBackground=0xFF0000 textColor=0xFFFFFF } }" +
                        " METHOD{ Main{ SetFlashOff{ a1=s00Name a2=1 a3=null } SetFlashOff{ a1=s00Sig a2=1 a3=null } SetFlashOn{ a1=s01Name a2=0xFF0000 a3=null } SetFlashOn{ a1=s01Sig a2=0xFF0000 a3=null } } }",
                    "sent FLASH_ACT disp /PanelA.Main PROPERTY{ s01Name{ text=b opaqueBackground=null textColor=0xFFFFFF } s01Sig{ text=\"Mic 2\" opaqueBackground=null textColor=0xFFFFFF } }" +
                        " METHOD{ Main{ SetFlashOff{ a1=s01Name a2=1 a3=null } SetFlashOff{ a1=s01Sig a2=1 a3=null } } }",
                    "sent FLASH_METHOD disp /PanelA.Main s00{ DrawIndPeaks{ a1=-12.5 a2=-56 a3=-12.5 a4=-56 } } s01{ DrawIndPeaks{ a1=-20 a2=-21 a3=-20 a4=-21 } }",
                    "sent FLASH_METHOD disp /PanelA.Main s00{ DrawIndPeaks{ a1=-16 a2=-56 a3=-12.5 a4=-56 } }",
                }, hosts.Sent());
            }
        }

        [Fact]
        public void BadConfigLinesAreRefused()
        {
            // The commutator line with an extra argument and the unknown keyword are refused, and
            // the infopanel line is accepted.
            IBasePlugin disp = Engine.Create("Bribenor.Dispatcher", "disp_bad", "commutator /node1.sw extra", "Unknown 1", "infopanel PanelB a");
            PluginManager.ShutdownPlugin(disp);
            string log = Engine.Log();
            Assert.Contains("disp_bad: config line refused: commutator /node1.sw extra", log);
            Assert.Contains("disp_bad: config line refused: Unknown 1", log);
            Assert.DoesNotContain("config line refused: infopanel PanelB a", log);
        }
    }
}
