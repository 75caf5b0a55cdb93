using System;
using System.Diagnostics;
using Xunit;

namespace Tests.Shared
{
    /// <summary>
    /// Runs the host program beside the tests under mono on a config, feeds its console, and gives
    /// what it printed once it has ended cleanly.
    /// </summary>
    public static class HostProcess
    {
        public static string Run(string config, string input)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "SolrovanHost.exe \"" + config + "\"");
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            using (Process host = Process.Start(start))
            {
                host.StandardInput.Write(input);
                host.StandardInput.Close();
                string output = host.StandardOutput.ReadToEnd();
                Assert.True(host.WaitForExit(120000));
                Assert.Equal(0, host.ExitCode);
                return output;
            }
        }
    }
}
