/*
 * Runs the host program as a separate process on Bribenor.cfg and feeds it console commands:
 * connect PanelDemo, wait, fire one meter event, stop. The output must show the mail plugin
 * created, the dispatcher and demo sending to their panels, and the fired meter reaching PanelA in
 * slot s01, and it must end with stopped.
 */
using System;
using Tests.Shared;
using Xunit;

namespace Plugins.Tests
{
    public class HostTests
    {
        /// <summary>
        /// The host program as the README runs it, on its sample config, fed from its console.
        /// </summary>
        [Fact]
        public void HostRunsTheSampleConfig()
        {
            // One input string carries all command lines separated by \n, and stop ends the
            // process.
            string output = HostProcess.Run("Bribenor.cfg", "host PanelDemo\nsleep 300\nfire MTR /node1.sw - G1.m2{ l=-6 r=-7 }\nstop\n");

            Assert.Contains("created mail1 (ManagedPlugins.Mail.EMailSender)", output);
            Assert.Contains("sent FLASH_PROPERTY - /PanelA.Main IndicatorMode{ text=\"Group one\" }", output);
            Assert.Contains("sent FLASH_METHOD dispatcher1 /PanelA.Main s00{ DrawIndPeaks{ a1=-12.5 a2=-56 a3=-12.5 a4=-56 } } s01{ DrawIndPeaks{ a1=-20 a2=-21 a3=-20 a4=-21 } }", output);
            Assert.Contains("sent FLASH_METHOD demo1 /PanelDemo.Main s03{ DrawIndicator{ a0=-39.5 a1=-20.5 a2=-33.5 a3=-14.5 } }", output);
            Assert.Contains("sent FLASH_METHOD dispatcher1 /PanelA.Main s01{ DrawIndPeaks{ a1=-6 a2=-7 a3=-6 a4=-7 } }", output);
            Assert.EndsWith("stopped" + Environment.NewLine, output);
        }
    }
}
