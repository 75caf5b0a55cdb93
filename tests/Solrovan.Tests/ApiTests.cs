/*
 * Exercises engine services needing no data folder: event address parsing, log entries read back
 * by LogParser, the text translator, and a host process loading script plugins from its config.
 * Tests share the "engine" collection fixture, whose folder holds the log and the host's files, so
 * each picks out its own log records by a unique mark.
 */
using System;
using System.Collections.Generic;
using Tests.Shared;
using System.IO;
using System.Windows.Forms;
using Solrovan;
using Solrovan.Events;
using Solrovan.Parser;
using Solrovan.Sys;
using SolrovanEngine;
using Xunit;

namespace Solrovan.Tests
{
    [Collection("engine")]
    public class ApiTests
    {
        readonly EngineFixture Engine_;

        public ApiTests(EngineFixture fixture) { Engine_ = fixture; }

        [Fact]
        public void EventAddressesParseAndFormat()
        {
            // A leading slash marks a remote address: the host runs to the first dot and the
            // module keeps the rest, dots included.
            EvtAddress remote = new EvtAddress("/host.mod.sub");
            Assert.Equal(new[] { "host", "mod.sub", "/host.mod.sub" }, new[] { remote.Host, remote.Module, remote.Address });
            Assert.False(remote.IsLocal);
            EvtAddress local = new EvtAddress("mod");
            Assert.True(local.IsLocal && local.IsValid);
            Assert.Equal("mod", local.Address);
            // The two-part constructor builds the remote form; an empty module gives no address at
            // all.
            Assert.Equal("/h.m", new EvtAddress("h", "m").Address);
            Assert.Null(EvtAddress.GetEvtAddress("h", ""));
        }

        /// <summary>
        /// Each text lacks a host, a module or the dot between them, so both parts stay empty and
        /// the address is invalid.
        /// </summary>
        [Theory]
        [InlineData("/.mod")]
        [InlineData("/host.")]
        [InlineData("/host")]
        public void MalformedEventAddressesStayEmpty(string text)
        {
            EvtAddress a = new EvtAddress(text);
            Assert.Equal("", a.Host + a.Module);
            Assert.False(a.IsValid);
        }

        [Fact]
        public void LoggedEntriesAreReadBackByLogParser()
        {
            // A fresh mark picks this test's records out of the shared engine log.
            string mark = Guid.NewGuid().ToString("N");
            DebugLog.DoDbgLog("MAIN", "Test", mark + " first\nsecond", EVT_LOG_TYPE.DL_WARN);
            // Only constructing the exception, without throwing it, still logs it, as the ERR_MSG
            // record shows.
            new FentetorException(mark + " thrown");
            FentetorException.AssertAndLog(mark + " asserted", new InvalidOperationException("inner"));

            LogParser parser = new LogParser(new FilesHistory("Engine", Engine.LogFolder), true);
            List<RecordData> mine = parser.DataByAll(null).FindAll(r => r.Message.StartsWith(mark));
            Assert.Equal(3, mine.Count);
            // The newline comes back escaped as backslash-n, so one entry stays one record.
            Assert.Equal(new[] { "Engine", "Warning", "MAIN", "Test", mark + " first\\nsecond" },
                new[] { mine[0].SourceName, mine[0].RecordType, mine[0].GroupType, mine[0].GroupTypeLow, mine[0].Message });
            Assert.Equal(new[] { "ERR_MSG", "EXCEPTION" }, new[] { mine[1].GroupType, mine[1].GroupTypeLow });
            Assert.Equal(new[] { "Error", "ASSERTION" }, new[] { mine[2].RecordType, mine[2].GroupTypeLow });
            Assert.Contains("inner", mine[2].Message);
        }

        [Fact]
        public void TranslatorPicksTheEngineLanguage()
        {
            Form form = new Form();
            Panel panel = new Panel();
            Button button = new Button();
            // Text holds both languages split by -=-; RET and TranslateGui pick the side matching
            // Engine.LanguageId, and the walk reaches a button nested in a panel.
            button.Text = "Пуск-=-Start";
            panel.Controls.Add(button);
            form.Controls.Add(panel);
            try
            {
                Engine.LanguageId = 1049;
                Assert.Equal("Пуск", TextTranslator.RET("Пуск", "Start"));
                Engine.LanguageId = 1033;
                Assert.Equal("Start", TextTranslator.RET("Пуск", "Start"));
                TextTranslator.TranslateGui(form);
                Assert.Equal("Start", button.Text);
            }
            finally
            {
                // Restores the fixture's language so later tests in the collection see 1033.
                Engine.LanguageId = 1033;
                form.Dispose();
            }
        }

        [Fact]
        public void HostRunsAScriptPluginConfigAndStops()
        {
            string dir = Path.Combine(Engine_.Folder, "host");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins", "Greeter.cs"), Path.Combine(dir, "Greeter.cs"));
            // Indented lines are config lines of the plugin above them; g2 refuses its last line,
            // and g3 comes from a script whose Shutdown throws.
            File.WriteAllText(Path.Combine(dir, "host.cfg"),
                "root_path .\nlanguage_id 1049\nlog_folder logs\nlog_name Host\n" +
                "plugin Greeter.cs Greeter.GreeterPlugin g1\n    greeting Привет-=-Hello\n" +
                "plugin Greeter.cs Greeter.GreeterPlugin g2\n    target news\n    wrong line here\n" +
                "plugin Failing.cs F.Failing g3\n");
            File.WriteAllText(Path.Combine(dir, "Failing.cs"),
                "using Solrovan.Plugins; namespace F { public class Failing : IBasePlugin { public void SetSite(IPluginSite s) { } public void Shutdown() { throw new System.Exception(\"cannot stop\"); } } }");

            Assert.Contains("stopped", HostProcess.Run(Path.Combine(dir, "host.cfg"), "stop\n"));
            string log = File.ReadAllText(Path.Combine(dir, "logs", "Host.txt"));
            Assert.Contains("g1: Привет, world", log);
            Assert.Contains("g2: config line refused: wrong line here", log);
            // Plugins shut down in reverse order of creation: g3's failure is logged before g2
            // shuts down and g2 before g1, so one failing Shutdown does not stop the rest.
            Assert.InRange(log.IndexOf("cannot stop"), 0, log.IndexOf("g2: shut down"));
            Assert.True(log.IndexOf("g2: shut down") < log.IndexOf("g1: shut down"));
        }
    }
}
